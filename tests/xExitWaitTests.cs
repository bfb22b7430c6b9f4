/*
 * Shows the exit window, waits for its opacity to reach full, then closes it and expects the
 * closed flag, which is reset first so a flag left over from before cannot pass the check.
 */
using System.Windows.Forms;
using Xunit;

namespace SplashScreen.Tests
{
    public class xExitWaitTests
    {
        [Fact]
        public void FadesInAndCloseFormClosesIt()
        {
            xExitWait.SplashScreenClosed = false;
            Form form = Windows.Show(xExitWait.ShowSplashScreen, typeof(xExitWait), "ms_frmSplash");
            Windows.WaitFor(() => form.Opacity >= 1);

            Windows.Close(xExitWait.CloseForm, form);
            Assert.True(xExitWait.SplashScreenClosed);
        }
    }
}
