/*
 * Hides or shows the Windows taskbar through user32 calls on the Shell_TrayWnd window, whose
 * handle is looked up once when the object is built. It also reports how much of the primary
 * screen lies outside the working area.
 */
using System.Runtime.InteropServices;

namespace iwb
{
	public class TaskbarInfo
	{
		[DllImport("user32.dll", EntryPoint = "FindWindow")]
		private static extern int FindWindow(string className, string windowText);
		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern int ShowWindow(int hwnd, int command);
		private const int SW_HIDE = 0;
		private const int SW_SHOW = 1;
		private int taskbarHandle;
		public TaskbarInfo()
		{
			taskbarHandle = FindWindow("Shell_TrayWnd", "");
		}
		public void Show()
		{
            ShowWindow(taskbarHandle, SW_SHOW);
		}
		public void Hide()
		{
			ShowWindow(taskbarHandle, SW_HIDE);
		}
        public int TaskbarHeight
        {
            get 
            {
                // Example: bounds 1080 high with a working area 1040 high gives 40; with a taskbar
                // along the bottom, TaskbarWidth is 0.
                return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            }
        }
        public int TaskbarWidth
        {
            get 
            {
                return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            }
        }
	}
}
