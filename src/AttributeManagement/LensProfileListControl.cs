using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Drop-down list of the lens profiles. Picking one closes the drop-down; SelectedLensString
    /// holds the profile picked, or the value the list was opened with.
    /// </summary>
    public class LensProfileListControl : UserControl
    {
        private readonly IWindowsFormsEditorService service;
        private readonly ListBox listBox = new ListBox();

        public LensProfileListControl(IWindowsFormsEditorService service, object value)
        {
            this.service = service;
            SelectedLensString = value as string ?? string.Empty;
            listBox.Dock = DockStyle.Fill;
            listBox.Click += (sender, e) => Pick();
            this.Controls.Add(listBox);
        }

        public string SelectedLensString { get; private set; }

        public void addItem(string lensString)
        {
            listBox.Items.Add(lensString);
            if (lensString == SelectedLensString)
            {
                listBox.SelectedItem = lensString;
            }
        }

        internal void Pick()
        {
            if (listBox.SelectedItem != null)
            {
                SelectedLensString = (string)listBox.SelectedItem;
            }
            service?.CloseDropDown();
        }
    }
}
