/*
 * Each test drives one job of the program through its private handlers, against the server and
 * scan file that CampusFixture provides, and checks dialogs by their captions. The constructor
 * copies the library scan back before every test, so a test that empties or rewrites the file
 * leaves no trace for the next one. Tests that change AppSettings set the old value back at their
 * end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELRIVEX.webservices.location;
using SELRIVEX.webservices.user;
using Xunit;

namespace SELRIVEX.Tests
{
    /// <summary>
    /// One test a job, through the forms' own handlers against the campus server stand-in.
    /// </summary>
    [Collection("campus")]
    public class JobTests
    {
        private readonly CampusFixture campus;

        public JobTests(CampusFixture campus)
        {
            this.campus = campus;
            campus.UseScan("wifi-library.txt");
        }

        private static string[] Captions(List<Form> dialogs)
        {
            return dialogs.Select(f => f.Text).ToArray();
        }

        [Fact]
        public void FirstStartOpensSettingsAndSaveHidesTheReminder()
        {
            // Assert.Single fails unless exactly one dialog opened, and IsType requires exactly
            // Configuration.
            Assert.IsType<Configuration>(Assert.Single(campus.FirstStartDialogs));
            Assert.False(campus.ReminderShownAfterSave);
        }

        [Fact]
        public void SettingsAreSavedByTheDialogAndSurviveARestart()
        {
            Configuration config = new Configuration();
            // A fresh Configuration shows the URL that the first start saved.
            Assert.Equal("http://localhost:" + campus.Port + "/webservices/", Ui.Get<TextBox>(config, "txtWebServiceUrl").Text);
            Ui.Get<CheckBox>(config, "checkShowHints").Checked = true;
            Ui.Call(config, "menuItemSave_Click", null, EventArgs.Empty);
            Assert.True(AppSettings.ShowHints);

            // A new application domain reads the file afresh, as the next start does.
            AppDomain restart = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
            // ReadSettings runs in the new domain, where the static AppSettings starts unread and
            // so loads the saved file. Its values come back through SetData and GetData, here a
            // bool and a string.
            restart.DoCallBack(ReadSettings);
            Assert.Equal(true, restart.GetData("ShowHints"));
            Assert.Equal("http://localhost:" + campus.Port + "/maps/", restart.GetData("MapUrl"));
            AppDomain.Unload(restart);

            // Turns hints back off for the tests that follow.
            AppSettings.ShowHints = false;
        }

        private static void ReadSettings()
        {
            AppDomain.CurrentDomain.SetData("ShowHints", AppSettings.ShowHints);
            AppDomain.CurrentDomain.SetData("MapUrl", AppSettings.MapUrl);
        }

        [Fact]
        public void LogInGreetsTheUserAndAWrongPasswordAfterLogOutIsRefused()
        {
            Login login = new Login();
            Ui.Get<TextBox>(login, "txtUsername").Text = "jdoe";
            Ui.Get<TextBox>(login, "txtPassword").Text = "campus";
            string welcome = null;
            // A successful login opens a dialog modally. The callback reads its greeting and runs
            // its logout handler, after which both login boxes are found empty.
            Ui.Modal(() => Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty), form =>
            {
                welcome = Ui.Get<Label>(form, "lblWelcome").Text;
                Ui.Call(form, "menuItemLogout_Click", null, EventArgs.Empty);
            });
            Assert.Equal("Hi John Doe!", welcome);
            // Joined together, the two texts are empty only if both boxes are empty.
            Assert.Equal("", Ui.Get<TextBox>(login, "txtUsername").Text + Ui.Get<TextBox>(login, "txtPassword").Text);

            Ui.Get<TextBox>(login, "txtUsername").Text = "jdoe";
            Ui.Get<TextBox>(login, "txtPassword").Text = "wrong";
            Assert.Equal(new[] { "Incorrect login" },
                Captions(Ui.Modal(() => Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty))));

            string url = AppSettings.WebServiceUrl;
            // With this URL the service call fails, and the handler reports the failure in a
            // dialog captioned Error instead of throwing.
            AppSettings.WebServiceUrl = "http://localhost:1/webservices/";
            Assert.Equal(new[] { "Error" }, Captions(Ui.Modal(() => Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty))));
            AppSettings.WebServiceUrl = url;
            login.Dispose();
        }

        [Fact]
        public void MainShowsWifiStatusTileDescriptionAndAnnouncementsMessage()
        {
            RadioButton indicator = new RadioButton();
            Main.UpdateWifiIndicator(indicator);
            // The indicator names the first scan line, which is the associated access point, and
            // formats its strength with SignalStrength.ToString.
            Assert.Equal("Connected to 'LibraryNet' (-53 dBm)", indicator.Text);
            // An empty scan leaves an interface with no access point, which reads as no
            // connection.
            File.WriteAllText(campus.ScanFile, "");
            Main.UpdateWifiIndicator(indicator);
            Assert.Equal("No WiFi Connection!", indicator.Text);

            Main main = new Main(new UserProfile { Name = "John Doe", Username = "jdoe" });
            PictureBox tile = Ui.Get<PictureBox>(main, "mMenuSchedule");
            Image image = tile.Image;
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // Pressing a tile swaps its image and shows its description. Releasing it restores the
            // very same Image object, hence Same rather than Equal.
            Ui.Call(main, "mMenuItem_MouseDown", tile, press);
            Assert.Equal("A dynamically generated schedule of your weekly lectures and exercises.",
                Ui.Get<Label>(main, "lblMenuDescription").Text);
            Assert.NotSame(image, tile.Image);
            Ui.Call(main, "mMenuItem_MouseUp", tile, press);
            Assert.Same(image, tile.Image);

            Assert.Equal(new[] { "Not available" },
                Captions(Ui.Modal(() => Ui.Call(main, "btnAnnouncements_Click", null, EventArgs.Empty))));
            main.Dispose();
        }

        [Fact]
        public void ScheduleListsTheUsersLecturesByDayAndTime()
        {
            Schedule schedule = new Schedule("jdoe");
            string[][] rows = Ui.Rows(Ui.Get<ListView>(schedule, "listSchedule"));
            Assert.Equal(new[] { "Monday", "08:15-09:45", "Algorithms and Data Structures", "Lecture", "Auditorium", "1-14" }, rows[0]);
            // Rows are ordered by weekday, then by start time.
            Assert.Equal(new[] { "Monday 08:15-09:45", "Monday 10:00-11:30", "Tuesday 08:15-09:45", "Tuesday 12:00-13:30",
                "Wednesday 08:15-09:45", "Thursday 14:00-15:30", "Friday 10:00-11:00" }, rows.Select(r => r[0] + " " + r[1]));

            // A user without lectures gets a single placeholder row.
            Assert.Equal("No lectures found...", Ui.Rows(Ui.Get<ListView>(new Schedule("guest"), "listSchedule")).Single()[0]);
        }

        [Fact]
        public void AddLocationSendsThePlaceWithTheCurrentFingerprint()
        {
            // Two readings of one SSID with different BSSIDs form the fingerprint that the new
            // location is stored with.
            File.WriteAllText(campus.ScanFile, "TestNet,00:1A:2B:3C:4D:99,-41\nTestNet,00:1A:2B:3C:4D:98,-60\n");
            LocationManager manager = new LocationManager();
            Ui.Get<TextBox>(manager, "txtName").Text = "Test Room";
            Ui.Get<TextBox>(manager, "txtKeywords").Text = "quiet testing";
            // Under Mono, typing into the box changes its text but not its Value, as this does.
            Ui.Get<NumericUpDown>(manager, "numFloor").Text = "1";
            // The combo index equals the enum value here, as the LocationType check below
            // confirms.
            Ui.Get<ComboBox>(manager, "comboType").SelectedIndex = (int)LocationTypes.Meeting_Room;
            Ui.Get<TextBox>(manager, "txtMaps").Text = "campus-0.png; campus-1.png";
            // Maps and points are lists split on semicolons; the assertion below reads the second
            // entry of each.
            Ui.Get<TextBox>(manager, "txtPoints").Text = "100,50; 200,100";
            Assert.Equal(new[] { "Location added" },
                Captions(Ui.Modal(() => Ui.Call(manager, "menuItemAdd_Click", null, EventArgs.Empty))));

            LocationService service = new LocationService { Url = AppSettings.WebServiceUrl + "/" + AppSettings.LocationServiceName };
            // Searching by a keyword rather than the name finds the added room, and Single
            // requires it to be the only match.
            Location added = service.GetLocationByName("quiet").Single();
            Assert.Equal(new object[] { "Test Room", 1, LocationTypes.Meeting_Room, "campus-1.png", "200,100" },
                new object[] { added.Name, added.Floor, added.LocationType, added.MapData.mapArray[1], added.MapData.coordinateArray[1] });
            // A lookup by the current signal vector finds the room, showing the fingerprint was
            // sent along with it.
            Assert.Equal("Test Room", service.GetLocationByFingerprint(new WiFi().signalVector).Name);
        }

        [Fact]
        public void AddLocationSendsNothingWithoutANameOrWifiReadings()
        {
            LocationManager manager = new LocationManager();
            // With no name, the handler opens an Info dialog and sends nothing.
            Assert.Equal(new[] { "Info" }, Captions(Ui.Modal(() => Ui.Call(manager, "menuItemAdd_Click", null, EventArgs.Empty))));
            Ui.Get<TextBox>(manager, "txtName").Text = "Nowhere";
            File.WriteAllText(campus.ScanFile, "");
            // A name with an empty scan gets its own dialog instead.
            Assert.Equal(new[] { "No Wi-Fi readings" }, Captions(Ui.Modal(() => Ui.Call(manager, "menuItemAdd_Click", null, EventArgs.Empty))));
        }

        [Fact]
        public void TheOtherServiceOperationsAnswerFromTheServer()
        {
            string url = AppSettings.WebServiceUrl + "/";
            var announcements = new SELRIVEX.webservices.announcements.AnnouncementService { Url = url + AppSettings.AnnouncementServiceName };
            Assert.Equal("Re-registration deadline", announcements.GetAnnouncements("jdoe").First().Title);

            var schedule = new SELRIVEX.webservices.schedule.ScheduleService { Url = url + AppSettings.ScheduleServiceName };
            Assert.Equal(new[] { "Civil Engineering (B.Sc.)", "Communication Design (B.A.)" }, schedule.GetStudyProgramList("c", 2));
            Assert.Equal("CS201 Databases", schedule.GetCourseList("CS2", 1).Single());
            Assert.True(schedule.CourseExists("CS101"));
            Assert.False(schedule.CourseExists("XX999"));
        }
    }
}
