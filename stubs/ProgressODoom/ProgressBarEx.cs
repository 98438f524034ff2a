// Stand-in for ProgressODoom's AbstractProgressBar and ProgressBarEx (a third-party progress-bar control):
// a control that paints its value between Minimum and Maximum with the painter it is given, and the
// percentage over it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressODoom
{
    public enum ProgressType
    {
        Smooth
    }

    public abstract class AbstractProgressBar : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;

        protected AbstractProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                Value = this.value;
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum) minimum = maximum;
                Value = this.value;
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(minimum, Math.Min(maximum, value));
                Invalidate();
            }
        }

        // the part of the range done, from 0 to 1
        protected float Fraction
        {
            get { return maximum == minimum ? 0f : (float)(value - minimum) / (maximum - minimum); }
        }
    }

    public class ProgressBarEx : AbstractProgressBar
    {
        private IProgressPainter progressPainter;

        public ProgressBarEx()
        {
            BackColor = Color.White;
            ForeColor = Color.Black;
            ProgressType = ProgressType.Smooth;
        }

        public int MarqueePercentage { get; set; }

        public int MarqueeSpeed { get; set; }

        public int MarqueeStep { get; set; }

        public int ProgressPadding { get; set; }

        public ProgressType ProgressType { get; set; }

        public bool ShowPercentage { get; set; }

        public IProgressPainter ProgressPainter
        {
            get { return progressPainter; }
            set
            {
                progressPainter = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle inner = new Rectangle(ProgressPadding, ProgressPadding, Math.Max(0, Width - 2 * ProgressPadding), Math.Max(0, Height - 2 * ProgressPadding));
            using (SolidBrush back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            Rectangle done = new Rectangle(inner.X, inner.Y, (int)Math.Round(inner.Width * Fraction), inner.Height);
            if (done.Width > 0)
            {
                if (progressPainter != null)
                    progressPainter.PaintProgress(e.Graphics, done);
                else
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, done);
            }
            if (ShowPercentage)
            {
                string text = Convert.ToString((int)Math.Round(Fraction * 100)) + "%";
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            base.OnPaint(e);
        }
    }
}
