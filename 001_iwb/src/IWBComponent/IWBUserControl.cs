/*
 * Paints a dark panel whose background is a bordered outline with a chosen set of rounded corners,
 * an optional pointer triangle on the top edge and an optional black strip along the bottom. Every
 * background paint rebuilds the outline from the current width, height, radius and corner flags.
 * It then fills and strokes the outline and makes it the control's Region, so the control is
 * clipped to that shape. Size and location changes call Refresh, so the outline and region follow
 * the control as it moves or resizes. The corner flags are set only through BackgroundLayout,
 * which repaints at once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace iwb.IWBComponent
{
    /// <summary>
    /// user control 
    /// </summary>
    public class IWBUserControl : UserControl
    {
        /// <summary>
        /// Border colour and width are read only in OnPaintBackground, so a change shows at the
        /// next repaint; these setters do not repaint.
        /// </summary>
        private Color _borderColor = Color.White;
        private Int32 _borderWidth = 2;
        /// <summary>
        /// Arcs use a bounding square of twice this value, so radius 10 gives 20x20 arcs; straight
        /// edges start and end this far from each corner.
        /// </summary>
        private Int32 _radius = 10;
        /// <summary>
        /// Height of the bottom strip that is filled black when IsDrawBlock is true; with a control
        /// height of 125 the strip spans y 85 to 125.
        /// </summary>
        private Int32 _blockArea = 40;

        /// <summary>
        /// Vertical offset of the whole top edge; it stays 0 until Top_Speak_Triangle is assigned,
        /// so until then the outline starts at y 0.
        /// </summary>
        private int top_speak_triangle_height = 0;      // triangle height
        private bool _top_speak_triangle = false;           // draw triangle above control or not

        //border for border region
        private GraphicsPath gpBorder;

        //corner flags
        private Boolean _roundTopLeft = false;
        private Boolean _roundTopRight = false;
        private Boolean _roundBottomLeft = false;
        private Boolean _roundBottomRight = false;

        //Constructor
        /// <summary>
        /// IWBUserControl constructor
        /// </summary>
        public IWBUserControl()
        {
            // DoubleBuffered paints into a back buffer, which keeps the outline from flickering,
            // since it is rebuilt on every move and resize.
            BackColor = Color.FromArgb(38, 39, 39);
            DoubleBuffered = true;
        }

        //Properties 
        /// <summary>
        /// IWBUserControl Border Color
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        /// <summary>
        /// IWBUserControl Border Width
        /// </summary>
        public Int32 BorderWidht
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
            }
        }

        /// <summary>
        /// draw triangle above control, (false default)
        /// </summary>
        public bool Top_Speak_Triangle
        {
            get
            {
                return _top_speak_triangle;
            }
            set
            {
                _top_speak_triangle = value;
                // The top edge sits 25 pixels down only while the triangle is drawn; no repaint
                // happens here.
                top_speak_triangle_height = value ? 25 : 0;
            }
        }

        /// <summary>
        /// IWBUserControl Border Radius
        /// </summary>
        public Int32 Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Read only in OnPaintBackground; changing it does not repaint by itself.
        /// </summary>
        private bool _isDrawBlock = false;

        /// <summary>
        /// Is UserControl draw block or not
        /// </summary>
        public bool IsDrawBlock
        {
            get
            {
                return _isDrawBlock;
            }
            set
            {
                _isDrawBlock = value;
            }
        }

        /// <summary>
        /// BackgroundLayout
        /// </summary>
        public BkgndLayout BackgroundLayout
        {
            set
            {
                // Each layout leaves the corners of the named side square and rounds the two
                // opposite ones, e.g. LEFT squares top-left and bottom-left; any other value
                // squares all four. Refresh repaints so the new shape and region apply
                // immediately.
                switch (value)
                {
                    case BkgndLayout.ALL:
                        _roundBottomLeft = true;
                        _roundTopLeft = true;
                        _roundBottomRight = true;
                        _roundTopRight = true;
                        break;
                    case BkgndLayout.TOP:
                        _roundBottomLeft = true;
                        _roundTopLeft = false;
                        _roundBottomRight = true;
                        _roundTopRight = false;
                        break;
                    case BkgndLayout.BOTTOM:
                        _roundBottomLeft = false;
                        _roundTopLeft = true;
                        _roundBottomRight = false;
                        _roundTopRight = true;
                        break;
                    case BkgndLayout.LEFT:
                        _roundBottomLeft = false;
                        _roundTopLeft = false;
                        _roundBottomRight = true;
                        _roundTopRight = true;
                        break;
                    case BkgndLayout.RIGHT:
                        _roundBottomLeft = true;
                        _roundTopLeft = true;
                        _roundBottomRight = false;
                        _roundTopRight = false;
                        break;
                    default:
                        _roundBottomLeft = false;
                        _roundTopLeft = false;
                        _roundBottomRight = false;
                        _roundTopRight = false;
                        break;
                }
                Refresh();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Repainting on resize rebuilds the outline and the Region from the new Width and
            // Height, because the Region is only ever set during background painting.
            Refresh();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Location changes also repaint; UCScreenShade changes BackgroundLayout from its own
            // LocationChanged handler, which base.OnLocationChanged raises.
            Refresh();
        }
        /// <summary>
        /// onpaint background, draw border
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // draw border
            gpBorder = new GraphicsPath();
            // gpBorder is a field so set_region can read it; it is rebuilt from scratch on every
            // paint and disposed at the end.
            gpBorder.StartFigure();
            GraphicsPath gpBlock = new GraphicsPath();


            Pen p = new Pen(_borderColor, _borderWidth);
            // Inset keeps the first stroke inside the outline; the second pass further down uses
            // Center alignment.
            p.Alignment = PenAlignment.Inset;

            // With radius 10 and width 200, the top-right arc's square spans x 180 to 200.
            int rad = _radius * 2;
            int w = this.Width;
            int h = this.Height;

            // The path runs clockwise from the top-left: top edge, right side, bottom, left side.
            // A square corner is drawn as two lines meeting at the corner point instead of an arc.
            if (_roundTopLeft)
                gpBorder.AddArc(0, top_speak_triangle_height, rad, rad, 180, 90);
            else
            {
                gpBorder.AddLine(0, _radius + top_speak_triangle_height, 0, top_speak_triangle_height);
                gpBorder.AddLine(0, top_speak_triangle_height, _radius, top_speak_triangle_height);
            }
            // The triangle has a base of twice its height, centred on the top edge, with its apex
            // at y 0. For example, width 200 and height 25 give a base from x 75 to 125 and an
            // apex at (100, 0). It is drawn only when the flag is true and the height is non-zero.
            if (top_speak_triangle_height > 0 && _top_speak_triangle)
            {
                gpBorder.AddLine(_radius, top_speak_triangle_height,
                    (w - 2 * top_speak_triangle_height) / 2, top_speak_triangle_height);
                gpBorder.AddLine(
                    (w - 2 * top_speak_triangle_height) / 2, 
                    top_speak_triangle_height, 
                    w / 2, 0);
                gpBorder.AddLine(w / 2, 0, 
                    (this.Width + 2 * top_speak_triangle_height) / 2, 
                    top_speak_triangle_height);
                gpBorder.AddLine(
                        (w + 2 * top_speak_triangle_height) / 2,
                        top_speak_triangle_height,
                        w - _radius,
                        top_speak_triangle_height);
            }
            else
            {
                gpBorder.AddLine(_radius, top_speak_triangle_height,
                    w - _radius, top_speak_triangle_height);
            }

            if (_roundTopRight)
                gpBorder.AddArc(w - rad, top_speak_triangle_height, rad, rad, 270, 90);
            else
            {
                gpBorder.AddLine(w - _radius, top_speak_triangle_height, w, top_speak_triangle_height);
                gpBorder.AddLine(w, top_speak_triangle_height, w, _radius + top_speak_triangle_height);
            }
            gpBorder.AddLine(w, _radius + top_speak_triangle_height, w, h - _radius);

            //block line
            gpBlock.AddLine(0, h - _radius, 0, h - _blockArea);       // left line
            // The block path shares the bottom corners and bottom edge with the border path, so
            // the black strip keeps the same rounding as the panel.
            gpBlock.AddLine(0, h - _blockArea, w, h - _blockArea);    // top line
            gpBlock.AddLine(w, h - _blockArea, w, h - _radius);       // right line

            if (_roundBottomRight)
            {
                gpBorder.AddArc(w - rad, h - rad, rad, rad, 0, 90);
                gpBlock.AddArc(w - rad, h - rad, rad, rad, 0, 90);
            }
            else
            {
                gpBorder.AddLine(w, h - _radius, w, h);
                gpBorder.AddLine(w, h, w - _radius, h);

                gpBlock.AddLine(w, h - _radius, w, h);
                gpBlock.AddLine(w, h, w - _radius, h);

            }
            gpBorder.AddLine(_radius, h, w - _radius, h);
            gpBlock.AddLine(_radius, h, w - _radius, h);
            if (_roundBottomLeft)
            {
                gpBorder.AddArc(0, h - rad, rad, rad, 90, 90);
                gpBlock.AddArc(0, h - rad, rad, rad, 90, 90);
            }
            else
            {
                gpBorder.AddLine(_radius, h, 0, h);
                gpBorder.AddLine(0, h, 0, h - _radius);

                //block
                gpBlock.AddLine(_radius, h, 0, h);
                gpBlock.AddLine(0, h, 0, h - _radius);
            }
            gpBorder.AddLine(0, _radius + top_speak_triangle_height, 0, h - _radius);
            // CloseFigure joins the left side back to the starting point of the top-left corner.
            gpBorder.CloseFigure();
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            Brush backBrush = new SolidBrush(BackColor);
            // Filling with BackColor inside the outline takes the place of the usual rectangular
            // background fill, since base.OnPaintBackground is never called.
            e.Graphics.FillPath(backBrush, gpBorder);
            backBrush.Dispose();

            // The black strip is painted after the fill and before the border, so the border stays
            // on top of it.
            if(_isDrawBlock)
                using (Brush blockBrush = new SolidBrush(Color.Black))
                    e.Graphics.FillPath(blockBrush, gpBlock);      // draw block polygon
            e.Graphics.DrawPath(p, gpBorder);
            p.Alignment = PenAlignment.Center;
            // A second stroke centred on the outline; with width 2 it extends one pixel to each
            // side, on top of the inset stroke.
            e.Graphics.DrawPath(p, gpBorder);
            // Must run before gpBorder is disposed, since set_region reads the path.
            set_region(this, gpBorder, e.Graphics);
            gpBorder.Dispose();
            gpBlock.Dispose();
            p.Dispose();
            GC.Collect();

        }

        /// <summary>
        /// Clips a control to the outline just built, so painting and mouse input outside the
        /// rounded shape do not reach it. Setting a region repaints the control, so an unchanged
        /// outline is not set again; a replaced region is disposed. IWBButton uses it too.
        /// </summary>
        internal static void set_region(Control control, GraphicsPath outline, Graphics g)
        {
            Region region = new Region(outline);
            if (control.Region != null && control.Region.Equals(region, g))
            {
                region.Dispose();
                return;
            }
            Region oldRegion = control.Region;
            control.Region = region;
            if (oldRegion != null)
                oldRegion.Dispose();
        }
    }
}
