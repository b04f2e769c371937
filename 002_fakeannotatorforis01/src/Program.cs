/*
 * Starts an installed Annotator.exe whose folder is read from an InstallLocation registry value,
 * using the machine-wide key before the per-user one. If no path results or the file is missing,
 * it asks the user whether to open a download page instead.
 */
using System.Windows.Forms;

namespace fake_annotator_for_is01
{
    class Program
    {
        static void Main(string[] args)
        {
            string machineKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\DORMETRO\Annotator";
            object machineInstallLocation = Microsoft.Win32.Registry.GetValue(machineKey, "InstallLocation", null);
            string userKey = @"HKEY_CURRENT_USER\SOFTWARE\DORMETRO\Annotator";
            object userInstallLocation = Microsoft.Win32.Registry.GetValue(userKey, "InstallLocation", null); 
            string AnnotatorPath = null;
            // A machine value, when present, is used even if the per-user value also exists.
            if(machineInstallLocation != null)
            {
                AnnotatorPath = machineInstallLocation.ToString() + @"\Annotator.exe";
            }
            else if(userInstallLocation != null)
            {
                AnnotatorPath = userInstallLocation.ToString() + @"\Annotator.exe";
            }
            if (AnnotatorPath != null && System.IO.File.Exists(AnnotatorPath))
            {
                System.Diagnostics.Process.Start(AnnotatorPath);
            }
            else
            {
                DialogResult result = MessageBox.Show("Download Annotator From DORMETRO Website?"
                    , "Confirmation",  MessageBoxButtons.YesNo);
                // Any answer other than Yes ends the program without action.
                if(result == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://support.vendor.example/support/qa/Annotator");
                }
            }
        }
    }
}
