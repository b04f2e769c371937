/*
 * Runs a hidden photo panel that lists the subfolders of a root folder and loads the pictures of
 * the chosen one. It previews the selected picture and passes its path to a host-supplied callback
 * for the whiteboard or the desktop. ShowDialog refreshes the folder list, reloads only when the
 * folder's write time has changed, and then shows the panel. LoadImages starts a background thread
 * that only lists the files. Each path goes back to the UI thread through BeginInvoke, and
 * AddItem_single decodes it, builds the thumbnails and adds the item. The two image lists and the
 * item indices must stay in step, so every reload clears all three together.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

using System.Drawing;
using System.Globalization;
using System.IO;
using iwb.IWBComponent;
using System.ComponentModel;
using System.Resources;

namespace iwb {
    public class UCPhotoViewer : IWBComponent.IWBUserControl {
        /// <summary>
        /// Host callback that the import menu items call with (file path, BACKGROUND_MODE). It must
        /// be assigned before either menu item is used.
        /// </summary>
        public Delegate pvBtnClick;
        /// <summary>
        /// Background thread that lists files. It is aborted and joined before any reload or when
        /// the panel hides.
        /// </summary>
        private Thread myThread;
        /// <summary>
        /// Scratch canvas the size of one thumbnail. GetThumb reuses it through g for every picture
        /// and clones the results.
        /// </summary>
        private Bitmap bitmap;
        private Graphics g;
        public delegate void AddItemDelegate_single(String file_path, int index, int load);
        /// <summary>
        /// Bound to AddItem_single so ReadImage can marshal each file onto the UI thread.
        /// </summary>
        public AddItemDelegate_single listviewPhotoAddItem_single;
        private delegate void UpdateListViewPhotoDelegate();

        /// <summary>
        /// Canvas for the empty-folder message, sized to the preview box when the control is built.
        /// </summary>
        private Bitmap bmpEmpty;

        private IContainer components;
        private PictureBox pbViewBox;
        private IWBButton btnUp;
        private IWBButton btnDown;
        private IWBButton btnImport;
        private ImageList imageList;
        private ImageList imageListSelected;
        private IWBListView listviewPhoto;
        private IWBScrollBar iwbScrollBar;
        private TextBox textBox;
        private IWBButton btnHide;
        private IWBComboBox cbSelectDir;
        private Panel panelScrollbar;

        string _strRootDir = string.Empty;
        /// <summary>
        /// Write time of the folder at the last successful load. The default value never matches a
        /// real timestamp, so the first ShowDialog always loads.
        /// </summary>
        DateTime _originalDirDT = new DateTime();
        /// <summary>
        /// One or more search patterns separated by '|'. GetFiles splits them, because
        /// Directory.GetFiles accepts one pattern at a time.
        /// </summary>
        string _strFileExtension = "*.jpg|*.png";
        string _strDirName = string.Empty;
        /// <summary>
        /// Folder that ReadImage lists on the background thread. It is set before the thread
        /// starts.
        /// </summary>
        string _strLoadPath = string.Empty;
        /// <summary>
        /// Counts the loads started. An add that a stopped load had already posted carries an
        /// older count and is dropped.
        /// </summary>
        int _loadCount;
        public string RootDir {
            set { _strRootDir = value; }
        }

        /// <summary>
        /// GetString calls read the current UI culture, so ShowDialog can switch the menu language
        /// at run time.
        /// </summary>
        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPhotoViewer));

        public UCPhotoViewer(string rootDir) {
            InitializeComponent();
            this.BackgroundLayout = BkgndLayout.BOTTOM;

            listviewPhoto.Scrollable = true;
            listviewPhoto.Scrollbar = iwbScrollBar;
            //set iwbscrollbar color
            iwbScrollBar.BrushPageButton = new SolidBrush(Color.FromArgb(204, 204, 204));

            // The panel stays hidden until ShowDialog is called.
            this.Hide();
            _strRootDir = rootDir;
            this.listviewPhoto.SetIconSpacing(25, 3);
            this.listviewPhoto.ImageListSelected = this.imageListSelected;

            this.bitmap = new Bitmap(this.imageList.ImageSize.Width, this.imageList.ImageSize.Height);
            this.g = Graphics.FromImage(this.bitmap);

            // The context menu's text is read here and read again in each ShowDialog, after the
            // culture has changed.
            this.listviewPhotoAddItem_single = new AddItemDelegate_single(this.AddItem_single);

            ContextMenu cm = new ContextMenu();
            cm.MenuItems.Add(resources.GetString("str_import_whiteboard"), new EventHandler(miImport2WhiteBorad_Click));
            cm.MenuItems.Add(resources.GetString("str_import_desktop"), new EventHandler(miImpot2Desktop_Click));
            this.btnImport.ContextMenu = cm;

            bmpEmpty = new Bitmap(this.pbViewBox.Width, this.pbViewBox.Height);
        }

        public void ShowDialog(bool isLeft, CultureInfo cultureInfo) {
            // Setting the combo box selection in ListDirectories can raise
            // cbSelectDir_SelectedIndexChanged, which already starts a load. The write-time check
            // below may stop it and load again.
            ListDirectories();
            this.pbViewBox.Image = null;

            if (_strDirName == string.Empty)
                _strDirName = Properties.Resources.str_default_dir_name;


            // Reloads only when the folder has changed since the last successful load. An empty
            // folder makes LoadImages return false and leaves the timestamp unchanged, so that
            // folder is checked again on every show.
            if (false==_originalDirDT.Equals(Directory.GetLastWriteTime(_strRootDir + @"\" + _strDirName))){
                StopLoadImages();
                if (LoadImages()) {
                    _originalDirDT = Directory.GetLastWriteTime(_strRootDir + @"\" + _strDirName);
                }
            }
            // When the panel opens to the left of the toolbar, its background is laid out to the
            // right and the hide arrow points left, as LocationChanged does for the right half.
            if (isLeft) {
                BackgroundLayout = BkgndLayout.RIGHT;
                btnHide.Image = Properties.Resources.btn_arrowLeft;

            } else {
                BackgroundLayout = BkgndLayout.LEFT;
                btnHide.Image = Properties.Resources.btn_arrowRight;
            }

            // Changes the culture of the calling UI thread, and the change lasts after this call.
            // The menu text is then read again in that culture.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            btnImport.ContextMenu.MenuItems[0].Text = resources.GetString("str_import_whiteboard");
            btnImport.ContextMenu.MenuItems[1].Text = resources.GetString("str_import_desktop");
			

            this.Show();
        }

        private void btnLeft_Click(object sender, EventArgs e) {
            ListViewItem item = null;
            if (listviewPhoto.SelectedItems.Count > 0) {
                // ImageIndex is the file's position in ReadImage's list, and items are added in
                // that order, so it doubles as the item's position in the list view.
                int index = this.listviewPhoto.SelectedItems[0].ImageIndex;
                // At the first item the selection stays put. With nothing selected, the first item
                // is chosen.
                if (index > 0)
                    item = listviewPhoto.Items[index - 1];
                else
                    item = listviewPhoto.SelectedItems[0];
            } else if (listviewPhoto.Items.Count > 0)
                item = listviewPhoto.Items[0];
            if (item != null) {
                item.Selected = true;
                item.Focused = true;
                item.EnsureVisible();
            }
        }

        private void btnRight_Click(object sender, EventArgs e) {
            ListViewItem item = null;
            if (listviewPhoto.SelectedItems.Count > 0) {
                int index = this.listviewPhoto.SelectedItems[0].ImageIndex;
                // At the last item the selection stays put, just as stepping back stays at the
                // first.
                if (index + 1 < this.listviewPhoto.Items.Count)
                    item = listviewPhoto.Items[index + 1];
                else
                    item = listviewPhoto.SelectedItems[0];
            } else if (listviewPhoto.Items.Count > 0)
                item = listviewPhoto.Items[0];
            if (item != null) {
                item.Selected = true;
                item.Focused = true;
                item.EnsureVisible();
            }
        }

        private void btnImport_Click(object sender, EventArgs e) {
            if (listviewPhoto.SelectedItems.Count > 0) {
                // The menu offset relative to the button comes from resources. int.Parse throws if
                // the entry is missing or is not a number.
                int x = int.Parse(resources.GetString("context_locationX"));
                int y = int.Parse(resources.GetString("context_locationY"));

                this.btnImport.ContextMenu.Show(this.btnImport, new System.Drawing.Point(x, y));
            }
        }

        void miImport2WhiteBorad_Click(object sender, EventArgs e) {

            if (listviewPhoto.SelectedItems.Count > 0) {
                // The item Tag holds the full path that AddItem_single stored.
                string strPath = listviewPhoto.SelectedItems[0].Tag as string;
                if (File.Exists(strPath)) {
                    object[] args = new object[2];
                    args[0] = strPath;
                    args[1] = BACKGROUND_MODE.WHITEBOARD;

                    // DynamicInvoke needs pvBtnClick to take exactly these two arguments in this
                    // order.
                    this.pvBtnClick.DynamicInvoke(args);

                    this.Hide();
                } else {
                    MessageBox.Show(new FileInfo(strPath).Name + resources.GetString("str_file_not_exist"));
                }
            }
        }

        void miImpot2Desktop_Click(object sender, EventArgs e) {

            if (listviewPhoto.SelectedItems.Count > 0) {
                string strPath = listviewPhoto.SelectedItems[0].Tag as string;
                if (File.Exists(strPath)) {
                    object[] args = new object[2];
                    args[0] = strPath;
                    args[1] = BACKGROUND_MODE.DESKTOP;

                    // Same callback as for the whiteboard; only the mode argument differs.
                    this.pvBtnClick.DynamicInvoke(args);

                    this.Hide();
                } else {
                    MessageBox.Show(new FileInfo(strPath).Name + resources.GetString("str_file_not_exist"));
                }
            }

        }

        private void btnChangeDir_Click(object sender, EventArgs e) {
            FolderBrowserDialog localFolderBrowserDialog = new FolderBrowserDialog();
            localFolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyPictures;
            if (localFolderBrowserDialog.ShowDialog() == DialogResult.OK) {
                StopLoadImages();
                Console.WriteLine("loadImage from btnChangeDir_Click");
                // Loads the chosen folder directly. _strDirName and the write-time cache stay
                // unchanged.
                LoadImages(localFolderBrowserDialog.SelectedPath);
            }
        }

        private void btnDefault_Click(object sender, EventArgs e) {
            listviewPhoto.Items.Clear();
        }

        private void btnHide_Click(object sender, EventArgs e) {
            this.Hide();
        }

        private void UCPhotoViewer_LocationChanged(object sender, EventArgs e) {
            // Picks the layout from which half of the primary screen the panel starts in. For
            // example, on a screen 1920 wide, X = 500 is below 960 and gives the LEFT layout with
            // a right-pointing arrow.
            if (this.Location.X < (Screen.PrimaryScreen.Bounds.Width / 2)) {
                this.BackgroundLayout = BkgndLayout.LEFT;
                btnHide.Image = Properties.Resources.btn_arrowRight;
            } else {
                this.BackgroundLayout = BkgndLayout.RIGHT;
                btnHide.Image = Properties.Resources.btn_arrowLeft;
            }

        }


        private void listviewPhoto_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.listviewPhoto.SelectedItems.Count > 0) {

                try {
                    string path = this.listviewPhoto.SelectedItems[0].Tag as string;
                    // Any failure here, whether loading the file or reading its name, shows the
                    // white fallback image and an empty name.
                    this.pbViewBox.Image = ImageFromFile.LoadImageNoLock(path);
                    FileInfo fi = new FileInfo(path);
                    string strName = fi.Name;
                    // Long names keep their first 10 characters and the extension. For example,
                    // "holiday_photo_from_the_beach_2.jpg" (34 characters) becomes "holiday_ph" +
                    // "...." + ".jpg", which is "holiday_ph.....jpg".
                    if (strName.Length > 25) {
                        strName = strName.Substring(0, 10) + "...." + fi.Extension;
                    }
                    textBox.Text = strName;
                } catch {
                    this.pbViewBox.Image = Properties.Resources.bkgnd_white;
                    textBox.Text = string.Empty;
                }
            }
        }

        private void UCPhotoViewer_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible)
                return;
            // Hiding the panel stops listing files in the background.
            StopLoadImages();
        }

        private void cbSelectDir_SelectedIndexChanged(object sender, EventArgs e) {
            _strDirName = cbSelectDir.SelectedItem.ToString();
            LoadImages();
        }


        /// <summary>
        /// LoadImages method for global use 
        /// </summary>
        bool LoadImages() {
            Console.WriteLine("444");
            // Builds the path from the root folder and the selected subfolder name.
            return LoadImages(_strRootDir + @"\" + _strDirName);
        }

        bool LoadImages(string path) {
            Console.WriteLine("LoadImages123");
            // Directory.GetFiles throws if the folder does not exist. Nothing here catches that,
            // so the exception reaches the caller.
            string[] filePathes = this.GetFiles(path, _strFileExtension, SearchOption.TopDirectoryOnly);
            if (filePathes.Length == 0) {
                pbViewBox.Image = null;
                textBox.Text = string.Empty; ;
                using (Graphics gra = Graphics.FromImage(bmpEmpty)) {
                    gra.Clear(this.BackColor);
                    string strEmptyText = resources.GetString("str_img_EmptyFolder");
                    FontFamily family = new FontFamily("Arial");
                    Font fnt = new Font(family, 12);
                    SizeF size = gra.MeasureString(strEmptyText, fnt);
                    // Centers the message in the preview box. For example, a 300x200 box with text
                    // measuring 120x18 draws at (90, 91).
                    PointF point = new PointF((pbViewBox.Width - size.Width) / 2, (pbViewBox.Height - size.Height) / 2);
                    gra.DrawString(strEmptyText, fnt, Brushes.White, point);
                    fnt.Dispose();
                    family.Dispose();
                }
                pbViewBox.Image = bmpEmpty;
                pbViewBox.SizeMode = PictureBoxSizeMode.CenterImage;
                return false;
            }
            pbViewBox.SizeMode = PictureBoxSizeMode.Zoom;

            // Stops the previous lister before the lists are cleared. Otherwise its file indices
            // would land in the new lists.
            if (this.myThread != null && this.myThread.IsAlive) {
                this.myThread.Abort();
                this.myThread.Join();
            }

            // Clears the items and both image lists together, so image indices start again at 0
            // and match the i that ReadImage passes.
            this.listviewPhoto.Items.Clear();
            this.imageList.Images.Clear();
            this.imageListSelected.Images.Clear();
            _strLoadPath = path;
            _loadCount++;
            this.myThread = new Thread(new ThreadStart(this.ReadImage));
            this.myThread.Start();
            return true;

        }

        private void ReadImage() {
            int load = _loadCount;
            try {
                // Lists the folder again rather than reusing LoadImages' result, so this list can
                // differ if the folder changed in between.
                string[] filePathes = this.GetFiles(_strLoadPath, _strFileExtension, SearchOption.TopDirectoryOnly);
                for (int i = 0; i < filePathes.Length; i++) {
                    try {
                        Console.WriteLine("ReadImage " + filePathes[i]);
                        // Only the path, its index and the load count cross threads. Decoding and thumbnail
                        // drawing happen on the UI thread inside AddItem_single.
                        if (this.InvokeRequired == true)
                            BeginInvoke(this.listviewPhotoAddItem_single, filePathes[i], i, load);
                        else
                            listviewPhotoAddItem_single(filePathes[i], i, load);
                    } catch (Exception ex) { Console.WriteLine(ex.ToString()); }

                }
            } catch (Exception) {
            }
        }

        private void UpdateListViewPhoto() {
            listviewPhoto.Refresh();
        }

        public void AddItem_single(String file_path, int index, int load) {
            if (load != _loadCount)
                return;
            // Decodes the full picture only to build its thumbnails. It is disposed once they are
            // cloned. A file that does not decode gets a white thumbnail, as its preview does.
            Image img1;
            try {
                img1 = new Bitmap(file_path);
            } catch {
                img1 = Properties.Resources.bkgnd_white;
            }

            Image thumb;
            Image thumbSelect;

            this.GetThumb(img1, out thumb, out thumbSelect);

            // Both images are added before the item, so ImageIndex = index refers to images that
            // already exist in each list.
            this.imageList.Images.Add(thumb);
            this.imageListSelected.Images.Add(thumbSelect);



            ListViewItem item = new ListViewItem();
            item.ImageIndex = index;
            item.Tag = file_path;

            img1.Dispose();


            this.listviewPhoto.Items.Add(item);

     
            // The custom scroll panel appears only when there are more than 3 items.
            if (listviewPhoto.Items.Count > 3) {
                this.panelScrollbar.Visible = true;
                this.panelScrollbar.Refresh();
            } else {
                this.panelScrollbar.Visible = false;
            }
            if (this.listviewPhoto.Items.Count > 0) {
                // Keeps the first picture selected, so the preview shows it as soon as it loads.
                this.listviewPhoto.Items[0].Selected = true;
            }
        }

        private void StopLoadImages() {
            if (myThread != null) {
                if (myThread.IsAlive) {
                    // Abort ends the listing loop. Join waits for the thread to finish before the
                    // caller clears the lists.
                    myThread.Abort();
                    myThread.Join();
                }
                myThread = null;
            }
        }

        private void GetThumb(Image sourceImg, out Image img, out Image imgSelected) {
            // The shared canvas must be cleared because it still holds the previous picture and
            // its border.
            this.g.Clear(Color.Transparent);

            Image _thumb = sourceImg.GetThumbnailImage(this.imageList.ImageSize.Width, this.imageList.ImageSize.Height, null, IntPtr.Zero);
            int width = this.imageList.ImageSize.Width;
            int height = this.imageList.ImageSize.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            // A picture no larger than the thumbnail in both dimensions is stretched to fill the
            // whole cell. Larger pictures keep their aspect ratio.
            if (sourceImg.Size.Width <= this.imageList.ImageSize.Width && sourceImg.Size.Height <= this.imageList.ImageSize.Height)
                ;
            else {
                // For example, with a 100x75 cell, a 400x200 picture is wider than tall, so height
                // = 100*200/400 = 50 and width stays 100. The rectangle below is then (0, 12, 100,
                // 50).
                if (sourceImg.Size.Width * this.imageList.ImageSize.Height > sourceImg.Size.Height * this.imageList.ImageSize.Width)
                    height = this.imageList.ImageSize.Width * sourceImg.Height / sourceImg.Width;
                else
                    width = this.imageList.ImageSize.Height * sourceImg.Width / sourceImg.Height;
            }
            rect = new Rectangle((this.imageList.ImageSize.Width - width) / 2, (this.imageList.ImageSize.Height - height) / 2, width, height);
            this.g.DrawImage(_thumb, rect);
            _thumb.Dispose();
            // The plain thumbnail is cloned before the border is drawn. Drawing the border first
            // would put it on both images.
            img = this.bitmap.Clone() as Image;

            Rectangle selectedRect = new Rectangle(new Point(0, 0), this.imageList.ImageSize);
            selectedRect.Width -= 2;
            selectedRect.Height -= 3;
            // The selected version is the same canvas with a 3-pixel white frame drawn over it.
            using (Pen penSelected = new Pen(Color.White, 3))
                this.g.DrawRectangle(penSelected, selectedRect);
            imgSelected = this.bitmap.Clone() as Image;

            GC.Collect();
        }

        private string[] GetFiles(string folderPath, string filter, SearchOption searchOption) {
            ArrayList fileList = new ArrayList();
            string[] patterns = filter.Split('|');
            for (int i = 0; i < patterns.Length; i++)
                fileList.AddRange(
                    Directory.GetFiles(folderPath, patterns[i], searchOption));
            // Results are returned in pattern order, for example all .jpg files and then all .png
            // files, not sorted together.
            return (string[])fileList.ToArray(typeof(string));
        }

        private void ListDirectories() {

            string[] dirs = Directory.GetDirectories(_strRootDir);

            cbSelectDir.Items.Clear();
            for (int i = 0; i < dirs.Length; i++) {
                // Removes the root and the separator. For example, root "C:\Pics" and
                // "C:\Pics\Trips" give "Trips".
                string strDirName = dirs[i].Substring(_strRootDir.Length + 1);
                cbSelectDir.Items.Add(strDirName);
                if (string.Compare(_strDirName, strDirName) == 0)
                    cbSelectDir.SelectedIndex = i;
            }
            // With no saved folder name, the first subfolder is chosen. This also triggers a load
            // through the selection event.
            if (_strDirName == string.Empty && cbSelectDir.Items.Count > 0)
                cbSelectDir.SelectedIndex = 0;
        }

        private void UCPhotoViewer_Paint(object sender, PaintEventArgs e) {
            int y = btnHide.Location.Y - 2;
            // Draws a vertical divider 5 pixels right of the preview and a horizontal one 2 pixels
            // above the hide button.
            int x = pbViewBox.Location.X + pbViewBox.Width + 5;
            Pen pn = new Pen(Color.FromArgb(204, 204, 204), 1);
            e.Graphics.DrawLine(pn, new System.Drawing.Point(x, 0), new System.Drawing.Point(x, 271));
            e.Graphics.DrawLine(pn, new System.Drawing.Point(0, y), new System.Drawing.Point(Width, y));
            pn.Dispose();
            GC.Collect();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their layout from resources and wires the events.
        /// The up button steps to the previous picture and the down button to the next.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager res = new ComponentResourceManager(typeof(UCPhotoViewer));
            this.imageList = new ImageList(this.components);
            this.imageListSelected = new ImageList(this.components);
            this.textBox = new TextBox();
            this.listviewPhoto = new IWBListView();
            this.iwbScrollBar = new IWBScrollBar();
            this.btnHide = new IWBButton();
            this.panelScrollbar = new Panel();
            this.btnUp = new IWBButton();
            this.btnDown = new IWBButton();
            this.btnImport = new IWBButton();
            this.pbViewBox = new PictureBox();
            this.cbSelectDir = new IWBComboBox();
            this.panelScrollbar.SuspendLayout();
            ((ISupportInitialize)(this.pbViewBox)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            res.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // imageListSelected
            // 
            this.imageListSelected.ColorDepth = ColorDepth.Depth32Bit;
            res.ApplyResources(this.imageListSelected, "imageListSelected");
            this.imageListSelected.TransparentColor = Color.Transparent;
            // 
            // textBox
            // 
            this.textBox.BackColor = Color.FromArgb(51, 51, 51);
            this.textBox.BorderStyle = BorderStyle.None;
            res.ApplyResources(this.textBox, "textBox");
            this.textBox.ForeColor = Color.White;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            // 
            // listviewPhoto
            // 
            this.listviewPhoto.BackColor = Color.FromArgb(51, 51, 51);
            this.listviewPhoto.BorderStyle = BorderStyle.None;
            this.listviewPhoto.LargeImageList = this.imageList;
            res.ApplyResources(this.listviewPhoto, "listviewPhoto");
            this.listviewPhoto.MultiSelect = false;
            this.listviewPhoto.Name = "listviewPhoto";
            this.listviewPhoto.Scrollbar = null;
            this.listviewPhoto.UseCompatibleStateImageBehavior = false;
            this.listviewPhoto.SelectedIndexChanged += new EventHandler(this.listviewPhoto_SelectedIndexChanged);
            // 
            // iwbScrollBar
            // 
            this.iwbScrollBar.BackColor = Color.FromArgb(51, 51, 51);
            this.iwbScrollBar.ImgThumb = Properties.Resources.scrollThumb;
            this.iwbScrollBar.LargeChange = 10;
            res.ApplyResources(this.iwbScrollBar, "iwbScrollBar");
            this.iwbScrollBar.Maximum = 99;
            this.iwbScrollBar.Minimum = 0;
            this.iwbScrollBar.Name = "iwbScrollBar";
            this.iwbScrollBar.Orientation = Orientation.Vertical;
            this.iwbScrollBar.SmallChange = 1;
            this.iwbScrollBar.Value = 0;
            // 
            // btnHide
            // 
            this.btnHide.BackColor = Color.FromArgb(51, 51, 51);
            this.btnHide.BorderColor = Color.Black;
            this.btnHide.BorderRadius = 8;
            this.btnHide.BorderWidth = 1;
            this.btnHide.FlatAppearance.BorderSize = 0;
            res.ApplyResources(this.btnHide, "btnHide");
            this.btnHide.Image = Properties.Resources.btn_arrowLeft;
            this.btnHide.Name = "btnHide";
            this.btnHide.TabStop = false;
            this.btnHide.UseVisualStyleBackColor = false;
            this.btnHide.Click += new EventHandler(this.btnHide_Click);
            // 
            // panelScrollbar
            // 
            this.panelScrollbar.Controls.Add(this.iwbScrollBar);
            this.panelScrollbar.Controls.Add(this.btnUp);
            this.panelScrollbar.Controls.Add(this.btnDown);
            res.ApplyResources(this.panelScrollbar, "panelScrollbar");
            this.panelScrollbar.Name = "panelScrollbar";
            // 
            // btnUp
            // 
            this.btnUp.BackColor = Color.White;
            this.btnUp.BorderColor = Color.FromArgb(51, 51, 51);
            this.btnUp.BorderRadius = 0;
            this.btnUp.BorderWidth = 1;
            this.btnUp.FlatAppearance.BorderSize = 0;
            res.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Image = Properties.Resources.btn_up;
            this.btnUp.Name = "btnUp";
            this.btnUp.TabStop = false;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new EventHandler(this.btnLeft_Click);
            // 
            // btnDown
            // 
            this.btnDown.BackColor = Color.White;
            this.btnDown.BorderColor = Color.FromArgb(51, 51, 51);
            this.btnDown.BorderRadius = 0;
            this.btnDown.BorderWidth = 1;
            this.btnDown.FlatAppearance.BorderSize = 0;
            res.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Image = Properties.Resources.btn_down;
            this.btnDown.Name = "btnDown";
            this.btnDown.TabStop = false;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new EventHandler(this.btnRight_Click);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = Color.FromArgb(54, 54, 54);
            this.btnImport.BorderColor = Color.Black;
            this.btnImport.BorderRadius = 8;
            this.btnImport.BorderWidth = 1;
            this.btnImport.FlatAppearance.BorderSize = 0;
            res.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Image = Properties.Resources.btn_import;
            this.btnImport.Name = "btnImport";
            this.btnImport.TabStop = false;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // pbViewBox
            // 
            this.pbViewBox.BackColor = Color.Transparent;
            res.ApplyResources(this.pbViewBox, "pbViewBox");
            this.pbViewBox.Name = "pbViewBox";
            this.pbViewBox.TabStop = false;
            // 
            // cbSelectDir
            // 
            this.cbSelectDir.BackColor = Color.FromArgb(204, 204, 204);
            this.cbSelectDir.BorderColor = Color.Black;
            this.cbSelectDir.BorderStyle = ButtonBorderStyle.Solid;
            this.cbSelectDir.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSelectDir.DropDownStyle = ComboBoxStyle.DropDownList;
            res.ApplyResources(this.cbSelectDir, "cbSelectDir");
            this.cbSelectDir.FormattingEnabled = true;
            this.cbSelectDir.Name = "cbSelectDir";
            this.cbSelectDir.SelectedColor = Color.Gray;
            this.cbSelectDir.SelectedIndexChanged += new EventHandler(this.cbSelectDir_SelectedIndexChanged);
            // 
            // UCPhotoViewer
            // 
            res.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.Controls.Add(this.cbSelectDir);
            this.Controls.Add(this.panelScrollbar);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.listviewPhoto);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.pbViewBox);
            this.Name = "UCPhotoViewer";
            this.LocationChanged += new EventHandler(this.UCPhotoViewer_LocationChanged);
            this.VisibleChanged += new EventHandler(this.UCPhotoViewer_VisibleChanged);
            this.Paint += new PaintEventHandler(this.UCPhotoViewer_Paint);
            this.panelScrollbar.ResumeLayout(false);
            ((ISupportInitialize)(this.pbViewBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
