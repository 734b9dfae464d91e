using System;
using System.Windows.Forms;
using csExWB;

namespace Example
{
    /// <summary>
    /// Does the host's part: shows the dialog for the error code and extra tips given on the
    /// command line and prints what it returned.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string code = args.Length > 0 ? args[0] : "";
            string extraTips = args.Length > 1 ? args[1] : "";
            using (RegisterWebBrowserError dialog = new RegisterWebBrowserError(code, extraTips))
            {
                Console.WriteLine(dialog.ShowDialog());
            }
        }
    }
}
