namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using global::MDLCommonInterfaces;

    /// <summary>
    /// Converts the PgPatternPixel-Object to a frection of his parameters.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    public class PgCameraSensorPatternPixelConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="Context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="DestinationType">A <see cref="Type" /> that represents the type you want to convert to.</param>
        /// <returns>
        ///   <see langword="true" /> if this converter can perform the conversion; otherwise, <see langword="false" />.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext Context, Type DestinationType)
        {
            // Also reports conversion to the wrapper type itself, in addition to what the base
            // supports.
            if (DestinationType == typeof(PgCameraSensorPatternPixel))
            {
                return true;
            }

            return base.CanConvertTo(Context, DestinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="Context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="Culture">A <see cref="CultureInfo" />. If <see langword="null" /> is passed, the current culture is assumed.</param>
        /// <param name="Value">The <see cref="Object" /> to convert.</param>
        /// <param name="DestinationType">The <see cref="Type" /> to convert the <paramref name="Value" /> parameter to.</param>
        /// <returns>An <see cref="Object" /> that represents the converted value.</returns>
        /// <exception cref="ArgumentNullException">
        ///   <paramref name="DestinationType" /> is <see langword="null" />.</exception>
        public override object ConvertTo(ITypeDescriptorContext Context, CultureInfo Culture, object Value, Type DestinationType)
        {
            if (DestinationType == typeof(string) && Value is PgCameraSensorPatternPixel)
            {
                if (Culture == null)
                {
                    Culture = CultureInfo.CurrentCulture;
                }

                // Used only for the custom mode text.
                string sep = "; ";

                PgCameraSensorPatternPixel op = Value as PgCameraSensorPatternPixel;

                switch (op.ColorMode)
                {
                    // The fixed modes show plain English names, not resource strings.
                    case CameraSensorPatternpixelMode.red:
                        return "Red";
                    case CameraSensorPatternpixelMode.green:
                        return "Green";
                    case CameraSensorPatternpixelMode.blue:
                        return "Blue";
                    case CameraSensorPatternpixelMode.luminance:
                        return "Luminance";
                    case CameraSensorPatternpixelMode.custom:
                        // Custom mode shows the three coefficients with two decimals each; for
                        // example 0.3, 0.587 and 0.114 give "0.30; 0.59; 0.11". The format uses
                        // the current culture, so the decimal separator follows it.
                        return string.Format("{0:F2}", op.PatternRedCoeff) + sep + string.Format("{0:F2}", op.PatternGreenCoeff) + sep + string.Format("{0:F2}", op.PatternBlueCoeff);
                    default:
                        // Unlisted modes fall through to the base conversion.
                        break;
                }
            }

            return base.ConvertTo(Context, Culture, Value, DestinationType);
        }
    }
}
