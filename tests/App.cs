using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iwb;

namespace Tests
{
    /// <summary>
    /// The whiteboard program as Program.Main starts it (a WhiteBoard form, shown), and a user's hands on it:
    /// its private fields, handlers and controls reached by name.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly WhiteBoard Board;

        static App()
        {
            // An exception in a handler or a test's timer would open Mono's exception dialog, which no one answers:
            // it goes on to the test instead.
            Application.ThreadException += (s, e) => { throw new TargetInvocationException(e.Exception); };
        }

        public App()
        {
            Board = new WhiteBoard();
            Board.Show();
            Pump(300);
        }

        public T Field<T>(string name) { return (T)Get(Board, name); }

        public static object Get(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(owner);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null) return p.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        public object Call(string method, params object[] args) { return Call(Board, method, args); }

        public static object Call(object owner, string method, params object[] args)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        try { return m.Invoke(owner, args); }
                        catch (TargetInvocationException e) { throw e.InnerException; }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        /// <summary>Clicks a control's Click handler as the user's click would.</summary>
        public static void Click(Control control) { Call(control, "OnClick", EventArgs.Empty); }

        /// <summary>A mouse drag over the drawing layer, as the user makes it.</summary>
        public void Drag(params System.Drawing.Point[] points)
        {
            Call("WhiteBoard_MouseDown", Board, Mouse(points[0]));
            for (int i = 1; i < points.Length; i++) Call("WhiteBoard_MouseMove", Board, Mouse(points[i]));
            Call("WhiteBoard_MouseUp", Board, Mouse(points[points.Length - 1]));
            Pump(50);
        }

        public static MouseEventArgs Mouse(System.Drawing.Point p) { return new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0); }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
        }

        public void Dispose()
        {
            Board.Close();
            Board.Dispose();
            Pump(100);
        }
    }
}
