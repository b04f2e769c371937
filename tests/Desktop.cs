using System;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Answers the message boxes that the programs show, as a user would click them.</summary>
    public static class Desktop
    {
        public static void AnswerNextMessageBox(DialogResult answer)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                box.DialogResult = answer;
            };
            timer.Start();
        }
    }
}
