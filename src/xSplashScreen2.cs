/*
 * Shows a borderless, centered splash form on its own STA background thread, fading it in and
 * later out while the caller's thread keeps working. Callers use only static members, which reach
 * the form through ms_frmSplash: ShowSplashScreen starts the thread and waits for the window
 * handle, SetStatus and Progress store values in fields, and the form's timer copies them to the
 * controls each tick. CloseForm only makes the opacity step negative, so the timer fades the
 * window to zero and closes it, which ends Application.Run on that thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;

namespace SplashScreen
{
	
	public class xSplashScreen2 : DevExpress.XtraEditors.XtraForm
	{
		private const int TIMER_INTERVAL = 50;
		private System.Drawing.Rectangle m_rProgress;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl lblStatus;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.Windows.Forms.PictureBox LogoGeneric;
		private System.Windows.Forms.PictureBox LogoNORSAVAN;
		private System.Windows.Forms.PictureBox LogoLAN;
		private DevExpress.XtraEditors.ProgressBarControl mProgressBar;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
		/// <summary>
		/// Opacity step per tick; at 50 ms a tick, 0.05 takes the form from 0 to 1 in about 20
		/// ticks, roughly one second.
		/// </summary>
		private double m_dblOpacityIncrement = 0.05;
		/// <summary>
		/// CloseForm stores the negation of this in m_dblOpacityIncrement, so an opacity of 1 drops
		/// to 0 in about 10 ticks.
		/// </summary>
		private double m_dblOpacityDecrement = 0.1;
		private string m_sStatus = "";
		/// <summary>
		/// With the value 3 set here, the Load handler shows only LogoGeneric; values outside 1 to
		/// 3 leave the designer visibility unchanged.
		/// </summary>
		private int isBOSflag = 3;
		/// <summary>
		/// Progress on a 0 to 100 scale, written from the caller's thread by the Progress setter
		/// and read on the splash thread.
		/// </summary>
		private double m_dblCompletionFraction = 0;
		private System.ComponentModel.IContainer components = null;

		private static xSplashScreen2 ms_frmSplash = null;
		private static Thread ms_oThread = null;

		#region "Constructor"

		public xSplashScreen2()
		{
			InitializeComponent();

			this.Opacity = 0;
			timer1.Interval = TIMER_INTERVAL;
			timer1.Start();
		}

		private static void ShowForm()
		{
			// Runs on the splash thread, so the form and its handle belong to that thread, and its
			// message loop lasts until the form closes.
			ms_frmSplash = new xSplashScreen2();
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
			// Clearing the statics at once makes SetStatus and Progress ignore later calls and
			// lets ShowSplashScreen start a new form while the old one is still fading.
			ms_oThread = null;
			ms_frmSplash = null;  //Indicate to static methods that we are outta here.
		}


		public static void ShowSplashScreen()
		{
			// Make sure it's only launched once.
			if (ms_frmSplash != null)
				return;
			ms_oThread = new Thread(new ThreadStart(xSplashScreen2.ShowForm));
			ms_oThread.IsBackground = true;

			// Windows Forms needs a single-threaded apartment on the thread that runs the message
			// loop.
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
			// The designer hides lblStatus on this form, so the text is kept but not seen.
			lblStatus.Text = m_sStatus;

			// A positive step fades in and stops once Opacity reaches 1; after CloseForm the step
			// is negative, and at 0 the form marks itself closed and closes.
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
					this.Close();	//We have fully faded away.
				}
			}


			// Only a value above 0 and at most 100 forces a repaint, and the Paint handler is
			// where the bar position is set.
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

        private void xSplashScreen2_Load(object sender, EventArgs e)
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
            // Convert.ToInt32 rounds to the nearest whole number, with halves going to the even
            // one, so 42.6 shows as 43 and 42.5 as 42.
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
                // With no form showing, the getter reports 100, so a caller reading progress sees
                // it as complete.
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
        private void xSplashScreen2_FormClosing(object sender, FormClosingEventArgs e)
        {
            SplashScreenClosed = true;
        }

        private void xSplashScreen2_FormClosed(object sender, FormClosedEventArgs e)
        {
            SplashScreenClosed = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xSplashScreen2));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.mProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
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
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.progressPanel1);
            this.panelControl1.Controls.Add(this.mProgressBar);
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.LogoGeneric);
            this.panelControl1.Controls.Add(this.LogoNORSAVAN);
            this.panelControl1.Controls.Add(this.LogoLAN);
            this.panelControl1.Location = new System.Drawing.Point(12, 12);
            this.panelControl1.LookAndFeel.SkinName = "Money Twins";
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(290, 176);
            this.panelControl1.TabIndex = 2;
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Caption = "Program is loading.";
            this.progressPanel1.Description = "Please Wait...";
            this.progressPanel1.Location = new System.Drawing.Point(26, 104);
            this.progressPanel1.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(246, 38);
            this.progressPanel1.TabIndex = 6;
            this.progressPanel1.Text = "progressPanel1";
            this.mProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mProgressBar.Location = new System.Drawing.Point(6, 148);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            this.mProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mProgressBar.Size = new System.Drawing.Size(278, 18);
            this.mProgressBar.TabIndex = 5;
            this.mProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.mProgressBar_Paint);
            this.lblStatus.Location = new System.Drawing.Point(6, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(63, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "labelControl2";
            this.lblStatus.Visible = false;
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(62, 104);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(158, 38);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Program is loading.\r\nPlease Wait...";
            this.LogoGeneric.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoGeneric.Image = ((System.Drawing.Image)(resources.GetObject("LogoGeneric.Image")));
            this.LogoGeneric.Location = new System.Drawing.Point(7, 26);
            this.LogoGeneric.Name = "LogoGeneric";
            this.LogoGeneric.Size = new System.Drawing.Size(276, 72);
            this.LogoGeneric.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoGeneric.TabIndex = 2;
            this.LogoGeneric.TabStop = false;
            this.LogoNORSAVAN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoNORSAVAN.Image = ((System.Drawing.Image)(resources.GetObject("LogoNORSAVAN.Image")));
            this.LogoNORSAVAN.Location = new System.Drawing.Point(7, 26);
            this.LogoNORSAVAN.Name = "LogoNORSAVAN";
            this.LogoNORSAVAN.Size = new System.Drawing.Size(276, 72);
            this.LogoNORSAVAN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoNORSAVAN.TabIndex = 3;
            this.LogoNORSAVAN.TabStop = false;
            this.LogoLAN.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LogoLAN.Image = ((System.Drawing.Image)(resources.GetObject("LogoLAN.Image")));
            this.LogoLAN.Location = new System.Drawing.Point(7, 26);
            this.LogoLAN.Name = "LogoLAN";
            this.LogoLAN.Size = new System.Drawing.Size(276, 72);
            this.LogoLAN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoLAN.TabIndex = 4;
            this.LogoLAN.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 200);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "xSplashScreen2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xSplashScreen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.xSplashScreen2_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.xSplashScreen2_FormClosed);
            this.Load += new System.EventHandler(this.xSplashScreen2_Load);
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
