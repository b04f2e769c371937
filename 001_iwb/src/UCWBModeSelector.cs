/*
 * Thumbnail list for picking a board page: ShowDialog rebuilds a 110x110 image per board and shows
 * the panel, and a selection passes that item's IWBBackground to the selector delegate. Thumbnails
 * are drawn on one shared bitmap and its Graphics, both made in the constructor at the image list
 * size. Each result is therefore cloned before the next board redraws it. The current board's
 * thumbnail gets a gray frame, and boards without a thumbnail get a plain white image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using iwb.IWBComponent;

namespace iwb
{
    public partial class UCWBModeSelector : IWBUserControl
    {
        /// <summary>
        /// Scratch surface reused for every thumbnail; it depends on imageList, so it is made after
        /// InitializeComponent.
        /// </summary>
        private Bitmap bitmap;
        private Graphics g;
        private Font fontBoardString = new Font("Arial", 10);


        public UCWBModeSelector()
        {
            InitializeComponent();
            BackgroundLayout = IWBComponent.BkgndLayout.BOTTOM;

            this.iwbListView.Scrollable = true;
            this.iwbListView.Scrollbar = iwbScrollBar;
            this.iwbScrollBar.BrushPageButton = new SolidBrush(Color.FromArgb(204, 204, 204));
            this.iwbListView.SetIconSpacing(15, 2);
            this.iwbListView.ImageListSelected = this.imageListSelected;

            this.bitmap = new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height);
            this.g = Graphics.FromImage(bitmap);

            this.Hide();
        }

        /// <summary>
        /// Receives the selected IWBBackground; it must be set before any selection is made.
        /// </summary>
        public Delegate selector;
        public void ShowDialog(List<IWBBackground> wbThumbnail, IWBBackground currentBkgnd)
        {
            this.iwbListView.BeginUpdate();
            // Items and both image lists are emptied, so that ImageIndex i matches board i when
            // they are rebuilt in the loop.
            this.iwbListView.Clear();
            this.iwbListView.Items.Clear();
            this.imageList.Images.Clear();
            this.imageListSelected.Images.Clear();

            for (int i = 0; i < wbThumbnail.Count; i++)
            {
                ListViewItem listItem = new ListViewItem();
                listItem.ImageIndex = i;
                listItem.Tag = wbThumbnail[i];
                if (wbThumbnail[i].Thumbnail == null)
                {
                    this.imageList.Images.Add(Properties.Resources.bkgnd_white);
                    this.imageListSelected.Images.Add(Properties.Resources.bkgnd_white);
                }
                else
                {
                    Bitmap bmpThumb = GetThumb_EX(wbThumbnail[i].Thumbnail, i);
                    Bitmap bmpThumbSelected = GetThumb_EX_SELECTED(bmpThumb);
                    // Boards are matched by BkgndNum, so the framed image replaces the plain one
                    // only for the current board.
                    if (currentBkgnd.BkgndNum == wbThumbnail[i].BkgndNum)
                    {
                        this.imageList.Images.Add(bmpThumbSelected);
                        bmpThumb.Dispose();
                    }
                    else
                    {
                        this.imageList.Images.Add(bmpThumb);
                    }
                    this.imageListSelected.Images.Add(bmpThumbSelected);
                }

                this.iwbListView.Items.Add(listItem);
            }

            // The scroll bar only appears when more than four thumbnails are listed.
            this.iwbScrollBar.Visible = this.iwbListView.Items.Count > 4;

            this.iwbListView.EndUpdate();

            Show();
        }

        private void listViewSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
	        // The count check covers the event firing while the selection is being cleared, when
	        // SelectedItems is empty.
	        if(this.iwbListView.SelectedItems.Count > 0 && this.iwbListView.SelectedItems[0].Selected)
	        {
		        this.selector.DynamicInvoke(this.iwbListView.SelectedItems[0].Tag as IWBBackground);
            }
	        return;
        }

        private void listViewSelector_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void GetThumb(Image sourceImg, int index, out Bitmap bmpThumb, out Bitmap bmpThumbSelected)
        {
            this.g.Clear(Color.Transparent);

            Image imgThumb = sourceImg.GetThumbnailImage(this.imageList.ImageSize.Width, this.imageList.ImageSize.Height, null, IntPtr.Zero);
            Rectangle destRect = new Rectangle(0, 0, this.imageList.ImageSize.Width, this.imageList.ImageSize.Height);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WhiteBoard));
            string strBoard = resources.GetString("labelBoard.Text") + " " + (index + 1).ToString();
            SizeF sizeActual = g.MeasureString(strBoard, fontBoardString);

            if (sourceImg.Size.Width > this.imageList.ImageSize.Width || sourceImg.Size.Height > this.imageList.ImageSize.Height)
            {
                destRect.Height = this.imageList.ImageSize.Width * sourceImg.Height / sourceImg.Width;
            }

                destRect = new Rectangle((this.imageList.ImageSize.Width - destRect.Width) / 2, 0, destRect.Width, destRect.Height);

            g.DrawImage(imgThumb, destRect);
            g.DrawString(strBoard, fontBoardString, new SolidBrush(Color.Gray), new PointF((destRect.Width - sizeActual.Width) / 2, destRect.Height + 2));
            bmpThumb = (Bitmap)this.bitmap.Clone();

            Rectangle borderRect = new Rectangle(new Point(0, 0), this.imageList.ImageSize);
            borderRect.Width = borderRect.Width - 2;
            borderRect.Height = borderRect.Height - 5;

            g.DrawRectangle(new Pen(Color.Gray, 3), borderRect);
            bmpThumbSelected = (Bitmap)this.bitmap.Clone();
        }


        /// <summary>
        /// Works in two stages. The whole source is first stretched onto a 110x110 bitmap. That
        /// bitmap is then drawn into destRect on the shared bitmap, which restores the aspect
        /// ratio, and the board label is centered below it.
        /// </summary>
        private Bitmap GetThumb_EX(Bitmap sourceImg, int index)
        {
            // Clearing first stops the previous board's picture from showing through transparent
            // areas.
            g.Clear(Color.Transparent);
            Bitmap bmpGetThumb = new Bitmap(this.imageList.ImageSize.Width, this.imageList.ImageSize.Height);
            using (var gr = Graphics.FromImage(bmpGetThumb))
            {
                GraphicsUnit unit = GraphicsUnit.Point;
                gr.DrawImage(sourceImg,
                    bmpGetThumb.GetBounds(ref unit),
                    sourceImg.GetBounds(ref unit),
                    GraphicsUnit.Pixel);
                gr.Flush();
            }

            Rectangle destRect = new Rectangle(0, 0, this.imageList.ImageSize.Width, this.imageList.ImageSize.Height);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WhiteBoard));
            string strBoard = resources.GetString("labelBoard.Text") + " " + (index + 1).ToString();
            SizeF sizeActual = g.MeasureString(strBoard, fontBoardString);

            // Large sources keep full width and take their height from the aspect ratio: 1920x1080
            // gives 110 * 1080 / 1920 = 61 by integer division, so the picture fills 110x61 at x 0
            // and the label starts at y 63. A tall source takes the height left above the label
            // and its width from the aspect ratio. Smaller sources keep the full 110x110 rectangle.
            if (sourceImg.Size.Width > this.imageList.ImageSize.Width || sourceImg.Size.Height > this.imageList.ImageSize.Height)
            {
                destRect.Height = this.imageList.ImageSize.Width * sourceImg.Height / sourceImg.Width;
                int maxHeight = this.imageList.ImageSize.Height - (int)sizeActual.Height - 2;
                if (destRect.Height > maxHeight)
                {
                    destRect.Height = maxHeight;
                    destRect.Width = maxHeight * sourceImg.Width / sourceImg.Height;
                }
            }

                destRect = new Rectangle((this.imageList.ImageSize.Width - destRect.Width) / 2, 0, destRect.Width, destRect.Height);

            g.DrawImage(bmpGetThumb, destRect);
            g.DrawString(strBoard, fontBoardString, Brushes.Gray, new PointF(destRect.X + (destRect.Width - sizeActual.Width) / 2, destRect.Height + 2));

            bmpGetThumb.Dispose();

            // A clone is returned because the shared bitmap is cleared and redrawn for the next
            // board.
            return (Bitmap)this.bitmap.Clone();
        }

        private Bitmap GetThumb_EX_SELECTED(Bitmap bmpThumb)
        {
            // Works on a copy so the plain thumbnail passed in stays unframed.
            Bitmap bmpThumbSelected = (Bitmap)bmpThumb.Clone();
            using (Graphics g = Graphics.FromImage(bmpThumbSelected))
            {
                Rectangle borderRect = new Rectangle(new Point(0, 0), bmpThumbSelected.Size);
                // Shrinks the frame to 108x105 for a 110x110 thumbnail, keeping its right and
                // bottom edges inside the image.
                borderRect.Width = borderRect.Width - 2;
                borderRect.Height = borderRect.Height - 5;

                using (Pen penBorder = new Pen(Color.Gray, 3))
                    g.DrawRectangle(penBorder, borderRect);
            }
            return bmpThumbSelected;
        }
    }
}
