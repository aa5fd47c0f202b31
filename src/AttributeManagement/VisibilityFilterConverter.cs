namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts the PgVisibilityFilter-Object to a frection of his parameters.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    internal class VisibilityFilterConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="Context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="DestinationType">A <see cref="T:System.Type" /> that represents the type you want to convert to.</param>
        /// <returns>
        ///   <strong>true if this converter can perform the conversion; otherwise, false.</strong>
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext Context, Type DestinationType)
        {
            // Also reports conversion to the filter type itself, in addition to what the base
            // supports.
            if (DestinationType == typeof(PgVisibilityFilter))
            {
                return true;
            }

            return base.CanConvertTo(Context, DestinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="Context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="Culture">A <see cref="T:System.Globalization.CultureInfo" />. If null is passed, the current culture is assumed.</param>
        /// <param name="Value">The <see cref="T:System.Object" /> to convert.</param>
        /// <param name="DestinationType">The <see cref="T:System.Type" /> to convert the <paramref name="Value" /> parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext Context, CultureInfo Culture, object Value, Type DestinationType)
        {
            if (DestinationType == typeof(string) && Value is PgVisibilityFilter)
            {
                // The culture is filled in but not used; the text comes entirely from the filter.
                if (Culture == null)
                {
                    Culture = CultureInfo.CurrentCulture;
                }

                PgVisibilityFilter pvf = Value as PgVisibilityFilter;
                // The collapsed grid row shows the filter's own map text, so its format is defined
                // in PgVisibilityFilter.
                return pvf.GetStringFromMap();
            }

            return base.ConvertTo(Context, Culture, Value, DestinationType);
        }
    }
}
