/*
 * Shows a palette panel whose layout depends on the brush mode and hands every user choice back to
 * the caller through public Delegate fields called with DynamicInvoke. ShowDialog arranges the
 * panels for the mode, sets the size slider's tick marks and value, and highlights the current
 * colour and shape before showing the control. Each click handler calls its delegate first and
 * then moves the local highlight. The colorBtn list holds all eighteen swatches and is the only
 * set that SetSelectedColorEX searches. Every delegate a handler uses must be assigned before the
 * user interacts, because each handler calls its field directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using iwb.Properties;
using iwb.IWBComponent;

namespace iwb
{
	public partial class UCColor : IWBUserControl
	{
        /// <summary>
        /// Called with (Color, sender) when a solid or transparent swatch is clicked.
        /// </summary>
        public Delegate colorClick;
        /// <summary>
        /// Called with the slider's int value on every change.
        /// </summary>
        public Delegate widthClick;
        /// <summary>
        /// Called with a DRAWING_MODE value from the shape and text buttons.
        /// </summary>
        public Delegate shapeClick;
        /// <summary>
        /// Called with an empty argument array.
        /// </summary>
        public Delegate clearAllClick;
        /// <summary>
        /// Called with a bool from either checkbox, so the caller cannot tell which box changed.
        /// </summary>
        public Delegate cb_stroke_Click;
        /// <summary>
        /// Called with (Color, sender) when a custom slot's colour is picked.
        /// </summary>
        public Delegate customColorClick;
        /// <summary>
        /// Called with (Point, Size, sender) so the caller can open a colour picker for a slot.
        /// </summary>
        public Delegate customColorSelectorClick;

        /// <summary>
        /// Shows the slider's current value and is hidden again whenever the panel's visibility
        /// changes.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        //选中或没选中状态的颜色
        private Color _colorSelected = Color.FromArgb(204, 204, 204);
        /// <summary>
        /// Border given to every swatch that is not the current colour.
        /// </summary>
        private Color _colorUnSelected = Color.Black;
        /// <summary>
        /// Background of the highlighted shape button; every other shape button gets the default
        /// below.
        /// </summary>
        private Color _shape_btn_selected_back_color = Color.FromArgb(171, 169, 168);
        private Color _shape_btn_default_back_color = Color.FromArgb(38, 39, 39);
        /// <summary>
        /// Applied in the constructor before InitializeComponent, because several shape buttons
        /// copy this.BackColor there.
        /// </summary>
        private Color _back_color = Color.FromArgb(38, 39, 39);


        /// <summary>
        /// Order is solid, custom slots, transparent. The first swatch whose BackColor equals the
        /// target wins, so a custom slot holding the same value as a solid swatch is never the one
        /// highlighted.
        /// </summary>
        private List<Control> colorBtn = new List<Control>();

		public UCColor()
		{
            // This must come before InitializeComponent, which reads this.BackColor for the
            // triangle and filled-oval buttons.
            this.BackColor = _back_color;
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            // Lets the size tooltip appear even when the owning form is not active.
            toolTip.ShowAlways = true;
            // Stays hidden until ShowDialog lays it out and calls Show.
            this.Hide();


            //相应控件事件绑定
            //当自定义颜色控件被点击时，触发颜色选择事件

            ctrl_color_picker_click += new color_picker_click(color_picker_pop_up);

            // Both slots share one handler, so the sender argument is the only way to tell them
            // apart downstream.
            ucColorPickBtn1.color_picker_click = ctrl_color_picker_click;
            ucColorPickBtn2.color_picker_click = ctrl_color_picker_click;

            // A slot click forwards its colour to the caller and then highlights that slot.
            ctrl_custom_color_click += new custom_color_click(selected_custom_color_click);

            ucColorPickBtn1.color_click = ctrl_custom_color_click;
            ucColorPickBtn2.color_click = ctrl_custom_color_click;

            // Solid swatches go first, then the two custom slots, then the transparent swatches;
            // see the note on the colorBtn field for why this order matters.
            colorBtn.Add(btnSBlack);
            colorBtn.Add(btnSBlue);
            colorBtn.Add(btnSBrown);
            colorBtn.Add(btnSGreen);
            colorBtn.Add(btnSOrange);
            colorBtn.Add(btnSRed);
            colorBtn.Add(btnSWhite);
            colorBtn.Add(btnSYellow);
            colorBtn.Add(ucColorPickBtn1);
            colorBtn.Add(ucColorPickBtn2);
            colorBtn.Add(btnTBlack);
            colorBtn.Add(btnTBlue);
            colorBtn.Add(btnTBrown);
            colorBtn.Add(btnTGreen);
            colorBtn.Add(btnTOrange);
            colorBtn.Add(btnTRed);
            colorBtn.Add(btnTWhite);
            colorBtn.Add(btnTYellow);
		}

        //位置改变后，改变关闭按钮的位置，和图片
        private void UCColor_LocationChanged(object sender, EventArgs e)
        {
            // Re-anchors the hide button 7 pixels above the bottom edge whenever the panel moves.
            btnHide.Location = new Point(btnHide.Location.X, this.Height - 7 - btnHide.Height);
            // Picks the side by the panel's left edge against half the primary screen width. On a
            // 1920-pixel screen, x = 900 gives LEFT with a right arrow and x = 1000 gives RIGHT
            // with a left arrow.
            if (this.Location.X < Screen.PrimaryScreen.Bounds.Width / 2)
            {
                this.BackgroundLayout = BkgndLayout.LEFT;
                btnHide.Image = Resources.btn_arrowRight;
            }
            else
            {
                this.BackgroundLayout = BkgndLayout.RIGHT;
                btnHide.Image = Resources.btn_arrowLeft;
            }
        }

        //拖动笔刷大小滚动条
        private void tbPenSize_ValueChanged(object sender, EventArgs e)
        {
            toolTip.SetToolTip(tbPenSize, tbPenSize.Value.ToString());
            // The tooltip text is updated first, then the caller receives the same int value.
            this.widthClick.DynamicInvoke(new object[] { this.tbPenSize.Value });
        }

        //按钮被点击，颜色被选中
        private void onButtonClick(object sender, EventArgs e)
        {
            // Only the IWBButton swatches are wired here. The swatch's own BackColor is the colour
            // sent, so transparent swatches carry alpha 128. Custom slots go through
            // selected_custom_color_click instead.
            Color color = (sender as Button).BackColor;
            this.colorClick.DynamicInvoke(new object[] { color, sender });
            SetSelectedColorEX(color);
        }

        //形状按钮被点击
        //画直线
        private void btnLine_Click(object sender, EventArgs e)
        {
            // Every shape handler follows the same order: notify the caller, then move the
            // highlight.
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.LINE });
            SetSelectedShape(DRAWING_MODE.LINE);
        }
        //画矩形
        private void btnRect_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.RECTANGLE });
            SetSelectedShape(DRAWING_MODE.RECTANGLE);
        }

        private void btnFillRect_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.FILL_RECTANGLE });
            SetSelectedShape(DRAWING_MODE.FILL_RECTANGLE);
        }
        //画椭圆
        private void btnOval_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.CIRCLE });
            SetSelectedShape(DRAWING_MODE.CIRCLE);
        }

        private void btnFillOval_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.FILL_CIRCLE });
            SetSelectedShape(DRAWING_MODE.FILL_CIRCLE);
        }

 
        //画三角形
        private void btnTriangle_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.TRIANGLE });
            SetSelectedShape(DRAWING_MODE.TRIANGLE);
        }

        private void btnFillTriangle_Click(object sender, EventArgs e)
        {
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.FILL_TRIANGLE });
            SetSelectedShape(DRAWING_MODE.FILL_TRIANGLE);
        }

        //画文本
        private void btnText_Click(object sender, EventArgs e)
        {
            // Only the caller is notified, so the previously highlighted shape button stays
            // highlighted.
            this.shapeClick.DynamicInvoke(new object[] { DRAWING_MODE.TEXT });
        }

        //清除所有
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            this.clearAllClick.DynamicInvoke(new object[] { });
        }

        //关闭颜色框按钮点击
        private void btnHide_Click(object sender, EventArgs e)
        {
            // Only hides the panel; no delegate is called.
            this.Hide(); 
        }

        //根据笔刷模式显示颜色框
        public void ShowDialog(IWBBrush iwbBrush, System.Drawing.Point p, DRAWING_MODE shapeMode)
        {
            // x is the left margin of the solid and custom panels. Height starts at 508 and is cut
            // to 160 in eraser mode. A brush mode that matches no branch keeps the panel
            // visibility from the previous call but still sets the width, location and colour
            // below.
            int x = 13;
            this.Height = 508;

            if (iwbBrush.BrushMode == BRUSH_MODE.COLOR1 || iwbBrush.BrushMode == BRUSH_MODE.COLOR2)
            {
                this.panelShape.Visible = false;
                this.panelSolid.Visible = true;
                this.panelErase.Location = new Point(3, 355);
                panelTrans_not_visible_in_w7(true);
                this.panelErase.Visible = true;
                this.panelCustomColor.Visible = true;

                this.panelSolid.Location = new Point(x, 8);
                this.panelCustomColor.Location = new Point(x, 133);
                this.panelTrans.Location = new Point(3, 220);
                this.panelErase.Size = new Size(221, 120);

                SetTrackValue(false);
                // CheckBox raises CheckedChanged only when the value differs, so a changed value
                // is echoed back through cb_stroke_Click.
                this.cb_stroke.Checked = iwbBrush.BrushHandWritingStyle;
                this.iwblb_stroke.Show();
                this.cb_stroke.Show();
                this.cb_autosize.Hide();
            }
            else if (iwbBrush.BrushMode == BRUSH_MODE.ERASE)
            {
                this.panelShape.Visible = false;
                this.panelSolid.Visible = false;
                this.panelErase.Location = new Point(3, 8);
                panelTrans_not_visible_in_w7(false);
                this.panelErase.Visible = true;
                this.panelCustomColor.Visible = false;

                this.panelErase.Size = new Size(221, 120);
                this.Height = 160;

                SetTrackValue(true);
                this.iwblb_stroke.Hide();
                this.cb_stroke.Hide();
                // The eraser checkbox reads the same BrushHandWritingStyle flag and reports
                // through the same cb_stroke_Click delegate.
                this.cb_autosize.Checked = iwbBrush.BrushHandWritingStyle;
                this.cb_autosize.Show();
            }
            else if (iwbBrush.BrushMode == BRUSH_MODE.SHAPE)
            {
                this.panelShape.Visible = true;
                this.panelSolid.Visible = true;
                this.panelErase.Location = new Point(3, 370);
                panelTrans_not_visible_in_w7(true);
                this.panelErase.Visible = true;
                this.panelCustomColor.Visible = false;

                this.panelSolid.Location = new Point(x, 116);
                this.panelTrans.Location = new Point(3, 241);
                this.panelErase.Size = new Size(221, 106);

                this.iwblb_stroke.Hide();
                this.cb_stroke.Hide();
                this.cb_autosize.Hide();
                // Shape mode is the only branch that shows the shape panel, so it is the only
                // branch that syncs its highlight.
                SetSelectedShape(shapeMode);
                SetTrackValue(false);
            }

            this.tbPenSize.Value = iwbBrush.BrushWidth;
            this.tbPenSize.Refresh();
            // Setting Location can raise LocationChanged, which places btnHide 7 pixels from the
            // bottom. The next lines run afterwards, so their 2-pixel margin is what remains.
            this.Location = p;
            // If no swatch's BackColor equals the brush colour, every swatch ends up with the
            // unselected border.
            SetSelectedColorEX(iwbBrush.BrushColor);
            btnHide.Location = new Point(btnHide.Location.X, this.Height - 2 - btnHide.Height);
            btnHide.BringToFront();

            // Repainting makes panel_Paint redraw each separator line at the new panel sizes.
            panelShape.Refresh();
            panelSolid.Refresh();
            panelErase.Refresh();
            panelCustomColor.Refresh();

            this.Show();
        }

        /// <summary>
        /// Shows the transparent-colour panel when visible is true and hides it when visible is
        /// false.
        /// </summary>
        private void panelTrans_not_visible_in_w7(bool visible)
        {
            //透明颜色面板的显示与隐藏
            if (visible)
            {
                if (System.Environment.OSVersion.Version.Major >= 6 && System.Environment.OSVersion.Version.Minor >= 2)
                {
                    this.panelTrans.Visible = true;
                }
                else
                {
                    this.panelTrans.Visible = true;
                }
            }
            else
            {
                this.panelTrans.Visible = false;
            }
        }

		/// <summary>
		/// Eraser mode gets ticks from 5 to 80 in steps of 15 with middle labels shown. Pen and
		/// shape modes get the odd values from 1 to 21 with middle labels hidden.
		/// </summary>
		private void SetTrackValue(bool isEarse)
		{
			if (isEarse)
			{
                this.tbPenSize.IsHideMiddleText = false;
				this.tbPenSize.ArrayTickFrequency = new int[] { 5, 20, 35, 50, 65, 80 };
			}
			else
			{
                this.tbPenSize.IsHideMiddleText = true;
				this.tbPenSize.ArrayTickFrequency = new int[] { 1, 3, 5, 7, 9, 11, 13, 15, 17, 19, 21 };
			}
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
			// Only the panel's width and height are used from Bounds. For panelErase at 221×120,
			// the line runs from (0,119) to (221,119), the last pixel row inside the panel.
			Rectangle rect = (sender as Panel).Bounds;
            Pen p = new Pen(Color.FromArgb(204, 204, 204), 1f);
            if ((sender as Control).Visible)
			{
                e.Graphics.DrawLine(p, new Point(0, rect.Height - 1), new Point(rect.Width, rect.Height - 1));
			}
            p.Dispose();
		}

		#region 点击颜色和形状控件，根据状态设置是否选中（BorderColor）
		/// <summary>
		/// Every shape button is reset first, then at most one is highlighted. TEXT or any other
		/// mode leaves all of them at the default colour.
		/// </summary>
		private void SetSelectedShape(DRAWING_MODE shapeMode)
		{
            btnLine.BackColor = btnRect.BackColor = btnFillRect.BackColor =
                btnOval.BackColor = btnFillOval.BackColor =
                btnTriangle.BackColor = btnFillTriangle.BackColor = _shape_btn_default_back_color;

            if (shapeMode == DRAWING_MODE.LINE) btnLine.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.RECTANGLE) btnRect.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.FILL_RECTANGLE) btnFillRect.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.CIRCLE) btnOval.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.FILL_CIRCLE) btnFillOval.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.TRIANGLE) btnTriangle.BackColor = _shape_btn_selected_back_color;
            else if (shapeMode == DRAWING_MODE.FILL_TRIANGLE) btnFillTriangle.BackColor = _shape_btn_selected_back_color;
		}

        //修改API ,改变边框
        private void SetSelectedColorEX(Color color)
        {
            //颜色边框设置为unselected

            foreach (Control cColorBtn in colorBtn)
            {
                // The exact type is compared, so a control of a derived type would be skipped. The
                // first pass clears every border, and the second pass marks only the first match,
                // so at most one swatch is selected.
                if (cColorBtn.GetType() == typeof(IWBButton))
                {
                    (cColorBtn as IWBButton).BorderColor = _colorUnSelected;
                }
                else if (cColorBtn.GetType() == typeof(UCColorPickBtn))
                {
                    (cColorBtn as UCColorPickBtn).BorderColor = _colorUnSelected;
                }
            }

            //遍历找到对应颜色，设置为selected
            foreach (Control cColorBtn in colorBtn)
            {
                if (cColorBtn.GetType() == typeof(IWBButton))
                {
                    // Color equality also compares named-colour identity, so Color.Black does not
                    // equal Color.FromArgb(0, 0, 0) even though the ARGB values match.
                    if ((cColorBtn as IWBButton).BackColor == color)
                    {
                        (cColorBtn as IWBButton).BorderColor = _colorSelected;
                        break;
                    }
                    
                }
                else if (cColorBtn.GetType() == typeof(UCColorPickBtn))
                {
                    if ((cColorBtn as UCColorPickBtn).BackColor == color)
                    {
                        (cColorBtn as UCColorPickBtn).BorderColor = _colorSelected;
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Unlike SetSelectedColorEX, this covers only the solid swatches and the custom slots, and
		/// it marks every swatch that matches rather than only the first.
		/// </summary>
		private void SetSelectedColor(Color color)
		{
			if (btnSBlack.BackColor == color) this.btnSBlack.BorderColor = _colorSelected;
			else this.btnSBlack.BorderColor = _colorUnSelected;
			if (this.btnSBlue.BackColor == color) this.btnSBlue.BorderColor = _colorSelected;
			else this.btnSBlue.BorderColor = _colorUnSelected;
			if (this.btnSBrown.BackColor == color) this.btnSBrown.BorderColor = _colorSelected;
			else this.btnSBrown.BorderColor = _colorUnSelected;
			if (this.btnSGreen.BackColor == color) this.btnSGreen.BorderColor = _colorSelected;
			else this.btnSGreen.BorderColor = _colorUnSelected;
			if (this.btnSOrange.BackColor == color) this.btnSOrange.BorderColor = _colorSelected;
			else this.btnSOrange.BorderColor = _colorUnSelected;
			if (this.btnSRed.BackColor == color) this.btnSRed.BorderColor = _colorSelected;
			else this.btnSRed.BorderColor = _colorUnSelected;
			if (this.btnSWhite.BackColor == color) this.btnSWhite.BorderColor = _colorSelected;
			else this.btnSWhite.BorderColor = _colorUnSelected;
			if (this.btnSYellow.BackColor == color) this.btnSYellow.BorderColor = _colorSelected;
			else this.btnSYellow.BorderColor = _colorUnSelected;

            if (this.ucColorPickBtn1.BackColor == color) this.ucColorPickBtn1.BorderColor = _colorSelected;
            else this.ucColorPickBtn1.BorderColor = _colorUnSelected;
            if (this.ucColorPickBtn2.BackColor == color) this.ucColorPickBtn2.BorderColor = _colorSelected;
            else this.ucColorPickBtn2.BorderColor = _colorUnSelected;
		}
		#endregion

		private void UCColor_VisibleChanged(object sender, EventArgs e)
		{
            // Clears any size tooltip still on screen whenever the panel is shown or hidden.
            toolTip.Hide(this.tbPenSize);
		}

        /// <summary>
        /// The signature the pick buttons use to ask for a picker, passing their location, size and
        /// themselves.
        /// </summary>
        public delegate void color_picker_click(Point location, System.Drawing.Size size, object sender);
        private event color_picker_click ctrl_color_picker_click;

        private void color_picker_pop_up(Point location, System.Drawing.Size size,object sender)
        {
            // The arguments go to the caller unchanged; this panel opens no picker itself.
            customColorSelectorClick.DynamicInvoke(new object[] { location, size, sender });
        }

        public delegate void custom_color_click(System.Drawing.Color bkcolor, object sender);
        private event custom_color_click ctrl_custom_color_click;
        /// <summary>
        /// Public, so it can also be called from outside to report a slot colour and move the
        /// highlight.
        /// </summary>
        public void selected_custom_color_click(System.Drawing.Color bkcolor, object sender)
        {
            customColorClick.DynamicInvoke(new object[] { bkcolor, sender });
            SetSelectedColorEX(bkcolor);
        }


        private void all_colorBtn_unselected()
        {

        }

        //手写风格
        private void cb_stroke_CheckedChanged(object sender, EventArgs e)
        {
            this.cb_stroke_Click.DynamicInvoke(new object[] { this.cb_stroke.Checked});
        }

        private void cb_autosize_CheckedChanged(object sender, EventArgs e)
        {
            // The eraser's checkbox reuses the handwriting delegate, so the caller receives only
            // the bool.
            this.cb_stroke_Click.DynamicInvoke(new object[] { this.cb_autosize.Checked });
        }

        /// <summary>
        /// The slot is matched by its exact control name, and any other string is ignored. The
        /// highlight is not touched here, so a selected slot keeps its border until the next
        /// selection pass.
        /// </summary>
        public void set_uccolorPick_color(string controlName, System.Drawing.Color color)
        {
            if (controlName == "ucColorPickBtn1")
            {
                ucColorPickBtn1.BackColor = color;
            }
            else if (controlName == "ucColorPickBtn2")
            {
                ucColorPickBtn2.BackColor = color;
            }
        }
	}
}
