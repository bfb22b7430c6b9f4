/*
 * Shows one data-access or wait window on its own background UI thread, and other threads drive it
 * through static members. A show method starts a thread that builds the form, stores it in a
 * shared static field and runs its message loop, while the caller waits for the window handle. A
 * 50 ms timer fades the window in, copies the status text and moves the bar in one of three ways:
 * a set percentage, auto-timed steps or a slow looping populate bar. CloseForm reverses the fade
 * and clears the statics, and the timer closes the window once it is transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    /// Summary description for xDataAccess.
    /// </summary>
    public class xDataAccess : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared single instance; while it is null every static setter, Invoke wrapper and toFront
        /// returns without effect.
        /// </summary>
        private static xDataAccess ms_frmSplashDA = null;
        private static System.Threading.Thread ms_oThreadDA = null;
        /// <summary>
        /// Length of one tick; the fade speeds, the auto-progress step and the division in
        /// SetProgressMax all depend on it.
        /// </summary>
        public const int TIMER_INTERVAL = 50;   // Timer tick in milliseconds

        


        /// <summary>
        /// Set by the timer just before the window closes after a fade-out; nothing in this class
        /// sets it back to false.
        /// </summary>
        public static bool SplashScreenClosed = false;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Opacity added each tick: 0.05 takes the window from 0 to 1 in about 20 ticks, roughly
        /// one second. CloseForm makes it negative to fade out.
        /// </summary>
        private double m_dblOpacityIncrementDA = 0.05;
        /// <summary>
        /// Fade-out step: from full opacity, 0.1 reaches 0 in about 10 ticks, roughly half a
        /// second, and the next tick closes the window.
        /// </summary>
        private double m_dblOpacityDecrementDA = 0.1;
        private string m_sStatus = "";
        private int isBOSflag = 1;
        private DevExpress.XtraEditors.ProgressBarControl mProgressBar;
        /// <summary>
        /// Percentage written through Progress; the bar follows it only while it is above 0 and at
        /// most 100.
        /// </summary>
        private double m_dblCompletionFraction = 0.0;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        
        /// <summary>
        /// Tick count for auto progress, not a percentage; SetProgressMax fills it by dividing a
        /// duration by the tick length.
        /// </summary>
        private double progressMax = 100.0;
        private bool autoProgress = false;
        public bool isPopulate = false;
        /// <summary>
        /// Ticks counted since the last populate step.
        /// </summary>
        private long mProcessInterval = 0;
        /// <summary>
        /// Ensures only the message of the first conversion failure is kept in progressError.
        /// </summary>
        private bool noErrorCaught = true;
        private string progressError = "";
        

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public xDataAccess()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Starts invisible so the first ticks fade it in.
            this.Opacity = 0;
            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();
        }


        private void xDataAccess_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on the background thread: the form is built and pumped on the same thread, and
        /// Application.Run blocks here until the window closes.
        /// </summary>
        static void ShowForm()
        {
            // Setup Splash Screen
            ms_frmSplashDA = new xDataAccess();

            // Run it
            System.Windows.Forms.Application.Run(ms_frmSplashDA);
        }

        static void ShowFormWait()
        {
            // Setup Splash Screen
            ms_frmSplashDA = new xDataAccess();
            // Waiting variant: starts in populate mode with its own caption and stays above other
            // windows.
            ms_frmSplashDA.isPopulate = true;
            ms_frmSplashDA.progressPanel1.Caption = "Poulating Form";
            ms_frmSplashDA.progressPanel1.Description = "Please Wait...";
            ms_frmSplashDA.TopMost = true;

            // Run it
            System.Windows.Forms.Application.Run(ms_frmSplashDA);
        }

        static void ShowFormWaitAlt()
        {
            // Setup Splash Screen
            ms_frmSplashDA = new xDataAccess();
            ms_frmSplashDA.isPopulate = true;
            ms_frmSplashDA.progressPanel1.Caption = "Poulating Form";
            ms_frmSplashDA.progressPanel1.Description = "Please Wait...";
            // Differs from ShowFormWait only in not staying on top.
            ms_frmSplashDA.TopMost = false;

            // Run it
            System.Windows.Forms.Application.Run(ms_frmSplashDA);
        }
        public static void CloseForm()
        {
            // Only changes the fade direction; the window keeps fading and closes itself from the
            // timer on its own thread. Clearing the statics at once makes isOpen false and lets a
            // new show start while the old window is still fading.
            if (ms_frmSplashDA != null)
            {
                // Make it start going away
                ms_frmSplashDA.m_dblOpacityIncrementDA = -ms_frmSplashDA.m_dblOpacityDecrementDA;
            }
            ms_oThreadDA = null;
            ms_frmSplashDA = null;
        }

        public static void SetPopulateForm()
        {
            if (ms_frmSplashDA != null)
            {
                // Invoke runs SetPopulate on the window's thread and waits for it, because the
                // progress panel belongs to that thread.
                ms_frmSplashDA.Invoke(new MethodInvoker(ms_frmSplashDA.SetPopulate));
            }
        }

        public static void SetParent(Form parent)
        {
            if (ms_frmSplashDA != null)
            {
                // Owner is set on the window's thread; an owned form stays in front of its owner.
                ms_frmSplashDA.Invoke(new MethodInvoker(delegate { ms_frmSplashDA.Owner = parent; }));
            }
        }

        public static void ShowSplashScreen()
        {
            // Make sure it is only launched once.
            if (ms_frmSplashDA != null)
                return;
            ms_oThreadDA = new System.Threading.Thread(new System.Threading.ThreadStart(xDataAccess.ShowForm));
            // Background thread so an open window does not keep the process alive; STA because a
            // Windows Forms message loop needs a single-threaded apartment.
            ms_oThreadDA.IsBackground = true;
            ms_oThreadDA.SetApartmentState(System.Threading.ApartmentState.STA);
            ms_oThreadDA.Start();
            // Wait for the window, so that CloseForm, the setters and a second show reach it.
            while (ms_frmSplashDA == null || !ms_frmSplashDA.IsHandleCreated)
                System.Threading.Thread.Sleep(10);
        }

        public static void ShowWaitForm()
        {
            // Make sure it is only launched once.
            if (ms_frmSplashDA != null)
                return;
            // Same start-up as ShowSplashScreen, but the thread runs ShowFormWait.
            ms_oThreadDA = new System.Threading.Thread(new System.Threading.ThreadStart(xDataAccess.ShowFormWait));
            ms_oThreadDA.IsBackground = true;
            ms_oThreadDA.SetApartmentState(System.Threading.ApartmentState.STA);
            ms_oThreadDA.Start();
            // Wait for the window, so that CloseForm, the setters and a second show reach it.
            while (ms_frmSplashDA == null || !ms_frmSplashDA.IsHandleCreated)
                System.Threading.Thread.Sleep(10);
        }

        public static void ShowWaitFormAlt()
        {
            // Make sure it is only launched once.
            if (ms_frmSplashDA != null)
                return;
            // Same start-up as ShowSplashScreen, but the thread runs ShowFormWaitAlt.
            ms_oThreadDA = new System.Threading.Thread(new System.Threading.ThreadStart(xDataAccess.ShowFormWaitAlt));
            ms_oThreadDA.IsBackground = true;
            ms_oThreadDA.SetApartmentState(System.Threading.ApartmentState.STA);
            ms_oThreadDA.Start();
            // Wait for the window, so that CloseForm, the setters and a second show reach it.
            while (ms_frmSplashDA == null || !ms_frmSplashDA.IsHandleCreated)
                System.Threading.Thread.Sleep(10);
        }

        /// <summary>
        /// True from the moment a show call returns until CloseForm is called, not until the window
        /// has actually gone.
        /// </summary>
        public static bool isOpen()
        {
            if (ms_frmSplashDA != null)
                return true;
            else
                return false;
        }

        public static void toFront()
        {
            
            if (ms_frmSplashDA == null)
                return;
            ms_frmSplashDA.Invoke(new MethodInvoker(ms_frmSplashDA.BringToFront));
        }
        

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // An empty status keeps the designer's description.
            if (m_sStatus != "")
                progressPanel1.Description = m_sStatus;

            // A positive step fades in and stops once opacity reaches 1; after CloseForm the
            // negative step fades out, and the tick that finds opacity at 0 sets the flag and
            // closes the form, ending Application.Run on this thread.
            if (m_dblOpacityIncrementDA > 0)
            {
                if (this.Opacity < 1)
                    this.Opacity += m_dblOpacityIncrementDA;
            }
            else
            {
                if (this.Opacity > 0)
                    this.Opacity += m_dblOpacityIncrementDA;
                else
                {
                    SplashScreenClosed = true;
                    this.Close();
                }
            }

            // Repainting the bar lets its Paint handler copy the fraction into Position.
            if (m_dblCompletionFraction > 0.0 && m_dblCompletionFraction <= 100.0)
            {
                mProgressBar.Invalidate();
            }

            if (autoProgress)
            {
                int max = 0;
                // Convert.ToInt32 rounds to the nearest integer and throws OverflowException for
                // values outside int range, such as 3e9 or NaN; the maximum then falls back to
                // int.MaxValue.
                try
                {
                    max = Convert.ToInt32(progressMax);
                }
                catch (Exception ex)
                {
                    if (noErrorCaught == true)
                    {
                        noErrorCaught = false;
                        progressError = ex.Message;
                    }
                    max = int.MaxValue;
                }
                // Maximum is set again on every tick, so a ProgressMax change applies from the
                // next tick; Position climbs one per tick, so a maximum of 100 is reached after
                // 100 ticks, about 5 seconds.
                mProgressBar.Properties.Maximum = max;
                mProgressBar.Position = mProgressBar.Position + 1;
                mProgressBar.Invalidate();
            }
            // Populate mode moves the bar once every 11 ticks: the counter runs 0 to 10, and the
            // tick that finds 10 resets it and steps, about every 550 ms. At 100 the bar wraps to
            // 0, so it loops rather than finishing.
            if (isPopulate)
                if (mProcessInterval >= 10)
                {
                    mProcessInterval = 0;
                    if (mProgressBar.Position >= 100)
                        mProgressBar.Position = 0;
                    else
                        mProgressBar.Position += 1;
                }
                else
                    mProcessInterval++;
        }

        public static void SetStatus(string newStatus)
        {
            // Set status message in splash screen
            if (ms_frmSplashDA == null)
                return;
            // Only stored here; the next tick copies it into the panel on the window's thread.
            ms_frmSplashDA.m_sStatus = newStatus;
        }

        public static double Progress
        {
            set
            {
                if (ms_frmSplashDA == null)
                    return;
                // The Paint handler rounds this with Convert.ToInt32, so 42.5 shows as 42.
                ms_frmSplashDA.m_dblCompletionFraction = value;
            }
            get
            {
                // Reads as 100, complete, when no window is open.
                if (ms_frmSplashDA == null)
                    return 100;
                return ms_frmSplashDA.m_dblCompletionFraction;
            }
        }

        public static double ProgressMax
        {
            set
            {
                if (ms_frmSplashDA == null)
                    return;
                // Stores a tick count as given and does not switch on auto progress, unlike
                // SetProgressMax.
                ms_frmSplashDA.progressMax = value;
            }
            get
            {
                if (ms_frmSplashDA == null)
                    return 100;
                return ms_frmSplashDA.progressMax;
            }
        }


        public static bool AutoProgress
        {
            set
            {
                if (ms_frmSplashDA == null)
                    return;
                ms_frmSplashDA.autoProgress = value;
            }
            get
            {
                if (ms_frmSplashDA == null)
                    return false;
                return ms_frmSplashDA.autoProgress;
            }
        }

        public static void SetProgressMax(double progressMax)
        {
            if (ms_frmSplashDA == null)
                return;
            // Turns a duration into ticks: 5000 / 50 gives 100, so at one step per tick the bar
            // reaches its maximum after about 5000 ms. It also switches auto progress on.
            ms_frmSplashDA.progressMax = progressMax/TIMER_INTERVAL;
            ms_frmSplashDA.autoProgress = true;
            
        }

        private void mProgressBar_Paint(object sender, PaintEventArgs e)
        {
            // Copies a fraction set through Progress, as the timer's repaint condition; at 0 the
            // auto and populate modes keep the bar.
            if (m_dblCompletionFraction > 0.0 && m_dblCompletionFraction <= 100.0)
                mProgressBar.Position = Convert.ToInt32(m_dblCompletionFraction);
        }
        public void SetPopulate()
        {
            // Touches the panel, so it must run on the window's thread; SetPopulateForm calls it
            // through Invoke.
            isPopulate = true;
            progressPanel1.Caption = "Poulating Form";
            progressPanel1.Description = "Please Wait...";
        }

        public static string ProgressError
        {
            get
            {
                // Empty when no window is open or no conversion has failed.
                if (ms_frmSplashDA == null)
                    return "";
                return ms_frmSplashDA.progressError;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // mProgressBar
            // 
            this.mProgressBar.Location = new System.Drawing.Point(26, 69);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            this.mProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mProgressBar.Size = new System.Drawing.Size(280, 18);
            this.mProgressBar.TabIndex = 5;
            this.mProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.mProgressBar_Paint);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Accessing Data";
            this.progressPanel1.Description = "Please Wait....";
            this.progressPanel1.Location = new System.Drawing.Point(26, 12);
            this.progressPanel1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(280, 51);
            this.progressPanel1.TabIndex = 6;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // xDataAccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 99);
            this.ControlBox = false;
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.mProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "xDataAccess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RealTimePOS Loading...";
            this.Load += new System.EventHandler(this.xDataAccess_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
