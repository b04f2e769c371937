/*
 * Tests of starting the program: the forms and files a start makes, settings surviving a restart,
 * a second start while the single-instance mutex is held, and the uninstall switch handed on to
 * the system installer. The first two run the program in this process through App. The mutex test
 * calls the assembly's entry point on its own thread. The uninstall test starts the assembly under
 * mono as a separate process and reads what the installer program received.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using iwb;
using Xunit;

namespace Tests
{
    [Collection("desktop")]
    public class StartTests
    {
        static readonly string SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORMETRO_Annotator");

        [Fact]
        public void StartShowsTheLayersMenuAndTrayIconAndMakesItsFiles()
        {
            using (var app = new App())
            {
                // These layers must be visible right after start.
                foreach (string layer in new[] { "formPath", "formTools", "receive_event_form" })
                    Assert.True(app.Field<Form>(layer).Visible, layer);
                // These layers must be owned by the board form, app.Board.
                foreach (string layer in new[] { "formTransparent", "formPictures", "formSelectMask", "formSpotlightMask" })
                    Assert.Same(app.Board, app.Field<Form>(layer).Owner);
                Assert.Same(app.Field<Form>("formTools"), app.Field<IWBMainMenu>("iwbMenu").Parent);
                Assert.True(app.Field<NotifyIcon>("notifyIcon").Visible);
                Assert.True(Directory.Exists(Path.Combine(SaveFolder, iwb.Properties.Resources.str_default_dir_name)));
                // The settings file must exist in the roaming application-data folder once the
                // program has started.
                Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORMETRO", "IS-01", "Annotator.config")));
            }
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // A fresh Setting reads the stored width; the running app is then given one more than
            // that.
            int width = new Setting().color1.PenWidth;
            // The changed width must be written out by the time the app is disposed, since the
            // next Setting reads it back from storage.
            using (var app = new App())
                app.Field<Setting>("iwbSetting").color1.PenWidth = width + 1;
            Setting saved = new Setting();
            Assert.Equal(width + 1, saved.color1.PenWidth);
            // Restores the earlier width so later runs start from the same value.
            saved.color1.PenWidth = width;
            saved.Save();
        }

        [Fact]
        public void ASecondStartEndsAtOnce()
        {
            bool created;
            // The test takes the named mutex first; created must be true, or another instance
            // already holds it.
            using (var mutex = new Mutex(true, "IPEVOiwb", out created))
            {
                Assert.True(created);
                // The entry point runs on its own thread; with the mutex held it must return
                // within 5 seconds without opening a board.
                var main = new Thread(() => typeof(WhiteBoard).Assembly.EntryPoint.Invoke(null, null));
                main.Start();
                Assert.True(main.Join(5000));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is WhiteBoard);
            }
        }

        [Fact]
        public void UninstallCodeGoesToTheSystemInstaller()
        {
            // The system installer is another program: here a stand-in where the code looks for it records its arguments.
            string installer = "/msiexec.exe", log = Path.Combine(Path.GetTempPath(), "msiexec-args.txt");
            // Removes a log from an earlier run so only this run's arguments can pass.
            File.Delete(log);
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = installer };
            // The compiled program writes all the arguments it receives, joined by spaces, into
            // the log.
            string source = "class P { static void Main(string[] a) { System.IO.File.WriteAllText(@\"" + log + "\", string.Join(\" \", a)); } }";
            Assert.Empty(CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, source).Errors);
            try
            {
                // The program is started under mono with the uninstall switch /u and a code in
                // braces.
                var start = new ProcessStartInfo("mono", "\"" + typeof(WhiteBoard).Assembly.Location + "\" /u=\"{1234-ABCD}\"") { UseShellExecute = false };
                Process program = Process.Start(start);
                Assert.True(program.WaitForExit(20000));
                // The log may appear after the program exits; it is polled up to 50 times at 100
                // ms, about 5 seconds.
                for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
                // The code must be passed on after -x with its braces kept.
                Assert.Equal("-x {1234-ABCD}", File.ReadAllText(log));
            }
            finally { File.Delete(installer); }
        }
    }
}
