namespace SELRIVEX
{
    partial class Main
    {
        private global::SELRIVEX.webservices.user.UserProfile user;
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.MainMenu mainMenu;
        private global::System.Windows.Forms.MenuItem menuItem1;
        private global::System.Windows.Forms.MenuItem menuItem2;
        private global::System.Windows.Forms.MenuItem menuItemExit;
        private global::System.Windows.Forms.MenuItem menuItemLogout;
        private global::System.Windows.Forms.MenuItem menuItemSettings;
        private global::System.Windows.Forms.PictureBox mMenuAnnouncements;
        private global::System.Windows.Forms.Panel panel1;
        private global::System.Drawing.Image tmpImage;
        private global::System.Windows.Forms.PictureBox mMenuSchedule;
        private global::System.Windows.Forms.PictureBox mMenuSearch;
        private global::System.Windows.Forms.Label lblWelcome;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.Label lblMenuDescription;
        private global::System.Windows.Forms.Panel panel2;
        private global::System.Windows.Forms.RadioButton radioWifiStatus;
        private global::System.Windows.Forms.Panel panel3;
        private global::System.Windows.Forms.Panel panel4;
        private global::System.Windows.Forms.Timer timer;
        private global::System.Windows.Forms.PictureBox pictureInfoIcon;
        private global::System.Windows.Forms.MenuItem menuItemAddLocation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.mainMenu = new global::System.Windows.Forms.MainMenu();
            this.menuItem1 = new global::System.Windows.Forms.MenuItem();
            this.menuItem2 = new global::System.Windows.Forms.MenuItem();
            this.menuItemExit = new global::System.Windows.Forms.MenuItem();
            this.menuItemLogout = new global::System.Windows.Forms.MenuItem();
            this.menuItemSettings = new global::System.Windows.Forms.MenuItem();
            this.menuItemAddLocation = new global::System.Windows.Forms.MenuItem();
            this.mMenuAnnouncements = new global::System.Windows.Forms.PictureBox();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.mMenuSchedule = new global::System.Windows.Forms.PictureBox();
            this.mMenuSearch = new global::System.Windows.Forms.PictureBox();
            this.lblWelcome = new global::System.Windows.Forms.Label();
            this.label1 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.lblMenuDescription = new global::System.Windows.Forms.Label();
            this.panel2 = new global::System.Windows.Forms.Panel();
            this.radioWifiStatus = new global::System.Windows.Forms.RadioButton();
            this.panel3 = new global::System.Windows.Forms.Panel();
            this.panel4 = new global::System.Windows.Forms.Panel();
            this.timer = new global::System.Windows.Forms.Timer(this.components);
            this.pictureInfoIcon = new global::System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItem1);
            this.mainMenu.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Exit";
            this.menuItem1.Click += new global::System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItemExit);
            this.menuItem2.MenuItems.Add(this.menuItemLogout);
            this.menuItem2.MenuItems.Add(this.menuItemSettings);
            this.menuItem2.MenuItems.Add(this.menuItemAddLocation);
            this.menuItem2.Text = "Menu";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new global::System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemLogout
            // 
            this.menuItemLogout.Text = "Log Out";
            this.menuItemLogout.Click += new global::System.EventHandler(this.menuItemLogout_Click);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Text = "Settings";
            this.menuItemSettings.Click += new global::System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItemAddLocation
            // 
            this.menuItemAddLocation.Text = "Add Location";
            this.menuItemAddLocation.Click += new global::System.EventHandler(this.menuItemAddLocation_Click);
            // 
            // mMenuAnnouncements
            // 
            this.mMenuAnnouncements.Image = ((global::System.Drawing.Image)(resources.GetObject("mMenuAnnouncements.Image")));
            this.mMenuAnnouncements.Location = new global::System.Drawing.Point(6, 36);
            this.mMenuAnnouncements.Name = "mMenuAnnouncements";
            this.mMenuAnnouncements.Size = new global::System.Drawing.Size(150, 105);
            this.mMenuAnnouncements.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mMenuAnnouncements.Click += new global::System.EventHandler(this.btnAnnouncements_Click);
            this.mMenuAnnouncements.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseDown);
            this.mMenuAnnouncements.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseUp);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = global::System.Drawing.Color.FromArgb(97, 141, 169);
            this.panel1.Controls.Add(this.mMenuSchedule);
            this.panel1.Controls.Add(this.mMenuSearch);
            this.panel1.Controls.Add(this.mMenuAnnouncements);
            this.panel1.Location = new global::System.Drawing.Point(0, 359);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(480, 177);
            // 
            // mMenuSchedule
            // 
            this.mMenuSchedule.Image = ((global::System.Drawing.Image)(resources.GetObject("mMenuSchedule.Image")));
            this.mMenuSchedule.Location = new global::System.Drawing.Point(165, 36);
            this.mMenuSchedule.Name = "mMenuSchedule";
            this.mMenuSchedule.Size = new global::System.Drawing.Size(150, 105);
            this.mMenuSchedule.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mMenuSchedule.Click += new global::System.EventHandler(this.btnSchedule_Click);
            this.mMenuSchedule.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseDown);
            this.mMenuSchedule.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseUp);
            // 
            // mMenuSearch
            // 
            this.mMenuSearch.Image = ((global::System.Drawing.Image)(resources.GetObject("mMenuSearch.Image")));
            this.mMenuSearch.Location = new global::System.Drawing.Point(324, 36);
            this.mMenuSearch.Name = "mMenuSearch";
            this.mMenuSearch.Size = new global::System.Drawing.Size(150, 105);
            this.mMenuSearch.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mMenuSearch.Click += new global::System.EventHandler(this.btnLocationFinder_Click);
            this.mMenuSearch.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseDown);
            this.mMenuSearch.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.mMenuItem_MouseUp);
            // 
            // lblWelcome
            // 
            this.lblWelcome.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lblWelcome.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold);
            this.lblWelcome.ForeColor = global::System.Drawing.Color.DarkRed;
            this.lblWelcome.Location = new global::System.Drawing.Point(5, 70);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new global::System.Drawing.Size(470, 35);
            this.lblWelcome.Text = "Hi User!";
            // 
            // label1
            // 
            this.label1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new global::System.Drawing.Point(5, 106);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(470, 40);
            this.label1.Text = "Welcome to the SELRIVEX application.";
            // 
            // label2
            // 
            this.label2.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            this.label2.Location = new global::System.Drawing.Point(5, 150);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(470, 60);
            // 
            // lblMenuDescription
            // 
            this.lblMenuDescription.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lblMenuDescription.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold);
            this.lblMenuDescription.ForeColor = global::System.Drawing.Color.DarkRed;
            this.lblMenuDescription.Location = new global::System.Drawing.Point(5, 244);
            this.lblMenuDescription.Name = "lblMenuDescription";
            this.lblMenuDescription.Size = new global::System.Drawing.Size(470, 59);
            this.lblMenuDescription.Text = "Please click on one of the items in the menu below to start.";
            this.lblMenuDescription.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = global::System.Drawing.Color.FromArgb(63, 108, 137);
            this.panel2.Location = new global::System.Drawing.Point(0, 355);
            this.panel2.Name = "panel2";
            this.panel2.Size = new global::System.Drawing.Size(480, 3);
            // 
            // radioWifiStatus
            // 
            this.radioWifiStatus.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.radioWifiStatus.Enabled = false;
            this.radioWifiStatus.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            this.radioWifiStatus.ForeColor = global::System.Drawing.Color.White;
            this.radioWifiStatus.Location = new global::System.Drawing.Point(5, 7);
            this.radioWifiStatus.Name = "radioWifiStatus";
            this.radioWifiStatus.Size = new global::System.Drawing.Size(438, 37);
            this.radioWifiStatus.TabIndex = 6;
            this.radioWifiStatus.TabStop = false;
            this.radioWifiStatus.Text = "Retrieving Wi-Fi status...";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = global::System.Drawing.Color.FromArgb(97, 141, 169);
            this.panel3.Controls.Add(this.radioWifiStatus);
            this.panel3.Location = new global::System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new global::System.Drawing.Size(480, 49);
            // 
            // panel4
            // 
            this.panel4.BackColor = global::System.Drawing.Color.White;
            this.panel4.Location = new global::System.Drawing.Point(0, 50);
            this.panel4.Name = "panel4";
            this.panel4.Size = new global::System.Drawing.Size(480, 1);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 5000;
            this.timer.Tick += new global::System.EventHandler(this.timer_Tick);
            // 
            // pictureInfoIcon
            // 
            this.pictureInfoIcon.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfoIcon.Image = ((global::System.Drawing.Image)(resources.GetObject("pictureInfoIcon.Image")));
            this.pictureInfoIcon.Location = new global::System.Drawing.Point(215, 187);
            this.pictureInfoIcon.Name = "pictureInfoIcon";
            this.pictureInfoIcon.Size = new global::System.Drawing.Size(50, 50);
            this.pictureInfoIcon.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = global::System.Drawing.Color.FromArgb(200, 215, 226);
            this.ClientSize = new global::System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.pictureInfoIcon);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblMenuDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.panel1);
            this.Font = new global::System.Drawing.Font("Tahoma", 10F, global::System.Drawing.FontStyle.Regular);
            this.Location = new global::System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu;
            this.Name = "Main";
            this.Text = "SELRIVEX v1.0";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
