/*
 * Connects an attribute set to MDF file import and export. Import stores the chosen path in the
 * set's "mdf_file" attribute. Export writes nothing itself; it raises a "Save as MDF" property
 * change on the set that carries the target path.
 */
using torneTec.AttributeManagement.Properties;
using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    public class MDFImportExporter : IImportExportProvider
    {
        private AttributeSet Parent { get; set; }

        public MDFImportExporter(AttributeSet parent)
        {
            this.Parent = parent;
        }

        [Browsable(false)]
        public string DefaultFileName
        {
            get { return Resources.IMPORTEXPORT_DEFAULTFILENAME; }
        }

        [Browsable(false)]
        public string Description
        {
            get { return Resources.IMPORTEXPORT_DESCRIPTION; }
        }

        public void Export(string path)
        {
            // The saving is left to whatever handles this change on the parent.
            this.Parent.OnPropertyChanged("Save as MDF", path);
        }

        [Browsable(false)]
        public string FileFormat
        {
            get { return Resources.IMPORTEXPORT_FILTER; }
        }

        public void Import(string path)
        {
            AttributeAssignmentHelper.SetElementAttributeValue<string>(this.Parent, "mdf_file", path);
        }
    }
}
