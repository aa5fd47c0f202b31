namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;

    /// <summary>
    ///  Converter used to create a list of states available for the SubObject.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class StateListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Returns a collection of standard values for the data type that this type converter is designed for when provided with a format context.</returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ServiceProvider serviceProvider = new ServiceProvider();
            IPropertyGridInfoProvider pgProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            string[] subObjectStates = new string[1];

            // The selected object must be a PgSubObject, because its parent identifier selects
            // which states are listed.
            PgSubObject instance = context.Instance as PgSubObject;
            // States are looked up by the parent's identifier, not by the sub object itself.
            pgProvider.GetSubObjectStateNames(instance.Parent.Identifier, out subObjectStates);

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(subObjectStates);
        }
    }
}
