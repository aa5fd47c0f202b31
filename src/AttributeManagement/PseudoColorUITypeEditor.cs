using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.Integration;

namespace torneTec.AttributeManagement
{
    class PseudoColorUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Replaced with a fresh host on every EditValue call.
        /// </summary>
        ElementHost host = new ElementHost();

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            host = new ElementHost();
            host.Height = 400;
            host.Width = 610;
            host.Dock = System.Windows.Forms.DockStyle.Fill;
            host.AutoSize = true;
            // The `as` cast yields null when the edited value is not a List<RangeItemViewModel>,
            // and the control then receives null.
            List<RangeItemViewModel> rangeItems = value as List<RangeItemViewModel>; 
            host.Child = new PseudoColorControl(rangeItems);
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                // DropDownControl blocks until the drop-down closes; afterwards the same list
                // instance is returned, so only changes made to that instance reach the property.
                edSvc.DropDownControl(host);
                return rangeItems;
            }
            else
            {
                // Without an editor service, the property receives an empty string rather than the
                // original value.
                return string.Empty;
            }
        }

    }

}
