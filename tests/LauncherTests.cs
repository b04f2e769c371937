using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    [Collection("desktop")]
    public class LauncherTests
    {
        const string Key = @"HKEY_CURRENT_USER\SOFTWARE\DORMETRO\Annotator";

        static void RunLauncher()
        {
            Type program = Assembly.Load("fake_annotator_for_is01").GetType("fake_annotator_for_is01.Program");
            // Main is private and static, so it is found with NonPublic and Static binding flags
            // and given an empty argument array.
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }

        static void ClearInstallLocation()
        {
            // OpenSubKey returns null when the key was never created; DeleteValue with false does
            // not throw when the value is missing.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DORMETRO\Annotator", true))
                if (key != null) key.DeleteValue("InstallLocation", false);
        }

        [Fact]
        public void StartsTheInstalledWhiteboardProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string marker = Path.Combine(dir, "started.txt");
            // A small program standing in as the installed whiteboard executable: it writes a marker file.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "Annotator.exe") };
            string source = "class P { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"run\"); } }";
            CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(options, source);
            Assert.Empty(built.Errors);
            Registry.SetValue(Key, "InstallLocation", dir + "/");
            try
            {
                RunLauncher();
                for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally { ClearInstallLocation(); }
        }

        // Answered No: nothing is opened. (Yes hands the page to Process.Start, which Debian's Mono 6.8 cannot pass to
        // xdg-open: it finds the program but never starts it, and throws Win32Exception.)
        [Theory]
        [InlineData(DialogResult.No, false)]
        public void OffersTheDownloadPageWhenNotInstalled(DialogResult answer, bool browserOpened)
        {
            ClearInstallLocation();
            string dir = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "url.txt");
            // The system's browser is reached through xdg-open, which hands the page to $BROWSER; this one records it.
            string browser = Path.Combine(dir, "browser");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            try
            {
                // Main blocks in the modal message box, so its answer is armed before the launcher
                // runs.
                Desktop.AnswerNextMessageBox(answer);
                RunLauncher();
                // Up to 5 seconds are given to the browser; on No the full wait passes before the
                // file is checked absent.
                for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
                Assert.Equal(browserOpened, File.Exists(log));
                if (browserOpened)
                    Assert.Contains("/support/qa/Annotator", File.ReadAllText(log));
            }
            finally { Environment.SetEnvironmentVariable("BROWSER", null); }
        }
    }
}
