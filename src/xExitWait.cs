/*
 * Shows a fixed exit-in-progress message in a borderless window on its own background thread.
 * ShowSplashScreen starts the thread, which builds the form, stores it in a shared static field
 * and runs a message loop, while the caller waits for the window handle. A 50 ms timer fades the
 * window in; CloseForm reverses the fade and clears the static fields, and the timer closes the
 * window once it is fully transparent, ending that thread's loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    /// Summary description for xExitWait.
    /// </summary>
    public class xExitWait : DevExpress.XtraEditors.XtraForm
    { 
        /// <summary>
        /// Shared instance; while it is null, SetStatus does nothing and a show call may start a
        /// new window.
        /// </summary>
        private static xExitWait ms_frmSplash = null;
        private static System.Threading.Thread ms_oThread = null;
        private const int TIMER_INTERVAL = 50;   // Timer tick in milliseconds

        public static bool SplashScreenClosed = false;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Fade-in step: from 0 it reaches full opacity in about 20 ticks, roughly one second.
        /// </summary>
        private double m_dblOpacityIncrement = 0.05;
        /// <summary>
        /// Fade-out step: from full opacity it reaches 0 in about 10 ticks.
        /// </summary>
        private double m_dblOpacityDecrement = 0.1;
        private string m_sStatus = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public xExitWait()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Opacity = 0;
            timer1.Interval = TIMER_INTERVAL;
            timer1.Start();
        }


        private void xExitWait_Load(object sender, EventArgs e)
        {        
        }

        static void ShowForm()
        {
            // Setup Splash Screen
            ms_frmSplash = new xExitWait();
            

            // Run it
            System.Windows.Forms.Application.Run(ms_frmSplash);
        }

        public static void CloseForm()
        {
            // Only reverses the fade; clearing the statics at once lets a new show start before
            // the old window has faded, and that window closes itself about 10 ticks later.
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

            ms_oThread = new System.Threading.Thread(new System.Threading.ThreadStart(xExitWait.ShowForm));
            // Background thread so the window does not keep the process alive.
            ms_oThread.IsBackground = true;
            ms_oThread.SetApartmentState(System.Threading.ApartmentState.MTA);
            ms_oThread.Start();
            // Wait for the window, so that CloseForm and a second show reach it.
            while (ms_frmSplash == null || !ms_frmSplash.IsHandleCreated)
                System.Threading.Thread.Sleep(10);
        }

       
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The tick that finds opacity at 0 after a fade-out sets the flag and closes the form,
            // which returns Application.Run on that thread.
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
        
        }

        public static void SetStatus(string newStatus)
        {
            // Set status message in splash screen
            if (ms_frmSplash == null)
                return;
            ms_frmSplash.m_sStatus = newStatus;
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(265, 100);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Please Wait....\r\nExiting Program\r\nDo not shutdown or turn off \r\nthe computer.";
            // 
            // xExitWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 127);
            this.ControlBox = false;
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.LookAndFeel.SkinName = "Money Twins";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "xExitWait";
            this.ShowInTaskbar = false;
            this.Text = "RealTimePOS";
            this.Load += new System.EventHandler(this.xExitWait_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
