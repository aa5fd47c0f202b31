namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Converter is used to provide a list of the EgoObject, to be selected as AttachTo Parent for visibility settings.
    /// </summary>
    /// <seealso cref="PgMovablesListConverter" />
    public class PgInstrumentAttachedToListConverter : PgMovablesListConverter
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
            // This list is built from the movable names, with one fixed entry added in front.
            var movables = GetMovables();
            if (movables != null)
            {
                List<string> l = movables.ToList();
                // "static" always heads the list. When the provider returns no array, the list
                // stays null and this entry is not added.
                l.Insert(0, "static");
                movables = l.ToArray();
            }

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(movables);
        }
    }
}
