/*
 * Fills a property grid drop-down with the observer names reported by the
 * IPropertyGridInfoProvider service, which a new ServiceProvider looks up by the interface's GUID.
 */
using torneTec.Common.ServiceProvider;
using MDLCommonInterfaces;
using System;
using System.ComponentModel;

namespace torneTec.AttributeManagement.PropertyGridImplemenations
{
	public class ObserverListConverter : StringListConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			StandardValuesCollection standardValues = null;
			string[] list = new string[1];
			// If the lookup yields no provider (the as cast gives null) or any call throws, the
			// exception is swallowed and null is returned instead of a collection.
			try
			{
                ServiceProvider serviceProvider = new ServiceProvider();
                IPropertyGridInfoProvider service = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
                service.GetObserverNames(out list);
                standardValues = new StandardValuesCollection(list);
			}
			catch (Exception)
			{
			}
			return standardValues;
        }
	}
}
