/*
 * Draggable on-screen keyboard that turns key presses from the embedded keyboard control into
 * SendKeys input. Its window never activates, so keystrokes reach whatever control already had
 * focus. Dragging with the left button moves the whole control, and the close button only hides
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KeyboardClassLibrary;

namespace iwb
{
    public partial class UCKeyboard : UserControl
    {
        private const int WS_EX_NOACTIVATE = 0x08000000;
        private Point prePoint = new Point();
        private bool isMouseDown;

        public UCKeyboard()
        {
            InitializeComponent();
            Hide();
            keyboardcontrol1.UserKeyPressed += new KeyboardDelegate(keyboardcontrol1_UserKeyPressed);
            this.MouseDown += new MouseEventHandler(UCKeyboard_MouseDown);
            this.MouseMove += new MouseEventHandler(UCKeyboard_MouseMove);
            this.MouseUp += new MouseEventHandler(UCKeyboard_MouseUp);
            // Centers horizontally and sits 100 pixels above the bottom; a 1920x1080 screen and
            // the 591x175 size give (665, 805).
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2, Screen.PrimaryScreen.Bounds.Height - Height - 100);
        }

        private void UCKeyboard_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                prePoint = e.Location;
            }
        }

        private void UCKeyboard_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && isMouseDown)
            {
                // The offset is measured from the press point every time, because after each move
                // the cursor is back at that point inside the control. Pressing at (10,10) and
                // moving to (15,12) shifts the control by (5,2).
                int xDirection = e.X - prePoint.X;
                int yDirection = e.Y - prePoint.Y;

                this.Location = new Point(this.Location.X + xDirection, this.Location.Y + yDirection);
            }
        }

        private void UCKeyboard_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        void keyboardcontrol1_UserKeyPressed(object sender, KeyboardEventArgs e)
        {
            SendKeys.Send(e.KeyboardKeyPressed);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_NOACTIVATE;
                return cp;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
