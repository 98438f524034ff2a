using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    /// <summary>
    /// A borderless form outside the taskbar that its subclasses draw completely (shadows, drag marks); what
    /// Draw leaves unpainted (the form's transparency key) shows the windows below.
    /// </summary>
    internal class OBDELIXLayeredForm : Form
    {
        internal OBDELIXLayeredForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Magenta;
            TransparencyKey = Color.Magenta;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        internal virtual void Draw(Graphics canvas, Rectangle rect)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(TransparencyKey);
            Draw(e.Graphics, ClientRectangle);
        }
    }
}
