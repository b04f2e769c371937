using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace KeyboardClassLibrary
{
    //Enum to return keyboard version
    [Category("Keyboard Type")]
    [Description("Type of keyboard to use")]
    public enum BoW { Standard, Alphabetical, Kids };
    //Deleagate to return logs from keyboard keys to object 
    public delegate void KeyboardDelegate(object sender, KeyboardEventArgs e);
}
