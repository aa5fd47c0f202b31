/*
 * Fills the drop-down for observer properties by asking the IPropertyGridInfoProvider service for
 * the current observer names and wrapping them as standard values. If no provider is found or the
 * call throws, the exception is swallowed and null is returned.
 */
using System;
using System.ComponentModel;
using torneTec.Common.ServiceProvider;

namespace torneTec.AttributeManagement
{
    public class ObserverListConverter : StringListConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection stdValuesCollection = null;
            string[] list = new string[1];
            try
            {
                ServiceProvider srvProvider = new ServiceProvider();
                MDLCommonInterfaces.IPropertyGridInfoProvider info = srvProvider.GetService(typeof(MDLCommonInterfaces.IPropertyGridInfoProvider).GUID) as MDLCommonInterfaces.IPropertyGridInfoProvider;
                info.GetObserverNames(out list);
                stdValuesCollection = new TypeConverter.StandardValuesCollection(list);
            }
            catch (Exception)
            {
            }

            return stdValuesCollection;
        }
    }
}
