/*
 * Supplies the start folder and file filter for a texture file-browse editor. An empty value
 * starts in the folder that the %TextureAssets% macro expands to. Otherwise it starts in the
 * folder of the current path after macro expansion.
 */
using System;
using System.Drawing.Design;
using System.IO;
namespace torneTec.AttributeManagement
{    
    public class LuminanceBrowser : FileBrowseButtonUITypeEditor
    {
        protected override String GetInitialDirectory(String currentValue)
        {
            string initialDirectory;

            if (String.IsNullOrEmpty(currentValue))
            {
                return Utilities.ReplaceMacro("%TextureAssets%", "");
            }
            else
            {
                String replaceStringMacro = Utilities.ReplaceMacro(currentValue, "");
                // Only the folder part of the expanded path is kept, so the dialog opens beside
                // the current file.
                initialDirectory = Path.GetDirectoryName(replaceStringMacro);
                return (initialDirectory);
            }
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
