namespace Lv
{
    /// <summary>
    /// Starts programs, files and folders through the shell.
    /// </summary>
    public static class Process
    {
        public static void ProcessStart(string fileName, string arguments = "")
        {
            System.Diagnostics.Process.Start(fileName, arguments)?.Dispose();
        }
    }
}
