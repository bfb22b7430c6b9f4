/*
 * Shows a borderless wait window on its own STA background thread and lets other threads drive it
 * through static members that reach the single instance held in ms_frmSplashDA. ShowWaitForm
 * starts the thread and waits until the window handle exists; on that thread ShowForm builds the
 * form and runs its message loop. A 50 ms timer on the form's thread fades the window in, copies
 * any status set by SetStatus into the panel and steps a looping bar. CloseForm reverses the fade
 * and drops the static references, and the timer then fades the window out, sets
 * SplashScreenClosed and closes it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SplashScreen
{
    /// <summary>
    /// A splash screen for an application.
    /// </summary>
    public class xWaitForm2 : XtraForm
    {
        #region Class Variables
        /// <summary>
        /// The singleton instance of the splash screen.
        /// </summary>
        private static xWaitForm2 ms_frmSplashDA = null;
        private static Thread ms_oThreadDA = null;
        /// <summary>
        /// Set true by the timer once the fade-out reaches zero opacity and the form closes, so
        /// callers can poll it.
        /// </summary>
        public static bool SplashScreenClosed = false;
        #endregion

        public xWaitForm2()
        {
            InitializeComponent();
            // Starts invisible so the timer can fade it in: at 0.05 per 50 ms tick, full opacity
            // takes 20 ticks, about 1 s.
            this.Opacity = 0;
            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();
            this.BringToFront();
        }

        private void xWaitForm2_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A static entry point for the thread. Shows the form.
        /// </summary>
        static private void ShowForm()
        {
           ms_frmSplashDA = new xWaitForm2();
           // Application.Run blocks this thread in the form's message loop until the form closes,
           // so timer ticks run here, not on the caller's thread.
           Application.Run(ms_frmSplashDA);
        }

        public static void CloseForm()
        {
            if (ms_frmSplashDA != null)
            {
                // A negative step switches the timer to fade-out: at -0.1 per tick, a fully opaque
                // window reaches zero in about 10 ticks, 0.5 s, and then closes itself.
                ms_frmSplashDA.m_dblOpacityIncrementDA = -ms_frmSplashDA.m_dblOpacityDecrementDA;
            }
            ms_oThreadDA = null;
            // Clearing the reference at once stops SetStatus and the properties from reaching the
            // fading form, and lets a later ShowWaitForm start a fresh thread and form while the
            // old one may still be fading.
            ms_frmSplashDA = null;
        }

        /// <summary>
        /// Show the form in a new thread.
        /// </summary>
        static public void ShowWaitForm()
        {
            // Only one form at a time: a call while one is shown does nothing.
            if (ms_frmSplashDA != null)
                return;
            ms_oThreadDA = new Thread(new ThreadStart(xWaitForm2.ShowForm));
            // A background thread does not keep the process alive if the form is still open at
            // exit.
            ms_oThreadDA.IsBackground = true;
            // Windows Forms needs a single-threaded apartment on the thread that runs the form.
            ms_oThreadDA.SetApartmentState(System.Threading.ApartmentState.STA);
            ms_oThreadDA.Start();
            // Wait for the window, so that CloseForm and a second show reach it.
            while (ms_frmSplashDA == null || !ms_frmSplashDA.IsHandleCreated)
                Thread.Sleep(10);
        }

        #region Class_Variables

        private double m_dblOpacityIncrementDA = 0.05;
        private double m_dblOpacityDecrementDA = 0.1;
        private string m_sStatus = "";
        private int isBOSflag = 1;

        #endregion    

        public const int TIMER_INTERVAL = 50;

        /// <summary>
        /// Fades the window in, or out and closed after CloseForm. Advances the looping bar one
        /// step every 11 ticks, about 550 ms at 50 ms per tick, and wraps from 100 back to 0, so a
        /// full sweep takes about 55 s.
        /// </summary>
        private  void timer1_Tick(object sender, EventArgs e)
        {
            // An empty status keeps the designer's description.
            if (m_sStatus != "")
                progressPanel1.Description = m_sStatus;

            // The sign of the step chooses the direction: a positive step fades in up to opacity
            // 1, anything else fades out.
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

            if (mProcessInterval >= 10)
            {
                mProcessInterval = 0;
                if(mProgressBar.Position >= 100)
                    mProgressBar.Position = 0;
                else
                    mProgressBar.Position += 1;
            }
            else
                mProcessInterval+=1;
        }

        public static void SetStatus(string newStatus)
        {
            if (ms_frmSplashDA == null)
                return;
            // Only stores the text; the timer applies it on its next tick, on the form's own
            // thread.
            ms_frmSplashDA.m_sStatus = newStatus;
        }

        private DevExpress.XtraEditors.ProgressBarControl mProgressBar;

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private System.Windows.Forms.Timer timer1;

        public static double Progress
        {
            get
            {
                // These properties read or write the current form's field; with no form they
                // return a fixed default (100, 100, false) and ignore writes.
                if (ms_frmSplashDA != null)
                {
                    return ms_frmSplashDA.m_dblCompletionFraction;
                }
                return 100;
            }
            set
            {
                if (ms_frmSplashDA != null)
                {
                    ms_frmSplashDA.m_dblCompletionFraction = value;
                }
            }
        }

        public static double ProgressMax
        {
            get
            {
                if (ms_frmSplashDA != null)
                {
                    return ms_frmSplashDA.progressMax;
                }
                return 100;
            }
            set
            {
                if (ms_frmSplashDA != null)
                {
                    ms_frmSplashDA.progressMax = value;
                }
            }
        }

        public static bool AutoProgress
        {
            get
            {
                if (ms_frmSplashDA != null)
                {
                    return ms_frmSplashDA.autoProgress;
                }
                return false;
            }
            set
            {
                if (ms_frmSplashDA != null)
                {
                    ms_frmSplashDA.autoProgress = value;
                }
            }
        }

        public static void SetProgressMax(double progressMax)
        {
            if (ms_frmSplashDA != null)
            {
                // The value is divided by the tick interval, so 5000 gives 100, and automatic
                // progress is switched on; with no form nothing happens.
                ms_frmSplashDA.progressMax = progressMax / TIMER_INTERVAL;
                ms_frmSplashDA.autoProgress = true;
            }
        }

        double m_dblCompletionFraction = 0;
        double progressMax = 100;
        bool autoProgress = false;
        private long mProcessInterval = 0;

        private void mProgressBar_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The designer's container owns timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mProgressBar
            // 
            this.mProgressBar.Location = new System.Drawing.Point(16, 68);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            this.mProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mProgressBar.Size = new System.Drawing.Size(280, 18);
            this.mProgressBar.TabIndex = 7;
            this.mProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.mProgressBar_Paint);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Loading Form";
            this.progressPanel1.Description = "Please Wait....";
            this.progressPanel1.Location = new System.Drawing.Point(67, 12);
            this.progressPanel1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(165, 51);
            this.progressPanel1.TabIndex = 8;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // xWaitForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 131);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.mProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximumSize = new System.Drawing.Size(320, 131);
            this.MinimumSize = new System.Drawing.Size(320, 131);
            this.Name = "xWaitForm2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xWaitForm";
            this.Load += new System.EventHandler(this.xWaitForm2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Class_Variables
        private System.ComponentModel.IContainer components = null;
        #endregion    
    }
}
