/*
 * A settings form that copies the stored AppSettings values into two text boxes and a check box,
 * and writes them back on Save. The constructor reads the settings only when a config file exists;
 * otherwise the designer defaults stay, which are empty URL boxes and hints checked. Save calls
 * AppSettings.Create before it assigns the three properties, while Cancel closes without touching
 * AppSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELRIVEX
{
    public class Configuration : System.Windows.Forms.Form
    {
        public Configuration()
        {
            InitializeComponent();

            this.Text = AppSettings.AppTitle;

            // Before the first Save there are no settings to show, and Cancel leaves it so.
            if (AppSettings.ConfigFileExists)
            {
                txtWebServiceUrl.Text = AppSettings.WebServiceUrl;
                txtMapUrl.Text = AppSettings.MapUrl;
                checkShowHints.Checked = AppSettings.ShowHints;
            }
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            // Create writes the defaults only when no settings exist yet.
            AppSettings.Create();
            // The properties are assigned after Create, so the typed values replace any defaults
            // it has just written; the URL boxes are stored exactly as typed, with no checking.
            AppSettings.WebServiceUrl = txtWebServiceUrl.Text;
            AppSettings.MapUrl = txtMapUrl.Text;
            AppSettings.ShowHints = checkShowHints.Checked;
            Close();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWebServiceUrl;
        private System.Windows.Forms.TextBox txtMapUrl;
        private System.Windows.Forms.CheckBox checkShowHints;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWebServiceUrl = new System.Windows.Forms.TextBox();
            this.txtMapUrl = new System.Windows.Forms.TextBox();
            this.checkShowHints = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(0, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "Settings";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(5, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 17);
            this.label2.Text = "Web service URL:";
            // 
            // txtWebServiceUrl
            // 
            this.txtWebServiceUrl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtWebServiceUrl.Location = new System.Drawing.Point(5, 58);
            this.txtWebServiceUrl.Name = "txtWebServiceUrl";
            this.txtWebServiceUrl.Size = new System.Drawing.Size(230, 21);
            this.txtWebServiceUrl.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(5, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(230, 17);
            this.label3.Text = "Map URL:";
            // 
            // txtMapUrl
            // 
            this.txtMapUrl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtMapUrl.Location = new System.Drawing.Point(5, 108);
            this.txtMapUrl.Name = "txtMapUrl";
            this.txtMapUrl.Size = new System.Drawing.Size(230, 21);
            this.txtMapUrl.TabIndex = 1;
            // 
            // checkShowHints
            // 
            this.checkShowHints.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkShowHints.Checked = true;
            this.checkShowHints.Location = new System.Drawing.Point(5, 140);
            this.checkShowHints.Name = "checkShowHints";
            this.checkShowHints.Size = new System.Drawing.Size(230, 20);
            this.checkShowHints.TabIndex = 2;
            this.checkShowHints.Text = "Show hints";
            // 
            // Configuration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.checkShowHints);
            this.Controls.Add(this.txtMapUrl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWebServiceUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Menu = this.mainMenu1;
            this.Name = "Configuration";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
