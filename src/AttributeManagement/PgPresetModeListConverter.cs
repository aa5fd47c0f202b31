namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using global::MDLCommonInterfaces;

    /// <summary>
    /// Converter used to provie a list of avaible preset modes.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class PgPresetModeListConverter : StringListConverter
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
            // The list holds the enum member names in declaration order. The property therefore
            // stores the name as text, and renaming a member changes stored values.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(Enum.GetNames(typeof(PresetMode)));
        }
    }
}
