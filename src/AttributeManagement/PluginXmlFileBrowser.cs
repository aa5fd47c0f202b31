using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implements and exposes a new button to bring UI for editing and selecting xml file for plugins.
    /// </summary>
    /// <remarks>
    /// Contain the editor that will be invoked in property grid value column for xml file base for plugin
    /// </remarks>
    public class PluginXmlFileBrowser : UITypeEditor
    {
        /// <summary>
        /// Gets the edit style used by the EditValue method.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that indicates the context in which the object is being used.</param>
        /// <returns>A System.Drawing.Design.UITypeEditorEditStyle value that indicates the edit style used by the system.EditValue() method.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal, so the grid shows an ellipsis button that opens the FileSelector dialog.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified value using the editor style provided by the System.Drawing.Design.UITypeEditor.GetEditStyle() method.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that indicates the context in which the object is being used.</param>
        /// <param name="provider">The service provider.</param> 
        /// <param name="value">This property accepts a XML file against which the DLL plugin is created.</param>
        /// <returns>The path of the selected file, or null if no editor service is available.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService wfes = null;

            // Try to retrieve service responsible for showing the File Browser. 
            if (provider != null)
            {
                wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            if ( wfes != null)
            {
                // Gets the current value for the property.            
                string selectedPath = (value == null) ? string.Empty : value.ToString();
                // The value is lower-cased so the macro matches in any casing. As a side effect,
                // the whole path passed on is in lower case.
                selectedPath = selectedPath.ToLower().Replace("%plugins%", Utilities.GetPluginsPath());

                // Create the File Browse Selector (Browse Dialog Box) with extention filter *.xml.
                FileSelector fs = new FileSelector(Utilities.GetPluginsPath(), ".xml", selectedPath);

                // Display the filedialog box
                wfes.ShowDialog(fs);
                // The dialog result is not checked, so the selector's current path is returned
                // even after a cancel.
                return fs.SelectedFilePath;               
            }
            return null;
        }
    }
}
