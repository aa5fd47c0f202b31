// Stand-ins for small parts of the host's libraries: the help id attribute (torneTec.Visualization),
// the enum text attribute (torneTec.Common.PropertyGrid) and the LED swatch renderer
// (torneTec.Common.Types.Renderer). Written from the add-on's calls.
using System;
using System.Drawing;

namespace torneTec.Visualization
{
    [AttributeUsage(AttributeTargets.All)]
    public class HelpIDAttribute : Attribute
    {
        public HelpIDAttribute(int id) { HelpID = id.ToString(); }

        public HelpIDAttribute(uint id) { HelpID = id.ToString(); }

        public HelpIDAttribute(string id) { HelpID = id; }

        public string HelpID { get; }
    }
}

namespace torneTec.Common.PropertyGrid
{
    /// <summary>The text that the grid shows for an enum member, read from a resource.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizableEnumDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private readonly string key, resBaseName, assembly;
        private string text;

        public LocalizableEnumDescriptionAttribute(string key, string resBaseName, string assembly)
        {
            this.key = key;
            this.resBaseName = resBaseName;
            this.assembly = assembly;
        }

        public override string Description => text ?? (text = torneTec.Visualization.PropertyGrid.ResourceText.Get(key, resBaseName, assembly));
    }
}

namespace torneTec.Common.Types.Renderer
{
    public static class LedRenderer
    {
        /// <summary>Draws a round LED of the given colour inside the bounds.</summary>
        public static void Draw(Graphics graphics, Rectangle bounds, Color color)
        {
            using (var brush = new SolidBrush(color))
            using (var pen = new Pen(Color.Black))
            {
                int size = Math.Max(1, Math.Min(bounds.Width, bounds.Height) - 2);
                var led = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
                graphics.FillEllipse(brush, led);
                graphics.DrawEllipse(pen, led);
            }
        }
    }
}
