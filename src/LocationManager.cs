/*
 * A form that collects a new location's name, description, keywords, floor, type, maps and points,
 * pairs them with the current Wi-Fi signal readings and sends both to the location web service.
 * The constructor fills the type list from the LocationTypes enum. The Add handler checks for a
 * name, then for readings, builds a Location, calls AddLocation and reports the outcome in a
 * message box. Maps and points are ';'-separated lists that SplitEntries turns into arrays, and
 * Return only closes the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELRIVEX.webservices.location;

namespace SELRIVEX
{
    public class LocationManager : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemReturn;
        private System.Windows.Forms.MenuItem menuItemAdd;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Label lblFloor;
        private System.Windows.Forms.NumericUpDown numFloor;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.Label lblMaps;
        private System.Windows.Forms.TextBox txtMaps;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.TextBox txtPoints;
        private System.Windows.Forms.Label lblHint;

        /// <summary>
        /// Disposes the components container only on an explicit dispose and only when something
        /// has assigned it; the base Form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemReturn = new System.Windows.Forms.MenuItem();
            this.menuItemAdd = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblFloor = new System.Windows.Forms.Label();
            this.numFloor = new System.Windows.Forms.NumericUpDown();
            this.lblType = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.lblMaps = new System.Windows.Forms.Label();
            this.txtMaps = new System.Windows.Forms.TextBox();
            this.lblPoints = new System.Windows.Forms.Label();
            this.txtPoints = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemReturn);
            this.mainMenu1.MenuItems.Add(this.menuItemAdd);
            // 
            // menuItemReturn
            // 
            this.menuItemReturn.Text = "Return";
            this.menuItemReturn.Click += new System.EventHandler(this.menuItemReturn_Click);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Text = "Add";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 20);
            this.lblTitle.Text = "Add Location";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(5, 35);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(75, 17);
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtName.Location = new System.Drawing.Point(80, 32);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 21);
            this.txtName.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDescription.ForeColor = System.Drawing.Color.White;
            this.lblDescription.Location = new System.Drawing.Point(5, 61);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(75, 17);
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDescription.Location = new System.Drawing.Point(80, 58);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(150, 21);
            this.txtDescription.TabIndex = 1;
            // 
            // lblKeywords
            // 
            this.lblKeywords.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblKeywords.ForeColor = System.Drawing.Color.White;
            this.lblKeywords.Location = new System.Drawing.Point(5, 87);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(75, 17);
            this.lblKeywords.Text = "Keywords:";
            // 
            // txtKeywords
            // 
            this.txtKeywords.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtKeywords.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtKeywords.Location = new System.Drawing.Point(80, 84);
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new System.Drawing.Size(150, 21);
            this.txtKeywords.TabIndex = 2;
            // 
            // lblFloor
            // 
            this.lblFloor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblFloor.ForeColor = System.Drawing.Color.White;
            this.lblFloor.Location = new System.Drawing.Point(5, 113);
            this.lblFloor.Name = "lblFloor";
            this.lblFloor.Size = new System.Drawing.Size(75, 17);
            this.lblFloor.Text = "Floor:";
            // 
            // numFloor
            // 
            this.numFloor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.numFloor.Location = new System.Drawing.Point(80, 110);
            this.numFloor.Maximum = new decimal(100);
            this.numFloor.Minimum = new decimal(-10);
            this.numFloor.Name = "numFloor";
            this.numFloor.Size = new System.Drawing.Size(60, 21);
            this.numFloor.TabIndex = 3;
            // 
            // lblType
            // 
            this.lblType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblType.ForeColor = System.Drawing.Color.White;
            this.lblType.Location = new System.Drawing.Point(5, 139);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(75, 17);
            this.lblType.Text = "Type:";
            // 
            // comboType
            // 
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboType.Location = new System.Drawing.Point(80, 136);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(150, 22);
            this.comboType.TabIndex = 4;
            // 
            // lblMaps
            // 
            this.lblMaps.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblMaps.ForeColor = System.Drawing.Color.White;
            this.lblMaps.Location = new System.Drawing.Point(5, 166);
            this.lblMaps.Name = "lblMaps";
            this.lblMaps.Size = new System.Drawing.Size(75, 17);
            this.lblMaps.Text = "Maps:";
            // 
            // txtMaps
            // 
            this.txtMaps.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtMaps.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtMaps.Location = new System.Drawing.Point(80, 163);
            this.txtMaps.Name = "txtMaps";
            this.txtMaps.Size = new System.Drawing.Size(150, 21);
            this.txtMaps.TabIndex = 5;
            // 
            // lblPoints
            // 
            this.lblPoints.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblPoints.ForeColor = System.Drawing.Color.White;
            this.lblPoints.Location = new System.Drawing.Point(5, 192);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(75, 17);
            this.lblPoints.Text = "Points:";
            // 
            // txtPoints
            // 
            this.txtPoints.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtPoints.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtPoints.Location = new System.Drawing.Point(80, 189);
            this.txtPoints.Name = "txtPoints";
            this.txtPoints.Size = new System.Drawing.Size(150, 21);
            this.txtPoints.TabIndex = 6;
            // 
            // lblHint
            // 
            this.lblHint.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblHint.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblHint.Location = new System.Drawing.Point(5, 216);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(230, 45);
            this.lblHint.Text = "Maps: the map file of each zoom level, separated by ';'. Points: the x,y point on each map, separated by ';'.";
            // 
            // LocationManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.txtPoints);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.txtMaps);
            this.Controls.Add(this.lblMaps);
            this.Controls.Add(this.comboType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.numFloor);
            this.Controls.Add(this.lblFloor);
            this.Controls.Add(this.txtKeywords);
            this.Controls.Add(this.lblKeywords);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblTitle);
            this.Menu = this.mainMenu1;
            this.Name = "LocationManager";
            this.ResumeLayout(false);

        }
        #endregion

        public LocationManager()
        {
            InitializeComponent();

            this.Text = AppSettings.AppTitle;

            // Items come from the LocationTypes enum, with underscores shown as spaces, as in
            // LocationFinder's contextual search list.
            foreach (LocationTypes v in Main.GetEnumValues(LocationTypes.Building))
                this.comboType.Items.Add(v.ToString().Replace('_', ' '));
            // Selecting the first item lets the Add handler cast SelectedItem without a null
            // check, as long as the enum gave at least one item.
            this.comboType.SelectedIndex = 0;
        }

        private void menuItemReturn_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void menuItemAdd_Click(object sender, System.EventArgs e)
        {
            if (txtName.Text.Length <= 0)
            {
                MessageBox.Show("Please type in a name for the location.", "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // The readings are taken when Add is pressed, after the name check; if there are none,
            // the method stops before any Location is built, so AddLocation is never called
            // without a signal vector.
            Signal[] signalVector = new WiFi().signalVector;
            if (signalVector == null || signalVector.Length == 0)
            {
                MessageBox.Show("No Wi-Fi readings are available, so the location cannot be added. Please check your WiFi connection.",
                    "No Wi-Fi readings", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            Location location = new Location();
            location.Name = txtName.Text;
            location.Description = txtDescription.Text;
            location.Keywords = txtKeywords.Text;
            // Mono's NumericUpDown does not take typed text into Value, so the floor is read from
            // the box's text, which the arrows update too; Value stands where the text is no number.
            int floor;
            // For example, a box showing "-2" while Value is still 0 stores -2.
            location.Floor = int.TryParse(numFloor.Text, out floor) ? floor : (int)numFloor.Value;
            // Reverses the constructor's '_' to ' ' change, so an item shown as "A B" parses back
            // to A_B; enum names cannot contain spaces, so the round trip is exact.
            location.LocationType = (LocationTypes)Enum.Parse(typeof(LocationTypes), ((string)comboType.SelectedItem).Replace(' ', '_'));
            location.MapData = new MapStruct();
            location.MapData.mapArray = SplitEntries(txtMaps.Text);
            location.MapData.coordinateArray = SplitEntries(txtPoints.Text);

            bool added;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                LocationService locationService = new LocationService();
                // The URL is built from the settings on every Add, so a change saved in
                // Configuration applies to the next call.
                locationService.Url = AppSettings.WebServiceUrl + "/" + AppSettings.LocationServiceName;
                added = locationService.AddLocation(location, signalVector);
            }
            catch (Exception)
            {
                // The cursor is restored before the error dialog here and after a normal return
                // below, so neither path leaves the wait cursor on; after a failed call the form
                // stays open with its fields kept.
                Cursor.Current = Cursors.Default;
                Main.ShowConnectionError();
                return;
            }
            Cursor.Current = Cursors.Default;

            if (added)
                MessageBox.Show("The location has been added.", "Location added",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            else
                MessageBox.Show("The location was not added.", "Not added",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Splits a ';'-separated list into trimmed entries; an empty box gives an empty array.
        /// Entries that are only spaces (as in "a.png; b.png; ") are dropped once trimmed.
        /// </summary>
        private static string[] SplitEntries(string text)
        {
            // For "a.png; ;b.png" the split gives "a.png", " " and "b.png"; trimming turns the
            // middle piece into "", which the Where drops, leaving two entries.
            return text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .ToArray();
        }
    }
}
