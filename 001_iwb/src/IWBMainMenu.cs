/*
 * Presents a floating toolbar whose radio buttons pick between mouse (desktop) mode and drawing
 * mode, and within drawing mode pick a pen, shape, eraser, screen shade, lasso or mouse tool.
 * Every user choice is forwarded to the host through the public Delegate fields, always called
 * with DynamicInvoke, while the control itself only swaps icons, back colors and layout. State
 * shared between handlers is the last chosen tool button (rbBtnPre), the remembered shape
 * (curShape) and screen-shade mode (curScreenShade). ChangeLayout switches between a short desktop
 * layout and a tall drawing layout. The host must assign the delegates before the control loads,
 * because the Load handler already fires bkgndClick.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using iwb.IWBComponent;

#endregion

namespace iwb
{
    public partial class IWBMainMenu : IWBUserControl
    {
        /// <summary>
        /// Called with no arguments each time the lasso button becomes checked.
        /// </summary>
        public Delegate lassoClick;
        /// <summary>
        /// Called with a SCREENSHADE_MODE and the pressed button's screen Y on every mouse press on
        /// the screen-shade button.
        /// </summary>
        public Delegate screenShadeClick;
        /// <summary>
        /// Called with the DRAWING_MODE of the tool that just became checked.
        /// </summary>
        public Delegate drawingModeClick;
        /// <summary>
        /// Called with a BRUSH_MODE and an int: 0 when a tool becomes selected, or the button's
        /// screen Y when an already selected tool is pressed again.
        /// </summary>
        public Delegate colorClick;
        /// <summary>
        /// Called with the BACKGROUND_MODE (MOUSE, DESKTOP or WHITEBOARD) whenever mode buttons or
        /// the whiteboard checkbox change it.
        /// </summary>
        public Delegate bkgndClick;
        public Delegate copyClick;
        public Delegate zoomClick;
        /// <summary>
        /// Called with a MainMenuButton value by the plain push buttons (undo, redo, select,
        /// keyboard, hide, presenter, recorder, photo viewer, clear all, settings).
        /// </summary>
        public Delegate btnClick;
        /// <summary>
        /// Last checked tool among pen 1, pen 2, eraser, shape and screen shade; re-checked when
        /// the mouse tool is refused over the whiteboard. Lasso never updates it.
        /// </summary>
        private RadioButton rbBtnPre;
        
        #region draw
        /// <summary>
        /// Shape drawn by the shape button; reported by GetCurrentDrawingMode and sent to
        /// drawingModeClick when that button is checked.
        /// </summary>
        private DRAWING_MODE curShape = DRAWING_MODE.LINE;
        /// <summary>
        /// Last mode given to SetScreenShadeIcon, used by ResetScreenShadeButtonImage to restore
        /// the button's icon.
        /// </summary>
        private SCREENSHADE_MODE curScreenShade = SCREENSHADE_MODE.SCREEN_SHADE;
        #endregion

        //mainmenu size
        private int heightL = 568;
        /// <summary>
        /// heightL is used when ChangeLayout shows the drawing tools, heightS when it collapses
        /// them in desktop mode.
        /// </summary>
        private int heightS = 332;

        //Color aplha 1.0
        private Color _btn_selected_back_color = Color.FromArgb(171, 169, 168);
        /// <summary>
        /// Back color of a checked tool button versus an unchecked one; switch_backcolor and the
        /// CheckedChanged handlers choose between them.
        /// </summary>
        private Color _btn_default_back_color = Color.FromArgb(58, 58, 59);
        /// <summary>
        /// Toolbar background, also used for push buttons at rest and for the unchecked whiteboard
        /// checkbox.
        /// </summary>
        private Color _menu_back_color = Color.FromArgb(31, 21, 18);

        /// <summary>
        /// Main of Annotator
        /// </summary>
        /// <param name="iwbSetting"></param>
        public IWBMainMenu(Setting iwbSetting)
        {
            // Creates the child controls that every following line touches, so it has to come
            // first.
            InitializeComponent();
            #region begin_set_default_UI_status
            // The taskbar height is subtracted so the toolbar is centered in the area above it.
            TaskbarInfo t = new TaskbarInfo();
            // Right-aligned and vertically centered with integer division: on a 1920x1080 screen
            // with a 40 pixel taskbar and a 568 pixel high menu, Y = (1080 - 40 - 568) / 2 = 236.
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width - this.Width, (Screen.PrimaryScreen.Bounds.Height - t.TaskbarHeight - this.Height) / 2); //MS-3257

            // Matches the designer, where rbColor1 starts checked.
            rbBtnPre = rbColor1;

            //brush color
            SetPenIcon(BRUSH_MODE.COLOR1, iwbSetting.color1.Color);
            // The second pen button is tinted with its saved color just as the first one is; the
            // shape button then gets the saved shape and shape color.
            SetPenIcon(BRUSH_MODE.COLOR2, iwbSetting.color2.Color);

            //shape
            SetShapeIcon(iwbSetting.shape.DrawShape, iwbSetting.shape.Color);

            //由於VS開發設定和安裝後的實際狀況不同, 先將DrawingMod的panel做位置調整, on design時會有invalid sizing的問題
            panelDrawingMode.Location = new System.Drawing.Point(3, 93);
            #endregion
        }

        /// <summary>
        /// get sender's location for setting the relative location of ColorTablePanel
        /// </summary>
        /// <param name="sender"></param>
         private int GetPointYFromScreen(Object sender)
         {
            // Adds the menu's screen Y, the sender's parent offset and the sender's own offset;
            // sender must be a Control with a parent.
            int returnpoint = 0;
            Control cbtn = sender as Control;
            Point mainMenuP = this.Location;
            // Example: menu at Y 236, parent at Y 10, button at Y 40 gives 286.
            returnpoint = mainMenuP.Y + cbtn.Parent.Location.Y + cbtn.Location.Y;
            return returnpoint;
         }

        /// <summary>
        /// aspect ratio main rbtn
        /// </summary> 
        private void IWBMainMenu_Load(object sender, EventArgs e)
        {
            // Checking rbDesktop unchecks rbDraw in the same group box, and its handler sends
            // MOUSE through bkgndClick and collapses the layout, so the toolbar always opens in
            // mouse mode.
            rbDesktop.Checked = true;
        }
        /// <summary>
        /// aspect ratio there is should provide two sets of diagrams left rights override screen orientation
        /// </summary> 
        private void IWBMainMenu_LocationChanged(object sender, EventArgs e)
        {
            // Only an X of exactly 0 counts as docked left; any other position, even mid-screen,
            // picks the right-side layout and arrow.
            if (this.Location.X == 0)
            {
                this.BackgroundLayout = BkgndLayout.LEFT;
                btnHide.Image = Properties.Resources.btn_arrowRight;
            }
            else
            {
                this.BackgroundLayout = BkgndLayout.RIGHT;
                btnHide.Image = Properties.Resources.btn_arrowLeft;
            }

            // Any move clears the photo-viewer toggle and its highlighted icon.
            this.ResetPhotoViewerImage();
        }
        /// <summary>
        /// reset button image
        /// </summary>
        private void IWBMainMenu_VisibleChanged(object sender, EventArgs e)
        {
            // Showing or hiding the toolbar clears the select-part highlight and the photo-viewer
            // toggle.
            this.ResetButtonImage();
        }

        /// <summary>
        /// btnRedo Enable true and false both set image
        /// </summary> 
        public bool BtnRedoEnable
        {
            // Set-only; btnRedo_EnabledChanged picks the same images, so changing btnRedo.Enabled
            // directly keeps the icon in step as well.
            set
            {
                btnRedo.Enabled = value;

                if (value)
                {
                    btnRedo.Image = Properties.Resources.btn_redo;
                }
                else
                {
                    btnRedo.Image = Properties.Resources.btn_redoDisabled;
                }
            }
        }

        /// <summary>
        /// btnUndo Enable true and false both set image
        /// </summary> 
        public bool BtnUndoEnable
        {
            // Set-only; btnUndo_EnabledChanged applies the same images whenever btnUndo.Enabled
            // changes.
            set
            {
                btnUndo.Enabled = value;

                if (value)
                {
                    btnUndo.Image = Properties.Resources.btn_undo;
                }
                else
                {
                    btnUndo.Image = Properties.Resources.btn_undoDisabled;
                }
            }
        }

        /// <summary>
        /// Returns the remembered shape even while the shape button is not checked.
        /// </summary>
        public DRAWING_MODE CurShape
        {
            get
            {
                return curShape;
            }
        }

        /// <summary>
        /// set brush type and icon's color
        /// </summary>
        /// <param name="brush_mode"></param>
        /// <param name="color"></param>
        public void SetPenIcon(BRUSH_MODE brush_mode, Color color)
        {
            // Only COLOR1 and COLOR2 are handled; other brush modes change nothing.
            if (brush_mode == BRUSH_MODE.COLOR1)
            {
                // Reapplies the highlight when the button is checked; the unchecked color is left
                // as it is.
                if (rbColor1.Checked == true) rbColor1.BackColor = _btn_selected_back_color;
                Image img = render_shape_button(DRAWING_MODE.PEN, color);
                // The previous icon is disposed before it is replaced, so repeated color changes
                // don't keep old bitmaps alive.
                if (rbColor1.Image != null) rbColor1.Image.Dispose();
                rbColor1.Image = img;
            }
            else if (brush_mode == BRUSH_MODE.COLOR2)
            {
                if (rbColor2.Checked == true) rbColor2.BackColor = _btn_selected_back_color;
                Image img = render_shape_button(DRAWING_MODE.PEN, color);
                if (rbColor2.Image != null) rbColor2.Image.Dispose();
                rbColor2.Image = img;
            }
        }
        /// <summary>
        /// Sets the highlight or default back color from the button's current Checked state.
        /// </summary>
        private void switch_backcolor(RadioButton btn)
        {
            if (btn.Checked == true) btn.BackColor = _btn_selected_back_color;
            else btn.BackColor = _btn_default_back_color;
        }

        /// <summary>
        /// set the icon of the screen recording's botton
        /// </summary>
        /// <param name="now_recording"></param>
        public void SetScreenRecordingIcon(bool now_recording)
        {
            // Shows the stop icon while recording and the start icon otherwise.
            if (now_recording) btnRecorder.Image = Properties.Resources.btn_record_stop;
            else btnRecorder.Image = Properties.Resources.btn_record_start;
        }
        /// <summary>
        /// set brush type is lasso
        /// </summary>
        public void SetLassoIcon()
        {
            // Only refreshes the lasso button's back color from its Checked state.
            this.switch_backcolor(this.rbLasso);
        }

        /// <summary>
        /// set screenshade icon
        /// </summary>
        /// <param name="mode"></param>
        public void SetScreenShadeIcon(SCREENSHADE_MODE mode)
        {
            // Stored before the switch, so a mode without its own icon is still remembered while
            // the current image stays.
            curScreenShade = mode;
            switch (mode)
            {
                case SCREENSHADE_MODE.SCREEN_SHADE: rbScreenShade.Image = Properties.Resources.rb_screenshade; break;
                case SCREENSHADE_MODE.SPOTLIGHT: rbScreenShade.Image = Properties.Resources.rb_spotlight; break;
                default: break;
            }
            // Back color follows the Checked state, not the mode.
            switch_backcolor(rbScreenShade);
        }
        //set non-alpha pixel to White(not-ARGB)
        private Bitmap get_non_alpha_img(Bitmap original_img)
        {
            // Walks rows (i) and columns (j) and makes every pixel with any alpha opaque white, in
            // place, returning the same bitmap; fully transparent pixels stay untouched. Example:
            // a half-transparent red pixel becomes opaque white, so the remap below can recolor
            // the whole mask.
            for (int i = 0; i < original_img.Height; ++i)
            {
                for (int j = 0; j < original_img.Width; ++j)
                {
                    if (original_img.GetPixel(j, i).A != 0)//MS-5493
                    {
                        original_img.SetPixel(j, i, Color.White);
                    }
                }
            }
            return original_img;
        }
        //create shape button image
        private Image render_shape_button(DRAWING_MODE mode, Color color)
        {
            // Builds an icon in three layers on a copy of the foreground icon: an optional backing
            // image for translucent colors, the background mask recolored to the given color, and
            // the original icon on top.
            Bitmap img_back = null;
            Bitmap img = null;
            Bitmap transparent_img = Properties.Resources.btn_transparent; //MS-5541
            // Each mode has a mask ending in BK and a foreground icon of the same shape.
            switch (mode)
            {
                case DRAWING_MODE.CIRCLE: img_back = Properties.Resources.circleBK; img = Properties.Resources.circle;      break;
                case DRAWING_MODE.FILL_CIRCLE: img_back = Properties.Resources.circlefillBK; img = Properties.Resources.circlefill; break;
                case DRAWING_MODE.RECTANGLE: img_back = Properties.Resources.rectangleBK; img = Properties.Resources.rectangle;								break;
                case DRAWING_MODE.FILL_RECTANGLE: img_back = Properties.Resources.rectanglefillBK; img = Properties.Resources.rectanglefill; break;
                case DRAWING_MODE.TRIANGLE: img_back = Properties.Resources.triangleBK; img = Properties.Resources.triangle;                    break;
                case DRAWING_MODE.FILL_TRIANGLE: img_back = Properties.Resources.trianglefillBK; img = Properties.Resources.trianglefill; break;
                case DRAWING_MODE.LINE: img_back = Properties.Resources.lineBK; img = Properties.Resources.line;                                  break;
                case DRAWING_MODE.PEN: img_back = Properties.Resources.penBK; img = Properties.Resources.pen;                                     break;
                default:                                                                                                            break;
            }
            // The clone is the canvas, so the result has the icon's size and the caller owns the
            // new bitmap.
            Bitmap new_img = (Bitmap)img.Clone();
            Graphics g = Graphics.FromImage(new_img);
            try
            {
                // Maps exact white to the requested color; after get_non_alpha_img every visible
                // mask pixel is white, so all of them take the color, including its alpha.
                ColorMap[] colorMap = new ColorMap[] 
                {
                    new ColorMap() 
                    {
                        OldColor = Color.White, 
                        NewColor = color,       
                    }
                };
                ImageAttributes imgAttr = new ImageAttributes();
                imgAttr.SetRemapTable(colorMap);

                // For a color that is not fully opaque, the backing image is painted first so it
                // lies beneath the translucent tint.
                if (color.A != 255)  //MS-5541
                {
                    g.DrawImage(transparent_img, 0, 0, transparent_img.Width, transparent_img.Height);
                }    
                transparent_img.Dispose();
                // Turns the mask into plain white so the remap table applies to all of its visible
                // pixels.
                img_back = get_non_alpha_img(img_back);                                                                                                                                                                                                                                                             
                // The mask is drawn through the remap attributes and scaled from its own size to
                // the icon's size.
                g.DrawImage(img_back, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img_back.Width, img_back.Height, GraphicsUnit.Pixel, imgAttr);
                imgAttr.Dispose();
                
                Image tmp_img = img;                                                           
                // The foreground icon is drawn last so its outline stays on top of the tint.
                g.DrawImage(tmp_img, 0, 0, tmp_img.Width, tmp_img.Height);//original icon to be the buttom icon
                tmp_img.Dispose();

            }
            finally
            {
                // The Graphics is disposed even when drawing throws.
                if (g != null)
                    g.Dispose();
            }
            // The mask is only needed for drawing and is disposed before the composed image is
            // returned.
            img_back.Dispose();
            return new_img;

        }
        /// <summary>
        /// set shape icon
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="color"></param>
        public void SetShapeIcon(DRAWING_MODE mode, Color color)
        {
            // Back color follows the Checked state before the new icon and shape are stored.
            if (rbShape.Checked) rbShape.BackColor = _btn_selected_back_color;
            else rbShape.BackColor = _btn_default_back_color;
            rbShape.Image = render_shape_button(mode, color);
            curShape = mode;

            // Also clears the select-part highlight and the photo-viewer toggle.
            this.ResetButtonImage();
        }

        /// <summary>
        /// GetCurrentDrawingMode
        /// </summary>
        /// <returns></returns>
        public DRAWING_MODE GetCurrentDrawingMode()
        {
            // Checks in a fixed order: desktop mode wins over any tool still checked in the brush
            // group, and screen shade or the mouse tool fall through to POINT.
            if (rbDesktop.Checked)
            {
                return DRAWING_MODE.POINT;
            }
            else if (rbColor1.Checked || rbColor2.Checked) //pen and marker
            {
                return DRAWING_MODE.PEN;
            }
            else if (rbEraser.Checked)
            {
                return DRAWING_MODE.ERASE;
            }
            else if (rbShape.Checked)
            {
                return curShape;
            }
            else if (rbLasso.Checked)
            {
                return DRAWING_MODE.LASSO_SELECT;
            }

            return DRAWING_MODE.POINT;
        }
        /// <summary>
        /// 取得現在看到白板的模式
        /// </summary>
        /// <returns></returns>
        public BACKGROUND_MODE GetCurrentBackGroundMode()
        {
            // Desktop mode gives MOUSE before the whiteboard checkbox is looked at. Example:
            // drawing mode with a pen and the checkbox clear gives DESKTOP; the same with the
            // checkbox set gives WHITEBOARD.
            if (rbDesktop.Checked)
                return BACKGROUND_MODE.MOUSE;
            else if (chkBkgnd.Checked)
                return BACKGROUND_MODE.WHITEBOARD;
            else if (rbMouse.Checked)
                return BACKGROUND_MODE.MOUSE;
            else
                return BACKGROUND_MODE.DESKTOP;
        }
        /// <summary>
        /// Checking chkBkgnd runs its handler only when the value actually changes, so the explicit
        /// steps below still leave drawing mode on and a drawing tool selected when it was already
        /// checked.
        /// </summary>
        public void SetWhiteBoardMode()
        {
            chkBkgnd.Checked = true;

            if (rbDesktop.Checked)
                rbDraw.Checked = true;

            // The mouse tool is not kept over the whiteboard; the last drawing tool is restored
            // instead.
            if (rbMouse.Checked)
                rbBtnPre.Checked = true;

            this.ResetButtonImage();
        }
        /// <summary>
        /// True only while the drawing-mode button is checked.
        /// </summary>
        public bool IsDrawingMode
        {
            get
            {
                return rbDraw.Checked;
            }
        }
        /// <summary>
        /// call function of annotator SetDesktop
        /// </summary>
        public void SetDesktopMode()
        {
            // Clearing the checkbox sends DESKTOP through its handler only while drawing mode is
            // on; the mode buttons stay as they are.
            chkBkgnd.Checked = false;
            this.ChangeLayout();
        }
        /// <summary>
        /// set mouse mode
        /// </summary>
        public void SetMouseMode()
        {
            // rbDesktop's handler sends MOUSE and collapses the layout.
            rbDesktop.Checked = true;
        }
        public void SetDesktopModeMouseChecked()
        {
            // The whiteboard is cleared first so that checking rbMouse below takes its mouse
            // branch instead of falling back to rbBtnPre.
            chkBkgnd.Checked = false;
            if (!rbMouse.Checked) bkgndClick.DynamicInvoke(BACKGROUND_MODE.MOUSE);
            rbMouse.Checked = true;
        }
        /// <summary>
        /// Toggles between drawing and desktop mode; each assignment runs the matching
        /// CheckedChanged handler.
        /// </summary>
        public void switch_rbDraw_check()
        {
            if (rbDraw.Checked == true)
            {
                rbDraw.Checked = false;
                rbDesktop.Checked = true;
            }
            else
            {
                rbDraw.Checked = true;
                rbDesktop.Checked = false;
            }
        }
        #region draw
        /// <summary>
        /// Runs on both check and uncheck; on check it records the eraser as the last tool and
        /// sends ERASE. Both paths reset the shape and screen-shade buttons afterward.
        /// </summary>
        private void rbEraser_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                rbBtnPre = rbEraser;
                drawingModeClick.DynamicInvoke(DRAWING_MODE.ERASE);
                rbEraser.Image = Properties.Resources.rb_eraser_selected;
            }
            else
            {
                rbEraser.Image = Properties.Resources.rb_eraser;
            }

            this.ResetShapeButtomImage();
            this.ResetScreenShadeButtonImage();
        }
        /// <summary>
        /// MouseDown comes before the radio button checks itself, so the first press only selects
        /// the eraser; pressing it again while selected sends its screen Y.
        /// </summary>
        private void rbEraser_MouseDown(object sender, MouseEventArgs e)
        {
            if (rbEraser.Checked) colorClick.DynamicInvoke(BRUSH_MODE.ERASE, this.GetPointYFromScreen(sender));
        }
        /// <summary>
        /// On check the color goes to colorClick with Y 0 before the mode is sent; the screen-shade
        /// and shape buttons are reset either way.
        /// </summary>
        private void rbColor1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbColor1.Checked)
            {
                rbBtnPre = rbColor1;
                colorClick.DynamicInvoke(BRUSH_MODE.COLOR1, 0);
                drawingModeClick.DynamicInvoke(DRAWING_MODE.PEN);
                rbColor1.BackColor = _btn_selected_back_color;
            }
            else
            {
                rbColor1.BackColor = _btn_default_back_color;
            }
            
            this.ResetShapeButtomImage();
            this.ResetScreenShadeButtonImage();
        }
        /// <summary>
        /// As with the eraser, only a press on the already selected pen passes its screen Y.
        /// </summary>
        private void rbColor1_MouseDown(object sender, MouseEventArgs e)
        {
            if (rbColor1.Checked) colorClick.DynamicInvoke(BRUSH_MODE.COLOR1, this.GetPointYFromScreen(sender));
        }
        /// <summary>
        /// Same steps as pen 1 for the second pen.
        /// </summary>
        private void rbColor2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbColor2.Checked)
            {
                rbBtnPre = rbColor2;
                colorClick.DynamicInvoke(BRUSH_MODE.COLOR2, 0);
                drawingModeClick.DynamicInvoke(DRAWING_MODE.PEN);
                rbColor2.BackColor = _btn_selected_back_color;
            }
            else
            {
                rbColor2.BackColor = _btn_default_back_color;
            }

            this.ResetShapeButtomImage();
            this.ResetScreenShadeButtonImage();
        }
        private void rbColor2_MouseDown(object sender, MouseEventArgs e)
        {
            if (rbColor2.Checked) colorClick.DynamicInvoke(BRUSH_MODE.COLOR2, this.GetPointYFromScreen(sender));
        }
        /// <summary>
        /// On check it sends the SHAPE brush with Y 0, then the remembered shape as the drawing
        /// mode.
        /// </summary>
        private void rbShape_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                rbShape.BackColor = _btn_selected_back_color;
                rbBtnPre = rbShape;
                colorClick.DynamicInvoke(BRUSH_MODE.SHAPE, 0);
                drawingModeClick.DynamicInvoke(curShape);
            }
            else
            {
                rbShape.BackColor = _btn_default_back_color;
            }
        }
        private void rbShape_MouseDown(object sender, MouseEventArgs e)
        {
            if (rbShape.Checked) colorClick.DynamicInvoke(BRUSH_MODE.SHAPE, this.GetPointYFromScreen(sender));
        }
        /// <summary>
        /// Entering drawing mode expands the layout and sends WHITEBOARD or DESKTOP according to
        /// the checkbox.
        /// </summary>
        private void rbDraw_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDraw.Checked)
            {
                rbDraw.Image = Properties.Resources.rb_ts01_On;

                ChangeLayout();

                if (chkBkgnd.Checked)
                {
                    bkgndClick.DynamicInvoke(BACKGROUND_MODE.WHITEBOARD);
                }
                else
                {
                    bkgndClick.DynamicInvoke(BACKGROUND_MODE.DESKTOP);
                }

                // With the mouse tool selected, pen 1 is chosen so that drawing mode starts with a
                // drawing tool.
                if (rbMouse.Checked == true) rbColor1.Checked = true; //position确定 才有if起作用
            }
            else
            {
                rbDraw.Image = Properties.Resources.rb_ts01_Off;
            }
        }
        /// <summary>
        /// Entering desktop mode sends MOUSE and collapses the layout.
        /// </summary>
        private void rbDesktop_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDesktop.Checked)
            {
                bkgndClick.DynamicInvoke(BACKGROUND_MODE.MOUSE);
                rbDesktop.Image = Properties.Resources.rb_desktop_checked;
                ChangeLayout();
            }
            else
            {
                rbDesktop.Image = Properties.Resources.rb_desktop;
            }
        }
        /// <summary>
        /// Without the whiteboard the mouse tool sends MOUSE; with it, the last drawing tool is
        /// re-checked, which unchecks rbMouse in the same group and runs this handler again on its
        /// unchecked branch.
        /// </summary>
        private void rbMouse_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMouse.Checked)
            {
                if (!chkBkgnd.Checked)
                {
                    rbMouse.Image = Properties.Resources.rb_mouse_enabled;
                    bkgndClick.DynamicInvoke(BACKGROUND_MODE.MOUSE);
                }
                else
                {
                    rbBtnPre.Checked = true;
                }
            }
            else
            {
                rbMouse.Image = Properties.Resources.rb_mouse_disabled;
            }
        }
        /// <summary>
        /// Handle screenShade click
        /// </summary>
        private void rbScreenShade_CheckedChanged(object sender, EventArgs e)
        {
            // Only records the button as the last tool; the mode itself is chosen through
            // screenShadeClick on mouse press.
            if (rbScreenShade.Checked) 
            {
                rbBtnPre = rbScreenShade;
            }
            
            this.ResetShapeButtomImage();
            this.ResetScreenShadeButtonImage();
        }
        private void rbScreenShade_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires on every press, checked or not, always passing NONE together with the button's
            // screen Y.
            screenShadeClick.DynamicInvoke(SCREENSHADE_MODE.NONE, this.GetPointYFromScreen(sender));
        }
        private void rbLasso_CheckedChanged(object sender, EventArgs e)
        {
            // Back color is refreshed on check and on uncheck; lassoClick fires only on check.
            this.SetLassoIcon();
            if (rbLasso.Checked)
            {
                lassoClick.DynamicInvoke();
            }
        }

        #endregion draw

        #region btnclick
        /// <summary>
        /// The push buttons below only forward their MainMenuButton value to btnClick.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Undo);
        }
        private void btnRedo_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Redo);
        }
        private void btnSelectPart_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.SelectPart);
            // The highlight stays until ResetSelectPartImage runs, for example when visibility
            // changes.
            this.btnSelectPart.BackColor = _btn_selected_back_color;
        }
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.SelectAll);
        }
        private void btnKeyborad_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Keyboard);
        }
        private void btnHide_Click(object sender, EventArgs e)
        {
            // The host is notified before the toolbar hides itself.
            btnClick.DynamicInvoke(MainMenuButton.Hide);
            this.Hide();
        }
        private void btnPresenter_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Presenter);
        }
        private void btnRecorder_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Recorder);
        }
        /// <summary>
        /// Toggled by each photo-viewer click; ResetPhotoViewerImage sets it back to false on moves
        /// and visibility changes.
        /// </summary>
        private bool isOpenPhotoViewer = false;
        private void btnPhotoViewer_Click(object sender, EventArgs e)
        {
            // The flag and icon flip first, then the host is notified on every click.
            if (isOpenPhotoViewer)
            {
                isOpenPhotoViewer = false;
                btnPhotoViewer.Image = Properties.Resources.btn_photo;
            }
            else
            {
                isOpenPhotoViewer = true;
                btnPhotoViewer.Image = Properties.Resources.btn_photo_selected;
            }
            btnClick.DynamicInvoke(MainMenuButton.PhotoViewer);
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.ClearAll);
        }
        private void btnSetting_Click(object sender, EventArgs e)
        {
            btnClick.DynamicInvoke(MainMenuButton.Setting);
        }

        #endregion

        /// <summary>
        /// Checking forces drawing mode and sends WHITEBOARD; clearing sends DESKTOP only while
        /// drawing mode is on, so desktop mode keeps its mouse background. The layout is refreshed
        /// in both cases.
        /// </summary>
        private void chkBkgnd_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBkgnd.Checked == true)
            {
                rbDraw.Checked = true;
                bkgndClick.DynamicInvoke(BACKGROUND_MODE.WHITEBOARD);
                chkBkgnd.BackColor = _btn_selected_back_color;
            }
            else
            {
                if (rbDraw.Checked == true)
                {
                    bkgndClick.DynamicInvoke(BACKGROUND_MODE.DESKTOP);
                }
                chkBkgnd.BackColor = _menu_back_color;
            }
            this.ChangeLayout();
        }
        /// <summary>
        /// ChangeLayout
        /// </summary>
        public void ChangeLayout()
        {
            // In desktop mode the drawing tools are hidden, the button panel moves up to Y 73, the
            // height drops to heightS and the whiteboard is cleared.
            if (rbDesktop.Checked)
            {
                gbBrush.Hide();
                panelDrawingMode.Hide();
                labelText.Hide();
                panelButtons.Location = new Point(panelButtons.Location.X, 73);
                this.Height = heightS;//332
                // Clearing the checkbox runs chkBkgnd_CheckedChanged, which calls this method
                // again once; that pass finds the checkbox already clear and stops.
                chkBkgnd.Checked = false;
            }
            else
            {
                gbBrush.Show();
                panelDrawingMode.Show();
                labelText.Show();
                // Drawing mode shows the tools, moves the button panel down to Y 308 and uses
                // heightL.
                panelButtons.Location = new Point(panelButtons.Location.X, 308);
                this.Height = heightL;
            }
        }

        #region UI Related
        /// <summary>
        /// painting the lighter horizontal line - palette
        /// </summary>
        private void panelButtons_Paint(object sender, PaintEventArgs e)
        {
            // Draws 88 pixel wide separator lines above and below the whiteboard checkbox and
            // above the settings and hide buttons. The handler is also wired to rbMouse's Paint,
            // where the same coordinates land on that button's surface.
            Pen p = new Pen(Color.FromArgb(204, 204, 204), 1);
            e.Graphics.DrawLine(p, new Point(0, chkBkgnd.Location.Y - 1), new Point(88, chkBkgnd.Location.Y - 1));
            e.Graphics.DrawLine(p, new Point(0, chkBkgnd.Location.Y + chkBkgnd.Height), new Point(88, chkBkgnd.Location.Y + chkBkgnd.Height));
            e.Graphics.DrawLine(p, new Point(0, btnSetting.Location.Y - 1), new Point(88, btnSetting.Location.Y - 1));
            e.Graphics.DrawLine(p, new Point(0, btnHide.Location.Y - 1), new Point(88, btnHide.Location.Y - 1));
            p.Dispose();
        }
        /// <summary>
        /// reset selectpart, photoviewer button image
        /// </summary>
        private void ResetButtonImage()
        {
            // Used when visibility changes and after a shape change.
            this.ResetSelectPartImage();
            this.ResetPhotoViewerImage();
        }

        public void ResetSelectPartImage()
        {
            btnSelectPart.Image = Properties.Resources.btn_selectPart;
            this.btnSelectPart.BackColor = _menu_back_color;
        }
        public void ResetPhotoViewerImage()
        {
            // Clears the toggle together with the icon so the next click starts from the closed
            // state.
            isOpenPhotoViewer = false;
            btnPhotoViewer.Image = Properties.Resources.btn_photo;
        }
        public void ResetScreenShadeButtonImage()
        {
            // Restores the icon from the remembered mode; a mode with no icon of its own keeps the
            // current one. The back color follows Checked.
            switch (curScreenShade)
            {
                case SCREENSHADE_MODE.SCREEN_SHADE: rbScreenShade.Image = Properties.Resources.rb_screenshade; break;
                case SCREENSHADE_MODE.SPOTLIGHT: rbScreenShade.Image = Properties.Resources.rb_spotlight; break;
                default: break;
            }

            if (rbScreenShade.Checked)
                rbScreenShade.BackColor = this._btn_selected_back_color;
            else
                rbScreenShade.BackColor = this._btn_default_back_color;
        }
        public void ResetShapeButtomImage()
        {
            // Always sets the default back color, whatever the button's Checked state.
            rbShape.BackColor = this._btn_default_back_color;
        }

        /// <summary>
        /// when mouse down selectAll button change the image
        /// </summary>
        private void btnSelectAll_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image for select-all; MouseUp restores the normal one.
            btnSelectAll.Image = Properties.Resources.btn_selectAll_mouseDown;
        }
        /// <summary>
        /// when mouse up selectAll button change the image
        /// </summary>
        private void btnSelectAll_MouseUp(object sender, MouseEventArgs e)
        {
            btnSelectAll.Image = Properties.Resources.btn_slectAll;
        }
        //setting button backcolor
        private void btnSetting_MouseDown(object sender, MouseEventArgs e)
        {
            // Highlights the settings button only while it is held down.
            btnSetting.BackColor = _btn_selected_back_color;
        }
        private void btnSetting_MouseUp(object sender, MouseEventArgs e)
        {
            btnSetting.BackColor = _menu_back_color;
        }

        /// <summary>
        /// Keeps the undo icon in step with Enabled however it is changed.
        /// </summary>
        private void btnUndo_EnabledChanged(object sender, EventArgs e)
        {
            if (btnUndo.Enabled)
            {
                btnUndo.Image = Properties.Resources.btn_undo;
            }
            else
            {
                btnUndo.Image = Properties.Resources.btn_undoDisabled;
            }
        }

        /// <summary>
        /// Keeps the redo icon in step with Enabled however it is changed.
        /// </summary>
        private void btnRedo_EnabledChanged(object sender, EventArgs e)
        {
            if (btnRedo.Enabled)
            {
                btnRedo.Image = Properties.Resources.btn_redo;
            }
            else
            {
                btnRedo.Image = Properties.Resources.btn_redoDisabled;
            }
        }

        private void labelDORMETRO_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
