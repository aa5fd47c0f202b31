/*
 * Supplies the CSV file picker: a resource filter and a start folder taken from the current file
 * or, when the value is empty, the macro-resolved Camera resource folder if it exists.
 */
using System.IO;

namespace torneTec.AttributeManagement
{
	public class CSVFileBrowser : FileBrowseButtonUITypeEditor
	{
		protected override string GetInitialDirectory(string currentValue)
		{
			string initialDir = ""; 
			if (currentValue != string.Empty)
			{
				string fileName = Utilities.ReplaceMacro(currentValue.ToString(), "");
				initialDir = System.IO.Path.GetDirectoryName(fileName);
                return initialDir;
			}
			else
			{
				// propose sensorres\Camera directory
				initialDir = "%sensorres%\\Camera";
				string directory = Utilities.ReplaceMacro(initialDir, "");
				// An empty result lets the dialog pick its own start folder.
				if (System.IO.Directory.Exists(directory))
					return directory;
				else
					return string.Empty;
			}
		}


		protected override string Filter
		{
			get { return Properties.Resources.CSV_FILTER; }
		}
	}
}
