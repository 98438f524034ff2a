/*
 * Layered form that is shown without activation and paints its owner container's shadow through
 * the owner's Painter; with a null owner Draw paints nothing.
 */
using System.Drawing;

namespace ObroVik.Extensions
{
    internal class OBDELIXFloatingShadowForm : OBDELIXLayeredForm
    {
        private OBDELIXContainerControl owner = null;
        internal OBDELIXFloatingShadowForm(OBDELIXContainerControl Owner)
        {
            this.owner = Owner;
        }

        protected override bool ShowWithoutActivation => true;

        internal override void Draw(Graphics canvas, Rectangle rect)
        {
            if (this.owner != null)
            {
                this.owner.Painter.DrawShadow(canvas, rect);
            }
        }
    }
}
