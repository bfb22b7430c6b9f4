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
            Windows.WaitFor(() => Windows.On(form, () => status.Text) == "Connecting to database" && bar.Position == 60);

            Windows.Close(xSplashScreen2.CloseForm, form);
            Assert.True(xSplashScreen2.SplashScreenClosed);
        }
    }
}
