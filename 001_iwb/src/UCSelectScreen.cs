/*
 * Shows a frame that the user resizes by dragging its eight border handles over its parent, so
 * that a screen area can be chosen. A press on a handle or on the frame body records the press
 * point, hides the handles and works out how far the top-left corner may travel. Each later move
 * resizes and repositions the frame from the offset to that point, and release shows the handles
 * again. The owner is not told of these presses, so its copy panel stays open. Moving the whole
 * frame runs instead through SetPrePoint, StartMoving and EndMoving, which share the same
 * press-point field.
 * The lasso runs through SetLassoSizeStartPoint, SetLassoSize and SetLassoSizeEnd: the frame
 * keeps the free-hand points, stays sized to their bounds and draws the outline through them;
 * at the end it drops the outline and keeps those bounds, which the owner then copies into
 * pb_image and moves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace iwb
{
	public partial class UCSelectScreen : UserControl
	{
		/// <summary>
		/// Holds the press point: in the pressed control's own coordinates during a resize, or the
		/// offset from the frame's top-left during a move. It is null when no drag is under way,
		/// which makes the move handlers do nothing.
		/// </summary>
		private Point? pointPre = null;
		/// <summary>
		/// Holds the largest top-left location allowed while a top or left handle is dragged, so
		/// the frame cannot slide past its opposite edge. It stays null for the other handles,
		/// which then never change Location.
		/// </summary>
		private Point? pointMinLocation = null;
		/// <summary>
		/// True while the owner's copy dialog belongs to this frame and must follow its moves and
		/// resizes. The lasso end sets it; the owner clears it before it empties the frame.
		/// </summary>
		public bool is_drawing_dialog = false;
		/// <summary>
		/// Set by the owner once pb_image holds a copy of the selection, so that a move does not
		/// cut the area out again and a cancel does not undo a cut that never happened.
		/// </summary>
		public bool have_duplicate_img = false;
		/// <summary>
		/// Set by the owner when cancelling must undo its cut of the selection; it is only ever
		/// cleared so far.
		/// </summary>
		public bool need_call_undo = false;
		/// <summary>
		/// The lasso's points in the parent's coordinates, from the press on; empty when no lasso
		/// is being drawn.
		/// </summary>
		private List<Point> listLassoPoint = new List<Point> ();
		/// <summary>
		/// The smallest rectangle in the parent's coordinates that holds every lasso point.
		/// </summary>
		private Rectangle rectLasso;

		public UCSelectScreen()
		{
			InitializeComponent ();
			//绘制处理
			DoubleBuffered = true;
			SetStyle (ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);

			// The frame starts hidden and is shown by its owner.
			Hide ();
			//控件大小
			// No MinimumSize: the owner empties the frame with Size (0, 0) and a lasso can be
			// smaller than any fixed minimum.
			//控件坐标
			int intX, intY;

			// Uses the designer size of 551 by 288, so on a 1920 by 1080 primary screen the frame
			// starts at (684, 264): centred across and one third of the way down.
			intX = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
			intY = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 3;
			Location = new Point (intX, intY);
			//布局
			LayoutComponent ();
		}

		#region MouseEvent
		private void ctrl_MouseDown(object sender, MouseEventArgs e)
		{
			//记录点位
			pointPre = e.Location;

			//控件隐藏
			ControlsVisible (false);

			//修改width\height的最小位置值
			int intX = Location.X + Width - this.MinimumSize.Width;
			// These limits keep the opposite edges fixed at MinimumSize: at Location (100, 100)
			// and Size (400, 300) with the 150 minimum, X may not pass 350 and Y may not pass 250.
			int intY = Location.Y + Height - this.MinimumSize.Height;

			// Only handles that move the left or top edge set a limit, and each one caps just the
			// coordinates its drag can change.
			if (sender.Equals (labelTopLeft)) {
				pointMinLocation = new Point (intX, intY);
			}else if (sender.Equals (labelTop)) {
				pointMinLocation = new Point (Location.X, intY);
			}else if (sender.Equals (labelTopRight)) {
				pointMinLocation = new Point (Location.X, intY);
			}else if (sender.Equals (labelBottomLeft)) {
				pointMinLocation = new Point (intX, Location.Y);
			}else if (sender.Equals (labelLeft)) {
				pointMinLocation = new Point (intX, Location.Y);
			}
		}
		private void ctrl_MouseMove(object sender, MouseEventArgs e)
		{
			if (pointPre != null) {
				//差值
				int intX = e.X - pointPre.Value.X;
				// The pressed handle moves along with the frame, so e.Location stays relative to
				// the handle and this offset is the change since the last move, not since the
				// press; that is why pointPre is not updated here.
				int intY = e.Y - pointPre.Value.Y;
				//控件大小
				int intWidth = Width;
				int intHeight = Height;
				//坐标
				int intLocationX = Location.X;
				int intLocationY = Location.Y;

				// Each branch adjusts only the edges its handle owns. Left and top drags move
				// Location and shrink Size by the same amount, and most right and bottom drags
				// clip the new size to the parent.
				if (sender.Equals (labelTopLeft)) {
					//坐标
					intLocationX = Location.X + intX;
					intLocationY = Location.Y + intY;
					//不超越左面边界
					if (Location.X > 0) {
						//控件大小
						intWidth = Width - intX;
					}
					// Height follows the drag only while the top edge is below the parent's y of
					// 0; the left-edge check above does the same for width.
					if (Location.Y > 0) {
						//控件大小
						intHeight = Height - intY;
					}
				}else if (sender.Equals (labelTop)) {
					//坐标
					intLocationY = Location.Y + intY;
					//不超越上面边界
					if (Location.Y > 0) {
						//控件大小
						intHeight = Height - intY;
					}
				}else if (sender.Equals (labelTopRight)) {
					//坐标
					intLocationY = Location.Y + intY;
					//控件大小
					intWidth = Width + intX;
					if (intWidth + Location.X > Parent.Width) {
						intWidth = Parent.Width - Location.X;
					}
					//不超越上面边界
					if (Location.Y > 0) {
						//控件大小
						intHeight = Height - intY;
					}
				}else if (sender.Equals (labelBottomRight)) {
					//控件大小
					intWidth = Width + intX;
					// For example, at Location.X 100 in an 800-wide parent, a width of 705 is cut
					// to 700.
					if (Location.X + intWidth > Parent.Width) {
						intWidth = Parent.Width - Location.X;
					}
					intHeight = Height + intY;
					if (Location.Y + intHeight > Parent.Height) {
						intHeight = Parent.Height - Location.Y;
					}
				}else if (sender.Equals (labelBottom)) {
					intHeight = Height + intY;
					if (Location.Y + intHeight > Parent.Height) {
						intHeight = Parent.Height - Location.Y;
					}
				}else if (sender.Equals (labelBottomLeft)) {
					//坐标
					intLocationX = Location.X + intX;
					//不超越左面边界
					if (Location.X > 0) {
						//控件大小
						intWidth = Width - intX;
					}
					intHeight = Height + intY;
					if (Location.Y + intHeight > Parent.Height) {
						intHeight = Parent.Height - Location.Y;
					}
				}else if (sender.Equals (labelLeft)) {
					//坐标
					intLocationX = Location.X + intX;
					//不超越左面边界
					if (Location.X > 0) {
						//控件大小
						intWidth = Width - intX;
					}
				}else if (sender.Equals (labelRight)) {
					intWidth = Width + intX;
				}
				//区域大小
				Size = new Size (intWidth, intHeight);
				//区域位置
				if (pointMinLocation != null) {
					// With the limit at x 350, a drag that asks for x 360 leaves x at 350. The
					// Size setter holds the width at MinimumSize, so the right edge stays put.
					if (intLocationX > pointMinLocation.Value.X) {
						 intLocationX = pointMinLocation.Value.X;
					}
					if (intLocationY > pointMinLocation.Value.Y) {
						intLocationY = pointMinLocation.Value.Y;
					}
					Location = new Point (intLocationX, intLocationY);
				}
			}
		}
		private void ctrl_MouseUp(object sender, MouseEventArgs e)
		{
			//控件显示
			ControlsVisible (true);

			// Clearing both fields ends the resize, so later MouseMove events without a new press
			// do nothing.
			pointPre = null;
			pointMinLocation = null;
		}
		//控件大小、位置改动时
		private void UCSelectScreen_SizeChanged(object sender, EventArgs e)
		{
			//布局
			LayoutComponent();
		}
		//布局
		private void LayoutComponent()
		{
			// Puts the four 22-pixel corner squares at the corners and stretches the 2-pixel edge
			// strips across the gaps between them; at a width of 551 the top strip is 507 long.
			labelTopLeft.Location = new Point (0, 0);

			labelTop.Location = new Point (labelTopLeft.Width, 0);
			labelTop.Size = new Size (this.Width - (labelTopLeft.Width + labelTopRight.Width), labelTop.Height);

			labelTopRight.Location = new Point (this.Width - labelTopRight.Width, 0);

			labelLeft.Location = new Point (0, labelTopLeft.Height);
			labelLeft.Size = new Size (labelLeft.Width, this.Height - (labelTopLeft.Height + labelBottomRight.Height));
			labelRight.Location = new Point (this.Width - labelRight.Width, labelTopRight.Height);
			labelRight.Size = new Size (labelRight.Width, this.Height - (labelTopRight.Height + labelBottomRight.Height));

			labelBottomLeft.Location = new Point (0, this.Height - labelBottomLeft.Height);
			labelBottom.Location = new Point (labelBottomLeft.Width, this.Height - labelBottom.Height);
			labelBottom.Size = new Size (this.Width - (labelBottomLeft.Width + labelBottomRight.Width), labelBottom.Height);
			labelBottomRight.Location = new Point (this.Width - labelBottomRight.Width, this.Height - labelBottomRight.Height);
		}
		#endregion

		/// <summary>
		/// Returns the area inside the handles in the parent's coordinates, inset by half a corner
		/// square on every side. Location (100, 100) and Size (400, 300) give (111, 111), 378 by
		/// 278.
		/// </summary>
		public Rectangle GetSelectBounds()
		{
			Rectangle rect = new Rectangle ();

			rect.Location = new Point (Location.X + labelTopLeft.Width / 2, Location.Y + labelTopLeft.Height / 2);
			rect.Size = new Size (Width - labelTopLeft.Width, Height - labelTopLeft.Height);

			return rect;
		}
		/// <summary>
		/// Takes a point in the parent's coordinates. A point inside the frame starts a move by
		/// storing its offset from the frame's top-left, and a point outside leaves the frame
		/// untouched.
		/// </summary>
		public void SetPrePoint(Point point)
		{
			if (this.Bounds.Contains(point)) {
				pointPre = new Point(point.X - Location.X, point.Y - Location.Y);
				Cursor = Cursors.SizeAll;
				//控件显示
				ControlsVisible(false);
			}
		}
		/// <summary>
		/// Location becomes point minus pointPre: an offset of (20, 30) and a point of (300, 200)
		/// give (280, 170). Nothing happens unless SetPrePoint hit the frame.
		/// </summary>
		public void StartMoving(Point point)
		{
			if (pointPre != null) {
				int intX = point.X - Location.X - pointPre.Value.X;
				int intY = point.Y - Location.Y - pointPre.Value.Y;
				Location = new Point (Location.X + intX, Location.Y + intY);
			}
		}
		/// <summary>
		/// Ends a move started by SetPrePoint.
		/// </summary>
		public void EndMoving()
		{
			pointPre = null;
			Cursor = Cursors.Default;
			//控件显示
			ControlsVisible(true);
		}
		/// <summary>
		/// Starts a lasso at a point in the parent's coordinates: the frame shrinks to that point
		/// and hides its handles until the lasso ends.
		/// </summary>
		public void SetLassoSizeStartPoint(Point point)
		{
			listLassoPoint.Clear ();
			listLassoPoint.Add (point);
			rectLasso = new Rectangle (point, new Size (1, 1));
			Bounds = rectLasso;
			//控件隐藏
			ControlsVisible (false);
			Invalidate ();
		}
		/// <summary>
		/// Adds a point to the lasso and grows the frame to the bounds of all its points.
		/// </summary>
		public void SetLassoSize(Point point)
		{
			listLassoPoint.Add (point);
			rectLasso = Rectangle.Union (rectLasso, new Rectangle (point, new Size (1, 1)));
			Bounds = rectLasso;
			Invalidate ();
		}
		/// <summary>
		/// Ends the lasso: the frame keeps the outline's bounds, drops the outline, shows its
		/// handles again and takes the owner's copy dialog along from now on.
		/// </summary>
		public void SetLassoSizeEnd()
		{
			Bounds = rectLasso;
			listLassoPoint.Clear ();
			//控件显示
			ControlsVisible (true);
			Invalidate ();
			is_drawing_dialog = true;
		}
		/// <summary>
		/// Draws the lasso outline, in the colour of the edge handles, while one is drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if (listLassoPoint.Count > 1) {
				using (Pen pen = new Pen (labelTop.BackColor, 2)) {
					e.Graphics.TranslateTransform (-Location.X, -Location.Y);
					e.Graphics.DrawLines (pen, listLassoPoint.ToArray ());
				}
			}
		}
		//控件显示
		private void ControlsVisible(bool isVisible)
		{
			// All eight handles switch together; they stay hidden for the whole of any drag.
			labelBottom.Visible = isVisible;
			labelBottomLeft.Visible = isVisible;
			labelBottomRight.Visible = isVisible;

			labelLeft.Visible = isVisible;
			labelRight.Visible = isVisible;

			labelTop.Visible = isVisible;
			labelTopLeft.Visible = isVisible;
			labelTopRight.Visible = isVisible;
		}
	}
}
