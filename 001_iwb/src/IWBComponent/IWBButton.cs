/*
 * Draws a button entirely by hand: either a centered image over a background, or a filled shape
 * with an inset border and centered text. Border color, width and radius are read at paint time,
 * and only the color setter forces an immediate repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace iwb.IWBComponent
{
    public class IWBButton : Button
    {
        private Color _borderColor = System.Drawing.Color.Black;
        public Color BorderColor
        {
            get
            {
                return this._borderColor;
            }

            set
            {
                this._borderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// The width and radius setters do not repaint; a new value shows on the next paint.
        /// </summary>
        private int _borderWidth = 1;
        public int BorderWidth
        {
            get
            {
                return this._borderWidth;
            }

            set
            {
                this._borderWidth = value;
            }
        }

        /// <summary>
        /// Defaults to rounded corners of 8; a value of 0 or less draws a square rectangle.
        /// </summary>
        private int _borderRadius = 8;
        public int BorderRadius
        {
            get
            {
                return this._borderRadius;
            }

            set
            {
                this._borderRadius = value;
            }
        }

        public IWBButton()
        {
            // UserPaint hands all painting to OnPaint, and double buffering keeps the repaint from
            // flickering.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.TabStop = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base button is painted first and then fully covered by the drawing below.
            base.OnPaint(pevent);

            if (this.Image != null)
            {
                // Centers the image; a 100-pixel-wide button with a 40-pixel image places it at
                // X=30. In image mode no border or text is drawn.
                int ImageX = (this.Width - this.Image.Width) / 2;
                int ImageY = (this.Height - this.Image.Height) / 2;

                if (this.BackgroundImage != null)
                {
                    // A background image is drawn at its own size from the top-left corner, not
                    // stretched.
                    pevent.Graphics.Clear(Color.FromArgb(1, 1, 1));
                    pevent.Graphics.DrawImage(BackgroundImage, new Point(0, 0));
                }
                else
                {
                    pevent.Graphics.Clear(this.BackColor);
                }

                pevent.Graphics.DrawImage(Image, new Point(ImageX, ImageY));
            }
            else
            {
                Pen borderPen = new Pen(_borderColor, _borderWidth);
                // Inset alignment keeps the whole stroke inside the control bounds, so it is not
                // cut off at the edges.
                borderPen.Alignment = PenAlignment.Inset;

                if (_borderRadius > 0)
                {
                    GraphicsPath gp = RoundedRectangles.Create(new Rectangle(0, 0, this.Width, this.Height), _borderRadius, RoundedRectangles.RectangleCorners.All);
                    // The rounded path also becomes the control's Region, so the area outside the
                    // corners is neither drawn nor clickable. Setting a region repaints the
                    // control, so an unchanged one is not set again; a replaced one is disposed.
                    IWBUserControl.set_region(this, gp, pevent.Graphics);
                    using (Brush brushBack = new SolidBrush(this.BackColor))
                        pevent.Graphics.FillPath(brushBack, gp);
                    pevent.Graphics.DrawPath(borderPen, gp);
                    gp.Dispose();
                }
                else
                {
                    GraphicsPath gp = new GraphicsPath();
                    Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
                    gp.AddRectangle(rectangle);

                    using (Brush brushBack = new SolidBrush(this.BackColor))
                        pevent.Graphics.FillPath(brushBack, gp);
                    pevent.Graphics.DrawRectangle(borderPen, rectangle);
                    gp.Dispose();
                }

                if (this.Text.Length > 0)
                {
                    var textSize = pevent.Graphics.MeasureString(this.Text, this.Font);
                    // Centers the measured text; text 40 pixels wide in a 100-pixel button starts
                    // at X=30.
                    float xStart = (this.Width - textSize.Width) / 2;
                    float yStart = (this.Height - textSize.Height) / 2;
                    using (Brush brushText = new SolidBrush(this.ForeColor))
                        pevent.Graphics.DrawString(this.Text, this.Font, brushText, new PointF(xStart, yStart));
                }
                borderPen.Dispose();
            }

            GC.Collect();
        }
    }
}
