using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents a picture state configuration descriptor.
    /// </summary>
    /// <implements>torneTec.AttributeManagement.PgPictureStateConfigurationDescriptor</implements>
    /// <implements>foreign:System.IDisposable</implements>
    public class PgPictureStateConfigurationDescriptor : ConfigurationDescriptor, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgPictureStateConfigurationDescriptor"/> class.
        /// </summary>
        /// <param name="stateAttributes">The state attributes.</param>
        public PgPictureStateConfigurationDescriptor(PgDefaultPictureState stateAttributes)
            : base(stateAttributes)
        {
        }
        /// <summary>
        /// Gets a value indicating whether Supports Paint Value or not.
        /// </summary>
        /// <param name="context">Indicates the interface.</param>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Always true, so the grid gives every state a preview area, which stays blank when no
            // picture can be shown.
            return true;
        }

        /// <summary>
        /// Paints the value.
        /// </summary>
        /// <param name="e">Indicate the interface for painting engine.</param>
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            PgDefaultPictureState picState = base.Instance as PgDefaultPictureState;
            string pic = picState == null ? null : picState.PictureFullPath;
            // A state with an empty path or a missing file draws nothing, so the preview is left
            // blank.
            if (picState == null || String.IsNullOrEmpty(picState.PicturePath) || !System.IO.File.Exists(pic))
            {
                return;
            }
            try
            {
                // The bitmap is disposed straight after drawing, so the image file is not held
                // open after painting.
                using(Image img = new Bitmap(pic))
                {
                    if (img != null)
                    {
                        // The picture is drawn as a 16x16 icon, 2 pixels in from the left edge of
                        // the preview bounds.
                        e.Graphics.DrawImage(img, e.Bounds.Location.X + 2, e.Bounds.Location.Y, 16, 16);
                        e.Graphics.SmoothingMode = SmoothingMode.None;
                    }
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            // This returns blank spaces rather than the state; the readable label comes from Text.
            return "   ";
        }

        public override string Text
        {
            get
            {
                // The label comes from the state's own ToString, such as the range text of a
                // PgPictureState.
                return this.Instance.ToString();
            }
        }
    }
}
