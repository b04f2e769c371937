/*
 * Shows a live camera picture in a borderless full-screen form and lets callers zoom, pan, flip
 * and reconfigure it. The constructor sizes a centred picture box to the screen and wires a USB
 * HID port. StartCamera then scans the DirectShow video inputs, builds a camera object for the
 * chosen device index and starts its graph. Zoom and pan are kept as two rectangles in picture-box
 * pixels, a visible frame inside an enlarged zoomedImage, and SetPosition scales the frame's
 * corner into camera pixels. A device change from the camera control window, or removal of the
 * matched USB device, disposes the current camera before any rescan.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DirectShowLib;
using System.Drawing.Imaging;
using System.ComponentModel;
using UsbLibrary;


namespace iwb
{
    /// <summary>
    /// To Use CameraForm
    /// Set the picture size if you need.
    /// USAGE: 
    ///      CameraForm.StartCamera: if return true, camera ready
    ///      CameraForm.GetImage: retrieve a frame from camera
    ///      CameraForm.StopCamera: stop previewing
    /// </summary>
    public class CameraForm : Form
    {
        /// <summary>
        /// Null until ScanDevice finds a device, and null again after a removal, a device change or
        /// an empty scan; every public method checks it before use.
        /// </summary>
        private Camera camera;
        private UsbHidPort usb;
        /// <summary>
        /// Index into the DirectShow video input list; -1 means none has been chosen, and
        /// ScanDevice then picks the first device.
        /// </summary>
        protected int deviceNum = -1;
        /// <summary>
        /// ProductId values for the USB port; ScanDevice copies entry 0, 1 or 2 when the device
        /// path holds pid_0204, pid_0205 or pid_0206.
        /// </summary>
        private int[] DevicePID;
        private DORMETRO_DOCCAM curDevice;
        private string[] devicePath;
        /// <summary>
        /// Buffer from the last camera.Snapshot call, backing the bitmap built in GetImage; it is
        /// freed at the next GetImage call or in Dispose.
        /// </summary>
        private IntPtr m_ip = IntPtr.Zero;
        public CameraControl cc = null;
        /// <summary>
        /// Visible window inside zoomedImage, in picture-box pixels; its size is set once in the
        /// constructor, while its position moves with zoom and panning.
        /// </summary>
        private Rectangle frame = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Picture-box size multiplied by the current zoom ratio; panning keeps frame inside it.
        /// </summary>
        private Rectangle zoomedImage = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Pointer position at the last pan step, so each ViewPosition call moves by the change
        /// since the previous call.
        /// </summary>
        private Point startPoint = new Point(0, 0);
        private int curZoomRatio = 1;
        private PictureBox pictureBox1 = new PictureBox();
        public delegate void changeDevice(int deviceNum);
        /// <summary>
        /// Starts as ChangeDevice, and selectChangeDevice adds or removes further handlers.
        /// ShowCameraControl hands the current value to the control, and delegates are immutable,
        /// so handlers added afterwards are not part of that copy.
        /// </summary>
        private changeDevice deviceChangeHandlers;
        /// <summary>
        /// Called after a device change with the device kind, all resolutions and the current one;
        /// its target must take those three arguments or DynamicInvoke throws.
        /// </summary>
        public Delegate dialogChange;
        /// <summary>
        /// True only between a ViewStart at a zoom other than 1 and the next ViewEnd; ViewPosition
        /// does nothing otherwise.
        /// </summary>
        private bool viewStart = false;

        /// <summary>
        /// The accessors lock the instance, so handlers can be added or removed from several
        /// threads.
        /// </summary>
        public event changeDevice selectChangeDevice
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { deviceChangeHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { deviceChangeHandlers -= value; }
        }

        public CameraForm()
        {
            this.InitializeComponent();

            DevicePID = new int[3];
            DevicePID[0] = 516;
            DevicePID[1] = 517;
            DevicePID[2] = 518;

            /* Set Picture Size as big as possible */
            int screenW, screenH;
            int gap;
            int gap2;
            screenW = Screen.PrimaryScreen.Bounds.Width;
            screenH = Screen.PrimaryScreen.Bounds.Height;
            // Fits a 4:3 box to the screen and centres it. On 1920x1080 the box is 1440x1080 with
            // gap (1920-1440)/2 = 240. On 1080x1920 it is 1080x810 with gap2 (1920-810)/2 = 555.
            if (screenW > screenH)
            {
                // wide camera image
                gap = (screenW - screenH * 4 / 3) / 2;
                pictureBox1.Location = new Point(gap, 0);
                pictureBox1.Size = new System.Drawing.Size(screenH * 4 / 3, screenH);
                pictureBox1.ClientSize = new Size(screenH * 4 / 3, screenH);
            }
            else
            {
                // tall camera image
                gap2 = (screenH - screenW * 3 / 4) / 2;

                pictureBox1.Location = new Point(0, gap2);
                pictureBox1.Size = new System.Drawing.Size(screenW, screenW * 3 / 4);
                pictureBox1.ClientSize = new Size(screenW, screenW * 3 / 4);
            }

            // Picture or Camera
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;               

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            // Replaces the design size set in InitializeComponent with the full primary screen.
            ClientSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            DoubleBuffered = true; // important change for camera flicker issue
            Controls.Add(pictureBox1);

            // The port is given only the vendor id here; ScanDevice later sets ProductId for the
            // matched model, and usb_OnSpecifiedDeviceRemoved then stops the camera.
            usb = new UsbHidPort();
            usb.OnSpecifiedDeviceArrived += new EventHandler(usb_OnSpecifiedDeviceArrived);
            usb.OnDeviceArrived += new EventHandler(usb_OnDeviceArrived);
            usb.OnSpecifiedDeviceRemoved += new EventHandler(usb_OnSpecifiedDeviceRemoved);
            usb.OnDeviceRemoved += new EventHandler(usb_OnDeviceRemoved);
            usb.OnDataRecieved += new DataRecievedEventHandler(usb_OnDataRecieved);
            usb.OnDataSend += new EventHandler(usb_OnDataSend);
            usb.VendorId = 0x1778;

            deviceChangeHandlers = new changeDevice(ChangeDevice);

            // Before any zoom, frame and zoomedImage both equal the picture box, which is the same
            // state SetZoomRatio(1) produces.
            frame.X = 0;
            frame.Y = 0;
            frame.Width = pictureBox1.Size.Width;
            frame.Height = pictureBox1.Size.Height;

            zoomedImage.X = 0;
            zoomedImage.Y = 0;
            zoomedImage.Width = pictureBox1.Size.Width;
            zoomedImage.Height = pictureBox1.Size.Height;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (camera != null)
                    camera.Dispose();
                if (usb != null)
                    usb.Dispose();
                if (cc != null)
                    cc.Dispose();

                // Frees the buffer left by the last GetImage call.
                if (m_ip != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(m_ip);
                    m_ip = IntPtr.Zero;
                }

            }
            base.Dispose(disposing);
        }

        public DORMETRO_DOCCAM CurDevice
        {
            get { return curDevice; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CameraForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(817, 558);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "CameraForm";
            ShowInTaskbar = false;
            ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Start camera, including connect to camera and start capturing
        /// </summary>
        /// <returns>True if succeeded. False if failed.</returns>
        public bool StartCamera()
        {
            // Scans only when no camera exists, so a second call restarts the same camera. Returns
            // false when the scan finds no usable device or startGraph fails.
            if (camera == null)
            {
                ScanDevice();
            }
            return camera != null && camera.startGraph();
        }

        /// <summary>
        /// Stop the camera.
        /// </summary>
        public void StopCamera()
        {
            if (camera != null)
                camera.stopGraph();
        }

        /// <summary>
        /// Get a real-time photo from camera.
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImage()
        {
            // Frees the previous snapshot buffer first, so only one is held at a time.
            if (m_ip != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(m_ip);
                m_ip = IntPtr.Zero;
            }
            if (camera != null)
            {
                m_ip = camera.Snapshot();
                // Copies the snapshot buffer as 24-bit pixels, using the camera's width, height and
                // stride, so the bitmap outlives the buffer that the next call frees.
                Bitmap newBitmap;
                using (Bitmap snapshot = new Bitmap(camera.Width, camera.Height, camera.Stride, PixelFormat.Format24bppRgb, m_ip))
                    newBitmap = snapshot.Clone(new Rectangle(0, 0, snapshot.Width, snapshot.Height), PixelFormat.Format24bppRgb);
                // Rotate180FlipX is the same as a vertical flip, which reverses the row order.
                newBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                return newBitmap;
            }
            return new Bitmap(1, 1);
        }

        public void ShowPropertyPage(IntPtr Handle)
        {
            if (camera != null)
                camera.DisplayPropertyPage(Handle);
        }
        public void ShowCameraSetting(IntPtr Handle)
        {
            if (camera != null)
                camera.DisplayPinPropertyPage(Handle);
        }
        public void ChangeResolution(int width, int height)
        {
            if (camera != null)
            {
                int screenW, screenH;
                int gap, width2, gap2, height2;
                screenW = Screen.PrimaryScreen.Bounds.Width;
                screenH = Screen.PrimaryScreen.Bounds.Height;
                // width2 is the box width at full screen height and height2 the box height at full
                // screen width, both in the camera's aspect ratio. On a 1920x1080 screen, 640x480
                // gives width2 1440 and a wide box with gap 240. 1280x720 gives width2 1920, so
                // screenW - width2 is 0 and the else branch uses height2 1080 with gap2 0.
                width2 = screenH * width / height;
                height2 = screenW * height / width;
                if ((screenW > screenH) && ((screenW - width2) > 0))
                {
                    // wide camera image
                    gap = (screenW - width2) / 2;
                    pictureBox1.Location = new Point(gap, 0);
                    pictureBox1.Size = new Size(width2, screenH);
                    pictureBox1.ClientSize = new Size(width2, screenH);
                }
                else
                {
                    // tall camera image
                    gap2 = (screenH - height2) / 2;

                    pictureBox1.Location = new Point(0, gap2);
                    pictureBox1.Size = new Size(screenW, height2);
                    pictureBox1.ClientSize = new Size(screenW, height2);
                }
                camera.ChangeResolution(width, height);
            }
        }
        public System.Drawing.Size GetCurrentResolution()
        {
            if (camera != null)
            {
                return new Size(camera.Width, camera.Height);
            }
            return new Size(0, 0);
        }
        public System.Drawing.Size[] GetAllResolution()
        {
            if (camera != null)
            {
                return camera.GetAllResolution();
            }
            return new Size[0];
        }
        public bool DeviceReady()
        {
            return camera != null && camera.DeviceReady;
        }
        public void FlipX()
        {
            if (camera != null)
                camera.FlipX();
        }
        public void FlipY()
        {
            if (camera != null)
                camera.FlipY();
        }
        public void SetPosition(int x, int y)
        {
            int posx = 0, posy = 0;
            if (camera != null)
            {
                // Scales a point in zoomedImage to camera pixels. With a 1440x1080 box at zoom 2
                // (zoomedImage 2880x2160) and a 640x480 camera, the point (720, 540) becomes (160,
                // 120).
                posx = x * camera.Width / zoomedImage.Width;
                posy = y * camera.Height / zoomedImage.Height;
                camera.SetPosition(posx, posy);
            }
        }
        public void SetZoomRatio(int z)
        {
            if (camera != null)
                camera.SetZoomRatio(z);
            // The ratio is stored even without a camera, so later panning still uses it.
            curZoomRatio = z;
            zoomedImage.Width = pictureBox1.Size.Width * curZoomRatio;
            zoomedImage.Height = pictureBox1.Size.Height * curZoomRatio;
            frame.Width = pictureBox1.Size.Width;
            frame.Height = pictureBox1.Size.Height;
            // Centres frame in the enlarged image. At zoom 2 on a 1440x1080 box, frame moves to
            // (720, 540); at zoom 1 it returns to (0, 0).
            frame.X = (zoomedImage.Width - pictureBox1.Size.Width) / 2;
            frame.Y = (zoomedImage.Height - pictureBox1.Size.Height) / 2;
            SetPosition(frame.X, frame.Y);
        }
        public void ChangeExposure(int index)
        {
            if (camera != null)
                camera.ChangeExposure(index);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The window handle exists only from this point, so the USB port is registered here
            // and not in the constructor.
            usb.RegisterHandle(Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Every window message passes through the USB port first, so it can raise its arrival
            // and removal events, and then goes on to normal handling.
            usb.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Rebuilds devicePath from the current DirectShow video inputs and creates the camera
        /// subclass that fits devicePath[deviceNum].
        /// </summary>
        private void ScanDevice()
        {
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

            // With no inputs, any camera is disposed and the selection reset, so the next scan
            // starts again from device 0.
            if (devices.Length == 0)
            {
                if (camera != null)
                {
                    camera.Dispose();
                    camera = null;
                }
                deviceNum = -1;
                curDevice = DORMETRO_DOCCAM.NONE;
                return;
            }
            devicePath = new string[devices.Length];
            for (int i = 0; i < devices.Length; i++)
            {
                devicePath[i] = devices[i].DevicePath;
            }
            
            if (deviceNum == -1 || deviceNum >= devicePath.Length)
            {
                deviceNum = 0;
            }

            // Paths holding vid_1778, the same vendor value the USB port uses, are matched by
            // product. Such a path with none of the three product strings leaves camera null, so
            // StartCamera returns false.
            if (devicePath[deviceNum].IndexOf("vid_1778") > 0)
            {
                if (devicePath[deviceNum].IndexOf("pid_0204") > 0)
                {
                    usb.ProductId = DevicePID[0];
                    camera = new P2V(deviceNum, pictureBox1);
                    curDevice = DORMETRO_DOCCAM.P2V;
                }
                else if (devicePath[deviceNum].IndexOf("pid_0205") > 0)
                {
                    usb.ProductId = DevicePID[1];
                    camera = new Ziggi(deviceNum, pictureBox1);
                    curDevice = DORMETRO_DOCCAM.ZIGGI;
                }
                else if (devicePath[deviceNum].IndexOf("pid_0206") > 0)
                {
                    usb.ProductId = DevicePID[2];
                    camera = new ZiggiHD(deviceNum, pictureBox1);
                    curDevice = DORMETRO_DOCCAM.ZIGGI_HD;
                }
            }
            else
            {
                // Any other video input gets the generic camera type and no ProductId.
                camera = new Others(deviceNum, pictureBox1);
                curDevice = DORMETRO_DOCCAM.OTHERS;
            }
        }
        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
        }

        private void usb_OnDeviceArrived(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops and drops the camera when the matched USB device is removed. deviceNum is kept, so
        /// the next StartCamera rescans the same index.
        /// </summary>
        private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            if (camera != null)
            {
                camera.stopGraph();
                camera.Dispose();
                camera = null;
                curDevice = DORMETRO_DOCCAM.NONE;
            }
        }

        private void usb_OnDeviceRemoved(object sender, EventArgs e)
        {
        }

        private void usb_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            string tmpDebugStr = "CameraForm Data: ";
            foreach (byte b in args.data)
            {
                if (b.ToString().Length == 1)
                {
                    tmpDebugStr += "00";
                }
                if (b.ToString().Length == 2)
                {
                    tmpDebugStr += "0";
                }
                tmpDebugStr += b.ToString() + " ";
            }
        }

        private void usb_OnDataSend(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Each call creates a new control window for the current device index; its deviceChange
        /// delegate sends a selection back to ChangeDevice.
        /// </summary>
        public void ShowCameraControl()
        {
            if (camera != null)
            {
                cc = new CameraControl(deviceNum);
                cc.TopMost = true;
                cc.deviceChange = deviceChangeHandlers;
                cc.Show();
            }
        }
        /// <summary>
        /// Tears down the current camera before rescanning, because ScanDevice assigns a new camera
        /// without disposing the old one. It then starts the new graph and reports the device kind
        /// and resolutions through dialogChange.
        /// </summary>
        private void ChangeDevice(int deviceNum)
        {
            this.deviceNum = deviceNum;
            if (camera != null)
            {
                camera.stopGraph();
                camera.Dispose();
                camera = null;
            }
            ScanDevice();
            if (camera != null)
            {
                camera.startGraph();
                if (dialogChange != null)
                {
                    dialogChange.DynamicInvoke(curDevice, GetAllResolution(), GetCurrentResolution());
                }
            }
        }

        public void StartFocus()
        {
            if (camera != null)
                camera.StartFocus();
        }

        /// <summary>
        /// Arms panning only while zoomed, because at ratio 1 frame already fills zoomedImage and
        /// has nowhere to move.
        /// </summary>
        public void ViewStart(int x, int y)
        {
            if (curZoomRatio != 1)
            {
                viewStart = true;
                startPoint.X = x;
                startPoint.Y = y;
            }
        }

        public void ViewEnd()
        {
            viewStart = false;
            startPoint.X = startPoint.Y = 0;
        }

        /// <summary>
        /// dragOnVideo reverses the direction. When dragging the picture, frame moves opposite to
        /// the pointer so the image follows it; otherwise frame follows the pointer.
        /// </summary>
        public void ViewPosition(int x, int y, bool dragOnVideo)
        {
            if (viewStart)
            {
                // X axis
                if (dragOnVideo)
                {
                    frame.X += startPoint.X - x;
                }
                else
                {
                    frame.X += x - startPoint.X;
                }
                // Clamps frame inside zoomedImage: with zoomedImage 2880 wide and frame 1440 wide,
                // X stays between 0 and 1440.
                if (frame.X < 0)
                {
                    frame.X = 0;
                }
                if (frame.X + frame.Width > zoomedImage.Width)
                {
                    frame.X = zoomedImage.Width - frame.Width;
                }

                // Y axis
                if (dragOnVideo)
                {
                    frame.Y += startPoint.Y - y;
                }
                else
                {
                    frame.Y += y - startPoint.Y;
                }
                if (frame.Y < 0)
                {
                    frame.Y = 0;
                }
                if (frame.Y + frame.Height > zoomedImage.Height)
                {
                    frame.Y = zoomedImage.Height - frame.Height;
                }

                // The new point becomes the base for the next step, so movement adds up in small
                // increments.
                startPoint.X = x;
                startPoint.Y = y;
                SetPosition(frame.X, frame.Y);
            }
        }
    }
}
