using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implements and exposes a new button to bring UI for editing and selecting plugin dll file.
    /// </summary>
    /// <remarks>
    /// Contain the editor that will be invoked in property grid value column for plugin dll file
    /// </remarks>
    public class PluginDllFileBrowser : UITypeEditor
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
        /// <param name="value">The current path of the plugin dll file.</param>
        /// <returns>The path of the selected file, or null if no editor service is available.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService wfes = null;

            // Try to retrieve service responsible for showing the File Browser. 
            if (provider != null)
            {
                wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            if (wfes != null)
            {
                // Gets the current value for the property. 
                string selectedPath = (value == null) ? string.Empty : value.ToString();
                // The whole path is lower-cased so that "%Plugins%" in any casing matches. The
                // path handed to the selector is therefore always lower case. Only %plugins% is
                // expanded here.
                selectedPath = selectedPath.ToLower().Replace("%plugins%", Utilities.GetPluginsPath());

                // Create the File Browse Selector (Browse Dialog Box) with extention filter *.dll.
                FileSelector fs = new FileSelector(Utilities.GetPluginsPath(), ".dll", selectedPath);

                // Display the filedialog box
                wfes.ShowDialog(fs);
                // Whatever FileSelector holds after the dialog closes is returned, whether or not
                // the user accepted.
                return fs.SelectedFilePath;
            }
            // A null return comes only from a missing provider or editor service.
            return null;
        }
    }
}
