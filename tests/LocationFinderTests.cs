/*
 * Each test gets a fresh LocationFinder, shown before any Modal call so that Modal never closes
 * it, together with the library scan. Click runs a handler, with a sender taken from a field when
 * one is named, and returns the captions of the dialogs it opened. Tap selects a result row and
 * opens its context menu as a tap-and-hold would. Search types a keyword and expects no dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELRIVEX.webservices.location;
using Xunit;

namespace SELRIVEX.Tests
{
    /// <summary>
    /// The Location Finder's jobs, driven through its handlers on a shown form.
    /// </summary>
    [Collection("campus")]
    public class LocationFinderTests : IDisposable
    {
        private readonly CampusFixture campus;
        private readonly LocationFinder finder = new LocationFinder();

        public LocationFinderTests(CampusFixture campus)
        {
            this.campus = campus;
            campus.UseScan("wifi-library.txt");
            // Showing the form creates its window handle, which the BeginInvoke in Tap needs.
            finder.Show();
        }

        public void Dispose()
        {
            finder.Close();
        }

        /// <summary>Runs a handler of the finder; returns the captions of the dialogs it opened.</summary>
        private string[] Click(string handler, string senderField = null, Action<Form> inspect = null)
        {
            // Handlers such as ShowTab receive a field's value as their sender.
            object sender = senderField == null ? null : Get<object>(senderField);
            return Ui.Modal(() => Ui.Call(finder, handler, sender, EventArgs.Empty), inspect).Select(f => f.Text).ToArray();
        }

        private T Get<T>(string field)
        {
            return Ui.Get<T>(finder, field);
        }

        private string[][] Rows(string list)
        {
            return Ui.Rows(Get<ListView>(list));
        }

        /// <summary>
        /// Taps a result row. Mono's context menu loop runs no timers, so a thread asks the form to
        /// close the menu again (Mono's own Hide).
        /// </summary>
        private void Tap(string list, int row)
        {
            ListView view = Get<ListView>(list);
            // The row is selected first, because the menu's items act on the current selection.
            view.Items[row].Selected = true;
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(200);
                // ShowContextMenu blocks inside the menu loop. This thread waits 200 ms and then
                // queues Hide onto the UI thread with BeginInvoke, because controls may only be
                // touched from that thread.
                finder.BeginInvoke((Action)(() => Ui.Call(view.ContextMenu, "Hide")));
            }).Start();
            Ui.Call(finder, "ShowContextMenu", view, EventArgs.Empty);
        }

        private void Search(string keyword)
        {
            Get<TextBox>("txtLocNameSearch").Text = keyword;
            Assert.Empty(Click("btnSearchLocations_Click"));
        }

        [Fact]
        public void KeywordSearchListsNameTypeAndFloorAndShowsDetails()
        {
            Search("lab");
            // Each row holds a name, a type and a floor.
            Assert.Equal(new[] { new[] { "Computer Lab 1", "Computer Lab", "2" }, new[] { "Computer Lab 2", "Computer Lab", "-1" } },
                Rows("listSearchResults"));

            Tap("listSearchResults", 1);
            string details = null;
            Click("ShowDescriptionPopup", null, popup => details = Ui.Get<Label>(popup, "lblText").Text);
            Assert.StartsWith("Name: Computer Lab 2" + Environment.NewLine + "Description: ", details);
            Assert.EndsWith("Floor: -1" + Environment.NewLine + "Type: Computer Lab", details);

            // After Reset, the menu opened by a tap-and-hold has no row to show on the map.
            Click("linkResetSearchResults_Click");
            // With no row selected, ShowTab opens no dialog and the map tab is not added.
            Assert.Empty(Click("ShowTab", "menuItemShowMap"));
            Assert.Single(Get<TabControl>("tabControl").TabPages);
        }

        [Fact]
        public void KeywordSearchRejectsAnEmptyKeywordAndReportsNoMatch()
        {
            Get<TextBox>("txtLocNameSearch").Text = "";
            Assert.Equal(new[] { "Info" }, Click("btnSearchLocations_Click"));
            Search("no such place");
            Assert.Equal("No results found...", Rows("listSearchResults").Single()[0]);
        }

        [Fact]
        public void ShowOnMapPlacesThePinAtItsCoordinatesAndZoomInLoadsTheNextMap()
        {
            Search("student office");
            Tap("listSearchResults", 0);
            Assert.Empty(Click("ShowTab", "menuItemShowMap"));
            Assert.Same(Get<TabPage>("tabMap"), Get<TabControl>("tabControl").SelectedTab);
            Assert.Equal("Student Office", Get<Label>("lblMapDescriptionName").Text);

            MapSheet map = Get<MapSheet>("map");
            Func<Point> pin = () => Ui.Get<List<LocationPin>>(map, "locationPins")[0].Location;
            Func<Point> view = () => new Point(Ui.Get<int>(map, "imgX"), Ui.Get<int>(map, "imgY"));
            // At zoom level 0 the map image is 480 pixels wide.
            Assert.Equal(480, Ui.Get<Image>(map, "mapImage").Width);
            // Near the map's corner the view stops at the map's edge.
            Assert.Equal(Point.Empty, view());
            // With the view at the origin, the pin sits at the location's stored coordinates.
            Assert.Equal(new Point(60, 60), pin());

            ZoomButtons zoom = Ui.Get<ZoomButtons>(map, "zoomButtons");
            // A press 5 pixels inside the zoom buttons' top-left corner counts as zooming in.
            MouseEventArgs zoomIn = new MouseEventArgs(MouseButtons.Left, 1, zoom.Left + 5, zoom.Top + 5, 0);
            Assert.Empty(Ui.Modal(() => Ui.Call(map, "PanImage_MouseDown", map, zoomIn)));
            Assert.Equal(1, Ui.Get<int>(map, "zoomLevel"));
            Assert.Equal(960, Ui.Get<Image>(map, "mapImage").Width);
            // Zoom level 1 doubles the map to 960 pixels wide, so the pin's map point moves from
            // 60,60 to 120,120. It is then drawn shifted by the view's new position.
            Assert.Equal(new Point(120 - view().X, 120 - view().Y), pin());

            // A map that cannot be loaded clears the map tab; it is still painted, and zoom does nothing.
            string mapUrl = AppSettings.MapUrl;
            AppSettings.MapUrl = "http://localhost:1/maps/";
            string[] dialogs = Click("ShowTab", "menuItemShowMap");
            // The URL is set back before any assertion, so a failing assertion cannot leave it
            // changed.
            AppSettings.MapUrl = mapUrl;
            Assert.Equal(new[] { "Map missing" }, dialogs);
            // Refresh paints at once, which checks that the cleared map still paints; the press
            // that follows opens no dialog.
            map.Refresh();
            Assert.Empty(Ui.Modal(() => Ui.Call(map, "PanImage_MouseDown", map, zoomIn)));
        }

        [Fact]
        public void ContextualSearchListsNearestPlacesOfATypeWithDistances()
        {
            Assert.Empty(Click("ShowTab", "menuItemCtxSearch"));
            // The form's timer handler is run by hand so the current position is read from the
            // scan at once.
            Ui.Call(finder, "timer_Tick", null, EventArgs.Empty);
            Assert.Equal("Library (0. floor)", Get<Label>("lblCtxSearchCurrentPos").Text);
            // Searching before a type is chosen opens an Info dialog.
            Assert.Equal(new[] { "Info" }, Click("btnCtxSearch_Click"));

            // The combo takes location type values as its SelectedValue.
            Get<ComboBox>("comboCtxSearch").SelectedValue = (int)LocationTypes.Toilet;
            Get<RadioButton>("radioCtxResultsAll").Checked = true;
            Assert.Empty(Click("btnCtxSearch_Click"));
            string[][] rows = Rows("listCtxSearchResults");
            Assert.Equal(new[] { "Toilets Main Building", "Annex Toilets" }, rows.Select(r => r[0]));
            // A distance reads like ~12 m, while a place whose distance cannot be worked out shows
            // Unknown.
            Assert.Matches("^~[0-9]+ m$", rows[0][1]);
            Assert.Equal("Unknown", rows[1][1]);

            Tap("listCtxSearchResults", 0);
            Assert.Empty(Click("ShowTab", "menuItemShowMap"));
            MapSheet map = Get<MapSheet>("map");
            Assert.Equal(new[] { 1, 0 }, new[] { Ui.Get<int>(map, "lineStartIdx"), Ui.Get<int>(map, "lineEndIdx") });
        }

        [Fact]
        public void SwitchingSearchModeWorksWithTheFocusOnTheSearchTab()
        {
            finder.ActiveControl = Get<TextBox>("txtLocNameSearch");
            Assert.Empty(Click("ShowTab", "menuItemCtxSearch"));
            // Switching works while the focus is inside the tab being left, and only one tab page
            // is shown at a time.
            Assert.Same(Get<TabPage>("tabSearchContextual"), Ui.Get<TabPage>(finder, "currentTab"));
            Assert.Single(Get<TabControl>("tabControl").TabPages);

            finder.ActiveControl = Get<ComboBox>("comboCtxSearch");
            Assert.Empty(Click("ShowTab", "linkShowStandardSearch"));
            Assert.Same(Get<TabPage>("tabSearch"), Ui.Get<TabPage>(finder, "currentTab"));
            // The Wi-Fi indicator moves into whichever search tab is current.
            Assert.Same(Get<TabPage>("tabSearch"), Get<RadioButton>("radioWifiStatus").Parent);
        }

        [Fact]
        public void WhereAmIShowsTheCurrentPlaceOrOffersARetry()
        {
            Assert.Empty(Click("ShowTab", "menuItemWhere"));
            Assert.Same(Get<TabPage>("tabMap"), Get<TabControl>("tabControl").SelectedTab);
            // The library scan's fingerprint is matched to the Library.
            Assert.Equal("Library", Get<Label>("lblMapDescriptionName").Text);

            File.WriteAllText(campus.ScanFile, "Elsewhere,00:FF:FF:FF:FF:01,-40\n");
            // A scan that the server cannot match gets a dialog captioned Unable to find location.
            Assert.Equal(new[] { "Unable to find location" }, Click("ShowTab", "menuItemWhere"));
        }
    }
}
