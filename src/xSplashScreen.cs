/*
 * Shows a start-up window with a logo and a progress bar on its own background UI thread, driven
 * from other threads through static members. ShowSplashScreen starts an STA thread that builds the
 * form, stores it in a shared static field and runs a message loop, while the caller waits for the
 * window handle. A 50 ms timer fades the window in and repaints the bar, whose Paint handler
 * copies the percentage set through Progress. CloseForm reverses the fade and clears the static
 * fields; the timer then closes the window once it is transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace SplashScreen
{
    /// <summary>
    /// Summary description for xSplashScreen.
    /// </summary>
    public class xSplashScreen : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Single shared instance; while it is null every static setter returns without effect.
        /// </summary>
        private static xSplashScreen ms_frmSplash = null;
        private static System.Threading.Thread ms_oThread = null;
        private const int TIMER_INTERVAL = 50;   // Timer tick in milliseconds

        public static bool SplashScreenClosed = false;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Fade-in step: 20 ticks of 0.05 take the window from 0 to full opacity in about one
        /// second; CloseForm replaces it with minus 0.1.
        /// </summary>
        private double m_dblOpacityIncrement = 0.05;
        private double m_dblOpacityDecrement = 0.1;
        private string m_sStatus = "";
        /// <summary>
        /// Chooses which of the three stacked logos the Load handler shows: 1, 2 or 3; with 3 only
        /// the generic one is visible.
        /// </summary>
        private int isBOSflag = 3;
        private DevExpress.XtraEditors.ProgressBarControl mProgressBar;
        private double m_dblCompletionFraction = 0.0;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private bool isLan = false;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.PictureBox LogoGeneric;
        private System.Windows.Forms.PictureBox LogoBOS;
        private System.Windows.Forms.PictureBox LogoLAN;
        


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public xSplashScreen()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Opacity = 0;
                      
            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();
            
            // isLan still holds its initial false here, so the constructor always loads the
            // logoSplash image; SetIsLan can change it afterwards.
            if (isLan)
            {
                this.LogoGeneric.Image = SplashScreen.Properties.Resources.LogoLan;
            }
            else
            {
                this.LogoGeneric.Image = SplashScreen.Properties.Resources.logoSplash;
            }
        }

        static void ShowForm()
        {
            // Setup Splash Screen
            ms_frmSplash = new xSplashScreen();
            
            // Run it
            System.Windows.Forms.Application.Run(ms_frmSplash);
        }

        public static void CloseForm()
        {
            // Only reverses the fade; clearing the statics at once lets a new show start while the
            // old window is still fading out.
            if (ms_frmSplash != null)
            {
                // Make it start going away
                ms_frmSplash.m_dblOpacityIncrement = -ms_frmSplash.m_dblOpacityDecrement;
            }
            ms_oThread = null;
            ms_frmSplash = null;
        }

        public static void ShowSplashScreen()
        {
            // Make sure it is only launched once.
            if (ms_frmSplash != null) return;

            ms_oThread = new System.Threading.Thread(new System.Threading.ThreadStart(xSplashScreen.ShowForm));
            // Background thread so the window cannot keep the process running; STA because a
            // Windows Forms message loop requires it.
            ms_oThread.IsBackground = true;
            ms_oThread.SetApartmentState(System.Threading.ApartmentState.STA);
            ms_oThread.Start();
            // Wait for the window, so that CloseForm, the setters and a second show reach it.
            while (ms_frmSplash == null || !ms_frmSplash.IsHandleCreated)
                Thread.Sleep(10);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Fades in until opacity reaches 1; after CloseForm it fades out, and the tick that
            // finds opacity at 0 sets the flag and closes the form, ending this thread's message
            // loop.
            if (m_dblOpacityIncrement > 0)
            {
                if (this.Opacity < 1)
                    
                    this.Opacity += m_dblOpacityIncrement;
            }
            else
            {
                if (this.Opacity > 0)
                    this.Opacity += m_dblOpacityIncrement;
                else
                {
                    SplashScreenClosed = true;
                    this.Close();
                }
            }

            // Invalidating triggers the Paint handler, which moves the bar to the fraction;
            // outside 0 to 100 no repaint is requested here.
            if (m_dblCompletionFraction > 0.0 && m_dblCompletionFraction <= 100.0)
            {
                mProgressBar.Invalidate();
            }
        }

        public static void SetStatus(string newStatus)
        {
            // Set status message in splash screen
            if (ms_frmSplash == null)
                return;
            ms_frmSplash.m_sStatus = newStatus;
        }

        /// <summary>
        /// Does nothing when no window is open. The logo is swapped on the window's own thread,
        /// and Refresh repaints at once so the new logo shows.
        /// </summary>
        public static void SetIsLan(bool pIsLan)
        {
            // Set Lan indicator in the Splash Screen
            if (ms_frmSplash == null)
                return;
            // Written from the calling thread before Invoke, so the delegate on the window's
            // thread reads the new value.
            ms_frmSplash.isLan = pIsLan;
            ms_frmSplash.Invoke(new MethodInvoker(delegate
            {
                if (ms_frmSplash.isLan)
                {
                    ms_frmSplash.LogoGeneric.Image = SplashScreen.Properties.Resources.LogoLan;
                }
                else
                {
                    ms_frmSplash.LogoGeneric.Image = SplashScreen.Properties.Resources.logoSplash;
                }
            
                ms_frmSplash.Refresh();
            }));
        }

        private void xSplashScreen_Load(object sender, EventArgs e)
        {
            // The three logos share the same location and size, so these visibility flags decide
            // which one shows; a flag outside 1 to 3 leaves the designer's visibility unchanged.
            if (isBOSflag == 1) //BOS
            {
                this.LogoBOS.Visible = true;
                this.LogoLAN.Visible = false;
                this.LogoGeneric.Visible = false;
            }
            else if (isBOSflag == 2) //Lan
            {
                this.LogoBOS.Visible = false;
                this.LogoLAN.Visible = true;
                this.LogoGeneric.Visible = false;
            }
            else
            {
                if (isBOSflag == 3) //Generic
                {
                    this.LogoBOS.Visible = false;
                    this.LogoLAN.Visible = false;
                    this.LogoGeneric.Visible = true;
                }
            }
        }

        public static double Progress
        {
            set
            {
                if (ms_frmSplash == null)
                    return;
                ms_frmSplash.m_dblCompletionFraction = value;
            }
            get
            {
                // Reads as 100, complete, when no window is open.
                if (ms_frmSplash == null)
                    return 100;
                return ms_frmSplash.m_dblCompletionFraction;
            }
        }

        private void mProgressBar_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint; Convert.ToInt32 rounds halves to even, so 42.5 sets 42 and 43.5
            // sets 44.
            mProgressBar.Position = Convert.ToInt32(m_dblCompletionFraction);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xSplashScreen));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.mProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.LogoGeneric = new System.Windows.Forms.PictureBox();
            this.LogoBOS = new System.Windows.Forms.PictureBox();
            this.LogoLAN = new System.Windows.Forms.PictureBox();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoGeneric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoLAN)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.progressPanel1);
            this.panelControl1.Controls.Add(this.mProgressBar);
            this.panelControl1.Controls.Add(this.LogoGeneric);
            this.panelControl1.Controls.Add(this.LogoBOS);
            this.panelControl1.Controls.Add(this.LogoLAN);
            this.panelControl1.Location = new System.Drawing.Point(13, 13);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(305, 241);
            this.panelControl1.TabIndex = 0;
            // 
            // mProgressBar
            // 
            this.mProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mProgressBar.Location = new System.Drawing.Point(5, 195);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            this.mProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mProgressBar.Size = new System.Drawing.Size(295, 18);
            this.mProgressBar.TabIndex = 4;
            this.mProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.mProgressBar_Paint);
            // 
            // LogoGeneric
            // 
            this.LogoGeneric.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoGeneric.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.LogoGeneric.Image = SplashScreen.Properties.Resources.logoSplash;
            this.LogoGeneric.Location = new System.Drawing.Point(7, 58);
            this.LogoGeneric.Name = "LogoGeneric";
            this.LogoGeneric.Size = new System.Drawing.Size(290, 90);
            this.LogoGeneric.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoGeneric.TabIndex = 1;
            this.LogoGeneric.TabStop = false;
            // 
            // LogoBOS
            // 
            this.LogoBOS.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoBOS.Image = ((System.Drawing.Image)(resources.GetObject("LogoBOS.Image")));
            this.LogoBOS.Location = new System.Drawing.Point(7, 58);
            this.LogoBOS.Name = "LogoBOS";
            this.LogoBOS.Size = new System.Drawing.Size(290, 90);
            this.LogoBOS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoBOS.TabIndex = 2;
            this.LogoBOS.TabStop = false;
            // 
            // LogoLAN
            // 
            this.LogoLAN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoLAN.Image = ((System.Drawing.Image)(resources.GetObject("LogoLAN.Image")));
            this.LogoLAN.Location = new System.Drawing.Point(7, 58);
            this.LogoLAN.Name = "LogoLAN";
            this.LogoLAN.Size = new System.Drawing.Size(290, 90);
            this.LogoLAN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoLAN.TabIndex = 3;
            this.LogoLAN.TabStop = false;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Please Wait ... Loading.";
            this.progressPanel1.Location = new System.Drawing.Point(31, 153);
            this.progressPanel1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.ShowDescription = false;
            this.progressPanel1.Size = new System.Drawing.Size(246, 36);
            this.progressPanel1.TabIndex = 5;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // xSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 266);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "xSplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RealTimePOS";
            this.Load += new System.EventHandler(this.xSplashScreen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoGeneric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoLAN)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
