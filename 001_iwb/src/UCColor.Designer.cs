namespace iwb
{
	partial class UCColor
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCColor));
			this.labelSolidColor = new iwb.IWBComponent.IWBLabel();
			this.iwblb_size = new iwb.IWBComponent.IWBLabel();
			this.labelShape = new iwb.IWBComponent.IWBLabel();
			this.btnSBlack = new iwb.IWBComponent.IWBButton();
			this.btnSRed = new iwb.IWBComponent.IWBButton();
			this.btnSOrange = new iwb.IWBComponent.IWBButton();
			this.btnSYellow = new iwb.IWBComponent.IWBButton();
			this.btnSWhite = new iwb.IWBComponent.IWBButton();
			this.btnSBlue = new iwb.IWBComponent.IWBButton();
			this.btnSBrown = new iwb.IWBComponent.IWBButton();
			this.btnSGreen = new iwb.IWBComponent.IWBButton();
			this.panelSolid = new System.Windows.Forms.Panel();
			this.panelCustomColor = new System.Windows.Forms.Panel();
			this.ucColorPickBtn1 = new iwb.UCColorPickBtn();
			this.ucColorPickBtn2 = new iwb.UCColorPickBtn();
			this.labelCustomColor = new iwb.IWBComponent.IWBLabel();
			this.panelErase = new System.Windows.Forms.Panel();
			this.cb_autosize = new System.Windows.Forms.CheckBox();
			this.cb_stroke = new System.Windows.Forms.CheckBox();
			this.iwblb_stroke = new iwb.IWBComponent.IWBLabel();
			this.tbPenSize = new iwb.IWBComponent.IWBTrackBar();
			this.panelShape = new System.Windows.Forms.Panel();
			this.btnFillTriangle = new iwb.IWBComponent.IWBButton();
			this.btnTriangle = new iwb.IWBComponent.IWBButton();
			this.btnFillOval = new iwb.IWBComponent.IWBButton();
			this.btnFillRect = new iwb.IWBComponent.IWBButton();
			this.btnOval = new iwb.IWBComponent.IWBButton();
			this.btnRect = new iwb.IWBComponent.IWBButton();
			this.btnLine = new iwb.IWBComponent.IWBButton();
			this.btnHide = new iwb.IWBComponent.IWBButton();
			this.panelTrans = new System.Windows.Forms.Panel();
			this.btnTGreen = new iwb.IWBComponent.IWBButton();
			this.btnTBrown = new iwb.IWBComponent.IWBButton();
			this.btnTBlue = new iwb.IWBComponent.IWBButton();
			this.btnTWhite = new iwb.IWBComponent.IWBButton();
			this.btnTYellow = new iwb.IWBComponent.IWBButton();
			this.btnTOrange = new iwb.IWBComponent.IWBButton();
			this.btnTRed = new iwb.IWBComponent.IWBButton();
			this.labelTransColor = new iwb.IWBComponent.IWBLabel();
			this.btnTBlack = new iwb.IWBComponent.IWBButton();
			this.panelSolid.SuspendLayout();
			this.panelCustomColor.SuspendLayout();
			this.panelErase.SuspendLayout();
			this.panelShape.SuspendLayout();
			this.panelTrans.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelSolidColor
			// 
			resources.ApplyResources(this.labelSolidColor, "labelSolidColor");
			this.labelSolidColor.BackColor = _shape_btn_default_back_color;
			this.labelSolidColor.ForeColor = System.Drawing.Color.White;
			this.labelSolidColor.Name = "labelSolidColor";
			// 
			// iwblb_size
			// 
			resources.ApplyResources(this.iwblb_size, "iwblb_size");
			this.iwblb_size.BackColor = _shape_btn_default_back_color;
			this.iwblb_size.ForeColor = System.Drawing.Color.White;
			this.iwblb_size.Name = "iwblb_size";
			// 
			// labelShape
			// 
			resources.ApplyResources(this.labelShape, "labelShape");
			this.labelShape.BackColor = _shape_btn_default_back_color;
			this.labelShape.ForeColor = System.Drawing.Color.White;
			this.labelShape.Name = "labelShape";
			// 
			// btnSBlack
			// 
			this.btnSBlack.BackColor = System.Drawing.Color.Black;
			this.btnSBlack.BorderColor = System.Drawing.Color.White;
			this.btnSBlack.BorderRadius = 0;
			this.btnSBlack.BorderWidth = 2;
			this.btnSBlack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSBlack, "btnSBlack");
			this.btnSBlack.Name = "btnSBlack";
			this.btnSBlack.TabStop = false;
			this.btnSBlack.UseVisualStyleBackColor = false;
			this.btnSBlack.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSRed
			// 
			this.btnSRed.BackColor = System.Drawing.Color.Red;
			this.btnSRed.BorderColor = System.Drawing.Color.White;
			this.btnSRed.BorderRadius = 0;
			this.btnSRed.BorderWidth = 2;
			this.btnSRed.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSRed, "btnSRed");
			this.btnSRed.Name = "btnSRed";
			this.btnSRed.TabStop = false;
			this.btnSRed.UseVisualStyleBackColor = false;
			this.btnSRed.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSOrange
			// 
			this.btnSOrange.BackColor = System.Drawing.Color.FromArgb(255, 153, 0);
			this.btnSOrange.BorderColor = System.Drawing.Color.White;
			this.btnSOrange.BorderRadius = 0;
			this.btnSOrange.BorderWidth = 2;
			this.btnSOrange.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSOrange, "btnSOrange");
			this.btnSOrange.Name = "btnSOrange";
			this.btnSOrange.TabStop = false;
			this.btnSOrange.UseVisualStyleBackColor = false;
			this.btnSOrange.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSYellow
			// 
			this.btnSYellow.BackColor = System.Drawing.Color.FromArgb(255, 230, 0);
			this.btnSYellow.BorderColor = System.Drawing.Color.White;
			this.btnSYellow.BorderRadius = 0;
			this.btnSYellow.BorderWidth = 2;
			this.btnSYellow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSYellow, "btnSYellow");
			this.btnSYellow.Name = "btnSYellow";
			this.btnSYellow.TabStop = false;
			this.btnSYellow.UseVisualStyleBackColor = false;
			this.btnSYellow.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSWhite
			// 
			this.btnSWhite.BackColor = System.Drawing.Color.White;
			this.btnSWhite.BorderColor = System.Drawing.Color.White;
			this.btnSWhite.BorderRadius = 0;
			this.btnSWhite.BorderWidth = 2;
			this.btnSWhite.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSWhite, "btnSWhite");
			this.btnSWhite.Name = "btnSWhite";
			this.btnSWhite.TabStop = false;
			this.btnSWhite.UseVisualStyleBackColor = false;
			this.btnSWhite.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSBlue
			// 
			this.btnSBlue.BackColor = System.Drawing.Color.FromArgb(0, 102, 255);
			this.btnSBlue.BorderColor = System.Drawing.Color.White;
			this.btnSBlue.BorderRadius = 0;
			this.btnSBlue.BorderWidth = 2;
			this.btnSBlue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSBlue, "btnSBlue");
			this.btnSBlue.Name = "btnSBlue";
			this.btnSBlue.TabStop = false;
			this.btnSBlue.UseVisualStyleBackColor = false;
			this.btnSBlue.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSBrown
			// 
			this.btnSBrown.BackColor = System.Drawing.Color.FromArgb(153, 102, 51);
			this.btnSBrown.BorderColor = System.Drawing.Color.White;
			this.btnSBrown.BorderRadius = 0;
			this.btnSBrown.BorderWidth = 2;
			this.btnSBrown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSBrown, "btnSBrown");
			this.btnSBrown.Name = "btnSBrown";
			this.btnSBrown.TabStop = false;
			this.btnSBrown.UseVisualStyleBackColor = false;
			this.btnSBrown.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnSGreen
			// 
			this.btnSGreen.BackColor = System.Drawing.Color.FromArgb(118, 185, 0);
			this.btnSGreen.BorderColor = System.Drawing.Color.White;
			this.btnSGreen.BorderRadius = 0;
			this.btnSGreen.BorderWidth = 2;
			this.btnSGreen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnSGreen, "btnSGreen");
			this.btnSGreen.Name = "btnSGreen";
			this.btnSGreen.TabStop = false;
			this.btnSGreen.UseVisualStyleBackColor = false;
			this.btnSGreen.Click += new System.EventHandler(this.onButtonClick);
			// 
			// panelSolid
			// 
			this.panelSolid.Controls.Add(this.btnSGreen);
			this.panelSolid.Controls.Add(this.btnSBrown);
			this.panelSolid.Controls.Add(this.btnSBlue);
			this.panelSolid.Controls.Add(this.btnSWhite);
			this.panelSolid.Controls.Add(this.btnSYellow);
			this.panelSolid.Controls.Add(this.btnSOrange);
			this.panelSolid.Controls.Add(this.btnSRed);
			this.panelSolid.Controls.Add(this.labelSolidColor);
			this.panelSolid.Controls.Add(this.btnSBlack);
			resources.ApplyResources(this.panelSolid, "panelSolid");
			this.panelSolid.Name = "panelSolid";
			// 
			// panelCustomColor
			// 
			this.panelCustomColor.Controls.Add(this.ucColorPickBtn1);
			this.panelCustomColor.Controls.Add(this.ucColorPickBtn2);
			this.panelCustomColor.Controls.Add(this.labelCustomColor);
			resources.ApplyResources(this.panelCustomColor, "panelCustomColor");
			this.panelCustomColor.Name = "panelCustomColor";
			// 
			// ucColorPickBtn1
			// 
			this.ucColorPickBtn1.BackColor = _shape_btn_default_back_color;
			this.ucColorPickBtn1.BorderColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.ucColorPickBtn1, "ucColorPickBtn1");
			this.ucColorPickBtn1.Name = "ucColorPickBtn1";
			// 
			// ucColorPickBtn2
			// 
			this.ucColorPickBtn2.BackColor = _shape_btn_default_back_color;
			this.ucColorPickBtn2.BorderColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.ucColorPickBtn2, "ucColorPickBtn2");
			this.ucColorPickBtn2.Name = "ucColorPickBtn2";
			// 
			// labelCustomColor
			// 
			resources.ApplyResources(this.labelCustomColor, "labelCustomColor");
			this.labelCustomColor.BackColor = _shape_btn_default_back_color;
			this.labelCustomColor.ForeColor = System.Drawing.Color.White;
			this.labelCustomColor.Name = "labelCustomColor";
			// 
			// panelErase
			// 
			this.panelErase.Controls.Add(this.cb_autosize);
			this.panelErase.Controls.Add(this.cb_stroke);
			this.panelErase.Controls.Add(this.iwblb_stroke);
			this.panelErase.Controls.Add(this.iwblb_size);
			this.panelErase.Controls.Add(this.tbPenSize);
			resources.ApplyResources(this.panelErase, "panelErase");
			this.panelErase.Name = "panelErase";
			this.panelErase.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// cb_autosize
			// 
			resources.ApplyResources(this.cb_autosize, "cb_autosize");
			this.cb_autosize.ForeColor = System.Drawing.Color.White;
			this.cb_autosize.Name = "cb_autosize";
			this.cb_autosize.UseVisualStyleBackColor = true;
			this.cb_autosize.CheckedChanged += new System.EventHandler(this.cb_autosize_CheckedChanged);
			// 
			// cb_stroke
			// 
			resources.ApplyResources(this.cb_stroke, "cb_stroke");
			this.cb_stroke.ForeColor = System.Drawing.Color.White;
			this.cb_stroke.Name = "cb_stroke";
			this.cb_stroke.UseVisualStyleBackColor = true;
			this.cb_stroke.CheckedChanged += new System.EventHandler(this.cb_stroke_CheckedChanged);
			// 
			// iwblb_stroke
			// 
			resources.ApplyResources(this.iwblb_stroke, "iwblb_stroke");
			this.iwblb_stroke.BackColor = _shape_btn_default_back_color;
			this.iwblb_stroke.ForeColor = System.Drawing.Color.White;
			this.iwblb_stroke.Name = "iwblb_stroke";
			// 
			// tbPenSize
			// 
			this.tbPenSize.BackColor = _shape_btn_default_back_color;
			this.tbPenSize.LargeChange = 2;
			resources.ApplyResources(this.tbPenSize, "tbPenSize");
			this.tbPenSize.Maximum = 21;
			this.tbPenSize.Minimum = 1;
			this.tbPenSize.Name = "tbPenSize";
			this.tbPenSize.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.tbPenSize.SmallChange = 2;
			this.tbPenSize.Value = 5;
			this.tbPenSize.ValueChanged += new System.EventHandler(this.tbPenSize_ValueChanged);
			// 
			// panelShape
			// 
			this.panelShape.Controls.Add(this.btnFillTriangle);
			this.panelShape.Controls.Add(this.btnTriangle);
			this.panelShape.Controls.Add(this.btnFillOval);
			this.panelShape.Controls.Add(this.btnFillRect);
			this.panelShape.Controls.Add(this.labelShape);
			this.panelShape.Controls.Add(this.btnOval);
			this.panelShape.Controls.Add(this.btnRect);
			this.panelShape.Controls.Add(this.btnLine);
			resources.ApplyResources(this.panelShape, "panelShape");
			this.panelShape.Name = "panelShape";
			// 
			// btnFillTriangle
			// 
			this.btnFillTriangle.BackColor = this.BackColor;
			this.btnFillTriangle.BorderColor = System.Drawing.Color.Black;
			this.btnFillTriangle.BorderRadius = 8;
			this.btnFillTriangle.BorderWidth = 1;
			this.btnFillTriangle.Image = iwb.Properties.Resources.func_triangle_solid;
			resources.ApplyResources(this.btnFillTriangle, "btnFillTriangle");
			this.btnFillTriangle.Name = "btnFillTriangle";
			this.btnFillTriangle.TabStop = false;
			this.btnFillTriangle.UseVisualStyleBackColor = false;
			this.btnFillTriangle.Click += new System.EventHandler(this.btnFillTriangle_Click);
			// 
			// btnTriangle
			// 
			this.btnTriangle.BackColor = this.BackColor;
			this.btnTriangle.BorderColor = System.Drawing.Color.Black;
			this.btnTriangle.BorderRadius = 8;
			this.btnTriangle.BorderWidth = 1;
			this.btnTriangle.Image = iwb.Properties.Resources.func_triangle;
			resources.ApplyResources(this.btnTriangle, "btnTriangle");
			this.btnTriangle.Name = "btnTriangle";
			this.btnTriangle.TabStop = false;
			this.btnTriangle.UseVisualStyleBackColor = false;
			this.btnTriangle.Click += new System.EventHandler(this.btnTriangle_Click);
			// 
			// btnFillOval
			// 
			this.btnFillOval.BackColor = this.BackColor;
			this.btnFillOval.BorderColor = System.Drawing.Color.Black;
			this.btnFillOval.BorderRadius = 8;
			this.btnFillOval.BorderWidth = 1;
			this.btnFillOval.Image = iwb.Properties.Resources.func_circle_solid;
			resources.ApplyResources(this.btnFillOval, "btnFillOval");
			this.btnFillOval.Name = "btnFillOval";
			this.btnFillOval.TabStop = false;
			this.btnFillOval.UseVisualStyleBackColor = false;
			this.btnFillOval.Click += new System.EventHandler(this.btnFillOval_Click);
			// 
			// btnFillRect
			// 
			this.btnFillRect.BackColor = _shape_btn_default_back_color;
			this.btnFillRect.BorderColor = System.Drawing.Color.Black;
			this.btnFillRect.BorderRadius = 8;
			this.btnFillRect.BorderWidth = 1;
			this.btnFillRect.Image = iwb.Properties.Resources.func_rectangle_solid;
			resources.ApplyResources(this.btnFillRect, "btnFillRect");
			this.btnFillRect.Name = "btnFillRect";
			this.btnFillRect.TabStop = false;
			this.btnFillRect.UseVisualStyleBackColor = false;
			this.btnFillRect.Click += new System.EventHandler(this.btnFillRect_Click);
			// 
			// btnOval
			// 
			this.btnOval.BackColor = _shape_btn_default_back_color;
			this.btnOval.BorderColor = System.Drawing.Color.Black;
			this.btnOval.BorderRadius = 8;
			this.btnOval.BorderWidth = 1;
			this.btnOval.Image = iwb.Properties.Resources.func_circle;
			resources.ApplyResources(this.btnOval, "btnOval");
			this.btnOval.Name = "btnOval";
			this.btnOval.TabStop = false;
			this.btnOval.UseVisualStyleBackColor = false;
			this.btnOval.Click += new System.EventHandler(this.btnOval_Click);
			// 
			// btnRect
			// 
			this.btnRect.BackColor = _shape_btn_default_back_color;
			this.btnRect.BorderColor = System.Drawing.Color.Black;
			this.btnRect.BorderRadius = 8;
			this.btnRect.BorderWidth = 1;
			this.btnRect.Image = iwb.Properties.Resources.func_rectangle;
			resources.ApplyResources(this.btnRect, "btnRect");
			this.btnRect.Name = "btnRect";
			this.btnRect.TabStop = false;
			this.btnRect.UseVisualStyleBackColor = false;
			this.btnRect.Click += new System.EventHandler(this.btnRect_Click);
			// 
			// btnLine
			// 
			this.btnLine.BackColor = _shape_btn_default_back_color;
			this.btnLine.BorderColor = System.Drawing.Color.Black;
			this.btnLine.BorderRadius = 8;
			this.btnLine.BorderWidth = 1;
			this.btnLine.Image = iwb.Properties.Resources.func_line;
			resources.ApplyResources(this.btnLine, "btnLine");
			this.btnLine.Name = "btnLine";
			this.btnLine.TabStop = false;
			this.btnLine.UseVisualStyleBackColor = false;
			this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
			// 
			// btnHide
			// 
			this.btnHide.BackColor = _shape_btn_default_back_color;
			this.btnHide.BorderColor = _shape_btn_default_back_color;
			this.btnHide.BorderRadius = 8;
			this.btnHide.BorderWidth = 1;
			this.btnHide.Image = iwb.Properties.Resources.btn_arrowLeft;
			resources.ApplyResources(this.btnHide, "btnHide");
			this.btnHide.Name = "btnHide";
			this.btnHide.TabStop = false;
			this.btnHide.UseVisualStyleBackColor = false;
			this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
			// 
			// panelTrans
			// 
			this.panelTrans.Controls.Add(this.btnTGreen);
			this.panelTrans.Controls.Add(this.btnTBrown);
			this.panelTrans.Controls.Add(this.btnTBlue);
			this.panelTrans.Controls.Add(this.btnTWhite);
			this.panelTrans.Controls.Add(this.btnTYellow);
			this.panelTrans.Controls.Add(this.btnTOrange);
			this.panelTrans.Controls.Add(this.btnTRed);
			this.panelTrans.Controls.Add(this.labelTransColor);
			this.panelTrans.Controls.Add(this.btnTBlack);
			resources.ApplyResources(this.panelTrans, "panelTrans");
			this.panelTrans.Name = "panelTrans";
			this.panelTrans.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// btnTGreen
			// 
			this.btnTGreen.BackColor = System.Drawing.Color.FromArgb(128, 118, 185, 0);
			this.btnTGreen.BorderColor = System.Drawing.Color.White;
			this.btnTGreen.BorderRadius = 0;
			this.btnTGreen.BorderWidth = 2;
			this.btnTGreen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTGreen, "btnTGreen");
			this.btnTGreen.Name = "btnTGreen";
			this.btnTGreen.TabStop = false;
			this.btnTGreen.UseVisualStyleBackColor = false;
			this.btnTGreen.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTBrown
			// 
			this.btnTBrown.BackColor = System.Drawing.Color.FromArgb(128, 153, 102, 51);
			this.btnTBrown.BorderColor = System.Drawing.Color.White;
			this.btnTBrown.BorderRadius = 0;
			this.btnTBrown.BorderWidth = 2;
			this.btnTBrown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTBrown, "btnTBrown");
			this.btnTBrown.Name = "btnTBrown";
			this.btnTBrown.TabStop = false;
			this.btnTBrown.UseVisualStyleBackColor = false;
			this.btnTBrown.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTBlue
			// 
			this.btnTBlue.BackColor = System.Drawing.Color.FromArgb(128, 0, 102, 255);
			this.btnTBlue.BorderColor = System.Drawing.Color.White;
			this.btnTBlue.BorderRadius = 0;
			this.btnTBlue.BorderWidth = 2;
			this.btnTBlue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTBlue, "btnTBlue");
			this.btnTBlue.Name = "btnTBlue";
			this.btnTBlue.TabStop = false;
			this.btnTBlue.UseVisualStyleBackColor = false;
			this.btnTBlue.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTWhite
			// 
			this.btnTWhite.BackColor = System.Drawing.Color.FromArgb(128, 255, 255, 255);
			this.btnTWhite.BorderColor = System.Drawing.Color.White;
			this.btnTWhite.BorderRadius = 0;
			this.btnTWhite.BorderWidth = 2;
			this.btnTWhite.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTWhite, "btnTWhite");
			this.btnTWhite.Name = "btnTWhite";
			this.btnTWhite.TabStop = false;
			this.btnTWhite.UseVisualStyleBackColor = false;
			this.btnTWhite.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTYellow
			// 
			this.btnTYellow.BackColor = System.Drawing.Color.FromArgb(128, 255, 230, 0);
			this.btnTYellow.BorderColor = System.Drawing.Color.White;
			this.btnTYellow.BorderRadius = 0;
			this.btnTYellow.BorderWidth = 2;
			this.btnTYellow.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTYellow, "btnTYellow");
			this.btnTYellow.Name = "btnTYellow";
			this.btnTYellow.TabStop = false;
			this.btnTYellow.UseVisualStyleBackColor = false;
			this.btnTYellow.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTOrange
			// 
			this.btnTOrange.BackColor = System.Drawing.Color.FromArgb(128, 255, 153, 0);
			this.btnTOrange.BorderColor = System.Drawing.Color.White;
			this.btnTOrange.BorderRadius = 0;
			this.btnTOrange.BorderWidth = 2;
			this.btnTOrange.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTOrange, "btnTOrange");
			this.btnTOrange.Name = "btnTOrange";
			this.btnTOrange.TabStop = false;
			this.btnTOrange.UseVisualStyleBackColor = false;
			this.btnTOrange.Click += new System.EventHandler(this.onButtonClick);
			// 
			// btnTRed
			// 
			this.btnTRed.BackColor = System.Drawing.Color.FromArgb(128, 255, 0, 0);
			this.btnTRed.BorderColor = System.Drawing.Color.White;
			this.btnTRed.BorderRadius = 0;
			this.btnTRed.BorderWidth = 2;
			this.btnTRed.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTRed, "btnTRed");
			this.btnTRed.Name = "btnTRed";
			this.btnTRed.TabStop = false;
			this.btnTRed.UseVisualStyleBackColor = false;
			this.btnTRed.Click += new System.EventHandler(this.onButtonClick);
			// 
			// labelTransColor
			// 
			resources.ApplyResources(this.labelTransColor, "labelTransColor");
			this.labelTransColor.BackColor = _shape_btn_default_back_color;
			this.labelTransColor.ForeColor = System.Drawing.Color.White;
			this.labelTransColor.Name = "labelTransColor";
			// 
			// btnTBlack
			// 
			this.btnTBlack.BackColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
			this.btnTBlack.BorderColor = System.Drawing.Color.White;
			this.btnTBlack.BorderRadius = 0;
			this.btnTBlack.BorderWidth = 2;
			this.btnTBlack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			resources.ApplyResources(this.btnTBlack, "btnTBlack");
			this.btnTBlack.Name = "btnTBlack";
			this.btnTBlack.TabStop = false;
			this.btnTBlack.UseVisualStyleBackColor = false;
			this.btnTBlack.Click += new System.EventHandler(this.onButtonClick);
			// 
			// UCColor
			// 
			this.Controls.Add(this.panelTrans);
			this.Controls.Add(this.panelCustomColor);
			this.Controls.Add(this.btnHide);
			this.Controls.Add(this.panelShape);
			this.Controls.Add(this.panelErase);
			this.Controls.Add(this.panelSolid);
			resources.ApplyResources(this, "$this");
			this.Name = "UCColor";
			this.LocationChanged += new System.EventHandler(this.UCColor_LocationChanged);
			this.VisibleChanged += new System.EventHandler(this.UCColor_VisibleChanged);
			this.panelSolid.ResumeLayout(false);
			this.panelSolid.PerformLayout();
			this.panelCustomColor.ResumeLayout(false);
			this.panelCustomColor.PerformLayout();
			this.panelErase.ResumeLayout(false);
			this.panelErase.PerformLayout();
			this.panelShape.ResumeLayout(false);
			this.panelShape.PerformLayout();
			this.panelTrans.ResumeLayout(false);
			this.panelTrans.PerformLayout();
			this.ResumeLayout(false);
		}

		private iwb.IWBComponent.IWBLabel labelSolidColor;
		private iwb.IWBComponent.IWBLabel iwblb_size;
		private iwb.IWBComponent.IWBLabel labelShape;
		private iwb.IWBComponent.IWBButton btnSBlack;
		private iwb.IWBComponent.IWBButton btnSRed;
		private iwb.IWBComponent.IWBButton btnSOrange;
		private iwb.IWBComponent.IWBButton btnSYellow;
		private iwb.IWBComponent.IWBButton btnSWhite;
		private iwb.IWBComponent.IWBButton btnSBlue;
		private iwb.IWBComponent.IWBButton btnSBrown;
		private iwb.IWBComponent.IWBButton btnSGreen;
		private System.Windows.Forms.Panel panelSolid;
		private System.Windows.Forms.Panel panelErase;
		private System.Windows.Forms.Panel panelShape;
		private System.Windows.Forms.Panel panelCustomColor;
		private iwb.IWBComponent.IWBButton btnLine;
		private iwb.IWBComponent.IWBButton btnRect;
		private iwb.IWBComponent.IWBButton btnOval;
		private iwb.IWBComponent.IWBTrackBar tbPenSize;
		private iwb.IWBComponent.IWBButton btnFillRect;
		private iwb.IWBComponent.IWBButton btnFillOval;
		private iwb.IWBComponent.IWBButton btnTriangle;
		private iwb.IWBComponent.IWBButton btnFillTriangle;
		private iwb.IWBComponent.IWBLabel labelCustomColor;
		private iwb.UCColorPickBtn ucColorPickBtn2;
		private iwb.UCColorPickBtn ucColorPickBtn1;
		private iwb.IWBComponent.IWBButton btnHide;
		private iwb.IWBComponent.IWBLabel iwblb_stroke;
		private System.Windows.Forms.CheckBox cb_stroke;
		private System.Windows.Forms.CheckBox cb_autosize;
		private System.Windows.Forms.Panel panelTrans;
		private iwb.IWBComponent.IWBButton btnTGreen;
		private iwb.IWBComponent.IWBButton btnTBrown;
		private iwb.IWBComponent.IWBButton btnTBlue;
		private iwb.IWBComponent.IWBButton btnTWhite;
		private iwb.IWBComponent.IWBButton btnTYellow;
		private iwb.IWBComponent.IWBButton btnTOrange;
		private iwb.IWBComponent.IWBButton btnTRed;
		private iwb.IWBComponent.IWBLabel labelTransColor;
		private iwb.IWBComponent.IWBButton btnTBlack;
	}
}
