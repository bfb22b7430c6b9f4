/*
 * Checks that SetStatus and Progress reach the xUpdateStatus label and bar, then calls
 * SetWaitCursor and BringToFrontStatic and expects the wait cursor on the window. Finally it
 * checks that CloseForm disposes the window and sets the closed flag, which is reset first.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace SplashScreen.Tests
{
    public class xUpdateStatusTests
    {
        [Fact]
        public void StatusAndProgressReachTheControlsAndCloseFormClosesIt()
        {
            xUpdateStatus.SplashScreenClosed = false;
            Form form = Windows.Show(xUpdateStatus.ShowSplashScreen, typeof(xUpdateStatus), "ms_frmSplash");
            LabelControl status = Windows.Field<LabelControl>(form, "lblStatus");
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");

            xUpdateStatus.SetStatus("Connecting to database");
            xUpdateStatus.Progress = 60;
            Windows.WaitFor(() => Windows.On(form, () => status.Text) == "Connecting to database" && bar.Position == 60);
            xUpdateStatus.SetWaitCursor();
            // BringToFrontStatic comes between setting the cursor and reading it, so the test also
            // expects the cursor to survive that call.
            xUpdateStatus.BringToFrontStatic();
            Assert.Same(Cursors.WaitCursor, Windows.On(form, () => form.Cursor));

            Windows.Close(xUpdateStatus.CloseForm, form);
            Assert.True(xUpdateStatus.SplashScreenClosed);
        }
    }
}
