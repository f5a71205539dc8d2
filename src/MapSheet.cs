/*
 * Displays a map image for the selected location, with a pin for each added location, drag panning
 * and zoom buttons drawn in the corner. The locations and locationPins lists run in parallel:
 * selectedLocationIndex, lineStartIdx and lineEndIdx index into both. Selecting a location calls
 * LoadMap for the current zoom level. LoadMap downloads the image, centres the view on the
 * selected pin and enables only the pins that belong to the same map image. A mouse press selects
 * a pin, hits a zoom button or starts a pan. Moving the mouse scrolls within clamped bounds, and
 * releasing it places the pins relative to where they were when the drag began.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using SELRIVEX.webservices.location;

namespace SELRIVEX
{
	public class MapSheet : Panel
	{
      private Image mapImage;
      private ZoomButtons zoomButtons;
      /// <summary>
      /// Index into each location's mapArray and its pin's CoordinateArray. It is shared by all
      /// locations, kept when the selection changes, and reset to 0 only by ClearLocations.
      /// </summary>
      private int zoomLevel = 0;
      private bool clicked;
      /// <summary>
      /// Pointer position at the previous mouse event of a drag.
      /// </summary>
      private int oldX;
      private int oldY;
      /// <summary>
      /// Top-left corner of the part of the map image drawn into the panel, that is the scroll
      /// offset.
      /// </summary>
      private int imgX;
      private int imgY;
      /// <summary>
      /// Scroll offset at the start of the current drag; MouseUp moves the pins by the difference
      /// from it.
      /// </summary>
      private int oldImgX;
      private int oldImgY;
      /// <summary>
      /// Downward shift used to centre a map that is shorter than the panel; recomputed on every
      /// paint.
      /// </summary>
      private int yOffset;
      private LocationFinder container;
      private List<Location> locations = new List<Location>();
      /// <summary>
      /// -1 means nothing is selected.
      /// </summary>
      private int selectedLocationIndex = -1;
      private List<LocationPin> locationPins = new List<LocationPin>();
      /// <summary>
      /// When true, the next pan snapshots every enabled pin's Location into OldLocation. It is set
      /// again after a completed move and after each map load.
      /// </summary>
      private bool newMove = true;

      /// <summary>
      /// A line is painted only while these two indexes differ; -1 means no line.
      /// </summary>
      private int lineStartIdx = -1;
      private int lineEndIdx = -1;
      private bool showCircleAroundPin = true;

      public MapSheet(LocationFinder container)
      {
         this.container = container;
         this.AutoScroll = false;
         this.MouseMove += new MouseEventHandler(PanImage_MouseMove);
         this.MouseDown += new MouseEventHandler(PanImage_MouseDown);
         this.MouseUp += new MouseEventHandler(PanImage_MouseUp);

         zoomButtons = new ZoomButtons(new Point(4, 4));
         Controls.Add(zoomButtons);
      }

      public bool AddLocation(Location location)
      {
         // Locations with no map or no coordinates are rejected with false and not added.
         if (location.MapData.mapArray.Length < 1 
            || location.MapData.coordinateArray.Length < 1)
            return false;

         locations.Add(location);

         string[] coordinates = location.MapData.coordinateArray;
         Point[] coordinateArray = new Point[coordinates.Length];

         // Each coordinate is "x,y", one per zoom level; for example "120,45" becomes
         // Point(120,45).
         for (int i = 0; i < coordinates.Length; i++)
            coordinateArray[i] = new Point(
                  Int32.Parse(coordinates[i].Split(new char[] { ',' })[0]),
                  Int32.Parse(coordinates[i].Split(new char[] { ',' })[1]));

         LocationPin pin = new LocationPin(coordinateArray);
         // The pin starts at its coordinate for the current zoom level.
         pin.Location = coordinateArray[zoomLevel];
         locationPins.Add(pin);
         Controls.Add(pin);

         return true;
      }

      public bool RemoveLocation(Location location)
      {
         // The pin at the same index is removed, which keeps the two lists parallel.
         int idx = locations.IndexOf(location);
         Controls.Remove(locationPins[idx]);
         locationPins.RemoveAt(idx);
         // Later indices move down by one. A removed selection takes its map along, as in
         // ClearLocations, and a removed line end drops the line.
         if (selectedLocationIndex == idx)
         {
            selectedLocationIndex = -1;
            mapImage = null;
         }
         else if (selectedLocationIndex > idx)
            selectedLocationIndex--;
         if (lineStartIdx == idx || lineEndIdx == idx)
            lineStartIdx = lineEndIdx = -1;
         else
         {
            if (lineStartIdx > idx)
               lineStartIdx--;
            if (lineEndIdx > idx)
               lineEndIdx--;
         }
         return locations.Remove(location);
      }

      public void ClearLocations()
      {
         // Zoom returns to level 0 for whatever is added next.
         zoomLevel = 0;
         selectedLocationIndex = -1;
         lineStartIdx = lineEndIdx = -1;
         // The map belongs to the selected location, so it goes too; without a map the zoom
         // buttons and panning do nothing.
         if (mapImage != null)
            mapImage.Dispose();
         mapImage = null;
         locations.Clear();
         foreach (LocationPin item in locationPins)
            Controls.Remove(item);
         locationPins.Clear();
      }

      public bool SetSelectedLocationIndex(int index)
      {
         // An out-of-range index returns false and changes nothing. Otherwise the selection
         // changes even if the map then fails to load, and LoadMap's result is returned.
         if (index >= 0 && index < locations.Count)
         {
            selectedLocationIndex = index;
            if (container != null)
               container.ShowMapDescription(locations[selectedLocationIndex]);
            return LoadMap(zoomLevel);
         }

         return false;
      }

      public void DrawLine(Location start, Location end)
      {
         // IndexOf returns -1 for a location not in the list. OnPaint draws the line between the
         // two pins' current locations.
         this.lineStartIdx = this.locations.IndexOf(start);
         this.lineEndIdx = this.locations.IndexOf(end);
      }

      public int NumberOfLocations { get { return locations.Count; } }
      public bool ShowCircleAroundPin { set { showCircleAroundPin = value; } }

      /// <summary>
      /// The parameter hides the field of the same name; the callers pass the field.
      /// </summary>
      private bool LoadMap(int zoomLevel)
      {
         Cursor.Current = Cursors.WaitCursor;
         string[] maps = locations[selectedLocationIndex].MapData.mapArray;
         newMove = true;

         try
         { // Fetch Map image from URL
            // The download is synchronous. On any exception the method returns false and keeps the
            // previous image and scroll offset.
            WebRequest req = WebRequest.Create(AppSettings.MapUrl + maps[zoomLevel]);
            WebResponse response = req.GetResponse();
            Stream stream = response.GetResponseStream();
            Bitmap bitmap = new Bitmap(stream);
            // The old image is disposed only after the new one has been decoded.
            if (mapImage != null)
               mapImage.Dispose();
            mapImage = bitmap;
            stream.Close();
            response.Close();
         }
         catch (Exception)
         {
            Cursor.Current = Cursors.Default;
            return false;
         }

         imgX = imgY = 0;
         oldImgX = oldImgY = 0;

         int offsetX = 0;
         int offsetY = 0;

         if (mapImage.Width > this.Width)
         {
            // Centres the selected pin and clamps the result to [0, image width - panel width].
            // With an image 600 wide, a panel 240 wide and the pin at X 500, the offset is 380;
            // since 380 + 240 > 600 it becomes 360. With the pin at X 50, -70 becomes 0.
            offsetX = locationPins[selectedLocationIndex].CoordinateArray[zoomLevel].X - this.Width / 2;

            if (offsetX + this.Width > mapImage.Width)
               offsetX = mapImage.Width - this.Width;
            else
               if (offsetX < 0 && mapImage.Width > this.Width)
                  offsetX = 0;
         }

         if (mapImage.Height > this.Height)
         {
            offsetY = locationPins[selectedLocationIndex].CoordinateArray[zoomLevel].Y - this.Height / 2;

            if (offsetY + this.Height > mapImage.Height)
               offsetY = mapImage.Height - this.Height;
            else
               if (offsetY < 0 && mapImage.Height > this.Height)
                  offsetY = 0;
         }

         // The offsets were reset to 0 above, so these become the new scroll offset and also the
         // drag baseline.
         imgX += offsetX;
         imgY += offsetY;
         oldImgX = imgX;
         oldImgY = imgY;

         for (int i = 0; i < locationPins.Count; i++)
         {
            // A pin stays enabled only if its location has a map at this zoom level with the same
            // name as the selected one. Enabled pins are placed at their coordinate for this level
            // and then passed through Translate with the new offset.
            locationPins[i].Enabled = false;
            if (zoomLevel < locations[i].MapData.mapArray.Length)
               locationPins[i].Enabled = locations[i].MapData.mapArray[zoomLevel] == maps[zoomLevel];
            if (locationPins[i].Enabled)
            {
               locationPins[i].Location = locationPins[i].CoordinateArray[zoomLevel];
               locationPins[i].Translate(offsetX, offsetY);
            }
         }

         Cursor.Current = Cursors.Default;
         return true;
      }

      private void ZoomIn()
      {
         string[] mapArray = locations[selectedLocationIndex].MapData.mapArray;
         // A higher level is used only when the selected location has one. If the load fails,
         // zoomLevel is restored so it matches the map still shown.
         if (zoomLevel < mapArray.Length - 1)
         {
            zoomLevel++;
            if (LoadMap(zoomLevel))
               this.Refresh();
            else
            {
               zoomLevel--;
               MessageBox.Show("Unable to load map from server!", "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
         }
         else
            MessageBox.Show("Maximum zoom level reached", "Info",
               MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      private void ZoomOut()
      {
         // Mirrors ZoomIn, failing at level 0 instead of at the top level.
         if (zoomLevel > 0)
         {
            zoomLevel--;
            if (LoadMap(zoomLevel))
               this.Refresh();
            else
            {
               zoomLevel++;
               MessageBox.Show("Unable to load map from server!", "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
         }
         else
            MessageBox.Show("Minimum zoom level reached", "Info",
               MessageBoxButtons.OK, MessageBoxIcon.Information);

      }

      private void PanImage_MouseDown(object sender, MouseEventArgs e)
      {
         // Check for not having a map. If there is no map then we don't
         // want to drag the picture around.
         if (mapImage == null)
            return;

         // Hit area for each pin is a square of side height + 10, starting one width to the left
         // and height + 7 above the pin. Bounds of (100,80,10,20) give (90,53,30,30). When areas
         // overlap, the last pin wins. Only the description changes here; no new map is loaded.
         for (int i = 0; i < locationPins.Count; i++)
         {
            if (locationPins[i].Enabled)
            {
               Rectangle pinBounds = locationPins[i].Bounds;
               Rectangle pinArea = new Rectangle(pinBounds.X - locationPins[i].Bounds.Width,
                  locationPins[i].Bounds.Y - locationPins[i].Bounds.Height - 7, 
                  locationPins[i].Bounds.Height + 10,
                  locationPins[i].Bounds.Height + 10);

               if (pinArea.Contains(e.X, e.Y))
               {
                  selectedLocationIndex = i;
                  if (container != null)
                     container.ShowMapDescription(locations[selectedLocationIndex]);
                  this.Refresh();
               }
            }
         }

         // The left half of the zoom buttons zooms in and the right half zooms out. The
         // comparisons are strict, so the exact edges fall through to panning.
         if (e.X > zoomButtons.Location.X)
            if (e.X < zoomButtons.Location.X + zoomButtons.Width / 2)
               if (e.Y > zoomButtons.Location.Y)
                  if (e.Y < zoomButtons.Location.Y + zoomButtons.Height)
                  {
                     ZoomIn();
                     return;
                  }

         if (e.X > zoomButtons.Location.X + zoomButtons.Width / 2)
            if (e.X < zoomButtons.Location.X + zoomButtons.Width)
               if (e.Y > zoomButtons.Location.Y)
                  if (e.Y < zoomButtons.Location.Y + zoomButtons.Height)
                  {
                     ZoomOut();
                     return;
                  }

         // Is the image bigger than our viewing window                                   
         if (mapImage.Width > this.Width ||
             mapImage.Height > this.Height)
         {
            // Pins are snapshotted only at the start of a move sequence; MouseUp computes their
            // final positions from these snapshots.
            if (newMove)
            {
               for (int i = 0; i < locationPins.Count; i++)
                  if (locationPins[i].Enabled)
                     locationPins[i].OldLocation = new Point(locationPins[i].Location.X,
                                                             locationPins[i].Location.Y);
               newMove = false;
            }

            oldImgX = imgX;
            oldImgY = imgY;
            clicked = true;

            oldX = e.X;
            oldY = e.Y;
         }
      }

      private void PanImage_MouseMove(object sender, MouseEventArgs e)
      {
         if (clicked) // are they clicked
         {
            // This is the drag distance since the last event, with the sign reversed. Dragging
            // right by 10 gives x = -10, which scrolls the view left.
            int x = oldX - e.X;
            int y = oldY - e.Y;
            if (CalculateMove(x, y))
               this.Invalidate(this.ClientRectangle);

            for (int i = 0; i < locationPins.Count; i++)
            {
               LocationPin item = locationPins[i];
               if (item.Enabled)
               {
                  // Pins follow the drag only while the scroll offset is strictly inside its range
                  // and has left its drag-start value. These positions are provisional until
                  // MouseUp resets them.
                  if (imgX > 0 && imgX + this.Width < mapImage.Width)
                  {
                     if (oldImgX != imgX)
                        item.Translate(x, 0);
                  }

                  if (imgY > 0 && imgY + this.Height < mapImage.Height)
                  {
                     if (oldImgY != imgY)
                        item.Translate(0, y);
                  }
               }
            }
            oldX = e.X;
            oldY = e.Y;
         }
      }

      private void PanImage_MouseUp(object sender, MouseEventArgs e)
      {
         if (mapImage == null)
            return;

         // There is weirdness between 199 and 200 for the height 
         // of the control
         if (this.Height > mapImage.Height)
            imgY = oldImgY = 0;

         // Check for having moved
         if (imgX != oldImgX || imgY != oldImgY)
         {
            for (int i = 0; i < locationPins.Count; i++)
            {
               LocationPin pin = locationPins[i];
               if (pin.Enabled)
                  pin.Location = new Point(pin.OldLocation.X - (imgX - oldImgX),
                                        pin.OldLocation.Y - (imgY - oldImgY));
            }
            newMove = true;
            this.Refresh();
         }

         // Reset old  values, because we have moved the icon by adding it in
         // MouseDown
         oldImgX = oldImgY = 0;

         if (clicked)
         {
            clicked = false; // reset
            oldX = oldY = 0; // Reset values for no moving
         }
      }

      /// <summary>
      /// Returns false only when there is no movement; any movement causes a repaint even if
      /// clamping leaves the offset unchanged.
      /// </summary>
      private bool CalculateMove(int x, int y)
      {
         if (x == 0 && y == 0)
            return false;

         // will cause us to move in the correct direction.
         imgY += y;
         imgX += x;

         // Lower bounds
         if (imgY < 0)
            imgY = 0;
         if (imgX < 0)
            imgX = 0;

         // Upper bounds
         if (imgY + this.Height > mapImage.Height)
            imgY = mapImage.Height - this.Height;
         if (imgX + this.Width > mapImage.Width)
            imgX = mapImage.Width - this.Width;

         // Height adjuster
         if (this.Height > mapImage.Height)
            imgY = 0;
         // Width adjuster
         if (this.Width > mapImage.Width)
            imgX = 0;
         return true;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         // No map is loaded before a location is selected, nor after ClearLocations.
         if (mapImage == null)
            return;

         // Centres a short map vertically: a panel 268 high and an image 200 high give 134 - 100 =
         // 34.
         if (Height > mapImage.Height)
            yOffset = Height / 2 - mapImage.Height / 2;
         else
            yOffset = 0;

         Rectangle rect = new Rectangle(ClientRectangle.X, ClientRectangle.Y + yOffset, ClientRectangle.Width, ClientRectangle.Height);
         e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
         // Copies a panel-sized region starting at the scroll offset into the panel, shifted down
         // by yOffset.
         e.Graphics.DrawImage(mapImage, rect, new Rectangle(imgX, imgY, Width, Height), GraphicsUnit.Pixel);

         locationPins.ForEach(pin =>
         {
            if (pin.Enabled)
               pin.DrawPin(e.Graphics, yOffset);
         });

         // Drawn after the map and pins so the buttons stay on top.
         zoomButtons.Draw(e.Graphics);

         if (selectedLocationIndex != -1 && showCircleAroundPin)
         {
            Rectangle pinBounds = locationPins[selectedLocationIndex].Bounds;
            // Same geometry as the hit area in PanImage_MouseDown, shifted by yOffset to match the
            // drawn map.
            Rectangle pinArea = new Rectangle(pinBounds.X - pinBounds.Width, pinBounds.Y - pinBounds.Height - 7 + yOffset,
               pinBounds.Height + 10, pinBounds.Height + 10);
            using (Pen pen = new Pen(Color.Yellow, 4))
               e.Graphics.DrawEllipse(pen, pinArea);
         }

         if (lineStartIdx != lineEndIdx)
         {
            LocationPin start = locationPins[lineStartIdx];
            LocationPin end = locationPins[lineEndIdx];

            // The line is drawn only when both of its pins belong to the current map.
            if (start.Enabled && end.Enabled)
            {
               Point startPoint = start.Location;
               Point endPoint = end.Location;
               using (Pen pen = new Pen(Color.Yellow, 4))
                  e.Graphics.DrawLine(pen,
                     startPoint.X,
                     startPoint.Y,
                     endPoint.X,
                     endPoint.Y);
            }
         }
      }

      protected override void OnPaintBackground(PaintEventArgs e)
      {
         // Replaces the default background fill; OnPaint fills the panel with white itself before
         // drawing the map.
         zoomButtons.Draw(e.Graphics);
      }
   }
}
