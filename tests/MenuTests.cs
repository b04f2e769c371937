using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iwb;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    [Collection("desktop")]
    public class MenuTests
    {
        const string PresenterKey = @"Software\DORMETRO\Presenter";
        const string UninstallKey = @"SOFTWARE\Wow6432node\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Wiped and recreated by each StandIns call, so Started counts only runs since then.
        /// </summary>
        static readonly string Runs = Path.Combine(Path.GetTempPath(), "wE-runs");

        [Fact]
        public void RecordingShowsTheNoticeThenTimesAndRecordsTheScreenWithoutSound()
        {
            using (var app = new App())
            {
                Control recorder = Find(app.Field<IWBMainMenu>("iwbMenu"), "btnRecorder");
                string folder = app.Field<string>("strSavingPath");
                // An empty file numbered 0041 for today stands before the recording, which the
                // test then expects under the number 0042.
                string next = Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd_") + "0041.png");
                File.WriteAllText(next, "");
                Bitmap notice = null;
                // The click below blocks while the notice runs, so a second thread copies the
                // board's background after 1.5 seconds.
                var look = new Thread(() => { Thread.Sleep(1500); notice = new Bitmap(app.Board.BackgroundImage); });
                look.Start();
                App.Click(recorder);
                look.Join();
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // The pixel 10 to the right of 13% of the working area's width, at half its
                // height, must be the notice's translucent grey.
                Assert.Equal(Color.FromArgb(180, 50, 50, 50), notice.GetPixel(area.Width * 13 / 100 + 10, area.Height / 2));
                UCTimer timer = app.Field<UCTimer>("now_recording_timer");
                App.Pump(3000);
                Assert.True(timer.Visible);
                // The label's fixed-width, zero-padded form lets an ordinal comparison act as a
                // time comparison: "00:00:03" sorts after "00:00:02".
                Assert.True(string.CompareOrdinal(Find(timer, "labelTimer").Text, "00:00:02") >= 0, Find(timer, "labelTimer").Text);
                // The second click stops the recording; a Win32Exception from opening the folder,
                // wrapped by the reflected call, is let pass.
                try { App.Click(recorder); }
                catch (TargetInvocationException e) when (e.InnerException is Win32Exception) { } // opening the folder: Process.Start(folder) fails under Mono
                Assert.False(timer.Visible);
                File.Delete(next);
                string video = next.Replace("0041.png", "0042_screen_record.wmv").Replace('\\', '/');
                // one stream, the screen's video: no sound, as no audio device is chosen
                Assert.Equal("video," + app.Board.Width + "," + app.Board.Height, Probe(video, "stream=codec_type,width,height"));
                Assert.True(double.Parse(Probe(video, "format=duration"), CultureInfo.InvariantCulture) > 0); // ffmpeg starts late on a busy machine
                File.Delete(video);
            }
        }

        [Fact]
        public void PresenterStartsFromItsOwnKeyOrFromTheUninstallEntries()
        {
            string folder = StandIns("Presenter.exe");
            using (var app = new App())
            {
                Control presenter = Find(app.Field<IWBMainMenu>("iwbMenu"), "btnPresenter");
                var message = new string[2];
                using (AnswerMessageBox(message))
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PresenterKey))
                        key.SetValue("InstallLocation", folder);
                    App.Click(presenter);
                    Assert.Equal(1, Started("Presenter.exe"));
                    // Deleted so the second start can only come from the uninstall entry, found by
                    // its DisplayName, Publisher and InstallLocation values.
                    Registry.CurrentUser.DeleteSubKeyTree(PresenterKey);
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey + @"\{PRESENTER}"))
                    {
                        key.SetValue("DisplayName", "Presenter 2");
                        key.SetValue("Publisher", "DORMETRO Inc.");
                        key.SetValue("InstallLocation", folder);
                    }
                    App.Click(presenter);
                    Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + @"\{PRESENTER}");
                    Assert.Equal(2, Started("Presenter.exe"));
                    // No message box appeared, so message[0] was never filled.
                    Assert.Null(message[0]);
                }
            }
        }

        [Fact]
        public void SetLanguageChangesMenuTextsAndTheNotInstalledMessage()
        {
            // The uninstall key is on every Windows host, not in Mono's new registry (/etc/mono/registry): made here.
            Registry.LocalMachine.CreateSubKey(UninstallKey).Close();
            using (var app = new App())
            {
                app.Board.SetLanguage("fr");
                Assert.Equal("Présentateur", Find(app.Field<IWBMainMenu>("iwbMenu"), "btnPresenter").Text);
                Assert.Equal("Paramètres", app.Field<ContextMenu>("notifyIconContextMenu").MenuItems[0].Text);
                var message = new string[2];
                // The box the click shows when no Presenter is found is answered, its text and
                // caption kept for the check.
                AnswerMessageBox(message);
                App.Click(Find(app.Field<IWBMainMenu>("iwbMenu"), "btnPresenter"));
                Assert.Equal(new[] { "L'outil de présentation n'est pas installé sur cet ordinateur.", "Outil de présentation" }, message);
                app.Board.SetLanguage("en");
            }
        }

        [Fact]
        public void SettingsShowsTheAboutTabAndAppliesAndSavesTheChosenLanguage()
        {
            Assembly program = typeof(WhiteBoard).Assembly;
            using (var app = new App())
            {
                string[] about = null;
                WhenShown("UCSettings", settings =>
                {
                    about = new[] { Find(settings, "labeVersionDisplay").Text, Find(settings, "labelCopyright").Text };
                    ((RadioButton)Find(settings, "rbLangDe")).Checked = true;
                    App.Click(Find(settings, "btnComfirm"));
                });
                App.Click(Find(app.Field<IWBMainMenu>("iwbMenu"), "btnSetting"));
                // Version.ToString(3) gives major, minor and build, such as "1.2.3".
                Assert.Equal(program.GetName().Version.ToString(3), about[0]);
                Assert.Equal(program.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright, about[1]);
                // Confirming with German selected changes texts outside the settings form too: the
                // tray menu, the menu button and the copy panel.
                Assert.Equal("Einstellungen", app.Field<ContextMenu>("notifyIconContextMenu").MenuItems[0].Text);
                Assert.Equal("Einstellungen", Find(app.Field<IWBMainMenu>("iwbMenu"), "btnSetting").Text);
                Assert.Equal("Abbrechen", Find(app.Field<UCCopyItems>("ucCopyItems"), "btnCancel").Text);
            }
            Setting saved = new Setting();
            Assert.Equal("de", saved.language.Lang);
            // The saved language is set back to English for the tests that follow.
            saved.language.Lang = "en";
            saved.Save();
        }

        [Fact]
        public void SettingsPanelHasItsControlsWhereItsResxSays()
        {
            using (var app = new App())
            {
                var places = new List<string>();
                WhenShown("UCSettings", settings =>
                {
                    // Each key of UCSettings' invariant resources ending in ".Location" names a
                    // control, and the entry records the name, the resource point and the
                    // control's actual point.
                    foreach (DictionaryEntry entry in new ComponentResourceManager(typeof(UCSettings)).GetResourceSet(CultureInfo.InvariantCulture, true, true))
                    {
                        string name = ((string)entry.Key).Replace(".Location", "");
                        if (name != (string)entry.Key && name != "labeVersionDisplay") // that one SetCultureInfo puts beside its label
                            places.Add(name + " " + entry.Value + " " + Find(settings, name).Location);
                    }
                    settings.Close();
                });
                App.Click(Find(app.Field<IWBMainMenu>("iwbMenu"), "btnSetting"));
                // Point prints as {X=12,Y=22}, with no space, so each entry splits into three
                // fields; this check also makes sure the list is not empty.
                Assert.Contains("btnDriver {X=12,Y=22} {X=12,Y=22}", places);
                Assert.All(places, place => Assert.Equal(place.Split(' ')[1], place.Split(' ')[2]));
            }
        }

        [Fact]
        public void AudioDeviceChosenInSettingsIsSaved()
        {
            Setting setting = new Setting();
            // Saved as -1 first, so choosing index 0 is a real change that must reach the file.
            setting.audio_selection_index.MyAudioSelect = -1;
            setting.Save();
            using (var app = new App())
            {
                object first = null;
                WhenShown("UCSettings", settings =>
                {
                    ComboBox devices = ((UCSettings)settings).comboBox_audio_list;
                    first = devices.Items[0];
                    devices.SelectedIndex = 0;
                    settings.Close();
                });
                App.Click(Find(app.Field<IWBMainMenu>("iwbMenu"), "btnSetting"));
                Assert.Equal("None", first);
            }
            Assert.Equal(0, new Setting().audio_selection_index.MyAudioSelect);
        }

        [Fact]
        public void SensorButtonsStartTheirProgramsOrElseTheDriver()
        {
            string folder = StandIns("IS-01_driver.exe", "Calibration.exe", "Sensor Cam Diagnosis.exe");
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                using (var app = new App())
                {
                    WhenShown("UCSettings", settings =>
                    {
                        foreach (string button in new[] { "btnDriver", "btnCalibrate", "btnDiagnose" }) App.Click(Find(settings, button));
                        // Waits until Calibration.exe has run before deleting it; the next
                        // btnCalibrate click then starts the driver instead, so the driver counts
                        // two starts.
                        Started("Calibration.exe");
                        File.Delete("Calibration.exe");
                        App.Click(Find(settings, "btnCalibrate")); // starts the driver; the window it then messages is not found (libuser32 stand-in)
                        settings.Close();
                    });
                    App.Click(Find(app.Field<IWBMainMenu>("iwbMenu"), "btnSetting"));
                    Assert.Equal(2, Started("IS-01_driver.exe"));
                    Assert.Equal(1, Started("Sensor Cam Diagnosis.exe"));
                }
            }
            finally { Environment.CurrentDirectory = current; }
        }

        [Fact]
        public void TrayMenuOpensSettingsAndExitSavesTheSettings()
        {
            // No using: Exit disposes the board itself.
            var app = new App();
            bool shown = false;
            WhenShown("UCSettings", settings => { shown = true; settings.Close(); });
            ContextMenu tray = app.Field<ContextMenu>("notifyIconContextMenu");
            tray.MenuItems[0].PerformClick();
            // Changed in the live Setting, so only the save on Exit can put 3 in the file; it is
            // set back to 0 afterwards.
            app.Field<Setting>("iwbSetting").audio_selection_index.MyAudioSelect = 3;
            tray.MenuItems[2].PerformClick();
            Assert.True(shown);
            Assert.True(app.Board.IsDisposed);
            Assert.False(app.Field<NotifyIcon>("notifyIcon").Visible);
            Setting saved = new Setting();
            Assert.Equal(3, saved.audio_selection_index.MyAudioSelect);
            saved.audio_selection_index.MyAudioSelect = 0;
            saved.Save();
        }

        [Fact]
        public void HideButtonHidesTheMenuAndTheExpandButtonAtItsSideBringsItBack()
        {
            using (var app = new App())
            {
                IWBMainMenu menu = app.Field<IWBMainMenu>("iwbMenu");
                Control left = app.Field<Control>("btnExpandMenuLeft"), right = app.Field<Control>("btnExpandMenuRight");
                App.Click(Find(menu, "btnHide"));
                Assert.False(menu.Visible);
                Assert.True(right.Visible);
                App.Click(right);
                Assert.True(menu.Visible);
                // Shown from the right-side button, the menu sits flush with the board's right
                // edge: Left equals Board.Width minus menu.Width.
                Assert.Equal(app.Board.Width - menu.Width, menu.Left);
                Assert.False(right.Visible);
                App.Click(left); // moves the menu to the left side
                App.Click(Find(menu, "btnHide"));
                Assert.False(menu.Visible);
                Assert.True(left.Visible);
                App.Click(left);
                Assert.True(menu.Visible);
                Assert.Equal(0, menu.Left);
            }
        }

        /// <summary>
        /// Searches all nested controls; with no match the [0] index throws.
        /// </summary>
        static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

        /// <summary>Answers a modal form of the named type once it shows, from a timer as the user's hands.</summary>
        static System.Windows.Forms.Timer WhenShown(string type, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts; stopping the timer before answering makes the answer
                // run once.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type);
                if (form == null) return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            // Returned so callers can dispose it; a timer left running keeps ticking until a
            // matching form shows.
            return timer;
        }

        /// <summary>Fills in the next message box's text and caption when it shows, and answers it OK.</summary>
        static IDisposable AnswerMessageBox(string[] message)
        {
            return WhenShown("MessageBoxForm", box =>
            {
                // msgbox_text is read by name through App.Get, and the form's Text is the caption;
                // setting DialogResult closes the modal box.
                message[0] = (string)App.Get(box, "msgbox_text");
                message[1] = box.Text;
                box.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>Stand-ins for other programs in a new folder: each run leaves a file named after it in the folder Runs.</summary>
        static string StandIns(params string[] names)
        {
            string folder = Path.Combine(Path.GetTempPath(), "wE-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            if (Directory.Exists(Runs)) Directory.Delete(Runs, true);
            Directory.CreateDirectory(Runs);
            string source = "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(@\"" + Runs + "\", System.IO.Path.GetFileName(typeof(P).Assembly.Location) + System.Guid.NewGuid()), \"\"); } }";
            foreach (string name in names)
            {
                var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(folder, name) };
                Assert.Empty(CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, source).Errors);
            }
            return folder;
        }

        /// <summary>How many times the program started so far, waiting a few seconds for late starts.</summary>
        static int Started(string name)
        {
            // Started programs run on their own, so three seconds pass before counting.
            App.Pump(3000);
            return Directory.GetFiles(Runs, name + "*").Length;
        }

        static string Probe(string file, string entries)
        {
            // "-v error" keeps only errors and "csv=p=0" drops the section name; UseShellExecute
            // must be false to redirect the output.
            var info = new ProcessStartInfo("ffprobe", "-v error -show_entries " + entries + " -of csv=p=0 \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            Process probe = Process.Start(info);
            // The output is read to its end before WaitForExit so a full pipe cannot block
            // ffprobe.
            string output = probe.StandardOutput.ReadToEnd().Trim();
            probe.WaitForExit();
            return output;
        }
    }
}
