namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Converter used to filter hardware Attributes for child instruments in case of multi projector screens.
    /// No module hardware settings should be appear for child instruments. Child instrument structure and editability is precalculated and harcoded in the configuration.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    public class PgChildInstrumentTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Gets the set of properties for this type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns>Returns a ComponentModel.PropertyDescriptorCollection with the properties that are exposed for this data type.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);
            List<PropertyDescriptor> l = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor p in pdc)
            {
                // Hides these four properties for child instruments. All other properties keep the
                // base order.
                if (p.Name != "Observer"
                    && p.Name != "Visible"
                    && p.Name != "Positioning"
                    && p.Name != "AttachedTo")
                {
                    l.Add(p);
                }
            }

            return new PropertyDescriptorCollection(l.ToArray());
        }
    }
}
