namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Converter used to serve a list of module provided camera lens(es) to select from the list.
    /// </summary>
    /// <seealso cref="StringListConverter" />
    public class LensInformationListConverter : StringListConverter
    {
        /// <summary>
        /// Gets the standard values collection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Returns a collection of standard values for the data type that this type converter is designed for when provided with a format context.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only camera sensor wrappers carry a lens configuration, so any other selected object
            // falls back to the list from the base converter.
            PgCameraSensorCommon instance = context.Instance as PgCameraSensorCommon;

            if (instance != null)
            {
                // The names come straight from the lens configuration of the selected sensor, so
                // the drop-down follows that sensor's lens setup.
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(instance.LensConfigAdobe.GetLensInformations());
            }
            return base.GetStandardValues(context);
        }
    }
}
