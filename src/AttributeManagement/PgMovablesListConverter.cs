namespace torneTec.AttributeManagement
{
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Converter used to create the list of avilable Movables, to be able to define e.g. VisibilityFilter.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class PgMovablesListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the movables.
        /// </summary>
        /// <returns>List of available movables.</returns>
        protected string[] GetMovables()
        {
            ServiceProvider serviceProvider = new ServiceProvider();
            IPropertyGridInfoProvider pgProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            // Placeholder; the provider's out parameter replaces it.
            string[] movableNames = new string[1];

            // Each call asks the provider again, so the list reflects the movables current at the
            // time it is opened.
            pgProvider.GetMovableNames(out movableNames);

            return movableNames;
        }

        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// Returns a collection of standard values for the data type that this type converter is designed for when provided with a format context.
        /// </returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Subclasses that need extra entries reuse GetMovables instead of this method.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(this.GetMovables());
        }
    }
}
