// Stand-in for the commercial WinForms control suite: the visual elements that the grid formats and
// draws (cells and the table's scroll bar), with the property store that ResetValue works on. Own
// code, written from RadForm1's calls.
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public class RadProperty
    {
        public RadProperty(string name) { Name = name; }

        public string Name { get; }
    }

    public enum ValueResetFlags { Local }

    public enum RadFitToSizeMode { FitToParentBounds }

    /// <summary>An element whose colours and image are kept in a store keyed by RadProperty, so that
    /// ResetValue puts them back to their default.</summary>
    public class VisualElement
    {
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor");
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor");

        private readonly Dictionary<RadProperty, object> values = new Dictionary<RadProperty, object>();

        protected T GetValue<T>(RadProperty property)
        {
            object value;
            return values.TryGetValue(property, out value) ? (T)value : default(T);
        }

        protected void SetValue(RadProperty property, object value) { values[property] = value; }

        public void ResetValue(RadProperty property) { values.Remove(property); }

        public void ResetValue(RadProperty property, ValueResetFlags flags) { values.Remove(property); }

        public Color ForeColor { get { return GetValue<Color>(ForeColorProperty); } set { SetValue(ForeColorProperty, value); } }
        public Color BackColor { get { return GetValue<Color>(BackColorProperty); } set { SetValue(BackColorProperty, value); } }
        public Font Font { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class LightVisualElement : VisualElement
    {
        public static readonly RadProperty ImageProperty = new RadProperty("Image");
        public static readonly RadProperty ImageAlignmentProperty = new RadProperty("ImageAlignment");
        public static readonly RadProperty TextImageRelationProperty = new RadProperty("TextImageRelation");

        public Image Image { get { return GetValue<Image>(ImageProperty); } set { SetValue(ImageProperty, value); } }
        public string Text { get; set; } = "";
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Orientation TextOrientation { get; set; } = Orientation.Horizontal;
        public bool FlipText { get; set; }
        public bool DisableHTMLRendering { get; set; } = true;

        /// <summary>The text as drawn: with HTML rendering on, the markup tags of an "&lt;html&gt;" text are left out.</summary>
        internal string ShownText
        {
            get { return !DisableHTMLRendering && Text.StartsWith("<html>") ? Regex.Replace(Text, "<[^>]*>", "") : Text; }
        }

        /// <summary>The room the text takes across and down, turned with it when it is vertical.</summary>
        internal Size Measure(Graphics graphics)
        {
            Size size = Size.Ceiling(graphics.MeasureString(ShownText, Font));
            return TextOrientation == Orientation.Vertical ? new Size(size.Height, size.Width) : size;
        }

        internal void Paint(Graphics graphics, Rectangle bounds, Color themeForeColor)
        {
            if (!BackColor.IsEmpty)
            {
                using (Brush back = new SolidBrush(BackColor)) graphics.FillRectangle(back, bounds);
            }

            var state = graphics.Save();
            RectangleF area = bounds;

            graphics.IntersectClip(bounds);
            if (TextOrientation == Orientation.Vertical)
            {
                // A quarter turn about the centre; FlipText reads from bottom to top.
                graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
                graphics.RotateTransform(FlipText ? -90 : 90);
                area = new RectangleF(-bounds.Height / 2f, -bounds.Width / 2f, bounds.Height, bounds.Width);
            }

            int align = (int)TextAlignment;
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush fore = new SolidBrush(ForeColor.IsEmpty ? themeForeColor : ForeColor))
            {
                format.Alignment = (align & 0x111) != 0 ? StringAlignment.Near : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
                format.LineAlignment = align < 0x10 ? StringAlignment.Near : align < 0x100 ? StringAlignment.Center : StringAlignment.Far;
                format.Trimming = StringTrimming.EllipsisCharacter;
                graphics.DrawString(ShownText, Font, fore, area, format);
            }
            graphics.Restore(state);
        }
    }

    public class GridCellElement : LightVisualElement
    {
        public GridViewColumn ColumnInfo { get; internal set; }
    }

    public class GridHeaderCellElement : GridCellElement
    {
    }

    public class GridDataCellElement : GridCellElement
    {
        public object Value { get; internal set; }
    }

    public class ScrollBarThumb
    {
        public Size MinSize { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
    }

    public class RadScrollBarElement
    {
        public Size MinSize { get; set; }
        public ScrollBarThumb ThumbElement { get; } = new ScrollBarThumb();
    }

    public class GridTableElement
    {
        public int CellSpacing { get; set; }
        public int RowSpacing { get; set; }
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
    }

    public class RadGridViewElement
    {
        public GridTableElement TableElement { get; } = new GridTableElement();
    }
}
