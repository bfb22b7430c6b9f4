/*
 * Picks one of six status windows by the first argument and binds that window's static show,
 * status, progress, close and closed-flag calls to delegates, so the rest of Main runs the same
 * sequence for any choice. The sequence shows Form1, shows the status window, pushes eleven status
 * and progress steps, asks the window to close, then waits on its closed flag. Every wait goes
 * through Pump, which lets Form1 handle its messages between short sleeps instead of blocking it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SplashScreen;

/// <summary>
/// A host program: Form1 is its main window, and the window named by the one argument (splash,
/// splash2, update, data, wait or exit) reports its startup work.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Action show, close;
        Action<string> setStatus;
        // Only setProgress starts as null, because the exit case binds no progress call and the
        // loop checks for that; every other delegate is assigned in each case, and the default
        // case throws.
        Action<double> setProgress = null;
        Func<bool> closed;
        switch (args[0])
        {
            case "splash":
                show = xSplashScreen.ShowSplashScreen; setStatus = xSplashScreen.SetStatus; setProgress = p => xSplashScreen.Progress = p;
                close = xSplashScreen.CloseForm; closed = () => xSplashScreen.SplashScreenClosed; break;
            case "splash2":
                show = xSplashScreen2.ShowSplashScreen; setStatus = xSplashScreen2.SetStatus; setProgress = p => xSplashScreen2.Progress = p;
                close = xSplashScreen2.CloseForm; closed = () => xSplashScreen2.SplashScreenClosed; break;
            case "update":
                show = xUpdateStatus.ShowSplashScreen; setStatus = xUpdateStatus.SetStatus; setProgress = p => xUpdateStatus.Progress = p;
                close = xUpdateStatus.CloseForm; closed = () => xUpdateStatus.SplashScreenClosed; break;
            case "data":
                show = xDataAccess.ShowSplashScreen; setStatus = xDataAccess.SetStatus; setProgress = p => xDataAccess.Progress = p;
                close = xDataAccess.CloseForm; closed = () => xDataAccess.SplashScreenClosed; break;
            case "wait":
                show = xWaitForm2.ShowWaitForm; setStatus = xWaitForm2.SetStatus; setProgress = p => xWaitForm2.Progress = p;
                close = xWaitForm2.CloseForm; closed = () => xWaitForm2.SplashScreenClosed; break;
            case "exit":
                show = xExitWait.ShowSplashScreen; setStatus = xExitWait.SetStatus;
                close = xExitWait.CloseForm; closed = () => xExitWait.SplashScreenClosed; break;
            default:
                throw new ArgumentException("unknown window: " + args[0]);
        }

        Form1 main = new Form1();
        main.Show();
        show();
        // isOpen can still be false right after show returns, so the host pumps in 50 ms slices
        // until the data window is open and only then hands main to SetParent.
        if (args[0] == "data")
        {
            while (!xDataAccess.isOpen())
                Pump(50);
            xDataAccess.SetParent(main);
        }
        // The steps are 0, 10, …, 100, eleven in all, with 300 ms of pumping after each, so the
        // run lasts about 3.3 s before close.
        for (int step = 0; step <= 100; step += 10)
        {
            setStatus("Starting up: " + step + "%");
            if (setProgress != null)
                setProgress(step);
            Pump(300);
        }
        // close only starts the closing, so the closed flag is polled afterwards while main keeps
        // pumping.
        close();
        while (!closed())
            Pump(50);
    }

    /// <summary>
    /// Keeps the main window painting while the host waits.
    /// </summary>
    static void Pump(int milliseconds)
    {
        // Messages that arrive during the sleep wait until the next Pump call.
        Application.DoEvents();
        Thread.Sleep(milliseconds);
    }
}
