/*
 * Runs a full-screen annotation overlay made of several borderless, owned, top-most forms stacked
 * over the desktop. Mouse input from any of them goes to WhiteBoard_MouseDown,
 * WhiteBoard_MouseMove and WhiteBoard_MouseUp, which preview the stroke or shape on formPath and
 * then commit it into the shared myImage bitmap through gMain. Committed strokes, fills, pasted
 * images and clears are also recorded in listGraphics under the current background number, so
 * undo, redo and page switches rebuild myImage by replaying those records or by drawing a saved
 * thumbnail. SetMainImage pushes myImage, or a composited copy of it, to the display after each
 * change. Menu and dialog controls on formTools call back into this class through delegates wired
 * in the constructor, and that wiring must exist before any control is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

using Microsoft.Win32;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using ScreenRecording;
using iwb.IWBComponent;
using System.Runtime.InteropServices;

namespace iwb
{
    /// <summary>
    /// The main form is a layered window (see CreateParams) that owns every overlay form. Its
    /// constructor creates, sizes and stacks those overlays, and WndProc reacts to custom window
    /// messages.
    /// </summary>
    public class WhiteBoard : Form
    {
        #region Win32 API Controller

        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to read and write a window's extended
        /// style bits. The constructor uses it to OR WS_EX_TOOLWINDOW into four overlay forms while
        /// keeping their existing bits.
        /// </summary>
        private const int GWL_EXSTYLE = (-20);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr window, int index, int value);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr window, int index);

        /// <summary>
        /// WS_EX_TOOLWINDOW is added to the overlay forms so they are not listed as separate
        /// application windows. WS_EX_LAYERED is added to this form's own window in CreateParams.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_EX_APPWINDOW = 0x00040000;
        private const int WS_EX_LAYERED = 0x00080000;

        /// <summary>
        /// Arguments for the LoadImage import: IMAGE_CURSOR asks for a cursor, and LR_LOADFROMFILE
        /// makes lpszName a file path rather than a resource name.
        /// </summary>
        private const int IMAGE_CURSOR = 2;
        private const uint LR_LOADFROMFILE = 0x00000010;
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadImage(IntPtr hinst, string lpszName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

        /// <summary>
        /// Message numbers checked in WndProc: WM_IS02_MODE_CHANGE toggles the main menu's draw
        /// option, and WM_DEVICECHANGE reloads the audio device list.
        /// </summary>
        public const uint WM_USER = 0x0400;
        public const uint WM_IS02 = 0x1202;
        public const uint WM_IS02_MODE_CHANGE = 0x1603;
        public const uint WM_DEVICECHANGE = 0x0219;

        #endregion

        #region ~ Declare Controller(s)
        //FormPath : Hand Writing
        IWBForm formPath = new IWBForm();
        //FormTools ; Main Menu, All Dialogs
        IWBForm formTools = new IWBForm();
        //FormTransparent : Hand Writing
        Form formTransparent = new Form();
        //FormPicture : All Imported Picture(s)
        Form formPictures = new Form();
        //FormSelect : Darker mask for select
        MySelectForm formSelectMask = new MySelectForm();
        //SpotlightMask
        Form formSpotlightMask = new Form();

        /// <summary>
        /// Almost invisible full-screen form (opacity 0.01) that hosts pictureBox1, the surface
        /// where the drawing is shown. Its mouse events go to the shared drawing handlers, and
        /// MenuSetBkgndMode changes its opacity when the background mode changes.
        /// </summary>
        private Form receive_event_form = new Form();

        /// <summary>
        /// Display surface inside receive_event_form. SetMainImage hands it each new frame through
        /// SetImage, and on the major-version-5 path it patches its Image directly around the last
        /// segment.
        /// </summary>
        private IWBPictureBox pictureBox1 = new IWBPictureBox();
        #endregion

        #region ~ Our own Event Hander
        /// <summary>
        /// These events hold delegates. The constructor subscribes a handler to each one it wires
        /// and passes the event's delegate into a property of a child control, which invokes it
        /// when the user clicks.
        /// </summary>
        private event clickSaveImage ctrlSaveImg;
        private event clickPaste ctrlPasteSelect;
        private event duplicateSelectClick ctrlDuplicateSelectClick;
        private event deleteSelectClick ctrlDeleteSelectClick;
        private event cancelSelectClick ctrlCancelSelectClick;
        private event confirmSelectClick ctrlConfirmSelectClick;
        private event setLassoMode ctrlSetLassoMode;
        private event setScreenShadeMode ctrlSetScreenShadeMode;
        private event setDrawingMode ctrlSetDrawingMode;
        private event setBkgndMode ctrlSetBkgndMode;
        private event selColor ctrlSetPenColor;
        private event selCustomColor ctrlSelectCustomColor;
        private event setHandWritingStyle ctrlSetHandWritingStyle;
        private event selWidth ctrlSetPenWidth;
        private event setBrushMode ctrlSetBrushMode;
        private event wbMenuBtnClick ctrlWBMenuClick;
        private event mainMenuBtnClick ctrlMainMenuClick;
        private event photoviewerImport pvImport;
        private event wbModeSelector ctrlWBSelectPage;
        private event wbModeExport ctrlWBExport;
        private event CreateDirectory ctrlCreateDirtory;
        private event ShowCreateDirectoryDialog ctrlShowCreateDirDlg;
        private event OnChildMouseDown ctrlChildMouseDown;
        private event delegateSetTimerText ctrlSetTimerText;
        #endregion

        #region ~ Var Declare ~
        //===MyImage
        private Bitmap myImage;
        //===CTRL(+)
        private Bitmap imgZoom;
        /// <summary>
        /// imgZoom holds the whole zoomed page, and imgZoomDisplay is the form-sized view that
        /// DrawZoomImage cuts out of it at pointDrag. imgZoomDisplay is allocated at form size in
        /// the constructor.
        /// </summary>
        private Bitmap imgZoomDisplay;



        //Global Graphic Variable
        private Graphics gMain;
        /// <summary>
        /// gMain draws into myImage, the persistent picture. gPath draws straight onto formPath's
        /// window for live previews, which WhiteBoard_MouseUp clears back to the key colour.
        /// </summary>
        private Graphics gPath;
        private Graphics gZoom;


        //spotlight variable
        private int spotlight_radius = 0;
        /// <summary>
        /// Holds the radius at the start of a resize drag. pbResize_Spotlight_MouseMove scales from
        /// this fixed base, so successive moves do not compound.
        /// </summary>
        private int previous_spotlight_radius = 0;
        /// <summary>
        /// Top-left corner of the square that bounds the spotlight circle. DrawSpotlightImage draws
        /// the circle 2 * spotlight_radius wide from this corner, and spotlight drags shift it by
        /// the mouse delta.
        /// </summary>
        private Point pointSpotlightLeftTop;

        //screenshade variable
        private Point pointScreenshadeLeftTop;
        /// <summary>
        /// Current screenshade rectangle size. The pre_ values keep the size from when an edge drag
        /// began, so the top and left handlers can hold the opposite edge in place. The minimums
        /// (80 high, 100 wide) are applied only by the clamps in the edge-drag handlers.
        /// </summary>
        private int screenshade_width = 0;
        private int screenshade_height = 0;
        private int pre_screenshade_width = 0;
        private int pre_screenshade_height = 0;
        private const int screenshade_min_height = 80;
        private const int screenshade_min_width = 100;
        private Color screenshade_back_color = Color.FromArgb(102, 102, 102);
        private Color screenshade_bounding_color = Color.FromArgb(145, 145, 145);

        /// <summary>
        /// Previous mouse position, used for segment drawing and move deltas. The drawing,
        /// spotlight and screenshade handlers all share it, so a drag in one of them overwrites the
        /// value the others see.
        /// </summary>
        private Point pointPre = new Point();
        /// <summary>
        /// Anchor for shapes and spotlight or screenshade presses. It is also the press point for
        /// screenshade edge drags and spotlight resizing, which measure their limits and ratios
        /// from it.
        /// </summary>
        private Point pointStart = new Point();
        /// <summary>
        /// Top-left offset into imgZoom that DrawZoomImage clamps and shows. DRAG mode moves it
        /// opposite to the mouse.
        /// </summary>
        private Point pointDrag = new Point();

        //All Items List
        private IWBBrushList listColor;
        /// <summary>
        /// Undo/redo store keyed by background number. Records are UndoRedo items of type DRAW,
        /// IMAGE or CLEARALL, and the store also keeps the labels and paste controls that belong to
        /// each page.
        /// </summary>
        private IWBGraphicsList listGraphics = new IWBGraphicsList();
        /// <summary>
        /// The current entry's Mode and BkgndNum decide which colour erasing writes, which undo key
        /// is used and how myImage is rebuilt.
        /// </summary>
        private IWBBackgroundList listBkgnd = new IWBBackgroundList();

        //Drawing Mode
        private Setting iwbSetting = new Setting();

        /// <summary>
        /// Current tool, which every mouse handler branches on. LASSO_SELECT (drawing a region) and
        /// LASSO_SELECT_FINISH_TO_MOVE (the region is done and can be moved) form a two-step state
        /// that the release, confirm, cancel and delete handlers move between.
        /// </summary>
        private DRAWING_MODE curDrawMode = DRAWING_MODE.PEN;
        private SCREENSHADE_MODE curScreenShadeMode = SCREENSHADE_MODE.SCREEN_SHADE;
        private bool activeDrawing = false; //Once mouse down is true, mouse up is false.
        private NotifyIcon notifyIcon;
        private ContextMenu notifyIconContextMenu;


        /// <summary>
        /// True when the OS major version is 5. SetMainImage and the shape previews take a separate
        /// transparency path in that case.
        /// </summary>
        private bool isOSWinXP = true;
        /// <summary>
        /// Root folder under the user's documents folder for saved images, recordings and the
        /// default export folder. InitSettings sets it again to the same path.
        /// </summary>
        private string strSavingPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DORMETRO_Annotator";
        private string strDefaultDir = iwb.Properties.Resources.str_default_dir_name;

        /// <summary>
        /// Base colour of whiteboard pages. Erasing, clearing and emptying regions on background
        /// numbers 3 and up paint this colour instead of the transparency key.
        /// </summary>
        private Color WHITEBOARD_BOTTOM_COLOR = Color.White;

        /// <summary>
        /// Pen for previews and outline commits. It is created on the first press and recoloured on
        /// every press and release. While erasing, WhiteBoard_MouseMove changes its colour through
        /// an alias, and the release restores it.
        /// </summary>
        private Pen penDraw;

        /// <summary>
        /// listGP collects one GraphicsPath per piece of the current pen or eraser stroke. Each
        /// press replaces it with a new list, so every IWBShape keeps its own. listPoint holds the
        /// raw points fed to the Bezier smoother and is cleared on release.
        /// </summary>
        private List<GraphicsPath> listGP = new List<GraphicsPath>();
        private List<PointF> listPoint = new List<PointF>();

        //Sub Controller(s)
        private UCWBModeMenu ucWBModeMenu = new UCWBModeMenu();
        private UCColor ucColorDia = new UCColor();
        private UCColorPicker ucColorPickerDia = new UCColorPicker();
        private UCScreenShade ucScreenShadeDia = new UCScreenShade();
        private IWBTextbox ucTextBox = new IWBTextbox();
        /// <summary>
        /// Custom colour button the picker is editing. SelectCustomColor sets it, and SetPenColor
        /// writes the picked colour into it and then resets it to null.
        /// </summary>
        private Control curCustomColorSender = null;

        private UCCopyItems ucCopyItems = new UCCopyItems();
        private UCPasteTemp ucPasteTemp = new UCPasteTemp();
        private UCKeyboard ucKeyboard = new UCKeyboard();

        private IWBMainMenu iwbMenu;
        private IWBButton btnExpandMenuLeft = new IWBButton();
        private IWBButton btnExpandMenuRight = new IWBButton();

        private Label labelTextBox = new Label();

        private UCWBModeSelector ucWBSelector = new UCWBModeSelector();
        private UCWBModeExportDialog ucWBExport = new UCWBModeExportDialog();
        private UCCreateDirectoryDialog ucCreateDirDlg = new UCCreateDirectoryDialog();
        private UCPhotoViewer ucPhotoViewer;
        private UCSettings ucSettings = new UCSettings();
        private UCExportPdfProgress ucProgressDlg = new UCExportPdfProgress();
        private UCSelectScreen ucSelectScreen;
        private UCCopyDrawing ucCopyDrawing = new UCCopyDrawing();
        /// <summary>
        /// Menu location saved when HideMainMenu hid a visible menu, or null when the menu was
        /// already hidden. ShowMainMenu uses it to decide which expand buttons to show.
        /// </summary>
        private Point? _pointMenuPreLocation = null;

        /// <summary>
        /// Active screen recording, created when a recording starts. now_recording_screen tells the
        /// Recorder button whether to start or stop.
        /// </summary>
        private ScreenRecording.ScreenRecord m_screen_record = null;
        private UCTimer now_recording_timer = new UCTimer();
        private bool now_recording_screen = false;
        /// <summary>
        /// One-second timer for the recording clock. RunTimer creates it and StopTimer disposes it.
        /// </summary>
        private System.Threading.Timer TimerItem;
        /// <summary>
        /// Resource manager for this form's localized strings. It reads with the UI culture that
        /// SetLanguage sets on the thread.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBoard));

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region ~ Constructor / Init ~

        /// <summary>
        /// Build order matters. InitializeComponent comes first, then InitSettings, which creates
        /// listColor, iwbMenu and ucPhotoViewer that the code below uses. The overlay forms,
        /// graphics and callback wiring follow, and language, audio choice and layer order are
        /// applied last.
        /// </summary>
        public WhiteBoard()
        {
            InitializeComponent();
            // User painting with optimized double buffering, all done in WM_PAINT, which cuts
            // flicker on repaints.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Major version 5 selects the separate display path in SetMainImage and in the shape
            // previews.
            isOSWinXP = (Environment.OSVersion.Version.Major == 5);
            InitSettings();

            // The eraser colour from settings doubles as the TransparencyKey of the overlay forms,
            // so any pixel painted in it shows what lies underneath. This is why erasing on
            // background 0 paints that colour.
            Color transparentColor = iwbSetting.eraser.Color; ;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // Every overlay is sized to the primary screen only.
            ClientSize = Screen.PrimaryScreen.Bounds.Size;
            Text = iwb.Properties.Resources.str_title;
            TopMost = true;
            this.DoubleBuffered = true;

            this.Icon = iwb.Properties.Resources.DORMETRO_IWB;

            receive_event_form.BackColor = System.Drawing.Color.White;
            receive_event_form.ClientSize = this.Size;
            receive_event_form.Location = this.Location;
            // Opacity 0.01 keeps this form almost invisible while it still receives the mouse
            // events forwarded through its child pictureBox1.
            receive_event_form.Opacity = 0.01;
            receive_event_form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            receive_event_form.StartPosition = FormStartPosition.Manual;
            // All input surfaces (this event form, formTransparent, pictureBox1, formPath,
            // formTools and the lasso image) send presses to the same handlers. Those handlers add
            // the parent's location to turn child-control coordinates into screen-form
            // coordinates.
            receive_event_form.MouseDown += new MouseEventHandler(WhiteBoard_MouseDown);
            receive_event_form.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WhiteBoard_MouseMove);
            receive_event_form.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WhiteBoard_MouseUp);
            receive_event_form.Owner = this;
            receive_event_form.TopMost = true;
            receive_event_form.ShowInTaskbar = false;
            receive_event_form.Name = "receive_event_form";
            receive_event_form.Show();
            receive_event_form.BringToFront();

            //=================
            //FormTransparent Initialize
            formTransparent.BackColor = transparentColor;
            // Keyed to the eraser colour, so its background is see-through.
            formTransparent.TransparencyKey = transparentColor;
            formTransparent.FormBorderStyle = FormBorderStyle.None;
            formTransparent.StartPosition = FormStartPosition.Manual;
            formTransparent.ClientSize = Size;
            formTransparent.TopMost = true;
            formTransparent.ShowInTaskbar = false;
            formTransparent.Owner = this;
            formTransparent.Name = "formTransparent";
            formTransparent.MouseDown += new MouseEventHandler(this.WhiteBoard_MouseDown);
            formTransparent.MouseMove += new MouseEventHandler(this.WhiteBoard_MouseMove);
            formTransparent.MouseUp += new MouseEventHandler(this.WhiteBoard_MouseUp);
            formTransparent.BringToFront();

            // pictureBox1 fills the event form and carries the displayed image. Its events go to
            // the same three handlers, and its points are offset by receive_event_form's location.
            pictureBox1.Size = this.Size;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.MouseDown += new MouseEventHandler(this.WhiteBoard_MouseDown);
            pictureBox1.MouseMove += new MouseEventHandler(this.WhiteBoard_MouseMove);
            pictureBox1.MouseUp += new MouseEventHandler(this.WhiteBoard_MouseUp);
            receive_event_form.Controls.Add(pictureBox1);

            //=================
            //FormPath Initialize
            formPath.BackColor = transparentColor;
            // formPath is the live preview layer. gPath draws on it, and WhiteBoard_MouseUp clears
            // it to the key colour and resets its opacity.
            formPath.TransparencyKey = transparentColor;
            formPath.FormBorderStyle = FormBorderStyle.None;
            formPath.StartPosition = FormStartPosition.Manual;
            formPath.ClientSize = Size;
            formPath.TopMost = true;
            formPath.ShowInTaskbar = false;
            formPath.Owner = this;
            formPath.Name = "formPath";
            formPath.MouseDown += new MouseEventHandler(this.WhiteBoard_MouseDown);

            //=================
            //FormTools initialize
            formTools.BackColor = transparentColor;
            // formTools is the top layer for the main menu and all dialogs. Many handlers bring it
            // to the front again after they raise another layer.
            formTools.TransparencyKey = transparentColor;
            formTools.FormBorderStyle = FormBorderStyle.None;
            formTools.StartPosition = FormStartPosition.Manual;
            formTools.ClientSize = Size;
            formTools.TopMost = true; formTools.ShowInTaskbar = false;
            formTools.Owner = this;
            formTools.Name = "formPath";
            formTools.MouseDown += new MouseEventHandler(this.WhiteBoard_MouseDown);

            //=================
            //FormPictures initialize
            formPictures.BackColor = transparentColor;
            // formPictures holds images pinned to the desktop as FormPicturesChild controls.
            // Unlike the other overlays it is not set top-most here.
            formPictures.TransparencyKey = transparentColor;
            formPictures.FormBorderStyle = FormBorderStyle.None;
            formPictures.StartPosition = FormStartPosition.Manual;
            formPictures.ClientSize = Size;
            formPictures.ShowInTaskbar = false;
            formPictures.Name = "formPictures";
            formPictures.Owner = this;

            //=================
            //FormSelectMask Initialize
            formSelectMask.TransparencyKey = transparentColor;
            // The select mask darkens the screen at 80% black. ucSelectScreen's back colour equals
            // the mask's key, so the selected area cuts a clear hole. switch_formSelectMask
            // changes this look for lasso mode.
            formSelectMask.BackColor = Color.Black;
            formSelectMask.Opacity = 0.8;
            formSelectMask.FormBorderStyle = FormBorderStyle.None;
            formSelectMask.StartPosition = FormStartPosition.Manual;
            formSelectMask.ClientSize = Size;
            formSelectMask.ShowInTaskbar = false;
            formSelectMask.Owner = this;
            formSelectMask.TopMost = true;
            formSelectMask.Name = "formSelectMask";
            formSelectMask.MouseDown += new MouseEventHandler(formSelectMask_MouseDown);
            formSelectMask.VisibleChanged += new EventHandler(formSelectMask_VisibleChanged);

            //=================
            //FormSpotlightMask Initialize
            formSpotlightMask.TransparencyKey = transparentColor;
            // One mask serves both spotlight and screenshade. DrawSpotlightImage fills it with
            // this near-black colour and punches a key-coloured circle, while DrawScreenshadeImage
            // keys the whole mask except the shade.
            formSpotlightMask.BackColor = Color.FromArgb(2, 2, 2);
            formSpotlightMask.FormBorderStyle = FormBorderStyle.None;
            formSpotlightMask.StartPosition = FormStartPosition.Manual;
            formSpotlightMask.ClientSize = Size;
            formSpotlightMask.ShowInTaskbar = false;
            formSpotlightMask.Owner = this;
            formSpotlightMask.TopMost = true;
            formSpotlightMask.Opacity = 0.8;
            formSpotlightMask.Name = "formSpotlightMask";
            
            // myImage is the form-sized persistent drawing. gMain defaults to SourceOver, and the
            // erase and empty-region paths switch it to SourceCopy for a while, so the key colour
            // replaces pixels instead of blending.
            myImage = new Bitmap(this.Width, this.Height);
            gMain = Graphics.FromImage(myImage);
            gMain.CompositingMode= CompositingMode.SourceOver;
            // gPath comes from CreateGraphics on formPath's window, so its drawing stays only
            // until that window repaints or is cleared. SourceCopy lets each preview overwrite the
            // last one.
            gPath = formPath.CreateGraphics();
            gPath.CompositingMode = CompositingMode.SourceCopy;
            gMain.CompositingQuality = CompositingQuality.HighQuality;
            gPath.CompositingQuality = CompositingQuality.HighSpeed;
            // First push to the display. The constructor calls it again after language and audio
            // are set.
            SetMainImage();

            //=================
            //menu drawing mode event handler
            ctrlSetDrawingMode += MenuSetDrawingMode;
            // Each menu callback follows one pattern: subscribe the handler to the private event,
            // then store the event's delegate in the menu's property.
            iwbMenu.drawingModeClick = ctrlSetDrawingMode;

            //=================
            //menu background mode event handler
            ctrlSetBkgndMode += MenuSetBkgndMode;
            iwbMenu.bkgndClick = ctrlSetBkgndMode;

            //=================
            //menu brush mode event handler
            ctrlSetBrushMode += MenuSetBrushMode;
            iwbMenu.colorClick = ctrlSetBrushMode;

            //=================
            //menu main menu event handler
            ctrlMainMenuClick += this.WhiteBoard_ctrlMainMenuClick;
            iwbMenu.btnClick = ctrlMainMenuClick;

            ctrlSetScreenShadeMode += this.MenuSetScreenShadeMode;
            iwbMenu.screenShadeClick = ctrlSetScreenShadeMode;

            ctrlSetLassoMode += MenuSetLassoMode;
            iwbMenu.lassoClick = ctrlSetLassoMode;

            formTools.Controls.Add(iwbMenu);

            //=================
            //menu expand button
            Bitmap bitmap1 = iwb.Properties.Resources.bkgnd_switcher_L;
            // Pixels of RGB 254,254,254 in the switcher images become transparent.
            bitmap1.MakeTransparent(Color.FromArgb(254, 254, 254));
            btnExpandMenuLeft.BackgroundImage = bitmap1;
            btnExpandMenuLeft.Image = iwb.Properties.Resources.btn_arrowLeft;
            btnExpandMenuLeft.Size = new Size(30, 37);
            // Both expand buttons sit 70 px above the bottom of the working area, one at each
            // screen edge. Only the left one starts visible.
            btnExpandMenuLeft.Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Height - 70);
            btnExpandMenuLeft.Name = "btnExpandMenuLeft";
            btnExpandMenuLeft.Click += new EventHandler(btnExpandMenu_Click);
            formTools.Controls.Add(btnExpandMenuLeft);

            Bitmap bitmap2 = iwb.Properties.Resources.bkgnd_switcher_R;
            bitmap2.MakeTransparent(Color.FromArgb(254, 254, 254));
            btnExpandMenuRight.BackgroundImage = bitmap2;
            btnExpandMenuRight.Image = iwb.Properties.Resources.btn_arrowRight;
            btnExpandMenuRight.Name = "btnExpandMenuRight";
            btnExpandMenuRight.Size = new Size(30, 37);
            btnExpandMenuRight.Location = new Point(this.Width - btnExpandMenuRight.Width, Screen.PrimaryScreen.WorkingArea.Height - 70);
            btnExpandMenuRight.Click += new EventHandler(btnExpandMenu_Click);
            btnExpandMenuRight.Hide();
            formTools.Controls.Add(btnExpandMenuRight);

            // Recording clock, 100 by 22 px, centred at the top of the working area and hidden
            // until a recording starts.
            now_recording_timer.Size = new Size(screenshade_min_width, 22);
            now_recording_timer.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - now_recording_timer.Width) / 2, 0);
            now_recording_timer.Hide();
            formTools.Controls.Add(now_recording_timer);
            //event handler

            //=================
            ctrlSetPenColor += this.SetPenColor;
            ucColorDia.colorClick = ctrlSetPenColor;

            ctrlSelectCustomColor += this.SelectCustomColor;
            ucColorDia.customColorSelectorClick = ctrlSelectCustomColor;

            // The colour picker and the custom swatches call SetPenColor directly instead of going
            // through ctrlSetPenColor.
            ucColorPickerDia.colorClick = new selColor(this.SetPenColor);
            ucColorDia.customColorClick = new selColor(this.SetPenColor);
            ctrlSetHandWritingStyle += this.SetHandWritingStyle;
            ucColorDia.cb_stroke_Click = ctrlSetHandWritingStyle;

            ucColorDia.VisibleChanged += new EventHandler(ucColorDia_VisibleChanged);
            ucColorPickerDia.Hide();
            formTools.Controls.Add(ucColorPickerDia);

            ctrlSetPenWidth += this.SetPenWidth;
            ucColorDia.widthClick = ctrlSetPenWidth;

            // Shape picks in the colour dialog reuse the drawing-mode callback, so they go through
            // MenuSetDrawingMode just like menu picks.
            ucColorDia.shapeClick = ctrlSetDrawingMode;   //capture shape selection event

            formTools.Controls.Add(ucColorDia);

            ucScreenShadeDia.screenshadeClick = ctrlSetScreenShadeMode;
            formTools.Controls.Add(ucScreenShadeDia);

            ctrlWBMenuClick += this.WhiteBoard_ctrlWBMenuClick;
            ucWBModeMenu.btnClick = ctrlWBMenuClick;

            formTools.Controls.Add(ucWBModeMenu);

            ctrlChildMouseDown += this.WhiteBoard_ctrlChildMouseEvent;
            // Keeps any UCPasteTemp added to this form in front of its siblings; see
            // WhiteBoard_ControlAdded.
            this.ControlAdded += new ControlEventHandler(WhiteBoard_ControlAdded);

            ctrlPasteSelect += this.MenuPasteClick;
            ucCopyItems.delegateBtnImgClick = ctrlPasteSelect;
            ctrlSaveImg += MenuSaveClick;
            ucCopyItems.delegateBtnSaveClick = ctrlSaveImg;
            ctrlShowCreateDirDlg += this.WhiteBoard_ctrlShowCreateDirDlg;
            ucCopyItems.delegateOpenCreateDialog = ctrlShowCreateDirDlg;
            ucCopyItems.VisibleChanged += new EventHandler(ucCopyItems_VisibleChanged);
            formTools.Controls.Add(ucCopyItems);

            ctrlDuplicateSelectClick += duplicate_select_click;
            ucCopyDrawing.delegateBtnDuplicateClick = ctrlDuplicateSelectClick;
            ctrlDeleteSelectClick += delete_select_click;
            ucCopyDrawing.delegateBtnDeleteClick = ctrlDeleteSelectClick;
            ctrlCancelSelectClick += cancel_select_click;
            ucCopyDrawing.delegateBtnCancelClick = ctrlCancelSelectClick;
            ctrlConfirmSelectClick += confirm_select_click;
            ucCopyDrawing.delegateBtnConfirmClick = ctrlConfirmSelectClick;
            ucCopyDrawing.Hide();
            formTools.Controls.Add(ucCopyDrawing);

            ucTextBox.VisibleChanged += new EventHandler(ucTextBox_VisibleChanged);
            ucTextBox.btnClick = ctrlMainMenuClick;
            formPath.Controls.Add(ucTextBox);

            ucPasteTemp.VisibleChanged += new EventHandler(ucPastTemp_VisibleChanged);
            ucPasteTemp.Name = "ucPasteTemp";
            formTools.Controls.Add(ucPasteTemp);

            formTools.Controls.Add(ucKeyboard);

            pvImport += this.WhiteBoard_pvImport;
            ucPhotoViewer.pvBtnClick = pvImport;
            ucPhotoViewer.VisibleChanged += new EventHandler(ucPhotoViewer_VisibleChanged);
            formTools.Controls.Add(ucPhotoViewer);

            ctrlWBSelectPage += this.WhiteBoard_wbSelectPage;
            ucWBSelector.selector = ctrlWBSelectPage;
            ucWBSelector.Location = new Point(ucWBModeMenu.Location.X + 10, ucWBModeMenu.Location.Y - ucWBSelector.Height);
            formTools.Controls.Add(ucWBSelector);

            ctrlWBExport += this.WhiteBoard_ctrlWBExport;
            ucWBExport.Location = new Point(ucWBModeMenu.Location.X + ucWBModeMenu.Width - ucWBExport.Width - 10, ucWBModeMenu.Location.Y - ucWBExport.Height);
            ucWBExport.btnExportClick = ctrlWBExport;
            formTools.Controls.Add(ucWBExport);

            ctrlCreateDirtory += this.WhiteBoard_ctrlCreateDirtory;
            ucCreateDirDlg.btnCreateClick = this.ctrlCreateDirtory;
            formTools.Controls.Add(ucCreateDirDlg);
            // Index 0 puts the create-directory dialog in front of every other control in
            // formTools.
            formTools.Controls.SetChildIndex(ucCreateDirDlg, 0);
            ucCreateDirDlg.VisibleChanged += new EventHandler(ucCreateDirDlg_VisibleChanged);

            PictureBox pbSelectAll = new PictureBox();
            pbSelectAll.Name = "pbSelectAll";
            pbSelectAll.BorderStyle = BorderStyle.Fixed3D;
            pbSelectAll.SizeMode = PictureBoxSizeMode.Zoom;
            // The select-all preview is 640 wide on an 800-wide screen and 800 wide otherwise.
            // MainMenuButton.SelectAll sets its height from the captured image's aspect ratio.
            if (this.Width == 800)
            {
                pbSelectAll.Width = 640;
            }
            else
            {
                pbSelectAll.Width = 800;
            }
            pbSelectAll.Hide();
            formTools.Controls.Add(pbSelectAll);

            ucProgressDlg.Hide();
            // The progress dialog is centred horizontally and placed a third of the way down.
            ucProgressDlg.Location = new Point((this.Width - ucProgressDlg.Width) / 2, (this.Height - ucProgressDlg.Height) / 3);
            formPath.Controls.Add(ucProgressDlg);

            //=================
            //TaskbarIcon Initialize
            notifyIcon = new NotifyIcon();
            notifyIcon.BalloonTipTitle = iwb.Properties.Resources.str_title;
            notifyIcon.Text = iwb.Properties.Resources.str_title;
            notifyIcon.Icon = iwb.Properties.Resources.DORMETRO_IWB;
            notifyIconContextMenu = new ContextMenu();
            notifyIconContextMenu.Popup += new System.EventHandler(notifyIconContextMenu_Popup);
            // Left clicks also open the tray menu; see notifyIcon_MouseClick.
            notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseClick);
            notifyIcon.ContextMenu = notifyIconContextMenu;
            notifyIcon.Visible = true;

            // Item order matters: SetLanguage relabels items 0 and 2 by index, with the separator
            // at 1.
            MenuItem menuSetting = new MenuItem(resources.GetString("str_setting_settings"), new EventHandler(MenuitemSetting_Click));
            MenuItem menuHyphen = new MenuItem("-");
            MenuItem menuClose = new MenuItem(resources.GetString("str_exit"), new EventHandler(MenuCloseForm));
            notifyIconContextMenu.MenuItems.Add(menuSetting);
            notifyIconContextMenu.MenuItems.Add(menuHyphen);
            notifyIconContextMenu.MenuItems.Add(menuClose);


            // Adds WS_EX_TOOLWINDOW to these four overlays and keeps their other extended style
            // bits. Reading Handle creates the native window if it does not exist yet.
            int windowStyle = GetWindowLong(formPath.Handle, GWL_EXSTYLE);
            SetWindowLong(formPath.Handle, GWL_EXSTYLE, windowStyle | WS_EX_TOOLWINDOW);

            windowStyle = GetWindowLong(formTransparent.Handle, GWL_EXSTYLE);
            SetWindowLong(formTransparent.Handle, GWL_EXSTYLE, windowStyle | WS_EX_TOOLWINDOW);

            windowStyle = GetWindowLong(formPictures.Handle, GWL_EXSTYLE);
            SetWindowLong(formPictures.Handle, GWL_EXSTYLE, windowStyle | WS_EX_TOOLWINDOW);

            windowStyle = GetWindowLong(formSelectMask.Handle, GWL_EXSTYLE);
            SetWindowLong(formSelectMask.Handle, GWL_EXSTYLE, windowStyle | WS_EX_TOOLWINDOW);

            formTransparent.Show();
            formPath.Show();
            formTools.Show();

            imgZoomDisplay = new Bitmap(this.Width, this.Height);

            //=================
            //ucSelectScreen
            ucSelectScreen = new UCSelectScreen();
            ucSelectScreen.Name = "ucSelectScreen";
            // The selection rectangle's back colour equals the mask's key, so the area inside it
            // shows through the darkening.
            ucSelectScreen.BackColor = formSelectMask.TransparencyKey;
            formSelectMask.Controls.Add(ucSelectScreen);
            ucSelectScreen.SizeChanged += new EventHandler(ucSelectScreen_SizeChanged);
            ucSelectScreen.LocationChanged += new EventHandler(ucSelectScreen_LocationChanged);
            // Drags on the lifted lasso image reach the same handlers. They add ucSelectScreen's
            // location, so a press at (5,5) on the image inside a selection at (300,200) becomes
            // (305,205).
            ucSelectScreen.pb_image.MouseDown += new System.Windows.Forms.MouseEventHandler(WhiteBoard_MouseDown);
            ucSelectScreen.pb_image.MouseMove += new System.Windows.Forms.MouseEventHandler(WhiteBoard_MouseMove);
            ucSelectScreen.pb_image.MouseUp += new System.Windows.Forms.MouseEventHandler(WhiteBoard_MouseUp);
            
            // pbSpotlight covers the whole mask and holds the bitmap that DrawSpotlightImage and
            // DrawScreenshadeImage paint into. Dragging it moves the screenshade.
            PictureBox pbSpotlight = new PictureBox();
            pbSpotlight.Name = "pbSpotlight";
            pbSpotlight.Size = formSpotlightMask.Size;
            pbSpotlight.Location = new Point(0, 0);
            pbSpotlight.BackColor = formSpotlightMask.BackColor;
            pbSpotlight.MouseDown += new MouseEventHandler(pbSpotlight_MouseDown);
            pbSpotlight.MouseMove += new MouseEventHandler(pbSpotlight_MouseMove);
            formSpotlightMask.Controls.Add(pbSpotlight);
           
            // Spotlight close button, 15 px in from the top-right corner. It shares the close
            // handler with the screenshade button.
            PictureBox pbClose = new PictureBox();
            pbClose.Image = iwb.Properties.Resources.shade_spotlight_close;
            pbClose.Size = pbClose.Image.Size;
            pbClose.Location = new Point(formSpotlightMask.Width - pbClose.Image.Width - 15, 15);
            pbClose.Show();
            pbClose.Visible = true;
            pbClose.Name = "pbClose_Spotlight";         
            pbClose.Click += new EventHandler(pbClose_SpotlightMask_Click);
            formSpotlightMask.Controls.Add(pbClose);

            // Resize handle clipped to a 46 px circle inset by 2 px. DrawSpotlightImage moves it
            // to the lower right of the spotlight circle.
            PictureBox pbResize = new PictureBox();
            pbResize.Image = iwb.Properties.Resources.shade_spotlight_resize;
            pbResize.Size = pbResize.Image.Size;
            pbResize.Location = new Point(10, 10);
            pbResize.Show();
            pbResize.Visible = true;
            pbResize.Name = "pbResize_Spotlight";
            pbResize.MouseDown += new MouseEventHandler(pbResize_Spotlight_MouseDown);
            pbResize.MouseMove += new MouseEventHandler(pbResize_Spotlight_MouseMove);
            GraphicsPath path = new GraphicsPath();
            Rectangle ellipse = new Rectangle(2, 2, 46, 46);
            path.AddEllipse(ellipse);
            pbResize.Region = new Region(path);
            formSpotlightMask.Controls.Add(pbResize);
            
            // The initial spotlight radius is 100 (screenshade_min_width), and its left-top is the
            // screen centre minus half the radius. On 1920x1080 the left-top is (910,490) and the
            // circle reaches (1110,690).
            spotlight_radius = screenshade_min_width;
            pointSpotlightLeftTop = new Point(this.Width / 2 - spotlight_radius / 2, this.Height / 2 - spotlight_radius / 2);

            //Adding control for screenshade

            screenshade_width = formSpotlightMask.Width;
            // The screenshade starts at full width and covers all but a 45 px strip at the bottom.
            // pointScreenshadeLeftTop keeps its default of (0,0).
            int screenshade_bar_height = 45;
            screenshade_height = formSpotlightMask.Height - screenshade_bar_height;

            PictureBox pbClose_screenshade = new PictureBox();
            pbClose_screenshade.Image = iwb.Properties.Resources.shade_screenshade_close;
            pbClose_screenshade.BackColor = screenshade_back_color;
            pbClose_screenshade.Size = pbClose.Image.Size;
            pbClose_screenshade.Show();
            pbClose_screenshade.Visible = true;
            pbClose_screenshade.Name = "pbClose_Screenshade";
            pbClose_screenshade.Click += new EventHandler(pbClose_SpotlightMask_Click);
            formSpotlightMask.Controls.Add(pbClose_screenshade);

            // Each edge has an outer handle just outside the shade and an inner handle just inside
            // it. Both go to the same move handler for that edge, and the outer ones use the key
            // colour as background.
            PictureBox pbUpDrag = new PictureBox();
            pbUpDrag.Image = iwb.Properties.Resources.shade_screenshade_drag4;
            pbUpDrag.BackColor = formSpotlightMask.TransparencyKey;
            pbUpDrag.Size = pbUpDrag.Image.Size;
            pbUpDrag.Show();
            pbUpDrag.Visible = true;
            pbUpDrag.Name = "pbUpDrag_Screenshade";
            pbUpDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbUpDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbUpDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbUpDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbUpDrag.MouseMove += new MouseEventHandler(UpDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbUpDrag);

            PictureBox pbUpInnerDrag = new PictureBox();
            pbUpInnerDrag.Image = iwb.Properties.Resources.shade_screenshade_drag2;
            pbUpInnerDrag.BackColor = screenshade_back_color;
            pbUpInnerDrag.Size = pbUpInnerDrag.Image.Size;
            pbUpInnerDrag.Show();
            pbUpInnerDrag.Visible = true;
            pbUpInnerDrag.Name = "pbUpInnerDrag_Screenshade";
            pbUpInnerDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbUpInnerDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbUpInnerDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbUpInnerDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbUpInnerDrag.MouseMove += new MouseEventHandler(UpDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbUpInnerDrag);

            PictureBox pbDownDrag = new PictureBox();
            pbDownDrag.Image = iwb.Properties.Resources.shade_screenshade_drag0;
            pbDownDrag.BackColor = screenshade_back_color;
            pbDownDrag.Size = pbDownDrag.Image.Size;
            pbDownDrag.Show();
            pbDownDrag.Visible = true;
            pbDownDrag.Name = "pbDownDrag_Screenshade";
            pbDownDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbDownDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbDownDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbDownDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbDownDrag.MouseMove += new MouseEventHandler(DownDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbDownDrag);

            PictureBox pbLeftDrag = new PictureBox();
            pbLeftDrag.Image = iwb.Properties.Resources.shade_screenshade_drag3;
            pbLeftDrag.BackColor = formSpotlightMask.TransparencyKey;
            pbLeftDrag.Size = pbLeftDrag.Image.Size;
            pbLeftDrag.Show();
            pbLeftDrag.Visible = true;
            pbLeftDrag.Name = "pbLeftDrag_Screenshade";
            pbLeftDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbLeftDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbLeftDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbLeftDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbLeftDrag.MouseMove += new MouseEventHandler(LeftDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbLeftDrag);

            PictureBox pbLeftInnerDrag = new PictureBox();
            pbLeftInnerDrag.Image = iwb.Properties.Resources.shade_screenshade_drag1;
            pbLeftInnerDrag.BackColor = screenshade_back_color;
            pbLeftInnerDrag.Size = pbLeftInnerDrag.Image.Size;
            pbLeftInnerDrag.Show();
            pbLeftInnerDrag.Visible = true;
            pbLeftInnerDrag.Name = "pbLeftInnerDrag_Screenshade";
            pbLeftInnerDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbLeftInnerDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbLeftInnerDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbLeftInnerDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbLeftInnerDrag.MouseMove += new MouseEventHandler(LeftDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbLeftInnerDrag);

            PictureBox pbRightDrag = new PictureBox();
            pbRightDrag.Image = iwb.Properties.Resources.shade_screenshade_drag1;
            pbRightDrag.BackColor = formSpotlightMask.TransparencyKey;
            pbRightDrag.Size = pbRightDrag.Image.Size;
            pbRightDrag.Show();
            pbRightDrag.Visible = true;
            pbRightDrag.Name = "pbRightDrag_Screenshade";
            pbRightDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbRightDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbRightDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbRightDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbRightDrag.MouseMove += new MouseEventHandler(RightDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbRightDrag);

            PictureBox pbRightInnerDrag = new PictureBox();
            pbRightInnerDrag.Image = iwb.Properties.Resources.shade_screenshade_drag3;
            pbRightInnerDrag.BackColor = screenshade_back_color;
            pbRightInnerDrag.Size = pbLeftInnerDrag.Image.Size;
            pbRightInnerDrag.Show();
            pbRightInnerDrag.Visible = true;
            pbRightInnerDrag.Name = "pbRightInnerDrag_Screenshade";
            pbRightInnerDrag.MouseDown += new MouseEventHandler(Drag_Screenshade_MouseDown);
            pbRightInnerDrag.MouseUp += new MouseEventHandler(Drag_Screenshade_MouseUp);
            pbRightInnerDrag.MouseLeave += new EventHandler(Drag_Screenshade_MouseLeave);
            pbRightInnerDrag.MouseHover += new EventHandler(Drag_Screenshade_MouseHover);
            pbRightInnerDrag.MouseMove += new MouseEventHandler(RightDrag_Screenshade_MouseMove);
            formSpotlightMask.Controls.Add(pbRightInnerDrag);

            // Within the mask, a lower child index is nearer the front, so the buttons and handles
            // sit above pbSpotlight at index 12.
            formSpotlightMask.Controls.SetChildIndex(pbClose, 1);
            formSpotlightMask.Controls.SetChildIndex(pbResize, 2);
            formSpotlightMask.Controls.SetChildIndex(pbUpDrag, 4);
            formSpotlightMask.Controls.SetChildIndex(pbDownDrag, 5);
            formSpotlightMask.Controls.SetChildIndex(pbLeftDrag, 6);
            formSpotlightMask.Controls.SetChildIndex(pbRightDrag, 7);
            formSpotlightMask.Controls.SetChildIndex(pbUpInnerDrag, 8);
            formSpotlightMask.Controls.SetChildIndex(pbLeftInnerDrag, 9);
            formSpotlightMask.Controls.SetChildIndex(pbRightInnerDrag, 10);
            formSpotlightMask.Controls.SetChildIndex(pbClose_screenshade, 11);
            formSpotlightMask.Controls.SetChildIndex(pbSpotlight, 12);

            SetLanguage(iwbSetting.language.Lang);
            ucSettings.set_audio_select(iwbSetting.audio_selection_index.MyAudioSelect);
            SetMainImage();
            this.sort_form_layer();
        }

        #endregion

        /// <summary>
        /// When the select mask hides, the menu comes back and the menu's drawing and background
        /// modes are reapplied. When it shows, the menu hides, and in lasso mode the mask switches
        /// to the see-through lasso style.
        /// </summary>
        private void formSelectMask_VisibleChanged(object sender, EventArgs e)
        {
            if (formSelectMask.Visible == false)
            {
                this.ShowMainMenu();
            }
            else
            {
                this.HideMainMenu();
                if (curDrawMode == DRAWING_MODE.LASSO_SELECT)
                {
                    switch_formSelectMask(FormMaskType.LASSO_MASK);
                }                
            }
        }

        private void ucColorDia_VisibleChanged(object sender, EventArgs e)
        {
            if (ucColorDia.Visible == false)
            {
                ucColorPickerDia.Hide();
            }
        }

        /// <summary>
        /// Moving or resizing the selection re-places its action dialog while ucSelectScreen
        /// reports a dialog being drawn. The mask and formTools are then raised again so the dialog
        /// stays above the mask.
        /// </summary>
        private void ucSelectScreen_LocationChanged(object sender, EventArgs e)
        {
            if (ucSelectScreen.is_drawing_dialog)
            {
                adjust_selection_dialog_position();
            }
            formSelectMask.BringToFront();
            formTools.BringToFront();
        }

        private void ucSelectScreen_SizeChanged(object sender, EventArgs e)
        {
            if (ucSelectScreen.is_drawing_dialog)
            {
                adjust_selection_dialog_position();
            }
            formSelectMask.BringToFront();
            formTools.BringToFront();
        }

    
        /// <summary>
        /// Picks the copy-to-board dialog for SELECT and the lasso buttons for both lasso states.
        /// Other modes leave the dialogs as they are.
        /// </summary>
        private void adjust_selection_dialog_position()
        {
            if(curDrawMode == DRAWING_MODE.SELECT)
            {
                ShowCopyItemDialog(FormMaskType.SELECT_MASK);
            }
            else if(curDrawMode == DRAWING_MODE.LASSO_SELECT)
            {
                ShowCopyItemDialog(FormMaskType.LASSO_MASK);
            }
            else if (curDrawMode == DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE)
            {
                ShowCopyItemDialog(FormMaskType.LASSO_MASK);
            }            
        }

        private void ucPhotoViewer_VisibleChanged(object sender, EventArgs e)
        {
            iwbMenu.ResetPhotoViewerImage();
        }

        private void ucCreateDirDlg_VisibleChanged(object sender, EventArgs e)
        {
            if (!ucCreateDirDlg.Visible)
            {
                ucKeyboard.Hide();
            }
        }

        //==============
        //Self Events
        //==============

        #region Event Handler(s)
        private void WhiteBoard_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is UCPasteTemp)
            {
                this.Controls.SetChildIndex(e.Control, 0);
            }
        }

        #region ~ Settings ~
        public void SetAudioSelection(int AudioSelectionIndex)
        {
            iwbSetting.audio_selection_index.MyAudioSelect = AudioSelectionIndex;
        }
        /// <summary>
        /// Must run before the constructor uses listColor, iwbMenu or ucPhotoViewer. It also
        /// creates the default save folder when missing; Directory.CreateDirectory creates any
        /// missing parent folders along the way.
        /// </summary>
        private void InitSettings()
        {
            listColor = new IWBBrushList(iwbSetting);
            iwbMenu = new IWBMainMenu(iwbSetting);

            ucColorDia.set_uccolorPick_color("ucColorPickBtn1", iwbSetting.custom_color1.Color);
            ucColorDia.set_uccolorPick_color("ucColorPickBtn2", iwbSetting.custom_color2.Color);

            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DORMETRO_Annotator";
            strSavingPath = path;
            ucPhotoViewer = new UCPhotoViewer(path);

            if (!Directory.Exists(strSavingPath + "\\" + strDefaultDir))
            {
                Directory.CreateDirectory(strSavingPath + "\\" + strDefaultDir);
            }
        }
        #endregion


        #region ~ Taskbar Icon ~
        private void notifyIconContextMenu_Popup(object sender, EventArgs e)
        {
            notifyIcon.ContextMenu = notifyIconContextMenu;
        }

        private void MenuCloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MenuitemSetting_Click(object sender, EventArgs e)
        {
            this.WhiteBoard_ctrlMainMenuClick(MainMenuButton.Setting);
        }

        /// <summary>
        /// NotifyIcon opens its menu only on right click. A left click calls the non-public
        /// ShowContextMenu through reflection so that it opens the menu too.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                mi.Invoke(notifyIcon, null);
            }
        }
        #endregion

        #region ~ Mouse Events ~

        /// <summary>
        /// Press handler shared by every input surface. It acts only on the left button and only
        /// while the PDF progress dialog is hidden. It closes dialogs, sets up the pen, starts a
        /// new listGP and begins the work for the current mode. Modes other than SELECT, TEXT,
        /// POINT and DRAG also clear the redo history.
        /// </summary>
        private void WhiteBoard_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !ucProgressDlg.Visible)
            {
                if (formSelectMask.Visible)
                {
                    formSelectMask.BringToFront();
                }


                HideDialogs();

                // POINT and TEXT never set activeDrawing, so WhiteBoard_MouseMove ignores moves in
                // those modes.
                if (curDrawMode != DRAWING_MODE.POINT && curDrawMode != DRAWING_MODE.TEXT)
                {
                    activeDrawing = true;
                }

                Point point;
                point = e.Location;
                // Child-control coordinates are moved into the parent's space by adding the
                // parent's location. Forms have no parent, so their points are used as they are.
                Control parentCtrl = (sender as Control).Parent;
                if (parentCtrl != null)
                {
                    point = new Point(point.X + parentCtrl.Location.X, point.Y + parentCtrl.Location.Y);
                }


                pointPre = point;

                // A translucent colour lowers formPath's opacity to its alpha, so the preview
                // looks like the committed result.
                change_formPath_opacity(listColor.CurrentBrush.BrushColor);

                if (penDraw == null)
                {
                    penDraw = new Pen(listColor.CurrentBrush.BrushColor, listColor.CurrentBrush.BrushWidth);
                    penDraw.StartCap = LineCap.Round;    //for handwriting style
                    penDraw.EndCap = LineCap.Round;    //for handwriting style
                }
                else
                {
                    //update with the new pen
                    penDraw.Color = listColor.CurrentBrush.BrushColor;
                    penDraw.Width = listColor.CurrentBrush.BrushWidth;
                }
                // Colours other than the erase colour are made opaque for the preview pen.
                // Translucency then comes only from formPath.Opacity, so alpha is not applied
                // twice.
                if (listColor.CurrentBrush.BrushColor != iwbSetting.eraser_transparent.Color)
                {
                    //see the drawing even inside transparent mode
                    penDraw.Color = Color.FromArgb(penDraw.Color.R, penDraw.Color.G, penDraw.Color.B);
                }

                GraphicsPath gp = new GraphicsPath();
                // A new list for each stroke. The previous list stays with the IWBShape that the
                // last release stored.
                listGP = new List<GraphicsPath>();

                if (curDrawMode == DRAWING_MODE.TEXT)
                {
                    if (!ucTextBox.Visible)
                    {
                        ucTextBox.Location = point;
                        ucTextBox.showTextbox();
                    }
                }
                else if (curDrawMode == DRAWING_MODE.SELECT)
                {
                    // SELECT starts a move or resize of the selection rectangle from the press
                    // point and raises the dark mask under formTools.
                    ucSelectScreen.SetPrePoint(point);
                    formSelectMask.BringToFront();
                    formSelectMask.Show();
                    formTools.BringToFront();
                }
                else if (curDrawMode == DRAWING_MODE.LASSO_SELECT)
                {
                    // A new lasso hides the previous action buttons and starts the region at the
                    // press point.
                    ucCopyDrawing.Hide();
                    ucSelectScreen.Show();
                    ucSelectScreen.SetLassoSizeStartPoint(point);
                    formSelectMask.BringToFront();
                    formSelectMask.Show();
                }
                else if (curDrawMode == DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE)
                {
                    // A press inside a finished lasso starts a move. On the first such press (no
                    // duplicate yet and the delete button showing), the region's pixels are copied
                    // into pb_image and the region is emptied in myImage by
                    // draw_select_region_empty, which adds an undo record. The lifted pixels are
                    // drawn back during moves.
                    ucSelectScreen.SetPrePoint(point);
                    if (ucSelectScreen.have_duplicate_img == false && ucCopyDrawing.btn_delete.Visible == true)
                    {
                        Image curImg = GetSelectFrom_formTransparent(new Rectangle(ucSelectScreen.Location.X, ucSelectScreen.Location.Y, ucSelectScreen.Width, ucSelectScreen.Height));
                        ucSelectScreen.pb_image.Image = (Bitmap)curImg;
                        ucSelectScreen.pb_image.Hide();
                        draw_select_region_empty();
                    }                    
                    ucCopyDrawing.view_step2_btn();
                    SetMainImage();
                }
                else if (curDrawMode == DRAWING_MODE.LINE ||
                    curDrawMode == DRAWING_MODE.CIRCLE ||
                    curDrawMode == DRAWING_MODE.RECTANGLE ||
                    curDrawMode == DRAWING_MODE.TRIANGLE ||
                    curDrawMode == DRAWING_MODE.FILL_CIRCLE ||
                    curDrawMode == DRAWING_MODE.FILL_RECTANGLE ||
                    curDrawMode == DRAWING_MODE.FILL_TRIANGLE)
                {
                    //only these will use start point
                    pointStart = point;
                }
                else if (curDrawMode == DRAWING_MODE.ERASE)
                {
                    //get the radius,it will be an rectangle
                    int radius = listColor.CurrentBrush.BrushWidth / 2;
                    // The eraser footprint is a square of twice half the brush width, so odd
                    // widths round down: width 15 gives radius 7 and a 14 by 14 box.
                    Rectangle preErasingRec = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);

                    gPath.DrawEllipse(new Pen(Color.Black, 2), preErasingRec);

                    // SourceCopy stays in force until the ERASE branch of the release restores
                    // SourceOver, so each move erases by replacing pixels.
                    gMain.CompositingMode = CompositingMode.SourceCopy;
                    // Background 0 gets the key colour (see-through), and backgrounds 3 and up get
                    // white. Other background numbers fill nothing here.
                    if (listBkgnd.CurrentBkgnd.BkgndNum == 0)
                    {
                        gMain.FillEllipse(new SolidBrush(iwbSetting.eraser_transparent.Color), preErasingRec);
                    }
                    else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3)
                    {
                        gMain.FillEllipse(new SolidBrush(WHITEBOARD_BOTTOM_COLOR), preErasingRec);
                    }
                    SetMainImage();

                    // The press footprint is recorded as an ellipse path, the first entry of
                    // listGP.
                    gp.AddEllipse(preErasingRec);
                    listGP.Add(gp);


                    listPoint.Add(point);
                }
                else if (curDrawMode == DRAWING_MODE.PEN)//use original method to get point in different time so we don't need to do point array operation
                {
                    // The press paints a dot of brush width on the preview only and records it as
                    // the first path in listGP.
                    int radius = listColor.CurrentBrush.BrushWidth / 2;
                    Rectangle rectPoint = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);

                    gPath.FillEllipse(new SolidBrush(listColor.CurrentBrush.BrushColor), rectPoint);
                    gp.AddEllipse(rectPoint);
                    listGP.Add(gp);
                    listPoint.Add(point);
                }
                else if (curDrawMode == DRAWING_MODE.SPOTLIGHT || curDrawMode == DRAWING_MODE.SCREENSHADE)
                {
                    pointStart = point;
                    formSpotlightMask.BringToFront();
                }

                // New input makes the redo history stale, so it is cleared for this background and
                // the redo button is disabled to match.
                if (curDrawMode != DRAWING_MODE.SELECT && curDrawMode != DRAWING_MODE.TEXT && curDrawMode != DRAWING_MODE.POINT && curDrawMode != DRAWING_MODE.DRAG)
                {
                    iwbMenu.BtnRedoEnable = false;
                    listGraphics.ClearRedo(listBkgnd.CurrentBkgnd.BkgndNum);
                }
            }
        }

        /// <summary>
        /// Move handler. It acts only between a press that set activeDrawing and the release. Each
        /// branch updates the preview or the selection state for one tool, and pointPre moves to
        /// the current point at the end so the next move continues from there.
        /// </summary>
        private void WhiteBoard_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeDrawing)
            {
                int radius = 0;
                Rectangle preErasingRec;

                Point point;
                point = e.Location;
                Control parentCtrl = (sender as Control).Parent;
                if (parentCtrl != null)
                {
                    point = new Point(point.X + parentCtrl.Location.X, point.Y + parentCtrl.Location.Y);
                }

                if (curDrawMode == DRAWING_MODE.PEN)
                {
                    // Handwriting mode adds the point and lets CalculateBezierPointEX draw a
                    // smoothed piece, which draws nothing until four points exist. Plain mode
                    // draws the straight segment on the preview.
                    if (listColor.CurrentBrush.BrushHandWritingStyle == true)
                    {
                        listPoint.Add(point);

                        CalculateBezierPointEX(gPath, penDraw, listPoint.ToArray(), DRAW_SIZE_TYPE.STROKE);
                    }
                    else
                    {
                        gPath.DrawLine(penDraw, pointPre, point);
                    }
                    // Each move adds one two-point path. The release builds the IWBShape from
                    // these paths.
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddLine(pointPre, point);
                    listGP.Add(gp);
                }
                else if (curDrawMode == DRAWING_MODE.ERASE)
                {
                    // preErasingPen is the same Pen object as penDraw, so this changes penDraw's
                    // colour until the release or the next press restores it.
                    Pen preErasingPen = penDraw;
                    if (listBkgnd.CurrentBkgnd.BkgndNum == 0)
                    {
                        preErasingPen.Color = iwbSetting.eraser_transparent.Color;
                    }
                    else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3)
                    {
                        preErasingPen.Color = WHITEBOARD_BOTTOM_COLOR;
                    }
                    // The preview is cleared on every move so only the current eraser outline
                    // shows.
                    gPath.Clear(formPath.TransparencyKey);

                    if (listColor.CurrentBrush.BrushHandWritingStyle == true)
                    {

                        listPoint.Add(point);

                        // The handwriting eraser erases straight into gMain, sized by speed
                        // through ERASER_AUTOSIZE. The returned width sizes the outline drawn on
                        // the preview.
                        Pen calculatedErasingPen = CalculateBezierPointEX(gMain, preErasingPen, listPoint.ToArray(), DRAW_SIZE_TYPE.ERASER_AUTOSIZE);

                        radius = (int)calculatedErasingPen.Width / 2;

                        preErasingRec = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);
                        gPath.DrawEllipse(new Pen(Color.Black, 2), preErasingRec);

                    }
                    else
                    {
                        // The plain eraser draws the segment in the erase colour on gMain. Because
                        // gMain has been in SourceCopy since the press, this replaces pixels.
                        gMain.DrawLine(penDraw, pointPre, point);

                        //get the radius,it will be an rectangle
                        radius = listColor.CurrentBrush.BrushWidth / 2;
                        preErasingRec = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);

                        gPath.DrawEllipse(new Pen(Color.Black, 2), preErasingRec);
                    }

                    // Passing the segment ends lets the major-version-5 path redraw only the area
                    // around the segment.
                    SetMainImage(pointPre, point);

                    GraphicsPath gp = new GraphicsPath();
                    gp.AddLine(pointPre, point);
                    listGP.Add(gp);
                }
                else if (curDrawMode == DRAWING_MODE.LINE)
                {
                    // Shape previews are drawn on a fresh full-size bitmap filled with the key
                    // colour and then copied over formPath with SourceCopy, which wipes the
                    // previous preview. On major version 5 the key is made transparent and
                    // formPath is cleared first.
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(formPath.TransparencyKey);
                            g.DrawLine(penDraw, pointStart, point);
                            if (isOSWinXP)
                            {
                                bmp.MakeTransparent(formPath.TransparencyKey);
                                gPath.Clear(formTransparent.TransparencyKey);
                            }
                            gPath.DrawImage(bmp, new Point(0, 0));
                        }
                    }
                }
                else if (curDrawMode == DRAWING_MODE.CIRCLE || curDrawMode == DRAWING_MODE.FILL_CIRCLE)
                {
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(formPath.TransparencyKey);

                            // The ellipse is bounded by the start point and the current point,
                            // with a size of current minus start.
                            if (curDrawMode == DRAWING_MODE.CIRCLE)
                            {
                                g.DrawEllipse(penDraw, new Rectangle(pointStart, new Size(point.X - pointStart.X, point.Y - pointStart.Y)));
                            }
                            else if (curDrawMode == DRAWING_MODE.FILL_CIRCLE)
                            {
                                SolidBrush brush = new SolidBrush(penDraw.Color);
                                g.FillEllipse(brush, new Rectangle(pointStart, new Size(point.X - pointStart.X, point.Y - pointStart.Y)));
                            }

                            if (isOSWinXP)
                            {
                                bmp.MakeTransparent(formPath.TransparencyKey);
                                gPath.Clear(formTransparent.TransparencyKey);
                            }
                            gPath.DrawImage(bmp, new Point(0, 0));
                        }
                    }
                }
                else if (curDrawMode == DRAWING_MODE.TRIANGLE || curDrawMode == DRAWING_MODE.FILL_TRIANGLE)
                {
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(formPath.TransparencyKey);

                            // The triangle's base runs along the current row and its apex sits
                            // halfway across on the start row. Start (100,50) and current
                            // (200,150) give (100,150), (150,50) and (200,150).
                            Point[] point_array = { new Point(pointStart.X, point.Y),
                                                        new Point(pointStart.X + (point.X - pointStart.X) /2 ,pointStart.Y),
                                                        new Point(point.X, point.Y)};

                            if (curDrawMode == DRAWING_MODE.TRIANGLE)
                            {
                                g.DrawPolygon(penDraw, point_array);
                            }
                            else if (curDrawMode == DRAWING_MODE.FILL_TRIANGLE)
                            {
                                SolidBrush brush = new SolidBrush(penDraw.Color);
                                g.FillPolygon(brush, point_array);
                            }

                            if (isOSWinXP)
                            {
                                bmp.MakeTransparent(formPath.TransparencyKey);
                                gPath.Clear(formTransparent.TransparencyKey);
                            }
                            gPath.DrawImage(bmp, new Point(0, 0));
                        }
                    }
                }
                else if (curDrawMode == DRAWING_MODE.RECTANGLE || curDrawMode == DRAWING_MODE.FILL_RECTANGLE)
                {
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(formPath.TransparencyKey);

                            if (curDrawMode == DRAWING_MODE.RECTANGLE)
                            {
                                // CalculateRect normalises the two corners, so the rectangle works
                                // for any drag direction.
                                g.DrawRectangle(penDraw, CalculateRect(pointStart, point));
                            }
                            else if (curDrawMode == DRAWING_MODE.FILL_RECTANGLE)
                            {
                                SolidBrush brush = new SolidBrush(penDraw.Color);
                                g.FillRectangle(brush, CalculateRect(pointStart, point));

                            }

                            if (isOSWinXP)
                            {
                                bmp.MakeTransparent(formPath.TransparencyKey);
                                gPath.Clear(formTransparent.TransparencyKey);
                            }
                            gPath.DrawImage(bmp, new Point(0, 0));
                        }
                    }
                }
                else if (curDrawMode == DRAWING_MODE.DRAG)
                {
                    SetCursor(CURSOR_STATUS.DRAG);

                    // pointDrag moves opposite to the mouse. Moving the pointer 20 px right lowers
                    // pointDrag.X by 20, so the content follows the hand, and DrawZoomImage then
                    // clamps the offset.
                    int x = pointDrag.X + (pointPre.X - point.X);
                    int y = pointDrag.Y + (pointPre.Y - point.Y);
                    pointDrag = new Point(x, y);
                    DrawZoomImage();
                }
                else if(curDrawMode == DRAWING_MODE.SELECT)
                {
                    // SELECT keeps moving or resizing the selection and keeps the mask under
                    // formTools.
                    ucSelectScreen.StartMoving(point);
                    formSelectMask.BringToFront();
                    formSelectMask.Show();
                    formTools.BringToFront();
                }
                else if (curDrawMode == DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE )                
                {
                    // The lifted lasso image is drawn on a clone of myImage at the selection's new
                    // location and shown. myImage itself stays unchanged until
                    // confirm_select_click.
                    ucSelectScreen.Show();                    
                    ucSelectScreen.StartMoving(point);

                    Bitmap tmp_bmp = (Bitmap)myImage.Clone();
                    using (Graphics g = Graphics.FromImage(tmp_bmp))
                    {
                        ucSelectScreen.Refresh();
                        g.DrawImage(ucSelectScreen.pb_image.Image, ucSelectScreen.Location.X, ucSelectScreen.Location.Y);
                        g.Flush();
                    }
                    SetMainImage(tmp_bmp);
                    tmp_bmp.Dispose();
                    tmp_bmp = null;
                }
                else if (curDrawMode == DRAWING_MODE.LASSO_SELECT)
                {
                    // While the lasso is drawn, the selection grows to the current point.
                    ucSelectScreen.Show();
                    ucSelectScreen.SetLassoSize(point);                    
                    ucSelectScreen.BringToFront();
                }
                else if (curDrawMode == DRAWING_MODE.SPOTLIGHT)
                {
                    // The spotlight moves by the mouse delta, but only while its mask is visible.
                    if (formSpotlightMask.Visible == true)
                    {
                        pointSpotlightLeftTop.X += point.X - pointPre.X;
                        pointSpotlightLeftTop.Y += point.Y - pointPre.Y;
                        DrawSpotlightImage();
                    }
                }

                pointPre = point;
            }

        }

        /// <summary>
        /// Release handler, run for any button. It restores the pen, commits pen, eraser and shape
        /// work to gMain and listGraphics, advances the select and lasso states, then clears the
        /// point list and preview and refreshes the undo button.
        /// </summary>
        private void WhiteBoard_MouseUp(object sender, MouseEventArgs e)
        {
            // The pen exists once a left-button press has made it.
            if (penDraw != null)
            {
                penDraw.Color = listColor.CurrentBrush.BrushColor;
                penDraw.Width = listColor.CurrentBrush.BrushWidth;
            }

            Point point;
            point = e.Location;
            Control parentCtrl = (sender as Control).Parent;
            if (parentCtrl != null)
            {
                point = new Point(point.X + parentCtrl.Location.X, point.Y + parentCtrl.Location.Y);
            }
            // Clearing activeDrawing first makes any late moves do nothing.
            if (activeDrawing)
            {
                activeDrawing = false;

                // Nothing is committed when the release point equals pointStart. Presses set
                // pointStart only in shape, spotlight and screenshade modes, so other modes
                // compare against whatever value it last held.
                if (System.Math.Abs(pointStart.X - point.X) != 0 ||
                    System.Math.Abs(pointStart.Y - point.Y) != 0)
                //For increasing performance. If the mouse down's position is 
                //same as mouse up's position, we don't have to do anything.
                {
                    IWBShape myShape = null;
                    // gpOriginal receives the outline for shapes. Pen and eraser build their
                    // IWBShape from listGP instead.
                    GraphicsPath gpOriginal = new GraphicsPath();

                    // A new pen for the stored record, so later changes to penDraw cannot alter
                    // shapes already saved.
                    Pen pen = new Pen(listColor.CurrentBrush.BrushColor, listColor.CurrentBrush.BrushWidth);
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;    //for handwriting style
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;    //for handwriting style

                    switch (curDrawMode)
                    {
                        case DRAWING_MODE.LINE:
                            gpOriginal.AddLine(pointStart, point);
                            break;
                        case DRAWING_MODE.CIRCLE:
                        case DRAWING_MODE.FILL_CIRCLE:
                            gpOriginal.AddEllipse(pointStart.X, pointStart.Y, point.X - pointStart.X, point.Y - pointStart.Y);
                            break;
                        case DRAWING_MODE.TRIANGLE:
                        case DRAWING_MODE.FILL_TRIANGLE:
                            Point[] point_array = { new Point(pointStart.X, point.Y), 
                                                        new Point(pointStart.X + (point.X - pointStart.X) /2 ,pointStart.Y),
                                                        new Point(point.X, point.Y)};

                            gpOriginal.AddPolygon(point_array);

                            break;
                        case DRAWING_MODE.RECTANGLE:
                        case DRAWING_MODE.FILL_RECTANGLE:
                            gpOriginal.AddRectangle(CalculateRect(pointStart, point));
                            break;
                        case DRAWING_MODE.PEN:
                            // STROKE replays with speed-based widths through the Bezier smoother;
                            // the plain case replays the straight segments.
                            if (listColor.CurrentBrush.BrushHandWritingStyle == true)
                            {
                                
                                myShape = new IWBShape(listGP, curDrawMode, pen,DRAW_SIZE_TYPE.STROKE);
                                
                            }
                            else
                            {
                                myShape = new IWBShape(listGP, curDrawMode, pen);
                            }

                            // Pen strokes were only previewed on formPath until now; this draws
                            // the stroke into myImage.
                            DrawIWBGraphics(ref gMain, myShape);

                            break;
                        case DRAWING_MODE.ERASE:
                            if (listColor.CurrentBrush.BrushHandWritingStyle == true)
                            {
                                
                                myShape = new IWBShape(listGP, curDrawMode, pen,DRAW_SIZE_TYPE.ERASER_AUTOSIZE);
                                
                            }
                            else
                            {
                                myShape = new IWBShape(listGP, curDrawMode, pen);
                            }

                            // Replaying the eraser writes the erase colour. gMain then goes back
                            // to SourceOver, undoing the SourceCopy set at the press.
                            DrawIWBGraphics(ref gMain, myShape);
                            gMain.CompositingMode = CompositingMode.SourceOver;
                            break;
                    }

                    // Fill shapes are drawn and stored with a brush. Outlines are drawn with
                    // penDraw but stored with the fresh pen.
                    if (curDrawMode != DRAWING_MODE.ERASE && curDrawMode != DRAWING_MODE.PEN)
                    {
                        IWBShape mySpecialShape;
                        if (curDrawMode == DRAWING_MODE.FILL_RECTANGLE)
                        {
                            SolidBrush fillBrush = new SolidBrush(listColor.CurrentBrush.BrushColor);
                            gMain.FillRectangle(fillBrush, CalculateRect(pointStart, point));
                            mySpecialShape = new IWBShape(gpOriginal, curDrawMode, fillBrush);
                            myShape = mySpecialShape;
                        }
                        else if (curDrawMode == DRAWING_MODE.FILL_CIRCLE)
                        {
                            SolidBrush fillBrush = new SolidBrush(listColor.CurrentBrush.BrushColor);
                            gMain.FillEllipse(fillBrush, new Rectangle(pointStart, new Size(point.X - pointStart.X, point.Y - pointStart.Y)));
                            mySpecialShape = new IWBShape(gpOriginal, curDrawMode, fillBrush);
                            myShape = mySpecialShape;
                        }
                        else if (curDrawMode == DRAWING_MODE.FILL_TRIANGLE)
                        {
                            SolidBrush fillBrush = new SolidBrush(listColor.CurrentBrush.BrushColor);
                            Point[] point_array = { new Point(pointStart.X, point.Y), 
                                                        new Point(pointStart.X + (point.X - pointStart.X) /2 ,pointStart.Y),
                                                        new Point(point.X, point.Y)};

                            gMain.FillPolygon(fillBrush, point_array);
                            mySpecialShape = new IWBShape(gpOriginal, curDrawMode, fillBrush);
                            myShape = mySpecialShape;
                        }
                        else if (curDrawMode == DRAWING_MODE.LINE ||
                           curDrawMode == DRAWING_MODE.CIRCLE ||
                           curDrawMode == DRAWING_MODE.TRIANGLE ||
                            curDrawMode == DRAWING_MODE.RECTANGLE)
                        {
                            gMain.DrawPath(penDraw, gpOriginal);
                            myShape = new IWBShape(gpOriginal, curDrawMode, pen);
                        }
                    }
                    // Only real commits are recorded. Select, lasso, spotlight and drag leave
                    // myShape null.
                    if (myShape != null)
                        listGraphics.AddItem(listBkgnd.CurrentBkgnd.BkgndNum, new UndoRedo(myShape, UndoRedoAction.DRAW));

                }
            }
            // SELECT finishes the move or resize and shows the copy dialog beside the selection.
            if (curDrawMode == DRAWING_MODE.SELECT)
            {

                ucSelectScreen.EndMoving();
                formSelectMask.BringToFront();
                formSelectMask.Show();                

                formTools.BringToFront();
                ShowCopyItemDialog(FormMaskType.SELECT_MASK);
            }
            else if (curDrawMode == DRAWING_MODE.LASSO_SELECT)
            {
                // The lasso region is finished: the action buttons show, and the mode moves to
                // LASSO_SELECT_FINISH_TO_MOVE so the next press drags the region.
                ucSelectScreen.SetLassoSizeEnd();
                ucSelectScreen.need_call_undo = false;
                ShowCopyItemDialog(FormMaskType.LASSO_MASK);
                curDrawMode = DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE;
                ucCopyDrawing.view_step1_btn();
            }
            else if (curDrawMode == DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE)
            {
                ucSelectScreen.Show();
                ucSelectScreen.EndMoving();
                ShowCopyItemDialog(FormMaskType.LASSO_MASK);
                
            }
            else if(curDrawMode != DRAWING_MODE.DRAG)
            {
                // Other modes refresh the display; DRAG has already updated the view while moving.
                SetMainImage();
            }            

            

            pointPre = point;

            listPoint.Clear();
            

            // The preview is cleared to the key colour, leaving formPath see-through.
            gPath.Clear(formPath.TransparencyKey);
            iwbMenu.BtnUndoEnable = listGraphics.GetUndoCount(listBkgnd.CurrentBkgnd.BkgndNum) > 0;
            // Undoes the lowered opacity that change_formPath_opacity set at the press.
            formPath.Opacity = 1;
            formTools.BringToFront();
        }

        #region ~ Drawing Mode(s) ~
        /// <summary>
        /// Switches the tool. Shape modes keep the colour dialog open, because that dialog itself
        /// picks shapes; other modes close dialogs. Any visible selection is cancelled. Drawing
        /// tools switch a MOUSE background back to DESKTOP before setting the cursor.
        /// </summary>
        public void MenuSetDrawingMode(DRAWING_MODE mode)
        {
            // A lasso in progress keeps activeDrawing, so the current drag is not cut off.
            if (curDrawMode != DRAWING_MODE.LASSO_SELECT)
            {
                activeDrawing = false;
            }
            curDrawMode = mode;

            switch (mode)
            {
                case DRAWING_MODE.LINE:
                case DRAWING_MODE.RECTANGLE:
                case DRAWING_MODE.CIRCLE:
                case DRAWING_MODE.TRIANGLE:
                case DRAWING_MODE.FILL_RECTANGLE:
                case DRAWING_MODE.FILL_CIRCLE:
                case DRAWING_MODE.FILL_TRIANGLE:
                    break;
                default:
                    HideDialogs();
                    break;
            }

            // Cancels any visible selection through cancel_select_click before the new mode takes
            // effect.
            cancel_action();
            switch (mode)
            {
                case DRAWING_MODE.POINT:
                    SetCursor(CURSOR_STATUS.DEFAULT);
                    break;
                case DRAWING_MODE.ERASE:
                    // The eraser uses the erase brush, whose colour drives the key-colour and
                    // white rules in the handlers.
                    listColor.SetCurrentBrush(BRUSH_MODE.ERASE);
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
                    }
                    SetCursor(CURSOR_STATUS.ERASER);
                    
                    break;
                case DRAWING_MODE.PEN:
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
                    }
                    SetCursor(CURSOR_STATUS.DRAWING);
                    break;
                case DRAWING_MODE.LINE:
                case DRAWING_MODE.CIRCLE:
                case DRAWING_MODE.FILL_CIRCLE:
                case DRAWING_MODE.RECTANGLE:
                case DRAWING_MODE.FILL_RECTANGLE:
                case DRAWING_MODE.TRIANGLE:
                case DRAWING_MODE.FILL_TRIANGLE:
                    // Shape modes update the menu icon in the shape colour and switch to the shape
                    // brush.
                    iwbMenu.SetShapeIcon(mode, iwbSetting.shape.Color);
                    listColor.SetCurrentBrush(BRUSH_MODE.SHAPE);
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
                    }
                    SetCursor(CURSOR_STATUS.DRAWING);
                    // The chosen shape is saved to settings. The cursor is set twice, ending on
                    // SHAPE.
                    iwbSetting.shape.DrawShape = mode;
                    SetCursor(CURSOR_STATUS.SHAPE);
                    break;
                case DRAWING_MODE.SELECT:
                    SetCursor(CURSOR_STATUS.SELECT);
                    break;
                case DRAWING_MODE.LASSO_SELECT:
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
                    }
                    SetCursor(CURSOR_STATUS.SHAPE);
                    break;
                case DRAWING_MODE.TEXT:
                    break;
            }
        }
        #endregion

        #region ~ Background Mode(s) ~
        /// <summary>
        /// Switches the background. Order matters: dialogs close and any selection is cancelled,
        /// then the current page's image is saved as its thumbnail before the current background
        /// changes, so returning later restores that drawing. P2V does not change the current
        /// background.
        /// </summary>
        public void MenuSetBkgndMode(BACKGROUND_MODE mode)
        {
            this.HideDialogs();
            cancel_action();

            SaveBitmap2Thumbnail();

            //preload the BackGroundMode
            IWBBackground pre_iwbBkgnd = listBkgnd.CurrentBkgnd;

            if (mode != BACKGROUND_MODE.P2V) //P2V need  to stay on wb for changing result.
            {
                listBkgnd.SetCurrentBkgnd(mode);
            }

            // The whiteboard page bar hides for any mode other than WHITEBOARD.
            if (mode != BACKGROUND_MODE.WHITEBOARD)
            {
                if (ucWBModeMenu.Visible == true)
                {
                    ucWBModeMenu.Hide();
                }
            }


            //clear all shapes drawn on the background
            switch (mode)
            {
                // MOUSE and WHITEBOARD leave myImage alone here, and WHITEBOARD repaints through
                // SetWBPage below. Other modes rebuild myImage from the new background's
                // thumbnail, or replay its records when it has no thumbnail.
                case BACKGROUND_MODE.MOUSE:
                    break;
                case BACKGROUND_MODE.WHITEBOARD:
                    break;
                default:
                    gMain.Clear(iwbSetting.eraser_transparent.Color);
                    gMain.CompositingMode = CompositingMode.SourceOver;
                    if (listBkgnd.CurrentBkgnd.Thumbnail != null)
                    {
                        // The bitmap returned by Thumbnail is disposed after it has been drawn.
                        using (Bitmap bmp = listBkgnd.CurrentBkgnd.Thumbnail)
                        {
                            gMain.DrawImage(bmp, new Point(0, 0));
                        }
                    }
                    else
                    {
                        List<UndoRedo> shapelist = listGraphics.GetShapeList(listBkgnd.CurrentBkgnd.BkgndNum);
                        if (shapelist.Count > 0)
                        {
                            using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                            {
                                Graphics tmp_G = Graphics.FromImage(bmp);
                                DrawIWBGraphics(ref tmp_G, shapelist);
                                tmp_G.Dispose();
                                gMain.DrawImage(bmp, new Point(0, 0));
                            }
                        }
                    }
                    break;
            }

            switch (mode)
            {
                case BACKGROUND_MODE.DESKTOP:
                    receive_event_form.Opacity = 0.01;

                    // Leaving MOUSE reapplies the menu's drawing mode. The background is already
                    // DESKTOP by then, so MenuSetDrawingMode does not call back into this method.
                    if (pre_iwbBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        MenuSetDrawingMode(iwbMenu.GetCurrentDrawingMode());
                    }
                    break;
                case BACKGROUND_MODE.WHITEBOARD:
                    receive_event_form.Opacity = 0.01;
                    // The page bar is built for the current page count before the page is painted
                    // and the menu switches to its whiteboard layout.
                    ucWBModeMenu.ShowWBModeMenu(listBkgnd.GetWhiteBoardCount());

                    SetWBPage(listBkgnd.CurrentBkgnd);
                    iwbMenu.SetWhiteBoardMode();
                    iwbMenu.ChangeLayout();

                    MenuSetDrawingMode(iwbMenu.GetCurrentDrawingMode());

                    ucWBModeMenu.Show();
                    break;
                case BACKGROUND_MODE.MOUSE:

                    receive_event_form.Opacity = 0;

                    // In MOUSE mode formTransparent shows only while the menu is in drawing mode.
                    if (!iwbMenu.IsDrawingMode)
                    {
                        formTransparent.Hide();
                    }
                    else
                    {
                        formTransparent.Show();
                    }

                    MenuSetDrawingMode(DRAWING_MODE.POINT);
                    break;
            }

            SetMainImage();

            // MOUSE mode reads undo and redo counts from the desktop's key, DesktopKeyNumber,
            // rather than its own background number.
            if (mode == BACKGROUND_MODE.MOUSE)
            {
                iwbMenu.BtnRedoEnable = listGraphics.GetRedoCount(listBkgnd.DesktopKeyNumber) > 0;
                iwbMenu.BtnUndoEnable = listGraphics.GetUndoCount(listBkgnd.DesktopKeyNumber) > 0;
            }
            else
            {
                iwbMenu.BtnRedoEnable = listGraphics.GetRedoCount(listBkgnd.CurrentBkgnd.BkgndNum) > 0;
                iwbMenu.BtnUndoEnable = listGraphics.GetUndoCount(listBkgnd.CurrentBkgnd.BkgndNum) > 0;
            }
        }
        #endregion


        /// <summary>
        /// Enters lasso mode. Dialogs close, the mode is set, the mask switches to the lasso style,
        /// and an empty selection is placed in the upper third of the screen, ready for the first
        /// press.
        /// </summary>
        private void MenuSetLassoMode()
        {
            HideDialogs();
            MenuSetDrawingMode(DRAWING_MODE.LASSO_SELECT);
            switch_formSelectMask(FormMaskType.LASSO_MASK);            
            formSelectMask.BringToFront();
            formSelectMask.Show();
            ucCopyDrawing.Hide();
            ucSelectScreen.is_drawing_dialog = false;
            ucSelectScreen.Size = new Size(0, 0);
            ucSelectScreen.Location = new Point((this.Width - ucSelectScreen.Width) / 2, (this.Height - ucSelectScreen.Height) / 3);
            ucSelectScreen.BackColor = formSelectMask.TransparencyKey;
            ucSelectScreen.Show();
            ucSelectScreen.BringToFront();
        }

        /// <summary>
        /// SELECT_MASK darkens the screen with black at 80%. LASSO_MASK fills the mask with its key
        /// colour at full opacity, so the mask itself is see-through.
        /// </summary>
        private void switch_formSelectMask(FormMaskType mask)
        {
            switch (mask)
            {
                case FormMaskType.SELECT_MASK:
                    formSelectMask.BackColor = Color.Black;
                    formSelectMask.Opacity = 0.8;
                    break;
                case FormMaskType.LASSO_MASK:
                    formSelectMask.BackColor = formSelectMask.TransparencyKey;
                    formSelectMask.Opacity = 1;
                    break;                
            }
        }

        #region ~ Spotlight/Screen~
        /// <summary>
        /// Screenshade dragging uses screen coordinates from Cursor.Position, so the reference
        /// point does not shift as the shade moves under the pointer.
        /// </summary>
        private void pbSpotlight_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (curScreenShadeMode == SCREENSHADE_MODE.SCREEN_SHADE)
                {
                    pointPre = new Point(Cursor.Position.X, Cursor.Position.Y);
                }
            }
        }

        /// <summary>
        /// Moves the whole shade by the screen-space delta and repaints it.
        /// </summary>
        private void pbSpotlight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (curScreenShadeMode == SCREENSHADE_MODE.SCREEN_SHADE)
                {
                    Point pointNew;

                    pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                    pointScreenshadeLeftTop = new Point(pointScreenshadeLeftTop.X + (pointNew.X - pointPre.X), pointScreenshadeLeftTop.Y + (pointNew.Y - pointPre.Y));
                    pointPre = pointNew;
                    DrawScreenshadeImage();
                }
            }
        }

        /// <summary>
        /// Starting an edge drag stores the press point and the current size, which the top and
        /// left handlers use for their limits.
        /// </summary>
        private void Drag_Screenshade_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A new Cursor is built from the embedded cursor bytes on each press and hover.
                formSpotlightMask.Cursor = new Cursor(new MemoryStream(Properties.Resources.cursorDrag));
                pointStart = pointPre = new Point(Cursor.Position.X, Cursor.Position.Y);
                pre_screenshade_width = screenshade_width;
                pre_screenshade_height = screenshade_height;
            }
            formSpotlightMask.BringToFront();
        }

        private void Drag_Screenshade_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                formSpotlightMask.Cursor = Cursors.Default;
            }
            formSpotlightMask.BringToFront();
        }

        private void Drag_Screenshade_MouseHover(object sender, EventArgs e)
        {
            formSpotlightMask.Cursor = new Cursor(new MemoryStream(Properties.Resources.cursorDrag));
        }

        private void Drag_Screenshade_MouseLeave(object sender, EventArgs e)
        {
            formSpotlightMask.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Dragging the top edge moves the top with the mouse and changes the height to match. The
        /// limit is the press Y plus the starting height minus 80: with press Y 200 and height 300
        /// it is 420, so a pointer at 430 gives top 420 and height 80.
        /// </summary>
        private void UpDrag_Screenshade_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                if (pointNew.Y > pointStart.Y + pre_screenshade_height - screenshade_min_height)
                {
                    screenshade_height = screenshade_min_height;
                    pointScreenshadeLeftTop = new Point(pointScreenshadeLeftTop.X, pointStart.Y + pre_screenshade_height - screenshade_min_height);
                }
                else
                {
                    screenshade_height = screenshade_height - (pointNew.Y - pointPre.Y);
                    pointScreenshadeLeftTop = new Point(pointScreenshadeLeftTop.X, pointNew.Y);
                }
                DrawScreenshadeImage();
                pointPre = pointNew;
            }
        }

        /// <summary>
        /// Dragging the bottom edge changes the height by the mouse delta. When the pointer is
        /// above top + 80, the height becomes 80.
        /// </summary>
        private void DownDrag_Screenshade_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                if ((pointNew.Y) < pointScreenshadeLeftTop.Y + screenshade_min_height)
                {
                    screenshade_height = screenshade_min_height;
                }
                else
                {
                    screenshade_height = screenshade_height + (pointNew.Y - pointPre.Y);
                }
                DrawScreenshadeImage();
                pointPre = pointNew;
            }
        }

        /// <summary>
        /// Left edge, the mirror of the top edge. With press X 100 and starting width 500 the limit
        /// is 500: left of it the left edge follows the mouse, otherwise the width is 100 and the
        /// left edge sits at 500.
        /// </summary>
        private void LeftDrag_Screenshade_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                if (pointNew.X < pointStart.X + pre_screenshade_width - screenshade_min_width)
                {
                    screenshade_width = screenshade_width - (pointNew.X - pointPre.X);
                    pointScreenshadeLeftTop = new Point(pointNew.X, pointScreenshadeLeftTop.Y);
                }
                else
                {
                    screenshade_width = screenshade_min_width;
                    pointScreenshadeLeftTop = new Point(pointStart.X + pre_screenshade_width - screenshade_width, pointScreenshadeLeftTop.Y);
                }
                DrawScreenshadeImage();
                pointPre = pointNew;
            }
        }

        /// <summary>
        /// Right edge, like the bottom edge: the width follows the delta, with 100 as the floor
        /// once the pointer is within 100 px of the left edge.
        /// </summary>
        private void RightDrag_Screenshade_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                if ((pointNew.X) < pointScreenshadeLeftTop.X + screenshade_min_width)
                {
                    screenshade_width = screenshade_min_width;
                }
                else
                {
                    screenshade_width = screenshade_width + (pointNew.X - pointPre.X);
                }
                DrawScreenshadeImage();
                pointPre = pointNew;
            }
        }

        /// <summary>
        /// Stores the press point and the current radius as the base for the resize ratio.
        /// </summary>
        private void pbResize_Spotlight_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pointStart = new Point(Cursor.Position.X, Cursor.Position.Y);
                previous_spotlight_radius = spotlight_radius;
            }
        }

        /// <summary>
        /// Resizing scales the radius by the pointer's distance from the circle's left-top,
        /// relative to the distance at the press. Radius 100, pressed 200 px away and now 300 px
        /// away, gives 100 * 1.5 = 150.
        /// </summary>
        private void pbResize_Spotlight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pointNew;
                double fltDistance, fltDistance_Start;
                double fltRatio;

                pointNew = new Point(Cursor.Position.X, Cursor.Position.Y);
                fltDistance = System.Math.Sqrt(System.Math.Pow(pointNew.X - pointSpotlightLeftTop.X, 2) + System.Math.Pow(pointNew.Y - pointSpotlightLeftTop.Y, 2));
                fltDistance_Start = System.Math.Sqrt(System.Math.Pow(pointStart.X - pointSpotlightLeftTop.X, 2) + System.Math.Pow(pointStart.Y - pointSpotlightLeftTop.Y, 2));

                fltRatio = fltDistance / fltDistance_Start;

                spotlight_radius = (int)(previous_spotlight_radius * fltRatio);
                DrawSpotlightImage();
            }
        }

        /// <summary>
        /// Both close buttons hide the mask and bring back formTools, which MenuSetScreenShadeMode
        /// hid.
        /// </summary>
        private void pbClose_SpotlightMask_Click(object sender, EventArgs e)
        {
            formSpotlightMask.Hide();
            formTools.Show();
        }

        /// <summary>
        /// Shows one set of mask controls and hides the other. Controls are found by name with
        /// Find(...)[0], so the names set in the constructor must match exactly.
        /// </summary>
        private void ScreenshadeControlsVisible(SCREENSHADE_MODE mode)
        {
            switch (mode)
            {
                case SCREENSHADE_MODE.SPOTLIGHT:
                    //Spotlight Setting
                    receive_event_form.Opacity = 0.01;
                    formSpotlightMask.Opacity = 0.8;
                    formSpotlightMask.Controls.Find("pbResize_Spotlight", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbClose_Spotlight", false)[0].Show();

                    //Screenshade Setting
                    formSpotlightMask.Controls.Find("pbClose_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbUpDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbUpInnerDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbLeftDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbLeftInnerDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbRightDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbRightInnerDrag_Screenshade", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbDownDrag_Screenshade", false)[0].Hide();
                    break;
                case SCREENSHADE_MODE.SCREEN_SHADE:
                    formSpotlightMask.Opacity = 1;

                    //Spotlight Setting
                    formSpotlightMask.Controls.Find("pbResize_Spotlight", false)[0].Hide();
                    formSpotlightMask.Controls.Find("pbClose_Spotlight", false)[0].Hide();

                    //Screenshade Setting
                    formSpotlightMask.Controls.Find("pbClose_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbUpDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbUpInnerDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbLeftDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbLeftInnerDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbRightDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbRightInnerDrag_Screenshade", false)[0].Show();
                    formSpotlightMask.Controls.Find("pbDownDrag_Screenshade", false)[0].Show();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Paints the shade. The whole mask becomes key colour (see-through) except the grey
        /// rectangle with a 4 px border and the bar image along its bottom. Every handle is then
        /// placed around the new rectangle and the mask is raised.
        /// </summary>
        private void DrawScreenshadeImage()
        {
            Point pointNew = new Point(pointScreenshadeLeftTop.X, pointScreenshadeLeftTop.Y);
            Bitmap tmpBmp;

            PictureBox pbScreenshade = formSpotlightMask.Controls.Find("pbSpotlight", false)[0] as PictureBox;

            // The bitmap is created once at mask size and reused after that; the spotlight shares
            // it.
            if (pbScreenshade.Image == null)
            {
                tmpBmp = new Bitmap(formSpotlightMask.Width, formSpotlightMask.Height);
                pbScreenshade.Size = tmpBmp.Size;
                pbScreenshade.Image = tmpBmp;
            }

            using (Graphics gShade = Graphics.FromImage(pbScreenshade.Image))
            {
                gShade.Clear(formSpotlightMask.TransparencyKey);
                SolidBrush sb = new SolidBrush(screenshade_back_color);
                gShade.FillRectangle(sb, new Rectangle(pointNew.X, pointNew.Y, screenshade_width, screenshade_height));
                sb.Dispose();
                Pen p = new Pen(screenshade_bounding_color, 4);
                gShade.DrawRectangle(p, pointNew.X, pointNew.Y, screenshade_width, screenshade_height);
                p.Dispose();
                Image resize_image = iwb.Properties.Resources.shade_screenshade_bar;
                // The bar image is drawn at every x, one pixel apart, from the left edge to the
                // right edge.
                for (int i = pointNew.X; i <= pointNew.X + screenshade_width; i++)
                {
                    gShade.DrawImage(resize_image, new Point(i, pointNew.Y + screenshade_height - resize_image.Height));
                }

                PictureBox pbUp_close = formSpotlightMask.Controls.Find("pbClose_Screenshade", false)[0] as PictureBox;
                // Close button 30 px in from the shade's top-right corner.
                pbUp_close.Location = new Point(pointNew.X + screenshade_width - pbUp_close.Image.Width - 30, pointNew.Y + 30);

                PictureBox pbUp_drag = formSpotlightMask.Controls.Find("pbUpDrag_Screenshade", false)[0] as PictureBox;
                // Outer handles sit 2 px outside their edge and inner handles 2 px inside, each
                // centred along its edge.
                pbUp_drag.Location = new Point(pointNew.X + screenshade_width / 2 - pbUp_drag.Image.Width / 2, pointNew.Y - pbUp_drag.Image.Height - 2);

                PictureBox pbUpInner_drag = formSpotlightMask.Controls.Find("pbUpInnerDrag_Screenshade", false)[0] as PictureBox;
                pbUpInner_drag.Location = new Point(pointNew.X + screenshade_width / 2 - pbUpInner_drag.Image.Width / 2, pointNew.Y + 2);

                PictureBox pbLeft_drag = formSpotlightMask.Controls.Find("pbLeftDrag_Screenshade", false)[0] as PictureBox;
                pbLeft_drag.Location = new Point(pointNew.X - pbLeft_drag.Image.Width - 2, pointNew.Y + screenshade_height / 2 - pbLeft_drag.Image.Height / 2);

                PictureBox pbLeftInner_drag = formSpotlightMask.Controls.Find("pbLeftInnerDrag_Screenshade", false)[0] as PictureBox;
                pbLeftInner_drag.Location = new Point(pointNew.X + 2, pointNew.Y + screenshade_height / 2 - pbLeftInner_drag.Image.Height / 2);

                PictureBox pbRight_drag = formSpotlightMask.Controls.Find("pbRightDrag_Screenshade", false)[0] as PictureBox;
                pbRight_drag.Location = new Point(pointNew.X + screenshade_width + 2, pointNew.Y + screenshade_height / 2 - pbRight_drag.Image.Height / 2);

                PictureBox pbRightInner_drag = formSpotlightMask.Controls.Find("pbRightInnerDrag_Screenshade", false)[0] as PictureBox;
                pbRightInner_drag.Location = new Point(pointNew.X + screenshade_width - 2 - pbRightInner_drag.Width, pointNew.Y + screenshade_height / 2 - pbRightInner_drag.Image.Height / 2);

                PictureBox pbDown_drag = formSpotlightMask.Controls.Find("pbDownDrag_Screenshade", false)[0] as PictureBox;
                pbDown_drag.Location = new Point(pointNew.X + screenshade_width / 2 - pbDown_drag.Image.Width / 2, pointNew.Y + screenshade_height - iwb.Properties.Resources.shade_screenshade_bar.Height);
                pbScreenshade.Refresh();
                formSpotlightMask.Show();
                formSpotlightMask.BringToFront();

            }
        }

        /// <summary>
        /// Paints the spotlight: mask colour everywhere except a key-coloured, see-through circle
        /// of diameter 2 * radius at pointSpotlightLeftTop. The resize handle goes 15 px inside the
        /// bounding square's bottom-right, so left-top (910,490) with radius 100 puts it at
        /// (1095,675).
        /// </summary>
        private void DrawSpotlightImage()
        {
            int x = pointSpotlightLeftTop.X;
            int y = pointSpotlightLeftTop.Y;
            Bitmap tmpBmp;

            PictureBox pbSpotlight = formSpotlightMask.Controls.Find("pbSpotlight", false)[0] as PictureBox;

            if (pbSpotlight.Image == null)
            {
                tmpBmp = new Bitmap(formSpotlightMask.Width, formSpotlightMask.Height);
                pbSpotlight.Size = tmpBmp.Size;
                pbSpotlight.Image = tmpBmp;
            }

            using (Graphics gSpotlight = Graphics.FromImage(pbSpotlight.Image))
            {
                gSpotlight.Clear(formSpotlightMask.BackColor);
                SolidBrush sb = new SolidBrush(formSpotlightMask.TransparencyKey);
                gSpotlight.FillEllipse(sb, new Rectangle(x, y, 2 * spotlight_radius, 2 * spotlight_radius));

                PictureBox pbResize = formSpotlightMask.Controls.Find("pbResize_Spotlight", false)[0] as PictureBox;
                int resize_x = x + 2 * spotlight_radius - 15;
                int resize_y = y + 2 * spotlight_radius - 15;
                pbResize.Location = new Point(resize_x, resize_y);
                
                pbSpotlight.Refresh();
                formSpotlightMask.Show();
                formSpotlightMask.BringToFront();
            }
        }

        /// <summary>
        /// Switches the screenshade tool. formTools hides for any mode other than NONE, and the
        /// mask's close buttons show it again. With dialog_y &gt; 0 the screenshade dialog opens
        /// beside the menu at that height.
        /// </summary>
        public void MenuSetScreenShadeMode(SCREENSHADE_MODE screenshade_mode, int dialog_y)
        {
            SetCursor(CURSOR_STATUS.DEFAULT);
            curScreenShadeMode = screenshade_mode;

            this.HideDialogs();

            // Stops any active drag so the next move does not continue an earlier stroke.
            activeDrawing = false;   
            System.Console.WriteLine("MenuSetScreenShadeMode SET activeDrawing {0}", activeDrawing);
            
            iwbMenu.SetScreenShadeIcon(screenshade_mode);

            if (screenshade_mode != SCREENSHADE_MODE.NONE)
            {
                formTools.Hide();
            }

            switch (curScreenShadeMode)
            {
                case SCREENSHADE_MODE.SCREEN_SHADE:
                    curDrawMode = DRAWING_MODE.SCREENSHADE;
                    this.ScreenshadeControlsVisible(SCREENSHADE_MODE.SCREEN_SHADE);
                    this.DrawScreenshadeImage();
                    break;
                case SCREENSHADE_MODE.SPOTLIGHT:
                    curDrawMode = DRAWING_MODE.SPOTLIGHT;
                    this.ScreenshadeControlsVisible(SCREENSHADE_MODE.SPOTLIGHT);
                    this.DrawSpotlightImage();
                    break;
                default:
                    break;
            }

            // The dialog goes left of the menu when the menu is not at x = 0, and right of it
            // otherwise.
            if (dialog_y > 0)
            {
                this.HideDialogs();

                Point pointLocation;
                if (iwbMenu.Location.X > 0)
                {
                    pointLocation = new Point(iwbMenu.Location.X - ucScreenShadeDia.Width, dialog_y);
                }
                else
                {
                    pointLocation = new Point(iwbMenu.Width, dialog_y);
                }

                ucScreenShadeDia.ShowDialog(pointLocation, curScreenShadeMode);
            }
        }
        #endregion

        #region ~ Main Menu ~
        /// <summary>
        /// Main menu dispatcher. Any selection is cancelled first, and every button except
        /// PhotoViewer also closes dialogs, so the photo viewer can toggle its own visibility.
        /// </summary>
        private void WhiteBoard_ctrlMainMenuClick(MainMenuButton mBtn)
        {
            this.cancel_action();
            if (mBtn != MainMenuButton.PhotoViewer)
            {
                this.HideDialogs();
            }

            switch (mBtn)
            {
                case MainMenuButton.Hide:
                    // Hide shows the expand button on the side where the menu was.
                    if (iwbMenu.Location.X > 0)
                    {
                        btnExpandMenuRight.Show();
                    }
                    else
                    {
                        btnExpandMenuLeft.Show();
                    }
                    break;
                
                case MainMenuButton.SelectPart:
                    // In MOUSE mode the event form's opacity goes back to 0.01 so selecting works.
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                    {
                        receive_event_form.Opacity = 0.01;
                    }
                    this.MenuSetDrawingMode(DRAWING_MODE.SELECT);
                    this.HideDialogs();
                    switch_formSelectMask(FormMaskType.SELECT_MASK);
                    formSelectMask.BringToFront();
                    formSelectMask.Show();
                    ucSelectScreen.Show();
                    // A 400 by 300 selection, centred horizontally and placed a third of the way
                    // down.
                    ucSelectScreen.Size = new Size(400, 300);
                    ucSelectScreen.Location = new Point((this.Width - ucSelectScreen.Width) / 2, (this.Height - ucSelectScreen.Height) / 3);
                    ucSelectScreen.BackColor = formSelectMask.TransparencyKey;
                    this.ShowCopyItemDialog(FormMaskType.SELECT_MASK);
                    formTools.BringToFront();
                    break;
                case MainMenuButton.SelectAll:
                    this.MenuSetDrawingMode(DRAWING_MODE.SELECT);
                    // Captures the whole screen with annotations through GetSelectBitmap.
                    Bitmap allBitmap = GetSelectBitmap(this.Bounds);

                    PictureBox pbSelectAll = formTools.Controls.Find("pbSelectAll", false)[0] as PictureBox;
                    // Height keeps the aspect ratio: a 1920x1080 capture at width 800 gives 450.
                    pbSelectAll.Height = allBitmap.Height * pbSelectAll.Width / allBitmap.Width;
                    pbSelectAll.Location = new Point((this.Width - pbSelectAll.Size.Width) / 2,(this.Height - pbSelectAll.Height) / 3);
                    // Tag keeps the full-size capture, which MenuPasteClick and MenuSaveClick read
                    // while the preview is visible.
                    pbSelectAll.Tag = allBitmap; //save global for memory
                    pbSelectAll.Image = allBitmap;
                    pbSelectAll.Show();

                    ucCopyItems.Location = new Point(pbSelectAll.Location.X, pbSelectAll.Location.Y + pbSelectAll.Height);
                    // Pulls the copy dialog up so it stays on screen.
                    if (ucCopyItems.Top + ucCopyItems.Height > this.Height)
                    {
                        ucCopyItems.Top = this.Height - ucCopyItems.Height;
                    }
                    ucCopyItems.ShowDialog(strSavingPath);
                    switch_formSelectMask(FormMaskType.SELECT_MASK);
                    ucSelectScreen.Bounds = pbSelectAll.Bounds;
                    formSelectMask.Show();
                    this.sort_form_layer();
                    formTools.BringToFront();
                    break;
                case MainMenuButton.Undo:
                    this.MenuUndoClick();
                    break;
                case MainMenuButton.Redo:
                    this.MenuRedoClick();
                    break;
                case MainMenuButton.Keyboard:
                    //show virtual keyboard
                    if (ucTextBox.Visible == true)
                    {
                        // The keyboard is placed under the text box's region when the text box is
                        // open.
                        Rectangle textBoxRec = ucTextBox.TextRegion;
                        Point newPoint = textBoxRec.Location;
                        ucKeyboard.Location = new Point(newPoint.X, textBoxRec.Location.Y + textBoxRec.Width);
                    }

                    if (ucKeyboard.Visible == false)
                    {
                        ucKeyboard.Visible = true;
                    }
                    else
                    {
                        ucKeyboard.Visible = false;
                    }
                    break;
                case MainMenuButton.Presenter:
                    // Leaves whiteboard mode before starting the external program.
                    if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.WHITEBOARD)
                    {
                        this.MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
                        iwbMenu.SetDesktopMode();
                    }
                    string presenter_filepath = "";
                    bool isFound = false;

                    // Launches only when a path was found and it is not empty; otherwise the
                    // not-found message shows.
                    isFound = is_presenter_installed(out presenter_filepath);

                    if (isFound && presenter_filepath != "")
                    {
                        Process.Start(presenter_filepath);
                    }
                    else
                    {
                        MessageBox.Show(resources.GetString("str_msg_NoPresenter"), resources.GetString("str_msg_NoPresenter_caption"), MessageBoxButtons.OK);
                    }
                    break;
                case MainMenuButton.Recorder:
                    // Start: a message label is drawn over a copy of the drawing (or over an empty
                    // screen-size bitmap in MOUSE mode without drawing) and shown for 3 s. Then
                    // the display is restored, the clock starts and recording begins.
                    if (now_recording_screen == false)
                    {
                        Bitmap pre_myImage;
                        if (iwbMenu.IsDrawingMode == false && listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
                        {
                            pre_myImage = new Bitmap(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                        }
                        else
                        {
                            pre_myImage = (Bitmap)myImage.Clone();
                        }
                        // The label is 74% of the working-area width and 66 px high, so a 1920 px
                        // area gives 1420.
                        int width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.74);
                        int height = 66;

                        Bitmap labelImage = new Bitmap(width, height);
                        using (Graphics g = Graphics.FromImage(labelImage))
                        {
                            g.Clear(Color.FromArgb(0, Color.Transparent));
                            GraphicsPath rounded_label = RoundedRectangles.Create(new Rectangle(0, 0, labelImage.Width, labelImage.Height), 8, RoundedRectangles.RectangleCorners.All);
                            Brush label_background = new SolidBrush(Color.FromArgb(180, Color.FromArgb(51, 51, 51)));
                            g.FillPath(label_background, rounded_label);

                            string now_recording_text = (string)resources.GetObject("now_recording_msg", Thread.CurrentThread.CurrentUICulture);
                            StringFormat format = new StringFormat();
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            Rectangle ImageSize = new Rectangle(0, 0, labelImage.Width, labelImage.Height);
                            g.DrawString(now_recording_text, new Font("Consolas", 20.0F, FontStyle.Bold), new SolidBrush(Color.White), ImageSize, format);
                            g.Flush();
                        }
                        using (Graphics g = Graphics.FromImage(pre_myImage))
                        {
                            g.DrawImage(labelImage, new Point((Screen.PrimaryScreen.WorkingArea.Width - width) / 2,
                                Screen.PrimaryScreen.WorkingArea.Height / 2 - height / 2));
                            g.Flush();
                        }
                        labelImage.Dispose();
                        this.SetMainImage(pre_myImage);
                        // Sleep blocks the UI thread for the 3 seconds the label is shown.
                        Thread.Sleep(3000);
                        pre_myImage.Dispose();
                        this.SetMainImage();
                        now_recording_timer.Show();
                        this.RunTimer();
                        // The recording file is the next free date-numbered name plus
                        // "_screen_record.wmv".
                        String save_file_name = GetSavingFileName(strSavingPath);
                        save_file_name += "_screen_record.wmv";
                        m_screen_record = new ScreenRecord(this.Width, this.Height);
                        m_screen_record.save_file_name = save_file_name;
                        m_screen_record.rec_audio_device = ucSettings.get_audio_select();
                        m_screen_record.start_record();
                        now_recording_screen = true;
                        iwbMenu.SetScreenRecordingIcon(now_recording_screen);
                    }
                    else
                    {
                        if (now_recording_screen)
                        {                            
                            // Stop: an ArgumentException raised while stopping is swallowed. The
                            // state resets and the save folder opens either way.
                            try
                            {
                                this.StopTimer();
                                m_screen_record.stop_record();
                                now_recording_timer.Hide();
                            }
                            catch (ArgumentException)
                            {
                            }
                            now_recording_screen = false;
                            iwbMenu.SetScreenRecordingIcon(now_recording_screen);
                            // Passing a folder path to Process.Start opens that folder in the
                            // shell.
                            System.Diagnostics.Process.Start(strSavingPath);
                        }
                    }
                    break;
                case MainMenuButton.PhotoViewer:
                    {
                        if(ucColorDia.Visible == true) {
                            ucColorDia.Hide();
                        }
                        // Toggles the photo viewer. It opens right of a menu at x = 0, otherwise
                        // left of it, centred vertically on the menu.
                        if (ucPhotoViewer.Visible == false)
                        {
                            int x = 0;
                            bool isExpandLeft = false;
                            if (iwbMenu.Location.X == 0)
                            {
                                x = iwbMenu.Width;
                            }
                            else
                            {
                                x = iwbMenu.Location.X - ucPhotoViewer.Width;
                                isExpandLeft = true;
                            }
                            int y = iwbMenu.Location.Y + (iwbMenu.Height - ucPhotoViewer.Height) / 2;

                            ucPhotoViewer.Location = new Point(x, y);
                            ucPhotoViewer.ShowDialog(isExpandLeft, new CultureInfo(iwbSetting.language.Lang));
                        }
                        else
                        {
                            ucPhotoViewer.Hide();
                        }
                    }
                    break;
                case MainMenuButton.ClearAll:
                    // Clear-all from the menu is recorded so it can be undone.
                    this.MenuClearAll(true);
                    break;
                case MainMenuButton.Setting:
                    ucSettings.SetCultureInfo(iwbSetting.language.Lang);
                    ucSettings.ShowDialog(this.formPath);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Undo. The last record for the current page, or for the desktop key in MOUSE mode, moves
        /// to redo. An IMAGE record only hides its paste control; any other record clears myImage
        /// and replays the remaining records.
        /// </summary>
        private void MenuUndoClick()
        {
            int myBkgndNo = listBkgnd.CurrentBkgnd.BkgndNum;
            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                myBkgndNo = listBkgnd.DesktopKeyNumber;
            }

            UndoRedo undo_redo = listGraphics.Undo2Redo(myBkgndNo);
            if (undo_redo.MyAction == UndoRedoAction.IMAGE)
            {
                undo_redo.CtrlPaste.Hide();
            }
            else
            {
                List<UndoRedo> shapeList = listGraphics.GetShapeList(myBkgndNo);
                // Clearing follows the same colour rule as erasing: key colour on 0, white on 3
                // and up.
                if (listBkgnd.CurrentBkgnd.BkgndNum == 0)
                {
                    gMain.Clear(iwbSetting.eraser_transparent.Color);
                }
                else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3)
                {
                    gMain.Clear(WHITEBOARD_BOTTOM_COLOR);
                }
                gMain.CompositingMode = CompositingMode.SourceOver;
                // The replay goes onto a separate bitmap, which is then drawn over myImage with
                // SourceOver.
                using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                {
                    Graphics tmp_G = Graphics.FromImage(bmp);
                    DrawIWBGraphics(ref tmp_G, shapeList);

                    tmp_G.Flush();
                    tmp_G.Dispose();
                    gMain.DrawImage(bmp, new Point(0, 0));
                }
            }
            SetMainImage();
            iwbMenu.BtnUndoEnable = listGraphics.GetUndoCount(myBkgndNo) > 0;
            // Redo is enabled because a record has just moved to the redo list.
            iwbMenu.BtnRedoEnable = true;
        }

        /// <summary>
        /// Redo reapplies one record on top of the current image rather than replaying everything.
        /// A null result means there is nothing to redo.
        /// </summary>
        private void MenuRedoClick()
        {
            int myBkgndNo = listBkgnd.CurrentBkgnd.BkgndNum;
            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                myBkgndNo = listBkgnd.DesktopKeyNumber;
            }

            UndoRedo undo_redo = listGraphics.Redo2Undo(myBkgndNo);
            if (undo_redo != null)
            {
                if (undo_redo.MyAction == UndoRedoAction.DRAW)
                {
                    DrawIWBGraphics(ref gMain, undo_redo.DrawingShape);
                }
                else if (undo_redo.MyAction == UndoRedoAction.CLEARALL)
                {
                    // CLEARALL is redone without adding a second record.
                    this.MenuClearAll(false);
                }
                else if (undo_redo.MyAction == UndoRedoAction.IMAGE)
                {
                    undo_redo.CtrlPaste.Show();
                }
                SetMainImage();
                iwbMenu.BtnRedoEnable = listGraphics.GetRedoCount(myBkgndNo) > 0;
            }
            else
            {
                iwbMenu.BtnRedoEnable = false;
            }

            iwbMenu.BtnUndoEnable = true;
        }

        /// <summary>
        /// Clears the current page and hides its paste controls. When isAdd2Undo is true it also
        /// removes the paste controls waiting in redo from this form and records a CLEARALL. Redo
        /// calls it with false.
        /// </summary>
        private void MenuClearAll(bool isAdd2Undo)
        {
            gMain.CompositingMode = CompositingMode.SourceCopy;
            if (listBkgnd.CurrentBkgnd.BkgndNum == 0)
            {
                gMain.Clear(iwbSetting.eraser_transparent.Color);
            }
            else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3)
            {
                gMain.Clear(WHITEBOARD_BOTTOM_COLOR);
            }
            gMain.CompositingMode = CompositingMode.SourceOver;
            this.SetMainImage();

            // MOUSE mode keys undo by DesktopKeyNumber, so the record goes where MenuUndoClick
            // will look for it.
            int myBkgndNo = listBkgnd.CurrentBkgnd.BkgndNum;
            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                myBkgndNo = listBkgnd.DesktopKeyNumber;
            }

            //remove all controls bitmap
            List<UCPasteTemp> hideList = listGraphics.GetPasteTempList(listBkgnd.CurrentBkgnd.BkgndNum, true);
            for (int i = 0; i < hideList.Count; i++)
            {
                hideList[i].Hide();
            }

            if (isAdd2Undo)
            {
                //handle undo/redo
                hideList = listGraphics.ClearCltrPasteTempRedoList(myBkgndNo);
                for (int i = 0; i < hideList.Count; i++)
                {
                    this.Controls.Remove(hideList[i]);
                }
                listGraphics.AddItem(myBkgndNo, new UndoRedo(null, UndoRedoAction.CLEARALL));
                iwbMenu.BtnRedoEnable = false;
            }

            this.HideDialogs();
        }
        #endregion

        #region ~ ucCopyItems ~
        /// <summary>
        /// Paste target. The source is the select-all capture while that preview shows, otherwise a
        /// fresh capture of the selection rectangle. WhiteBoard opens a new page with the image in
        /// the paste control; Desktop pins the image as a picture.
        /// </summary>
        private void MenuPasteClick(CopyItem copyItem)
        {
            PictureBox pbSelectAll = formTools.Controls.Find("pbSelectAll", false)[0] as PictureBox;

            Bitmap curBitmap;
            if (pbSelectAll.Visible)
            {
                curBitmap = pbSelectAll.Tag as Bitmap;
            }
            else
            {
                Rectangle curRec = ucSelectScreen.Bounds;
                curBitmap = GetSelectBitmap(curRec);
            }


            if (copyItem == CopyItem.WhiteBoard)
            {
                this.ucPasteTemp.SetImgProperty(curBitmap);
                // The current page's thumbnail is saved before Add2WhiteBoard switches pages.
                this.SaveBitmap2Thumbnail();
                this.Add2WhiteBoard();
                this.ucCopyItems.Hide();
                this.ucPasteTemp.Show();
                this.formTools.Show();

            }
            else if (copyItem == CopyItem.Desktop)
            {
                this.AddPicture2Desktop(curBitmap);
            }
        }

        private void MenuSaveClick(string savingDir)
        {
            PictureBox pbSelectAll = formTools.Controls.Find("pbSelectAll", false)[0] as PictureBox;

            Image curImg;
            if (pbSelectAll.Visible == true)
            {
                curImg = pbSelectAll.Tag as Image;
            }
            else
            {
                Rectangle curRec = ucSelectScreen.Bounds;
                curImg = GetSelectBitmap(curRec);
            }

            // Saves as PNG into the chosen subfolder of the save path under the next date-numbered
            // name.
            String savedFile = GetSavingFileName(strSavingPath + "\\" + savingDir);
            curImg.Save(savedFile + ".png");
            curImg.Dispose();
        }


        /// <summary>
        /// Fills the selection rectangle with the background colour by replacement (key colour on
        /// 0, white on 3 and up) and records it as a fill shape, so undo can restore the pixels.
        /// cancel_select_click relies on this record.
        /// </summary>
        private void draw_select_region_empty()
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(ucSelectScreen.Bounds);
            SolidBrush emptyBrush = null;
            if (listBkgnd.CurrentBkgnd.BkgndNum == 0)
            {
                emptyBrush = new SolidBrush(iwbSetting.eraser_transparent.Color);
            }
            else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3)
            {
                emptyBrush = new SolidBrush(WHITEBOARD_BOTTOM_COLOR);
            }
            gMain.CompositingMode = CompositingMode.SourceCopy;
            gMain.FillRectangle(emptyBrush, ucSelectScreen.Bounds);
            gMain.CompositingMode = CompositingMode.SourceOver;
            IWBShape myShape = new IWBShape(gp, DRAWING_MODE.FILL_RECTANGLE, emptyBrush);
            listGraphics.AddItem(listBkgnd.CurrentBkgnd.BkgndNum, new UndoRedo(myShape, UndoRedoAction.DRAW));
            System.Console.WriteLine("add to redo");
        }

        /// <summary>
        /// Duplicate copies the selection's pixels into pb_image without emptying the source and
        /// moves to step 2, so a later drag moves the copy. The +10 and -10 moves leave the
        /// location as it was, but each fires ucSelectScreen_LocationChanged.
        /// </summary>
        private void duplicate_select_click()
        {
            curDrawMode = DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE;
            ucCopyDrawing.view_step2_btn();
            ucSelectScreen.need_call_undo = false;
            ucSelectScreen.have_duplicate_img = true;            
            Image curImg = GetSelectFrom_formTransparent(new Rectangle(ucSelectScreen.Location.X, ucSelectScreen.Location.Y, ucSelectScreen.Width, ucSelectScreen.Height));
            ucSelectScreen.pb_image.Image = curImg;
            ucSelectScreen.Location = new Point(ucSelectScreen.Location.X + 10, ucSelectScreen.Location.Y + 10);
            ucSelectScreen.pb_image.Hide();
            SetMainImage();            
            ucSelectScreen.Location = new Point(ucSelectScreen.Location.X - 10, ucSelectScreen.Location.Y - 10);
        }

        /// <summary>
        /// Delete empties the region (adding an undo record), collapses the selection, and returns
        /// to the first lasso step.
        /// </summary>
        private void delete_select_click()
        {
            draw_select_region_empty();
            SetMainImage();
            ucCopyDrawing.Hide();
            ucSelectScreen.is_drawing_dialog = false;
            ucSelectScreen.Size = new Size(0, 0);
            ucSelectScreen.need_call_undo = false;
            ucSelectScreen.have_duplicate_img = false;
            iwbMenu.Show();
            curDrawMode = DRAWING_MODE.LASSO_SELECT;
            formSelectMask.Hide();
        }

        /// <summary>
        /// Cancel. When no duplicate exists and btn_delete is hidden, the last record is undone to
        /// put the lifted pixels back, and any exception from that undo is swallowed. The selection
        /// then collapses, its image is disposed, and the lasso returns to its first step.
        /// </summary>
        private void cancel_select_click()
        {

            if (ucSelectScreen.have_duplicate_img == false && ucCopyDrawing.btn_delete.Visible == false)
            {
                System.Console.WriteLine("{0} {1}", ucSelectScreen.have_duplicate_img, ucCopyDrawing.btn_delete.Visible);
                try
                {
                    MenuUndoClick();
                }
                catch (Exception) { }
            }
            ucCopyDrawing.Hide();
            ucSelectScreen.is_drawing_dialog = false;
            ucSelectScreen.Size = new Size(0, 0);
            ucSelectScreen.have_duplicate_img = false;
            if (ucSelectScreen.pb_image.Image != null)
            {
                ucSelectScreen.pb_image.Image.Dispose();
                ucSelectScreen.pb_image.Image = null;
            }
            formSelectMask.Hide();
            iwbMenu.Show();
            if (curDrawMode == DRAWING_MODE.LASSO_SELECT || curDrawMode == DRAWING_MODE.LASSO_SELECT_FINISH_TO_MOVE)
            {
                curDrawMode = DRAWING_MODE.LASSO_SELECT;
            }
            SetMainImage();
        }

        /// <summary>
        /// Confirm draws the moved image into myImage at its new place and stores a clone in the
        /// record, because pb_image's own image is disposed a few lines later.
        /// </summary>
        private void confirm_select_click()
        {
            gMain.DrawImage(ucSelectScreen.pb_image.Image, ucSelectScreen.Location);
            IWBShape myShape = new IWBShape((Bitmap)ucSelectScreen.pb_image.Image.Clone(), ucSelectScreen.Location);
            UndoRedo undo_redo = new UndoRedo(myShape, UndoRedoAction.DRAW);
            listGraphics.AddItem(listBkgnd.CurrentBkgnd.BkgndNum, undo_redo);
            SetMainImage();
            if (ucSelectScreen.pb_image.Image != null)
            {
                ucSelectScreen.pb_image.Image.Dispose();
                ucSelectScreen.pb_image.Image = null;
            }
            curDrawMode = DRAWING_MODE.LASSO_SELECT;            
            ucCopyDrawing.Hide();
            ucSelectScreen.is_drawing_dialog = false;
            ucSelectScreen.Size = new Size(0, 0);
            ucSelectScreen.need_call_undo = false;
            ucSelectScreen.have_duplicate_img = false;
            iwbMenu.Show();
            formSelectMask.Hide();
        }

        #endregion


        #region ~ Brush Mode ~
        /// <summary>
        /// Brush button. It selects the brush and leaves MOUSE mode. A repeat click while the
        /// colour dialog shows closes it; otherwise, with y &gt; 0, the dialog opens beside the
        /// menu at y for the matching tool.
        /// </summary>
        private void MenuSetBrushMode(BRUSH_MODE mode, int y)
        {
            listColor.SetCurrentBrush(mode);

            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                MenuSetBkgndMode(BACKGROUND_MODE.DESKTOP);
            }

            if(mode == listColor.CurrentBrush.BrushMode && ucColorDia.Visible == true) {// if the color dialo is visible and user click the same  brush mode button, close color dialog
                ucColorDia.Hide();
            }else if (y > 0)
            {
                HideDialogs();

                Point pointLocation;
                if (iwbMenu.Location.X > 0)
                {
                    pointLocation = new Point(iwbMenu.Location.X - ucColorDia.Width, y);
                }
                else
                {
                    pointLocation = new Point(iwbMenu.Width, y);
                }

                // Eraser and pen open the dialog with POINT as the shape argument, while SHAPE
                // passes the menu's current shape.
                if (mode == BRUSH_MODE.ERASE)
                {
                    curDrawMode = DRAWING_MODE.ERASE;
                    ucColorDia.ShowDialog(listColor.CurrentBrush, pointLocation, DRAWING_MODE.POINT);
                }
                else if (mode == BRUSH_MODE.SHAPE)
                {
                    curDrawMode = iwbMenu.CurShape;
                    ucColorDia.ShowDialog(listColor.CurrentBrush, pointLocation, iwbMenu.CurShape);
                }
                else
                {
                    curDrawMode = DRAWING_MODE.PEN;
                    ucColorDia.ShowDialog(listColor.CurrentBrush, pointLocation, DRAWING_MODE.POINT);
                }
            }
        }
        #endregion

        #region ~ ucWBModeMenu ~
        /// <summary>
        /// Whiteboard toolbar. A pending paste must be confirmed or cancelled first. Selector and
        /// Export keep other dialogs open because they toggle themselves.
        /// </summary>
        private void WhiteBoard_ctrlWBMenuClick(WBModeButton wbBtn)
        {
            if (CheckUCPasteTempConfirm() == false)
                return;

            if (wbBtn != WBModeButton.Selector && wbBtn != WBModeButton.Export)
            {
                this.HideDialogs();
            }


            if (wbBtn == WBModeButton.Photo)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                dialog.Filter = "image files(*.jpg; *.png)|*.jpg;*.png";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Bitmap preBmp;
                    Point imgLocation;

                    // The picked image is scaled to fit the screen before it goes into the paste
                    // control.
                    ReCalculateBitmap(dialog.FileName, out preBmp, out imgLocation);

                    ucPasteTemp.SetImgProperty(preBmp);
                    ucPasteTemp.Show();
                }
            }
            else if (wbBtn == WBModeButton.Zoom)
            {

            }
            else if (wbBtn == WBModeButton.Selector)
            {
                // Saves the thumbnail so the selector's page list shows the current drawing.
                SaveBitmap2Thumbnail();

                if (ucWBSelector.Visible == true)
                {
                    ucWBSelector.Visible = false;
                }
                else
                {
                    ucWBSelector.ShowDialog(listBkgnd.GetDeepCopyWhiteBoradList(), listBkgnd.CurrentBkgnd);
                }
            }
            else if (wbBtn == WBModeButton.Export)
            {
                ucWBExport.Visible = !ucWBExport.Visible;
            }
            else if (wbBtn == WBModeButton.HandMove)
            {
                MenuSetDrawingMode(DRAWING_MODE.DRAG);
            }
            else
            {
                IWBBackground preIWBBkgnd = listBkgnd.CurrentBkgnd;
                switch (wbBtn)
                {
                    case WBModeButton.Add:
                        // Add saves the current page, appends a page and switches to it. The old
                        // page's labels hide and the new page's labels show.
                        SaveBitmap2Thumbnail();
                        listBkgnd.AddWhiteBoard(true);
                        ucWBModeMenu.AddPage(listBkgnd.GetWhiteBoardCount());

                        SetWBPage(listBkgnd.CurrentBkgnd);
                        SwitchLabel(preIWBBkgnd.BkgndNum);

                        break;
                    case WBModeButton.Remove:
                        if (MessageBox.Show(resources.GetString("str_msg_delete_text"), resources.GetString("str_msg_delete_caption"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {

                            // After removal the current background is whichever one listBkgnd
                            // selects, and that page is painted.
                            listBkgnd.RemoveWhiteboard(); //Remove current Background
                            ucWBModeMenu.RemovePage();

                            

                            SetWBPage(listBkgnd.CurrentBkgnd); //... and move to the next one
                            SwitchLabel(preIWBBkgnd.BkgndNum);
                        }
                        break;
                }
            }
        }

        //for White Board
        private void SetWBPage(IWBBackground iwbBkgnd)
        {
            // Repaints myImage for a whiteboard page from its thumbnail, or by replaying its
            // records when there is none, and sets the undo and redo buttons for that page. Other
            // background modes are ignored.
            if (iwbBkgnd.Mode == BACKGROUND_MODE.WHITEBOARD)
            {
                gMain.Clear(WHITEBOARD_BOTTOM_COLOR);
                gMain.CompositingMode = CompositingMode.SourceOver;
                if (iwbBkgnd.Thumbnail != null)
                {
                    using (Bitmap bmp = iwbBkgnd.Thumbnail)
                    {
                        gMain.DrawImage(bmp, new Point(0, 0));
                        gMain.Flush();
                    }
                }
                else
                {
                    List<UndoRedo> shapelist = listGraphics.GetShapeList(iwbBkgnd.BkgndNum);
                    if (shapelist.Count > 0)
                    {
                        gMain.Clear(WHITEBOARD_BOTTOM_COLOR);
                    }
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        Graphics tmp_G = Graphics.FromImage(bmp);
                        DrawIWBGraphics(ref tmp_G, shapelist);
                        tmp_G.Dispose();
                        gMain.DrawImage(bmp, new Point(0, 0));
                    }
                }

                iwbMenu.BtnUndoEnable = listGraphics.GetUndoCount(iwbBkgnd.BkgndNum) > 0;
                iwbMenu.BtnRedoEnable = listGraphics.GetRedoCount(iwbBkgnd.BkgndNum) > 0;
                SetMainImage();
            }
        }

        //for Screen
        private void WBChangeBkgndImg(IWBBackground iwbBkgnd)
        {
            // Uses the background's bitmap; a null bitmap falls back to the white resource,
            // stretched.
            WBChangeBkgndImg(iwbBkgnd.BkgndBitmap);
        }
        private void WBChangeBkgndImg(Bitmap bkgndBitmap)
        {
            if (bkgndBitmap != null)
            {
                BackgroundImage = bkgndBitmap;
                BackgroundImageLayout = ImageLayout.Center;
            }
            else
            {
                BackgroundImage = iwb.Properties.Resources.bkgnd_white;
                BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
        #endregion

        /// <summary>
        /// The expand button at x = 0 docks the menu to the left edge and shows the right-hand
        /// button, and the other docks the menu right. The clicked button then hides.
        /// </summary>
        private void btnExpandMenu_Click(object sender, EventArgs e)
        {
            //hides tool bars and expands main menu
            HideDialogs();

            Point pointLocation = (sender as Button).Location;
            if (pointLocation.X == 0)
            {
                btnExpandMenuRight.Show();
                iwbMenu.Location = new Point(0, iwbMenu.Location.Y);
            }
            else
            {
                btnExpandMenuLeft.Show();
                iwbMenu.Location = new Point(this.Width - iwbMenu.Width, iwbMenu.Location.Y);
            }
            (sender as Button).Hide();
            if (!iwbMenu.Visible) iwbMenu.Show();
        }

        //text box
        private void ucTextBox_VisibleChanged(object sender, EventArgs e)
        {
            // The text box has closed. If applied with non-blank text, an edited label is updated
            // or a new clickable label is created, then recorded for undo. If not applied, a
            // deleted label is removed, otherwise the hidden label shows again.
            if (ucTextBox.Visible == false)
            {
                if (ucTextBox.IsApply == true)
                {
                    if (ucTextBox.GetText.Trim().Length != 0)
                    {
                        Label label;
                        if (ucTextBox.IsFromLabel == true)
                        {
                            label = labelTextBox;
                        }
                        else
                        {
                            label = new Label();
                            label.Click += new System.EventHandler(ucTextBox_label_Click);
                            label.AutoSize = true;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            formPath.Controls.Add(label);
                        }
                        label.Text = ucTextBox.GetText;
                        label.ForeColor = ucTextBox.TextForeColor;
                        label.BackColor = ucTextBox.TextBackColor;
                        label.Location = ucTextBox.TextRegion.Location;
                        label.Font = ucTextBox.TextFont;
                        label.Show();
                        label.Update();

                        //undo/redo handle
                        if (ucTextBox.IsFromLabel == true)
                        {
                            listGraphics.EditLabel(listBkgnd.CurrentBkgnd.BkgndNum, label);
                        }
                        else
                        {
                            listGraphics.AddLabel(listBkgnd.CurrentBkgnd.BkgndNum, label);
                        }
                    }
                }
                else
                {
                    if (ucTextBox.IsDelete == true)
                    {
                        formPath.Controls.Remove(labelTextBox);
                    }
                    else
                    {
                        labelTextBox.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Clicking a label hides it and loads it into the text box for editing; labelTextBox keeps
        /// it so the close handler can update or remove it.
        /// </summary>
        private void ucTextBox_label_Click(object sender, EventArgs e)
        {
            labelTextBox = sender as Label;
            labelTextBox.Hide();
            ucTextBox.setText(labelTextBox);
        }

        public delegate void CreateDirectory(string dirName);
        /// <summary>
        /// The paste control has closed. If applied, its image is drawn into myImage and recorded
        /// as an image shape; if deleted, it is removed from formTools. The page bar is re-enabled
        /// in either case.
        /// </summary>
        private void ucPastTemp_VisibleChanged(object sender, EventArgs e)
        {
            UCPasteTemp tmp_ucPasteTemp = sender as UCPasteTemp;
            if (tmp_ucPasteTemp.Visible == false)
            {
                ucWBModeMenu.Enabled = true;
                if (tmp_ucPasteTemp.IsApplyDrawing == true)
                {
                    gMain.DrawImage(tmp_ucPasteTemp.CopyImage, tmp_ucPasteTemp.Location);

                    IWBShape myShape = new IWBShape((Bitmap)tmp_ucPasteTemp.CopyImage, tmp_ucPasteTemp.Location);
                    UndoRedo undo_redo = new UndoRedo(myShape, UndoRedoAction.DRAW);
                    listGraphics.AddItem(listBkgnd.CurrentBkgnd.BkgndNum, undo_redo);
                }

                if (tmp_ucPasteTemp.IsDelete == true)
                {
                    if (formTools.Controls.Contains(tmp_ucPasteTemp))
                    {
                        formTools.Controls.Remove(tmp_ucPasteTemp);
                    }
                }

                SetMainImage();
            }
        }

        //ucColor
        private void SetPenColor(Color color, object sender)
        {
            // A colour picked outside the picker closes the picker and drops any pending custom
            // button.
            if((sender as Control).Parent.GetType() != typeof(UCColorPicker)) {
                ucColorPickerDia.Hide();
                curCustomColorSender = null;
            }
            // The colour is written to the setting for the current brush so it persists. The
            // eraser's colour is not changed here.
            listColor.CurrentBrush.BrushColor = color;

            if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR1)
            {
                iwbSetting.color1.Color = color;
                iwbMenu.SetPenIcon(listColor.CurrentBrush.BrushMode, color);
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR2)
            {
                iwbSetting.color2.Color = color;
                iwbMenu.SetPenIcon(listColor.CurrentBrush.BrushMode, color);
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.SHAPE)
            {
                iwbSetting.shape.Color = color;
                iwbMenu.SetShapeIcon(iwbSetting.shape.DrawShape, iwbSetting.shape.Color);
            }

            // A custom button waiting from SelectCustomColor receives the colour and is then
            // cleared.
            if (curCustomColorSender != null)
            {
                if (curCustomColorSender.Name == "ucColorPickBtn1")
                {
                    iwbSetting.custom_color1.Color = color;
                }
                if (curCustomColorSender.Name == "ucColorPickBtn2")
                {
                    iwbSetting.custom_color2.Color = color;
                }
                curCustomColorSender.BackColor = color;
                ucColorDia.selected_custom_color_click(color, curCustomColorSender);
                curCustomColorSender = null;
            }
        }

        /// <summary>
        /// Opens the 263 by 256 picker centred under the clicked swatch and remembers which custom
        /// button is being edited; the click can come from the button's child or grandchild.
        /// </summary>
        private void SelectCustomColor(Point parent_location, Size parent_size, object sender)
        {   
            ucColorPickerDia.Top_Speak_Triangle = true;
            // Swatch at (400,100), 40 by 40: x = 400 - 131 + 20 = 289 and y = 140.
            ucColorPickerDia.Location = new Point(parent_location.X - ucColorPickerDia.Width / 2 + parent_size.Width / 2, 
                parent_location.Y + parent_size.Height);
            ucColorPickerDia.Size = new Size(263, 256);
            ucColorPickerDia.Show();
            ucColorPickerDia.BringToFront();
            if ((sender as Control).Parent.GetType() == typeof(UCColorPickBtn))
            {
                curCustomColorSender = (sender as Control).Parent;
            }
            else if ((sender as Control).Parent.Parent.GetType() == typeof(UCColorPickBtn))
            {
                curCustomColorSender = (sender as Control).Parent.Parent;
            }
        }

        /// <summary>
        /// The width persists per brush mode, including shapes and the eraser.
        /// </summary>
        private void SetPenWidth(int width)
        {
            listColor.CurrentBrush.BrushWidth = width;

            if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR1)
            {
                iwbSetting.color1.PenWidth = width;
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR2)
            {
                iwbSetting.color2.PenWidth = width;
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.SHAPE)
            {
                iwbSetting.shape.PenWidth = width;
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.ERASE)
            {
                iwbSetting.eraser_transparent.PenWidth = width;
            }
        }

        /// <summary>
        /// The handwriting style persists for both colour brushes and the eraser, but not for
        /// shapes.
        /// </summary>
        private void SetHandWritingStyle(bool isHandWritingStyle)
        {
            listColor.CurrentBrush.BrushHandWritingStyle = isHandWritingStyle;

            if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR1)
            {
                iwbSetting.color1.HandWritingStyle = isHandWritingStyle;
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.COLOR2)
            {
                iwbSetting.color2.HandWritingStyle = isHandWritingStyle;
            }
            else if (listColor.CurrentBrush.BrushMode == BRUSH_MODE.ERASE)
            {
                iwbSetting.eraser_transparent.HandWritingStyle = isHandWritingStyle;
            }               
        }

        /// <summary>
        /// Photo viewer import. Only whiteboard and desktop targets are handled, and the image is
        /// scaled to the screen first. A whiteboard import opens a new page when the current
        /// background is not a whiteboard.
        /// </summary>
        private void WhiteBoard_pvImport(string filePath, BACKGROUND_MODE bkgndMode)
        {
            if (bkgndMode != BACKGROUND_MODE.WHITEBOARD && bkgndMode != BACKGROUND_MODE.DESKTOP)
            {
                return;
            }

            Bitmap tmpBmp;
            Point imgLocation;

            ReCalculateBitmap(filePath, out tmpBmp, out imgLocation);

            if (bkgndMode == BACKGROUND_MODE.WHITEBOARD)
            {
                if (listBkgnd.CurrentBkgnd.Mode != BACKGROUND_MODE.WHITEBOARD)
                {
                    this.Add2WhiteBoard();
                }
                this.ucPasteTemp.SetImgProperty(tmpBmp);
                this.ucPasteTemp.Show();
            }
            else if (bkgndMode == BACKGROUND_MODE.DESKTOP)
            {
                this.AddPicture2Desktop(tmpBmp);
            }
        }

        /// <summary>
        /// Pins an image on the desktop as a new child of formPictures, in front of earlier ones,
        /// and switches the menu to mouse mode.
        /// </summary>
        private void AddPicture2Desktop(Bitmap bitmap)
        {
            iwbMenu.SetMouseMode();

            FormPicturesChild tmpFormPicChild = new FormPicturesChild(bitmap);
            tmpFormPicChild.Show();

            formPictures.Controls.Add(tmpFormPicChild);
            formPictures.Controls.SetChildIndex(tmpFormPicChild, 0);
            formPictures.Show();
            formPictures.Refresh();
        }

        

        /// <summary>
        /// Selecting a page closes the selector, marks the page in the bar and paints it.
        /// </summary>
        private void WhiteBoard_wbSelectPage(IWBBackground bkgnd)
        {
            ucWBSelector.Hide();
            ucWBModeMenu.SetPageIndex(listBkgnd.wbPageByIWBBkgnd(bkgnd));
            this.SetWBPage(bkgnd);
        }

        /// <summary>
        /// Export. All saves each page thumbnail as a numbered PNG in a new Export_NNNN folder.
        /// Current saves a screen capture as PNG, JPEG or PDF. All2PDF puts all thumbnails into one
        /// PDF. PDF exports show their own message from the worker thread, so isExport stays false
        /// for them.
        /// </summary>
        private void WhiteBoard_ctrlWBExport(ExportType exportType)
        {
            bool isExport = false;
            string dirName = string.Empty;
            if (exportType == ExportType.All)
            {
                SaveBitmap2Thumbnail();
                FolderBrowserDialog fbDialog = new FolderBrowserDialog();
                fbDialog.SelectedPath = strSavingPath + "\\" + strDefaultDir;
                fbDialog.ShowNewFolderButton = true;
                if (fbDialog.ShowDialog() == DialogResult.OK)
                {
                    isExport = true;
                    List<IWBBackground> bkgnds = listBkgnd.GetWhiteBoradList();
                    string exportDir = GetExportDirName(fbDialog.SelectedPath);
                    dirName = exportDir;
                    for (int i = 0; i < bkgnds.Count; i++)
                    {
                        bkgnds[i].Thumbnail.Save(GetSavingFileName(exportDir) + ".png");
                    }
                }
            }
            else if (exportType == ExportType.Current)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = strSavingPath + "\\" + strDefaultDir;
                saveFileDialog.AddExtension = true;
                // The suggested name is the last path part of the next free date-numbered name.
                String[] tmpStr = GetSavingFileName(saveFileDialog.InitialDirectory).Split(new char[] { '\\' });
                saveFileDialog.FileName = tmpStr[tmpStr.Length - 1];
                saveFileDialog.Filter = "image files (*.png)|*.png|image files (*.jpg)|*.jpg|PDF files(*.pdf)|*.pdf";
                saveFileDialog.FilterIndex = 0;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Bitmap currentBitmap = GetSelectBitmap(this.Bounds);
                    // FilterIndex is 1-based: 1 is PNG, 2 is JPEG, 3 is PDF.
                    if (saveFileDialog.FilterIndex == 3)//PDF
                    {
                        Image[] currentImages = { currentBitmap };
                        SaveBitmap2PDF(currentImages, saveFileDialog.FileName);
                    }
                    else
                    {
                        isExport = true;
                        // An existing file is deleted before saving so Save writes a fresh file.
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            File.Delete(saveFileDialog.FileName);
                        }
                        currentBitmap.Save(saveFileDialog.FileName, saveFileDialog.FilterIndex == 2 ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
            }
            else if (exportType == ExportType.All2PDF)
            {
                SaveBitmap2Thumbnail();
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = strSavingPath + "\\" + strDefaultDir;
                saveFileDialog.AddExtension = true;
                String[] tmpStr = GetSavingFileName(saveFileDialog.InitialDirectory).Split(new char[] { '\\' });
                saveFileDialog.FileName = tmpStr[tmpStr.Length - 1];
                saveFileDialog.Filter = "PDF files(*.pdf)|*.pdf";
                saveFileDialog.FilterIndex = 0;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    List<IWBBackground> bkgnds = listBkgnd.GetWhiteBoradList();
                    List<Image> tmpImages = new List<Image>();
                    for (int i = 0; i < bkgnds.Count; i++)
                    {
                        tmpImages.Add(bkgnds[i].Thumbnail);
                    }
                    SaveBitmap2PDF(tmpImages.ToArray(), saveFileDialog.FileName);
                }
            }

            if (isExport)
            {
                string strExport = resources.GetString("str_msg_export");
                if (exportType == ExportType.All)
                {
                    strExport = strExport + "\n\n" + string.Format(resources.GetString("str_save_to_dir"), dirName);
                }
                MessageBox.Show(strExport);
            }


            ucWBExport.Hide();
        }
        /// <summary>
        /// When the copy dialog closes, the select-all preview, the mask and the create-folder
        /// dialog close with it.
        /// </summary>
        private void ucCopyItems_VisibleChanged(object sender, EventArgs e)
        {
            if (!(sender as Control).Visible)
            {
                if (formTools.Controls.Find("pbSelectAll", false)[0].Visible)
                {
                    formTools.Controls.Find("pbSelectAll", false)[0].Hide();
                }
                formSelectMask.Hide();
                ucCreateDirDlg.Hide();
            }
        }

        /// <summary>
        /// Routes a child control's press, move or release into the main handlers. A press while
        /// the select mask shows closes the copy dialog first.
        /// </summary>
        private void WhiteBoard_ctrlChildMouseEvent(object sender, MouseEventArgs e, MouseAction mouseAct)
        {
            if (mouseAct == MouseAction.DOWN)
            {
                if (formSelectMask.Visible)
                {
                    ucCopyItems.Hide();
                }
                this.WhiteBoard_MouseDown(sender, e);
            }
            else if (mouseAct == MouseAction.MOVE)
            {
                this.WhiteBoard_MouseMove(sender, e);
            }
            else if (mouseAct == MouseAction.UP)
            {
                this.WhiteBoard_MouseUp(sender, e);
            }
        }

        private void formSelectMask_MouseDown(object sender, MouseEventArgs e)
        {
            formTools.BringToFront();
        }

        public delegate void ShowCreateDirectoryDialog();

        /// <summary>
        /// Creates the folder under the save path and reloads the copy dialog's folder list.
        /// </summary>
        private void WhiteBoard_ctrlCreateDirtory(string dirName)
        {
            Directory.CreateDirectory(strSavingPath + "\\" + dirName);
            ucCopyItems.ReloadCBSaving(dirName);
        }

        /// <summary>
        /// Opens the create-folder dialog 50 px right of the copy dialog and just above it,
        /// together with the on-screen keyboard.
        /// </summary>
        private void WhiteBoard_ctrlShowCreateDirDlg()
        {
            int x;
            int y;
            x = ucCopyItems.Location.X + 50;
            y = ucCopyItems.Location.Y - ucCreateDirDlg.Height;
            ucCreateDirDlg.ShowDialog(new Point(x, y), strSavingPath);
            if (ucKeyboard.Visible == false)
            {
                ucKeyboard.Visible = true;
            }
        }

        /// <summary>
        /// Places the selection's dialog just below the selection, moved back onto the screen when
        /// it would overflow. Skipped while a drag is active. Selection (1700,900) size 200x150 on
        /// 1920x1080 with a 300x100 dialog: x 1720 becomes 1620, and y 1055 overflows, so it
        /// becomes 800.
        /// </summary>
        private void ShowCopyItemDialog(FormMaskType formMaskType)
        {
            if (activeDrawing == false)
            {
                int x;
                int y;
                if (formMaskType == FormMaskType.SELECT_MASK)
                {
                    x = ucSelectScreen.Location.X + 20;
                    y = ucSelectScreen.Location.Y + ucSelectScreen.Height + 5;
                    if (x + ucCopyItems.Width > this.Width)
                    {
                        x = this.Width - ucCopyItems.Width;
                    }
                    if (y + ucCopyItems.Height > this.Height)
                    {
                        y = ucSelectScreen.Location.Y - ucCopyItems.Height;
                    }
                    if (x < 0)
                    {
                        x = 0;
                    }
                    if (y < 0)
                    {
                        y = 0;
                    }
                    ucCopyDrawing.Hide();
                    ucCopyItems.Location = new Point(x, y);
                    ucCopyItems.ShowDialog(strSavingPath);
                    ucCopyItems.BringToFront();
                }
                else if (formMaskType == FormMaskType.LASSO_MASK)
                {
                    x = ucSelectScreen.Location.X;
                    y = ucSelectScreen.Location.Y + ucSelectScreen.Height + 5;
                    if (x + ucCopyDrawing.Width > this.Width)
                    {
                        x = this.Width - ucCopyDrawing.Width;
                    }
                    if (y + ucCopyDrawing.Height > this.Height)
                    {
                        y = ucSelectScreen.Location.Y - ucCopyDrawing.Height - 5;
                    }
                    if (x < 0)
                    {
                        x = 0;
                    }
                    if (y < 0)
                    {
                        y = 0;
                    }
                    ucCopyItems.Hide();
                    ucCopyDrawing.Location = new Point(x, y);
                    ucCopyDrawing.Show();
                    ucCopyDrawing.BringToFront();
                }
                formTools.Refresh();
            }
        }

        /// <summary>
        /// Hides the menu and remembers where it was, then hides both expand buttons and, on a
        /// whiteboard, the page bar.
        /// </summary>
        private void HideMainMenu()
        {
            if (iwbMenu.Visible)
            {
                _pointMenuPreLocation = iwbMenu.Location;
                iwbMenu.Hide();
            }
            else
            {
                _pointMenuPreLocation = null;
            }
            btnExpandMenuLeft.Hide();
            btnExpandMenuRight.Hide();
            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.WHITEBOARD)
            {
                ucWBModeMenu.Hide();
            }
        }

        /// <summary>
        /// Reapplies the menu's drawing and background modes. If the menu was visible it shows
        /// again with the left expand button when it sat in the right half and the right one
        /// otherwise; if it was hidden, both expand buttons show.
        /// </summary>
        private void ShowMainMenu()
        {
            MenuSetDrawingMode(iwbMenu.GetCurrentDrawingMode());
            MenuSetBkgndMode(iwbMenu.GetCurrentBackGroundMode());

            if (_pointMenuPreLocation != null)
            {
                iwbMenu.Show();
                if (((Point)_pointMenuPreLocation).X > this.Width / 2)
                {
                    btnExpandMenuLeft.Show();
                }
                else
                {
                    btnExpandMenuRight.Show();
                }
            }
            else
            {
                btnExpandMenuLeft.Show();
                btnExpandMenuRight.Show();
            }

            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.WHITEBOARD)
            {
                ucWBModeMenu.Show();
            }
        }

        /// <summary>
        /// Returns true when no paste is pending or the user agrees to discard it (the paste closes
        /// without being applied), and false when the user cancels.
        /// </summary>
        private bool CheckUCPasteTempConfirm()
        {
            if (ucPasteTemp.Visible == true)
            {
                if(MessageBox.Show(resources.GetString("str_msg_pasteTemp_warning"), resources.GetString("str_msg_pasteTemp_warning_caption"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    ucPasteTemp.IsApplyDrawing = false;
                    ucPasteTemp.Hide();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        //for White Board
        private void DrawIWBGraphics(ref Graphics draw, List<UndoRedo> shapeList)
        {
            // Replays records in order. DRAW records paint and IMAGE records show their paste
            // controls again; other actions draw nothing here.
            draw.CompositingMode = CompositingMode.SourceOver;
            for (int i = 0; i < shapeList.Count; i++)
            {
                if (shapeList[i].MyAction == UndoRedoAction.DRAW)
                {
                    DrawIWBGraphics(ref draw, shapeList[i].DrawingShape);
                }
                if (shapeList[i].MyAction == UndoRedoAction.IMAGE)
                {
                    shapeList[i].CtrlPaste.Show();
                }
            }
        }

        /// <summary>
        /// Paints one shape. Translucent pens draw onto a temporary bitmap with SourceCopy, so
        /// overlapping segments do not stack alpha, and the result is blended once at the end.
        /// Erase-coloured shapes use SourceCopy so they replace pixels. draw always ends in
        /// SourceOver.
        /// </summary>
        private void DrawIWBGraphics(ref Graphics draw, IWBShape shape)
        {
            if (shape != null)
            {
                Graphics tmp_draw = draw;
                Bitmap tmp_bmp = null;
                Graphics tmp_g = null;
                //semi-transparent
                if (shape.DrawingPen != null && (shape.DrawingPen.Color.A != 255 && shape.DrawingPen.Color != iwbSetting.eraser_transparent.Color))
                {
                    tmp_bmp = new Bitmap(this.Width, this.Height);
                    tmp_g = Graphics.FromImage(tmp_bmp);
                    tmp_g.Clear(iwbSetting.eraser_transparent.Color);
                    tmp_g.CompositingMode = CompositingMode.SourceCopy;
                    tmp_draw = tmp_g;
                    tmp_draw.CompositingMode = CompositingMode.SourceCopy;
                    tmp_draw.CompositingQuality = CompositingQuality.HighSpeed;
                }
                else
                {
                    tmp_draw = draw;
                    tmp_draw.CompositingMode = CompositingMode.SourceOver;
                }

                // The erase colour on background 0, or white on 3 and up, is written by
                // replacement.
                if (listBkgnd.CurrentBkgnd.BkgndNum == 0 && shape.DrawingPen != null && shape.DrawingPen.Color == iwbSetting.eraser_transparent.Color)
                {
                    tmp_draw.CompositingMode = CompositingMode.SourceCopy;
                }
                else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3 && shape.DrawingPen != null && shape.DrawingPen.Color == WHITEBOARD_BOTTOM_COLOR)
                {
                    tmp_draw.CompositingMode = CompositingMode.SourceCopy;
                }

                if (shape.ListGP.Count > 0)
                {
                    // Speed-sized strokes are rebuilt from the first point of each recorded path,
                    // and the Bezier smoother runs again as the points build up, so the live
                    // stroke's width pattern comes back.
                    if (shape.Draw_size_type != DRAW_SIZE_TYPE.NONE)
                    {
                        List<PointF> point_list = new List<PointF>();
                        for (int k = 0; k < shape.ListGP.Count; k++)
                        {
                            point_list.Add(shape.ListGP[k].PathPoints[0]);
                            Pen calculatedPen = CalculateBezierPointEX(tmp_draw, shape.DrawingPen, point_list.ToArray(), shape.Draw_size_type);
                        }
                        point_list.Clear();
                        point_list = null;
                    }
                    else
                    {
                        // Plain strokes stroke only two-point paths, which are the move segments;
                        // the ellipse recorded at the press has more points.
                        for (int i = 0; i < shape.ListGP.Count; i++)
                        {
                            if (shape.ListGP[i].PointCount == 2)
                            {
                                tmp_draw.DrawPath(shape.DrawingPen, shape.ListGP[i]);
                            }
                        }
                    }
                }
                else if (shape.PaintMode == PAINT_MODE.FILL)
                {
                    if (listBkgnd.CurrentBkgnd.BkgndNum == 0 && shape.DrawingBrush.Color == iwbSetting.eraser_transparent.Color)
                    {
                        tmp_draw.CompositingMode = CompositingMode.SourceCopy;
                    }
                    else if (listBkgnd.CurrentBkgnd.BkgndNum >= 3 && shape.DrawingBrush.Color == WHITEBOARD_BOTTOM_COLOR)
                    {
                        tmp_draw.CompositingMode = CompositingMode.SourceCopy;
                    }


                    tmp_draw.FillPath(shape.DrawingBrush, shape.DrawingPath);
                }
                else if (shape.PaintMode == PAINT_MODE.LINE)
                {
                    tmp_draw.DrawPath(shape.DrawingPen, shape.DrawingPath);
                }
                else if (shape.PaintMode == PAINT_MODE.IMAGE)
                {
                    tmp_draw.DrawImage(shape.DrawingImage, shape.ImgLocation);
                }
                // The temporary bitmap for a translucent pen is blended onto the target once.
                if (shape.DrawingPen != null && shape.DrawingPen.Color.A != 255 && shape.DrawingPen.Color != iwbSetting.eraser_transparent.Color)
                {
                    draw.CompositingQuality = CompositingQuality.HighSpeed;
                    draw.CompositingMode = CompositingMode.SourceOver;
                    draw.DrawImage(tmp_bmp, 0, 0);
                }
                if (tmp_g != null)
                {
                    tmp_g.Dispose();
                }
                if (tmp_bmp != null)
                {
                    tmp_bmp.Dispose();
                }
            }
            draw.CompositingMode = CompositingMode.SourceOver;
        }

        /// <summary>
        /// Scales the path in place about the origin when the ratio is not 1, and returns the same
        /// object.
        /// </summary>
        private GraphicsPath ReCalculatePath(GraphicsPath gpOriginal, float ratio)
        {
            if (ratio != 1.0F)
            {
                Matrix scaleMatrix = new Matrix();
                scaleMatrix.Scale(ratio, ratio);
                gpOriginal.Transform(scaleMatrix);
            }
            return gpOriginal;
        }
        /// <summary>
        /// In MOUSE mode with drawing off, an empty bitmap is shown so annotations disappear;
        /// otherwise myImage is shown.
        /// </summary>
        private void SetMainImage()
        {
            if (iwbMenu.IsDrawingMode == false && listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                Bitmap emptyBmp = new Bitmap(this.Width, this.Height);
                this.SetMainImage(null, null, emptyBmp);
                emptyBmp.Dispose();
                emptyBmp = null;
            }
            else
            {
                this.SetMainImage(null, null, myImage);
            }
        }


        private void SetMainImage(Bitmap specified_myImage)
        {
            this.SetMainImage(null, null, specified_myImage);
        }

        private void SetMainImage(Point? p1, Point? p2)
        {
            this.SetMainImage(p1, p2, myImage);
        }

        /// <summary>
        /// Shows specified_bmp. Without zoom, a receive_event_form that is not fully opaque sends
        /// the image to NativeAPI.UpdateFormDisplay; the major-version-5 path patches pictureBox1
        /// around p1..p2 or shows a keyed copy; otherwise pictureBox1 gets the image. With zoom,
        /// DrawZoomImage runs. A garbage collection follows.
        /// </summary>
        private void SetMainImage(Point? p1, Point? p2, Bitmap specified_bmp)
        {
            Bitmap curImage = null;
            curImage = specified_bmp;
            if (ucWBModeMenu.ZoomRatio == 1)
            {
                if (receive_event_form.Opacity != 1)
                {
                    NativeAPI.UpdateFormDisplay(this, curImage);
                }
                else if (isOSWinXP)
                {
                    Bitmap myTransparentBmp;
                    if (p1 != null && p2 != null)
                    {
                        Image curPictureBoxImage = pictureBox1.Image;
                        if (curDrawMode == DRAWING_MODE.PEN)
                        {
                            // PEN: a rectangle spanning both points, grown by the brush width on
                            // each side and clipped to the form. p1 (100,200), p2 (110,190) with
                            // width 5 give (95,185,20,20).
                            int x = ((Point)p1).X >= ((Point)p2).X ? ((Point)p2).X : ((Point)p1).X;
                            int y = ((Point)p1).Y >= ((Point)p2).Y ? ((Point)p2).Y : ((Point)p1).Y;

                            x = x - listColor.CurrentBrush.BrushWidth;
                            y = y - listColor.CurrentBrush.BrushWidth;
                            int width = Math.Abs(((Point)p1).X - ((Point)p2).X) + listColor.CurrentBrush.BrushWidth * 2;
                            int height = Math.Abs(((Point)p1).Y - ((Point)p2).Y) + listColor.CurrentBrush.BrushWidth * 2;
                            if (x < 0)
                            {
                                x = 0;
                            }
                            if (y < 0)
                            {
                                y = 0;
                            }
                            if (x + width > this.Width)
                            {
                                width = this.Width - x;
                            }
                            if (y + height > this.Height)
                            {
                                height = this.Height - y;
                            }
                            Rectangle tmpRec = new Rectangle(x, y, width, height);
                            myTransparentBmp = curImage.Clone(tmpRec, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                            using (Graphics g = Graphics.FromImage(curPictureBoxImage))
                            {
                                myTransparentBmp.MakeTransparent(formTransparent.TransparencyKey);
                                g.DrawImage(myTransparentBmp, tmpRec.Location);
                                pictureBox1.SetImage(curPictureBoxImage);
                            }
                        }
                        else
                        {
                            // Other modes draw a key-coloured line with round caps on the picture
                            // box image, then turn key-coloured pixels transparent.
                            Bitmap tmpBmp = pictureBox1.Image as Bitmap;

                            using (Graphics g = Graphics.FromImage(tmpBmp))
                            {
                                using (Pen pen = new Pen(formTransparent.TransparencyKey, listColor.CurrentBrush.BrushWidth))
                                {
                                    pen.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);    //for handwriting style
                                    g.DrawLine(pen, (Point)p1, (Point)p2);
                                }

                                myTransparentBmp = tmpBmp;
                                myTransparentBmp.MakeTransparent(formTransparent.TransparencyKey);

                                pictureBox1.SetImage(tmpBmp);
                            }
                        }
                    }
                    else
                    {
                        myTransparentBmp = (Bitmap)curImage.Clone();
                        myTransparentBmp.MakeTransparent(formTransparent.TransparencyKey);
                        pictureBox1.SetImage(myTransparentBmp);
                    }

                }
                else
                {
                    pictureBox1.SetImage(curImage);
                }
            }
            else
            {
                DrawZoomImage();
            }
            // A forced collection runs on every call, which includes every eraser move.
            GC.Collect();
        }

        /// <summary>
        /// Shows the part of imgZoom at pointDrag. The offset is clamped between 0 and imgZoom's
        /// size minus the form's size; with imgZoom 3840 wide and the form 1920, -50 becomes 0 and
        /// 2500 becomes 1920. The background bitmap, scaled to imgZoom's size, is cut the same way.
        /// </summary>
        private void DrawZoomImage()
        {
            if (ucWBModeMenu.ZoomRatio == 1)
            {
                return;
            }
            int minPointX = pointDrag.X;
            int maxPointX = imgZoom.Width - this.Width;
            int minPointY = pointDrag.Y;
            int maxPointY = imgZoom.Height - this.Height;

            if (minPointX < 0)
            {
                minPointX = 0;
            }
            if (minPointX > maxPointX)
            {
                minPointX = maxPointX;
            }
            if (minPointX + imgZoom.Width < this.Width)
            {
                minPointX = this.Width - imgZoom.Width;
            }
            if (minPointY < 0)
            {
                minPointY = 0;
            }
            if (minPointY > maxPointY)
            {
                minPointY = maxPointY;
            }
            if (minPointY + imgZoom.Height < this.Height)
            {
                minPointY = this.Height - imgZoom.Height;
            }
            
            pointDrag = new Point(minPointX, minPointY);


            using (Graphics tmpG = Graphics.FromImage(imgZoomDisplay))
            {
                tmpG.Clear(formTransparent.TransparencyKey);
                tmpG.DrawImage(imgZoom, 0, 0, new Rectangle(pointDrag, this.Size), GraphicsUnit.Pixel);
                imgZoomDisplay.MakeTransparent(formTransparent.TransparencyKey);
            }

            if (listBkgnd.CurrentBkgnd.BkgndBitmap != null)
            {
                Bitmap tmpBmp = new Bitmap(this.Width, this.Height);
                Bitmap zoomBmp = new Bitmap(imgZoom.Width, imgZoom.Height);
                Graphics g1 = Graphics.FromImage(zoomBmp);
                g1.DrawImage(listBkgnd.CurrentBkgnd.BkgndBitmap, 0, 0, zoomBmp.Width, zoomBmp.Height);

                Graphics g2 = Graphics.FromImage(tmpBmp);
                g2.DrawImage(zoomBmp, 0, 0, new Rectangle(pointDrag, this.Size), GraphicsUnit.Pixel);

                WBChangeBkgndImg(tmpBmp);
                zoomBmp.Dispose();
                g1.Dispose();
                g2.Dispose();
            }
        }

        /// <summary>
        /// Draws a bitmap at the given point on a white, form-sized canvas and returns the canvas.
        /// </summary>
        private Bitmap DrawBkgndImg(Bitmap drawingBitmap, Point imgLocation)
        {
            Bitmap tmpBmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(tmpBmp);

            g.Clear(Color.White);
            g.DrawImage(drawingBitmap, imgLocation);

            g.Dispose();
            return tmpBmp;
        }

        //White Board
        private void SwitchLabel(int preBkgndNo)
        {
            // Hides the previous page's labels and shows the current page's labels.
            List<Label> preList = listGraphics.GetLabelList(preBkgndNo);
            List<Label> curList = listGraphics.GetLabelList(listBkgnd.CurrentBkgnd.BkgndNum);

            for (int i = 0; i < preList.Count; i++)
            {
                preList[i].Hide();
            }
            for (int i = 0; i < curList.Count; i++)
            {
                curList[i].Show();
            }
        }

        /// <summary>
        /// Copies selArea from myImage with the key colour made transparent. A zero width or height
        /// becomes 1, because Bitmap rejects zero dimensions.
        /// </summary>
        private Bitmap GetSelectFrom_formTransparent(Rectangle selArea)
        {
            if (selArea.Width == 0)
            {
                selArea.Width = 1;
            }
            if (selArea.Height == 0)
            {
                selArea.Height = 1;
            }

            
            Bitmap tmpBitmap = new Bitmap(selArea.Width, selArea.Height);
            Graphics curGraphics = Graphics.FromImage(tmpBitmap);

            Rectangle curImgRec = new Rectangle(new Point(0, 0), selArea.Size);

            //get current screenshot image
            using (Bitmap curImg = myImage.Clone() as Bitmap)
            {
                curImg.MakeTransparent(formTransparent.TransparencyKey);
                curGraphics.DrawImage(curImg, curImgRec, selArea, GraphicsUnit.Pixel);
                curGraphics.Flush();
            }
            curGraphics.Dispose();
            return tmpBitmap;
        }

        /// <summary>
        /// Captures selArea with annotations. A zero-size area reapplies the menu's mode and
        /// returns null. The mask and formTools are hidden so the capture leaves them out. Desktop
        /// and mouse modes copy the screen plus pinned pictures, whiteboard uses white plus pasted
        /// images, and the drawing is layered on top when drawing mode is on.
        /// </summary>
        private Bitmap GetSelectBitmap(Rectangle selArea)
        {
            if (selArea.Width == 0 || selArea.Height == 0)
            {
                MenuSetDrawingMode(iwbMenu.GetCurrentDrawingMode());
                return null;
            }

            Bitmap tmpBitmap = new Bitmap(selArea.Width, selArea.Height);
            Graphics curGraphics = Graphics.FromImage(tmpBitmap);
            curGraphics.CompositingQuality = CompositingQuality.HighQuality;
            curGraphics.SmoothingMode = SmoothingMode.HighQuality;

            Rectangle curImgRec = new Rectangle(new Point(0, 0), selArea.Size);
            //hide all except the desktop picture
            formSelectMask.Hide();
            formTools.Hide();

            if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.DESKTOP || listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.MOUSE)
            {
                //set our system img
                curGraphics.CopyFromScreen(selArea.Location, new Point(0, 0), selArea.Size);
                //set the picture form background
                if (formPictures.Controls.Count > 0)
                {
                    Bitmap tmpBmp = GetControl2Bitmap(formPictures);
                    tmpBmp.MakeTransparent(formPath.TransparencyKey);
                    curGraphics.DrawImage(tmpBmp, curImgRec, selArea, GraphicsUnit.Pixel);
                }
            }
            else if (listBkgnd.CurrentBkgnd.Mode == BACKGROUND_MODE.WHITEBOARD)
            {
                using (Bitmap bgBmp = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics bgG = Graphics.FromImage(bgBmp))
                    {
                        bgG.Clear(WHITEBOARD_BOTTOM_COLOR);
                        List<UCPasteTemp> pastTempList = listGraphics.GetPasteTempList(listBkgnd.CurrentBkgnd.BkgndNum, false);
                        for (int i = 0; i < pastTempList.Count; i++)
                        {
                            bgG.DrawImage(pastTempList[i].CopyImage, pastTempList[i].Location);
                        }
                    }
                    curGraphics.DrawImage(bgBmp, curImgRec, selArea, GraphicsUnit.Pixel);
                }
            }
            else
            {
                // Other background modes return the blank bitmap at this point.
                return tmpBitmap;
            }

            if (iwbMenu.IsDrawingMode == true)
            {
                //get current screenshot image
                using (Bitmap curImg = myImage.Clone() as Bitmap)
                {
                    curImg.MakeTransparent(formTransparent.TransparencyKey);
                    curGraphics.DrawImage(curImg, curImgRec, selArea, GraphicsUnit.Pixel);
                }
            }
            curGraphics.Dispose();
            //enable all except
            formTools.Show();
            formTools.BringToFront();
            return tmpBitmap;
        }

        

        /// <summary>
        /// Around DrawToBitmap, each loop moves every child to index 0 in turn, which reverses the
        /// z-order: [A,B,C] becomes [C,B,A], and the second pass turns it back into [A,B,C]. The
        /// capture is taken while the order is reversed.
        /// </summary>
        private Bitmap GetControl2Bitmap(Control ctrl)
        {
            Bitmap tmpBitmap = new Bitmap(ctrl.Width, ctrl.Height);

            //prevent the title bar image
            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                ctrl.Controls.SetChildIndex(ctrl.Controls[i], 0);
            }

            using (Graphics g = ctrl.CreateGraphics())
            {
                ctrl.DrawToBitmap(tmpBitmap, new Rectangle(0, 0, ctrl.Width, ctrl.Height));
            }
            //revive the bring to back action
            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                ctrl.Controls.SetChildIndex(ctrl.Controls[i], 0);
            }
            return tmpBitmap;
        }

        //For White Board
        private void SaveBitmap2Thumbnail()
        {
            // Hands myImage to the current page's entry in listBkgnd._list, indexed by BkgndNum.
            listBkgnd._list[listBkgnd.CurrentBkgnd.BkgndNum].Thumbnail = myImage;
        }


        #endregion

        #endregion

        /// <summary>
        /// Normalised rectangle from any two corners: (200,150) and (100,50) give (100,50,100,100).
        /// </summary>
        private Rectangle CalculateRect(Point point1, Point point2)
        {
            return new Rectangle(new Point()
            {
                X = point1.X > point2.X ? point2.X : point1.X,
                Y = point1.Y > point2.Y ? point2.Y : point1.Y
            },
                new Size(Math.Abs(point1.X - point2.X),
                     Math.Abs(point1.Y - point2.Y)));
        }

        /// <summary>
        /// Creates the next Export_NNNN folder. It takes the highest four-character number after
        /// the prefix, adds 1 and pads it to four digits, so with Export_0003 present it creates
        /// Export_0004. Names whose four characters are not numeric are skipped.
        /// </summary>
        private string GetExportDirName(string dirPath)
        {
            string baseDirName = "Export_";
            string[] tmpDirs = Directory.GetDirectories(dirPath, baseDirName + "*", SearchOption.TopDirectoryOnly);
            int number = 0;
            string filename = dirPath + "\\" + baseDirName;
            for (int i = 0; i < tmpDirs.Length; i++)
            {
                string curName = tmpDirs[i].Substring(filename.Length, 4);
                try
                {
                    int curNumber = Int32.Parse(curName);
                    if (curNumber > number)
                    {
                        number = curNumber;
                    }
                }
                catch
                {
                }
            }
            number += 1;
            for (int i = 0; i < (4 - number.ToString().Length); i++)
            {
                baseDirName = baseDirName + "0";
            }
            baseDirName = baseDirName + number;

            DirectoryInfo exportDirInfo = Directory.CreateDirectory(dirPath + "\\" + baseDirName);


            return exportDirInfo.FullName;
        }

        /// <summary>
        /// Next name of the form year-MM-dd_NNNN in savingDir, built from today's date, with one
        /// added to the highest four-digit number found. With today's _0007 present it returns
        /// _0008. No extension is added; callers append one.
        /// </summary>
        private string GetSavingFileName(string savingDir)
        {
            String dateStr = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString("d2") + "-" + DateTime.Now.Day.ToString("d2") + "_";
            string[] tmpFiles = Directory.GetFiles(savingDir, dateStr + "*");

            int number = 0;
            string filename = savingDir + "\\" + dateStr;
            for (int i = 0; i < tmpFiles.Length; i++)
            {
                string curName = tmpFiles[i].Substring(filename.Length, 4);
                try
                {
                    int curNumber = Int32.Parse(curName);
                    if (curNumber > number)
                    {
                        number = curNumber;
                    }
                }
                catch
                {
                }
            }
            number += 1;
            for (int i = 0; i < (4 - number.ToString().Length); i++)
            {
                dateStr = dateStr + "0";
            }
            dateStr = dateStr + number;
            return savingDir + "\\" + dateStr;
        }

        /// <summary>
        /// Log file path in a "log" folder next to the executable, created if missing. The zero
        /// padding comes from the highest existing number, while the suffix is the count of
        /// existing files plus one: files 0001 and 0002 give "0003".
        /// </summary>
        private string GetLogFileName()
        {
            string curExePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            string logDir = System.IO.Path.GetDirectoryName(curExePath) + "\\log\\";
            if (System.IO.Directory.Exists(logDir) == false)
            {
                System.IO.Directory.CreateDirectory(logDir);
            }

            string strLogDate = "log_" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("d2") + DateTime.Now.Day.ToString("d2") + "_";
            System.IO.FileInfo[] tmpFileInfo = new DirectoryInfo(logDir).GetFiles(strLogDate + "*.txt");
            int number = 0;
            for (int i = 0; i < tmpFileInfo.Length; i++)
            {
                string logNumber = tmpFileInfo[i].Name.Substring(strLogDate.Length, 4);
                int curNum = Int32.Parse(logNumber);
                if (curNum > number)
                {
                    number = curNum;
                }
            }
            for (int i = 0; i < 4 - number.ToString().Length; i++)
            {
                strLogDate += "0";
            }
            strLogDate += tmpFileInfo.Length + 1;

            return logDir + strLogDate + ".txt";
        }

        /// <summary>
        /// Hides transient dialogs. The menu, copy dialogs and keyboard are left as they are.
        /// </summary>
        private void HideDialogs()
        {
            if (ucPasteTemp.Visible == true)
            {
                ucPasteTemp.Hide();
            }
            if (ucColorDia.Visible == true)
            {
                ucColorDia.Hide();
            }
            if (ucScreenShadeDia.Visible == true)
            {
                ucScreenShadeDia.Hide();
            }
            if (ucTextBox.Visible == true)
            {
                ucTextBox.Hide();
            }
            if (ucPhotoViewer.Visible == true)
            {
                ucPhotoViewer.Hide();
            }
            if (ucWBSelector.Visible == true)
            {
                ucWBSelector.Hide();
            }
            if (ucWBExport.Visible == true)
            {
                ucWBExport.Hide();
            }
        }


        

        /// <summary>
        /// Cancels a visible selection before another tool takes over.
        /// </summary>
        private void cancel_action()
        {
            //if click other button, need to cancel the current select graph operation
            if (ucSelectScreen != null)
            {
                if (ucSelectScreen.Visible == true)
                {
                    System.Console.WriteLine("Cancel Lasso action");
                    this.cancel_select_click();
                }
            }
        }
        /// <summary>
        /// Cursors for drag, pen and eraser are built from embedded bytes, SELECT and SHAPE use
        /// system cursors, and other states use the default. The result goes to the four overlay
        /// forms listed in set_all_form_cursor.
        /// </summary>
        private void SetCursor(CURSOR_STATUS status)
        {
            this.Cursor = Cursors.Default;
            MemoryStream ms = null;
            switch (status)
            {
                case CURSOR_STATUS.DRAG:
                    ms = new MemoryStream(Properties.Resources.cursorDrag);
                    break;
                case CURSOR_STATUS.DRAWING:
                    ms = new MemoryStream(Properties.Resources.cursorPen);
                    break;
                case CURSOR_STATUS.ERASER:
                    ms = new MemoryStream(Properties.Resources.cursorEraser);
                    break;
                case CURSOR_STATUS.SELECT:
                    this.Cursor = Cursors.SizeAll;
                    break;
                case CURSOR_STATUS.SHAPE:
                    this.Cursor = Cursors.Cross;
                    break;
            }
            if (ms != null)
            {
                this.Cursor = new Cursor(ms);
                this.set_all_form_cursor(Cursor);
            }
            else
            {
                this.set_all_form_cursor(Cursor);
            }
        }

        /// <summary>
        /// Loads the image without locking the file and scales it to fit. A landscape image wider
        /// than the screen gets the screen's width, and a portrait image taller than the screen
        /// gets its height; square images keep their size. 3840x2160 on 1920x1080 becomes
        /// 1920x1080. The location centres it on the form.
        /// </summary>
        private void ReCalculateBitmap(string filePath, out Bitmap tmpBitmap, out Point imgLocation)
        {
            Bitmap bitmap = new Bitmap(ImageFromFile.LoadImageNoLock(filePath));
            int width = bitmap.Width;
            int height = bitmap.Height;

            if (bitmap.Width > bitmap.Height)
            {
                if (bitmap.Width > Screen.PrimaryScreen.Bounds.Width)
                {
                    width = Screen.PrimaryScreen.Bounds.Width;

                    height = bitmap.Height * Screen.PrimaryScreen.Bounds.Width / bitmap.Width;
                }
            }
            else if (bitmap.Height > bitmap.Width)
            {
                if (bitmap.Height > Screen.PrimaryScreen.Bounds.Height)
                {
                    width = (bitmap.Width * Screen.PrimaryScreen.Bounds.Height) / bitmap.Height;

                    height = Screen.PrimaryScreen.Bounds.Height;
                }
            }

            tmpBitmap = new Bitmap(bitmap, new Size(width, height));
            imgLocation = new Point((this.Width - tmpBitmap.Width) / 2, (this.Height - tmpBitmap.Height) / 2);

            bitmap.Dispose();
        }

        /// <summary>
        /// Adds a whiteboard page, updates the page bar, paints the new page and sets the menu to
        /// whiteboard mode.
        /// </summary>
        private void Add2WhiteBoard()
        {
            listBkgnd.AddWhiteBoard(true);
            ucWBModeMenu.AddPage(listBkgnd.GetWhiteBoardCount());
            SetWBPage(listBkgnd.CurrentBkgnd);
            iwbMenu.SetWhiteBoardMode();
        }

        

        /// <summary>
        /// Writes the PDF on a worker thread. The progress dialog shows only for more than one
        /// image.
        /// </summary>
        private void SaveBitmap2PDF(Image[] images, string savingName)
        {
            Thread thread =
                        new Thread(new ParameterizedThreadStart(ThreadSavePDF));
            Hashtable tmpHash = new Hashtable(); //可以放多個object object 
            tmpHash.Add("images", images);
            tmpHash.Add("saveName", savingName);
            if (images.Length > 1)
            {
                ucProgressDlg.Show();
            }
            thread.Start(tmpHash);
        }
        
        /// <summary>
        /// Worker that writes one page per image, sized by converting pixels at 96 dpi to points,
        /// so 1920x1080 becomes 1440x810 pt. Progress and the final message go to the UI thread
        /// through Invoke.
        /// </summary>
        private void ThreadSavePDF(Object obj)
        {
            Hashtable tmpHash = obj as Hashtable;
            Image[] images = tmpHash["images"] as Image[];
            string saveName = tmpHash["saveName"] as string;


            PdfDocument document = new PdfDocument();
            document.PageLayout = PdfPageLayout.SinglePage;
            //get percent
            MethodInvoker showInvoker = null;
            for (int i = 0; i < images.Length; i++)
            {
                // The delegate is created once. It captures the loop variable i, and Invoke runs
                // synchronously, so it always shows the page being written.
                if (showInvoker == null)
                {
                    showInvoker = delegate
                    {
                        ucProgressDlg.ShowCurrentProgress(i + 1, images.Length);
                    };
                }
                this.Invoke(showInvoker);

                PdfPage page = document.AddPage();
                page.Orientation = PageOrientation.Landscape;
                // Integer division happens before the conversion to double, so 1366 px gives 1024
                // pt.
                double tmpWidth = images[i].Width * 72 / 96;
                page.Width = new XUnit(tmpWidth, XGraphicsUnit.Point);
                double tmpHeight = images[i].Height * 72 / 96;
                page.Height = new XUnit(tmpHeight, XGraphicsUnit.Point);
                MemoryStream pngStream = new MemoryStream();
                images[i].Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);
                XImage img = XImage.FromStream(pngStream);
                XGraphics xgraphic = XGraphics.FromPdfPage(page);

                xgraphic.DrawImage(img, 0, 0, page.Width.Value, page.Height.Value);
            }
            document.Save(saveName);
            this.Invoke(new MethodInvoker(delegate()
            {
                if (images.Length > 1)
                {
                    ucProgressDlg.Hide();
                }
                MessageBox.Show(resources.GetString("str_msg_export"));
            }));
        }


        //新增Bezier function，客製化pen尺寸

        private Pen CalculateBezierPointEX(Graphics graph, Pen pen, PointF[] point_array, DRAW_SIZE_TYPE sizeType)
        {
            // Smooths a stroke. With four or more points it draws a Bezier between the second-last
            // and third-last points, with the width set by speed and blended with the previous
            // width kept in stroke_pen. With fewer points it draws nothing and resets stroke_pen
            // to a clone of pen, so each stroke starts fresh; callers depend on this state across
            // calls.
            int count = point_array.Length;
            if (count >= 4)
            {
                PointF point1 = new PointF();
                PointF point2 = new PointF();
                PointF point3 = new PointF();
                PointF point4 = new PointF();
                point4 = point_array[count - 1];
                point3 = point_array[count - 2];
                point2 = point_array[count - 3];
                point1 = point_array[count - 4];
                // Midpoints of the three segments between the last four points.
                float point0_1_x = (point1.X + point2.X) / 2.0F;
                float point0_1_y = (point1.Y + point2.Y) / 2.0F;
                float point1_2_x = (point2.X + point3.X) / 2.0F;
                float point1_2_y = (point2.Y + point3.Y) / 2.0F;
                float point2_3_x = (point3.X + point4.X) / 2.0F;
                float point2_3_y = (point3.Y + point4.Y) / 2.0F;
                float distance1 = (float)(Math.Sqrt(((point2.X - point1.X) * (point2.X - point1.X) + (point2.Y - point1.Y) * (point2.Y - point1.Y))));
                float distance2 = (float)(Math.Sqrt(((point3.X - point2.X) * (point3.X - point2.X) + (point3.Y - point2.Y) * (point3.Y - point2.Y))));
                float distance3 = (float)(Math.Sqrt(((point4.X - point3.X) * (point4.X - point3.X) + (point4.Y - point3.Y) * (point4.Y - point3.Y))));
                // Segment-length ratios place a point between neighbouring midpoints. The control
                // points are the middle midpoint's offset from those points, scaled by K = 0.6 and
                // added to point2 and point3.
                float ratio1 = distance1 / (distance1 + distance2);
                float ratio2 = distance2 / (distance2 + distance3);
                float point0_1_1_2_x = point0_1_x + (point1_2_x - point0_1_x) * ratio1;
                float point0_1_1_2_y = point0_1_y + (point1_2_y - point0_1_y) * ratio1;
                float point1_2_2_3_x = point1_2_x + (point2_3_x - point1_2_x) * ratio2;
                float point1_2_2_3_y = point1_2_y + (point2_3_y - point1_2_y) * ratio2;
                float K = 0.6f;
                float ctrlPoint1_withCorrectionX = (point1_2_x - point0_1_1_2_x) * K + point2.X;
                float ctrlPoint1_withCorrectionY = (point1_2_y - point0_1_1_2_y) * K + point2.Y;
                float ctrlPoint2_withCorrectionX = (point1_2_x - point1_2_2_3_x) * K + point3.X;
                float ctrlPoint2_withCorrectionY = (point1_2_y - point1_2_2_3_y) * K + point3.Y;

                Pen finalPen = (Pen)pen.Clone();
                float width = finalPen.Width;
                // slope is at least 1 and grows with the last segment's length beyond 10 px: width
                // 9 and a 28 px segment give 18 / 6 = 3.
                float slope = Math.Max(1.0F, (distance3 - 10.0F) / (2.0F * width / 3.0F));
                
                float a = 0.7F;
                float b = 0.3F;

                if (sizeType == DRAW_SIZE_TYPE.STROKE)
                {
                    // STROKE: faster movement gives a thinner pen. 0.7 * 9 + 0.3 * (9 / 3) = 7.2,
                    // with a floor of 33% of the width (2.97).
                    finalPen.Width = (float)Math.Max(width * 0.33, stroke_pen.Width * a + (width / slope) * b);
                }
                else if (sizeType == DRAW_SIZE_TYPE.ERASER_AUTOSIZE)
                {
                    // ERASER_AUTOSIZE: faster movement gives a wider eraser. 0.7 * 9 + 0.3 * (9 *
                    // 3) = 14.4.
                    finalPen.Width = (float)Math.Max(width * 0.33, stroke_pen.Width * a + (width * slope) * b);
                }

                stroke_pen.Width = finalPen.Width;
                graph.DrawBezier(finalPen, point2.X, point2.Y, ctrlPoint1_withCorrectionX, ctrlPoint1_withCorrectionY, ctrlPoint2_withCorrectionX, ctrlPoint2_withCorrectionY, point3.X, point3.Y);
            }
            else
            {
                stroke_pen = (Pen)pen.Clone();
            }
            return stroke_pen;
        }

        

        /// <summary>
        /// Preview opacity: the erase colour and opaque colours give 1, and a translucent colour
        /// gives alpha / 255, so alpha 128 gives about 0.5. In that case formPath is raised, with
        /// formTools kept above it.
        /// </summary>
        private void change_formPath_opacity(Color color)
        {
            if (color == iwbSetting.eraser_transparent.Color)
            {
                formPath.Opacity = 1;
            }
            else if (color.A != 255)
            {
                formPath.Opacity = ((float)color.A / 255);
                formPath.BringToFront();
                formTools.BringToFront();
            }
            else
            {
                formPath.Opacity = 1;
            }
        }

        /// <summary>
        /// Width carried between calls of CalculateBezierPointEX; see that method.
        /// </summary>
        private Pen stroke_pen;
        private void IWB_close()
        {
            notifyIcon.Visible = false;
            iwbSetting.Save();
        }

        /// <summary>
        /// Hides the tray icon and saves settings before the form closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            IWB_close();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Shows a warning, writes the message and stack frames to a new log file as UTF-16, then
        /// closes the form. Failures while logging are swallowed.
        /// </summary>
        private void DisplayExMsg(Exception ex)
        {
            StackTrace trace = new StackTrace(ex, true);
            try
            {
                string strTitle = "DORMETRO IWB Error";
                string msg = "Whoops! Sorry, we got an error.";
                MessageBox.Show(msg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                System.IO.FileStream fs = new System.IO.FileStream(GetLogFileName(), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                string strErray = ex.Message;
                for (int i = 0; i < trace.FrameCount; i++)
                {
                    StackFrame sf = trace.GetFrame(i);
                    strErray = strErray + "\n\nFile Name : " + sf.GetFileName() + "\nMethod : " + sf.GetMethod() + "\nLine : " + (sf.GetFileLineNumber()) + "\tColumn : " + sf.GetFileColumnNumber();
                }
                byte[] msgByte = Encoding.Unicode.GetBytes(strErray);
                fs.Write(msgByte, 0, msgByte.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch { }
            this.Close();
        }

        /// <summary>
        /// Looks for the external program. It first reads InstallLocation from a per-user key;
        /// otherwise it scans the machine's uninstall entries for a matching DisplayName and
        /// Publisher prefix. It returns true when a match is found; callers also check that the
        /// returned path is not empty.
        /// </summary>
        public bool is_presenter_installed(out string presenter_filepath)
        {
            bool presenter_exist = false;
            presenter_filepath = "";

            string fullName = string.Empty;


            fullName = "Software\\DORMETRO\\Presenter";
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(fullName);

            if (rKey != null)
            {
                try
                {
                    string presenter_ini_loc = rKey.GetValue("InstallLocation").ToString() + "\\Presenter.exe";
                    if (System.IO.File.Exists(presenter_ini_loc))
                    {
                        presenter_filepath = presenter_ini_loc;
                        presenter_exist = true;
                        rKey.Close();
                    }
                }
                catch (Exception)
                {
                    rKey.Close();
                }
            }

            if (!presenter_exist)
            {
                // IntPtr.Size of 8 means a 64-bit process, which reads the Wow6432Node copy of the
                // uninstall list.
                if (IntPtr.Size == 8)
                {
                    fullName = "SOFTWARE\\Wow6432node\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
                }
                else
                {
                    fullName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
                }

                if (rKey != null)
                    rKey.Close();
                rKey = Registry.LocalMachine.OpenSubKey(fullName);
                string[] subKeyNames = rKey.GetSubKeyNames();
                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    string DisplayName = null;
                    string Publisher = null;

                    // Each entry is opened once and closed before the next.
                    RegistryKey subKey = rKey.OpenSubKey(subKeyNames[i]);
                    // Reads DisplayName and Publisher only when the entry has them, taking the
                    // first occurrence of each.
                    string[] valuesName = subKey.GetValueNames();
                    for (int j = 0; j < valuesName.Length; j++)
                    {
                        if (DisplayName == null && valuesName[j] == "DisplayName")
                        {
                            DisplayName = subKey.GetValue("DisplayName").ToString();
                        }
                        if (Publisher == null && valuesName[j] == "Publisher")
                        {
                            Publisher = subKey.GetValue("Publisher").ToString();
                        }
                    }

                    if (DisplayName != null && Publisher != null && (DisplayName.Length >= 9 && DisplayName.Substring(0, 9) == "Presenter" && Publisher.Substring(0, 8).ToUpper() == "DORMETRO"))
                    {
                        presenter_exist = true;

                        try
                        {
                            System.Console.WriteLine(subKey.GetValue("InstallLocation").ToString());
                            string presenter_ini_loc = subKey.GetValue("InstallLocation").ToString() + "\\Presenter.exe";
                            if (System.IO.File.Exists(presenter_ini_loc))
                            {
                                presenter_filepath = presenter_ini_loc;
                            }
                            else
                            {
                                presenter_exist = false;
                            }
                        }
                        catch (Exception)
                        {
                            rKey.Close();
                        }
                        subKey.Close();
                        break;
                    }
                    subKey.Close();
                }
                rKey.Close();
            }

            return presenter_exist;
        }

        /// <summary>
        /// Applies one cursor to the event form and the three overlays that take drawing input.
        /// </summary>
        public void set_all_form_cursor(Cursor cursor_type)
        {
            receive_event_form.Cursor = cursor_type;
            formTransparent.Cursor = cursor_type;
            formPath.Cursor = cursor_type;
            formSelectMask.Cursor = cursor_type;
        }

        /// <summary>
        /// Stacking from bottom to top: this form, the event form, formTransparent, formPath,
        /// formTools.
        /// </summary>
        public void sort_form_layer()
        {
            this.BringToFront();
            receive_event_form.BringToFront();
            formTransparent.BringToFront();
            formPath.BringToFront();
            formTools.BringToFront();    
        }

        /// <summary>
        /// A threading timer that fires at once and then every second on a pool thread. The state
        /// object counts the seconds.
        /// </summary>
        public void RunTimer()
        {
            StateObjClass sc = new StateObjClass();
            sc.TimerCanceled = false;
            sc.SomeValue = 0;
            TimerCallback tcb = new TimerCallback(TimerTask);
            TimerItem = new System.Threading.Timer(tcb, sc, 0, 1000);
            sc.TimerReference = TimerItem;        
        }

        public void StopTimer()
        {
            TimerItem.Dispose();
        }

        /// <summary>
        /// Increments the seconds count and updates the clock text on the UI thread through Invoke.
        /// </summary>
        private void TimerTask(object StateObj)
        {
            StateObjClass State = (StateObjClass)StateObj;
            Interlocked.Increment(ref State.SomeValue);
            this.Invoke(new UCTimer.ChgSetTimerText(now_recording_timer.SetTimerText), State.SomeValue);
            if (State.TimerCanceled)
            {
                State.TimerReference.Dispose();
            }
        }

        /// <summary>
        /// WM_DEVICECHANGE reloads the audio device list, and the custom mode message toggles the
        /// menu's draw option. Every message still goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_IS02_MODE_CHANGE)
            {
                iwbMenu.switch_rbDraw_check();
            }
            else if(m.Msg == WM_DEVICECHANGE)
            {
                ucSettings.init_audio_list();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Adding WS_EX_LAYERED to the window's creation parameters makes this form a layered
        /// window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_LAYERED;
                return cp;
            }
        }

        /// <summary>
        /// Sets the language and the thread's UI culture, then reapplies resources to this form and
        /// the listed controls. It also relabels the tray items, the audio "none" entry and the
        /// layout of three controls.
        /// </summary>
        public void SetLanguage(string lang)
        {
            iwbSetting.language.Lang = lang;
            CultureInfo culture = new CultureInfo(lang);
            Thread.CurrentThread.CurrentUICulture = culture;
            ApplyResourceToControl(resources, this, culture);

            notifyIconContextMenu.MenuItems[0].Text = resources.GetString("str_setting_settings");
            notifyIconContextMenu.MenuItems[2].Text = resources.GetString("str_exit");

            ComponentResourceManager settingsResources = new ComponentResourceManager(typeof(UCSettings));
            ucSettings.comboBox_audio_list.Items[0] = (string)settingsResources.GetObject("none", Thread.CurrentThread.CurrentUICulture);

            // Each control is localized from its own type's resources, and three of them rebuild
            // their text or layout afterwards.
            Control[] localizedControls = { iwbMenu, ucCopyItems, ucCreateDirDlg, ucPhotoViewer, ucWBExport, ucColorDia, ucWBModeMenu, ucProgressDlg, ucCopyDrawing, ucScreenShadeDia };
            for (int i = 0; i < localizedControls.Length; i++)
            {
                ComponentResourceManager controlResources = new ComponentResourceManager(localizedControls[i].GetType());
                ApplyResourceToControl(controlResources, localizedControls[i], culture);

                if (localizedControls[i].Name == "IWBMainMenu")
                {
                    iwbMenu.ChangeLayout();
                }
                else if (localizedControls[i].Name == "UCWBModeMenu")
                {
                    ucWBModeMenu.SetLocalizeText();
                }
                else if (localizedControls[i].Name == "UCExportPdfProgress")
                {
                    ucProgressDlg.SetLocalizeText();
                }
            }
        }

        /// <summary>
        /// Applies resources child-first, recursing through nested controls; MenuStrip items are
        /// handled through their own recursive walk. Each child gets resources once from its own
        /// call and again in its parent's loop.
        /// </summary>
        public static void ApplyResourceToControl(ComponentResourceManager res, Control control, CultureInfo lang)
        {
            if (control.GetType() == typeof(MenuStrip))
            {
                MenuStrip menuStrip = (MenuStrip)control;
                ApplyResourceToToolStripItemCollection(menuStrip.Items, res, lang);
            }

            foreach (Control child in control.Controls)
            {
                ApplyResourceToControl(res, child, lang);
                res.ApplyResources(child, child.Name, lang);
            }

            res.ApplyResources(control, control.Name, lang);
        }

        private static void ApplyResourceToToolStripItemCollection(ToolStripItemCollection col, ComponentResourceManager res, CultureInfo lang)
        {
            for (int i = 0; i < col.Count; i++)
            {
                ToolStripItem item = col[i];
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)item;
                    ApplyResourceToToolStripItemCollection(menuItem.DropDownItems, res, lang);
                }
                res.ApplyResources(item, item.Name, lang);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The local resources variable hides the field of the same name and is used only for
        /// "$this".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBoard));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "WhiteBoard";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Callback signatures carried by the private events near the top; the constructor hands
        /// those events to child control properties.
        /// </summary>
        public delegate void OnChildMouseDown(object sender, MouseEventArgs e, MouseAction mouseAct);
        public delegate void cancelSelectClick();
        public delegate void clickPaste(CopyItem copyItem);
        public delegate void clickSaveImage(string savingPath);
        public delegate void confirmSelectClick();
        public delegate void delegateSetTimerText(int number);
        public delegate void deleteSelectClick();
        public delegate void duplicateSelectClick();
        public delegate void mainMenuBtnClick(MainMenuButton mBtn);
        public delegate void photoviewerImport(string filepath, BACKGROUND_MODE bkgndMode);
        public delegate void selColor(Color bkColor, object sender);
        public delegate void selCustomColor(Point location, Size size, object sender);
        public delegate void selWidth(int penWidth);
        public delegate void setBkgndMode(BACKGROUND_MODE mode);
        public delegate void setBrushMode(BRUSH_MODE mode, int y);
        public delegate void setDrawingMode(DRAWING_MODE mode);
        public delegate void setHandWritingStyle(bool is_HandWritingStyle);
        public delegate void setLassoMode();
        public delegate void setScreenShadeMode(SCREENSHADE_MODE mode, int dialog_y);
        public delegate void wbMenuBtnClick(WBModeButton wbBtn);
        public delegate void wbModeExport(ExportType exportType);
        public delegate void wbModeSelector(IWBBackground bkgnd);
    }
}
