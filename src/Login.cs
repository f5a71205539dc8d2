/*
 * Runs the sign-in screen. The constructor opens the configuration dialog when no config file
 * exists, and exits the application when no wireless interface is found. The log-in button hashes
 * the password and sends it to the user web service at the configured address. An authenticated
 * profile opens Main as a modal dialog with that profile, and the fields are cleared when it
 * closes. The Settings menu item and the reminder link both open the same Configuration dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using SELRIVEX.webservices.user;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.AppSettings;

namespace SELRIVEX
{
	public class Login : System.Windows.Forms.Form
	{
      /// <summary>
      /// Profile returned by the last Login call; handed to Main only when it reports itself
      /// authenticated.
      /// </summary>
      private UserProfile user;
      /// <summary>
      /// Reset to false before every attempt, so a success on an earlier attempt cannot open Main
      /// again after a failed one.
      /// </summary>
      private bool userIsAuthenticated = false;

      #region Windows Forms Designer generated code
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TextBox txtUsername;
      private System.Windows.Forms.TextBox txtPassword;
      private System.Windows.Forms.Button button1;
      private System.Windows.Forms.Button btnLogin;
      private System.Windows.Forms.MainMenu mainMenu1;
      private System.Windows.Forms.MenuItem menuItemExit;
      private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

      public Login()
      {
         InitializeComponent();

         this.Text = AppSettings.AppTitle;

         // Runs before Load, so the dialog is shown before the form itself; Load then reads the
         // same flag to decide whether the reminder panel is visible.
         if (!AppSettings.ConfigFileExists)
            ShowConfiguration();

         WiFi wifi = new WiFi();
         if (wifi.Interface == null)
         {
            MessageBox.Show("No supported wireless network interfaces found. This application will not run without a working Wifi connection.", "NIC not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Application.Exit();
         }
      }

      private void btnLogin_Click(object sender, EventArgs e)
      {
         // With either field empty the click does nothing and shows no message.
         if (this.txtUsername.Text.Length > 0 && txtPassword.Text.Length > 0)
         {
            string username = this.txtUsername.Text;
            SHA1 hash = new SHA1CryptoServiceProvider();
            // The password is sent as its SHA-1 digest in hexadecimal: BitConverter gives pairs
            // such as "0A-FF", and removing the dashes gives "0AFF". Encoding.Default follows the
            // device code page, so the same text can hash differently under another code page.
            string password = BitConverter.ToString(hash.ComputeHash(Encoding.Default.GetBytes(this.txtPassword.Text)))
               .Replace("-", "");

            UserService userService = new UserService();
            userIsAuthenticated = false;
            try
            {
               userService.Url = AppSettings.WebServiceUrl + "/" + AppSettings.UserServiceName;
               Cursor.Current = Cursors.WaitCursor;
               user = userService.Login(username, password);
               Cursor.Current = Cursors.Default;
               // Three failure outcomes are told apart: a null profile is reported as a database
               // problem, an unauthenticated profile as wrong credentials, and any exception as
               // the server being unavailable.
               if (user == null)
                  MessageBox.Show("An error occured: unable to connect to database server.", "Database error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               else if (user.IsAuthenticated)
                  userIsAuthenticated = true;
               else
                  MessageBox.Show("Wrong username or password!", "Incorrect login", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
               MessageBox.Show("Unable to log in. Server not available!", "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
               // Needed again here because an exception skips the reset to the default cursor in
               // the try block.
               Cursor.Current = Cursors.Default;
               if (userIsAuthenticated)
               {
                  Main main = new Main(user);
                  // ShowDialog blocks until Main closes, and only then is it disposed.
                  main.ShowDialog();
                  main.Dispose();
                  // Mono does not activate this form again when the dialog closes, so the fields
                  // are cleared here as well.
                  Login_Activated(this, EventArgs.Empty);
               }
            }
         }
      }

      private void Login_Activated(object sender, EventArgs e)
      {
         // Runs on every activation as well as after Main closes, so typed credentials do not stay
         // on the screen.
         this.txtUsername.Text = "";
         this.txtPassword.Text = "";
      }

      private void menuItemExit_Click(object sender, EventArgs e)
      {
         Application.Exit();
      }

      private void txtUsername_GotFocus(object sender, EventArgs e)
      {
         // Shows the soft keyboard for either text box; nothing in this form hides it again.
         inputPanel.Enabled = true;
      }

      private void txtPassword_GotFocus(object sender, EventArgs e)
      {
         inputPanel.Enabled = true;
      }

      #endregion

      private void menuItemShowSettings_Click(object sender, EventArgs e)
      {
         ShowConfiguration();
      }

      private void Login_Load(object sender, EventArgs e)
      {
         panelConfigurationReminder.Visible = !AppSettings.ConfigFileExists;
      }

      private void linkShowConfig_Click(object sender, EventArgs e)
      {
         ShowConfiguration();
      }

      private void ShowConfiguration()
      {
         // Modal, so the caller waits until the dialog is closed before disposing it.
         Configuration config = new Configuration();
         config.ShowDialog();
         config.Dispose();
      }


      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Disposing the container also disposes the input panel, which was created with it.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Forms Designer generated code
      private System.Windows.Forms.MenuItem menuItemShowSettings;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.LinkLabel linkShowConfig;
      private System.Windows.Forms.Panel panelConfigurationReminder;

      /// <summary>
      ///  Required method for Designer support - do not modify
      ///  the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.txtUsername = new System.Windows.Forms.TextBox();
         this.txtPassword = new System.Windows.Forms.TextBox();
         this.button1 = new System.Windows.Forms.Button();
         this.btnLogin = new System.Windows.Forms.Button();
         this.mainMenu1 = new System.Windows.Forms.MainMenu();
         this.menuItemExit = new System.Windows.Forms.MenuItem();
         this.menuItemShowSettings = new System.Windows.Forms.MenuItem();
         this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.linkShowConfig = new System.Windows.Forms.LinkLabel();
         this.panelConfigurationReminder = new System.Windows.Forms.Panel();
         this.panelConfigurationReminder.SuspendLayout();
         this.SuspendLayout();
         // 
         // txtUsername
         // 
         this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.txtUsername.BackColor = System.Drawing.Color.WhiteSmoke;
         this.txtUsername.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.txtUsername.ForeColor = System.Drawing.Color.Black;
         this.txtUsername.Location = new System.Drawing.Point(99, 77);
         this.txtUsername.Name = "txtUsername";
         this.txtUsername.Size = new System.Drawing.Size(121, 23);
         this.txtUsername.TabIndex = 4;
         this.txtUsername.GotFocus += new System.EventHandler(this.txtUsername_GotFocus);
         // 
         // txtPassword
         // 
         this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.txtPassword.BackColor = System.Drawing.Color.WhiteSmoke;
         this.txtPassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.txtPassword.ForeColor = System.Drawing.Color.Black;
         this.txtPassword.Location = new System.Drawing.Point(99, 119);
         this.txtPassword.Name = "txtPassword";
         this.txtPassword.PasswordChar = '*';
         this.txtPassword.Size = new System.Drawing.Size(121, 23);
         this.txtPassword.TabIndex = 5;
         this.txtPassword.GotFocus += new System.EventHandler(this.txtPassword_GotFocus);
         // 
         // button1
         // 
         this.button1.BackColor = System.Drawing.Color.White;
         this.button1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.button1.ForeColor = System.Drawing.Color.Black;
         this.button1.Location = new System.Drawing.Point(26, 181);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(72, 0);
         this.button1.TabIndex = 6;
         this.button1.Text = "Log in";
         // 
         // btnLogin
         // 
         this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnLogin.BackColor = System.Drawing.Color.WhiteSmoke;
         this.btnLogin.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.btnLogin.ForeColor = System.Drawing.Color.Black;
         this.btnLogin.Location = new System.Drawing.Point(80, 180);
         this.btnLogin.Name = "btnLogin";
         this.btnLogin.Size = new System.Drawing.Size(80, 27);
         this.btnLogin.TabIndex = 9;
         this.btnLogin.Text = "Log In";
         this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
         // 
         // mainMenu1
         // 
         this.mainMenu1.MenuItems.Add(this.menuItemExit);
         this.mainMenu1.MenuItems.Add(this.menuItemShowSettings);
         // 
         // menuItemExit
         // 
         this.menuItemExit.Text = "Exit Application";
         this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
         // 
         // menuItemShowSettings
         // 
         this.menuItemShowSettings.Text = "Settings";
         this.menuItemShowSettings.Click += new System.EventHandler(this.menuItemShowSettings_Click);
         // 
         // label1
         // 
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
         this.label1.ForeColor = System.Drawing.Color.SandyBrown;
         this.label1.Location = new System.Drawing.Point(0, 24);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(240, 20);
         this.label1.Text = "Please log in below";
         this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label2
         // 
         this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
         this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
         this.label2.Location = new System.Drawing.Point(18, 81);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(75, 20);
         this.label2.Text = "Username:";
         // 
         // label3
         // 
         this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
         this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
         this.label3.Location = new System.Drawing.Point(18, 123);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(75, 19);
         this.label3.Text = "Password:";
         // 
         // label4
         // 
         this.label4.ForeColor = System.Drawing.Color.White;
         this.label4.Location = new System.Drawing.Point(0, 3);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(240, 15);
         this.label4.Text = "Please complete the configuration by";
         this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // linkShowConfig
         // 
         this.linkShowConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
         this.linkShowConfig.ForeColor = System.Drawing.Color.Red;
         this.linkShowConfig.Location = new System.Drawing.Point(0, 19);
         this.linkShowConfig.Name = "linkShowConfig";
         this.linkShowConfig.Size = new System.Drawing.Size(240, 15);
         this.linkShowConfig.TabIndex = 11;
         this.linkShowConfig.Text = "clicking here";
         this.linkShowConfig.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         this.linkShowConfig.Click += new System.EventHandler(this.linkShowConfig_Click);
         // 
         // panelConfigurationReminder
         // 
         this.panelConfigurationReminder.BackColor = System.Drawing.Color.Black;
         this.panelConfigurationReminder.Controls.Add(this.label4);
         this.panelConfigurationReminder.Controls.Add(this.linkShowConfig);
         this.panelConfigurationReminder.Location = new System.Drawing.Point(0, 217);
         this.panelConfigurationReminder.Name = "panelConfigurationReminder";
         this.panelConfigurationReminder.Size = new System.Drawing.Size(240, 38);
         // 
         // Login
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.BackColor = System.Drawing.Color.Black;
         this.ClientSize = new System.Drawing.Size(240, 268);
         this.Controls.Add(this.panelConfigurationReminder);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.btnLogin);
         this.Controls.Add(this.button1);
         this.Controls.Add(this.txtPassword);
         this.Controls.Add(this.txtUsername);
         this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.Menu = this.mainMenu1;
         this.Name = "Login";
         this.Load += new System.EventHandler(this.Login_Load);
         this.Activated += new System.EventHandler(this.Login_Activated);
         this.panelConfigurationReminder.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
