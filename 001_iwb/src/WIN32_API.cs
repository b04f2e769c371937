/*
 * Copies a rectangle of the screen into a managed Bitmap through direct gdi32 and user32 calls.
 * GetScreenImage takes the desktop window's device context, creates a memory context and a bitmap
 * sized to the rectangle, blits the screen pixels into it, then restores and releases the contexts
 * before wrapping the bitmap handle, which is then deleted. The handle of the last created bitmap
 * is kept in a static field shared by all calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace iwb
{
    public class WIN32_API
    {
        /// <summary>
        /// OR-ed with SRCCOPY in GetScreenImage; CAPTUREBLT makes BitBlt include layered windows
        /// drawn over the area.
        /// </summary>
        public const Int32 CAPTUREBLT = 1073741824;
        public const Int32 SRCCOPY = 13369376;
        public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;
        protected static IntPtr m_HBitmap;

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);


        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();


        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(Int32 ptr);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// rect is in screen coordinates: its X and Y pick the source corner and its size sets the
        /// bitmap size, so a 200x100 rect at (50, 40) copies screen pixels 50..249 by 40..139.
        /// Returns null when CreateCompatibleBitmap fails.
        /// </summary>
        public static Bitmap GetScreenImage(Rectangle rect)
        {
            IntPtr hscrdc = GetDC(GetDesktopWindow());
            IntPtr hmemdc = CreateCompatibleDC(hscrdc);
            var width = GetSystemMetrics(SM_CXSCREEN);
            var height = GetSystemMetrics(SM_CYSCREEN);
            m_HBitmap = CreateCompatibleBitmap(hscrdc, rect.Width, rect.Height);
            if (m_HBitmap != IntPtr.Zero)
            {
                // The bitmap must be selected into the memory context for BitBlt to write into it,
                // and the previous object is put back before the context is deleted.
                IntPtr hOld = SelectObject(hmemdc, m_HBitmap);
                BitBlt(hmemdc, 0, 0, rect.Width, rect.Height, hscrdc, rect.X, rect.Y, WIN32_API.SRCCOPY | WIN32_API.CAPTUREBLT);
                SelectObject(hmemdc, hOld);
                DeleteDC(hmemdc);
                ReleaseDC(GetDesktopWindow(), hscrdc);
                // The Bitmap is built from the handle's pixels after the contexts are released; it
                // holds its own copy, so the handle is deleted.
                Bitmap bmp = Bitmap.FromHbitmap(m_HBitmap);
                DeleteObject(m_HBitmap);
                return bmp;
            }
            else
            {
                DeleteDC(hmemdc);
                ReleaseDC(GetDesktopWindow(), hscrdc);
                return null;
            }
        }
    }
}
