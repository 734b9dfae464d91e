/*
 * Tests the RegisterWebBrowserError dialog in two ways: by reading the notice text it builds from
 * an error code and tips, and by clicking its buttons by name once it is shown. The button tests
 * point STUBS_LOG at a new temp file, then read the single command line that the launched
 * explorer.exe or cmd.exe writes there.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using csExWB;
using Xunit;

public class DialogTests
{
    static DialogResult PressWhileShown(RegisterWebBrowserError dialog, params string[] buttons)
    {
        // Clicking inside Shown means the modal loop is already running, so the last button must
        // close the dialog for ShowDialog to return.
        dialog.Shown += (sender, e) =>
        {
            foreach (string name in buttons)
                ((Button)dialog.Controls[name]).PerformClick();
        };
        return dialog.ShowDialog();
    }

    // Runs the buttons, then returns the line that the explorer.exe or cmd.exe stand-in wrote.
    static string StandInLine(string button)
    {
        string log = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("STUBS_LOG", log);
        PressWhileShown(new RegisterWebBrowserError("1", ""), button, "btnClose");
        // Polls up to 100 times at 100 ms each, about ten seconds, because the program is started
        // without waiting for it.
        for (int i = 0; i < 100 && new FileInfo(log).Length == 0; i++)
            Thread.Sleep(100);
        return File.ReadAllText(log).Trim();
    }

    [Fact]
    public void NoticeHoldsCodeAndOnlyGivenTips()
    {
        string withTips = new RegisterWebBrowserError("0x80070005", "拒绝访问").Controls["txtError"].Text;
        string without = new RegisterWebBrowserError("0x80070005", "").Controls["txtError"].Text;
        Assert.Contains("错误代码：0x80070005", withTips);
        // The tips line follows a blank line, and it appears only when tips are given.
        Assert.EndsWith("\r\n\r\n附加错误信息：拒绝访问", withTips);
        Assert.Contains("错误代码：0x80070005", without);
        Assert.DoesNotContain("附加错误信息", without);
    }

    [Fact]
    public void CloseReturnsCancel()
    {
        Assert.Equal(DialogResult.Cancel, PressWhileShown(new RegisterWebBrowserError("1", ""), "btnClose"));
    }

    [Fact]
    public void LocateDllSelectsItInExplorer()
    {
        Assert.Equal("explorer.exe \"/e,/select," + AppDomain.CurrentDomain.BaseDirectory + "System\\csExWBDLMan.dll\"",
            StandInLine("btnLocationFile"));
    }

    [Fact]
    public void OpenCmdRunsRegsvr32()
    {
        string dir = Environment.SystemDirectory;
        Assert.Equal("cmd.exe \"/k\" \"" + dir + "\\regsvr32.exe " + dir + "\\csExWBDLMan.dll\"", StandInLine("btnOpenCMD"));
    }
}
