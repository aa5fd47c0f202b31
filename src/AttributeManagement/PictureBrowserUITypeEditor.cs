/*
 * Supplies the start folder and picture filter for a file-browse editor. An empty value starts in
 * the %PicRes% folder when it exists, and in the %TextureAssets% folder otherwise. A set value
 * starts in the folder of its macro-expanded path.
 */
using System;
using System.Drawing.Design;
using System.IO;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// This class implements the file browse button. It contains UI logic for res pictures.  
    /// </summary>
    public class PictureBrowserUITypeEditor : FileBrowseButtonUITypeEditor
    {
        protected override String GetInitialDirectory(String currentValue)
        {
            if (String.IsNullOrEmpty(currentValue))
            {
                var picRes = Utilities.ReplaceMacro("%PicRes%", "");
                // The existence check lets the dialog fall back to the texture assets folder when
                // the picture resource folder is missing on disk.
                if (Directory.Exists(picRes))
                {
                    return picRes;
                }
                return Utilities.ReplaceMacro("%TextureAssets%", "");
            }
            else
            {
                String replaceStringMacro = Utilities.ReplaceMacro(currentValue.ToString(), "");
                String initialDirectory = Path.GetDirectoryName(replaceStringMacro);
                return (initialDirectory);
            }
        }
        protected override string Filter
        {
            get
            {
                return Properties.Resources.PICTURE_FILTER;
            }
        }
    }
}
