using System;
using System.IO;
using System.Windows.Forms;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Dialog that lists the files with one extension below a root folder. OK takes the file
    /// picked; SelectedFilePath otherwise keeps the path the dialog was opened with.
    /// </summary>
    public class FileSelector : Form
    {
        private readonly ListBox listBox = new ListBox();

        public FileSelector(string root, string extension, string selected)
        {
            SelectedFilePath = selected;
            this.Text = root;
            listBox.Dock = DockStyle.Fill;
            if (Directory.Exists(root))
            {
                foreach (string file in Directory.GetFiles(root, "*" + extension, SearchOption.AllDirectories))
                {
                    listBox.Items.Add(file);
                    if (string.Equals(file, selected, StringComparison.OrdinalIgnoreCase))
                    {
                        listBox.SelectedItem = file;
                    }
                }
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            ok.Click += (sender, e) => { if (listBox.SelectedItem != null) SelectedFilePath = (string)listBox.SelectedItem; };
            this.AcceptButton = ok;
            this.Controls.Add(listBox);
            this.Controls.Add(ok);
        }

        public string SelectedFilePath { get; private set; }
    }
}
