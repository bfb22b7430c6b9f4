/*
 * Checks that SetStatus and Progress reach the xSplashScreen2 label and bar, that SetWaitCursor
 * sets the window's cursor, and that CloseForm raises the closed flag. The check also covers a
 * close issued right after a show, whose window the test never captures.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace SplashScreen.Tests
{
    public class xSplashScreen2Tests
    {
        [Fact]
        public void StatusAndProgressReachTheControlsAndCloseFormClosesIt()
        {
            xSplashScreen2.SplashScreenClosed = false;
            Form form = Windows.Show(xSplashScreen2.ShowSplashScreen, typeof(xSplashScreen2), "ms_frmSplash");
            LabelControl status = Windows.Field<LabelControl>(form, "lblStatus");
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");

            xSplashScreen2.SetStatus("Connecting to database");
            xSplashScreen2.Progress = 60;
            // Both values are applied later, so the test polls for them. The label text is read on
            // the window's own thread through On.
            Windows.WaitFor(() => Windows.On(form, () => status.Text) == "Connecting to database" && bar.Position == 60);
            xSplashScreen2.SetWaitCursor();
            // The cursor is read through On as well, and it must be the exact shared WaitCursor
            // instance.
            Assert.Same(Cursors.WaitCursor, Windows.On(form, () => form.Cursor));

            Windows.Close(xSplashScreen2.CloseForm, form);
            Assert.True(xSplashScreen2.SplashScreenClosed);

            // A close right after the show reaches the new window.
            xSplashScreen2.SplashScreenClosed = false;
            xSplashScreen2.ShowSplashScreen();
            xSplashScreen2.CloseForm();
            Windows.WaitFor(() => xSplashScreen2.SplashScreenClosed);
        }
    }
}
