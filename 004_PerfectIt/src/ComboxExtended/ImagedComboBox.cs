using System.Drawing;
using System.Windows.Forms;

namespace ComboxExtended
{
    // an item of the imaged combo box: a picture and its text
    public class ComboBoxItem
    {
        public object Value { get; set; }
        public Image Image { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    // a combo box that draws each item's picture before its text
    public class ImagedComboBox : ComboBox
    {
        public ImagedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (e.Index < 0 || e.Index >= Items.Count) return;
            ComboBoxItem item = Items[e.Index] as ComboBoxItem;
            if (item != null && item.Image != null && item.Image.Height + 2 > e.ItemHeight)
                e.ItemHeight = item.Image.Height + 2;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object entry = Items[e.Index];
                ComboBoxItem item = entry as ComboBoxItem;
                int textLeft = e.Bounds.Left + 2;
                if (item != null && item.Image != null)
                {
                    int top = e.Bounds.Top + (e.Bounds.Height - item.Image.Height) / 2;
                    e.Graphics.DrawImage(item.Image, e.Bounds.Left + 2, top, item.Image.Width, item.Image.Height);
                    textLeft += item.Image.Width + 4;
                }
                Rectangle textBounds = new Rectangle(textLeft, e.Bounds.Top, e.Bounds.Right - textLeft, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, entry.ToString(), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
        }
    }
}
