using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace SELRIVEX
{
	public class ZoomButtons : System.Windows.Forms.UserControl
	{
		AlphaImage _image;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The parent whose Paint event Parent_Paint is attached to.
		/// </summary>
		private Control paintedParent;

		public ZoomButtons(Point location)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Image = AlphaImage.CreateFromAssemblyResource(Assembly.GetExecutingAssembly(), "SELRIVEX.resources.zoom-buttons.png");
			this.Location = location;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (paintedParent != null)
				paintedParent.Paint -= new PaintEventHandler(Parent_Paint);
			paintedParent = Parent;
			if (Parent != null)
			{
				// The image appears only when the parent repaints, because drawing happens in the
				// parent's Paint event.
				Parent.Paint +=new PaintEventHandler(Parent_Paint);
			}
		}

		private void Parent_Paint(object sender, PaintEventArgs e)
		{
			_image.Draw(e.Graphics, new Rectangle(Left, Top, _image.Size.Width + Left, _image.Size.Height + Top));
		}

		public AlphaImage Image
		{
			get { return _image; }
			set 
			{
				_image = value;
				// Size follows the image, so a null value fails here.
				Size = _image.Size;
				// Kept hidden so the control never paints itself; the parent's Paint handler draws
				// the image instead, blending it over the parent's own content.
				Visible = false;
				Refresh();
			}
		}

		public void Draw(Graphics g)
		{
			Rectangle r = new Rectangle(Location.X, Location.Y, Image.Size.Width + Location.X, Image.Size.Height + Location.Y);
			Image.Draw(g, r);
		} 


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		}
		#endregion
	}
}
