namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;

    /// <summary>
    /// Converter used to create the list of Signal Data.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class SignalDataListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A collection of standard values for the data type that this type converter is designed for when provided with a format context.</returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ServiceProvider serviceProvider = new ServiceProvider();
            IPropertyGridInfoProvider propertyGridInfoProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            // Placeholder; the provider's out parameter replaces it.
            string[] signalNames = new string[1];

            // Queried on every open, so the list is never cached.
            propertyGridInfoProvider.GetSignalDataNames(out signalNames);

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(signalNames);
        }
    }
}
