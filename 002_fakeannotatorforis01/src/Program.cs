using System.Windows.Forms;

namespace fake_annotator_for_is01
{
    class Program
    {
        static void Main(string[] args)
        {
            string registryKey1 = @"HKEY_LOCAL_MACHINE\SOFTWARE\DORMETRO\Annotator";
            object registryContent1 = Microsoft.Win32.Registry.GetValue(registryKey1, "InstallLocation", null);
            string registryKey2 = @"HKEY_CURRENT_USER\SOFTWARE\DORMETRO\Annotator";
            object registryContent2 = Microsoft.Win32.Registry.GetValue(registryKey2, "InstallLocation", null); 
            string AnnotatorPath = null;
            if(registryContent1 != null)
            {
                AnnotatorPath = registryContent1.ToString() + @"\Annotator.exe";
            }
            else if(registryContent2 != null)
            {
                AnnotatorPath = registryContent2.ToString() + @"\Annotator.exe";
            }
            if (AnnotatorPath != null && System.IO.File.Exists(AnnotatorPath))
            {
                System.Diagnostics.Process.Start(AnnotatorPath);
            }
            else
            {
                DialogResult result = MessageBox.Show("Download Annotator From DORMETRO Website?"
                    , "Confirmation",  MessageBoxButtons.YesNo);
                if(result == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://support.vendor.example/support/qa/Annotator");
                }
            }
        }
    }
}
