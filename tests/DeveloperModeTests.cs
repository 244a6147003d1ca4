using System.Windows.Forms;
using ExpoMRF4Utility;
using Xunit;

public class DeveloperModeTests
{
    /// <summary>
    /// Opens the dialog as Ctrl+Shift+D does (MainWindow.ChangeDeveloperMode), types the password and
    /// presses OK. A timer closes whatever window is on top, so a refusal's message box and then the
    /// dialog left open are closed in turn; the count says how many it had to close.
    /// </summary>
    private static (bool developerMode, int closedByTimer) EnterPassword(string password)
    {
        var closedByTimer = 0;
        using (var enterDeveloperModeWin = new EnterDeveloperModeWin(false))
        using (var timer = new Timer { Interval = 300 })
        {
            timer.Tick += (s, e) =>
            {
                Application.OpenForms[Application.OpenForms.Count - 1].Close();
                closedByTimer++;
            };
            enterDeveloperModeWin.Shown += (s, e) =>
            {
                enterDeveloperModeWin.Controls["PasswordTextBox"].Text = password;
                timer.Start();
                ((Button)enterDeveloperModeWin.Controls["OKButton"]).PerformClick();
            };
            enterDeveloperModeWin.ShowDialog();
            return (enterDeveloperModeWin.DeveloperMode, closedByTimer);
        }
    }

    [Fact]
    public void TheRightPasswordEntersDeveloperModeAndAWrongOneIsRefused()
    {
        Assert.Equal((true, 0), EnterPassword("DEVELOPER_PASSWORD_PLACEHOLDER"));
        Assert.Equal((false, 2), EnterPassword("asdf"));
    }
}
