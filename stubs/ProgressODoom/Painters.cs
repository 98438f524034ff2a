// Stand-in for ProgressODoom's painters (a third-party progress-bar control): the plain progress painter
// that fills the done part with a colour and a leading edge, the round gloss painter that lays a fading
// highlight over it, and the plain border painter.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ProgressODoom
{
    public enum GlossStyle
    {
        Top,
        Bottom,
        Both
    }

    public interface IProgressPainter
    {
        void PaintProgress(Graphics g, Rectangle box);
    }

    public interface IGlossPainter
    {
        void PaintGloss(Graphics g, Rectangle box);
    }

    public interface IBorderPainter
    {
        void PaintBorder(Graphics g, Rectangle box);
    }

    public class PlainProgressPainter : Component, IProgressPainter
    {
        public PlainProgressPainter()
        {
            Color = Color.LimeGreen;
            LeadingEdge = Color.Transparent;
        }

        public Color Color { get; set; }

        public Color LeadingEdge { get; set; }

        public IGlossPainter GlossPainter { get; set; }

        public IBorderPainter ProgressBorderPainter { get; set; }

        public void PaintProgress(Graphics g, Rectangle box)
        {
            using (SolidBrush brush = new SolidBrush(Color))
                g.FillRectangle(brush, box);
            if (LeadingEdge.A > 0 && box.Width > 0)
            {
                using (Pen pen = new Pen(LeadingEdge))
                    g.DrawLine(pen, box.Right - 1, box.Top, box.Right - 1, box.Bottom - 1);
            }
            if (GlossPainter != null)
                GlossPainter.PaintGloss(g, box);
            if (ProgressBorderPainter != null)
                ProgressBorderPainter.PaintBorder(g, box);
        }
    }

    public class RoundGlossPainter : Component, IGlossPainter
    {
        public RoundGlossPainter()
        {
            Color = Color.White;
            AlphaHigh = 240;
            AlphaLow = 0;
            TaperHeight = 4;
            Style = GlossStyle.Top;
        }

        public int AlphaHigh { get; set; }

        public int AlphaLow { get; set; }

        public Color Color { get; set; }

        public GlossStyle Style { get; set; }

        public IGlossPainter Successor { get; set; }

        public int TaperHeight { get; set; }

        public void PaintGloss(Graphics g, Rectangle box)
        {
            int taper = Math.Min(TaperHeight, box.Height / 2);
            if (taper > 0 && box.Width > 0)
            {
                if (Style == GlossStyle.Top || Style == GlossStyle.Both)
                    PaintBand(g, new Rectangle(box.X, box.Y, box.Width, taper), LinearGradientMode.Vertical, false);
                if (Style == GlossStyle.Bottom || Style == GlossStyle.Both)
                    PaintBand(g, new Rectangle(box.X, box.Bottom - taper, box.Width, taper), LinearGradientMode.Vertical, true);
            }
            if (Successor != null)
                Successor.PaintGloss(g, box);
        }

        // a band fading from AlphaHigh at the edge of the box to AlphaLow towards its middle
        private void PaintBand(Graphics g, Rectangle band, LinearGradientMode mode, bool fromBottom)
        {
            Color high = Color.FromArgb(Clamp(AlphaHigh), Color);
            Color low = Color.FromArgb(Clamp(AlphaLow), Color);
            Rectangle gradientBox = new Rectangle(band.X, band.Y - 1, band.Width, band.Height + 2);
            using (LinearGradientBrush brush = new LinearGradientBrush(gradientBox, fromBottom ? low : high, fromBottom ? high : low, mode))
                g.FillRectangle(brush, band);
        }

        private static int Clamp(int alpha)
        {
            return Math.Max(0, Math.Min(255, alpha));
        }
    }

    public class PlainBorderPainter : Component, IBorderPainter
    {
        public enum PlainBorderStyle
        {
            Flat
        }

        public PlainBorderPainter()
        {
            Color = Color.Black;
            Style = PlainBorderStyle.Flat;
        }

        public Color Color { get; set; }

        public bool RoundedCorners { get; set; }

        public PlainBorderStyle Style { get; set; }

        public void PaintBorder(Graphics g, Rectangle box)
        {
            if (box.Width < 2 || box.Height < 2)
                return;
            using (Pen pen = new Pen(Color))
            {
                Rectangle edge = new Rectangle(box.X, box.Y, box.Width - 1, box.Height - 1);
                if (!RoundedCorners)
                {
                    g.DrawRectangle(pen, edge);
                }
                else
                {
                    // leave out the corner pixels
                    g.DrawLine(pen, edge.Left + 1, edge.Top, edge.Right - 1, edge.Top);
                    g.DrawLine(pen, edge.Left + 1, edge.Bottom, edge.Right - 1, edge.Bottom);
                    g.DrawLine(pen, edge.Left, edge.Top + 1, edge.Left, edge.Bottom - 1);
                    g.DrawLine(pen, edge.Right, edge.Top + 1, edge.Right, edge.Bottom - 1);
                }
            }
        }
    }
}
