/*
 * Checks how the xSplashScreen window turns a fractional Progress into a bar position, that
 * closing sets the flag and puts Progress back to 100, and that a close issued right after a show
 * still takes effect. A second test shows that a repeated show keeps the open window and that
 * SetIsLan replaces the logo image.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace SplashScreen.Tests
{
    public class xSplashScreenTests
    {
        [Fact]
        public void ProgressReachesTheBarAndCloseFormFadesTheWindowOut()
        {
            xSplashScreen.SplashScreenClosed = false;
            Form form = Windows.Show(xSplashScreen.ShowSplashScreen, typeof(xSplashScreen), "ms_frmSplash");
            ProgressBarControl bar = Windows.Field<ProgressBarControl>(form, "mProgressBar");

            // Rounded half to even at the timer's repaint.
            xSplashScreen.Progress = 42.5;
            // 42.5 lies halfway between 42 and 44's neighbours and goes to the even 42; 43.5 goes
            // to the even 44, so plain round-half-up would fail the second wait.
            Windows.WaitFor(() => bar.Position == 42);
            xSplashScreen.Progress = 43.5;
            Windows.WaitFor(() => bar.Position == 44);

            Windows.Close(xSplashScreen.CloseForm, form);
            Assert.True(xSplashScreen.SplashScreenClosed);
            // After the close, Progress reads 100 again rather than the last 43.5.
            Assert.Equal(100, xSplashScreen.Progress);

            // A close right after the show reaches the new window.
            xSplashScreen.SplashScreenClosed = false;
            xSplashScreen.ShowSplashScreen();
            xSplashScreen.CloseForm();
            Windows.WaitFor(() => xSplashScreen.SplashScreenClosed);
        }

        [Fact]
        public void ASecondShowKeepsTheOpenWindowAndSetIsLanSwapsTheLogo()
        {
            Form form = Windows.Show(xSplashScreen.ShowSplashScreen, typeof(xSplashScreen), "ms_frmSplash");
            xSplashScreen.ShowSplashScreen();
            // The sleep gives a second window time to appear, if the show were going to make one,
            // before the static field is compared.
            Thread.Sleep(500);
            Assert.Same(form, Windows.Static(typeof(xSplashScreen), "ms_frmSplash"));

            PictureBox logo = Windows.Field<PictureBox>(form, "LogoGeneric");
            Image before = Windows.On(form, () => logo.Image);
            xSplashScreen.SetIsLan(true);
            // The image is read through On before and after, and the check only requires a
            // different instance.
            Assert.NotSame(before, Windows.On(form, () => logo.Image));

            Windows.Close(xSplashScreen.CloseForm, form);
        }
    }
}
