/*
 * Locates one of two document camera models among the DirectShow video input devices and sends it
 * exposure commands over its USB link. ScanDevice first loads the model's vendor and product ids
 * into usb, then keeps the first capture device whose path carries both ids as m_curDevice and
 * sets m_deviceReady. ChangeExposure and AutoExposure each build a five-byte packet and pass it to
 * usb_sendData. ZiggiHD reuses the exposure commands and changes only the product id it scans for.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;  // For DllImport
using DirectShowLib;

namespace iwb
{
    class Ziggi : Camera
    {
        public Ziggi(int iDeviceNum, Control hControl) : base(iDeviceNum, hControl)
        {
        }

        /// <summary>
        /// Clears m_deviceReady first, so it stays false when no device or no matching path is
        /// found; only the first match is kept.
        /// </summary>
        protected override void ScanDevice()
        {
            DsDevice[] videoDevicesAvailable;

            m_deviceReady = false;
            usb.ProductId = 0x205;
            usb.VendorId = 0x1778;

            videoDevicesAvailable = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            if (0x0 == videoDevicesAvailable.Length)
                return;

            for (int n = 0; n < videoDevicesAvailable.Length; n++)
            {
                // The text ids are the hex forms of the VendorId and ProductId set above; IndexOf
                // must be above zero, so an id at the very start of the path does not count.
                if (((videoDevicesAvailable[n].DevicePath.IndexOf("vid_1778")) > 0) && ((videoDevicesAvailable[n].DevicePath.IndexOf("pid_0205")) > 0))
                {
                    usb.CheckDevicePresent();
                    m_deviceReady = true;
                    m_curDevice = videoDevicesAvailable[n];
                    return;
                }
            }
        }

        override public void ChangeExposure(int index)
        {
            byte[] usb_data = new byte[5] { 0x02, 0x06, 0x06, 0x00, 0x00 };
            // Byte 2 keeps its default 0x06 when index is outside 0 to 15, so index 20 sends 6 and
            // index 9 sends 9.
            if ((index >= 0) && (index <= 15))
                usb_data[2] = (byte)index;

            usb_sendData(usb_data);
        }

        override public void AutoExposure(bool on)
        {
            byte[] usb_data = new byte[5] { 0x02, 0x05, 0x00, 0x00, 0x00 };
            // Byte 3 is inverted from the flag: 0x00 for on, 0x01 for off.
            if (on)
                usb_data[3] = 0x00;
            else
                usb_data[3] = 0x01;

            usb_sendData(usb_data);
        }
    }

    class ZiggiHD : Ziggi
    {
        public ZiggiHD(int iDeviceNum, Control hControl) : base(iDeviceNum, hControl)
        {
        }

        /// <summary>
        /// Same search as the base class, but it matches product id 0x206 ("pid_0206") instead of
        /// 0x205.
        /// </summary>
        protected override void ScanDevice()
        {
            DsDevice[] videoDevicesAvailable;

            m_deviceReady = false;
            usb.ProductId = 0x206;
            usb.VendorId = 0x1778;

            videoDevicesAvailable = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            if (0x0 == videoDevicesAvailable.Length)
                return;

            for (int n = 0; n < videoDevicesAvailable.Length; n++)
            {
                if (((videoDevicesAvailable[n].DevicePath.IndexOf("vid_1778")) > 0) && ((videoDevicesAvailable[n].DevicePath.IndexOf("pid_0206")) > 0))
                {
                    usb.CheckDevicePresent();
                    m_deviceReady = true;
                    m_curDevice = videoDevicesAvailable[n];
                    return;
                }
            }
        }
    }
}
