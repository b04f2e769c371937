/*
 * Finds a matching USB video capture device by its device path and builds a DirectShow graph. The
 * graph runs the device's frames through a Smart Tee, a flip DMO and a sample grabber into a video
 * window hosted by a given control. The constructor scans for the device and builds the graph,
 * startGraph runs it, and ChangeResolution tears the graph down and rebuilds it, which leaves it
 * stopped. Snapshot and the grabber's BufferCB share m_WantOne, m_ipBuffer and m_PictureReady to
 * pass one frame from the streaming thread to the caller. FlipX, FlipY, SetPosition and
 * SetZoomRatio work through the DMO parameter interface that SetDMOParams stores. A nearly
 * invisible form window receives USB HID messages, so fixed commands can be sent to the device
 * through the UsbHidPort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices.ComTypes; // for IBindCtx
using UsbLibrary;

using DirectShowLib;
using DirectShowLib.DMO;


namespace iwb
{
	// Summary description for Camera.
	internal class Camera : System.Windows.Forms.Form, DirectShowLib.ISampleGrabberCB, IDisposable
	{
#region Member variables

        // video size constants
        protected const int VIDEOWIDTH = 640;
        /// <summary>
        /// Width, height and bit depth passed to Init by the constructor. 24 bits matches the RGB24
        /// type the sample grabber asks for, so a 640-pixel row is 640 × 3 = 1920 bytes.
        /// </summary>
        protected const int VIDEOHEIGHT = 480;
        protected const int VIDEOBITSPERPIXEL = 24;

        /// <summary>
        /// Contains all the COM interfaces for FilterGraph2
        /// </summary>
        protected IFilterGraph2 m_FilterGraph = null;

        /// <summary>
        /// Optional interface to manage capture mode (Capture/Preview), usually not implemented on webcam devices
        /// </summary>
        protected IAMVideoControl m_VidControl = null;

        /// <summary>
        /// The Pin to get still images from if the webcam supports that
        /// </summary>
        protected IPin m_pinStill = null;

        /// <summary>
        /// Event handler to use to detect if the still image operation succeeded
        /// </summary>
        protected ManualResetEvent m_PictureReady;

        /// <summary>
        /// Flag to determine if we want still or preview images from the webcam
        /// </summary>	
        protected bool m_WantOne = false;

        /// <summary>
        /// Saves the size of the Video
        /// </summary>
        protected int m_videoWidth;

        /// <summary>
        /// Saves the size of the Video
        /// </summary>
        protected int m_videoHeight;

        /// <summary>
        /// Saves the stride of the Video
        /// </summary>
        protected int m_stride;

        /// <summary>
		/// Capture filter of the webcam
		/// </summary>
        protected IBaseFilter capFilter;
		/// <summary>
		/// Capture-category output pin of the capture filter, found in SetupGraph. GetAllResolution
		/// and DisplayPinPropertyPage read it, and CloseInterfaces releases it and sets it to null.
		/// </summary>
		protected IPin pOutput; //Video Capture Outout Pin

		/// <summary>
		/// IMediaControl, used to start/stop video stream
		/// </summary>
		protected IMediaControl m_mediaCtrl;
		
		/// <summary>
		/// Determines if a Ready Camera has been found
		/// </summary>
        protected bool m_deviceReady;

        /// <summary>
        /// Saves the selected Device, you can set it from outside
        /// </summary>
        protected DsDevice m_curDevice;

        /// <summary>
        /// Control that hosts the video window
        /// </summary>
        protected Control m_control;

        /// <summary>
        /// DMO Interface for IMediaParams
        /// </summary>
        protected DirectShowLib.DMO.IMediaParams m_param = null;

        /// <summary>
        /// USB HID port of the camera
        /// </summary>
        protected UsbLibrary.UsbHidPort usb = null;

        /// <summary>
        /// Selected camera device number
        /// </summary>
        protected int deviceNum;

		#endregion
		#region API

        /// <summary>
        /// Copies raw bytes with no bounds check. BufferCB uses it to copy a frame into m_ipBuffer,
        /// so the destination must hold at least the length passed.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
		private static extern void CopyMemory(IntPtr Destination, IntPtr Source, [MarshalAs(UnmanagedType.U4)] int Length);

		/// <summary>
		/// Shows the modal OLE property sheet for one object with the given page class IDs. Callers
		/// check the returned HRESULT with DsError.
		/// </summary>
		[DllImport("oleaut32.dll", CharSet=CharSet.Unicode, ExactSpelling=true)]
		public static extern int OleCreatePropertyFrame(
			IntPtr hwndOwner,			// parent owner window
			int x,				// horizontal position of dialog box
			int y,				// vertical position of dialog box
            [MarshalAs(UnmanagedType.LPWStr)] String lpszCaption,
			Int32 cObjects,		// Number of objects (just 1)
			[MarshalAs(UnmanagedType.Interface)] ref Object ppUnk,		// pointer to the objects (filter)
			Int32 cPages,		// number of property pages
			IntPtr lpPageClsID,		// pointer to property page class id
			int lcid,		// locale ID for property page
			int dwReserved,		// reserved
			IntPtr lpvReserved 	// reserved
			);

        /// <summary>
        /// Frame buffer filled by BufferCB. Snapshot allocates a new CoTaskMem block here on every
        /// call and returns it; Snapshot frees it only when waiting for the frame fails.
        /// </summary>
        protected IntPtr m_ipBuffer = IntPtr.Zero;
		#endregion
		// Constructor
        public Camera(int iDeviceNum, Control hControl)
        {
            // The control's handle becomes the owner of the video window in ConfigVideoWindow, and
            // the control is kept so ChangeResolution can rebuild into the same control.
            m_control = hControl;
            // A zero-size, almost fully transparent form still gets a window handle.
            // OnHandleCreated registers that handle with the USB port, so WndProc can pass device
            // notifications to it.
            this.ClientSize = new System.Drawing.Size(0, 0);
            Opacity = 0.01;
            usb = new UsbHidPort();
            // The handlers are attached before ScanDevice sets the product id and asks the port to
            // look for the device.
            usb.OnSpecifiedDeviceArrived += new EventHandler(usb_OnSpecifiedDeviceArrived);
            usb.OnDeviceArrived += new EventHandler(usb_OnDeviceArrived);
            usb.OnSpecifiedDeviceRemoved += new EventHandler(usb_OnSpecifiedDeviceRemoved);
            usb.OnDeviceRemoved += new EventHandler(usb_OnDeviceRemoved);
            usb.OnDataRecieved += new DataRecievedEventHandler(usb_OnDataRecieved);
            usb.OnDataSend += new EventHandler(usb_OnDataSend);
            // Only the vendor id is fixed here. ScanDevice picks ProductId from the matched device
            // path before calling CheckDevicePresent.
            usb.VendorId = 0x1778;
            deviceNum = iDeviceNum;
            // Init runs ScanDevice, so the product id and m_curDevice are set before any graph is
            // built.
            Init(VIDEOWIDTH, VIDEOHEIGHT, VIDEOBITSPERPIXEL, m_control);

        }


        /// <summary>
        /// init setting
        /// </summary>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <param name="iBPP"></param>
        /// <param name="hControl"></param>
        protected void Init(int iWidth, int iHeight, short iBPP, Control hControl)
        {
            // ScanDevice sets m_deviceReady and m_curDevice. When no matching device is found, no
            // graph is built and m_PictureReady stays null, so Snapshot and startGraph have
            // nothing to work with.
            ScanDevice();
            if (m_deviceReady == true)
            {
                // Make a new filter graph
                try
                {
                    SetupGraph(m_curDevice, iWidth, iHeight, iBPP, m_control);
                    // The snapshot event is created only after the graph has been built without
                    // error.
                    m_PictureReady = new ManualResetEvent(false);
                }
                catch
                {
                    // On failure, the partly built graph, the DMO parameter interface and the USB
                    // port are released before the exception is passed on to the caller of the
                    // constructor.
                    Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// To Scan available device
        /// </summary>
        protected virtual void ScanDevice()
        {
            DsDevice[] devs;
            int i;
            
            // Lists every DirectShow video input device. Each entry's DevicePath is the string
            // searched for vendor and product ids below.
            devs = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

            // With no devices the flag is cleared and the loop below does nothing.
            if (devs.Length == 0)
                m_deviceReady = false;

            // The first device whose path contains the vendor string and one of three product
            // strings wins. IndexOf > 0 rather than >= 0 means a match at the very first character
            // is not counted.
            for (i = 0; i < devs.Length; i++)
            {
                // Check if Device is IWB Video Device
                if (devs[i].DevicePath.IndexOf("vid_1778") > 0)
                {
                    // Focus
                    if (devs[i].DevicePath.IndexOf("pid_0204") > 0)
                        usb.ProductId = 0x0204;
                    // Device
                    if (devs[i].DevicePath.IndexOf("pid_0205") > 0)
                        usb.ProductId = 0x0205;
                    // Sentis
                    if (devs[i].DevicePath.IndexOf("pid_0206") > 0)
                        usb.ProductId = 0x0206;
                    // This repeats the three product tests, so only devices that also set a
                    // ProductId above are accepted.
                    if (devs[i].DevicePath.IndexOf("pid_0204") > 0 || devs[i].DevicePath.IndexOf("pid_0205") > 0 || devs[i].DevicePath.IndexOf("pid_0206") > 0)
                    {
                        // Asks the USB port to look for a device with the vendor and product id
                        // now set. This is how usb.SpecifiedDevice becomes available to StartFocus
                        // and usb_sendData.
                        usb.CheckDevicePresent();

                        m_deviceReady = true;
                        m_curDevice = devs[i];
                        // Returning stops the scan at the first match. When nothing matches,
                        // m_deviceReady keeps its prior value, which is false for a new object.
                        return;                        
                    }
                }                
            }
        }

        /// <summary>
        /// Called by your App to clean up
        /// </summary>
        public void Dispose()
        {
            // Stops and releases the graph and its interfaces first, then the snapshot event, the
            // DMO parameter interface and the USB port.
            CloseInterfaces();

            if (m_PictureReady != null)
                m_PictureReady.Close();

            if (m_param != null)
            {
                Marshal.ReleaseComObject(m_param);
                m_param = null;
            }

            if (usb != null)
                usb.Dispose();            
        }

        /// <summary>
        /// Destructor, calls dispose
        /// </summary>
        ~Camera()
        {
            // The finalizer runs the same release steps as Dispose.
            Dispose();   
        }


        /// <summary>
        /// Clean up the graph
        /// </summary>
        public void CleanupGraph()
        {
            // Releases only the snapshot event and the DMO parameter interface. The graph itself
            // is released by CloseInterfaces, and ChangeResolution calls both before rebuilding.
            if (m_PictureReady != null)
                m_PictureReady.Close();

            if (m_param != null)
            {
                Marshal.ReleaseComObject(m_param);
                m_param = null;
            }
        }

        /// <summary>
        /// Interface so that an external exe can grab a single picture
        /// </summary>
        /// <returns></returns>
        /// Note this gets called repeatedly at times
        public System.IntPtr Snapshot()
        {
            // Reset comes before arming, so a signal left from an earlier frame cannot end the
            // wait at once.
            m_PictureReady.Reset();
            // The buffer size is |stride| × height. At 640×480 with 24 bits that is 1920 × 480 =
            // 921,600 bytes, the amount BufferCB copies for one RGB24 frame.
            m_ipBuffer = Marshal.AllocCoTaskMem(Math.Abs(m_stride) * m_videoHeight);

            try
            {
                // Setting the flag arms BufferCB, which copies the next frame reaching the sample
                // grabber and clears the flag again.
                m_WantOne = true;

                // Show the Still Pin
                if (m_VidControl != null)
                {
                    // On the Smart Tee path m_VidControl is null, so no trigger is sent and the
                    // next streamed frame is taken. The graph therefore has to be running, or the
                    // wait below runs out.
                    int hr = m_VidControl.SetMode(m_pinStill, VideoControlFlags.Trigger);
                    DsError.ThrowExceptionForHR(hr);
                }
				
                // Waits up to 9000 ms for BufferCB to signal that the frame has been copied.
                if (!m_PictureReady.WaitOne(9000, false))
                    throw new Exception("Timeout waiting to get picture");
            }
            catch
            {				
                // On a timeout or a failed trigger, BufferCB is disarmed, the buffer is freed and
                // the field zeroed before the exception is rethrown. The caller therefore never
                // receives a pointer on failure, and a late frame is not copied to it.
                m_WantOne = false;
                Marshal.FreeCoTaskMem(m_ipBuffer);
                m_ipBuffer = IntPtr.Zero;
                throw;
            }
            // On success the caller receives the CoTaskMem block, read with the sizes from Width,
            // Height and Stride.
            return m_ipBuffer;
        }


        /// <summary>
        /// Return the width of the video
        /// </summary>
        /// <returns>Width of the video</returns>
        public int Width
		{
			get
			{
				// Set by SaveSizeInfo from the negotiated media type. It stays zero until a graph
				// has been built.
				return m_videoWidth;
			}
		}

        /// <summary>
        /// Return the height of the video
        /// </summary>
        /// <returns>Height of the video</returns>
        public int Height
		{
			get
			{
				// Taken from the same header as the width. Its sign is kept as the device reports
				// it.
				return m_videoHeight;
			}
		}

        /// <summary>
        /// Return the stride of the video
        /// </summary>
        /// <returns>Stride of the video</returns>
        public int Stride
		{
			get
			{
				// Bytes per row, computed as width × bytes per pixel with no padding added.
				return m_stride;
			}
		}
		

        /// <summary>
		/// Returns if a ready Camera was founde and is available
		/// </summary>
        public bool DeviceReady
		{
			get
			{
				// False until ScanDevice matches a device. It goes back to false when the USB port
				// reports the specified device removed.
				return m_deviceReady;
			}
		}


        /// <summary>
        /// Make the graph and return all the interesting interfaces
        /// </summary>
        /// <param name="dev">Capture device to build graph with</param>
        /// <returns>all needed interfaces for controlling the graph</returns>
        protected void SetupGraph(DsDevice dev, int iWidth, int iHeight, short iBPP, Control hControl)
        {
			// Builds capture filter → Smart Tee → flip DMO → sample grabber → video renderer,
			// applies the requested format to the capture pin, records the negotiated frame size
			// and attaches the video window. Each failing HRESULT throws, and the finally block
			// releases the grabber, pins and renderer held by this method.
			int hr;

			// Get the ISampleGrabber interface
			ISampleGrabber sampGrabber = null;

            // Output pin that feeds the video renderer
			IPin pCameraOutput = null; 

            IPin pRendererinput = null;

			//Video Renderer
			IBaseFilter videoRenderer = null;

			IBaseFilter dmoWrapperFilter = null;

            // Get the IDMOWrapperFilter
            IDMOWrapperFilter wrap = null;

            // Get the WrapperFilter's Input Pin
            IPin pWrapperInput = null;

            // Get the WrapperFilter's Output Pin
            IPin pWrapperOutput = null;

            // Get the sample grabber's Input Pin
            IPin pSampleGrabberInput = null;

            // Make a new filter graph
            m_FilterGraph = new DirectShowLib.FilterGraph() as IFilterGraph2;

			try
			{
                // Add the Video input device to the graph
                hr = m_FilterGraph.AddSourceFilterForMoniker(dev.Mon, null, dev.Name, out capFilter);
                // The capture filter is added under the device's friendly name, and capFilter
                // keeps it for the property and camera-control methods.
                DsError.ThrowExceptionForHR(hr);

                // Find the Still pin
                // Not implemented on Webcams
                if (m_pinStill == null)
                {
                    // m_pinStill is null on the first build and again after CloseInterfaces. Every
                    // build made through Init or ChangeResolution therefore takes this Smart Tee
                    // branch and leaves m_VidControl null.
                    IPin pCapturePin = null;
                    IPin pSmartTeeInput = null;
                    m_VidControl = null;
                    // A new Smart Tee is created for each build and owned by the graph once it has
                    // been added.
                    IBaseFilter pSmartTee = (IBaseFilter)new SmartTee();
                    
                    try
                    {
                        // Add a Smart Tee filter to Graph
                        hr = m_FilterGraph.AddFilter(pSmartTee, "SmartTee");
                        DsError.ThrowExceptionForHR(hr);

                        // Get video capture pin
                        pCapturePin = DsFindPin.ByCategory(capFilter, PinCategory.Capture, 0);
                        // Get video capture output pin
                        pOutput = DirectShowLib.DsFindPin.ByCategory(capFilter, DirectShowLib.PinCategory.Capture, 0);
                        // Get Smart Tee Input pin
                        pSmartTeeInput = DsFindPin.ByDirection(pSmartTee, PinDirection.Input, 0);

                        // Connect may insert intermediate filters if the capture pin and the Smart
                        // Tee input cannot join directly.
                        hr = m_FilterGraph.Connect(pCapturePin, pSmartTeeInput);
                        DsError.ThrowExceptionForHR(hr);


                        // The Smart Tee's pin named Preview becomes m_pinStill, the source for the
                        // DMO, grabber and renderer chain connected further down.
                        m_pinStill = DirectShowLib.DsFindPin.ByName(pSmartTee, "Preview");
						// A sum of zero or less, as with all three values zero, skips the format
						// change and keeps the device's current format.
						if (iHeight + iWidth + iBPP > 0)
						{
							SetConfigParms(pCapturePin, iWidth, iHeight, iBPP);
						}
                    }
                    finally
                    {
                        // Releases this method's own references to the pins and the Smart Tee. The
                        // graph keeps its own reference to the filter.
                        if (pCapturePin != null)
                            Marshal.ReleaseComObject(pCapturePin);
                        if (pCapturePin != pSmartTeeInput)
                            Marshal.ReleaseComObject(pSmartTeeInput);
                        if (pCapturePin != pSmartTee)
                            Marshal.ReleaseComObject(pSmartTee);
                    }
                }
                else
                {
                    // Used only when m_pinStill is already set on entry. The capture filter's
                    // IAMVideoControl, if it has one, then lets Snapshot trigger that pin.
                    m_VidControl = capFilter as IAMVideoControl;
                    pCameraOutput = DsFindPin.ByCategory(capFilter, PinCategory.Capture, 0);
					if (iHeight+iWidth+iBPP > 0)
					{
						SetConfigParms(m_pinStill, iWidth, iHeight, iBPP);
					}
                }

                // Add the DMO Wrapper filter
                dmoWrapperFilter = (IBaseFilter)new DMOWrapperFilter();

                // Get the IDMOWrapperFilter interface
                wrap = (IDMOWrapperFilter)dmoWrapperFilter;

                // Initialize the Wrapper filter with the Flip DMO
                Guid flipDMO = FindGuid("DmoFlip", DMOCategory.VideoEffect);
                // The wrapper is initialised with the CLSID that FindGuid found by name among
                // video-effect DMOs. FindGuid throws if no DMO has that name.
                hr = wrap.Init(flipDMO, DMOCategory.VideoEffect);
                DMOError.ThrowExceptionForHR(hr);

				// Set the DMO parameters
				SetDMOParams(dmoWrapperFilter);
				
				//Add dmo filter to the graph
                hr = m_FilterGraph.AddFilter(dmoWrapperFilter, "DMO Filter");
                // The wrapper is added only after SetDMOParams has set its first parameter.
                DsError.ThrowExceptionForHR(hr);

                // Get the input pin from the wrapper filter
                pWrapperInput = DsFindPin.ByDirection(dmoWrapperFilter, PinDirection.Input, 0);

                // Get the output pin from the wrapper filter
                pWrapperOutput = DsFindPin.ByDirection(dmoWrapperFilter, PinDirection.Output, 0);

				// Create the sample grabber
                sampGrabber = new DirectShowLib.SampleGrabber() as ISampleGrabber;
                // Continuous mode with buffering keeps every frame flowing on to the renderer and
                // through BufferCB, instead of stopping after one sample.
                sampGrabber.SetOneShot(false);
                sampGrabber.SetBufferSamples(true);

                // Limits the grabber input to RGB24 video and registers this object's BufferCB.
                // The connections below therefore have to deliver RGB24 into the grabber.
                ConfigureSampleGrabber(sampGrabber);


                // Get the pin from the sample grabber that we will render frames on
                pSampleGrabberInput = DsFindPin.ByDirection((IBaseFilter)sampGrabber, PinDirection.Input, 0);

                // Get the output pin from the sample grabber
                pCameraOutput = DsFindPin.ByDirection((IBaseFilter)sampGrabber, PinDirection.Output, 0);

				//Renderer
                videoRenderer = new DirectShowLib.VideoRendererDefault() as IBaseFilter;
                // The default video renderer draws the frames, and the filter graph exposes its
                // IVideoWindow to ConfigVideoWindow.
                hr = m_FilterGraph.AddFilter(videoRenderer, "Renderer");
                DsError.ThrowExceptionForHR(hr);

                // Get the input pin from the video renderer
                pRendererinput = DsFindPin.ByDirection(videoRenderer, PinDirection.Input, 0);

                // Add the sample grabber to the graph
                hr = m_FilterGraph.AddFilter((IBaseFilter)sampGrabber, "Ds.NET Grabber");
                DsError.ThrowExceptionForHR(hr);

				//Connect Pins
				if (m_VidControl == null)
				{
					// Connect the Still pin to the input of Wrapper Filter.
					hr = m_FilterGraph.Connect(m_pinStill, pWrapperInput);
					// On the Smart Tee path, frames go Preview pin → DMO → grabber → renderer.
					// Each failed connection throws, and the finally block releases what was
					// obtained.
					DsError.ThrowExceptionForHR(hr);
					// Connect the Wrapper output to the input of samplegrabber
					hr = m_FilterGraph.Connect(pWrapperOutput, pSampleGrabberInput);
					DsError.ThrowExceptionForHR(hr);
					//Connect the samplegrabber output to the video renderer
					hr = m_FilterGraph.Connect(pCameraOutput, pRendererinput);
					DsError.ThrowExceptionForHR(hr);
				}
				else
				{
					//Connect Samplegrabber Output to Renderer
					hr = m_FilterGraph.Connect(pCameraOutput, pRendererinput);
					// This branch makes the same three connections, starting from the renderer
					// end.
					DsError.ThrowExceptionForHR(hr);
					//Connect Still Pin to DMO Pin Input
					hr = m_FilterGraph.Connect(m_pinStill, pWrapperInput);
					DsError.ThrowExceptionForHR(hr);
					//Connect DMO Pin Output to Samplegrabber Input
					hr = m_FilterGraph.Connect(pWrapperOutput, pSampleGrabberInput);
					DsError.ThrowExceptionForHR(hr);
				}

				//call the function SaveSizeInfo that needs param sampGrabber
				SaveSizeInfo(sampGrabber);

                // Set Video Window
                ConfigVideoWindow(hControl);
				
			}
			finally
			{
				// The graph holds its own reference to the sample grabber, so releasing this one
				// does not take the grabber out of the graph.
				if (sampGrabber != null)
				{
					Marshal.ReleaseComObject(sampGrabber); 
					sampGrabber = null;
				}
                if (pCameraOutput != null)
                {
                    Marshal.ReleaseComObject(pCameraOutput); 
                    pCameraOutput = null;
                }
				if (pRendererinput != null)
				{Marshal.ReleaseComObject(pRendererinput); pRendererinput = null;}
                if (pSampleGrabberInput != null)
                {
                    Marshal.ReleaseComObject(pSampleGrabberInput); 
                    pSampleGrabberInput = null;
                }
                // The wrapper's pins and the renderer are held by the graph too; the wrapper
                // itself stays, as m_param uses it.
                if (pWrapperInput != null)
                    Marshal.ReleaseComObject(pWrapperInput);
                if (pWrapperOutput != null)
                    Marshal.ReleaseComObject(pWrapperOutput);
                if (videoRenderer != null)
                    Marshal.ReleaseComObject(videoRenderer);
			}
		}

		//Retrieve the video resolution from graph
		private void SaveSizeInfo(ISampleGrabber sampGrabber)
		{
			int hr;

			// Get the media type from the SampleGrabber
			AMMediaType media = new AMMediaType();
			// Reads the type actually negotiated on the grabber input. The saved size therefore
			// reflects what the device and any inserted filters agreed on, not the requested
			// values.
			hr = sampGrabber.GetConnectedMediaType(media);
			DsError.ThrowExceptionForHR(hr);

			// Only a VIDEOINFOHEADER format can be parsed below; any other format, or a missing
			// format block, throws.
			if ((media.formatType != FormatType.VideoInfo) || (media.formatPtr == IntPtr.Zero))
			{
				throw new NotSupportedException("Unknown Grabber Media Format");
			}

			// Grab the size info
			VideoInfoHeader videoInfoHeader = (VideoInfoHeader)Marshal.PtrToStructure(media.formatPtr, typeof(VideoInfoHeader));
			m_videoWidth = videoInfoHeader.BmiHeader.Width;
			m_videoHeight = videoInfoHeader.BmiHeader.Height;
			// For example, width 1280 and 24 bits give 1280 × (24 / 8) = 3840 bytes per row.
			m_stride = m_videoWidth * (videoInfoHeader.BmiHeader.BitCount / 8);

			// The format block copied by GetConnectedMediaType is freed once the sizes have been
			// read.
			DsUtils.FreeAMMediaType(media);
			media = null;
		}

        /// <summary>
        /// Attach the video window to the control and fit it to its client area
        /// </summary>
        /// <param name="hControl">
        /// The control with which to display the image
        /// </param>
        private void ConfigVideoWindow(Control hControl)
        {
            int hr;
            //Configure the video output to fit the form
            IVideoWindow videoWindow = m_FilterGraph as IVideoWindow;
            // The filter graph exposes the renderer's window as IVideoWindow. Giving it the
            // control as owner, with a child style, draws the video inside that control.
            hr = videoWindow.put_Owner(hControl.Handle);
            DsError.ThrowExceptionForHR(hr);

            hr = videoWindow.put_WindowStyle(WindowStyle.Child | WindowStyle.ClipSiblings | WindowStyle.ClipChildren);
            DsError.ThrowExceptionForHR(hr);

            hr = videoWindow.put_Visible(OABool.True);
            DsError.ThrowExceptionForHR(hr);

            System.Drawing.Rectangle rc = hControl.ClientRectangle;
            // SetWindowPosition takes left, top, width and height. A client rectangle starts at
            // 0,0, so Right and Bottom equal its size, for example 800 and 600 for an 800×600
            // control.
            hr = videoWindow.SetWindowPosition(0, 0, rc.Right, rc.Bottom);
            DsError.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Configure the Sample Grabber
        /// </summary>
        /// <param name="sampGrabber">The SampleGrabber</param>
        private void ConfigureSampleGrabber(ISampleGrabber sampGrabber)
        {
            int hr;
            AMMediaType media = new AMMediaType();

            // Set the media type to Video/RBG24
            media.majorType = MediaType.Video;
			media.subType = MediaSubType.RGB24;
			media.formatType = FormatType.VideoInfo;
            // Only major type, subtype and format type are given, so an RGB24 frame of any size is
            // accepted.
            hr = sampGrabber.SetMediaType(media);
            DsError.ThrowExceptionForHR(hr);

            DsUtils.FreeAMMediaType(media);
            media = null;
                
            // Configure the samplegrabber
            hr = sampGrabber.SetCallback(this, 1);
            DsError.ThrowExceptionForHR(hr);
        }
		private void SetConfigParms(IPin pStill, int iWidth, int iHeight, short iBPP)
		{
			int hr; 
			AMMediaType media;

			// Find the stream config interface
            IAMStreamConfig videoStreamConfig = pStill as IAMStreamConfig;

			// GetFormat returns the pin's current media type. It is edited and written back with
			// SetFormat, so fields not changed here keep the device's values.
			hr = videoStreamConfig.GetFormat(out media);
			DsError.ThrowExceptionForHR(hr);
			//must have a proper mediasubtype to choose the correct frame resolution instead of "unsupported format"
			if (iWidth< 800) media.subType =MediaSubType.YUY2;
			else if (iWidth >=800 && iWidth <= 1600) media.subType =MediaSubType.MJPG;
			else media.subType =MediaSubType.YUY2;

			// The subtype chosen above depends only on width: 640 gives YUY2, 1024 or 1600 gives
			// MJPG, and 1920 gives YUY2 again.
			try
			{
				VideoInfoHeader v = new VideoInfoHeader();
				// The header is copied out of the format block, changed only where an argument is
				// positive, and copied back into the same block. A zero argument therefore keeps
				// the current value.
				Marshal.PtrToStructure(media.formatPtr, v);
				if (iWidth > 0)
				{
					v.BmiHeader.Width  = iWidth;
				}
				if (iHeight > 0)
				{
					v.BmiHeader.Height = iHeight;
				}
				if (iBPP > 0)
				{
					// YUY2 carries 16 bits per pixel, whatever count was asked for.
					v.BmiHeader.BitCount = media.subType == MediaSubType.YUY2 ? (short)16 : iBPP;
				}
				// Compression and image size follow the subtype chosen above.
				v.BmiHeader.Compression = BitConverter.ToInt32(media.subType.ToByteArray(), 0);
				v.BmiHeader.ImageSize = v.BmiHeader.Width * Math.Abs(v.BmiHeader.Height) * v.BmiHeader.BitCount / 8;
				Marshal.StructureToPtr(v, media.formatPtr, false);

				// SetFormat throws if the device does not accept the combination of subtype and
				// size.
				hr = videoStreamConfig.SetFormat(media);
				DsError.ThrowExceptionForHR(hr);
			}
			finally
			{
				// The media type from GetFormat is freed whether or not SetFormat succeeds.
				DsUtils.FreeAMMediaType(media);
				media = null;
			}
		}

		// Resolution
        /// <summary>
        /// Rebuild the graph with a new video size
        /// </summary>
        /// <param name="width">Video Width</param>
        /// <param name="height">Video Height</param>
        public void ChangeResolution(int width, int height)
        {   
			//Stop Graph
			stopGraph();

			//Remove all the filters
            IEnumFilters enumFilter;
            // One-element array for Next, which returns a single filter per call.
            IBaseFilter[] filter = new IBaseFilter[1];

            int err = m_FilterGraph.EnumFilters(out enumFilter);
            DsError.ThrowExceptionForHR(err);

            // Next returns 0 while it yields a filter. Removing a filter changes the graph being
            // walked, so the enumerator is reset and starts again until the graph is empty.
            while (enumFilter.Next(1, filter, IntPtr.Zero) == 0)
            {
                err = m_FilterGraph.RemoveFilter(filter[0]);
                DsError.ThrowExceptionForHR(err);
                enumFilter.Reset();
                // Releases the reference Next added; the graph has already dropped its own.
                Marshal.ReleaseComObject(filter[0]);
            }
            Marshal.ReleaseComObject(enumFilter);

            // Release the Interfaces
            CloseInterfaces();
            // CloseInterfaces releases the graph, pins and capture filter, and CleanupGraph closes
            // the old snapshot event. That is why a new event is created after the rebuild.
            CleanupGraph();

            // Make a new filter graph
            try
            {
				// Re-configure Graph
                SetupGraph(m_curDevice, width, height, VIDEOBITSPERPIXEL, m_control);
                // The rebuilt graph is not started here; startGraph has to be called again before
                // video shows.
                m_PictureReady = new ManualResetEvent(false);
            }
            catch
            {
                throw;
            }
        }

        public Size[] GetAllResolution()
        {
            // Reads the capture pin found by the last SetupGraph. That pin is null after
            // CloseInterfaces until the graph is rebuilt.
            return GetCameraResolutions(pOutput);
        }

        private System.Drawing.Size[] GetCameraResolutions(IPin pStill)
        {
            IAMStreamConfig videoStreamConfig = pStill as IAMStreamConfig;
            int iCount = 0, iSize = 0;
            // iSize is the byte size of one capability structure. It sizes the single buffer
            // reused for every GetStreamCaps call.
            videoStreamConfig.GetNumberOfCapabilities(out iCount, out iSize);
            IntPtr ptrVideoCap = Marshal.AllocCoTaskMem(iSize);

            AMMediaType videoCap = null;
            List<Size> lSize = new List<Size>(); 

            for (int i = 0; i < iCount; i++)
            {
                IntPtr pmt = IntPtr.Zero; 
                
                videoStreamConfig.GetStreamCaps(i, out videoCap, ptrVideoCap);
                // Only VideoInfo formats with MJPG or YUY2 subtypes are counted, the same two
                // subtypes SetConfigParms can choose.
                if (videoCap.formatType == FormatType.VideoInfo)
                {
                    if (videoCap.subType == MediaSubType.MJPG || videoCap.subType == MediaSubType.YUY2)
                    {

                        VideoInfoHeader v = (VideoInfoHeader)Marshal.PtrToStructure(videoCap.formatPtr, typeof(VideoInfoHeader));

                        // Sizes narrower than 320, and exactly 352×288 and 1280×960, are left out.
                        // A size offered under both subtypes is listed only once.
                        if (v.BmiHeader.Width >= 320)
                        {
                            if (v.BmiHeader.Width != 352 || v.BmiHeader.Height != 288)
                            {
                                if (v.BmiHeader.Width != 1280 || v.BmiHeader.Height != 960)
                                {
                                    if (lSize.IndexOf(new Size(v.BmiHeader.Width, v.BmiHeader.Height)) < 0) { lSize.Add(new Size(v.BmiHeader.Width, v.BmiHeader.Height)); }
                                }
                            }
                        }                   
                    }
                }
                // Each GetStreamCaps call returns a new media type, freed before the next one.
                DsUtils.FreeAMMediaType(videoCap);
            }

            // Sorted largest first by width, then by height. For example, 640×360, 1280×720,
            // 640×480 and 320×240 come out as 1280×720, 640×480, 640×360, 320×240.
            lSize.Sort(delegate(Size a, Size b)
            {
                int c = b.Width.CompareTo(a.Width);

                if (c != 0)
                {
                    return c;
                }
                else
                {
                    return b.Height.CompareTo(a.Height);
                }
            });
            
            // Frees the capability buffer.
            Marshal.FreeCoTaskMem(ptrVideoCap);
            return lSize.ToArray(); 
        }

        /// <summary>
        /// Shut down capture
        /// </summary>
        private void CloseInterfaces()
        {
            // Stopping is tried first and any failure is ignored, so the releases below still run
            // when the graph is in a bad state.
            try
            {
                if (m_FilterGraph != null)
                {
                    IMediaControl mediaCtrl = m_FilterGraph as IMediaControl;
                    mediaCtrl.Stop();
                }
            }
            catch (Exception)
            {
            }

            if (m_FilterGraph != null)
            {
                // Each reference is released and its field set to null, so a later Dispose or
                // ChangeResolution skips it. m_mediaCtrl is the same graph object.
                Marshal.ReleaseComObject(m_FilterGraph); m_FilterGraph = null; m_mediaCtrl = null;
            }
            if (m_VidControl != null)
            {
                Marshal.ReleaseComObject(m_VidControl); m_VidControl = null;
            }
            if (m_pinStill != null)
            {
                // Clearing m_pinStill sends the next SetupGraph back through the Smart Tee branch.
                Marshal.ReleaseComObject(m_pinStill); m_pinStill = null;
            }
            if (capFilter != null)
            {
                Marshal.ReleaseComObject(capFilter); capFilter = null;
            }
            if (pOutput != null)
            {
                Marshal.ReleaseComObject(pOutput); pOutput = null;
            }
        }

        //
        // Callback Method, only releases the sample
        //
        int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
        {
            // Releases the sample it is given. With callback mode 1 the grabber calls BufferCB
            // instead of this method.
            Marshal.ReleaseComObject(pSample);
            return 0;
        }

        //
        // Callback used to grab a single frame
        //
        int ISampleGrabberCB.BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
        {
            // Runs on the streaming thread for every frame. A frame is copied only while Snapshot
            // has m_WantOne armed.
            if (m_WantOne)
            {
                // Clearing the flag before copying means a single frame is copied for each
                // Snapshot call.
                m_WantOne = false;

                // Copies BufferLen bytes into the block Snapshot allocated. For RGB24 at the saved
                // size this is |stride| × height.
                CopyMemory(m_ipBuffer, pBuffer, BufferLen);

                // Wakes the Snapshot call that is waiting on this event.
                m_PictureReady.Set();
            }
            return 0;
        }

        /// <summary>
        /// Starts the Graph
        /// </summary>
        /// <returns></returns>
        //Video Stream
        public bool startGraph()
        {
			// Returns false when no device was matched or Run fails, instead of throwing.
			if (!m_deviceReady) 
				return false;

            // The control interface is kept so that stopGraph stops the same graph later.
            m_mediaCtrl = m_FilterGraph as IMediaControl;

            try
            {
                int hr = m_mediaCtrl.Run();
                DsError.ThrowExceptionForHR(hr);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Stops the video Stream
        /// </summary>
        public void stopGraph()
        {
            // Does nothing before startGraph has been called; a failed Stop throws.
            if (m_mediaCtrl != null)
            {
                int hr = m_mediaCtrl.Stop();
                DsError.ThrowExceptionForHR(hr);
            }
        }
        #region Filter Property Controls

        /// <summary>
        /// Display the Video Source (Device) Property page (Brightness, Contrast etc.)
        /// </summary>
        /// <param name="Handle"></param> PARENT HANDLE
        public void DisplayPropertyPage(IntPtr Handle)
        {
            // Shows the capture filter's own pages, owned by the window whose handle is passed in.
            _DisplayPropertyPage(Handle, capFilter);
        }

        /// <summary>
        /// Displays the property pages for a filter
        /// </summary>
        /// <param name="dev">The filer for which to display property pages</param>
        private void _DisplayPropertyPage(IntPtr Handle, IBaseFilter dev)
        {
            int hr = 0;

            // Get the ISpecifyPropertyPages for the filter
            ISpecifyPropertyPages pProp = dev as ISpecifyPropertyPages;
            // A filter without property pages may still offer a Video for Windows configuration
            // dialog. If it offers neither, nothing is shown.
            if (pProp == null)
            {
                // If the filter doesn't implement ISpecifyPropertyPages, try displaying IAMVfwCompressDialogs instead!
                IAMVfwCompressDialogs compressDialog = dev as IAMVfwCompressDialogs;
                if (compressDialog != null)
                {
                    hr = compressDialog.ShowDialog(VfwCompressDialogs.Config, IntPtr.Zero);
                    DsError.ThrowExceptionForHR(hr);
                }
                return;
            }

            // Get the name of the filter from the FilterInfo struct
            FilterInfo filterInfo;
            // QueryFilterInfo supplies the caption and adds a reference to the graph, which is
            // released at the end.
            hr = dev.QueryFilterInfo(out filterInfo);
            DsError.ThrowExceptionForHR(hr);

            // Get the propertypages from the property bag
            DsCAUUID caGUID;
            // GetPages returns a CoTaskMem array of page class IDs, freed after the dialog closes.
            hr = pProp.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);

            // Create and display the OlePropertyFrame
            object oDevice = dev;
            // The call blocks until the property sheet is closed.
            hr = Camera.OleCreatePropertyFrame(Handle, 0, 0, filterInfo.achName, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);

            // Release memory. pProp is the same object as the capture filter, so it is not
            // released here.
            Marshal.FreeCoTaskMem(caGUID.pElems);

            // Release FilterGraph if used
            if (filterInfo.pGraph != null)
                Marshal.ReleaseComObject(filterInfo.pGraph);
        }

        /// <summary>
        /// Display the Pin Property page (Resolution, Capture type etc)
        /// </summary>
        /// <param name="Handle"></param> PARENT HANDLE
        public void DisplayPinPropertyPage(IntPtr Handle)
        {
            // Uses the capture output pin saved by SetupGraph, so the graph must have been built
            // first.
            _DisplayPinPropertyPage(Handle, pOutput);
        }

        /// <summary>
        /// Shows the property pages for the specified pin
        /// </summary>
        /// <param name="pin">The pin to display property pages for</param>
        private void _DisplayPinPropertyPage(IntPtr Handle, IPin pin)
        {
            int hr = 0;

            // Get the property pages from the property bag
            IAMStreamConfig videoStreamConfig = pin as IAMStreamConfig;
            // Pages are looked up through the pin's stream-config interface. A pin that does not
            // offer them makes the method return without showing anything.
            ISpecifyPropertyPages pProp = videoStreamConfig as ISpecifyPropertyPages;
            if (pProp == null)
            {
                return;
            }

            // Target Display
            DsCAUUID caGUID;
            hr = pProp.GetPages(out caGUID);
            DsError.ThrowExceptionForHR(hr);

            // Create and display the OlePropertyFrame
            object oStream = videoStreamConfig;
            // The sheet is shown with a null caption and the stream-config object as its only
            // object.
            hr = OleCreatePropertyFrame(Handle, 0, 0, null, 1, ref oStream, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);

            // Release memory. pProp is the same object as the shared pin, so it is not released
            // here.
            Marshal.FreeCoTaskMem(caGUID.pElems);
        }

        #endregion

        #region DMO & Flipping
        /// <summary>
        /// Find the GUID based on the name
        /// </summary>
        /// <returns></returns>
        private Guid FindGuid(string gn, Guid cat)
        {
            int hr;
            IEnumDMO ppEnum;

            // Single-element arrays receive one CLSID and its name on each Next call.
            Guid[] gCLSID = new Guid[1];
            string[] sGetGuidName = new string[1];
            // Enumerates every registered DMO in the given category, with no media-type filter.
            hr = DMOUtils.DMOEnum(cat, 0, 0, null, 0, null, out ppEnum);
            DMOError.ThrowExceptionForHR(hr);
            try
            {
                // Loops until the reported name equals gn exactly, or until Next stops returning
                // 0.
                do
                {
                    hr = ppEnum.Next(1, gCLSID, sGetGuidName, IntPtr.Zero);
                } while (hr == 0 && sGetGuidName[0] != gn);
                // Error codes throw here. The end of the list gives a non-zero success code that
                // passes this check and becomes the exception below.
                DMOError.ThrowExceptionForHR(hr);
                if (hr != 0)
                    throw new Exception("Cannot find " + gn);


            }
            finally
            {
                Marshal.ReleaseComObject(ppEnum);
            }

            // CLSID of the DMO whose name matched.
            return gCLSID[0];
        }

        /// <summary>
        /// Read the parameters of the dmo filter and set them to the default values
        /// </summary>
        /// <param name="dmoWrapperFilter"></param>
        /// usually ParamType == MPT_INT
        private void SetDMOParams(IBaseFilter dmoWrapperFilter)
        {
            int hr;

            Guid TimeFormatGuid;
            int iCnt;
            // The wrapper filter exposes the DMO's parameter interfaces once Init has loaded the
            // DMO.
            IMediaParamInfo MediaParamInfo = dmoWrapperFilter as IMediaParamInfo;
            hr = MediaParamInfo.GetParamCount(out iCnt);
            DMOError.ThrowExceptionForHR(hr);

            ParamInfo pParamInfo;
            // Walks every parameter, reading its info and its text block and parsing the text. The
            // parsed names and labels are not kept after each pass.
            for (int i = 0; i < iCnt; i++)
            {
                hr = MediaParamInfo.GetParamInfo(i, out pParamInfo);
                DMOError.ThrowExceptionForHR(hr);

                IntPtr tmp;
                hr = MediaParamInfo.GetParamText(i, out tmp);
                DMOError.ThrowExceptionForHR(hr);

                try
                {
                    string sParamName, sParamUnits;
                    string[] sParamEnum;
                    // Splits the text block into name, units and enum labels.
                    ParseParamText(tmp, out sParamName, out sParamUnits, out sParamEnum);

                    if (pParamInfo.mpType == MPType.ENUM)
                    {
                        for (int j = 0; j < sParamEnum.Length; j++)
                        {
                        }
                    }
                }
                finally
                {
                    // The text block is CoTaskMem and is freed after parsing, even when parsing
                    // throws.
                    Marshal.FreeCoTaskMem(tmp);
                }
            }

            //IMediaParams
            hr = MediaParamInfo.GetCurrentTimeFormat(out TimeFormatGuid, out iCnt);
            DMOError.ThrowExceptionForHR(hr);

            hr = MediaParamInfo.GetSupportedTimeFormat(0, out TimeFormatGuid);
            DMOError.ThrowExceptionForHR(hr);

            MPData Param;
            Param = new MPData();

            // m_param is kept for FlipX, FlipY, SetPosition and SetZoomRatio, which do nothing
            // while it is null. Those methods use parameters 0 to 3.
            m_param = dmoWrapperFilter as IMediaParams;

            // Parameter 0 starts at 0; FlipX and FlipY later toggle bits of this value.
            Param.vInt = 0;
            hr = m_param.SetParam(0, Param);
            DMOError.ThrowExceptionForHR(hr);


        }

        private void ParseParamText(IntPtr ip, out string ParamName, out string ParamUnits, out string[] ParamEnum)
        {
            int i = 0;
            // The block holds the name, then the units, then each enum label, each as a
            // null-terminated UTF-16 string, and ends with an empty string.
            ParamName = Marshal.PtrToStringUni(ip);
            // Each step skips the characters plus the terminator at two bytes each. A 4-character
            // name moves the pointer 10 bytes.
            ip = (IntPtr)(ip.ToInt64() + (ParamName.Length + 1) * 2);

            ParamUnits = Marshal.PtrToStringUni(ip);
            ip = (IntPtr)(ip.ToInt64() + (ParamUnits.Length + 1) * 2);

            string tmp;
            IntPtr ip2 = ip;
            // The first pass only counts labels, up to the zero character that marks the empty
            // final string, so the array can be sized.
            while (Marshal.ReadInt16(ip2) != 0)
            {
                tmp = Marshal.PtrToStringUni(ip2);
                ip2 = (IntPtr)(ip2.ToInt64() + (tmp.Length + 1) * 2);
                i++;
            }
            ParamEnum = new string[i];

            // The second pass starts again at the first label and reads the counted strings into
            // the array.
            for (int j = 0; j < i; j++)
            {
                ParamEnum[j] = Marshal.PtrToStringUni(ip);
                ip = (IntPtr)(ip.ToInt64() + (ParamEnum[j].Length + 1) * 2);
            }
        }

        /// <summary>
        /// Flip the x-axis of the Output
        /// </summary>
        public void FlipX()
        {
            // iParam = 0, Enum : None, X-Axis 0x02, Y-Axis 0x01, XY - 0x03?
            if (m_param != null)
            {
                int hr = 0;
                MPData valFlip;
                // The current value is read first so that only one bit changes.
                hr = m_param.GetParam(0, out valFlip);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
                // XOR with 2 toggles that bit and keeps bit 1: 0 becomes 2, 2 becomes 0, 1 becomes
                // 3 and 3 becomes 1. Two calls restore the starting value.
                valFlip.vInt = valFlip.vInt ^ 2; // Set to originally value with x-axis flip
                hr = m_param.SetParam(0, valFlip);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Flip the y-axis of the Output
        /// </summary>
        public void FlipY()
        {
            // iParam = 0, Enum : None, X-Axis 0x02, Y-Axis 0x01, XY - 0x03?
            if (m_param != null)
            {
                int hr = 0;
                MPData valFlip;
                hr = m_param.GetParam(0, out valFlip);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
                // XOR with 1 toggles the low bit: 0 becomes 1, 2 becomes 3, and a second call
                // undoes it.
                valFlip.vInt = valFlip.vInt ^ 1; // Set to originally value with y-axis flip
                hr = m_param.SetParam(0, valFlip);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Set the (0,0) position. This means that you can now zoom in to this point.
        /// </summary>
        public void SetPosition(int x, int y)
        {
            if (m_param != null)
            {
                int hr = 0;
                MPData valX, valY;
                // Parameters 1 and 2 receive x and y exactly as given. Reading each one first
                // keeps the rest of its MPData unchanged.
                hr = m_param.GetParam(1, out valX);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
                valX.vInt = x;
                hr = m_param.SetParam(1, valX);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);

                hr = m_param.GetParam(2, out valY);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
                valY.vInt = y;
                hr = m_param.SetParam(2, valY);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
            }

        }

        /// <summary>
        /// Set the ZoomRASIO. This gives the amount of zoom - only takes int values (so no negative zoom)
        /// </summary>
        public void SetZoomRatio(int z)
        {
            if (m_param != null)
            {
                int hr = 0;
                MPData valZoom;
                // Parameter 3 takes z as given, with no range check here, so any limits come from
                // the DMO.
                hr = m_param.GetParam(3, out valZoom);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
                valZoom.vInt = z;
                hr = m_param.SetParam(3, valZoom);
                DirectShowLib.DMO.DMOError.ThrowExceptionForHR(hr);
            }
        }

        #endregion

        #region USBLibrary & USBHIDDrive

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Registering the handle lets the port receive device notifications for this window.
			// It runs every time the form's handle is created.
			usb.RegisterHandle(Handle);
		}


		protected override void WndProc(ref Message m)
		{
            // Every message goes to the USB port first, so it can raise its arrival, removal and
            // data events, and then on to normal form handling.
            usb.ParseMessages(ref m);
			base.WndProc (ref m);
		}

        void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
        }
        
        void usb_OnDeviceArrived(object sender, EventArgs e)
        {
        }

        void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {   
            // Removal of the matched device makes DeviceReady return false, and startGraph then
            // declines to run.
            m_deviceReady = false;
            m_curDevice = null;
        }

        void usb_OnDeviceRemoved(object sender, EventArgs e)
        {          
        }

        void usb_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
      
            string s = "Camera Data: ";
            byte[] data = args.data;

            #region GetVideoSlide
            // Reports are told apart by their first bytes. The three-byte test must come before
            // the two-byte one, or it would never be reached.
            if (data[0] == 0x01 && data[1] == 0x02 && data[2] == 0x01)
            {
            }
            #endregion

            #region GetDepthSlide
            else if (data[0] == 0x01 && data[1] == 0x02)
			{
            }          
            #endregion
            // Builds a text line with every byte as three decimal digits and a space: 5 becomes
            // 005, 42 becomes 042, and 200 stays 200.
            foreach (byte tmp in args.data)
            {
                if (tmp.ToString().Length == 1)
                    s += "00";
                if (tmp.ToString().Length == 2)
                    s += "0";
                s += tmp.ToString() + " ";
            }
        }
        
        void usb_OnDataSend(object sender, EventArgs e)
        {
        }
        #endregion 

        #region USB

        /// <summary>
        /// Does nothing here; being virtual, a subclass can override it.
        /// </summary>
        public virtual void ChangeExposure(int index) { }
        public virtual void StartFocus()
        {
            // The command is sent only once the USB port has found a device with the ids set in
            // ScanDevice.
            if (usb.SpecifiedDevice != null) {            
                byte[] data = { 0x02, 0x4f, 0, 0, 0 }; 
                usb_sendData(data);
            }
        }
        /// <summary>
        /// Does nothing here; being virtual, a subclass can override it.
        /// </summary>
        public virtual void AutoExposure(bool on) { }
        public virtual void SetPowerline(int value) {
                            
            byte[] data = { 0x02, 0x04, 0x00, 0x00, 0x00 }; //domestic                    
            // Only byte 2 depends on value: 1 sets it to 1, while 2 and any other value leave it
            // at 0.
            switch (value)
            {
                case 1:
                    data[2] = 0x01;
                    break;
                case 2:
                    data[2] = 0x00;
                    break;
            }

            // usb_sendData drops the command without error when no matching device is connected.
            usb_sendData(data); 
        }
        public virtual void GetPowerline()
        {            
            byte[] data = { 0x02, 0x00, 0x04, 0x00, 0x00 };          
            // Sends a fixed command and returns nothing to the caller.
            usb_sendData(data);
        }         
 
        public void usb_sendData(byte[] data)
        {
            if (usb.SpecifiedDevice != null)
            {
                // SendData is reached only when the port has a specified device.
                usb.SpecifiedDevice.SendData(data);
            }
        }
        #endregion

		#region Video Proc Amp
		/// <summary>
		/// Set a property on the Process AMP (Device Property)
		/// </summary>
		/// <param name="prop">Property to change</param>
		/// <param name="value">Value to change it to</param>
		public void VideoProcAmpSetValue(VideoProcAmpProperty prop, int value)
		{
			// Cast it to process AMP
			IAMVideoProcAmp proc = capFilter as IAMVideoProcAmp;

			// Set the mode to manual
			VideoProcAmpFlags Flags = VideoProcAmpFlags.Manual; // Might have to check the value first 

			// Always sets manual mode along with the value. Without the interface the call does
			// nothing, and the HRESULT from Set is not checked.
			if (proc != null)
			{
				proc.Set(prop, value, Flags);
			}
		}
		
		/// <summary>
		/// Get the value of the property on the process AMP
		/// </summary>
		/// <param name="prop">The property to get</param>
		/// <returns>Integer containing the value of the property</returns>
		public int VideoProcAmpGetValue(VideoProcAmpProperty prop)
		{
			// Cast it to process AMP
			IAMVideoProcAmp proc = capFilter as IAMVideoProcAmp;
			
			int currentValue = 0;
			VideoProcAmpFlags Flags;

			int hr = 0;
			if (proc != null)
			{
				hr = proc.Get(prop, out currentValue, out Flags);
				// A non-zero HRESULT is returned in place of the value, so the result can be
				// either a property value or an error code.
				if (hr != 0)
				{
					return hr;
				}
				return currentValue;
			}
			else
			{
				// Zero is also returned when the capture filter lacks the interface.
				return 0;
			}
		}

		/// <summary>
		/// Determine the range of valid values to which the video image can be adjusted
		/// </summary>
		/// <param name="prop">The propery to determine the information on</param>
		/// <param name="min">Minimum value</param>
		/// <param name="max">Maximum value</param>
		/// <param name="delta">Increment size</param>
		/// <param name="def">Default Value</param>
		/// <param name="Flag">Mode, manual or automatic</param>
		public void VideoProcAmpGetRange(VideoProcAmpProperty prop, out int min, out int max, out int delta, out int def, out VideoProcAmpFlags Flag)
		{
			// The outputs are zeroed first, so they all hold 0 when the filter lacks the
			// interface.
			min = 0;
			max = 0;
			delta = 0;
			def = 0;
			Flag = 0;
			

			// Cast it to process AMP
			IAMVideoProcAmp proc = capFilter as IAMVideoProcAmp;

			if (proc != null)
			{
				proc.GetRange(prop, out min, out max, out delta, out def, out Flag);
			}
		}
		
		/// <summary>
		/// Set the camera's property (brightness,hue,gain,saturation etc) to auto (enables the cam to automatically adjust the property)
		/// </summary>
		/// <param name="prop">The property to set</param>
		/// <param name="value">Can't set to Auto, just usde as place holder</param>
		/// <param name="Flag">Inhibit manual</param>
		public void VideoProcAmpSetAuto(VideoProcAmpProperty prop, int value, VideoProcAmpFlags Flag)
		{
			// Cast it to process AMP
			IAMVideoProcAmp proc = capFilter as IAMVideoProcAmp;

			if (proc != null)
			{
				// Passes the caller's flag, so this can set auto as well as manual. The value is
				// sent along with it.
				proc.Set(prop, value, Flag);
			}
		}

		/// <summary>
		/// Determines the mode of the property (auto or manual)
		/// </summary>
		/// <param name="prop">The property to get information on</param>
		/// <returns>VideoProcAmpFlags Integer flag that tells if its auto or manual</returns>
		public VideoProcAmpFlags VideoProcAmpGetAuto(VideoProcAmpProperty prop)
		{
			// Cast it to process AMP
			IAMVideoProcAmp proc = capFilter as IAMVideoProcAmp;
			
			int currentValue, hr = 0;
			VideoProcAmpFlags Flags;


			// Returns the flags on success, and 0 when Get fails or the interface is missing.
			if (proc != null)
			{
				hr = proc.Get(prop, out currentValue, out Flags);
				if (hr == 0)
				{
					return Flags;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return 0;
			}
		}
		#endregion

		#region Camera Control
		/// <summary>
		/// Set a property on the Camera Control (Device Property)
		/// </summary>
		/// <param name="prop">Property to change</param>
		/// <param name="value">Value to change it to</param>
		public void CameraControlSetValue(CameraControlProperty prop, int value)
		{
			// Cast it to camera control
			IAMCameraControl proc = capFilter as IAMCameraControl;

			// Set the mode to manual
			CameraControlFlags Flags = CameraControlFlags.Manual; // Might have to check the value first 

			// Always sets manual mode along with the value. Without the interface the call does
			// nothing, and the HRESULT from Set is not checked.
			if (proc != null)
			{
				proc.Set(prop, value, Flags);
			}
		}
		
		/// <summary>
		/// Get the value of the property on the process Camera Control
		/// </summary>
		/// <param name="prop">The property to get</param>
		/// <returns>Integer containing the value of the property</returns>
		public int CameraControlGetValue(CameraControlProperty prop)
		{
			// Cast it to camera control
			IAMCameraControl proc = capFilter as IAMCameraControl;
		
			
			int currentValue = 0;
			CameraControlFlags Flags;

			int hr = 0;
			if (proc != null)
			{
				hr = proc.Get(prop, out currentValue, out Flags);
				// A non-zero HRESULT is returned in place of the value, the same rule as
				// VideoProcAmpGetValue.
				if (hr != 0)
				{
					return hr;
				}
				return currentValue;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Determine the range of valid values to which the video image can be adjusted
		/// </summary>
		/// <param name="prop">The propery to determine the information on</param>
		/// <param name="min">Minimum value</param>
		/// <param name="max">Maximum value</param>
		/// <param name="delta">Increment size</param>
		/// <param name="def">Default Value</param>
		/// <param name="Flag">Mode, manual or automatic</param>
		public void CameraControlGetRange(CameraControlProperty prop, out int min, out int max, out int delta, out int def, out CameraControlFlags Flag)
		{
			// The outputs are zeroed first, so they all hold 0 when the filter lacks the
			// interface.
			min = 0;
			max = 0;
			delta = 0;
			def = 0;
			Flag = 0;


			// Cast it to camera control
			IAMCameraControl proc = capFilter as IAMCameraControl;

			if (proc != null)
			{
				proc.GetRange(prop, out min, out max, out delta, out def, out Flag);
			}
		}
		
		/// <summary>
		/// Set the camera's property (focus, exposure, zoom etc) to auto (enables the cam to automatically adjust the property)
		/// </summary>
		/// <param name="prop">The property to set</param>
		/// <param name="value">Can't set to Auto, just usde as place holder</param>
		/// <param name="Flag">Inhibit manual</param>
		public void CameraControlSetAuto(CameraControlProperty prop, int value, CameraControlFlags Flag)
		{
			// Cast it to camera control
			IAMCameraControl proc = capFilter as IAMCameraControl;

			if (proc != null)
			{
				// Passes the caller's flag unchanged, so auto or manual mode is chosen by the
				// caller.
				proc.Set(prop, value, Flag);
			}
		}

		/// <summary>
		/// Determines the mode of the property (auto or manual)
		/// </summary>
		/// <param name="prop">The property to get information on</param>
		/// <returns>CameraControlFlags Integer flag that tells if its auto or manual</returns>
		public CameraControlFlags CameraControlGetAuto(CameraControlProperty prop)
		{
			// Cast it to camera control
			IAMCameraControl proc = capFilter as IAMCameraControl;
			
			int currentValue, hr = 0;
			CameraControlFlags Flags;


			// Returns the flags on success, and 0 when Get fails or the interface is missing.
			if (proc != null)
			{
				hr = proc.Get(prop, out currentValue, out Flags);
				if (hr == 0)
				{
					return Flags;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return 0;
			}
		}
		#endregion
 
	}
}
