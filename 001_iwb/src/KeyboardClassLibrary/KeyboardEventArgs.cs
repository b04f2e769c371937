/*
 * Event data that carries the pressed key as a string, set once in the constructor and read-only
 * after that.
 */
using System;

namespace KeyboardClassLibrary
{
    public class KeyboardEventArgs : EventArgs
    {
        private readonly string pvtKeyboardKeyPressed;

        public KeyboardEventArgs(string KeyboardKeyPressed)
        {
            this.pvtKeyboardKeyPressed = KeyboardKeyPressed;
        }

        public string KeyboardKeyPressed
        {
            get { return this.pvtKeyboardKeyPressed; }
        }
    }
}
