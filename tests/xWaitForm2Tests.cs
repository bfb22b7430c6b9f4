/*
 * Opens the xWaitForm2 window, waits for it to fade in and for its bar to start looping, and
 * proves the bar wraps by forcing it to 100. It then checks that SetStatus lands in the progress
 * panel and that CloseForm sets the closed flag.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using Xunit;

namespace SplashScreen.Tests
{
    public class xWaitForm2Tests
    {
        [Fact]
        public void FadesInWithALoopingBarAndCloseFormClosesIt()
        {
            xWaitForm2.SplashScreenClosed = false;
            Form form = Windows.Show(xWaitForm2.ShowWaitForm, typeof(xWaitForm2), "ms_frmSplashDA");
            Windows.WaitFor(() => form.Opacity >= 1);

            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");
            Windows.WaitFor(() => bar.Position > 0);
            Windows.On(form, () => bar.Position = 100);
            Windows.WaitFor(() => bar.Position == 0);

            // Here SetStatus writes the panel's Description, not a label, and the text arrives
            // later, hence the wait.
            xWaitForm2.SetStatus("Loading customers");
            ProgressPanel panel = Windows.Field<ProgressPanel>(form, "progressPanel1");
            Windows.WaitFor(() => panel.Description == "Loading customers");

            Windows.Close(xWaitForm2.CloseForm, form);
            Assert.True(xWaitForm2.SplashScreenClosed);
        }
    }
}
