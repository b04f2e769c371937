/*
 * Draws a slider with a rounded track, a round thumb and optional labelled tick marks, and turns
 * presses and drags into a value between Minimum and Maximum. Setting ArrayTickFrequency also sets
 * Minimum and Maximum to its first and last entries, and CalculateThumb then snaps each new value
 * to the nearest tick. Each mouse-driven change raises Scroll and then ValueChanged before
 * repainting. Orientation changes only how mouse positions are read, not how the control is drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace iwb.IWBComponent
{
    public class IWBTrackBar : Control
    {
        private Orientation _orientation;
        /// <summary>
        /// CalculateThumb subtracts this from the control's length when converting a mouse position
        /// to a value.
        /// </summary>
        private int _minCircleValue = 5;
        private int _maxCircleValue = 18;
        private int _minimun = 5;
        private int _maximum = 18;
        private int _value = 5;
        private int _smallChange = 1;
        private int _largeChange = 5;
        SolidBrush brushBack = new SolidBrush(Color.FromArgb(204, 204, 204));
        SolidBrush brushCircle = new SolidBrush(Color.Gray);
        private int _trackMarginX = 6;
        private int _trackMarginY = 1;
        private int _trackHeight = 12;
        private Pen _trackBorder = new Pen(Color.Black, 1);
        private int _thumbWidth = 12;
        private Font _font = new Font("Arial",9);
        private Brush brushFont = new SolidBrush(Color.Gray);
        private int[] _arrayTickFrequency;
        private bool _isHideMiddleText;

        public IWBTrackBar()
        {
            this.DoubleBuffered = true;
            // Double buffering with all painting done in WM_PAINT keeps the repaints on every drag
            // step from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |ControlStyles.OptimizedDoubleBuffer , true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                brushBack.Dispose();
                brushCircle.Dispose();
                _trackBorder.Dispose();
                _font.Dispose();
                brushFont.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Event
         public event System.EventHandler ValueChanged; 
        public event ScrollEventHandler Scroll; 
        #endregion
        #region Proper
        public int Minimum
        {
            get 
            {
                return _minimun;
            }
            set 
            {
                _minimun = value;
            }
            
        }
        public int Maximum
        {
            get 
            { 
                return _maximum;
            }
            set
            {
                _maximum = value;
            }
        }
        /// <summary>
        /// Setting Value from code raises ValueChanged but not Scroll, then repaints.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set 
            {
                if (value <= _maximum && value >= _minimun)
                {
                    _value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }
        public int SmallChange 
        {
            get 
            {
                return _smallChange;
            }
            set
            {
                _smallChange = value;
            }
        }
        public int LargeChange
        {
            get 
            {
                return _largeChange;
            }
            set 
            {
                _largeChange = value;
            }
        }
        public Orientation Orientation 
        {
            get { return _orientation; }
            set { _orientation = value; }
        }
        /// <summary>
        /// Entries are expected in ascending order: the first and last become Minimum and Maximum,
        /// and CalculateThumb snaps between neighbouring pairs. An array of fewer than two entries
        /// leaves the range unchanged.
        /// </summary>
        public int[] ArrayTickFrequency 
        {
            set 
            {
                _arrayTickFrequency = value;
                if (value.Length > 1)
                {
                    _minimun = value[0];
                    _maximum = value[value.Length - 1];
                }
            }
        }
        /// <summary>
        /// When true, only ticks at even indices get a number, so every other label is left out.
        /// </summary>
        public bool IsHideMiddleText 
        {
            set
            {
                _isHideMiddleText = value;
            }
        }
        #endregion
        #region funciton
        protected override void OnPaint(PaintEventArgs e)
        {
            // The track is inset by _trackMarginX on each side.
            GraphicsPath path = RoundedRectangles.Create(new Rectangle(_trackMarginX, _trackMarginY, this.Width - _trackMarginX * 2, _trackHeight));
            e.Graphics.FillPath(brushBack, path);
            e.Graphics.DrawPath(_trackBorder, path);
            path.Dispose();
            // The thumb offset is proportional to the value within the inset track width. Example:
            // Width 200, range 5 to 18 and value 11 give 188*6/13 = 86 pixels.
            int thumbPos = (this.Width - _trackMarginX * 2) * (_value - Minimum) / (Maximum - Minimum);
            // Keeps the thumb circle inside the control at the top of the range.
            if (thumbPos > this.Width - _thumbWidth)
            {
                thumbPos = this.Width - _thumbWidth;
            }
            int thumbTop = 1;
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.FillEllipse(brushCircle, new Rectangle(thumbPos, thumbTop, _thumbWidth, _thumbWidth));
            if (_arrayTickFrequency != null)
            {
                int textTop = 14;
                for (int i = 0; i < _arrayTickFrequency.Length; i++)
                {
                    // Ticks use the same scale as the thumb, shifted right by the left margin.
                    int temPos = (this.Width - _trackMarginX * 2) * (_arrayTickFrequency[i] - Minimum) / (Maximum - Minimum) + _trackMarginX;
                    e.Graphics.DrawLine(Pens.Gray, new Point(temPos, textTop), new Point(temPos, textTop + 5));
                    if (!_isHideMiddleText || (_isHideMiddleText && i % 2 == 0))
                    {
                        SizeF sizef = e.Graphics.MeasureString(_arrayTickFrequency[i].ToString(), _font);
                        float textX = temPos - sizef.Width / 2;
                        // Pulls a label that would overrun the right edge back inside the control.
                        if ((textX + sizef.Width) > this.Width)
                        {
                            textX = this.Width - sizef.Width;
                        }
                        e.Graphics.DrawString(_arrayTickFrequency[i].ToString(), _font, brushFont, new PointF(textX, textTop + 6));
                    }
                }
            }
            GC.Collect(); 
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Capture is true while a mouse button is held on the control, so both a press and a
            // drag update the value.
            if (this.Capture & e.Button == MouseButtons.Left)
            {
                CalculateThumb(e.Location);
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.Capture & e.Button == MouseButtons.Left)
            {
                CalculateThumb(e.Location);    
            }
            
        }
        /// <summary>
        /// Turns a mouse position into a value, pins it to the range, snaps it to the ticks, then
        /// raises Scroll and ValueChanged and repaints at once with Refresh.
        /// </summary>
        private void CalculateThumb(Point pt)
        {
            ScrollEventType sEvent=ScrollEventType.ThumbPosition;
            int mouseLoca=_orientation==Orientation.Horizontal? pt.X: pt.Y;
            // Example: Width 135 and range 5 to 18 give 13/130 = 0.1 per pixel, so x = 65 gives
            // 6.5 + 5 = 11.5, which rounds away from zero to 12.
            double valuePerPixel = (double)(Maximum - Minimum) / (double)((_orientation==Orientation.Horizontal? this.ClientSize.Width :this.ClientSize.Height)- _minCircleValue);
            _value = (int)Math.Round(mouseLoca * valuePerPixel + Minimum, 0, MidpointRounding.AwayFromZero);
            // Values at or past either end are pinned and reported as ScrollEventType.First or
            // Last; all others stay ThumbPosition.
            if(_value<=Minimum)
            {
                _value=Minimum;
                sEvent=ScrollEventType.First;
            }
            else if (_value >= Maximum)
            {
                _value = Maximum;
                sEvent = ScrollEventType.Last;
            }
            if (_arrayTickFrequency != null)
            {
                // A value that is not a tick moves to the nearer of its neighbouring ticks, and
                // the midpoint goes up. Example: ticks 5, 8, 12, 18 and value 10 give m = 8 + 2 =
                // 10; 10 is not below m, so the value becomes 12, while a value of 9 becomes 8.
                if (Array.IndexOf(_arrayTickFrequency, _value) == -1)
                {
                    int len=_arrayTickFrequency.Length;
                    for (int j = 0; j < len - 1; j++)
                    {
                        int a = _arrayTickFrequency[j];
                        int b = _arrayTickFrequency[j + 1];
                        if (_value > a && _value < b)
                        {
                            if (b < a)
                                throw new ArgumentException("Error Value");
                            double m = (b - a) / 2.0+a;
                            if (_value < m)
                            {
                                _value = a;
                                break;
                            }
                            else
                            {
                                _value = b;
                                break;
                            }
                        }
                    }
                }
            }
            if (Scroll!=null)
            {
                // Scroll reports the final pinned and snapped value.
                Scroll(this, new ScrollEventArgs(sEvent, _value));
            }
            if(ValueChanged!=null)
            {
                ValueChanged(this,new EventArgs());
            }
            Refresh();

        }
        #endregion
    }
}
