/*
 * On-screen keyboard drawn in one control: it paints a standard layout (digits, letters,
 * punctuation, Tab, Backspace, Enter, Shift, Caps Lock and Space) and, on a left press of a key,
 * raises UserKeyPressed with the SendKeys string for that key. Shift applies to the next key only,
 * Caps Lock toggles upper case letters, and both are drawn pressed while on. The control is not
 * selectable, so pressing keys leaves the focus where it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KeyboardClassLibrary
{
    public class Keyboardcontrol : UserControl
    {
        // Characters SendKeys treats as special. All are shifted characters of this layout, so they
        // are sent as Shift plus the key's own character: Mono's SendKeys rejects "{(}", "{)}",
        // "{{}" and "{}}" and can crash on "{%}". Square brackets have no meaning to SendKeys and
        // go through as they are.
        private const string SpecialChars = "+^%~(){}";

        private class Key
        {
            public string Normal;
            public string Shifted;
            public string Label;
            public float Left;
            public float Width;
            public int Row;
        }

        private readonly List<Key> keys = new List<Key>();
        private BoW keyboardType = BoW.Standard;
        private bool shiftDown;
        private bool capsDown;

        public event KeyboardDelegate UserKeyPressed;

        public Keyboardcontrol()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TabStop = false;
            BuildStandardLayout();
        }

        public BoW KeyboardType
        {
            get { return keyboardType; }
            set
            {
                keyboardType = value;
                Invalidate();
            }
        }

        // Key widths are in units; each row adds up to 15 units across the control.
        private void BuildStandardLayout()
        {
            float left = AddChars(0, 0, "`1234567890-=", "~!@#$%^&*()_+");
            AddKey(0, left, 2, "{BACKSPACE}", null, "Backspace");

            left = AddKey(1, 0, 1.5f, "{TAB}", null, "Tab");
            left = AddChars(1, left, "qwertyuiop[]\\", "QWERTYUIOP{}|");

            left = AddKey(2, 0, 1.75f, "CAPS", null, "Caps");
            left = AddChars(2, left, "asdfghjkl;'", "ASDFGHJKL:\"");
            AddKey(2, left, 2.25f, "{ENTER}", null, "Enter");

            left = AddKey(3, 0, 2.25f, "SHIFT", null, "Shift");
            left = AddChars(3, left, "zxcvbnm,./", "ZXCVBNM<>?");
            AddKey(3, left, 2.75f, "SHIFT", null, "Shift");

            AddKey(4, 4.5f, 6, " ", null, "Space");
        }

        private float AddChars(int row, float left, string normal, string shifted)
        {
            for (int i = 0; i < normal.Length; i++)
            {
                left = AddKey(row, left, 1, normal[i].ToString(), shifted[i].ToString(), null);
            }
            return left;
        }

        private float AddKey(int row, float left, float width, string normal, string shifted, string label)
        {
            Key key = new Key();
            key.Row = row;
            key.Left = left;
            key.Width = width;
            key.Normal = normal;
            key.Shifted = shifted;
            key.Label = label;
            keys.Add(key);
            return left + width;
        }

        private RectangleF GetKeyBounds(Key key)
        {
            float unitWidth = ClientSize.Width / 15f;
            float rowHeight = ClientSize.Height / 5f;
            return new RectangleF(key.Left * unitWidth, key.Row * rowHeight, key.Width * unitWidth, rowHeight);
        }

        private static bool IsLetter(Key key)
        {
            return key.Shifted != null && char.IsLetter(key.Normal[0]);
        }

        // The character the key gives now: letters follow Shift xor Caps Lock, others follow Shift.
        private string GetKeyText(Key key)
        {
            if (key.Shifted == null)
            {
                return key.Label;
            }
            bool upper = IsLetter(key) ? shiftDown != capsDown : shiftDown;
            return upper ? key.Shifted : key.Normal;
        }

        private bool IsKeyDown(Key key)
        {
            return (key.Normal == "SHIFT" && shiftDown) || (key.Normal == "CAPS" && capsDown);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (StringFormat format = new StringFormat())
            using (Pen border = new Pen(Color.FromArgb(120, 120, 120)))
            using (Brush upBrush = new SolidBrush(Color.FromArgb(250, 250, 250)))
            using (Brush downBrush = new SolidBrush(Color.FromArgb(160, 170, 190)))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                foreach (Key key in keys)
                {
                    RectangleF bounds = GetKeyBounds(key);
                    bounds.Inflate(-1.5f, -1.5f);
                    e.Graphics.FillRectangle(IsKeyDown(key) ? downBrush : upBrush, bounds);
                    e.Graphics.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    e.Graphics.DrawString(GetKeyText(key), Font, Brushes.Black, bounds, format);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            foreach (Key key in keys)
            {
                if (GetKeyBounds(key).Contains(e.Location))
                {
                    PressKey(key);
                    Invalidate();
                    return;
                }
            }
        }

        private void PressKey(Key key)
        {
            if (key.Normal == "SHIFT")
            {
                shiftDown = !shiftDown;
                return;
            }
            if (key.Normal == "CAPS")
            {
                capsDown = !capsDown;
                return;
            }
            string send = key.Normal;
            if (key.Shifted != null)
            {
                send = GetKeyText(key);
                if (SpecialChars.IndexOf(send[0]) >= 0)
                {
                    send = "+" + key.Normal;
                }
            }
            shiftDown = false;
            if (UserKeyPressed != null)
            {
                UserKeyPressed(this, new KeyboardEventArgs(send));
            }
        }
    }
}
