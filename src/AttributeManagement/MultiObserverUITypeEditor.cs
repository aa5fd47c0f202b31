/*
 * Property grid editor that gets an IPropertyGridInfoProvider from the application's own
 * ServiceProvider, by interface GUID, and opens MultiObserverControl as a drop-down. When the
 * drop-down closes it returns that control's semicolon-separated selection.
 */
using torneTec.Common.ServiceProvider;
using MDLCommonInterfaces;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
    class MultiObserverUITypeEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ServiceProvider isp = new ServiceProvider();
            IPropertyGridInfoProvider mdObjectBrowserProvider = isp.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Both the grid's editor service and the info provider are required. If either is
            // missing, an empty string is returned and replaces the current value.
            if ( (null != service) && (null != mdObjectBrowserProvider) )
            {
                MultiObserverControl multiObserverControl = new MultiObserverControl(service, value, mdObjectBrowserProvider);                
                service.DropDownControl(multiObserverControl);
                return multiObserverControl.SelectedObservers;
            }
            return string.Empty;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
