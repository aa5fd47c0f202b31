using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Descriptor wrapping state configuration.
    /// </summary>
    public class PgInstrumentStateConfigurationDescriptor : ConfigurationDescriptor
    {
        /// <summary>
        /// Creates a new instance of the PgInstrumentStateConfigurationDescriptor class.
        /// </summary>
        /// <param name="instance">Instance of the state configuration.</param>
        public PgInstrumentStateConfigurationDescriptor(object instance) : base(instance)
        { }
    }
}
