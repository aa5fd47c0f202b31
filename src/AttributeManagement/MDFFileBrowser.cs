using System.Drawing.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// This class implements the file browse button for import/export files.
    /// </summary>
    public class MDFFileBrowser : FileBrowseButtonUITypeEditor
    {
        /// <summary>
        /// The only difference from the base browser is the import/export filter, so the initial
        /// folder comes from the base class.
        /// </summary>
        protected override string Filter
        {
            get
            {
                return Properties.Resources.IMPORTEXPORT_FILTER;
            }
        }
    }
}
