/*
 * Draws a flat scroll bar as three rectangles along its axis: a page-up area before the thumb, the
 * thumb, and a page-down area after it. It keeps them in step with an integer value. Every value
 * change goes through SetValue, which clamps the value to Minimum..Maximum, recomputes the
 * rectangles in InvalidateThumbPosition and raises ValueChanged; callers then repaint. Clicking a
 * page area moves the value by LargeChange. Dragging the thumb turns pixel travel into whole value
 * steps, counted from the value at mouse-down. Resizing or changing Orientation resets the
 * rectangle sizes before placing them again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iwb.IWBComponent
{
    public class IWBScrollBar : Control, ICustomScrollbar
    {
        /// <summary>
        /// Hit-test and paint areas. The thumb starts 10 pixels high until SetRectBounds gives it
        /// its size on the scroll axis.
        /// </summary>
        Rectangle rectUp = new Rectangle();
        Rectangle rectDown = new Rectangle();
        Rectangle rectThumb = new Rectangle(0, 0, 0, 10);
        /// <summary>
        /// Mouse position where a thumb drag began; drag offsets are measured from here.
        /// </summary>
        Point pointStart = new Point();
        Image _imgThumb;
        public Image ImgThumb
        {
            get { return _imgThumb; }
            set { _imgThumb = value; }
        }
        Brush _brushThumb = new SolidBrush(Color.WhiteSmoke);
        public Brush BrushThumb
        {
            set { _brushThumb = value; }
        }
        Brush _brushPageButton = new SolidBrush(Color.Silver);
        public Brush BrushPageButton
        {
            set { _brushPageButton = value; }
        }

        Orientation _orientation;
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                SetRectBounds();
            }
        }

        int _smallChange = 1;
        public int SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; }
        }

        int _largeChange = 10;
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

        int _value;
        public int Value
        {
            get { return _value; }
            set
            {
                // SetValue clamps the value and raises ValueChanged but does not repaint, so the
                // setter refreshes afterwards.
                SetValue(value);
                this.Refresh();
            }
        }

        int _maximum = 99;
        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }

        int _minimum;
        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }

        int _thumbDefaultSize = 20;
        /// <summary>
        /// Used only in horizontal layout, to move the areas down and centre them; 0 means no
        /// offset.
        /// </summary>
        int _trackHeight;
        public int TrackHeight
        {
            set { _trackHeight = value; }
        }
        /// <summary>
        /// Vertical areas are narrowed to this width and centred; 0 or less makes them span the
        /// full width.
        /// </summary>
        int _trackWidth = 6;
        public int TrackWidth
        {
            set { _trackWidth = value; }
        }

        /// <summary>
        /// Raised from SetValue with the clamped value, even when it equals the previous one.
        /// </summary>
        public event ScrollValueChangedDelegate ValueChanged;

        public IWBScrollBar()
        {
            this.DoubleBuffered = true;
            this.SizeChanged += MyScrollBar_SizeChanged;
            // Places the areas while the control still has zero size; the real sizes arrive
            // through SizeChanged.
            InvalidateThumbPosition();
            _timer.Tick += _timer_Tick;
        }

        private void MyScrollBar_SizeChanged(object sender, EventArgs e)
        {
            SetRectBounds();
        }

        /// <summary>
        /// Sets all three areas to the control's thickness across the axis and the thumb to 20
        /// pixels along it, then places them. Without this, the thumb would keep its size from the
        /// previous orientation.
        /// </summary>
        private void SetRectBounds()
        {
            if (_orientation == Orientation.Horizontal)
            {
                rectUp.Height = rectThumb.Height = rectDown.Height = this.Height;
                rectUp.Width = rectDown.Width = 0;
                rectThumb.Width = _thumbDefaultSize;
            }
            else
            {
                rectUp.Width = rectThumb.Width = rectDown.Width = this.Width;
                rectUp.Height = rectDown.Height = 0;
                rectThumb.Height = _thumbDefaultSize;
            }
            InvalidateThumbPosition();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brushBack = new SolidBrush(this.BackColor))
                e.Graphics.FillRectangle(brushBack, this.Bounds);
            e.Graphics.FillRectangle(_brushPageButton, rectUp);
            // An image thumb is drawn at its natural size from its top-left corner; otherwise the
            // thumb rectangle is filled.
            if (_imgThumb != null)
            {
                e.Graphics.DrawImage(_imgThumb, rectThumb.Location);
            }
            else
                e.Graphics.FillRectangle(_brushThumb, rectThumb);
            e.Graphics.FillRectangle(_brushPageButton, rectDown);
        }

        enum CurrentButton
        {
            None,
            PageUp,
            Thumb,
            PageDown
        }
        CurrentButton _btn;

        /// <summary>
        /// Finds the area under the pointer. A page area scrolls at once. The thumb records the
        /// start point and the current value, so later moves are applied relative to them.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (rectUp.Contains(e.Location))
            {
                _btn = CurrentButton.PageUp;
                Scroll(ScrollAction.PageUp);
                InvalidateThumbPosition();
                this.Refresh();
            }
            else if (rectThumb.Contains(e.Location))
            {
                _btn = CurrentButton.Thumb;
                pointStart = e.Location;
                _preValue = this.Value;
            }
            else if (rectDown.Contains(e.Location))
            {
                _btn = CurrentButton.PageDown;
                Scroll(ScrollAction.PageDown);
                InvalidateThumbPosition();
                this.Refresh();
            }
            else
                _btn = CurrentButton.None;
        }
        /// <summary>
        /// Value when the current thumb drag began.
        /// </summary>
        int _preValue;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            switch (_btn)
            {
                case CurrentButton.PageUp:
                    break;
                case CurrentButton.Thumb:
                    int mov = 0;
                    double scrollRange = 0;
                    if (_orientation == Orientation.Vertical)
                    {
                        mov = e.Y - pointStart.Y;
                        scrollRange = this.Height - rectThumb.Height;
                    }
                    else
                    {
                        mov = e.X - pointStart.X;
                        scrollRange = this.Width - rectThumb.Width;
                    }
                    // Pixels per value step. Example: height 120, thumb 20 and range 0 to 99 give
                    // 100/99, about 1.01.
                    double pixelScroll = scrollRange / (_maximum - _minimum);
                    double pixelScrollDelta = Math.Abs(mov);
                    // Steps k toward the pointer while the distance between k steps and the pixel
                    // offset keeps shrinking, so the loop stops one step past the closest k. With
                    // mov 5 and 1.01 pixels per step, the distance falls to 0.05 at k = 5 and
                    // rises to 1.06 at k = 6, so k ends at 6. With no travel (zero pixels per step)
                    // the distance never shrinks, and the loop ends at k = 1 or -1.
                    int k = 0;
                    while (true)
                    {
                        if (mov > 0)
                            k++;
                        else
                            k--;
                        double pixelScrollDeltaNew = Math.Abs(pixelScroll * k - mov);
                        if (!(pixelScrollDeltaNew < pixelScrollDelta))
                            break;
                        else
                            pixelScrollDelta = pixelScrollDeltaNew;
                    }
                    // Takes back the one-step overshoot, so the example moves the value by 5. A k
                    // of 1 or -1 means the nearest step count is 0; for mov 0 the loop stops at k
                    // = -1 and the value stays the same.
                    if (k > 1)
                    {
                        SetValue(_preValue + (k - 1));
                    }
                    else if (k < -1)
                    {
                        SetValue(_preValue + k + 1);
                    }
                    this.Refresh();
                    break;
                case CurrentButton.PageDown:
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the button ends any drag, so later moves change nothing.
            _btn = CurrentButton.None;
        }

        /// <summary>
        /// Places the three areas from the current value, over the travel that dragging uses.
        /// Vertical example: height 200, thumb 20, range 0 to 99 and value 50 give 180*50/99 = 90
        /// by integer division. The page-up area is then 90 high and the page-down area
        /// 200-90-20 = 90. Value 99 gives 180, the end of the travel. The offset is left at 0 when
        /// the range is empty.
        /// </summary>
        private void InvalidateThumbPosition()
        {
            int h;//horizontal
            int v;//vertical
            int downHeight;
            int y;
            if (_orientation == Orientation.Vertical)
            {
                v = 0;
                if (_maximum > _minimum)
                {
                    v = (this.Height - rectThumb.Height) * (Value - _minimum) / (_maximum - _minimum);
                }
                if (v > this.Height - rectThumb.Height)
                {
                    v = this.Height - rectThumb.Height;
                }
                rectUp.Height = v;

                downHeight = this.Height - rectUp.Height - rectThumb.Height;
                if (downHeight < 0)
                {
                    downHeight = 0;
                }
                rectDown.Height = downHeight;

                h = 0;
                if (_trackWidth > 0)
                {
                    // Centres a narrow track: a width of 20 with a track of 6 gives a left offset
                    // of 7.
                    h = (this.Width - _trackWidth) / 2;
                    rectUp.Width = _trackWidth;
                    rectThumb.Width = _trackWidth;
                    rectDown.Width = _trackWidth;
                }
                else
                {
                    rectUp.Width = this.Width;
                    rectThumb.Width = this.Width;
                    rectDown.Width = this.Width;
                }
                // An image thumb takes the image's size and is centred across the control,
                // ignoring the track offset.
                if (_imgThumb != null)
                {
                    rectThumb.Width = _imgThumb.Width;
                    rectThumb.Height = _imgThumb.Height;
                    rectThumb.Location = new Point((this.Width - _imgThumb.Width) / 2, v);
                }
                else
                    rectThumb.Location = new Point(h, v);
                rectUp.Location = new Point(h, 0);
                // The page-down area starts right after the thumb, so a change in thumb height
                // moves it.
                rectDown.Location = new Point(h, v + rectThumb.Height);
            }
            else
            {
                h = 0;
                if (_maximum > _minimum)
                {
                    h = (this.Width - rectThumb.Width) * (Value - _minimum) / (_maximum - _minimum);
                }
                if (h > this.Width - rectThumb.Width)
                {
                    h = this.Width - rectThumb.Width;
                }
                rectUp.Width = h;

                rectDown.Width = this.Width - rectUp.Width - rectThumb.Width;

                y = 0;
                // In horizontal layout, a track height narrows the areas to it and centres them.
                if (_trackHeight > 0)
                {
                    y = (this.Height - _trackHeight) / 2;
                    rectUp.Height = _trackHeight;
                    rectThumb.Height = _trackHeight;
                    rectDown.Height = _trackHeight;
                }
                else
                {
                    rectUp.Height = this.Height;
                    rectThumb.Height = this.Height;
                    rectDown.Height = this.Height;
                }
                if (_imgThumb != null)
                {
                    rectThumb.Width = _imgThumb.Width;
                    rectThumb.Height = _imgThumb.Height;
                    rectThumb.Location = new Point(h, (this.Height - _imgThumb.Height) / 2);
                }
                else
                    rectThumb.Location = new Point(h, y);
                rectUp.Location = new Point(0, y);
                rectDown.Location = new Point(h + rectThumb.Width, y);
            }
        }
        /// <summary>
        /// Clamps to Minimum..Maximum: with 0..99, 120 becomes 99 and -5 becomes 0. Then places the
        /// areas again and notifies.
        /// </summary>
        protected void SetValue(int newValue)
        {
            if (newValue < _minimum)
            {
                _value = _minimum;
            }
            else if (newValue > _maximum)
            {
                _value = _maximum;
            }
            else
            {
                _value = newValue;
            }

            InvalidateThumbPosition();
            if (ValueChanged != null)
            {
                ValueChanged(this, _value);
            }
        }

        enum ScrollAction
        {
            LineUp, LineDown, PageUp, PageDown
        }
        /// <summary>
        /// Line actions move by SmallChange and page actions by LargeChange, with "up" meaning a
        /// smaller value; SetValue clamps the result.
        /// </summary>
        private void Scroll(ScrollAction scrollAction)
        {
            int valueChange = SmallChange;
            if (scrollAction == ScrollAction.LineUp)
            {
                valueChange = -SmallChange;
            }
            else if (scrollAction == ScrollAction.LineDown)
            {
                valueChange = SmallChange;
            }
            else if (scrollAction == ScrollAction.PageDown)
            {
                valueChange = LargeChange;
            }
            else if (scrollAction == ScrollAction.PageUp)
            {
                valueChange = -LargeChange;
            }
            SetValue(_value + valueChange);
        }
        private Timer _timer = new Timer();
        ScrollAction _timerAction;
        /// <summary>
        /// Scrolls once, then starts the repeat timer with a first delay of 500 ms.
        /// </summary>
        private void ScrollAndActivateTimer(ScrollAction scrollAction)
        {
            this.Scroll(scrollAction);
            _timerAction = scrollAction;
            _timer.Interval = 500;
            _timer.Start();
        }
        /// <summary>
        /// The first tick drops the interval to 100 ms, so the stored action then repeats every 100
        /// ms.
        /// </summary>
        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Interval = 100;
            this.Scroll(_timerAction);
        }

        /// <summary>
        /// Goes through SetValue, so a Minimum above 0 is applied instead of 0.
        /// </summary>
        public void ScrollHome()
        {
            Value = 0;
        }

        public void ScrollEnd()
        {
            Value = Maximum;
        }
    }
}
