using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Drop down editor showing the antenna coordinate system image.
	/// </summary>
	internal class AntennaCoordSysImageUITypeEditor : System.Drawing.Design.UITypeEditor
	{
		#region Overrides

		public override object EditValue(ITypeDescriptorContext context,
			System.IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = null;

			if (provider != null)
			{
				edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			}

			// Without the editor service, as outside a property grid, the value is returned
			// unchanged.
			if (edSvc != null)
			{
				ImageViewerControl ctl = new ImageViewerControl(Properties.Resources.AntennaCoordinateSystem);
				edSvc.DropDownControl(ctl);
				// The viewer only displays an image, so the property keeps its earlier value.
				ctl.Dispose();
			}

			return value;
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			base.PaintValue(e);
		}
		#endregion
	}
}
