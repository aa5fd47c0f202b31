namespace torneTec.AttributeManagement
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using global::MDLCommonInterfaces;
    using torneTec.Common.ServiceProvider;

    /// <summary>
    /// This converter is built to populate a list of available light data depending on the selected light type.
    ///  For Laserlight, this list contains SignalData or DataStreams. (It does not need to be handled, since LaserBackends work only on LocalHost, so far)
    ///  When selecting IG Point Light, only the List of Datastreams is populated
    /// </summary>
    /// <seealso cref="torneTec.AttributeManagement.StringListConverter" />
    internal class LightDataListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Returns a collection of standard values for the data type that this type converter is designed for when provided with a format context.</returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ServiceProvider serviceProvider = new ServiceProvider();
            IPropertyGridInfoProvider propertyGridInfoProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            // Placeholder only; the provider's out parameter replaces it. If the instance is not a
            // light object, this single null entry is what the list shows.
            string[] signalNames = new string[1];
            PgLightObject instance = context.Instance as PgLightObject;
            if (instance != null)
            {
                // Laser sources list data streams; every other source type, including none, lists
                // signal data.
                if (LightSourceType.LightSourceType_None != instance.SourceType && LightSourceType.LightSourceType_Laser == instance.SourceType)
                {
                    propertyGridInfoProvider.GetDataStreamNames(out signalNames);
                }
                else
                {
                    propertyGridInfoProvider.GetSignalDataNames(out signalNames);
                }                
            }

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(signalNames);
        }
    }
}
