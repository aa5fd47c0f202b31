namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;

    /// <summary>
    /// Converter used to create the list of observers, dependent on the ScreenSetup
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class PgObserversListConverter : StringListConverter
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
            IPropertyGridInfoProvider pgProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            string[] observerNames = new string[1];

            // Asked again on every open, so the list follows the current screen setup.
            pgProvider.GetObserverNames(out observerNames);

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(observerNames);
        }
    }
}
