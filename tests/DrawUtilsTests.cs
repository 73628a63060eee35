/*
 * Checks that each DrawUtils shape built on one rectangle ends as a closed figure and keeps the
 * rectangle's top and bottom, while its left and right extents match values set per shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace com.MelreZo.Utils.Tests
{
	public class DrawUtilsTests
	{
		[Fact]
		public void ShapesAreClosedAndReachTheirExtents()
		{
			// Left 10, right 110, top 20, bottom 70.
			RectangleF rect = new RectangleF(10, 20, 100, 50);
			AssertShape(DrawUtils.GetRoundedRect(rect), 10, 110);
			// The hexagon and octagon are expected to reach 10 past each side: 10-10 gives 0 and
			// 110+10 gives 120.
			AssertShape(DrawUtils.GetHexagon(rect), 0, 120);
			AssertShape(DrawUtils.GetOctagon(rect), 0, 120);
			// The trapezoids and arrows are expected to reach 12.5 past each side: 10-12.5 gives
			// -2.5 and 110+12.5 gives 122.5.
			AssertShape(DrawUtils.GetRightTrapezoid(rect), -2.5f, 122.5f);
			AssertShape(DrawUtils.GetLeftTrapezoid(rect), -2.5f, 122.5f);
			AssertShape(DrawUtils.GetRigthArrow(rect), -2.5f, 122.5f);
			AssertShape(DrawUtils.GetLeftArrow(rect), -2.5f, 122.5f);
		}

		private static void AssertShape(GraphicsPath path, float left, float right)
		{
			RectangleF bounds = path.GetBounds();
			Assert.Equal(left, bounds.Left, 3);
			Assert.Equal(right, bounds.Right, 3);
			Assert.Equal(20, bounds.Top, 3);
			Assert.Equal(70, bounds.Bottom, 3);
			byte[] types = path.PathTypes;
			// Masking the last point type with CloseSubpath checks that the figure is closed,
			// whatever other flags that point carries.
			Assert.Equal((byte) PathPointType.CloseSubpath, (byte) (types[types.Length - 1] & (byte) PathPointType.CloseSubpath));
		}
	}
}
