using System.Drawing;
using System.Windows.Forms;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Drop-down that shows one image at its own size.
    /// </summary>
    public class ImageViewerControl : UserControl
    {
        public ImageViewerControl(Image image)
        {
            PictureBox pictureBox = new PictureBox();
            pictureBox.Image = image;
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.Controls.Add(pictureBox);
            this.Size = pictureBox.Size;
        }
    }
}
