using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace QuizFaber.Controls
{
	/// <summary>
	/// Button which shows a drop-down menu when clicked.
	/// </summary>
	public class MenuButton : Button
	{
		private System.ComponentModel.IContainer components;

        [DefaultValue(null)]
		public ContextMenuStrip Menu
		{
			get; 
			set;
		}

        [DefaultValue(false)]
        public bool ShowMenuUnderCursor
		{
			get; 
			set;
		}

		#region overriden methods

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);

			if (Menu != null && mevent.Button == MouseButtons.Left)
			{
                Point location;
				if (ShowMenuUnderCursor)
				{
					location = mevent.Location;
				}
				else
				{
					// The menu opens at the button's left edge, one pixel above its bottom edge,
					// so it drops down from the button rather than covering it.
					location = new Point(0, this.Height-1);
				}

				Menu.Show(this, location);
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			// The base paints the button first, so the arrow is drawn on top of it.
			base.OnPaint(pevent);
 
			if ( Menu != null ) 
			{
                // The arrow is an 8 px wide, 5 px tall triangle, 14 px in from the right padding
                // and vertically centred; e.g. width 100, right padding 3, height 24 gives a base
                // from (83,11) to (90,11) and a tip at (86,15).
                int x = this.ClientRectangle.Width - this.Padding.Right - 14;
                int y = this.ClientRectangle.Height/2 -1;
				// A disabled button draws the arrow in ControlDark so it looks greyed out like the
				// text.
				using (Brush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.ControlDark)) 
				{
                    Point[] points = new Point[3] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
					pevent.Graphics.FillPolygon(brush, points);
				}
			}
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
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
		}
		#endregion
	}
}
