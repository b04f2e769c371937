/*
 * Builds closed GraphicsPath outlines of rectangles whose chosen corners are rounded. The main
 * Create walks clockwise from the top-left, adding a quarter-circle arc for each flagged corner
 * and two straight lines through each sharp corner, joined by the four edge lines. The other
 * overloads only unpack a Rectangle, choose all corners or supply the default radius before
 * calling it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace iwb
{
	internal class RoundedRectangles
	{
		#region RectangleCorners (Flags Enum)

		/// <summary>
		/// Values combine as bits, so TopLeft | BottomRight is 9, and All is the sum of the four
		/// corners.
		/// </summary>
		[Flags]
		public enum RectangleCorners
		{
			None = 0,
			TopLeft = 1,
			TopRight = 2,
			BottomLeft = 4,
			BottomRight = 8,
			All = 15,
		}

		#endregion

		#region Create (GraphicsPath)
		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle
		/// </summary>
		/// <param name="x">X Coordinate of the rectangle</param>
		/// <param name="y">Y Coordinate of the rectangle</param>
		/// <param name="width">Width of the rectangle</param>
		/// <param name="height">Height of the rectangle</param>
		/// <param name="radius">Corner radius</param>
		/// <param name="corners">Corners to round</param>
		/// <returns>GraphicsPath</returns>
		public static GraphicsPath Create(int x, int y, int width, int height,
											int radius, RectangleCorners corners )
		{
			// These are the edge points one radius in from each side and the arc boxes' origins
			// two radii in. For (0, 0, 100, 50) with radius 5: xr is 5, xwr 95, yhr 45, r2 10,
			// xwr2 90 and yhr2 40.
			int xw = x + width;
			int yh = y + height;
			int xwr = xw - radius;
			int yhr = yh - radius;
			int xr = x + radius;
			int yr = y + radius;
			int r2 = radius * 2;
			int xwr2 = xw - r2;
			int yhr2 = yh - r2;

			// Each arc lies in a 2r square at its corner and sweeps 90 degrees, starting at 180,
			// 270, 0 and 90 in turn, so the outline runs from the left edge through top, right and
			// bottom.
			GraphicsPath p = new GraphicsPath();
			p.StartFigure();

			//Top Left Corner
			if ( (RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft )
				p.AddArc(x, y, r2, r2, 180, 90);
			else
			{
				// A sharp corner is drawn as two lines meeting at the real corner. They start and
				// end on the same points an arc would use, so the edge lines still join up.
				p.AddLine(x, yr, x, y);
				p.AddLine(x, y, xr, y);
			}

			//Top Edge
			p.AddLine(xr, y, xwr, y);

			//Top Right Corner
			if ( (RectangleCorners.TopRight & corners) == RectangleCorners.TopRight )
				p.AddArc(xwr2, y, r2, r2, 270, 90);
			else
			{
				p.AddLine(xwr, y, xw, y);
				p.AddLine(xw, y, xw, yr);
			}

			//Right Edge
			p.AddLine(xw, yr, xw, yhr);

			//Bottom Right Corner
			if ( (RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight )
				p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
			else
			{
				p.AddLine(xw, yhr, xw, yh);
				p.AddLine(xw, yh, xwr, yh);
			}

			//Bottom Edge
			p.AddLine(xwr, yh, xr, yh);

			//Bottom Left Corner
			if ( (RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft )
				p.AddArc(x, yhr2, r2, r2, 90, 90);
			else
			{
				p.AddLine(xr, yh, x, yh);
				p.AddLine(x, yh, x, yhr);
			}

			//Left Edge
			p.AddLine(x, yhr, x, yr);

			// CloseFigure joins the end of the left edge back to the start point.
			p.CloseFigure();
			return p;
		}

		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle
		/// </summary>
		/// <param name="rect">Rectange area to use</param>
		/// <param name="radius">Corner radius</param>
		/// <param name="c">Corners to round</param>
		/// <returns>GraphicsPath</returns>
		public static GraphicsPath Create(Rectangle rect, int radius,
													RectangleCorners c )
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height, radius, c );
		}

		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle with all corners rounded
		/// </summary>
		/// <param name="x">X Coordinate of the rectangle</param>
		/// <param name="y">Y Coordinate of the rectangle</param>
		/// <param name="width">Width of the rectangle</param>
		/// <param name="height">Height of the rectangle</param>
		/// <param name="radius">Radius of corners</param>
		/// <returns></returns>
		public static GraphicsPath Create(int x, int y, int width,
												int height, int radius)
		{
			// All four corners are rounded.
			return Create( x, y, width, height, radius, RectangleCorners.All );
		}

		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle with all corners rounded
		/// </summary>
		/// <param name="rect">Rectange area to use</param>
		/// <param name="radius">Corner radius</param>
		/// <returns></returns>
		public static GraphicsPath Create(Rectangle rect, int radius)
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height, radius );
		}

		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle with the all corners rounde
		/// </summary>
		/// <param name="x">X Coordinate of the rectangle</param>
		/// <param name="y">Y Coordinate of the rectangle</param>
		/// <param name="width">Width of the rectangle</param>
		/// <param name="height">Height of the rectangle</param>
		public static GraphicsPath Create(int x, int y,
													int width, int height)
		{
			// The default radius is 5 pixels.
			return Create( x, y, width, height, 5 );
		}
		/// <summary>
		/// Returns a GraphicsPath of the rounded rectangle with all corners rounded
		/// </summary>
		/// <param name="rect">Rectange area to use</param>
		/// <returns></returns>
		public static GraphicsPath Create(Rectangle rect)
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height );
		}

		#endregion
	}
}
