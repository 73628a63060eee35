using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace com.MelreZo.Utils
{
	public class DrawUtils
	{
		/// <summary>
		/// GetRoundedRect returns a GraphicsPath that forms a rounded Rectangle that has
		/// a corner radius of X, where X = height of the rect * 0.22
		/// </summary>
		/// <param name="rect"></param>
		/// <returns>A Rounded GraphicsPath</returns>
		public static GraphicsPath GetRoundedRect( RectangleF rect )
		{
			// The radius grows with height alone, so a narrow, tall rect can have corners wider
			// than itself.
			GraphicsPath p = new GraphicsPath();
			// With height 50 the radius is 11 and each corner arc covers 22 by 22.
			float d = 0.22F * rect.Height;  /* Let's use 22% as the arc radius */

			float x = rect.X;
			float y = rect.Y;
			float w = rect.Width;
			float h = rect.Height;

			// Each line ends where the next arc begins, so the outline joins without gaps.
			p.AddLine( x+d, y, x+w-d*2, y);
			p.AddArc(x+w-d*2, y, d*2, d*2, 270, 90); // Top Right corner

			p.AddLine( x+w, y+d, x+w, y+h-d*2);
			p.AddArc(x+w-d*2, y+h-d*2, d*2, d*2, 0, 90); // Bottom Right corner

			p.AddLine(x+w-d*2, y+h, x+d, y+h);
			p.AddArc(x, y+h-d*2, d*2, d*2, 90, 90); // Bottom Left corner

			p.AddLine(x, y+h-d*2, x, y+d);
			p.AddArc(x, y, d*2, d*2, 180, 90); // Top Left corner

			p.CloseFigure();
			return p;
		}
		/// <summary>
		/// GetHexagon returns a GraphicsPath that forms a Hexagon Rectangle
		/// </summary>
		/// <param name="rect"></param>
		/// <returns>A Hexagon GraphicsPath</returns>
		public static GraphicsPath GetHexagon( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;
			// The points reach d beyond the rect on both sides, so the shape is w + 2d wide; for
			// height 50 that is w + 20.
			float d = 0.20F * rect.Height;  /* Let's use 20% as the the spacing for the hexagon */

			float w = rect.Width;
			float h = rect.Height;

			// Drawn clockwise from the left point, and CloseFigure joins the last line back to it.
			p.AddLine( x - d, y + h/2, x, y);
			
			p.AddLine( x, y, x+w, y);
			
			p.AddLine( x+w, y, x+w+d, y+h/2);
			
			p.AddLine( x+w+d,y+h/2, x+w, y+h);
			
			p.AddLine( x+w, y+h, x, y+h);
			
			p.AddLine(x, y+h, x-d, y+h/2);
			
			p.CloseFigure();
			return p;
		}
		/// <summary>
		/// GetOctagon returns a GraphicsPath that forms an Octagon
		/// </summary>
		public static GraphicsPath GetOctagon( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;

			float d = 0.20F * rect.Height;  /* Let's use 20% as the the d for the octagon */
			// For height 50, d is 10 and b is 11, so the slanted edges reach 10 across and 11
			// down.
			float b = 0.22F * rect.Height;  /* Let's use 22% as the the b for the octagon */

			float w = rect.Width;
			float h = rect.Height;

			// Like the hexagon, the left and right edges lie d outside the rect.
			p.AddLine( x - d, y + b, x, y );
			
			p.AddLine( x, y, x+w, y);
			
			p.AddLine( x+w, y, x+w+d, y+b);
			
			p.AddLine( x+w+d, y+b, x+w+d, y+h-b);
			
			p.AddLine( x+w+d, y+h-b, x+w, y+h);
			
			p.AddLine( x+w, y+h, x, y+h);
			
			p.AddLine(x, y+h, x-d, y+h-b);
			
			p.AddLine(x-d, y+h-b, x-d, y+b);
	
			p.CloseFigure();

			return p;
		}
		/// <summary>
		/// RightTrapezoid returns a GraphicsPath that forms a WinXP "Back"-Button Shape
		/// </summary>
		public static GraphicsPath GetRightTrapezoid( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;

			// For height 40 the slant is 10, so the top edge runs 10 past the right side and the
			// bottom edge 10 past the left.
			float d = 0.25F * rect.Height;

			float w = rect.Width;
			float h = rect.Height;

			p.AddLine( x, y, x+w+d, y);
			
			p.AddLine( x+w+d, y, x+w, y+h);
			
			p.AddLine( x+w, y+h, x-d, y+h);

			p.AddLine(x-d, y+h, x, y);

			p.CloseFigure();

			return p;
		}
		/// <summary>
		/// LeftTrapezoid returns a GraphicsPath that forms a WinXP "Forward"-Button Shape
		/// </summary>
		public static GraphicsPath GetLeftTrapezoid( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;

			// This mirrors GetRightTrapezoid: here the top extends left and the bottom extends
			// right.
			float d = 0.25F * rect.Height;

			float w = rect.Width;
			float h = rect.Height;

			p.AddLine( x-d, y, x+w, y);
			
			p.AddLine( x+w, y, x+w+d, y+h);

			p.AddLine( x+w+d, y+h, x, y+h);
			
			p.AddLine( x, y+h, x-d, y);

			p.CloseFigure();

			return p;
		}
		/// <summary>
		/// Rigth Arrow returns a GraphicsPath that forms an Arrow shaped triangle with its head on the right hand side
		/// </summary>
		public static GraphicsPath GetRigthArrow( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;

			float d = 0.25F * rect.Height;

			float w = rect.Width;
			float h = rect.Height;

			// The notch at the left middle point meets the rect's left edge, while the top and
			// bottom corners reach d beyond it.
			p.AddLine( x-d, y, x+w, y);
			
			p.AddLine( x+w, y, x+w+d, y+h/2);
			
			p.AddLine( x+w+d, y+h/2, x+w, y+h);
			
			p.AddLine( x+w, y+h, x-d, y+h);

			p.AddLine(x-d, y+h, x, y+h/2);
			
			p.AddLine(x, y+h/2, x-d, y);

			p.CloseFigure();

			return p;
		}
		/// <summary>
		/// Left Arrow returns a GraphicsPath that forms an Arrow shaped triangle with its head on the left hand side
		/// </summary>
		public static GraphicsPath GetLeftArrow( RectangleF rect )
		{
			GraphicsPath p = new GraphicsPath();

			float x = rect.X;
			float y = rect.Y;

			float d = 0.25F * rect.Height;

			float w = rect.Width;
			float h = rect.Height;

			// The tip is d left of the rect at mid height, and the notch lies on the right edge at
			// w.
			p.AddLine(x-d, y+(0.5F*h), x, y);
			
			p.AddLine( x, y, x+w+d, y);
			
			p.AddLine( x+w+d, y, x+w, y+h/2);
			
			p.AddLine( x+w, y+h/2, x+w+d, y+h);
			
			p.AddLine(x+w+d, y+h, x, y+h);
			
			p.AddLine(x, y+h, x-d, y+h/2);

			p.CloseFigure();

			return p;
		}
	}
}
