using System;
using System.IO;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// This class implements the file browse button for textures of the world environment.
    /// </summary>
    public class TextureBrowser : FileBrowseButtonUITypeEditor
    {
        /// <summary>
        /// An empty value opens the texture assets folder.
        /// </summary>
        protected override String GetInitialDirectory(String currentValue)
        {
            if (String.IsNullOrEmpty(currentValue))
            {
                return Utilities.ReplaceMacro("%TextureAssets%", "");
            }
            return base.GetInitialDirectory(currentValue);
        }

        protected override string Filter
        {
            get
            {
                return Properties.Resources.TEXTURE_FILTER;
            }
        }
    }
}
