namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using torneTec.Common.ServiceProvider;
    using global::MDLCommonInterfaces;

    /// <summary>
    /// Converter used to filter hardware attributes for FrameInstruments while Modules are not used (no corrsponding hardware used by prototyping platform and attributes are not relevant).
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    internal class PgFrameInstrumentTypeConverter : ExpandableObjectConverter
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
                // Hides the instrument type, signal name and unit. All remaining properties keep
                // the base order.
                if (p.Name != "InstrumentType"
                    && p.Name != "SignalName"
                    && p.Name != "Unit")
                {
                    l.Add(p);
                }
            }

            return new PropertyDescriptorCollection(l.ToArray());
        }
    }
}
