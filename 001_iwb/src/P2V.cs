/*
 * Camera subclass for one USB document camera. ScanDevice searches the DirectShow video inputs for
 * a device path holding its vendor and product ids and makes that device current. ChangeExposure
 * turns an exposure level from 0 to 4 into a five-byte command sent over the USB link.
 */
using System;
using System.Windows.Forms;
using DirectShowLib;

namespace iwb
{
    class P2V : Camera
    {
        public P2V(int iDeviceNum, Control hControl) : base(iDeviceNum, hControl)
        {

        }
        protected override void ScanDevice()
        {
            DsDevice[] capDevices;
            // Cleared first, so a scan that finds nothing leaves the camera marked not ready.
            m_deviceReady = false;
            usb.ProductId = 516;
            usb.VendorId = 6008;
            capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            if (capDevices.Length == 0)
                return;

            // The first matching device wins. IndexOf > 0 requires the id text to appear somewhere
            // after the start of the path.
            for (int iCount = 0; iCount < capDevices.Length; iCount++)
            {
                if (capDevices[iCount].DevicePath.IndexOf("vid_1778") > 0 && capDevices[iCount].DevicePath.IndexOf("pid_0204") > 0)
                {
                    usb.CheckDevicePresent();
                    m_deviceReady = true;
                    m_curDevice = capDevices[iCount];
                    break;
                }
            }
        }

        public override void ChangeExposure(int index)
        {
            byte[] data = { 2, 6, 0, 0, 0 };
            // Only the third byte changes with the level: levels 0 to 4 give 9, 7, 5, 4 and 3. Any
            // other index falls back to 5, the same as level 2.
            switch (index)
            {
                case 0:
                    data[2] = 9;
                    break;
                case 1:
                    data[2] = 7;
                    break;
                case 2:
                    data[2] = 5;
                    break;
                case 3:
                    data[2] = 4;
                    break;
                case 4:
                    data[2] = 3;
                    break;
                default:
                    data[2] = 5;
                    break;
            }
            usb_sendData(data);
        }
    }
}
