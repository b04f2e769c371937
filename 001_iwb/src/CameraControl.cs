/*
 * A Windows Forms dialog that lists the DirectShow video input devices, opens a camera object for
 * the chosen one and shows its video-processing and camera-control properties as rows, each with a
 * track bar, a text box and an auto check box. ScanDevice fills the device list and sets the
 * selection. The change handler for that selection runs InitCamera, which picks a camera class
 * from ids in the device path. It then runs InitializeUI, which reads each property's value,
 * range, default and auto flags and enables the rows the camera answers for. Slider, check box and
 * reset handlers write back through per-property Set helpers. USB arrival and removal rerun
 * ScanDevice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DirectShowLib;
using System.Threading;
using UsbLibrary;

namespace iwb
{
	/// <summary>
	/// The camera field is null whenever no device is open. That happens when the scan finds no
	/// devices, or when vendor vid_1778 matches but none of the three product ids do. Most helpers
	/// test camera before using it. GetAuto and the P2V and ZIGGI paths of SetExposure do not test
	/// it, so they must run only while a camera exists.
	/// </summary>
	public class CameraControl : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Two negative return values that the Get helpers can produce for a property. InitializeUI
	    /// treats either one as a reason to leave that row disabled. Any other value, including 0,
	    /// is taken as a real reading. The power-line row uses a range test instead of these
	    /// constants.
	    /// </summary>
	    private const int S_ERROR = -2147023728;
	    private const int S_ERROR2 = -2147023726;
	    private bool m_deviceReady = false;
        protected DsDevice m_curDevice = null;

        /// <summary>
        /// Index into the current scan of the device to open. It is an index, not a path, so after
        /// a rescan it names whatever device now sits at that position. A value of -1, or any index
        /// past the end of a new scan, makes ScanDevice fall back to entry 0.
        /// </summary>
        protected int deviceNum = -1;
        /// <summary>
        /// Holds the device paths at the same indexes as the combo box items and is rebuilt on
        /// every non-empty scan. InitCamera reads the entry at the combo index. An empty scan
        /// leaves the previous array in place.
        /// </summary>
        private string[] devicePath;
        /// <summary>
        /// The open camera, owned by this form. It is stopped and disposed before each replacement
        /// in InitCamera, when a scan finds no devices, and in Dispose.
        /// </summary>
        private Camera camera;
        /// <summary>
        /// Created once with this form and reused for every camera: each camera constructor
        /// receives its PictureBox1. It starts hidden and is shown or hidden by the Preview check
        /// box handler.
        /// </summary>
        private PreviewForm cameraForm = new PreviewForm();
        /// <summary>
        /// Camera class currently in use. It decides how exposure is read and written. It is not
        /// changed when a vid_1778 path has an unlisted product id, nor when a scan finds no
        /// devices.
        /// </summary>
        private DORMETRO_DOCCAM curDevice;
        /// <summary>
        /// HID port whose arrival and removal events trigger rescans. InitCamera sets its ProductId
        /// only for the three vid_1778 products.
        /// </summary>
        protected UsbHidPort usb;

        /// <summary>
        /// Per-property defaults captured from each range query in InitializeUI and replayed by the
        /// two reset buttons. They are zeroed at the start of every refresh, so a row the camera
        /// does not answer resets to 0, which fits that row's collapsed 0..0 slider.
        /// </summary>
        private int BrightnessDefault = 0;
        private int ContrastDefault = 0;
        private int GammaDefault = 0;
        private int SaturationDefault = 0;
        private int HueDefault = 0;
        private int SharpnessDefault = 0;
        private int WhitebalanceDefault = 0;

        private int BacklightDefault = 0;
        private int GainDefault = 0;
        /// <summary>
        /// Stored as a combo index, one less than the camera's default mode. A default mode of 2
        /// gives index 1, the '60 Hz' entry.
        /// </summary>
        private int PowerlineDefault = 0;

        private int RollDefault = 0;
        private int TiltDefault = 0;
        private int PanDefault = 0;
        private int IrisDefault = 0;
        /// <summary>
        /// For P2V and ZIGGI cameras this holds a fixed value chosen in InitializeUI. It is not
        /// read from the device.
        /// </summary>
        private int ExposureDefault = 0;
        private int FocusDefault = 0;
        private int ZoomDefault = 0;

        /// <summary>
        /// Optional callback raised after each device selection, with the new combo index as its
        /// only argument. It is called through DynamicInvoke, so its signature is checked only at
        /// run time, and a mismatch throws at that point.
        /// </summary>
        public Delegate deviceChange;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Item i is the name of device i from the last scan. Its SelectedIndex is the index handed
        /// to InitCamera.
        /// </summary>
        private ComboBox comboBoxDevice;
        private CheckBox checkBoxPreview;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBoxWhitebalance;
        private TrackBar trackBarWhitebalance;
        private Label label7;
        private TextBox textBoxSharpness;
        private TextBox textBoxHue;
        private TextBox textBoxSaturation;
        private TextBox textBoxGamma;
        private TextBox textBoxContrast;
        private TextBox textBoxBrightness;
        private Button button1;
        private TrackBar trackBarSharpness;
        private Label label6;
        private TrackBar trackBarHue;
        private Label label5;
        private TrackBar trackBarSaturation;
        private Label label4;
        private TrackBar trackBarGamma;
        private Label label3;
        private TrackBar trackBarContrast;
        private Label label2;
        private TrackBar trackBarBrightness;
        private Label label1;
        private CheckBox checkBoxBrightness;
        private Label labelAuto;
        private CheckBox checkBoxContrast;
        private CheckBox checkBoxGamma;
        private CheckBox checkBoxHue;
        private CheckBox checkBoxSaturation;
        private CheckBox checkBoxSharpness;
        private CheckBox checkBoxWhitebalance;
        private CheckBox checkBoxBacklight;
        private TextBox textBoxBacklight;
        private TrackBar trackBarBacklight;
        private Label label8;
        private CheckBox checkBoxGain;
        private TextBox textBoxGain;
        private TrackBar trackBarGain;
        private Label label9;
        private Button button2;
        private CheckBox checkBoxRoll;
        private CheckBox checkBoxTilt;
        private CheckBox checkBoxPan;
        private CheckBox checkBoxIris;
        private CheckBox checkBoxExposure;
        private CheckBox checkBoxFocus;
        private CheckBox checkBoxZoom;
        private Label label10;
        private TextBox textBoxRoll;
        private TrackBar trackBarRoll;
        private Label label11;
        private TextBox textBoxTilt;
        private TextBox textBoxPan;
        private TextBox textBoxIris;
        private TextBox textBoxExposure;
        private TextBox textBoxFocus;
        private TextBox textBoxZoom;
        private TrackBar trackBarTilt;
        private Label label12;
        private TrackBar trackBarPan;
        private Label label13;
        private TrackBar trackBarIris;
        private Label label14;
        private TrackBar trackBarExposure;
        private Label label15;
        private TrackBar trackBarFocus;
        private Label label16;
        private TrackBar trackBarZoom;
        private Label label17;
        private Label labelDevice;
        private Label label18;
        /// <summary>
        /// Its items are '50 Hz' and '60 Hz'. The handlers turn combo index i into power-line mode
        /// i + 1 and back again.
        /// </summary>
        private ComboBox comboBoxPowerline;

        /// <summary>
        /// Builds the dialog for the device at iDeviceNum. The preview form starts hidden, and the
        /// USB port is created and hooked up before the first scan. ScanDevice then opens a camera
        /// and fills the rows before Show makes the window visible.
        /// </summary>
        public CameraControl(int iDeviceNum)
        {
            //
            // Windows Form 設計工具支援的必要項
            //
            InitializeComponent();

            // Closing the preview window is routed to unchecking Preview, whose handler hides the
            // window and stops the graph.
            cameraForm.Hide();
            cameraForm.FormClosing += new FormClosingEventHandler(cameraForm_FormClosing);

            // The port gets device notifications only after OnHandleCreated registers the window
            // handle. The handle exists at the latest when Show creates the window.
            usb = new UsbHidPort();
            usb.OnDeviceArrived += new EventHandler(usb_OnDeviceArrived);
            usb.OnDeviceRemoved += new EventHandler(usb_OnDeviceRemoved);

            // The Preview box is disabled and hidden. InitializeUI later changes only its Enabled
            // property, never Visible, so it stays hidden on this form.
            checkBoxPreview.Enabled = false;
            checkBoxPreview.Visible = false;
            deviceNum = iDeviceNum;
            // ScanDevice runs before Show, so the first camera open and row refresh happen while
            // the form is still invisible.
            ScanDevice();
            Show();
        }

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only on an explicit dispose: the designer container, the
			// current camera, the preview form and the USB port. On the finalizer path disposing
			// is false and only the base runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
                if (disposing)
                {
                    if (camera != null)
                    {
                        camera.Dispose();
                    }
                    // cameraForm is created together with this form, so it is disposed with it
                    // even if it was never shown.
                    cameraForm.Dispose();

                    if (usb != null)
                        usb.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Opens the camera at index deviceNum in devicePath, replacing any current one. The index
        /// is not range-checked here. It must lie inside the list built by the last ScanDevice,
        /// which holds for both callers: ScanDevice and the combo selection handler.
        /// </summary>
        private void InitCamera(int deviceNum)
        {
            // Kept, so a rescan after a USB change reselects the camera in use.
            this.deviceNum = deviceNum;
            // The old graph is stopped and the old camera disposed before a new one is built, so
            // at most one camera object holds a device. camera is null between the two steps, so a
            // constructor that throws below leaves no camera open.
            if (camera != null)
            {
                camera.stopGraph();
                camera.Dispose();
                camera = null;
            }

            // IndexOf returns -1 when the text is absent, so > 0 accepts a match anywhere after
            // the first character of the path. The values 516, 517 and 518 below are the decimal
            // forms of hex 0204, 0205 and 0206, so usb.ProductId matches the product id found in
            // the path. A vid_1778 path with none of these product ids leaves camera null and
            // curDevice unchanged.
            if (devicePath[deviceNum].IndexOf("vid_1778") > 0)
            {
                if (devicePath[deviceNum].IndexOf("pid_0204") > 0) // P2V
                {
                    usb.ProductId = 516;
                    camera = new P2V(deviceNum, cameraForm.PictureBox1);
                    curDevice = DORMETRO_DOCCAM.P2V;
                }
                else if (devicePath[deviceNum].IndexOf("pid_0205") > 0) // ZIGGI
                {
                    usb.ProductId = 517;
                    camera = new Ziggi(deviceNum, cameraForm.PictureBox1);
                    curDevice = DORMETRO_DOCCAM.ZIGGI;
                }
                else if (devicePath[deviceNum].IndexOf("pid_0206") > 0) // ZIGGI HD
                {
                    usb.ProductId = 518;
                    camera = new ZiggiHD(deviceNum, cameraForm.PictureBox1);
                    curDevice = DORMETRO_DOCCAM.ZIGGI_HD;
                }
            }
            else
            {
                    // Any path without vid_1778 gets the Others class. Only that class reads and
                    // writes exposure through the DirectShow property.
                    camera = new Others(deviceNum, cameraForm.PictureBox1);
                    curDevice = DORMETRO_DOCCAM.OTHERS;
            }
        }

        /// <summary>
        /// Rebuilds every row from the current camera in two passes. First each row is reset to a
        /// disabled 0..0 slider at 0, the text '0', an unchecked and disabled auto box, and a zero
        /// default. The preview and reset buttons are disabled too. With no camera the method stops
        /// there. Otherwise each property is queried in turn, and its row is enabled and filled
        /// from the camera's answer.
        /// </summary>
        private void InitializeUI()
        {
            // PowerlineDefault is not in this list and keeps its last value. It changes only when
            // the power-line query below succeeds.
            BrightnessDefault = 0;
            ContrastDefault = 0;
            GammaDefault = 0;
            SaturationDefault = 0;
            HueDefault = 0;
            SharpnessDefault = 0;
            WhitebalanceDefault = 0;

            BacklightDefault = 0;
            GainDefault = 0;

            RollDefault = 0;
            TiltDefault = 0;
            PanDefault = 0;
            IrisDefault = 0;
            ExposureDefault = 0;
            FocusDefault = 0;
            ZoomDefault = 0;

            // These stay disabled unless a camera is found further down.
            checkBoxPreview.Enabled = false;
            button1.Enabled = false;
            button2.Enabled = false;

            // The range collapses to 0..0, so Value 0 is valid for it; assigning a TrackBar Value
            // outside Minimum..Maximum throws. The auto box is disabled before it is unchecked. As
            // a result, any CheckedChanged this raises finds SetBrightnessAuto's guard closed and
            // sends nothing to the camera. The same reset is repeated for every row below.
            label1.Enabled = false;
            trackBarBrightness.Minimum = 0;
            trackBarBrightness.Maximum = 0;
            trackBarBrightness.Value = 0;
            trackBarBrightness.Enabled = false;
            textBoxBrightness.Text = "0";
            textBoxBrightness.Enabled = false;
            checkBoxBrightness.Enabled = false;
            checkBoxBrightness.Checked = false;

            label2.Enabled = false;
            trackBarContrast.Minimum = 0;
            trackBarContrast.Maximum = 0;
            trackBarContrast.Value = 0;
            trackBarContrast.Enabled = false;
            textBoxContrast.Text = "0";
            textBoxContrast.Enabled = false;
            checkBoxContrast.Enabled = false;
            checkBoxContrast.Checked = false;

            label3.Enabled = false;
            trackBarGamma.Minimum = 0;
            trackBarGamma.Maximum = 0;
            trackBarGamma.Value = 0;
            trackBarGamma.Enabled = false;
            textBoxGamma.Text = "0";
            textBoxGamma.Enabled = false;
            checkBoxGamma.Enabled = false;
            checkBoxGamma.Checked = false;

            label4.Enabled = false;
            trackBarSaturation.Minimum = 0;
            trackBarSaturation.Maximum = 0;
            trackBarSaturation.Value = 0;
            trackBarSaturation.Enabled = false;
            textBoxSaturation.Text = "0";
            textBoxSaturation.Enabled = false;
            checkBoxSaturation.Enabled = false;
            checkBoxSaturation.Checked = false;

            label5.Enabled = false;
            trackBarHue.Minimum = 0;
            trackBarHue.Maximum = 0;
            trackBarHue.Value = 0;
            trackBarHue.Enabled = false;
            textBoxHue.Text = "0";
            textBoxHue.Enabled = false;
            checkBoxHue.Enabled = false;
            checkBoxHue.Checked = false;

            label6.Enabled = false;
            trackBarSharpness.Minimum = 0;
            trackBarSharpness.Maximum = 0;
            trackBarSharpness.Value = 0;
            trackBarSharpness.Enabled = false;
            textBoxSharpness.Text = "0";
            textBoxSharpness.Enabled = false;
            checkBoxSharpness.Enabled = false;
            checkBoxSharpness.Checked = false;

            label7.Enabled = false;
            trackBarWhitebalance.Minimum = 0;
            trackBarWhitebalance.Maximum = 0;
            trackBarWhitebalance.Value = 0;
            trackBarWhitebalance.Enabled = false;
            textBoxWhitebalance.Text = "0";
            textBoxWhitebalance.Enabled = false;
            checkBoxWhitebalance.Enabled = false;
            checkBoxWhitebalance.Checked = false;

            label8.Enabled = false;
            trackBarBacklight.Minimum = 0;
            trackBarBacklight.Maximum = 0;
            trackBarBacklight.Value = 0;
            trackBarBacklight.Enabled = false;
            textBoxBacklight.Text = "0";
            textBoxBacklight.Enabled = false;
            checkBoxBacklight.Enabled = false;
            checkBoxBacklight.Checked = false;

            label9.Enabled = false;
            trackBarGain.Minimum = 0;
            trackBarGain.Maximum = 0;
            trackBarGain.Value = 0;
            trackBarGain.Enabled = false;
            textBoxGain.Text = "0";
            textBoxGain.Enabled = false;
            checkBoxGain.Enabled = false;
            checkBoxGain.Checked = false;

            label11.Enabled = false;
            trackBarRoll.Minimum = 0;
            trackBarRoll.Maximum = 0;
            trackBarRoll.Value = 0;
            trackBarRoll.Enabled = false;
            textBoxRoll.Text = "0";
            textBoxRoll.Enabled = false;
            checkBoxRoll.Enabled = false;
            checkBoxRoll.Checked = false;

            label12.Enabled = false;
            trackBarTilt.Minimum = 0;
            trackBarTilt.Maximum = 0;
            trackBarTilt.Value = 0;
            trackBarTilt.Enabled = false;
            textBoxTilt.Text = "0";
            textBoxTilt.Enabled = false;
            checkBoxTilt.Enabled = false;
            checkBoxTilt.Checked = false;

            label13.Enabled = false;
            trackBarPan.Minimum = 0;
            trackBarPan.Maximum = 0;
            trackBarPan.Value = 0;
            trackBarPan.Enabled = false;
            textBoxPan.Text = "0";
            textBoxPan.Enabled = false;
            checkBoxPan.Enabled = false;
            checkBoxPan.Checked = false;

            label14.Enabled = false;
            trackBarIris.Minimum = 0;
            trackBarIris.Maximum = 0;
            trackBarIris.Value = 0;
            trackBarIris.Enabled = false;
            textBoxIris.Text = "0";
            textBoxIris.Enabled = false;
            checkBoxIris.Enabled = false;
            checkBoxIris.Checked = false;

            label15.Enabled = false;
            trackBarExposure.Minimum = 0;
            trackBarExposure.Maximum = 0;
            trackBarExposure.Value = 0;
            trackBarExposure.Enabled = false;
            textBoxExposure.Text = "0";
            textBoxExposure.Enabled = false;
            checkBoxExposure.Enabled = false;
            checkBoxExposure.Checked = false;

            label16.Enabled = false;
            trackBarFocus.Minimum = 0;
            trackBarFocus.Maximum = 0;
            trackBarFocus.Value = 0;
            trackBarFocus.Enabled = false;
            textBoxFocus.Text = "0";
            textBoxFocus.Enabled = false;
            checkBoxFocus.Enabled = false;
            checkBoxFocus.Checked = false;

            label17.Enabled = false;
            trackBarZoom.Minimum = 0;
            trackBarZoom.Maximum = 0;
            trackBarZoom.Value = 0;
            trackBarZoom.Enabled = false;
            textBoxZoom.Text = "0";
            textBoxZoom.Enabled = false;
            checkBoxZoom.Enabled = false;
            checkBoxZoom.Checked = false;

            // The power-line row has no slider or text box. Only its label and combo are disabled,
            // and the combo's current selection is left as it was.
            label18.Enabled = false;
            comboBoxPowerline.Enabled = false;
            // Everything below calls into the camera, and GetAuto has no null check of its own, so
            // this return must stay ahead of it.
            if (camera == null)
                return;

            // Init Preview
            {
                // Preview and both reset buttons are enabled for any open camera, even one whose
                // properties all fail to answer.
                checkBoxPreview.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;
            }

            // Init Video Control
            {
                // Flag first receives the supported flags from a range query and then the current
                // mode from GetAuto. CamFlag plays the same role for camera-control properties.
                // min, max, delta and def are reused by every block.
                int hr;
                int min,max,delta,def;
                VideoProcAmpFlags Flag;
                CameraControlFlags CamFlag;

                // Worked case: the camera reports value 128, range 0..255, default 128 and flags
                // Auto|Manual. The slider becomes 0..255 at 128, the text reads '128' and
                // BrightnessDefault is 128. The auto box is enabled, and it is checked (with the
                // slider disabled) only if GetAuto returns exactly Auto. With flags of Manual
                // alone the box stays disabled. The value is assigned after Minimum and Maximum,
                // because a Value outside the range throws.
                hr = GetBrightness();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label1.Enabled = true;
                    trackBarBrightness.Enabled = true;
                    textBoxBrightness.Enabled = true;

                    GetBrightnessRange(out min,out max,out delta,out def,out Flag);
                    trackBarBrightness.Minimum = min;
                    trackBarBrightness.Maximum = max;
                    BrightnessDefault = def;
                    trackBarBrightness.Value = hr;
                    textBoxBrightness.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        // The box is enabled before Checked is set. Checking it raises
                        // CheckedChanged, and SetBrightnessAuto writes only while the box is
                        // enabled, so the Auto flag and the slider's value are sent back to the
                        // camera once here.
                        checkBoxBrightness.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Brightness, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxBrightness.Checked = true;
                            trackBarBrightness.Enabled = false;
                        }
                    }
                }

                // Contrast, gamma, saturation, hue, sharpness, white balance, backlight and gain
                // repeat the brightness steps, each with its own row, default field and property.
                hr = GetContrast();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label2.Enabled = true;
                    trackBarContrast.Enabled = true;
                    textBoxContrast.Enabled = true;

                    GetContrastRange(out min, out max, out delta, out def, out Flag);
                    trackBarContrast.Minimum = min;
                    trackBarContrast.Maximum = max;
                    ContrastDefault = def;
                    trackBarContrast.Value = hr;
                    textBoxContrast.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxContrast.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Contrast, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxContrast.Checked = true;
                            trackBarContrast.Enabled = false;
                        }
                    }
                }

                hr = GetGamma();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label3.Enabled = true;
                    trackBarGamma.Enabled = true;
                    textBoxGamma.Enabled = true;

                    GetGammaRange(out min, out max, out delta, out def, out Flag);
                    trackBarGamma.Minimum = min;
                    trackBarGamma.Maximum = max;
                    GammaDefault = def;
                    trackBarGamma.Value = hr;
                    textBoxGamma.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxGamma.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Gamma, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxGamma.Checked = true;
                            trackBarGamma.Enabled = false;
                        }
                    }
                }

                hr = GetSaturation();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label4.Enabled = true;
                    trackBarSaturation.Enabled = true;
                    textBoxSaturation.Enabled = true;

                    GetSaturationRange(out min, out max, out delta, out def, out Flag);
                    trackBarSaturation.Minimum = min;
                    trackBarSaturation.Maximum = max;
                    SaturationDefault = def;
                    trackBarSaturation.Value = hr;
                    textBoxSaturation.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxSaturation.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Saturation, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxSaturation.Checked = true;
                            trackBarSaturation.Enabled = false;
                        }
                    }
                }

                hr = GetHue();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label5.Enabled = true;
                    trackBarHue.Enabled = true;
                    textBoxHue.Enabled = true;

                    GetHueRange(out min, out max, out delta, out def, out Flag);
                    trackBarHue.Minimum = min;
                    trackBarHue.Maximum = max;
                    HueDefault = def;
                    trackBarHue.Value = hr;
                    textBoxHue.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxHue.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Hue, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxHue.Checked = true;
                            trackBarHue.Enabled = false;
                        }
                    }
                }

                hr = GetSharpness();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label6.Enabled = true;
                    trackBarSharpness.Enabled = true;
                    textBoxSharpness.Enabled = true;

                    GetSharpnessRange(out min, out max, out delta, out def, out Flag);
                    trackBarSharpness.Minimum = min;
                    trackBarSharpness.Maximum = max;
                    SharpnessDefault = def;
                    trackBarSharpness.Value = hr;
                    textBoxSharpness.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxSharpness.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Sharpness, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxSharpness.Checked = true;
                            trackBarSharpness.Enabled = false;
                        }
                    }
                }

                hr = GetWhitebalance();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label7.Enabled = true;
                    trackBarWhitebalance.Enabled = true;
                    textBoxWhitebalance.Enabled = true;

                    GetWhitebalanceRange(out min, out max, out delta, out def, out Flag);
                    trackBarWhitebalance.Minimum = min;
                    trackBarWhitebalance.Maximum = max;
                    WhitebalanceDefault = def;
                    trackBarWhitebalance.Value = hr;
                    textBoxWhitebalance.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxWhitebalance.Enabled = true;
                        GetAuto(VideoProcAmpProperty.WhiteBalance, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxWhitebalance.Checked = true;
                            trackBarWhitebalance.Enabled = false;
                        }
                    }
                }

                // Backlight compensation is treated as a video-processing property here, so both
                // its range and its auto mode are read through
                // VideoProcAmpProperty.BackLight_Compensation.
                hr = GetBacklight();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label8.Enabled = true;
                    trackBarBacklight.Enabled = true;
                    textBoxBacklight.Enabled = true;

                    GetBacklightRange(out min, out max, out delta, out def, out Flag);
                    trackBarBacklight.Minimum = min;
                    trackBarBacklight.Maximum = max;
                    BacklightDefault = def;
                    trackBarBacklight.Value = hr;
                    textBoxBacklight.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxBacklight.Enabled = true;
                        GetAuto(VideoProcAmpProperty.BackLight_Compensation, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxBacklight.Checked = true;
                            trackBarBacklight.Enabled = false;
                        }
                    }
                }

                hr = GetGain();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label9.Enabled = true;
                    trackBarGain.Enabled = true;
                    textBoxGain.Enabled = true;

                    GetGainRange(out min, out max, out delta, out def, out Flag);
                    trackBarGain.Minimum = min;
                    trackBarGain.Maximum = max;
                    GainDefault = def;
                    trackBarGain.Value = hr;
                    textBoxGain.Text = hr.ToString();
                    if (Flag == VideoProcAmpFlags.Auto || Flag == (VideoProcAmpFlags.Auto | VideoProcAmpFlags.Manual))
                    {
                        checkBoxGain.Enabled = true;
                        GetAuto(VideoProcAmpProperty.Gain, out Flag);
                        if (Flag == VideoProcAmpFlags.Auto)
                        {
                            checkBoxGain.Checked = true;
                            trackBarGain.Enabled = false;
                        }
                    }
                }

                hr = GetPowerline();
                // Error codes are negative; only the modes the combo box lists (1 = 50 Hz, 2 = 60 Hz)
                // are selected.
                if (hr > 0 && hr <= comboBoxPowerline.Items.Count)
                {
                    label18.Enabled = true;
                    comboBoxPowerline.Enabled = true;

                    // Assigning SelectedIndex raises SelectedIndexChanged when the index changes.
                    // That handler calls SetPowerline(index + 1), which writes the same mode back
                    // to the camera. For example, hr 2 selects index 1 and writes 2.
                    comboBoxPowerline.SelectedIndex = hr - 1;

                    GetPowerlineRange(out min, out max, out delta, out def, out Flag);
                    // A range default of 1 gives PowerlineDefault 0, the '50 Hz' index. When hr
                    // falls outside the accepted values, the combo stays disabled and
                    // PowerlineDefault is left unchanged.
                    PowerlineDefault = def - 1;
                }


                // Roll, tilt, pan, iris, focus and zoom follow the same steps through the
                // camera-control interface, using CameraControlFlags and the CameraControlProperty
                // overload of GetAuto.
                hr = GetRoll();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label11.Enabled = true;
                    trackBarRoll.Enabled = true;
                    textBoxRoll.Enabled = true;

                    GetRollRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarRoll.Minimum = min;
                    trackBarRoll.Maximum = max;
                    RollDefault = def;
                    trackBarRoll.Value = hr;
                    textBoxRoll.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxRoll.Enabled = true;
                        GetAuto(CameraControlProperty.Roll, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxRoll.Checked = true;
                            trackBarRoll.Enabled = false;
                        }
                    }
                }

                hr = GetTilt();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label12.Enabled = true;
                    trackBarTilt.Enabled = true;
                    textBoxTilt.Enabled = true;

                    GetTiltRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarTilt.Minimum = min;
                    trackBarTilt.Maximum = max;
                    TiltDefault = def;
                    trackBarTilt.Value = hr;
                    textBoxTilt.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxTilt.Enabled = true;
                        GetAuto(CameraControlProperty.Tilt, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxTilt.Checked = true;
                            trackBarTilt.Enabled = false;
                        }
                    }
                }

                hr = GetPan();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label13.Enabled = true;
                    trackBarPan.Enabled = true;
                    textBoxPan.Enabled = true;

                    GetPanRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarPan.Minimum = min;
                    trackBarPan.Maximum = max;
                    PanDefault = def;
                    trackBarPan.Value = hr;
                    textBoxPan.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxPan.Enabled = true;
                        GetAuto(CameraControlProperty.Pan, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxPan.Checked = true;
                            trackBarPan.Enabled = false;
                        }
                    }
                }

                hr = GetIris();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label14.Enabled = true;
                    trackBarIris.Enabled = true;
                    textBoxIris.Enabled = true;

                    GetIrisRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarIris.Minimum = min;
                    trackBarIris.Maximum = max;
                    IrisDefault = def;
                    trackBarIris.Value = hr;
                    textBoxIris.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxIris.Enabled = true;
                        GetAuto(CameraControlProperty.Iris, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxIris.Checked = true;
                            trackBarIris.Enabled = false;
                        }
                    }
                }

                // Only OTHERS cameras read exposure from the DirectShow property, including its
                // auto flag. P2V and ZIGGI rows are always enabled with fixed ranges and never
                // enable the auto box, so for them exposure changes only through SetExposure.
                if (curDevice == DORMETRO_DOCCAM.OTHERS)
                {
                    hr = GetExposure();
                    if (hr != S_ERROR && hr != S_ERROR2)
                    {
                        label15.Enabled = true;
                        trackBarExposure.Enabled = true;
                        textBoxExposure.Enabled = true;

                        GetExposureRange(out min, out max, out delta, out def, out CamFlag);
                        trackBarExposure.Minimum = min;
                        trackBarExposure.Maximum = max;
                        ExposureDefault = def;
                        trackBarExposure.Value = hr;
                        textBoxExposure.Text = hr.ToString();
                        if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                        {
                            checkBoxExposure.Enabled = true;
                            GetAuto(CameraControlProperty.Exposure, out CamFlag);
                            if (CamFlag == CameraControlFlags.Auto)
                            {
                                checkBoxExposure.Checked = true;
                                trackBarExposure.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    label15.Enabled = true;
                    trackBarExposure.Enabled = true;
                    textBoxExposure.Enabled = true;

                    switch (curDevice)
                    {
                        case DORMETRO_DOCCAM.P2V:
                            // P2V: steps from -2 to 2, starting at 0. The slider shows this
                            // starting value, not a reading taken from the device.
                            trackBarExposure.Minimum = -2;
                            trackBarExposure.Maximum = 2;
                            ExposureDefault = 0;
                            trackBarExposure.Value = 0;
                            textBoxExposure.Text = "0";
                            break;

                        case DORMETRO_DOCCAM.ZIGGI:
                        case DORMETRO_DOCCAM.ZIGGI_HD:
                            // ZIGGI and ZIGGI HD share the range 1..15, with 6 as both the
                            // starting value and the default.
                            trackBarExposure.Minimum = 1;
                            trackBarExposure.Maximum = 15;
                            ExposureDefault = 6;
                            trackBarExposure.Value = 6;
                            textBoxExposure.Text = "6";
                            break;
                    }
                }

                hr = GetFocus();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label16.Enabled = true;
                    trackBarFocus.Enabled = true;
                    textBoxFocus.Enabled = true;

                    GetFocusRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarFocus.Minimum = min;
                    trackBarFocus.Maximum = max;
                    FocusDefault = def;
                    trackBarFocus.Value = hr;
                    textBoxFocus.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxFocus.Enabled = true;
                        GetAuto(CameraControlProperty.Focus, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxFocus.Checked = true;
                            trackBarFocus.Enabled = false;
                        }
                    }
                }

                hr = GetZoom();
                if (hr != S_ERROR && hr != S_ERROR2)
                {
                    label17.Enabled = true;
                    trackBarZoom.Enabled = true;
                    textBoxZoom.Enabled = true;

                    GetZoomRange(out min, out max, out delta, out def, out CamFlag);
                    trackBarZoom.Minimum = min;
                    trackBarZoom.Maximum = max;
                    ZoomDefault = def;
                    trackBarZoom.Value = hr;
                    textBoxZoom.Text = hr.ToString();
                    if (CamFlag == CameraControlFlags.Auto || CamFlag == (CameraControlFlags.Auto | CameraControlFlags.Manual))
                    {
                        checkBoxZoom.Enabled = true;
                        GetAuto(CameraControlProperty.Zoom, out CamFlag);
                        if (CamFlag == CameraControlFlags.Auto)
                        {
                            checkBoxZoom.Checked = true;
                            trackBarZoom.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-enumerates the video input devices and reopens a camera. With no devices, the current
        /// camera is stopped and released, and InitializeUI disables every row. Otherwise deviceNum
        /// is kept if it is still a valid index, else 0 is used. For example, deviceNum 2 with only
        /// two devices found opens index 0. It is virtual, so a subclass can replace the scan.
        /// </summary>
        protected virtual void ScanDevice()
        {
            DsDevice[] capDevices;

            // Get the collection of video devices
            capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            // The list is emptied before the new results are added, so combo indexes restart at 0
            // and line up with devicePath.
            comboBoxDevice.Items.Clear();
            comboBoxDevice.Text = "";
            if (capDevices.Length == 0)
            {
                // With no device left, the open camera is stopped and released. deviceNum keeps
                // its value, so a later scan can return to the same index.
                if (camera != null)
                {
                    camera.stopGraph();
                    camera.Dispose();
                    camera = null;
                }

                m_deviceReady = false;
                comboBoxDevice.Enabled = false;
                InitializeUI();
            }
            else
            {
                comboBoxDevice.Enabled = true;
                // devicePath is replaced only when devices exist, and always with the same length
                // as the item list.
                devicePath = new string[capDevices.Length];

                for (int i = 0; i < capDevices.Length; i++)
                {
                    comboBoxDevice.Items.Add(capDevices[i].Name);
                    devicePath[i] = capDevices[i].DevicePath;
                }

                // InitCamera opens the device. The SelectedIndex assignment right after it raises
                // comboBoxDevice_SelectedIndexChanged whenever the selection changes, and that
                // handler runs InitCamera for the same index, then InitializeUI and the
                // deviceChange callback. The row refresh for this branch therefore happens in that
                // handler, not here.
                if (deviceNum >= 0 && deviceNum < capDevices.Length)
                {
                    InitCamera(deviceNum);
                    comboBoxDevice.SelectedIndex = deviceNum;
                }
                else
                {
                    InitCamera(0);
                    comboBoxDevice.SelectedIndex = 0;
                }
            }
        }

        #region Video Control

        /// <summary>
        /// Writes the value to the camera, then mirrors it into the slider and the text box.
        /// Assigning TrackBar.Value does not raise Scroll, so this does not loop back into the
        /// scroll handler. A value outside the slider's range throws after the camera write.
        /// Without a camera nothing happens.
        /// </summary>
        private void SetBrightness(int iBrightness)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Brightness, iBrightness);
                trackBarBrightness.Value = iBrightness;
                textBoxBrightness.Text = iBrightness.ToString();
            }
        }

        /// <summary>
        /// Returns the camera's raw result, which InitializeUI compares with S_ERROR and S_ERROR2.
        /// It returns 0 when no camera is open.
        /// </summary>
        private int GetBrightness()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Brightness);
            }
            return 0;
        }

        /// <summary>
        /// Every output is set first, as C# requires for out parameters on all paths. Without a
        /// camera the caller therefore gets an empty 0..0 range and no flags.
        /// </summary>
        private void GetBrightnessRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Brightness, out min, out max, out delta, out def, out Flag);
            }
        }

        /// <summary>
        /// Switches brightness between Auto and Manual, passing the slider's current value along
        /// with the flag. It does nothing unless the auto box is enabled, which InitializeUI does
        /// only when the range query reports auto support. The same guard keeps the CheckedChanged
        /// raised during the row reset from reaching the camera.
        /// </summary>
        private void SetBrightnessAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxBrightness.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Brightness, trackBarBrightness.Value, Flag);
                }
            }
        }

        /// <summary>
        /// Contrast, gamma, saturation, hue, sharpness, white balance, backlight and gain use the
        /// same four helpers as brightness. They differ only in the property and the controls they
        /// touch.
        /// </summary>
        private void SetContrast(int iContrast)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Contrast, iContrast);
                trackBarContrast.Value = iContrast;
                textBoxContrast.Text = iContrast.ToString();
            }
        }

        private int GetContrast()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Contrast);
            }
            return 0;
        }

        private void GetContrastRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Contrast, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetContrastAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxContrast.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Contrast, trackBarContrast.Value, Flag);
                }
            }
        }

        private void SetGamma(int iGamma)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Gamma, iGamma);
                trackBarGamma.Value = iGamma;
                textBoxGamma.Text = iGamma.ToString();
            }
        }

        private int GetGamma()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Gamma);
            }
            return 0;
        }

        private void GetGammaRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Gamma, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetGammaAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxGamma.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Gamma, trackBarGamma.Value, Flag);
                }
            }
        }

        private void SetSaturation(int iSaturation)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Saturation, iSaturation);
                trackBarSaturation.Value = iSaturation;
                textBoxSaturation.Text = iSaturation.ToString();
            }
        }

        private int GetSaturation()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Saturation);
            }
            return 0;
        }

        private void GetSaturationRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Saturation, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetSaturationAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxSaturation.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Saturation, trackBarSaturation.Value, Flag);
                }
            }
        }

        private void SetHue(int iHue)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Hue, iHue);
                trackBarHue.Value = iHue;
                textBoxHue.Text = iHue.ToString();
            }
        }

        private int GetHue()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Hue);
            }
            return 0;
        }

        private void GetHueRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Hue, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetHueAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxHue.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Hue, trackBarHue.Value, Flag);
                }
            }
        }

        private void SetSharpness(int iSharpness)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Sharpness, iSharpness);
                trackBarSharpness.Value = iSharpness;
                textBoxSharpness.Text = iSharpness.ToString();
            }
        }

        private int GetSharpness()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Sharpness);
            }
            return 0;
        }

        private void GetSharpnessRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Sharpness, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetSharpnessAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxSharpness.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Sharpness, trackBarSharpness.Value, Flag);
                }
            }
        }

        private void SetWhitebalance(int iWhitebalance)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.WhiteBalance, iWhitebalance);
                trackBarWhitebalance.Value = iWhitebalance;
                textBoxWhitebalance.Text = iWhitebalance.ToString();
            }
        }

        private int GetWhitebalance()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.WhiteBalance);
            }
            return 0;
        }

        private void GetWhitebalanceRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.WhiteBalance, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetWhitebalanceAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxWhitebalance.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.WhiteBalance, trackBarWhitebalance.Value, Flag);
                }
            }
        }

        private void SetBacklight(int iBacklight)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.BackLight_Compensation, iBacklight);
                trackBarBacklight.Value = iBacklight;
                textBoxBacklight.Text = iBacklight.ToString();
            }
        }

        private int GetBacklight()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.BackLight_Compensation);
            }
            return 0;
        }

        private void GetBacklightRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.BackLight_Compensation, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetBacklightAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxBacklight.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.BackLight_Compensation, trackBarBacklight.Value, Flag);
                }
            }
        }

        private void SetGain(int iGain)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.Gain, iGain);
                trackBarGain.Value = iGain;
                textBoxGain.Text = iGain.ToString();
            }
        }

        private int GetGain()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.Gain);
            }
            return 0;
        }

        private void GetGainRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.Gain, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetGainAuto(VideoProcAmpFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxGain.Enabled)
                {
                    camera.VideoProcAmpSetAuto(VideoProcAmpProperty.Gain, trackBarGain.Value, Flag);
                }
            }
        }

        /// <summary>
        /// Reads the property's current mode without testing camera for null. Only InitializeUI
        /// calls it, after its no-camera return. A result counts as auto there only when it equals
        /// Auto exactly.
        /// </summary>
        private void GetAuto(VideoProcAmpProperty prop, out VideoProcAmpFlags Flag)
        {
            Flag = camera.VideoProcAmpGetAuto(prop);
        }

        /// <summary>
        /// Only writes to the camera, since the calling combo box already shows the choice. The
        /// argument is the mode number, one more than the combo index.
        /// </summary>
        private void SetPowerline(int iPowerline)
        {
            if (camera != null)
            {
                camera.VideoProcAmpSetValue(VideoProcAmpProperty.PowerLine_Frequency, iPowerline);
            }
        }

        /// <summary>
        /// InitializeUI accepts this result only in the range 1 to the number of combo items.
        /// </summary>
        private int GetPowerline()
        {
            if (camera != null)
            {
                return camera.VideoProcAmpGetValue(VideoProcAmpProperty.PowerLine_Frequency);
            }
            return 0;
        }

        private void GetPowerlineRange(out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.VideoProcAmpGetRange(VideoProcAmpProperty.PowerLine_Frequency, out min, out max, out delta, out def, out Flag);
            }
        }
        #endregion

        #region camera control
        /// <summary>
        /// Camera-control counterpart of SetBrightness. Roll, tilt, pan, iris, focus and zoom each
        /// have the same Set, Get, Range and Auto helpers.
        /// </summary>
        private void SetRoll(int iRoll)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Roll, iRoll);
                trackBarRoll.Value = iRoll;
                textBoxRoll.Text = iRoll.ToString();
            }
        }

        private int GetRoll()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Roll);
            }
            return 0;
        }

        private void GetRollRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Roll, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetRollAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxRoll.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Roll, trackBarRoll.Value, Flag);
                }
            }
        }

        private void SetTilt(int iTilt)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Tilt, iTilt);
                trackBarTilt.Value = iTilt;
                textBoxTilt.Text = iTilt.ToString();
            }
        }

        private int GetTilt()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Tilt);
            }
            return 0;
        }

        private void GetTiltRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Tilt, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetTiltAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxTilt.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Tilt, trackBarTilt.Value, Flag);
                }
            }
        }

        private void SetPan(int iPan)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Pan, iPan);
                trackBarPan.Value = iPan;
                textBoxPan.Text = iPan.ToString();
            }
        }

        private int GetPan()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Pan);
            }
            return 0;
        }

        private void GetPanRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = CameraControlFlags.None;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Pan, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetPanAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxPan.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Pan, trackBarPan.Value, Flag);
                }
            }
        }

        private void SetIris(int iIris)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Iris, iIris);
                trackBarIris.Value = iIris;
                textBoxIris.Text = iIris.ToString();
            }
        }

        private int GetIris()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Iris);
            }
            return 0;
        }

        private void GetIrisRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Iris, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetIrisAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxIris.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Iris, trackBarIris.Value, Flag);
                }
            }
        }

        /// <summary>
        /// Exposure is written by a different route for each camera class. OTHERS uses the
        /// DirectShow exposure property and mirrors the value only when a camera exists. P2V makes
        /// one ChangeExposure call. ZIGGI and ZIGGI HD turn auto exposure on, change the exposure,
        /// then turn auto exposure off, with a 50 ms sleep after each step. So each call blocks the
        /// calling thread for about 150 ms and leaves auto exposure off. The non-OTHERS routes use
        /// camera without a null test.
        /// </summary>
        private void SetExposure(int iExposure)
        {
            if (curDevice == DORMETRO_DOCCAM.OTHERS)
            {
                if (camera != null)
                {
                    camera.CameraControlSetValue(CameraControlProperty.Exposure, iExposure);
                    trackBarExposure.Value = iExposure;
                    textBoxExposure.Text = iExposure.ToString();
                }
            }
            else
            {
                if (curDevice == DORMETRO_DOCCAM.P2V)
                {
                    camera.ChangeExposure(iExposure);
                }
                else if (curDevice == DORMETRO_DOCCAM.ZIGGI || curDevice == DORMETRO_DOCCAM.ZIGGI_HD)
                {
                    camera.AutoExposure(true);
                    Thread.Sleep(50);
                    camera.ChangeExposure(iExposure);
                    Thread.Sleep(50);
                    camera.AutoExposure(false);
                    Thread.Sleep(50);
                }

                // For P2V and ZIGGI cameras the slider and text box are updated after the device
                // calls return, whatever those calls did.
                trackBarExposure.Value = iExposure;
                textBoxExposure.Text = iExposure.ToString();
            }
        }

        /// <summary>
        /// Called only for OTHERS cameras, because InitializeUI uses fixed ranges for the other
        /// classes.
        /// </summary>
        private int GetExposure()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Exposure);
            }
            return 0;
        }

        private void GetExposureRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Exposure, out min, out max, out delta, out def, out Flag);
            }
        }

        /// <summary>
        /// In practice this reaches the camera only for OTHERS devices, because only their rows
        /// ever enable the exposure auto box.
        /// </summary>
        private void SetExposureAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxExposure.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Exposure, trackBarExposure.Value, Flag);
                }
            }
        }

        private void SetFocus(int iFocus)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Focus, iFocus);
                trackBarFocus.Value = iFocus;
                textBoxFocus.Text = iFocus.ToString();
            }
        }

        private int GetFocus()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Focus);
            }
            return 0;
        }

        private void GetFocusRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Focus, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetFocusAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxFocus.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Focus, trackBarFocus.Value, Flag);
                }
            }
        }

        private void SetZoom(int iZoom)
        {
            if (camera != null)
            {
                camera.CameraControlSetValue(CameraControlProperty.Zoom, iZoom);
                trackBarZoom.Value = iZoom;
                textBoxZoom.Text = iZoom.ToString();
            }
        }

        private int GetZoom()
        {
            if (camera != null)
            {
                return camera.CameraControlGetValue(CameraControlProperty.Zoom);
            }
            return 0;
        }

        private void GetZoomRange(out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
        {
            min = 0;
            max = 0;
            delta = 0;
            def = 0;
            Flag = 0;
            if (camera != null)
            {
                camera.CameraControlGetRange(CameraControlProperty.Zoom, out min, out max, out delta, out def, out Flag);
            }
        }

        private void SetZoomAuto(CameraControlFlags Flag)
        {
            if (camera != null)
            {
                if (checkBoxZoom.Enabled)
                {
                    camera.CameraControlSetAuto(CameraControlProperty.Zoom, trackBarZoom.Value, Flag);
                }
            }
        }

        /// <summary>
        /// Same as the video-processing GetAuto, but for camera-control properties. It likewise
        /// relies on camera being non-null.
        /// </summary>
        private void GetAuto(CameraControlProperty prop, out CameraControlFlags Flag)
        {
            Flag = camera.CameraControlGetAuto(prop);
        }
        #endregion

        #region Video Control event handle

        /// <summary>
        /// 手動亮度調整，拖曳式控制棒
        /// </summary>
        private void trackBarBrightness_Scroll(object sender, System.EventArgs e)
        {
            // Scroll fires when the user moves the slider, not when the Set helpers assign Value,
            // so this path does not recurse.
            SetBrightness(trackBarBrightness.Value);
        }

        /// <summary>
        /// 手動對比度調整，拖曳式控制棒
        /// </summary>
        private void trackBarContrast_Scroll(object sender, System.EventArgs e)
        {
            SetContrast(trackBarContrast.Value);
        }

        /// <summary>
        /// 手動伽瑪調整，拖曳式控制棒
        /// </summary>
        private void trackBarGamma_Scroll(object sender, System.EventArgs e)
        {
            SetGamma(trackBarGamma.Value);
        }

        /// <summary>
        /// 手動飽和度調整，拖曳式控制棒
        /// </summary>
        private void trackBarSaturation_Scroll(object sender, System.EventArgs e)
        {
            SetSaturation(trackBarSaturation.Value);
        }

        /// <summary>
        /// 手動色調調整，拖曳式控制棒
        /// </summary>
        private void trackBarHue_Scroll(object sender, System.EventArgs e)
        {
            SetHue(trackBarHue.Value);
        }

        /// <summary>
        /// 手動銳度調整，拖曳式控制棒
        /// </summary>
        private void trackBarSharpness_Scroll(object sender, System.EventArgs e)
        {
            SetSharpness(trackBarSharpness.Value);
        }
        
        /// <summary>
        /// 手動白平衡調整，拖曳式控制棒
        /// </summary>
        private void trackBarWhitebalance_Scroll(object sender, System.EventArgs e)
        {
            SetWhitebalance(trackBarWhitebalance.Value);
        }

        private void trackBarBacklight_Scroll(object sender, System.EventArgs e)
        {
            SetBacklight(trackBarBacklight.Value);
        }

        private void trackBarGain_Scroll(object sender, System.EventArgs e)
        {
            SetGain(trackBarGain.Value);
        }

        /// <summary>
        /// Checking the box disables the slider and requests Auto. Unchecking it re-enables the
        /// slider and requests Manual with the slider's value. The handler also runs when
        /// InitializeUI changes Checked, and then SetBrightnessAuto's enabled test decides whether
        /// the camera is written.
        /// </summary>
        private void checkBoxBrightness_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxBrightness.Checked == true)
            {
                trackBarBrightness.Enabled = false;
                SetBrightnessAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarBrightness.Enabled = true;
                SetBrightnessAuto(VideoProcAmpFlags.Manual);
            }
        }

        /// <summary>
        /// Each remaining video-processing check box mirrors the brightness handler for its own
        /// row.
        /// </summary>
        private void checkBoxContrast_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxContrast.Checked == true)
            {
                trackBarContrast.Enabled = false;
                SetContrastAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarContrast.Enabled = true;
                SetContrastAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxGamma_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxGamma.Checked == true)
            {
                trackBarGamma.Enabled = false;
                SetGammaAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarGamma.Enabled = true;
                SetGammaAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxSaturation_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxSaturation.Checked == true)
            {
                trackBarSaturation.Enabled = false;
                SetSaturationAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarSaturation.Enabled = true;
                SetSaturationAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxHue_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxHue.Checked == true)
            {
                trackBarHue.Enabled = false;
                SetHueAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarHue.Enabled = true;
                SetHueAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxSharpness_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxSharpness.Checked == true)
            {
                trackBarSharpness.Enabled = false;
                SetSharpnessAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarSharpness.Enabled = true;
                SetSharpnessAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxWhitebalance_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxWhitebalance.Checked == true)
            {
                trackBarWhitebalance.Enabled = false;
                SetWhitebalanceAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarWhitebalance.Enabled = true;
                SetWhitebalanceAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxBacklight_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxBacklight.Checked == true)
            {
                trackBarBacklight.Enabled = false;
                SetBacklightAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarBacklight.Enabled = true;
                SetBacklightAuto(VideoProcAmpFlags.Manual);
            }
        }

        private void checkBoxGain_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxGain.Checked == true)
            {
                trackBarGain.Enabled = false;
                SetGainAuto(VideoProcAmpFlags.Auto);
            }
            else
            {
                trackBarGain.Enabled = true;
                SetGainAuto(VideoProcAmpFlags.Manual);
            }
        }

        /// <summary>
        /// Resets every video-processing row to its stored default, then re-sends Auto for each
        /// checked row, so the last write for those properties carries the Auto flag. It runs for
        /// all rows, including disabled ones, whose default of 0 fits their 0..0 slider. The button
        /// is enabled only after InitializeUI finds a camera.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            SetBrightness(BrightnessDefault);
            if (checkBoxBrightness.Checked == true)
            {
                SetBrightnessAuto(VideoProcAmpFlags.Auto);
            }

            SetContrast(ContrastDefault);
            if (checkBoxContrast.Checked == true)
            {
                SetContrastAuto(VideoProcAmpFlags.Auto);
            }

            SetGamma(GammaDefault);
            if (checkBoxGamma.Checked == true)
            {
                SetGammaAuto(VideoProcAmpFlags.Auto);
            }

            SetSaturation(SaturationDefault);
            if (checkBoxSaturation.Checked == true)
            {
                SetSaturationAuto(VideoProcAmpFlags.Auto);
            }

            SetHue(HueDefault);
            if (checkBoxHue.Checked == true)
            {
                SetHueAuto(VideoProcAmpFlags.Auto);
            }

            SetSharpness(SharpnessDefault);
            if (checkBoxSharpness.Checked == true)
            {
                SetSharpnessAuto(VideoProcAmpFlags.Auto);
            }

            SetWhitebalance(WhitebalanceDefault);
            if (checkBoxWhitebalance.Checked == true)
            {
                SetWhitebalanceAuto(VideoProcAmpFlags.Auto);
            }

            SetBacklight(BacklightDefault);
            if (checkBoxBacklight.Checked == true)
            {
                SetBacklightAuto(VideoProcAmpFlags.Auto);
            }

            SetGain(GainDefault);
            if (checkBoxGain.Checked == true)
            {
                SetGainAuto(VideoProcAmpFlags.Auto);
            }

            // This raises SelectedIndexChanged only if the index differs from the current
            // selection, so the power-line mode is written to the camera only when the default
            // differs from what is shown.
            comboBoxPowerline.SelectedIndex = PowerlineDefault;
        }
        #endregion

        #region Camera Control event handle
        private void comboBoxPowerline_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Turns the combo index back into the camera's mode number by adding one.
            SetPowerline(comboBoxPowerline.SelectedIndex + 1);
        }

        private void trackBarRoll_Scroll(object sender, System.EventArgs e)
        {
            SetRoll(trackBarRoll.Value);
        }

        private void trackBarTilt_Scroll(object sender, System.EventArgs e)
        {
            SetTilt(trackBarTilt.Value);
        }

        private void trackBarPan_Scroll(object sender, System.EventArgs e)
        {
            SetPan(trackBarPan.Value);
        }

        private void trackBarIris_Scroll(object sender, System.EventArgs e)
        {
            SetIris(trackBarIris.Value);
        }

        private void trackBarExposure_Scroll(object sender, System.EventArgs e)
        {
            // Each scroll step calls SetExposure once. For ZIGGI cameras that includes its sleeps
            // on every step.
            SetExposure(trackBarExposure.Value);
        }

        private void trackBarFocus_Scroll(object sender, System.EventArgs e)
        {
            SetFocus(trackBarFocus.Value);
        }

        private void trackBarZoom_Scroll(object sender, System.EventArgs e)
        {
            SetZoom(trackBarZoom.Value);
        }

        /// <summary>
        /// The camera-control check boxes follow the video-processing ones but use
        /// CameraControlFlags.
        /// </summary>
        private void checkBoxRoll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxRoll.Checked == true)
            {
                trackBarRoll.Enabled = false;
                SetRollAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarRoll.Enabled = true;
                SetRollAuto(CameraControlFlags.Manual);
            }
        }

        private void checkBoxTilt_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxTilt.Checked == true)
            {
                trackBarTilt.Enabled = false;
                SetTiltAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarTilt.Enabled = true;
                SetTiltAuto(CameraControlFlags.Manual);
            }
        }

        private void checkBoxPan_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxPan.Checked == true)
            {
                trackBarPan.Enabled = false;
                SetPanAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarPan.Enabled = true;
                SetPanAuto(CameraControlFlags.Manual);
            }
        }

        private void checkBoxIris_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxIris.Checked == true)
            {
                trackBarIris.Enabled = false;
                SetIrisAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarIris.Enabled = true;
                SetIrisAuto(CameraControlFlags.Manual);
            }
        }

        /// <summary>
        /// For ZIGGI and ZIGGI HD the check state goes straight to camera.AutoExposure; only OTHERS
        /// cameras go through SetExposureAuto. InitializeUI enables this box only for OTHERS, so
        /// the ZIGGI branch runs only when code changes Checked, such as the reset in InitializeUI,
        /// and it needs a non-null camera then. For P2V only the slider's enabled state changes.
        /// </summary>
        private void checkBoxExposure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (curDevice == DORMETRO_DOCCAM.ZIGGI || curDevice == DORMETRO_DOCCAM.ZIGGI_HD)
                camera.AutoExposure(checkBoxExposure.Checked);

            if (checkBoxExposure.Checked == true)
            {
                trackBarExposure.Enabled = false;
                if (curDevice == DORMETRO_DOCCAM.OTHERS)
                    SetExposureAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarExposure.Enabled = true;
                if (curDevice == DORMETRO_DOCCAM.OTHERS)
                    SetExposureAuto(CameraControlFlags.Manual);
            }
        }

        private void checkBoxFocus_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxFocus.Checked == true)
            {
                trackBarFocus.Enabled = false;
                SetFocusAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarFocus.Enabled = true;
                SetFocusAuto(CameraControlFlags.Manual);
            }
        }

        private void checkBoxZoom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxZoom.Checked == true)
            {
                trackBarZoom.Enabled = false;
                SetZoomAuto(CameraControlFlags.Auto);
            }
            else
            {
                trackBarZoom.Enabled = true;
                SetZoomAuto(CameraControlFlags.Manual);
            }
        }

        /// <summary>
        /// Replays the camera-control defaults and re-sends Auto for checked rows. For P2V and
        /// ZIGGI cameras, SetExposure uses their own route with the fixed default (0 for P2V, 6 for
        /// ZIGGI). SetExposureAuto does nothing for them, because their auto box stays disabled.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            SetRoll(RollDefault);
            if (checkBoxRoll.Checked == true)
            {
                SetRollAuto(CameraControlFlags.Auto);
            }

            SetTilt(TiltDefault);
            if (checkBoxTilt.Checked == true)
            {
                SetTiltAuto(CameraControlFlags.Auto);
            }

            SetPan(PanDefault);
            if (checkBoxPan.Checked == true)
            {
                SetPanAuto(CameraControlFlags.Auto);
            }

            SetIris(IrisDefault);
            if (checkBoxIris.Checked == true)
            {
                SetIrisAuto(CameraControlFlags.Auto);
            }

            SetExposure(ExposureDefault);
            if (checkBoxExposure.Checked == true)
            {
                SetExposureAuto(CameraControlFlags.Auto);
            }

            SetFocus(FocusDefault);
            if (checkBoxFocus.Checked == true)
            {
                SetFocusAuto(CameraControlFlags.Auto);
            }

            SetZoom(ZoomDefault);
            if (checkBoxZoom.Checked == true)
            {
                SetZoomAuto(CameraControlFlags.Auto);
            }
        }
        #endregion

        /// <summary>
        /// Checking the box shows the preview window and starts the camera graph. Unchecking it
        /// hides the window and stops the graph. Both branches skip the graph call when no camera
        /// is open.
        /// </summary>
        private void checkBoxPreview_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxPreview.Checked == true)
            {
                cameraForm.Show();
                if (camera != null)
                {
                    camera.startGraph();
                }
            }
            else if (checkBoxPreview.Checked == false)
            {
                cameraForm.Hide();
                if (camera != null)
                {
                    camera.stopGraph();
                }
            }
        }
        
        /// <summary>
        /// Runs on every selection change, including those made by ScanDevice. The old graph is
        /// stopped before InitCamera disposes and replaces the camera. InitializeUI then refreshes
        /// all rows for the new camera, and if Preview is checked the new graph is started.
        /// deviceChange is raised last, once the new camera is ready.
        /// </summary>
        private void comboBoxDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (camera != null)
            {
                camera.stopGraph();
            }
            InitCamera(comboBoxDevice.SelectedIndex);
            InitializeUI();
            // Preview is restarted only if it was on, so a stopped preview stays stopped across
            // device changes.
            if (checkBoxPreview.Checked)
            {
                cameraForm.Show();
                if (camera != null)
                {
                    camera.startGraph();
                }
            }


            // DynamicInvoke receives the index boxed as an object and throws if the delegate does
            // not take a single compatible parameter.
            if (deviceChange != null)
                deviceChange.DynamicInvoke(comboBoxDevice.SelectedIndex);
        }

        /// <summary>
        /// Turns a close of the preview window into an unchecked Preview box, whose handler hides
        /// the window and stops the graph.
        /// </summary>
        private void cameraForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            checkBoxPreview.Checked = false;
        }

        #region USB Reference
        /// <summary>
        /// Registers the window handle with the USB port once the handle exists, so the port can
        /// receive the messages that WndProc passes on. The base is called first, so HandleCreated
        /// is raised as usual.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            usb.RegisterHandle(Handle);
        }

        /// <summary>
        /// m is passed by reference to both the USB port and the base, and the port sees each
        /// message before normal processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //let our device know about all messages for potential device change
            usb.ParseMessages(ref m);

            base.WndProc(ref m);
        }

        /// <summary>
        /// Any reported arrival reruns ScanDevice, which rebuilds the list and reopens a camera at
        /// deviceNum, or at 0 if that index no longer exists.
        /// </summary>
        private void usb_OnDeviceArrived(object sender, EventArgs e)
        {

            Console.WriteLine("Found a Device");
            ScanDevice();
        }

        /// <summary>
        /// A removal does the same. If no video device remains, the camera is released and every
        /// row disabled.
        /// </summary>
        private void usb_OnDeviceRemoved(object sender, EventArgs e)
        {

            Console.WriteLine("Device was removed");
            ScanDevice();
        }
        #endregion

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// Designer layout and event wiring for every slider, check box, button and combo box, so
        /// renaming a handler means updating this method. The slider ranges set here are
        /// placeholders that InitializeUI replaces. The power-line combo's two items are what the
        /// index-to-mode conversion and the 1..Count check depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxDevice = new ComboBox();
            this.checkBoxPreview = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.comboBoxPowerline = new ComboBox();
            this.label18 = new Label();
            this.checkBoxGain = new CheckBox();
            this.textBoxGain = new TextBox();
            this.trackBarGain = new TrackBar();
            this.label9 = new Label();
            this.checkBoxBacklight = new CheckBox();
            this.textBoxBacklight = new TextBox();
            this.trackBarBacklight = new TrackBar();
            this.label8 = new Label();
            this.checkBoxWhitebalance = new CheckBox();
            this.checkBoxSharpness = new CheckBox();
            this.checkBoxHue = new CheckBox();
            this.checkBoxSaturation = new CheckBox();
            this.checkBoxGamma = new CheckBox();
            this.checkBoxContrast = new CheckBox();
            this.checkBoxBrightness = new CheckBox();
            this.labelAuto = new Label();
            this.textBoxWhitebalance = new TextBox();
            this.trackBarWhitebalance = new TrackBar();
            this.label7 = new Label();
            this.textBoxSharpness = new TextBox();
            this.textBoxHue = new TextBox();
            this.textBoxSaturation = new TextBox();
            this.textBoxGamma = new TextBox();
            this.textBoxContrast = new TextBox();
            this.textBoxBrightness = new TextBox();
            this.button1 = new Button();
            this.trackBarSharpness = new TrackBar();
            this.label6 = new Label();
            this.trackBarHue = new TrackBar();
            this.label5 = new Label();
            this.trackBarSaturation = new TrackBar();
            this.label4 = new Label();
            this.trackBarGamma = new TrackBar();
            this.label3 = new Label();
            this.trackBarContrast = new TrackBar();
            this.label2 = new Label();
            this.trackBarBrightness = new TrackBar();
            this.label1 = new Label();
            this.tabPage2 = new TabPage();
            this.button2 = new Button();
            this.checkBoxRoll = new CheckBox();
            this.checkBoxTilt = new CheckBox();
            this.checkBoxPan = new CheckBox();
            this.checkBoxIris = new CheckBox();
            this.checkBoxExposure = new CheckBox();
            this.checkBoxFocus = new CheckBox();
            this.checkBoxZoom = new CheckBox();
            this.label10 = new Label();
            this.textBoxRoll = new TextBox();
            this.trackBarRoll = new TrackBar();
            this.label11 = new Label();
            this.textBoxTilt = new TextBox();
            this.textBoxPan = new TextBox();
            this.textBoxIris = new TextBox();
            this.textBoxExposure = new TextBox();
            this.textBoxFocus = new TextBox();
            this.textBoxZoom = new TextBox();
            this.trackBarTilt = new TrackBar();
            this.label12 = new Label();
            this.trackBarPan = new TrackBar();
            this.label13 = new Label();
            this.trackBarIris = new TrackBar();
            this.label14 = new Label();
            this.trackBarExposure = new TrackBar();
            this.label15 = new Label();
            this.trackBarFocus = new TrackBar();
            this.label16 = new Label();
            this.trackBarZoom = new TrackBar();
            this.label17 = new Label();
            this.labelDevice = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBacklight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWhitebalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTilt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarIris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.FormattingEnabled = true;
            this.comboBoxDevice.Location = new Point(94, 16);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new Size(207, 20);
            this.comboBoxDevice.TabIndex = 0;
            this.comboBoxDevice.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // checkBoxPreview
            // 
            this.checkBoxPreview.AutoSize = true;
            this.checkBoxPreview.Location = new Point(320, 18);
            this.checkBoxPreview.Name = "checkBoxPreview";
            this.checkBoxPreview.Size = new Size(61, 16);
            this.checkBoxPreview.TabIndex = 23;
            this.checkBoxPreview.Text = "Preview";
            this.checkBoxPreview.UseVisualStyleBackColor = true;
            this.checkBoxPreview.CheckedChanged += new EventHandler(this.checkBoxPreview_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(5, 46);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(376, 460);
            this.tabControl1.TabIndex = 24;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.comboBoxPowerline);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.checkBoxGain);
            this.tabPage1.Controls.Add(this.textBoxGain);
            this.tabPage1.Controls.Add(this.trackBarGain);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.checkBoxBacklight);
            this.tabPage1.Controls.Add(this.textBoxBacklight);
            this.tabPage1.Controls.Add(this.trackBarBacklight);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.checkBoxWhitebalance);
            this.tabPage1.Controls.Add(this.checkBoxSharpness);
            this.tabPage1.Controls.Add(this.checkBoxHue);
            this.tabPage1.Controls.Add(this.checkBoxSaturation);
            this.tabPage1.Controls.Add(this.checkBoxGamma);
            this.tabPage1.Controls.Add(this.checkBoxContrast);
            this.tabPage1.Controls.Add(this.checkBoxBrightness);
            this.tabPage1.Controls.Add(this.labelAuto);
            this.tabPage1.Controls.Add(this.textBoxWhitebalance);
            this.tabPage1.Controls.Add(this.trackBarWhitebalance);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.textBoxSharpness);
            this.tabPage1.Controls.Add(this.textBoxHue);
            this.tabPage1.Controls.Add(this.textBoxSaturation);
            this.tabPage1.Controls.Add(this.textBoxGamma);
            this.tabPage1.Controls.Add(this.textBoxContrast);
            this.tabPage1.Controls.Add(this.textBoxBrightness);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.trackBarSharpness);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.trackBarHue);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.trackBarSaturation);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.trackBarGamma);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.trackBarContrast);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.trackBarBrightness);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(368, 434);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Video Control";
            // 
            // comboBoxPowerline
            // 
            this.comboBoxPowerline.FormattingEnabled = true;
            this.comboBoxPowerline.Items.AddRange(new object[] {
            "50 Hz",
            "60 Hz"});
            this.comboBoxPowerline.Location = new Point(85, 343);
            this.comboBoxPowerline.Name = "comboBoxPowerline";
            this.comboBoxPowerline.Size = new Size(58, 20);
            this.comboBoxPowerline.TabIndex = 62;
            this.comboBoxPowerline.SelectedIndexChanged += new EventHandler(this.comboBoxPowerline_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(4, 343);
            this.label18.Name = "label18";
            this.label18.Size = new Size(53, 12);
            this.label18.TabIndex = 61;
            this.label18.Text = "電源頻率";
            // 
            // checkBoxGain
            // 
            this.checkBoxGain.AutoSize = true;
            this.checkBoxGain.Location = new Point(320, 313);
            this.checkBoxGain.Name = "checkBoxGain";
            this.checkBoxGain.Size = new Size(15, 14);
            this.checkBoxGain.TabIndex = 60;
            this.checkBoxGain.UseVisualStyleBackColor = true;
            this.checkBoxGain.CheckedChanged += new EventHandler(this.checkBoxGain_CheckedChanged);
            // 
            // textBoxGain
            // 
            this.textBoxGain.Location = new Point(261, 310);
            this.textBoxGain.Name = "textBoxGain";
            this.textBoxGain.Size = new Size(41, 22);
            this.textBoxGain.TabIndex = 59;
            // 
            // trackBarGain
            // 
            this.trackBarGain.Location = new Point(78, 310);
            this.trackBarGain.Maximum = 15;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new Size(176, 45);
            this.trackBarGain.TabIndex = 58;
            this.trackBarGain.TickStyle = TickStyle.None;
            this.trackBarGain.Scroll += new EventHandler(this.trackBarGain_Scroll);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(4, 310);
            this.label9.Name = "label9";
            this.label9.Size = new Size(29, 12);
            this.label9.TabIndex = 57;
            this.label9.Text = "增益";
            // 
            // checkBoxBacklight
            // 
            this.checkBoxBacklight.AutoSize = true;
            this.checkBoxBacklight.Location = new Point(320, 279);
            this.checkBoxBacklight.Name = "checkBoxBacklight";
            this.checkBoxBacklight.Size = new Size(15, 14);
            this.checkBoxBacklight.TabIndex = 56;
            this.checkBoxBacklight.UseVisualStyleBackColor = true;
            this.checkBoxBacklight.CheckedChanged += new EventHandler(this.checkBoxBacklight_CheckedChanged);
            // 
            // textBoxBacklight
            // 
            this.textBoxBacklight.Location = new Point(261, 276);
            this.textBoxBacklight.Name = "textBoxBacklight";
            this.textBoxBacklight.Size = new Size(41, 22);
            this.textBoxBacklight.TabIndex = 55;
            // 
            // trackBarBacklight
            // 
            this.trackBarBacklight.Location = new Point(78, 276);
            this.trackBarBacklight.Maximum = 15;
            this.trackBarBacklight.Name = "trackBarBacklight";
            this.trackBarBacklight.Size = new Size(176, 45);
            this.trackBarBacklight.TabIndex = 54;
            this.trackBarBacklight.TickStyle = TickStyle.None;
            this.trackBarBacklight.Scroll += new EventHandler(this.trackBarBacklight_Scroll);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(4, 276);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 53;
            this.label8.Text = "背光度";
            // 
            // checkBoxWhitebalance
            // 
            this.checkBoxWhitebalance.AutoSize = true;
            this.checkBoxWhitebalance.Location = new Point(320, 243);
            this.checkBoxWhitebalance.Name = "checkBoxWhitebalance";
            this.checkBoxWhitebalance.Size = new Size(15, 14);
            this.checkBoxWhitebalance.TabIndex = 52;
            this.checkBoxWhitebalance.UseVisualStyleBackColor = true;
            this.checkBoxWhitebalance.CheckedChanged += new EventHandler(this.checkBoxWhitebalance_CheckedChanged);
            // 
            // checkBoxSharpness
            // 
            this.checkBoxSharpness.AutoSize = true;
            this.checkBoxSharpness.Location = new Point(320, 206);
            this.checkBoxSharpness.Name = "checkBoxSharpness";
            this.checkBoxSharpness.Size = new Size(15, 14);
            this.checkBoxSharpness.TabIndex = 51;
            this.checkBoxSharpness.UseVisualStyleBackColor = true;
            this.checkBoxSharpness.CheckedChanged += new EventHandler(this.checkBoxSharpness_CheckedChanged);
            // 
            // checkBoxHue
            // 
            this.checkBoxHue.AutoSize = true;
            this.checkBoxHue.Location = new Point(320, 172);
            this.checkBoxHue.Name = "checkBoxHue";
            this.checkBoxHue.Size = new Size(15, 14);
            this.checkBoxHue.TabIndex = 50;
            this.checkBoxHue.UseVisualStyleBackColor = true;
            this.checkBoxHue.CheckedChanged += new EventHandler(this.checkBoxHue_CheckedChanged);
            // 
            // checkBoxSaturation
            // 
            this.checkBoxSaturation.AutoSize = true;
            this.checkBoxSaturation.Location = new Point(320, 140);
            this.checkBoxSaturation.Name = "checkBoxSaturation";
            this.checkBoxSaturation.Size = new Size(15, 14);
            this.checkBoxSaturation.TabIndex = 49;
            this.checkBoxSaturation.UseVisualStyleBackColor = true;
            this.checkBoxSaturation.CheckedChanged += new EventHandler(this.checkBoxSaturation_CheckedChanged);
            // 
            // checkBoxGamma
            // 
            this.checkBoxGamma.AutoSize = true;
            this.checkBoxGamma.Location = new Point(320, 106);
            this.checkBoxGamma.Name = "checkBoxGamma";
            this.checkBoxGamma.Size = new Size(15, 14);
            this.checkBoxGamma.TabIndex = 48;
            this.checkBoxGamma.UseVisualStyleBackColor = true;
            this.checkBoxGamma.CheckedChanged += new EventHandler(this.checkBoxGamma_CheckedChanged);
            // 
            // checkBoxContrast
            // 
            this.checkBoxContrast.AutoSize = true;
            this.checkBoxContrast.Location = new Point(320, 73);
            this.checkBoxContrast.Name = "checkBoxContrast";
            this.checkBoxContrast.Size = new Size(15, 14);
            this.checkBoxContrast.TabIndex = 47;
            this.checkBoxContrast.UseVisualStyleBackColor = true;
            this.checkBoxContrast.CheckedChanged += new EventHandler(this.checkBoxContrast_CheckedChanged);
            // 
            // checkBoxBrightness
            // 
            this.checkBoxBrightness.AutoSize = true;
            this.checkBoxBrightness.Location = new Point(320, 42);
            this.checkBoxBrightness.Name = "checkBoxBrightness";
            this.checkBoxBrightness.Size = new Size(15, 14);
            this.checkBoxBrightness.TabIndex = 46;
            this.checkBoxBrightness.UseVisualStyleBackColor = true;
            this.checkBoxBrightness.CheckedChanged += new EventHandler(this.checkBoxBrightness_CheckedChanged);
            // 
            // labelAuto
            // 
            this.labelAuto.AutoSize = true;
            this.labelAuto.Location = new Point(318, 13);
            this.labelAuto.Name = "labelAuto";
            this.labelAuto.Size = new Size(29, 12);
            this.labelAuto.TabIndex = 45;
            this.labelAuto.Text = "自動";
            // 
            // textBoxWhitebalance
            // 
            this.textBoxWhitebalance.Location = new Point(261, 240);
            this.textBoxWhitebalance.Name = "textBoxWhitebalance";
            this.textBoxWhitebalance.Size = new Size(41, 22);
            this.textBoxWhitebalance.TabIndex = 44;
            // 
            // trackBarWhitebalance
            // 
            this.trackBarWhitebalance.Location = new Point(78, 240);
            this.trackBarWhitebalance.Maximum = 15;
            this.trackBarWhitebalance.Name = "trackBarWhitebalance";
            this.trackBarWhitebalance.Size = new Size(176, 45);
            this.trackBarWhitebalance.TabIndex = 43;
            this.trackBarWhitebalance.TickStyle = TickStyle.None;
            this.trackBarWhitebalance.Scroll += new EventHandler(this.trackBarWhitebalance_Scroll);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(4, 240);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 42;
            this.label7.Text = "白平衡";
            // 
            // textBoxSharpness
            // 
            this.textBoxSharpness.Location = new Point(261, 203);
            this.textBoxSharpness.Name = "textBoxSharpness";
            this.textBoxSharpness.Size = new Size(41, 22);
            this.textBoxSharpness.TabIndex = 41;
            // 
            // textBoxHue
            // 
            this.textBoxHue.Location = new Point(261, 169);
            this.textBoxHue.Name = "textBoxHue";
            this.textBoxHue.Size = new Size(41, 22);
            this.textBoxHue.TabIndex = 40;
            // 
            // textBoxSaturation
            // 
            this.textBoxSaturation.Location = new Point(261, 137);
            this.textBoxSaturation.Name = "textBoxSaturation";
            this.textBoxSaturation.Size = new Size(41, 22);
            this.textBoxSaturation.TabIndex = 39;
            // 
            // textBoxGamma
            // 
            this.textBoxGamma.Location = new Point(261, 103);
            this.textBoxGamma.Name = "textBoxGamma";
            this.textBoxGamma.Size = new Size(41, 22);
            this.textBoxGamma.TabIndex = 38;
            // 
            // textBoxContrast
            // 
            this.textBoxContrast.Location = new Point(261, 70);
            this.textBoxContrast.Name = "textBoxContrast";
            this.textBoxContrast.Size = new Size(41, 22);
            this.textBoxContrast.TabIndex = 37;
            // 
            // textBoxBrightness
            // 
            this.textBoxBrightness.Location = new Point(261, 37);
            this.textBoxBrightness.Name = "textBoxBrightness";
            this.textBoxBrightness.Size = new Size(41, 22);
            this.textBoxBrightness.TabIndex = 36;
            // 
            // button1
            // 
            this.button1.Location = new Point(121, 390);
            this.button1.Name = "button1";
            this.button1.Size = new Size(108, 20);
            this.button1.TabIndex = 35;
            this.button1.Text = "返回預設設定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // trackBarSharpness
            // 
            this.trackBarSharpness.Location = new Point(78, 203);
            this.trackBarSharpness.Maximum = 15;
            this.trackBarSharpness.Name = "trackBarSharpness";
            this.trackBarSharpness.Size = new Size(176, 45);
            this.trackBarSharpness.TabIndex = 34;
            this.trackBarSharpness.TickStyle = TickStyle.None;
            this.trackBarSharpness.Scroll += new EventHandler(this.trackBarSharpness_Scroll);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(4, 203);
            this.label6.Name = "label6";
            this.label6.Size = new Size(29, 12);
            this.label6.TabIndex = 33;
            this.label6.Text = "銳度";
            // 
            // trackBarHue
            // 
            this.trackBarHue.Location = new Point(78, 169);
            this.trackBarHue.Maximum = 180;
            this.trackBarHue.Minimum = -180;
            this.trackBarHue.Name = "trackBarHue";
            this.trackBarHue.Size = new Size(176, 45);
            this.trackBarHue.TabIndex = 32;
            this.trackBarHue.TickStyle = TickStyle.None;
            this.trackBarHue.Scroll += new EventHandler(this.trackBarHue_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(4, 169);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 12);
            this.label5.TabIndex = 31;
            this.label5.Text = "色調";
            // 
            // trackBarSaturation
            // 
            this.trackBarSaturation.Location = new Point(78, 137);
            this.trackBarSaturation.Maximum = 31;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.Size = new Size(176, 45);
            this.trackBarSaturation.TabIndex = 30;
            this.trackBarSaturation.TickStyle = TickStyle.None;
            this.trackBarSaturation.Scroll += new EventHandler(this.trackBarSaturation_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(4, 137);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "色彩飽和度";
            // 
            // trackBarGamma
            // 
            this.trackBarGamma.Location = new Point(78, 103);
            this.trackBarGamma.Maximum = 127;
            this.trackBarGamma.Name = "trackBarGamma";
            this.trackBarGamma.Size = new Size(176, 45);
            this.trackBarGamma.TabIndex = 28;
            this.trackBarGamma.TickStyle = TickStyle.None;
            this.trackBarGamma.Scroll += new EventHandler(this.trackBarGamma_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(4, 103);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "伽瑪";
            // 
            // trackBarContrast
            // 
            this.trackBarContrast.Location = new Point(78, 70);
            this.trackBarContrast.Maximum = 31;
            this.trackBarContrast.Name = "trackBarContrast";
            this.trackBarContrast.Size = new Size(176, 45);
            this.trackBarContrast.TabIndex = 26;
            this.trackBarContrast.TickStyle = TickStyle.None;
            this.trackBarContrast.Scroll += new EventHandler(this.trackBarContrast_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(4, 70);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "對比度";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Location = new Point(78, 37);
            this.trackBarBrightness.Maximum = 255;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new Size(176, 45);
            this.trackBarBrightness.TabIndex = 24;
            this.trackBarBrightness.TickStyle = TickStyle.None;
            this.trackBarBrightness.Scroll += new EventHandler(this.trackBarBrightness_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "亮度";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = SystemColors.Control;
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.checkBoxRoll);
            this.tabPage2.Controls.Add(this.checkBoxTilt);
            this.tabPage2.Controls.Add(this.checkBoxPan);
            this.tabPage2.Controls.Add(this.checkBoxIris);
            this.tabPage2.Controls.Add(this.checkBoxExposure);
            this.tabPage2.Controls.Add(this.checkBoxFocus);
            this.tabPage2.Controls.Add(this.checkBoxZoom);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.textBoxRoll);
            this.tabPage2.Controls.Add(this.trackBarRoll);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.textBoxTilt);
            this.tabPage2.Controls.Add(this.textBoxPan);
            this.tabPage2.Controls.Add(this.textBoxIris);
            this.tabPage2.Controls.Add(this.textBoxExposure);
            this.tabPage2.Controls.Add(this.textBoxFocus);
            this.tabPage2.Controls.Add(this.textBoxZoom);
            this.tabPage2.Controls.Add(this.trackBarTilt);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.trackBarPan);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.trackBarIris);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.trackBarExposure);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.trackBarFocus);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.trackBarZoom);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(368, 434);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Camera Control";
            // 
            // button2
            // 
            this.button2.Location = new Point(126, 379);
            this.button2.Name = "button2";
            this.button2.Size = new Size(108, 20);
            this.button2.TabIndex = 82;
            this.button2.Text = "返回預設設定";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // checkBoxRoll
            // 
            this.checkBoxRoll.AutoSize = true;
            this.checkBoxRoll.Location = new Point(320, 293);
            this.checkBoxRoll.Name = "checkBoxRoll";
            this.checkBoxRoll.Size = new Size(15, 14);
            this.checkBoxRoll.TabIndex = 81;
            this.checkBoxRoll.UseVisualStyleBackColor = true;
            this.checkBoxRoll.CheckedChanged += new EventHandler(this.checkBoxRoll_CheckedChanged);
            // 
            // checkBoxTilt
            // 
            this.checkBoxTilt.AutoSize = true;
            this.checkBoxTilt.Location = new Point(320, 251);
            this.checkBoxTilt.Name = "checkBoxTilt";
            this.checkBoxTilt.Size = new Size(15, 14);
            this.checkBoxTilt.TabIndex = 80;
            this.checkBoxTilt.UseVisualStyleBackColor = true;
            this.checkBoxTilt.CheckedChanged += new EventHandler(this.checkBoxTilt_CheckedChanged);
            // 
            // checkBoxPan
            // 
            this.checkBoxPan.AutoSize = true;
            this.checkBoxPan.Location = new Point(320, 210);
            this.checkBoxPan.Name = "checkBoxPan";
            this.checkBoxPan.Size = new Size(15, 14);
            this.checkBoxPan.TabIndex = 79;
            this.checkBoxPan.UseVisualStyleBackColor = true;
            this.checkBoxPan.CheckedChanged += new EventHandler(this.checkBoxPan_CheckedChanged);
            // 
            // checkBoxIris
            // 
            this.checkBoxIris.AutoSize = true;
            this.checkBoxIris.Location = new Point(320, 169);
            this.checkBoxIris.Name = "checkBoxIris";
            this.checkBoxIris.Size = new Size(15, 14);
            this.checkBoxIris.TabIndex = 78;
            this.checkBoxIris.UseVisualStyleBackColor = true;
            this.checkBoxIris.CheckedChanged += new EventHandler(this.checkBoxIris_CheckedChanged);
            // 
            // checkBoxExposure
            // 
            this.checkBoxExposure.AutoSize = true;
            this.checkBoxExposure.Location = new Point(320, 125);
            this.checkBoxExposure.Name = "checkBoxExposure";
            this.checkBoxExposure.Size = new Size(15, 14);
            this.checkBoxExposure.TabIndex = 77;
            this.checkBoxExposure.UseVisualStyleBackColor = true;
            this.checkBoxExposure.CheckedChanged += new EventHandler(this.checkBoxExposure_CheckedChanged);
            // 
            // checkBoxFocus
            // 
            this.checkBoxFocus.AutoSize = true;
            this.checkBoxFocus.Location = new Point(320, 83);
            this.checkBoxFocus.Name = "checkBoxFocus";
            this.checkBoxFocus.Size = new Size(15, 14);
            this.checkBoxFocus.TabIndex = 76;
            this.checkBoxFocus.UseVisualStyleBackColor = true;
            this.checkBoxFocus.CheckedChanged += new EventHandler(this.checkBoxFocus_CheckedChanged);
            // 
            // checkBoxZoom
            // 
            this.checkBoxZoom.AutoSize = true;
            this.checkBoxZoom.Location = new Point(320, 42);
            this.checkBoxZoom.Name = "checkBoxZoom";
            this.checkBoxZoom.Size = new Size(15, 14);
            this.checkBoxZoom.TabIndex = 75;
            this.checkBoxZoom.UseVisualStyleBackColor = true;
            this.checkBoxZoom.CheckedChanged += new EventHandler(this.checkBoxZoom_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(318, 13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(29, 12);
            this.label10.TabIndex = 74;
            this.label10.Text = "自動";
            // 
            // textBoxRoll
            // 
            this.textBoxRoll.Location = new Point(261, 290);
            this.textBoxRoll.Name = "textBoxRoll";
            this.textBoxRoll.Size = new Size(41, 22);
            this.textBoxRoll.TabIndex = 73;
            // 
            // trackBarRoll
            // 
            this.trackBarRoll.Location = new Point(78, 290);
            this.trackBarRoll.Maximum = 15;
            this.trackBarRoll.Name = "trackBarRoll";
            this.trackBarRoll.Size = new Size(176, 45);
            this.trackBarRoll.TabIndex = 72;
            this.trackBarRoll.TickStyle = TickStyle.None;
            this.trackBarRoll.Scroll += new EventHandler(this.trackBarRoll_Scroll);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(4, 290);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 71;
            this.label11.Text = "捲動速度";
            // 
            // textBoxTilt
            // 
            this.textBoxTilt.Location = new Point(261, 248);
            this.textBoxTilt.Name = "textBoxTilt";
            this.textBoxTilt.Size = new Size(41, 22);
            this.textBoxTilt.TabIndex = 70;
            // 
            // textBoxPan
            // 
            this.textBoxPan.Location = new Point(261, 207);
            this.textBoxPan.Name = "textBoxPan";
            this.textBoxPan.Size = new Size(41, 22);
            this.textBoxPan.TabIndex = 69;
            // 
            // textBoxIris
            // 
            this.textBoxIris.Location = new Point(261, 166);
            this.textBoxIris.Name = "textBoxIris";
            this.textBoxIris.Size = new Size(41, 22);
            this.textBoxIris.TabIndex = 68;
            // 
            // textBoxExposure
            // 
            this.textBoxExposure.Location = new Point(261, 122);
            this.textBoxExposure.Name = "textBoxExposure";
            this.textBoxExposure.Size = new Size(41, 22);
            this.textBoxExposure.TabIndex = 67;
            // 
            // textBoxFocus
            // 
            this.textBoxFocus.Location = new Point(261, 80);
            this.textBoxFocus.Name = "textBoxFocus";
            this.textBoxFocus.Size = new Size(41, 22);
            this.textBoxFocus.TabIndex = 66;
            // 
            // textBoxZoom
            // 
            this.textBoxZoom.Location = new Point(261, 37);
            this.textBoxZoom.Name = "textBoxZoom";
            this.textBoxZoom.Size = new Size(41, 22);
            this.textBoxZoom.TabIndex = 65;
            // 
            // trackBarTilt
            // 
            this.trackBarTilt.Location = new Point(78, 248);
            this.trackBarTilt.Maximum = 15;
            this.trackBarTilt.Minimum = -15;
            this.trackBarTilt.Name = "trackBarTilt";
            this.trackBarTilt.Size = new Size(176, 45);
            this.trackBarTilt.TabIndex = 64;
            this.trackBarTilt.TickStyle = TickStyle.None;
            this.trackBarTilt.Scroll += new EventHandler(this.trackBarTilt_Scroll);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(4, 248);
            this.label12.Name = "label12";
            this.label12.Size = new Size(29, 12);
            this.label12.TabIndex = 63;
            this.label12.Text = "傾斜";
            // 
            // trackBarPan
            // 
            this.trackBarPan.Location = new Point(78, 207);
            this.trackBarPan.Maximum = 180;
            this.trackBarPan.Minimum = -180;
            this.trackBarPan.Name = "trackBarPan";
            this.trackBarPan.Size = new Size(176, 45);
            this.trackBarPan.TabIndex = 62;
            this.trackBarPan.TickStyle = TickStyle.None;
            this.trackBarPan.Scroll += new EventHandler(this.trackBarPan_Scroll);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(4, 207);
            this.label13.Name = "label13";
            this.label13.Size = new Size(77, 12);
            this.label13.TabIndex = 61;
            this.label13.Text = "取景位置調整";
            // 
            // trackBarIris
            // 
            this.trackBarIris.Location = new Point(78, 166);
            this.trackBarIris.Maximum = 31;
            this.trackBarIris.Name = "trackBarIris";
            this.trackBarIris.Size = new Size(176, 45);
            this.trackBarIris.TabIndex = 60;
            this.trackBarIris.TickStyle = TickStyle.None;
            this.trackBarIris.Scroll += new EventHandler(this.trackBarIris_Scroll);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(4, 166);
            this.label14.Name = "label14";
            this.label14.Size = new Size(29, 12);
            this.label14.TabIndex = 59;
            this.label14.Text = "光圈";
            // 
            // trackBarExposure
            // 
            this.trackBarExposure.Location = new Point(78, 122);
            this.trackBarExposure.Maximum = 15;
            this.trackBarExposure.Minimum = -15;
            this.trackBarExposure.Name = "trackBarExposure";
            this.trackBarExposure.Size = new Size(176, 45);
            this.trackBarExposure.TabIndex = 58;
            this.trackBarExposure.TickStyle = TickStyle.None;
            this.trackBarExposure.Scroll += new EventHandler(this.trackBarExposure_Scroll);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(4, 122);
            this.label15.Name = "label15";
            this.label15.Size = new Size(41, 12);
            this.label15.TabIndex = 57;
            this.label15.Text = "曝光度";
            // 
            // trackBarFocus
            // 
            this.trackBarFocus.Location = new Point(78, 80);
            this.trackBarFocus.Maximum = 31;
            this.trackBarFocus.Name = "trackBarFocus";
            this.trackBarFocus.Size = new Size(176, 45);
            this.trackBarFocus.TabIndex = 56;
            this.trackBarFocus.TickStyle = TickStyle.None;
            this.trackBarFocus.Scroll += new EventHandler(this.trackBarFocus_Scroll);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(4, 80);
            this.label16.Name = "label16";
            this.label16.Size = new Size(29, 12);
            this.label16.TabIndex = 55;
            this.label16.Text = "焦距";
            // 
            // trackBarZoom
            // 
            this.trackBarZoom.Location = new Point(78, 37);
            this.trackBarZoom.Maximum = 255;
            this.trackBarZoom.Name = "trackBarZoom";
            this.trackBarZoom.Size = new Size(176, 45);
            this.trackBarZoom.TabIndex = 54;
            this.trackBarZoom.TickStyle = TickStyle.None;
            this.trackBarZoom.Scroll += new EventHandler(this.trackBarZoom_Scroll);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(4, 37);
            this.label17.Name = "label17";
            this.label17.Size = new Size(29, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "縮放";
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new Point(11, 21);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new Size(77, 12);
            this.labelDevice.TabIndex = 25;
            this.labelDevice.Text = "選擇視訊裝置";
            // 
            // CameraControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(393, 510);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.checkBoxPreview);
            this.Controls.Add(this.comboBoxDevice);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CameraControl";
            this.Text = "影像調整";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBacklight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWhitebalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSharpness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTilt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarIris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

	}// class CameraControl
} //namespace
