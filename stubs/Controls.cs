// Stand-in for the DevExpress WinForms controls, which no registry here serves. It is not that
// library: a small working replacement written from what this project's windows call, and no more.
// Skins and look-and-feel settings are only stored.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A skin choice. It is stored and changes nothing on screen.
    /// </summary>
    public class LookAndFeelSettings
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    /// <summary>
    /// Font and back colour for a control's text. Font is used when set; the rest is stored.
    /// </summary>
    public class AppearanceSettings
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class XtraForm : Form
    {
        public LookAndFeelSettings LookAndFeel { get; } = new LookAndFeelSettings();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public LookAndFeelSettings LookAndFeel { get; } = new LookAndFeelSettings();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A label that grows with its text and shows it in Appearance.Font.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceSettings Appearance { get; } = new AppearanceSettings();

        protected override void OnCreateControl()
        {
            if (Appearance.Font != null)
                Font = Appearance.Font;
            base.OnCreateControl();
        }
    }

    public class ProgressBarProperties : ISupportInitialize
    {
        private readonly ProgressBarControl owner;
        private int maximum = 100;

        internal ProgressBarProperties(ProgressBarControl owner)
        {
            this.owner = owner;
        }

        public LookAndFeelSettings LookAndFeel { get; } = new LookAndFeelSettings();

        /// <summary>
        /// Lowering it below the position pulls the position down with it.
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                owner.Position = owner.Position;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A bar filled in proportion to Position / Properties.Maximum. Each repaint raises Paint
    /// before the bar is drawn, so a handler that moves Position is drawn at once.
    /// </summary>
    public class ProgressBarControl : Control
    {
        private int position = 0;

        public ProgressBarControl()
        {
            Properties = new ProgressBarProperties(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public ProgressBarProperties Properties { get; private set; }

        /// <summary>
        /// Kept within 0 and Properties.Maximum; a change repaints the bar.
        /// </summary>
        public int Position
        {
            get { return position; }
            set
            {
                int kept = Math.Max(0, Math.Min(value, Properties.Maximum));
                if (kept == position)
                    return;
                position = kept;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int filled = Properties.Maximum > 0 ? (int)((long)(Width - 2) * position / Properties.Maximum) : 0;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, 1, 1, filled, Height - 2);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    using DevExpress.XtraEditors;

    /// <summary>
    /// Paints Caption in AppearanceCaption.Font and, under it when ShowDescription is on,
    /// Description in AppearanceDescription.Font. A new text repaints the panel.
    /// </summary>
    public class ProgressPanel : Control
    {
        private string caption = "";
        private string description = "";

        public ProgressPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public LookAndFeelSettings LookAndFeel { get; } = new LookAndFeelSettings();
        public AppearanceSettings Appearance { get; } = new AppearanceSettings();
        public AppearanceSettings AppearanceCaption { get; } = new AppearanceSettings();
        public AppearanceSettings AppearanceDescription { get; } = new AppearanceSettings();
        public bool ShowDescription { get; set; } = true;

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font captionFont = AppearanceCaption.Font ?? Font;
            TextRenderer.DrawText(e.Graphics, caption, captionFont, Point.Empty, ForeColor);
            if (ShowDescription)
                TextRenderer.DrawText(e.Graphics, description, AppearanceDescription.Font ?? Font, new Point(0, captionFont.Height), ForeColor);
        }
    }
}
