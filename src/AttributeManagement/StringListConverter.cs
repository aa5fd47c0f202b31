namespace torneTec.AttributeManagement
{
    using System.ComponentModel;

    /// <summary>
    /// Helper class to convert a string list
    /// </summary>
    /// <seealso cref="System.ComponentModel.StringConverter" />
    public class StringListConverter : StringConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"></see> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Every derived converter shows its values as a drop-down.
            return true;
        }

        /// <summary>
        /// Returns whether standard list values are exclusive.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <returns>
        /// true if the <see cref="T:System.Windows.Forms.ComboBox"></see> representing the standard values list is exclusive; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means only listed entries can be picked; free text cannot be typed in the
            // grid.
            return true;
        }
    }
}
