/*
 * Base for property grid editors that pick a file in a modal OpenFileDialog. EditValue turns the
 * current value into a string (empty for null), asks the overridable GetInitialDirectory for a
 * start folder, applies the subclass Filter, and returns the chosen path, or the untouched value
 * on cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using torneTec.AttributeManagement;


namespace torneTec.AttributeManagement
{
	// Base class for editors showing a file browse buton
	// applies file system macro resolution
	public abstract class FileBrowseButtonUITypeEditor : System.Drawing.Design.UITypeEditor
	{
		protected abstract string Filter
		{
			get;
		}

		protected virtual string GetInitialDirectory(string currentValue)
		{
			if (currentValue != string.Empty)
			{
				// Macros are expanded before the folder part is taken, so the dialog opens where
				// the resolved file lies.
				string fileName = Utilities.ReplaceMacro(currentValue.ToString(), "");
				return System.IO.Path.GetDirectoryName(fileName);
			}
			else
				return string.Empty;
		}
		#region Overrides

		public override object EditValue(ITypeDescriptorContext context,
			System.IServiceProvider provider, object value)
		{
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.Filter = this.Filter;

			string inputString = string.Empty;
			if (value != null)
			{
				inputString = value.ToString();
			}

			openDialog.InitialDirectory = this.GetInitialDirectory(inputString); 

			object strReturn = value;
			openDialog.AutoUpgradeEnabled = false;
			if (openDialog.ShowDialog() == DialogResult.OK)
			{
				strReturn = openDialog.FileName;
			}

			// Cancel returns the original value, so cancelling leaves the property as it was.
			return strReturn;
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{
			// Modal makes the property grid show an ellipsis button that calls EditValue.
			return UITypeEditorEditStyle.Modal;
		}

		#endregion
	}
}
