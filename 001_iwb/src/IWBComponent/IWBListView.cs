/*
 * Thumbnail list view that is scrolled through an outside scroll bar (ICustomScrollbar) instead
 * of its own. The scroll bar counts rows of icons: Maximum is the last row that can be at the
 * top, LargeChange the number of rows shown whole, and Value the first row shown whole. Moving
 * the scroll bar scrolls that row to the top; whenever the list paints, the scroll bar is brought
 * back in step with it, so scrolling by the wheel, the keys or EnsureVisible moves the thumb too.
 * Once ImageListSelected is set the items are drawn here, the selected one with its picture from
 * ImageListSelected and the others from LargeImageList.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace iwb.IWBComponent
{
    public class IWBListView : ListView
    {
        private ICustomScrollbar _scrollbar;
        public ICustomScrollbar Scrollbar
        {
            get
            {
                return this._scrollbar;
            }

            set
            {
                this._scrollbar = value;
                if (this._scrollbar != null)
                {
                    this._scrollbar.ValueChanged += Scrollbar_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Pictures for the selected item, at the same indices as LargeImageList. Setting it turns
        /// OwnerDraw on: the hosts' designer code sets OwnerDraw after the constructor, and they
        /// set this list afterwards.
        /// </summary>
        private ImageList _imageListSelected;
        public ImageList ImageListSelected
        {
            get
            {
                return this._imageListSelected;
            }

            set
            {
                this._imageListSelected = value;
                this.OwnerDraw = true;
            }
        }

        /// <summary>
        /// Space between icons, as LVM_SETICONSPACING sets it on a Win32 list view. Mono's list
        /// view lays its icons out with the fixed spacing of its theme and has no way to change it,
        /// so the values are only kept.
        /// </summary>
        private Size _iconSpacing;

        /// <summary>
        /// Set while the scroll bar is brought in step with the list, so its ValueChanged does not
        /// scroll the list again.
        /// </summary>
        private bool _updatingScrollbar = false;

        public IWBListView()
            : base()
        {
            // Mono's list view puts its own scroll bars inside the list, over the icons. They are
            // shrunk to nothing rather than hidden, because Mono sets their range, which
            // EnsureVisible scrolls with, only while they are visible. Mono sets only their length
            // again, so they stay without thickness. A Win32 list view has no such fields.
            foreach (string name in new string[] { "v_scroll", "h_scroll" })
            {
                FieldInfo scrollBar = typeof(ListView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (scrollBar != null)
                {
                    ((Control)scrollBar.GetValue(this)).Size = Size.Empty;
                }
            }
        }

        public void SetIconSpacing(int horizontal, int vertical)
        {
            this._iconSpacing = new Size(horizontal, vertical);
        }

        /// <summary>
        /// Number of icons in a row: the items that share the first item's top.
        /// </summary>
        private int GetColumns()
        {
            int columns = 1;
            while (columns < this.Items.Count && this.Items[columns].Bounds.Top == this.Items[0].Bounds.Top)
            {
                columns++;
            }
            return columns;
        }

        private void Scrollbar_ValueChanged(ICustomScrollbar sender, int newValue)
        {
            if (_updatingScrollbar || this.Items.Count == 0)
            {
                return;
            }

            int index = Math.Min(newValue * GetColumns(), this.Items.Count - 1);
            // EnsureVisible brings an item in at the top only when it lies above the view, so to
            // scroll down the list first goes to its end and then back up to the row.
            if (this.Items[index].Bounds.Top > 0)
            {
                this.Items[this.Items.Count - 1].EnsureVisible();
            }
            this.Items[index].EnsureVisible();
        }

        /// <summary>
        /// Reads the rows from the items' bounds, which move up by the scrolled distance. Example:
        /// 10 items in one column, 149 pixels from row to row, 127-pixel items and a 509-pixel view
        /// show 3 rows whole, so Maximum is 7; scrolled down by 300 pixels, Value is 3.
        /// </summary>
        private void UpdateScrollbar()
        {
            if (_scrollbar == null || this.Items.Count == 0)
            {
                return;
            }

            Rectangle first = this.Items[0].Bounds;
            int columns = GetColumns();
            int rowHeight = first.Height;
            if (this.Items.Count > columns)
            {
                rowHeight = this.Items[columns].Bounds.Top - first.Top;
            }
            int rows = (this.Items.Count + columns - 1) / columns;
            // The spacing under the last row shown need not fit.
            int visibleRows = Math.Max(1, (this.ClientSize.Height + rowHeight - first.Height) / rowHeight);
            int maximum = Math.Max(0, rows - visibleRows);
            int topRow = Math.Min(maximum, (rowHeight - 1 - first.Top) / rowHeight);

            if (_scrollbar.Maximum != maximum || _scrollbar.LargeChange != visibleRows || _scrollbar.Value != topRow)
            {
                _updatingScrollbar = true;
                _scrollbar.Maximum = maximum;
                _scrollbar.LargeChange = visibleRows;
                // Set last, so the thumb is placed with the new Maximum.
                _scrollbar.Value = topRow;
                _updatingScrollbar = false;
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // An item without a picture in ImageListSelected keeps its plain one.
            ImageList imageList = this.LargeImageList;
            if (e.Item.Selected && _imageListSelected != null && e.Item.ImageIndex < _imageListSelected.Images.Count)
            {
                imageList = _imageListSelected;
            }
            imageList.Draw(e.Graphics, e.Item.GetBounds(ItemBoundsPortion.Icon).Location, e.Item.ImageIndex);

            UpdateScrollbar();
            base.OnDrawItem(e);
        }
    }
}
