namespace torneTec.AttributeManagement
{
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Converter create a list of available Simulation Stream Names.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class SimulationDataStreamListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// Returns a collection of standard values for the data type that this type converter is designed for when provided with a format context.
        /// </returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ServiceProvider serviceProvider = new ServiceProvider();
            IPropertyGridInfoProvider propertyGridInfoProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            // Placeholder; the provider's out parameter replaces it.
            string[] signalNames = new string[1];

            // Lists data streams, the same source the laser branch of LightDataListConverter uses.
            propertyGridInfoProvider.GetDataStreamNames(out signalNames);

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(signalNames);
        }
    }
}
