/*
 * Shows a centered status window with no control box on its own STA background thread, and lets
 * the caller's thread post a status line and a progress value to it. The static members reach the
 * single form through ms_frmSplash: ShowSplashScreen starts the thread and blocks until the handle
 * exists, SetStatus and Progress write fields, and a 50 ms timer on the form's thread copies them
 * onto lblStatus and the progress bar. CloseForm makes the opacity step negative, so the timer
 * fades the window out and closes it. BringToFrontStatic and SetWaitCursor use Invoke because the
 * form lives on another thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;

namespace SplashScreen
{
    public class xUpdateStatus : DevExpress.XtraEditors.XtraForm
    {
        private const int TIMER_INTERVAL = 50;
        private System.Drawing.Rectangle m_rProgress;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ProgressBarControl mProgressBar;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private System.Windows.Forms.PictureBox LogoGeneric;
        private System.Windows.Forms.PictureBox LogoNORSAVAN;
        private System.Windows.Forms.PictureBox LogoLAN;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private double m_dblOpacityIncrement = 0.05;
        private double m_dblOpacityDecrement = 0.1;
        private string m_sStatus = "";
        /// <summary>
        /// Left at 3, so Load shows LogoGeneric and hides the other two logos; a value outside 1 to
        /// 3 changes nothing.
        /// </summary>
        private int isBOSflag = 3;
        /// <summary>
        /// Progress on a 0 to 100 scale, set from the caller's thread and read on the form's thread
        /// by the timer and the Paint handler.
        /// </summary>
        private double m_dblCompletionFraction = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The current form, or null before ShowSplashScreen and after CloseForm; each static
        /// member checks it before using it.
        /// </summary>
        private static xUpdateStatus ms_frmSplash = null;
        private static Thread ms_oThread = null;

        #region "Constructor"

        /// <summary>
        /// Unlike xSplashScreen2, the window opens at its designer opacity with no fade-in. The
        /// timer started here copies the status and progress onto the controls and, after
        /// CloseForm, fades the window out and closes it.
        /// </summary>
        public xUpdateStatus()
        {
            InitializeComponent();
            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();
        }

        private static void ShowForm()
        {
            // Executes on the new thread, so the form's handle and timer belong to that thread,
            // and Application.Run returns only when the form closes.
            ms_frmSplash = new xUpdateStatus();
            Application.Run(ms_frmSplash);
        }

        #endregion

        #region "Public Methods"

        public static void CloseForm()
        {
            if (ms_frmSplash != null)
            {
                //we want it to fade out and then close.
                ms_frmSplash.m_dblOpacityIncrement = -ms_frmSplash.m_dblOpacityDecrement;

            }
            ms_oThread = null;
            // Cleared at once even though the window keeps fading, so later SetStatus, Progress
            // and show calls treat the form as gone.
            ms_frmSplash = null;  //Indicate to static methods that we are outta here.
        }


        public static void ShowSplashScreen()
        {
            // Make sure it's only launched once.
            if (ms_frmSplash != null)
                return;
            ms_oThread = new Thread(new ThreadStart(xUpdateStatus.ShowForm));
            ms_oThread.IsBackground = true;

            // The thread that hosts a Windows Forms message loop needs a single-threaded
            // apartment.
            ms_oThread.SetApartmentState(ApartmentState.STA);

            ms_oThread.Start();
            // Wait for the window, so that CloseForm, the setters and a second show reach it.
            while (ms_frmSplash == null || !ms_frmSplash.IsHandleCreated)
                Thread.Sleep(10);
        }

        #endregion

        #region "Private Methods"

        private void timer1_Tick(System.Object sender, System.EventArgs e)
        {
            // The status is copied on each tick, so text passed to SetStatus appears within about
            // 50 ms.
            lblStatus.Text = m_sStatus;

            if (m_dblOpacityIncrement > 0)
            {
                if (this.Opacity < 1)
                    this.Opacity += m_dblOpacityIncrement;
            }
            else
            {
                // Fade-out branch: a step of -0.1 per tick brings an opacity of 1 to 0 in about
                // ten ticks, then SplashScreenClosed is set, the only place this class sets it,
                // and the form closes.
                if (this.Opacity > 0)
                    this.Opacity += m_dblOpacityIncrement;
                else
                {
                    SplashScreenClosed = true;
                    this.Close();	//We have fully faded away.
                }
            }


            // A value of 0 or above 100 forces no repaint, so the bar keeps whatever position it
            // last painted.
            if (m_dblCompletionFraction > 0 && m_dblCompletionFraction <= 100)
            {
                mProgressBar.Invalidate();
            }
        }

        public static void SetStatus(string newStatus)
        {
            if (ms_frmSplash == null)
                return;
            ms_frmSplash.m_sStatus = newStatus;
        }




        #endregion

        private void xUpdateStatus_Load(object sender, EventArgs e)
        {
            if (isBOSflag == 1)
            {
                this.LogoNORSAVAN.Visible = true;
                this.LogoLAN.Visible = false;
                this.LogoGeneric.Visible = false;
            }
            else if (isBOSflag == 2)
            {
                this.LogoNORSAVAN.Visible = false;
                this.LogoLAN.Visible = true;
                this.LogoGeneric.Visible = false;
            }
            else if (isBOSflag == 3)
            {
                this.LogoNORSAVAN.Visible = false;
                this.LogoLAN.Visible = false;
                this.LogoGeneric.Visible = true;
            }
        }

        private void mProgressBar_Paint(object sender, PaintEventArgs e)
        {
            // The position is refreshed from the field during Paint; Convert.ToInt32 rounds 42.6
            // to 43 and 42.5 to 42.
            mProgressBar.Position = Convert.ToInt32(m_dblCompletionFraction);
        }


        public static double Progress
        {
            get
            {
                if (ms_frmSplash != null)
                {
                    return ms_frmSplash.m_dblCompletionFraction;
                }
                // Returns 100 when no form exists, so after CloseForm a caller reading progress
                // sees it as complete.
                return 100;
            }
            set
            {
                if (ms_frmSplash != null)
                {
                    ms_frmSplash.m_dblCompletionFraction = value;
                }
            }
        }


        public static void SetWaitCursor()
        {
            if (ms_frmSplash != null)
                ms_frmSplash.Invoke(new MethodInvoker(delegate { ms_frmSplash.Cursor = System.Windows.Forms.Cursors.WaitCursor; }));
        }

        public static bool SplashScreenClosed = false;

        public static void BringToFrontStatic()
        {
            // Invoke runs BringToFront on the form's own thread and waits for it to finish before
            // returning.
            if (ms_frmSplash != null) ms_frmSplash.Invoke(new MethodInvoker(ms_frmSplash.BringToFront));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xUpdateStatus));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.mProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.LogoGeneric = new System.Windows.Forms.PictureBox();
            this.LogoNORSAVAN = new System.Windows.Forms.PictureBox();
            this.LogoLAN = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoGeneric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoNORSAVAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoLAN)).BeginInit();
            this.SuspendLayout();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.panelControl1.Controls.Add(this.progressPanel1);
            this.panelControl1.Controls.Add(this.mProgressBar);
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.LogoGeneric);
            this.panelControl1.Controls.Add(this.LogoNORSAVAN);
            this.panelControl1.Controls.Add(this.LogoLAN);
            this.panelControl1.Location = new System.Drawing.Point(87, 63);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(276, 176);
            this.panelControl1.TabIndex = 3;
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Program is loading.";
            this.progressPanel1.Description = "Please Wait...";
            this.progressPanel1.Location = new System.Drawing.Point(7, 104);
            this.progressPanel1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(263, 38);
            this.progressPanel1.TabIndex = 8;
            this.progressPanel1.Text = "progressPanel1";
            this.mProgressBar.Location = new System.Drawing.Point(6, 148);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            this.mProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mProgressBar.Size = new System.Drawing.Size(264, 18);
            this.mProgressBar.TabIndex = 5;
            this.mProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.mProgressBar_Paint);
            this.lblStatus.Location = new System.Drawing.Point(7, 7);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(63, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "labelControl2";
            this.LogoGeneric.Image = ((System.Drawing.Image)(resources.GetObject("LogoGeneric.Image")));
            this.LogoGeneric.Location = new System.Drawing.Point(0, 26);
            this.LogoGeneric.Name = "LogoGeneric";
            this.LogoGeneric.Size = new System.Drawing.Size(276, 72);
            this.LogoGeneric.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoGeneric.TabIndex = 2;
            this.LogoGeneric.TabStop = false;
            this.LogoNORSAVAN.Image = ((System.Drawing.Image)(resources.GetObject("LogoNORSAVAN.Image")));
            this.LogoNORSAVAN.Location = new System.Drawing.Point(0, 26);
            this.LogoNORSAVAN.Name = "LogoNORSAVAN";
            this.LogoNORSAVAN.Size = new System.Drawing.Size(276, 72);
            this.LogoNORSAVAN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoNORSAVAN.TabIndex = 3;
            this.LogoNORSAVAN.TabStop = false;
            this.LogoLAN.Image = ((System.Drawing.Image)(resources.GetObject("LogoLAN.Image")));
            this.LogoLAN.Location = new System.Drawing.Point(0, 26);
            this.LogoLAN.Name = "LogoLAN";
            this.LogoLAN.Size = new System.Drawing.Size(276, 72);
            this.LogoLAN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoLAN.TabIndex = 4;
            this.LogoLAN.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 303);
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "MySkin_Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "xUpdateStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xUpdateStatus";
            this.Load += new System.EventHandler(this.xUpdateStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoGeneric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoNORSAVAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoLAN)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
