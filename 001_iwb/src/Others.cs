/*
 * Camera for generic video input devices: ScanDevice picks the DirectShow video input at index
 * deviceNum and marks it ready, while the exposure, focus and powerline calls do nothing.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using DirectShowLib;
using System.Runtime.InteropServices.ComTypes;

namespace iwb
{
	internal class Others : Camera
	{
		#region construct and overrived
		public Others(int iDeviceNum, Control hControl) : base(iDeviceNum, hControl) { }
		protected override void ScanDevice()
		{
			m_deviceReady = false;

			DsDevice[] cams = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

			// With no devices, or an index past the end, the device stays not ready and
			// m_curDevice keeps its earlier value.
			if(cams.Length == 0 || cams.Length <= deviceNum)
				return;
			m_deviceReady = true;
			m_curDevice = cams[deviceNum];
		}
		#endregion
		public override void ChangeExposure(int index) { }
		public override void StartFocus() {}
		public override void SetPowerline(int value) { }
		public override void GetPowerline() { }
	}
}
