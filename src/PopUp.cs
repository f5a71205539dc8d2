/*
 * A read-only message form: the constructor puts the given text in a large label, the Title
 * property reads and writes the bold heading label, and Close dismisses the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELRIVEX
{
    public class PopUp : System.Windows.Forms.Form
    {
        public PopUp(string text)
        {
            InitializeComponent();

            this.Text = AppSettings.AppTitle;
            lblText.Text = text;
        }

        /// <summary>
        /// Reads and writes lblTitle directly, so it can be set at any time after construction;
        /// until it is set, the heading stays empty.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        private void menuItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lblTitle.Location = new System.Drawing.Point(0, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 20);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(5, 35);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(230, 225);
            // 
            // PopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Menu = this.mainMenu1;
            this.Name = "PopUp";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
