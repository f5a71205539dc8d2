/*
 * Runs the main menu form and reads Wi-Fi state for it. The constructor greets the given user, and
 * three picture tiles open a placeholder message, the Schedule form or the LocationFinder form. On
 * MouseDown a tile swaps in a hover image and keeps its old one in the shared tmpImage field;
 * MouseUp puts it back. A timer calls the static UpdateWifiIndicator, which asks the single static
 * WiFi helper for the wireless interface's state and writes it into a radio button. WiFi also
 * builds a list of the strongest nearby infrastructure access points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SELRIVEX.webservices.location;
using SELRIVEX.webservices.user;
using OpenNETCF.Net.NetworkInformation;

namespace SELRIVEX
{
    public partial class Main : Form
    {
        /// <summary>
        /// One helper serves the whole process. The wireless interface is looked up once, when the
        /// class is first used, and every caller of UpdateWifiIndicator shares it.
        /// </summary>
        private static WiFi wifiHelper = new WiFi();

        public Main(UserProfile user)
        {            
            // Must run first, because it creates lblWelcome and the other controls the next lines
            // write to. The title set below replaces the designer's text.
            InitializeComponent();
           
            this.Text = AppSettings.AppTitle;
            this.user = user;
            lblWelcome.Text = "Hi " + user.Name + "!";   
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
            // Called from this modal dialog, Application.Exit leaves Mono's message loop of the
            // Login form running with no window, so the process is ended here.
            Environment.Exit(0);
        }

        private void menuItemLogout_Click(object sender, EventArgs e)
        {
            // Closing this dialog returns control to the code that showed it.
            this.Close();
        }

        private void btnAnnouncements_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Sorry, this feature is not yet available...", "Not available", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the form is built. ShowDialog blocks until the user
            // closes the schedule, and Dispose then frees its window.
            Cursor.Current = Cursors.WaitCursor;
            Schedule schedule = new Schedule(user.Username);
            schedule.ShowDialog();
            schedule.Dispose();
        }

        private void btnLocationFinder_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            LocationFinder locations = new LocationFinder();
            locations.ShowDialog();
            locations.Dispose();
        }

        /// <summary>
        /// Static, so any form can show the same connection warning without a Main instance.
        /// </summary>
        public static void ShowConnectionError()
        {
            MessageBox.Show("Unable to connect to server. Please check network status and try again.", "No connection", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The radio button works as an on/off light: Checked and Enabled both follow IsConnected.
        /// Signal strength is read in its own try, so if it throws, the text shows only the access
        /// point name without the bracketed part.
        /// </summary>
        public static void UpdateWifiIndicator(RadioButton indicator)
        {
            if (wifiHelper.IsConnected == true)
            {
                indicator.Checked = true;
                indicator.Enabled = true;
                string signal = "";
                try
                {
                    signal = " (" + wifiHelper.Interface.SignalStrength + ")";
                }
                catch (Exception) { }
                indicator.Text = "Connected to '" + wifiHelper.Interface.AssociatedAccessPoint + "'" + signal;
            }
            else
            {
                indicator.Checked = false;
                indicator.Enabled = false;
                indicator.Text = "No WiFi Connection!";
            }
        }

        private void mMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            // The control's Name picks the description and the hover image. The current image is
            // kept in tmpImage so MouseUp can restore it, which relies on MouseUp following the
            // MouseDown on the same tile. A Name outside the three cases changes nothing.
            switch ((sender as PictureBox).Name)
            {
                case "mMenuAnnouncements":
                    lblMenuDescription.Text = "Important news and notications about your current studies at QUAREVEL.";
                    tmpImage = mMenuAnnouncements.Image;
                    mMenuAnnouncements.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELRIVEX.resources.announcements-hover.png"));
                    break;
                case "mMenuSchedule":
                    lblMenuDescription.Text = "A dynamically generated schedule of your weekly lectures and exercises.";
                    tmpImage = mMenuSchedule.Image;
                    mMenuSchedule.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELRIVEX.resources.schedule-hover.png"));
                    break;
                case "mMenuSearch":
                    lblMenuDescription.Text = "Allows you to search for rooms and buildings on the QUAREVEL campus.";
                    tmpImage = mMenuSearch.Image;
                    mMenuSearch.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SELRIVEX.resources.location-search-hover.png"));
                    break;

            }
        }

        private void mMenuItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the default prompt and the tile image saved by MouseDown.
            lblMenuDescription.Text = "Please click on one of the items in the menu below to start.";
            // The hover image made on MouseDown is no longer shown.
            Image hoverImage = (sender as PictureBox).Image;
            (sender as PictureBox).Image = tmpImage;
            hoverImage.Dispose();
        }

        private void timer_Tick(object sender, EventArgs e)
        {  
            // Runs every 5000 ms per the designer's timer settings, so the indicator can lag a
            // real change by up to five seconds.
            UpdateWifiIndicator(radioWifiStatus);
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            Configuration settings = new Configuration();
            settings.ShowDialog();
            settings.Dispose();
        }

        private void menuItemAddLocation_Click(object sender, EventArgs e)
        {

            LocationManager manager = new LocationManager();
            manager.ShowDialog();
            manager.Dispose();
        }

        /// <summary>
        /// Public static fields of an enum type are its named members, so this returns one entry
        /// per member, and aliases with equal values each appear. The argument only supplies the
        /// type; GetValue ignores it for static fields.
        /// </summary>
        public static IEnumerable<Enum> GetEnumValues(Enum enumeration)
        {
            List<Enum> enums = new List<Enum>();
            var fields = enumeration.GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            foreach (var field in fields)
            {
                enums.Add((Enum)field.GetValue(enumeration));
            }
            return enums;
        }
    }

    class WiFi
    {
        // The Wi-Fi connection
        private WirelessZeroConfigNetworkInterface nic;
        /// <summary>
        /// Upper bound on how many access points signalVector returns.
        /// </summary>
        private int numberOfAPs = 3;

        public WiFi()
        {
            // Each wireless interface found overwrites the last, so with several the final one in
            // the list is kept. With none, nic stays null and the members below report no
            // connection and no signals.
            foreach (NetworkInterface nic in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic is WirelessZeroConfigNetworkInterface)
                    this.nic = (WirelessZeroConfigNetworkInterface)nic;
            }

        }

        /// <summary>
        /// Keeps only infrastructure access points, sorts them strongest first by negating
        /// CompareTo, and returns at most numberOfAPs. For example, rssi values -70, -40, -55, -60
        /// become -40, -55, -60. Returns null when there is no interface or no nearby access point;
        /// a list holding only ad hoc access points gives an empty array.
        /// </summary>
        public Signal[] signalVector
        {
            get
            {
                // Get nearby access points
                if (nic == null)
                    return null;

                var APs = nic.NearbyAccessPoints;

                if(APs == null || APs.Count <= 0)
                    return null;

                List<Signal> signals = new List<Signal>();

                for (int i = 0; i < APs.Count; i++)
                {
                    if (APs[i].InfrastructureMode == InfrastructureMode.Infrastructure)
                    {
                        Signal signal = new Signal();
                        signal.bssid = APs[i].PhysicalAddress.ToString();
                        signal.ssid = APs[i].Name;
                        signal.rssi = APs[i].SignalStrength.Decibels;

                        signals.Add(signal);
                    }
                }

               if (signals.Count >= 2)
                   signals.Sort((s1, s2) => -s1.rssi.CompareTo(s2.rssi));

                return signals.Take(numberOfAPs).ToArray();
            }
        }

        /// <summary>
        /// True only when an interface exists and its associated access point name is not empty.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (nic != null && nic.AssociatedAccessPoint != string.Empty)
                    return true;

                return false;
            }
        }

        public  WirelessZeroConfigNetworkInterface Interface
        {
            get
            {
                return nic;
            }
        }
    }
}
