/*
 * Runs a handheld location finder form with a keyword search, a contextual search for nearby
 * points of interest of a chosen type, and a map tab, all backed by a location web service. Menu
 * items and links all go through ShowTab, which swaps tab pages so that at most one search tab and
 * the map are present. Each search fills matchingLocations and a list view in the same order. A
 * row tap stores its index in selectedLocationIdx, which the shared context menu then reads to
 * show details or plot the location. A 5-second timer refreshes the WiFi indicator and, while the
 * contextual tab is current, re-resolves currentPos and enables or disables the contextual
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.AppSettings;
using System.Collections.Generic;

namespace SELRIVEX
{
    public class LocationFinder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pairs the text shown in comboCtxSearch with the integer enum value behind it. The combo
        /// binds to these properties by the strings "DisplayName" and "Value", so renaming them
        /// breaks the binding silently.
        /// </summary>
        private class LocationType
        {
            private string displayName;
            private int value;

            public LocationType(string displayName, int value)
            {
                this.displayName = displayName;
                this.value = value;
            }

            public string DisplayName
            {
                get { return displayName; }
            }
            public int Value
            {
                get { return value; }
            }
        }


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemReturn;
        private System.Windows.Forms.MenuItem menuItemMenu;
        private System.Windows.Forms.TextBox txtLocNameSearch;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSearch;
        private System.Windows.Forms.Button btnSearchLocations;
        private System.Windows.Forms.Label label2;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MenuItem menuItemWhere;
        private System.Windows.Forms.ContextMenu contextMenuLocations;
        private System.Windows.Forms.MenuItem menuItemDetails;
        private System.Windows.Forms.MenuItem menuItemShowMap;
        private System.Windows.Forms.TabPage tabMap;
        private System.Windows.Forms.Panel subpanelMapOverlay;
        private System.Windows.Forms.Label lblMapDescriptionDesc;
        private System.Windows.Forms.Label lblMapDescriptionName;
        private System.Windows.Forms.Label overlayBorder;
        private System.Windows.Forms.Panel panelMapOverlay;
        /// <summary>
        /// Supplies both the connection check and the signal vector, which is used for locating the
        /// device and for the nearby search.
        /// </summary>
        private WiFi wifiHelper = new WiFi();
        /// <summary>
        /// -1 means no result row is selected; ShowDescriptionPopup and ShowTab check for it.
        /// </summary>
        private int selectedLocationIdx = -1;
        private System.Windows.Forms.TabPage tabSearchContextual;
        private System.Windows.Forms.Panel panelCtxSearch;
        private System.Windows.Forms.Panel panelCtxSearchResults;
        private System.Windows.Forms.RadioButton radioCtxResults1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboCtxSearch;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton radioCtxResultsAll;
        private System.Windows.Forms.RadioButton radioCtxResults5;
        private System.Windows.Forms.RadioButton radioCtxResults3;
        private System.Windows.Forms.ListView listCtxSearchResults;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.MenuItem menuItemStdSearch;
        private System.Windows.Forms.MenuItem menuItemCtxSearch;
        private System.Windows.Forms.Button btnCtxSearch;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblNoWiFiCoverage;
        private System.Windows.Forms.Panel panelCtxSearchCurrentPos;
        private System.Windows.Forms.Label lblCtxSearchCurrentPos;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.LinkLabel linkResetCtxSearch;
        private System.Windows.Forms.Panel panelWhiteBorder;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel linkShowContextual;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panelSearchResults;
        private System.Windows.Forms.ListView listSearchResults;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.RadioButton radioWifiStatus;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkShowStandardSearch;

        private SELRIVEX.webservices.location.LocationService locationService;
        /// <summary>
        /// Results of the last search on either tab, in the same order as the rows of that tab's
        /// list, so a row index is an array index. It stays null when the service returns null, and
        /// also after a Reset or a mode switch.
        /// </summary>
        private SELRIVEX.webservices.location.Location[] matchingLocations;

        private MapSheet map;

        /// <summary>
        /// Last position resolved from the WiFi signal vector, or null. It is written by "Where am
        /// I?" and by every timer tick on the contextual tab, and read when drawing the line to a
        /// contextual result.
        /// </summary>
        private SELRIVEX.webservices.location.Location currentPos;

        /// <summary>
        /// Kept in step with the selected page by tabControl_SelectedIndexChanged. It decides
        /// whether the timer polls the position and whether the map adds currentPos.
        /// </summary>
        private System.Windows.Forms.TabPage currentTab;

        /// <summary>
        /// The components container owns inputPanel and timer, since both were created with it, so
        /// disposing it also stops the timer.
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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemReturn = new System.Windows.Forms.MenuItem();
            this.menuItemMenu = new System.Windows.Forms.MenuItem();
            this.menuItemStdSearch = new System.Windows.Forms.MenuItem();
            this.menuItemCtxSearch = new System.Windows.Forms.MenuItem();
            this.menuItemWhere = new System.Windows.Forms.MenuItem();
            this.txtLocNameSearch = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSearch = new System.Windows.Forms.TabPage();
            this.radioWifiStatus = new System.Windows.Forms.RadioButton();
            this.panelSearchResults = new System.Windows.Forms.Panel();
            this.listSearchResults = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuLocations = new System.Windows.Forms.ContextMenu();
            this.menuItemDetails = new System.Windows.Forms.MenuItem();
            this.menuItemShowMap = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.linkShowContextual = new System.Windows.Forms.LinkLabel();
            this.btnSearchLocations = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tabSearchContextual = new System.Windows.Forms.TabPage();
            this.panelCtxSearchResults = new System.Windows.Forms.Panel();
            this.panelCtxSearchCurrentPos = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.lblCtxSearchCurrentPos = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblNoWiFiCoverage = new System.Windows.Forms.Label();
            this.listCtxSearchResults = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panelCtxSearch = new System.Windows.Forms.Panel();
            this.linkShowStandardSearch = new System.Windows.Forms.LinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelWhiteBorder = new System.Windows.Forms.Panel();
            this.linkResetCtxSearch = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.btnCtxSearch = new System.Windows.Forms.Button();
            this.radioCtxResultsAll = new System.Windows.Forms.RadioButton();
            this.radioCtxResults5 = new System.Windows.Forms.RadioButton();
            this.radioCtxResults3 = new System.Windows.Forms.RadioButton();
            this.radioCtxResults1 = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.comboCtxSearch = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabMap = new System.Windows.Forms.TabPage();
            this.panelMapOverlay = new System.Windows.Forms.Panel();
            this.overlayBorder = new System.Windows.Forms.Label();
            this.subpanelMapOverlay = new System.Windows.Forms.Panel();
            this.lblMapDescriptionDesc = new System.Windows.Forms.Label();
            this.lblMapDescriptionName = new System.Windows.Forms.Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.label19 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabSearch.SuspendLayout();
            this.panelSearchResults.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabSearchContextual.SuspendLayout();
            this.panelCtxSearchResults.SuspendLayout();
            this.panelCtxSearchCurrentPos.SuspendLayout();
            this.panelCtxSearch.SuspendLayout();
            this.tabMap.SuspendLayout();
            this.panelMapOverlay.SuspendLayout();
            this.subpanelMapOverlay.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemReturn);
            this.mainMenu1.MenuItems.Add(this.menuItemMenu);
            // 
            // menuItemReturn
            // 
            this.menuItemReturn.Text = "Return";
            this.menuItemReturn.Click += new System.EventHandler(this.menuItemReturn_Click);
            // 
            // menuItemMenu
            // 
            this.menuItemMenu.MenuItems.Add(this.menuItemStdSearch);
            this.menuItemMenu.MenuItems.Add(this.menuItemCtxSearch);
            this.menuItemMenu.MenuItems.Add(this.menuItemWhere);
            this.menuItemMenu.Text = "Menu";
            // 
            // menuItemStdSearch
            // 
            this.menuItemStdSearch.Text = "Standard Search";
            this.menuItemStdSearch.Click += new System.EventHandler(this.ShowTab);
            // 
            // menuItemCtxSearch
            // 
            this.menuItemCtxSearch.Text = "Contextual Search";
            this.menuItemCtxSearch.Click += new System.EventHandler(this.ShowTab);
            // 
            // menuItemWhere
            // 
            this.menuItemWhere.Text = "Where am I?";
            this.menuItemWhere.Click += new System.EventHandler(this.ShowTab);
            // 
            // txtLocNameSearch
            // 
            this.txtLocNameSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocNameSearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLocNameSearch.Location = new System.Drawing.Point(65, 38);
            this.txtLocNameSearch.Name = "txtLocNameSearch";
            this.txtLocNameSearch.Size = new System.Drawing.Size(115, 21);
            this.txtLocNameSearch.TabIndex = 9;
            this.txtLocNameSearch.GotFocus += new System.EventHandler(this.txtLocNameSearch_GotFocus);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSearch);
            this.tabControl.Controls.Add(this.tabSearchContextual);
            this.tabControl.Controls.Add(this.tabMap);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 268);
            this.tabControl.TabIndex = 11;
            // 
            // tabSearch
            // 
            this.tabSearch.BackColor = System.Drawing.Color.SteelBlue;
            this.tabSearch.Controls.Add(this.radioWifiStatus);
            this.tabSearch.Controls.Add(this.panelSearchResults);
            this.tabSearch.Controls.Add(this.panel1);
            this.tabSearch.Location = new System.Drawing.Point(0, 0);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Size = new System.Drawing.Size(240, 245);
            this.tabSearch.Text = "Location Search";
            // 
            // radioWifiStatus
            // 
            this.radioWifiStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioWifiStatus.Enabled = false;
            this.radioWifiStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioWifiStatus.ForeColor = System.Drawing.Color.White;
            this.radioWifiStatus.Location = new System.Drawing.Point(3, 2);
            this.radioWifiStatus.Name = "radioWifiStatus";
            this.radioWifiStatus.Size = new System.Drawing.Size(237, 20);
            this.radioWifiStatus.TabIndex = 3;
            this.radioWifiStatus.TabStop = false;
            this.radioWifiStatus.Text = "Retrieving Wi-Fi status...";
            // 
            // panelSearchResults
            // 
            this.panelSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchResults.BackColor = System.Drawing.Color.SteelBlue;
            this.panelSearchResults.Controls.Add(this.listSearchResults);
            this.panelSearchResults.Location = new System.Drawing.Point(3, 145);
            this.panelSearchResults.Name = "panelSearchResults";
            this.panelSearchResults.Size = new System.Drawing.Size(234, 97);
            // 
            // listSearchResults
            // 
            this.listSearchResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listSearchResults.Columns.Add(this.columnHeader5);
            this.listSearchResults.Columns.Add(this.columnHeader6);
            this.listSearchResults.Columns.Add(this.columnHeader7);
            this.listSearchResults.ContextMenu = this.contextMenuLocations;
            this.listSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSearchResults.FullRowSelect = true;
            this.listSearchResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listSearchResults.Location = new System.Drawing.Point(0, 0);
            this.listSearchResults.Name = "listSearchResults";
            this.listSearchResults.Size = new System.Drawing.Size(234, 97);
            this.listSearchResults.TabIndex = 0;
            this.listSearchResults.View = System.Windows.Forms.View.Details;
            this.listSearchResults.ItemActivate += new System.EventHandler(this.ShowContextMenu);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Location Name";
            this.columnHeader5.Width = 123;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Type";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader6.Width = 68;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Floor";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 40;
            // 
            // contextMenuLocations
            // 
            this.contextMenuLocations.MenuItems.Add(this.menuItemDetails);
            this.contextMenuLocations.MenuItems.Add(this.menuItemShowMap);
            // 
            // menuItemDetails
            // 
            this.menuItemDetails.Text = "Show details";
            this.menuItemDetails.Click += new System.EventHandler(this.ShowDescriptionPopup);
            // 
            // menuItemShowMap
            // 
            this.menuItemShowMap.Text = "Show on map";
            this.menuItemShowMap.Click += new System.EventHandler(this.ShowTab);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(182)))), ((int)(((byte)(213)))));
            this.panel1.Controls.Add(this.linkLabel4);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.linkShowContextual);
            this.panel1.Controls.Add(this.btnSearchLocations);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.txtLocNameSearch);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 115);
            // 
            // linkLabel4
            // 
            this.linkLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkLabel4.ForeColor = System.Drawing.Color.Navy;
            this.linkLabel4.Location = new System.Drawing.Point(184, 60);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(50, 20);
            this.linkLabel4.TabIndex = 15;
            this.linkLabel4.Text = "Reset";
            this.linkLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel4.Click += new System.EventHandler(this.linkResetSearchResults_Click);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(148)))), ((int)(((byte)(181)))));
            this.panel4.Location = new System.Drawing.Point(0, 114);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 1);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 1);
            // 
            // linkShowContextual
            // 
            this.linkShowContextual.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkShowContextual.ForeColor = System.Drawing.Color.Navy;
            this.linkShowContextual.Location = new System.Drawing.Point(65, 60);
            this.linkShowContextual.Name = "linkShowContextual";
            this.linkShowContextual.Size = new System.Drawing.Size(102, 20);
            this.linkShowContextual.TabIndex = 11;
            this.linkShowContextual.Text = "Contextual Search";
            this.linkShowContextual.Click += new System.EventHandler(this.ShowTab);
            // 
            // btnSearchLocations
            // 
            this.btnSearchLocations.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearchLocations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnSearchLocations.ForeColor = System.Drawing.Color.Black;
            this.btnSearchLocations.Location = new System.Drawing.Point(184, 38);
            this.btnSearchLocations.Name = "btnSearchLocations";
            this.btnSearchLocations.Size = new System.Drawing.Size(50, 21);
            this.btnSearchLocations.TabIndex = 11;
            this.btnSearchLocations.Text = "Search";
            this.btnSearchLocations.Click += new System.EventHandler(this.btnSearchLocations_Click);
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label22.Location = new System.Drawing.Point(0, 7);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(240, 20);
            this.label22.Text = "Location Search";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(5, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 32);
            this.label2.Text = "Enter a keyword or name associated with the location. Results will appear below.";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(5, 42);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(64, 17);
            this.label24.Text = "Keyword:";
            // 
            // tabSearchContextual
            // 
            this.tabSearchContextual.BackColor = System.Drawing.Color.SteelBlue;
            this.tabSearchContextual.Controls.Add(this.panelCtxSearchResults);
            this.tabSearchContextual.Controls.Add(this.panelCtxSearch);
            this.tabSearchContextual.Location = new System.Drawing.Point(0, 0);
            this.tabSearchContextual.Name = "tabSearchContextual";
            this.tabSearchContextual.Size = new System.Drawing.Size(240, 245);
            this.tabSearchContextual.Text = "Contextual Search";
            // 
            // panelCtxSearchResults
            // 
            this.panelCtxSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCtxSearchResults.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCtxSearchResults.Controls.Add(this.panelCtxSearchCurrentPos);
            this.panelCtxSearchResults.Controls.Add(this.lblNoWiFiCoverage);
            this.panelCtxSearchResults.Controls.Add(this.listCtxSearchResults);
            this.panelCtxSearchResults.Location = new System.Drawing.Point(3, 147);
            this.panelCtxSearchResults.Name = "panelCtxSearchResults";
            this.panelCtxSearchResults.Size = new System.Drawing.Size(234, 95);
            // 
            // panelCtxSearchCurrentPos
            // 
            this.panelCtxSearchCurrentPos.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCtxSearchCurrentPos.Controls.Add(this.label17);
            this.panelCtxSearchCurrentPos.Controls.Add(this.lblCtxSearchCurrentPos);
            this.panelCtxSearchCurrentPos.Controls.Add(this.label18);
            this.panelCtxSearchCurrentPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCtxSearchCurrentPos.Location = new System.Drawing.Point(0, 0);
            this.panelCtxSearchCurrentPos.Name = "panelCtxSearchCurrentPos";
            this.panelCtxSearchCurrentPos.Size = new System.Drawing.Size(234, 95);
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label17.Location = new System.Drawing.Point(0, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(234, 40);
            this.label17.Text = "Enter your search above to find the point of interest(s) closest to your location." +
                "";
            // 
            // lblCtxSearchCurrentPos
            // 
            this.lblCtxSearchCurrentPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCtxSearchCurrentPos.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCtxSearchCurrentPos.ForeColor = System.Drawing.Color.White;
            this.lblCtxSearchCurrentPos.Location = new System.Drawing.Point(0, 35);
            this.lblCtxSearchCurrentPos.Name = "lblCtxSearchCurrentPos";
            this.lblCtxSearchCurrentPos.Size = new System.Drawing.Size(234, 20);
            this.lblCtxSearchCurrentPos.Text = "Please wait...";
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Top;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(0, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(234, 35);
            this.label18.Text = "The system has determined your current location to be:";
            // 
            // lblNoWiFiCoverage
            // 
            this.lblNoWiFiCoverage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoWiFiCoverage.ForeColor = System.Drawing.Color.White;
            this.lblNoWiFiCoverage.Location = new System.Drawing.Point(0, 0);
            this.lblNoWiFiCoverage.Name = "lblNoWiFiCoverage";
            this.lblNoWiFiCoverage.Size = new System.Drawing.Size(234, 95);
            this.lblNoWiFiCoverage.Text = "Unable to determine the current position of the device. Please move to a place wi" +
                "th better coverage, or check the status of your WiFi connection.";
            this.lblNoWiFiCoverage.Visible = false;
            // 
            // listCtxSearchResults
            // 
            this.listCtxSearchResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listCtxSearchResults.Columns.Add(this.columnHeader3);
            this.listCtxSearchResults.Columns.Add(this.columnHeader4);
            this.listCtxSearchResults.ContextMenu = this.contextMenuLocations;
            this.listCtxSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCtxSearchResults.FullRowSelect = true;
            this.listCtxSearchResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listCtxSearchResults.Location = new System.Drawing.Point(0, 0);
            this.listCtxSearchResults.Name = "listCtxSearchResults";
            this.listCtxSearchResults.Size = new System.Drawing.Size(234, 95);
            this.listCtxSearchResults.TabIndex = 0;
            this.listCtxSearchResults.View = System.Windows.Forms.View.Details;
            this.listCtxSearchResults.Visible = false;
            this.listCtxSearchResults.ItemActivate += new System.EventHandler(this.ShowContextMenu);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Location Name";
            this.columnHeader3.Width = 162;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Distance";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 70;
            // 
            // panelCtxSearch
            // 
            this.panelCtxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCtxSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(182)))), ((int)(((byte)(213)))));
            this.panelCtxSearch.Controls.Add(this.linkShowStandardSearch);
            this.panelCtxSearch.Controls.Add(this.panel5);
            this.panelCtxSearch.Controls.Add(this.panelWhiteBorder);
            this.panelCtxSearch.Controls.Add(this.linkResetCtxSearch);
            this.panelCtxSearch.Controls.Add(this.label13);
            this.panelCtxSearch.Controls.Add(this.btnCtxSearch);
            this.panelCtxSearch.Controls.Add(this.radioCtxResultsAll);
            this.panelCtxSearch.Controls.Add(this.radioCtxResults5);
            this.panelCtxSearch.Controls.Add(this.radioCtxResults3);
            this.panelCtxSearch.Controls.Add(this.radioCtxResults1);
            this.panelCtxSearch.Controls.Add(this.label15);
            this.panelCtxSearch.Controls.Add(this.comboCtxSearch);
            this.panelCtxSearch.Controls.Add(this.label14);
            this.panelCtxSearch.Location = new System.Drawing.Point(0, 24);
            this.panelCtxSearch.Name = "panelCtxSearch";
            this.panelCtxSearch.Size = new System.Drawing.Size(240, 120);
            // 
            // linkShowStandardSearch
            // 
            this.linkShowStandardSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkShowStandardSearch.ForeColor = System.Drawing.Color.Navy;
            this.linkShowStandardSearch.Location = new System.Drawing.Point(55, 59);
            this.linkShowStandardSearch.Name = "linkShowStandardSearch";
            this.linkShowStandardSearch.Size = new System.Drawing.Size(102, 19);
            this.linkShowStandardSearch.TabIndex = 15;
            this.linkShowStandardSearch.Text = "Standard Search";
            this.linkShowStandardSearch.Click += new System.EventHandler(this.ShowTab);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(148)))), ((int)(((byte)(181)))));
            this.panel5.Location = new System.Drawing.Point(0, 119);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 1);
            // 
            // panelWhiteBorder
            // 
            this.panelWhiteBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWhiteBorder.Location = new System.Drawing.Point(0, 0);
            this.panelWhiteBorder.Name = "panelWhiteBorder";
            this.panelWhiteBorder.Size = new System.Drawing.Size(240, 1);
            // 
            // linkResetCtxSearch
            // 
            this.linkResetCtxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkResetCtxSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkResetCtxSearch.ForeColor = System.Drawing.Color.Navy;
            this.linkResetCtxSearch.Location = new System.Drawing.Point(183, 59);
            this.linkResetCtxSearch.Name = "linkResetCtxSearch";
            this.linkResetCtxSearch.Size = new System.Drawing.Size(50, 20);
            this.linkResetCtxSearch.TabIndex = 11;
            this.linkResetCtxSearch.Text = "Reset";
            this.linkResetCtxSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkResetCtxSearch.Click += new System.EventHandler(this.linkResetSearchResults_Click);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label13.Location = new System.Drawing.Point(0, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(240, 20);
            this.label13.Text = "Location-Aware Search";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCtxSearch
            // 
            this.btnCtxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCtxSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnCtxSearch.Location = new System.Drawing.Point(183, 38);
            this.btnCtxSearch.Name = "btnCtxSearch";
            this.btnCtxSearch.Size = new System.Drawing.Size(50, 20);
            this.btnCtxSearch.TabIndex = 8;
            this.btnCtxSearch.Text = "Search";
            this.btnCtxSearch.Click += new System.EventHandler(this.btnCtxSearch_Click);
            // 
            // radioCtxResultsAll
            // 
            this.radioCtxResultsAll.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioCtxResultsAll.Location = new System.Drawing.Point(140, 96);
            this.radioCtxResultsAll.Name = "radioCtxResultsAll";
            this.radioCtxResultsAll.Size = new System.Drawing.Size(39, 20);
            this.radioCtxResultsAll.TabIndex = 7;
            this.radioCtxResultsAll.Text = "All";
            // 
            // radioCtxResults5
            // 
            this.radioCtxResults5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioCtxResults5.Location = new System.Drawing.Point(95, 96);
            this.radioCtxResults5.Name = "radioCtxResults5";
            this.radioCtxResults5.Size = new System.Drawing.Size(39, 20);
            this.radioCtxResults5.TabIndex = 6;
            this.radioCtxResults5.Text = "5";
            // 
            // radioCtxResults3
            // 
            this.radioCtxResults3.Checked = true;
            this.radioCtxResults3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioCtxResults3.Location = new System.Drawing.Point(50, 96);
            this.radioCtxResults3.Name = "radioCtxResults3";
            this.radioCtxResults3.Size = new System.Drawing.Size(39, 20);
            this.radioCtxResults3.TabIndex = 5;
            this.radioCtxResults3.Text = "3";
            // 
            // radioCtxResults1
            // 
            this.radioCtxResults1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioCtxResults1.Location = new System.Drawing.Point(5, 96);
            this.radioCtxResults1.Name = "radioCtxResults1";
            this.radioCtxResults1.Size = new System.Drawing.Size(39, 20);
            this.radioCtxResults1.TabIndex = 4;
            this.radioCtxResults1.Text = "1";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(5, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(195, 20);
            this.label15.Text = "Number of results to return:";
            // 
            // comboCtxSearch
            // 
            this.comboCtxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboCtxSearch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboCtxSearch.Items.Add("Computer Labs");
            this.comboCtxSearch.Items.Add("Café");
            this.comboCtxSearch.Items.Add("Toilets");
            this.comboCtxSearch.Location = new System.Drawing.Point(55, 38);
            this.comboCtxSearch.Name = "comboCtxSearch";
            this.comboCtxSearch.Size = new System.Drawing.Size(122, 20);
            this.comboCtxSearch.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(5, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 16);
            this.label14.Text = "Search:";
            // 
            // tabMap
            // 
            this.tabMap.BackColor = System.Drawing.Color.White;
            this.tabMap.Controls.Add(this.panelMapOverlay);
            this.tabMap.Location = new System.Drawing.Point(0, 0);
            this.tabMap.Name = "tabMap";
            this.tabMap.Size = new System.Drawing.Size(232, 242);
            this.tabMap.Text = "Map";
            // 
            // panelMapOverlay
            // 
            this.panelMapOverlay.Controls.Add(this.overlayBorder);
            this.panelMapOverlay.Controls.Add(this.subpanelMapOverlay);
            this.panelMapOverlay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMapOverlay.Location = new System.Drawing.Point(0, 192);
            this.panelMapOverlay.Name = "panelMapOverlay";
            this.panelMapOverlay.Size = new System.Drawing.Size(232, 50);
            // 
            // overlayBorder
            // 
            this.overlayBorder.BackColor = System.Drawing.Color.DarkGray;
            this.overlayBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.overlayBorder.Location = new System.Drawing.Point(0, 0);
            this.overlayBorder.Name = "overlayBorder";
            this.overlayBorder.Size = new System.Drawing.Size(232, 1);
            // 
            // subpanelMapOverlay
            // 
            this.subpanelMapOverlay.AutoScroll = true;
            this.subpanelMapOverlay.BackColor = System.Drawing.Color.Gainsboro;
            this.subpanelMapOverlay.Controls.Add(this.lblMapDescriptionDesc);
            this.subpanelMapOverlay.Controls.Add(this.lblMapDescriptionName);
            this.subpanelMapOverlay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.subpanelMapOverlay.Location = new System.Drawing.Point(0, 1);
            this.subpanelMapOverlay.Name = "subpanelMapOverlay";
            this.subpanelMapOverlay.Size = new System.Drawing.Size(232, 49);
            // 
            // lblMapDescriptionDesc
            // 
            this.lblMapDescriptionDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMapDescriptionDesc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblMapDescriptionDesc.ForeColor = System.Drawing.Color.Black;
            this.lblMapDescriptionDesc.Location = new System.Drawing.Point(4, 18);
            this.lblMapDescriptionDesc.Name = "lblMapDescriptionDesc";
            this.lblMapDescriptionDesc.Size = new System.Drawing.Size(228, 30);
            // 
            // lblMapDescriptionName
            // 
            this.lblMapDescriptionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMapDescriptionName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblMapDescriptionName.ForeColor = System.Drawing.Color.Black;
            this.lblMapDescriptionName.Location = new System.Drawing.Point(4, 4);
            this.lblMapDescriptionName.Name = "lblMapDescriptionName";
            this.lblMapDescriptionName.Size = new System.Drawing.Size(228, 15);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 5000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 1);
            // 
            // linkLabel5
            // 
            this.linkLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel5.ForeColor = System.Drawing.Color.SteelBlue;
            this.linkLabel5.Location = new System.Drawing.Point(182, 59);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(50, 20);
            this.linkLabel5.TabIndex = 11;
            this.linkLabel5.Text = "Reset";
            this.linkLabel5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label19.Location = new System.Drawing.Point(0, 7);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(240, 20);
            this.label19.Text = "Location-Aware Search";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(182, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(50, 20);
            this.button1.TabIndex = 8;
            this.button1.Text = "Search";
            // 
            // radioButton1
            // 
            this.radioButton1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton1.Location = new System.Drawing.Point(143, 85);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(39, 20);
            this.radioButton1.TabIndex = 7;
            this.radioButton1.Text = "All";
            // 
            // radioButton2
            // 
            this.radioButton2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton2.Location = new System.Drawing.Point(98, 85);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(39, 20);
            this.radioButton2.TabIndex = 6;
            this.radioButton2.Text = "5";
            // 
            // radioButton3
            // 
            this.radioButton3.Checked = true;
            this.radioButton3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton3.Location = new System.Drawing.Point(53, 85);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(39, 20);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "3";
            // 
            // radioButton4
            // 
            this.radioButton4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButton4.Location = new System.Drawing.Point(8, 85);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(39, 20);
            this.radioButton4.TabIndex = 4;
            this.radioButton4.Text = "1";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(8, 68);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(195, 20);
            this.label20.Text = "Number of results to return:";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBox1.Items.Add("Computer Labs");
            this.comboBox1.Items.Add("Café");
            this.comboBox1.Items.Add("Toilets");
            this.comboBox1.Location = new System.Drawing.Point(61, 38);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(115, 20);
            this.comboBox1.TabIndex = 2;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(8, 42);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(50, 16);
            this.label21.Text = "Search:";
            // 
            // LocationFinder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "LocationFinder";
            this.Load += new System.EventHandler(this.LocationFinder_Load);
            this.tabControl.ResumeLayout(false);
            this.tabSearch.ResumeLayout(false);
            this.panelSearchResults.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabSearchContextual.ResumeLayout(false);
            this.panelCtxSearchResults.ResumeLayout(false);
            this.panelCtxSearchCurrentPos.ResumeLayout(false);
            this.panelCtxSearch.ResumeLayout(false);
            this.tabMap.ResumeLayout(false);
            this.panelMapOverlay.ResumeLayout(false);
            this.subpanelMapOverlay.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds the designer controls, then points the service proxy at the configured base URL
        /// joined with the service name. It then docks a MapSheet at the top of tabMap, so that
        /// ToggleMapDescription can shrink its height to make room for the overlay.
        /// </summary>
        public LocationFinder()
        {
            InitializeComponent();

            this.Text = AppSettings.AppTitle;

            try
            {
                locationService = new SELRIVEX.webservices.location.LocationService();
                locationService.Url = AppSettings.WebServiceUrl + "/" +
                    AppSettings.LocationServiceName;
            }
            catch
            {
                // A failure in creating or configuring the proxy is reported as a connection
                // error, and the form asks to close.
                Main.ShowConnectionError();
                this.Close();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            map = new MapSheet(this);
            tabMap.Controls.Add(map);
            map.Dock = DockStyle.Top;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // The form opens on the keyword search, matching the single page that
            // LocationFinder_Load leaves in place.
            currentTab = tabSearch;
        }

        public void LocationFinder_Load(object sender, System.EventArgs e)
        {
            // The designer adds all three pages. Load removes them all and keeps only the keyword
            // search, and later pages are added on demand by ShowTab.
            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(tabSearch);
            tabControl.SelectedIndex = 0;

            // The handler is attached after the index is set, so this initial selection does not
            // run tabControl_SelectedIndexChanged.
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
        }

        /// <summary>
        /// Shared click handler that branches on which control sent the event. Each branch picks a
        /// target page or returns early. The tail adds the page if it is absent and selects it by
        /// finding its position, which raises SelectedIndexChanged.
        /// </summary>
        private void ShowTab(object sender, System.EventArgs e)
        {
            TabPage tabPage = null;

            // Resolves the device position through the web service and shows it as the only,
            // selected location on the map.
            if (sender == menuItemWhere)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                currentPos = GetCurrentLocation();
                if (currentPos != null)
                {
                    map.ClearLocations();
                    // After ClearLocations, the just-added position is at index NumberOfLocations
                    // - 1, which is 0. The || skips the selection call when the add already
                    // failed.
                    if (!map.AddLocation(currentPos) || !map.SetSelectedLocationIndex(map.NumberOfLocations - 1))
                    {
                        map.ClearLocations();
                        MessageBox.Show("No map data exists for this location.", "Map missing",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }

                    tabPage = tabMap;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    // Retry calls ShowTab again with the same sender, so each retry re-reads the
                    // signal vector and queries the service again. This repeats until a position
                    // is found or the user cancels. Abort and Ignore cannot come from a
                    // Retry/Cancel box and simply end the handler.
                    DialogResult r = MessageBox.Show("Sorry, unable to retrieve location data for current position. Check the WiFi network status or move to a position with better coverage.", "Unable to find location", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    switch (r)
                    {
                        case DialogResult.Abort:
                        case DialogResult.Cancel:
                        case DialogResult.Ignore:
                            break;
                        case DialogResult.Retry:
                            ShowTab(sender, new EventArgs());
                            break;
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else if (sender == menuItemShowMap && selectedLocationIdx >= 0)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // selectedLocationIdx is set by ShowContextMenu when a row is tapped. A tap-and-hold
                // opens this menu without it, and after Reset, a new search or a mode switch it is -1.
                SELRIVEX.webservices.location.Location loc = matchingLocations[selectedLocationIdx];

                // The map is cleared so that only this result, and possibly the current position,
                // are shown.
                map.ClearLocations();
                if (!map.AddLocation(loc))
                {
                    MessageBox.Show("No map data exists for this location.", "Map missing",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    map.ClearLocations();
                    return;
                }

                // On the contextual tab the current position is added too, and a line is drawn to
                // the result. If the position cannot be placed, the result is still shown alone
                // after a warning.
                if (currentTab == tabSearchContextual)
                    if (map.AddLocation(currentPos))
                        map.DrawLine(currentPos, loc);
                    else
                        MessageBox.Show("Unable to find map coordinates for current position.", "Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                // The last added location gets the selection. For a contextual result with
                // currentPos added, the result is index 0 and currentPos is index 1, so 1 is
                // selected. Otherwise the result itself is selected.
                if (!map.SetSelectedLocationIndex(map.NumberOfLocations - 1))
                {
                    map.ClearLocations();
                    MessageBox.Show("No map data exists for this location.", "Map missing",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                tabPage = tabMap;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else if (sender == menuItemStdSearch || sender == linkShowStandardSearch)
            {
                // Changing search mode clears all results, drops the map tab and removes the other
                // search tab. Only one search tab is ever shown at a time. The focus goes to the tab
                // control first, so no focused control sits on a page while it is removed.
                ActiveControl = tabControl;
                // Reset clears both lists and matchingLocations, so no stale index survives the
                // switch.
                linkResetSearchResults_Click(null, new System.EventArgs());

                // Removing map, then other search tab, can leave no pages at all until the tail of
                // ShowTab adds the target page.
                if (tabControl.TabPages.Contains(tabMap))
                    tabControl.TabPages.RemoveAt(tabControl.TabPages.IndexOf(tabMap));

                tabPage = tabSearch;

                if (tabControl.TabPages.Contains(tabSearchContextual))
                    tabControl.TabPages.RemoveAt(tabControl.TabPages.IndexOf(tabSearchContextual));

            }
            else if (sender == menuItemCtxSearch || sender == linkShowContextual)
            {
                // Mirror of the standard-search branch, with the roles of the two search tabs
                // swapped.
                ActiveControl = tabControl;
                linkResetSearchResults_Click(null, new System.EventArgs());

                if (tabControl.TabPages.Contains(tabMap))
                    tabControl.TabPages.RemoveAt(tabControl.TabPages.IndexOf(tabMap));

                tabPage = tabSearchContextual;

                if (tabControl.TabPages.Contains(tabSearch))
                    tabControl.TabPages.RemoveAt(tabControl.TabPages.IndexOf(tabSearch));
                
            }

            if (tabPage != null)
            {
                // Pages are added only when absent, so repeated clicks do not create duplicate
                // pages.
                if (!tabControl.TabPages.Contains(tabPage))
                    tabControl.TabPages.Add(tabPage);

                for (int i = 0; i < tabControl.TabPages.Count; i++)
                    if (tabControl.TabPages[i] == tabPage)
                    {
                        tabControl.SelectedIndex = i;
                        break;
                    }
            }
        }

        /// <summary>
        /// Expects sender to be a control whose direct parent is a TabPage. Any other parent makes
        /// the cast throw. The first page is selected before the removal, so the selection never
        /// points at the page being removed.
        /// </summary>
        private void CloseTab(object sender, System.EventArgs e)
        {
            Control ctrl = sender as Control;
            TabPage tabPage = (TabPage) ctrl.Parent;
            tabControl.SelectedIndex = 0;
            for (int i = 0; i < tabControl.TabPages.Count; i++)
                if (tabControl.TabPages[i] == tabPage)
                {
                    tabControl.TabPages.RemoveAt(i);
                }
        }

        public void ShowMapDescription(SELRIVEX.webservices.location.Location location)
        {
            // The floor is appended only when it is above zero. For example, "Library" on floor 2
            // gives "Library (floor: 2)", while floor 0 gives just "Library".
            lblMapDescriptionName.Text = location.Name + (location.Floor > 0 ? " (floor: " + location.Floor + ")" : "");
            lblMapDescriptionDesc.Text = location.Description;
            ToggleMapDescription(true);
        }

        /// <summary>
        /// With the overlay shown, the map height becomes the tab height minus the overlay height.
        /// For example, 242 - 50 = 192. The description label is resized to fit its text, and the
        /// overlay is added only if it is missing.
        /// </summary>
        private void ToggleMapDescription(bool enable)
        {
            if (enable)
            {                
                map.Size = new System.Drawing.Size(map.Size.Width, tabMap.Bounds.Height - panelMapOverlay.Bounds.Height);
                lblMapDescriptionDesc.Size = new System.Drawing.Size(lblMapDescriptionDesc.Size.Width, 
                    CalculateLabelHeight(lblMapDescriptionDesc));
                if (!tabMap.Controls.Contains(panelMapOverlay))
                    tabMap.Controls.Add(panelMapOverlay);
            }
            else
            {
                // When hidden, the map takes the form's full size rather than the tab's size.
                map.Size = new System.Drawing.Size(Size.Width, Size.Height);
                if (tabMap.Controls.Contains(panelMapOverlay))
                    tabMap.Controls.Remove(panelMapOverlay);
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexing an empty page collection would throw, and ShowTab can briefly remove every
            // page.
            if (tabControl.TabPages.Count > 0)
            {
                currentTab = tabControl.TabPages[tabControl.SelectedIndex];

                if (currentTab == tabSearch || currentTab == tabSearchContextual)
                {
                    // A single status control serves both search tabs. A control can have one
                    // parent only, so it is moved to whichever search tab is now shown.
                    radioWifiStatus.Parent = currentTab;
                    Main.UpdateWifiIndicator(radioWifiStatus);
                }

                if (currentTab == tabMap)
                {
                    if (AppSettings.ShowHints)
                        MessageBox.Show("Click-and-drag to move around the map", "Tip",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    
                    return;
                }
                else if (currentTab == tabSearch)
                {
                    txtLocNameSearch.Text = "";
                }
                else if (currentTab == tabSearchContextual)
                {
                    List<LocationType> list = new List<LocationType>();
                    // Each value returned for the LocationTypes enum becomes a combo entry, with
                    // underscores shown as spaces. For example, a value named A_B appears as "A
                    // B".
                    foreach (SELRIVEX.webservices.location.LocationTypes v in Main.GetEnumValues(SELRIVEX.webservices.location.LocationTypes.Building))
                        list.Add(new LocationType(v.ToString().Replace('_', ' '), (int)v));
                    // Binding replaces the designer-added items. SelectedIndex -1 afterwards
                    // leaves nothing chosen, so a search first asks the user to pick.
                    this.comboCtxSearch.DataSource = list;
                    this.comboCtxSearch.DisplayMember = "DisplayName";
                    this.comboCtxSearch.ValueMember = "Value";
                    this.comboCtxSearch.SelectedIndex = -1;
                    radioCtxResults3.Checked = true;

                    lblCtxSearchCurrentPos.Text = "Please wait...";

                    // The controls stay disabled until a timer tick finds a position, which can
                    // take up to one 5000 ms interval.
                    ToggleCtxSearch(false);

                    return;
                }
            }
        }

        private void menuItemReturn_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void txtLocNameSearch_GotFocus(object sender, System.EventArgs e)
        {
            inputPanel.Enabled = true;
        }

        /// <summary>
        /// Keyword search. Empty text only shows a hint, and no connection shows the connection
        /// error. Before the call, the old results and selection are dropped. A service exception
        /// returns early with matchingLocations null.
        /// </summary>
        private void btnSearchLocations_Click(object sender, System.EventArgs e)
        {
            string locationName = txtLocNameSearch.Text;
            System.Windows.Forms.ListViewItem li;

            if (locationName.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("Please type in a search keyword.", "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {

                if (wifiHelper.IsConnected)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    matchingLocations = null;
                    selectedLocationIdx = -1;
                    try
                    {
                        matchingLocations = locationService.GetLocationByName(locationName);
                    }
                    catch (Exception)
                    {
                        Main.ShowConnectionError();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }

                    listSearchResults.Items.Clear();
                    // A null result gives a placeholder row. matchingLocations stays null, so
                    // ShowContextMenu ignores taps on that row. An empty array adds no rows at
                    // all.
                    if (matchingLocations != null)
                    {
                        

                        for (int i = 0; i < matchingLocations.Length; i++)
                        {
                            SELRIVEX.webservices.location.Location l = matchingLocations[i];                            
                            li = new System.Windows.Forms.ListViewItem(l.Name);
                            // Columns follow the headers: name, type with underscores shown as
                            // spaces, and floor.
                            li.SubItems.Add(l.LocationType.ToString().Replace("_", " "));
                            li.SubItems.Add(l.Floor.ToString());
                            listSearchResults.Items.Add(li);
                        }
                    }
                    else
                    {                        
                        li = new System.Windows.Forms.ListViewItem("No results found...");
                        listSearchResults.Items.Add(li);
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    Main.ShowConnectionError();
                }
            }
        }

        /// <summary>
        /// Estimates a wrapped label's height. It measures the text as one line, divides by the
        /// label width less 5 px, truncates, and adds one line. Then it allows 14 px per line
        /// scaled by DPI/96. For example, text 500 px wide in a 228 px label gives 500/223 = 2.24,
        /// so 3 lines. That is 42 px at 96 DPI and 84 px at 192 DPI.
        /// </summary>
        private int CalculateLabelHeight(System.Windows.Forms.Label label)
        {
            float dpiScale = CurrentAutoScaleDimensions.Height / 96f;
            Graphics g = CreateGraphics();
            SizeF textSize = g.MeasureString(label.Text, label.Font);
            g.Dispose();
            int lines = (int) (textSize.Width / (label.Width - 5)) + 1;
            return System.Convert.ToInt32(lines * dpiScale * 14);
        }

        /// <summary>
        /// Returns null when the signal vector cannot be read (with a message box), when it is
        /// null, or when WiFi is not connected. It also returns null, without a message, when the
        /// service throws or returns nothing.
        /// </summary>
        private SELRIVEX.webservices.location.Location GetCurrentLocation()
        {
            SELRIVEX.webservices.location.Signal[] signalVector = null;
            try
            {
                signalVector = wifiHelper.signalVector;
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to retrieve signal vector");
                return null;
            }

            if (signalVector != null)
                if (wifiHelper.IsConnected)
                {
                    try
                    {
                        SELRIVEX.webservices.location.Location location = locationService.GetLocationByFingerprint(signalVector);
                        if (location != null)
                            return location;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            return null;
        }

        /// <summary>
        /// Called on every timer tick while the contextual tab is current, so it makes one service
        /// query per tick. With a position, it shows text such as "Library (2. floor)" and enables
        /// the search. Without one, it shows the no-coverage label instead.
        /// </summary>
        private void UpdateCtxControls()
        {
            currentPos = GetCurrentLocation();
            if (currentPos != null)
            {
                lblNoWiFiCoverage.Visible = false;
                panelCtxSearchCurrentPos.Visible = true;
                lblCtxSearchCurrentPos.Text = currentPos.Name + " (" + currentPos.Floor + ". floor)";
                ToggleCtxSearch(true);
            }
            else
            {
                lblNoWiFiCoverage.Visible = true;
                panelCtxSearchCurrentPos.Visible = false;
                lblCtxSearchCurrentPos.Text = "";
                ToggleCtxSearch(false);
            }
        }

        private void ShowDescriptionPopup(object sender, EventArgs e)
        {
            // Does nothing without a selected row, for example after a tap-and-hold with no prior
            // tap, or after a Reset.
            if (selectedLocationIdx >= 0)
            {
                SELRIVEX.webservices.location.Location l = matchingLocations[selectedLocationIdx];
                string desc =
                    "Name: " + l.Name + Environment.NewLine +
                    "Description: " + l.Description + Environment.NewLine +
                    "Floor: " + l.Floor + Environment.NewLine +
                    "Type: " + l.LocationType.ToString().Replace("_", " ");

                PopUp popUp = new PopUp(desc)
                {
                    Title = "Location Details"
                };
                // The popup is modal and is disposed as soon as it closes.
                popUp.ShowDialog();
                popUp.Dispose();
            }
        }

        /// <summary>
        /// Raised by a one-click activation on either result list. It keeps the last selected index
        /// and sets it only when real results exist. The menu Y is 30 plus the Y of
        /// panelSearchResults plus 20 px per row, for both lists. For example, row 2 gives 30 + 145
        /// + 40 = 215.
        /// </summary>
        private void ShowContextMenu(object sender, EventArgs e)
        {
            ListView list = sender as ListView;
            if (list.SelectedIndices.Count > 0 && matchingLocations != null)
            {
                selectedLocationIdx = list.SelectedIndices[list.SelectedIndices.Count - 1];                
                list.ContextMenu.Show(this, new System.Drawing.Point(list.Location.X + 50,
                    30 + panelSearchResults.Location.Y + selectedLocationIdx * 20));
            }
            else
                selectedLocationIdx = -1;
        }

        /// <summary>
        /// Fires every 5000 ms from construction on, because the designer enables the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Main.UpdateWifiIndicator(radioWifiStatus);

            if (currentTab == tabSearchContextual)
                UpdateCtxControls();
        }

        /// <summary>
        /// Enables or disables every input of the contextual search together, so a search cannot
        /// start without a known position.
        /// </summary>
        private void ToggleCtxSearch(bool enable)
        {
            btnCtxSearch.Enabled = enable;
            comboCtxSearch.Enabled = enable;
            radioCtxResults1.Enabled = enable;
            radioCtxResults3.Enabled = enable;
            radioCtxResults5.Enabled = enable;
            radioCtxResultsAll.Enabled = enable;
        }

        /// <summary>
        /// Maps the count radios to 1, 3 or 5, with "All" sent as -1. The selected combo value is
        /// the enum's integer from LocationType.Value, cast back to LocationTypes. Results replace
        /// the previous list in array order.
        /// </summary>
        private void btnCtxSearch_Click(object sender, EventArgs e)
        {
            if (comboCtxSearch.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a point of interest to search from the list.", "Info",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
            {
                int count = 0;

                if (radioCtxResults1.Checked)
                    count = 1;
                else if (radioCtxResults3.Checked)
                    count = 3;
                else if (radioCtxResults5.Checked)
                    count = 5;
                else if (radioCtxResultsAll.Checked)
                    count = -1;

                if (wifiHelper.IsConnected)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    matchingLocations = null;
                    selectedLocationIdx = -1;
                    try
                    {
                        matchingLocations = locationService.GetNearbyLocations(
                            (SELRIVEX.webservices.location.LocationTypes)comboCtxSearch.SelectedValue,
                            wifiHelper.signalVector, count);
                    }
                    catch (Exception)
                    {
                        Main.ShowConnectionError();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }

                    listCtxSearchResults.Items.Clear();
                    if (matchingLocations != null)
                    {
                        for (int i = 0; i < matchingLocations.Length; i++)
                        {
                            SELRIVEX.webservices.location.Location l = matchingLocations[i];                            
                            ListViewItem li = new System.Windows.Forms.ListViewItem(l.Name);
                            // A distance of -1 is shown as "Unknown". Otherwise the custom format
                            // rounds to a whole number with literal text around it, so 13 shows as
                            // "~13 m".
                            if (l.DistanceFromCurrent != -1)
                                li.SubItems.Add(l.DistanceFromCurrent.ToString("~0 m"));
                            else
                                li.SubItems.Add("Unknown");

                            listCtxSearchResults.Items.Add(li);
                        }
                    }
                    else
                    {         
                        System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem("No results found...");
                        listCtxSearchResults.Items.Add(li);
                    }


                    // The list shares its docked-fill panel with the position panel and the
                    // no-coverage label, so it must be brought to the front to be seen.
                    listCtxSearchResults.Visible = true;
                    listCtxSearchResults.BringToFront();

                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Main.ShowConnectionError();
                }
            }
        }

        /// <summary>
        /// Serves both Reset links and is also called by ShowTab with a null sender, which is never
        /// read. It returns both tabs to their empty state, with the count back at 3 and no
        /// selection.
        /// </summary>
        private void linkResetSearchResults_Click(object sender, EventArgs e)
        {
            listCtxSearchResults.Items.Clear();
            listSearchResults.Items.Clear();
            txtLocNameSearch.Text = "";
            listCtxSearchResults.Visible = false;
            comboCtxSearch.SelectedIndex = -1;
            radioCtxResults3.Checked = true;
            matchingLocations = null;
            selectedLocationIdx = -1;
        }
    }
}
