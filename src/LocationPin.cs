/*
 * Shows a pin image loaded from an embedded resource without painting itself: setting the image
 * hides the control, and the image is drawn either on the parent's Paint event or by a caller
 * through DrawPin. Location marks where the pin sits, and Translate shifts it.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing.Drawing2D;

using System.Drawing.Imaging;
using System.Drawing;
using System.Reflection;
using OpenNETCF.Net;

namespace SELRIVEX
{
	public class LocationPin : System.Windows.Forms.UserControl
	{
		AlphaImage _image;
		System.ComponentModel.Container components = null;
		private Point[] coordinateArray;
		private Point oldLocation = new Point(0,0);
		/// <summary>
		/// The parent whose Paint event Parent_Paint is attached to.
		/// </summary>
		private Control paintedParent;

		public LocationPin(Point[] coordinateArray)
		{
			InitializeComponent();
			
			Image = AlphaImage.CreateFromAssemblyResource(System.Reflection.Assembly.GetExecutingAssembly(),"SELRIVEX.resources.pin.png");
			this.coordinateArray = coordinateArray;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Unhooks the previous parent first, so that parent no longer draws this pin after the
			// control moves.
			if(paintedParent!=null)
				paintedParent.Paint -= new PaintEventHandler(Parent_Paint);
			paintedParent = Parent;
			if(Parent!=null)
				Parent.Paint += new PaintEventHandler(Parent_Paint);
		}

		private void Parent_Paint(object sender, PaintEventArgs e)
		{
			_image.Draw(e.Graphics,new Rectangle(Left,Top,_image.Size.Width+Left,_image.Size.Height+Top));
		}

		public AlphaImage Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
				Size = _image.Size;
				// The control is hidden, so the image appears only through Parent_Paint or
				// DrawPin.
				this.Visible = false;
				this.Refresh();
			}
		}

		public void DrawPin(System.Drawing.Graphics g, int yOffset)
		{
			// Raises the image by its height so its bottom edge sits at Location.Y. For example,
			// Location.Y 100 and height 32 give y = 68, before yOffset is added.
			int y = this.Location.Y-Image.Size.Height;
			Rectangle rect = new Rectangle(this.Location.X,y+yOffset,Image.Size.Width+this.Location.X,Image.Size.Height+y+yOffset);
			Image.Draw(g,rect);
		}

		public void Translate(int x, int y)
		{
			// Subtracts the offsets, so Translate(10, 5) moves (50, 40) to (40, 35).
			this.Location = new Point(this.Location.X-x,this.Location.Y-y);
		}

		public Point[] CoordinateArray
		{
			get
			{
				return this.coordinateArray;
			}
		}

		public Point OldLocation
		{
			get
			{
				return this.oldLocation;
			}
			set
			{
				oldLocation =  value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		}
		#endregion
	}
}
