/*
 * Drives the xDataAccess window only through its static calls and checks the results in the
 * window's private controls. ShowWaitForm and SetPopulateForm put it in populate mode, where the
 * bar climbs on its own and wraps back to zero. ShowSplashScreen opens it with the data-access
 * caption, and there Progress and SetProgressMax feed the bar. Each test that opens the window
 * closes it before ending, because the last test needs no window open to read the defaults.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using Xunit;

namespace SplashScreen.Tests
{
    public class xDataAccessTests
    {
        [Fact]
        public void ShowWaitFormOpensOnTopInPopulateModeWithALoopingBar()
        {
            Form form = Windows.Show(xDataAccess.ShowWaitForm, typeof(xDataAccess), "ms_frmSplashDA");
            Assert.True(xDataAccess.isOpen());
            Assert.True(form.TopMost);
            Assert.Equal("Poulating Form", Windows.Field<ProgressPanel>(form, "progressPanel1").Caption);

            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");
            // In the stub, reading Position is a plain field read, so polling it from the test
            // thread does not trip the cross-thread check.
            Windows.WaitFor(() => bar.Position > 0);
            // The write goes through On because setting Position invalidates the control. Setting
            // it to 100 and then seeing it come back to 0 shows that the bar wraps.
            Windows.On(form, () => bar.Position = 100);
            Windows.WaitFor(() => bar.Position == 0);
            xDataAccess.toFront();

            xDataAccess.CloseForm();
            // isOpen is already false when CloseForm returns, but the window is disposed only
            // later, hence the separate wait.
            Assert.False(xDataAccess.isOpen());
            Windows.WaitFor(() => form.IsDisposed);
        }

        [Fact]
        public void SetPopulateFormSwitchesTheOpenWindowToTheLoopingBar()
        {
            Form form = Windows.Show(xDataAccess.ShowSplashScreen, typeof(xDataAccess), "ms_frmSplashDA");
            ProgressPanel panel = Windows.Field<ProgressPanel>(form, "progressPanel1");
            Assert.Equal("Accessing Data", panel.Caption);

            xDataAccess.SetPopulateForm();
            Assert.Equal("Poulating Form", panel.Caption);
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");
            Windows.WaitFor(() => bar.Position > 0);

            Windows.Close(xDataAccess.CloseForm, form);
        }

        [Fact]
        public void ProgressReachesTheBarAndACloseRightAfterTheShowClosesTheWindow()
        {
            Form form = Windows.Show(xDataAccess.ShowSplashScreen, typeof(xDataAccess), "ms_frmSplashDA");
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");
            xDataAccess.Progress = 60;
            Windows.WaitFor(() => bar.Position == 60);
            Windows.Close(xDataAccess.CloseForm, form);

            // The flag is reset by hand so the wait sees this close and not the previous one. The
            // second window is never captured, so the flag is the only proof that the close
            // reached it.
            xDataAccess.SplashScreenClosed = false;
            xDataAccess.ShowSplashScreen();
            xDataAccess.CloseForm();
            Windows.WaitFor(() => xDataAccess.SplashScreenClosed);
        }

        [Fact]
        public void AutoProgressCountsTicksAndKeepsTheConversionError()
        {
            Form form = Windows.Show(xDataAccess.ShowSplashScreen, typeof(xDataAccess), "ms_frmSplashDA");
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");

            // 2000 ms at 50 ms a tick.
            xDataAccess.SetProgressMax(2000);
            Assert.True(xDataAccess.AutoProgress);
            // 40 = 2000 / 50.
            Assert.Equal(40, xDataAccess.ProgressMax);
            Windows.WaitFor(() => bar.Properties.Maximum == 40 && bar.Position > 0);

            xDataAccess.ProgressMax = double.NaN;
            // The error text is awaited rather than asserted at once, because the window applies
            // the new maximum later. After that, the bar's Maximum is expected at int.MaxValue.
            Windows.WaitFor(() => xDataAccess.ProgressError != "");
            Assert.Equal(int.MaxValue, bar.Properties.Maximum);

            Windows.Close(xDataAccess.CloseForm, form);
        }

        [Fact]
        public void WithNoWindowOpenTheGettersReadTheirDefaults()
        {
            // With nothing open, the statics fall back to these values rather than reading any
            // control.
            Assert.False(xDataAccess.isOpen());
            Assert.Equal(100, xDataAccess.Progress);
            Assert.Equal(100, xDataAccess.ProgressMax);
            Assert.False(xDataAccess.AutoProgress);
            Assert.Equal("", xDataAccess.ProgressError);
        }
    }
}
