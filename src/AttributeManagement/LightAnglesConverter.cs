/*
 * Controls how a LightAngles object appears in the property grid, with the choice driven by the
 * integer "type" attribute of its attribute set. For type 1 the inherited descriptors are returned
 * unchanged. For type 2 only InnerAngle and OuterAngle are shown, each replaced by an
 * AnglePropDescriptor named "Horz. angle" or "Vert. angle". That descriptor carries its own spin,
 * range and localized name attributes and writes edits back to the matching LightAngles property.
 * For any other type the inherited descriptors are copied into a new collection.
 */
namespace torneTec.AttributeManagement
{
    using global::MDLCommonInterfaces;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Converter creates a property wrappers allowing to edit LightAngles-derived classes.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    public class LightAnglesConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Replaces an angle property with a descriptor that holds its own value, so the grid shows
        /// a renamed, range-limited entry for it.
        /// </summary>
        private class AnglePropDescriptor : PropertyDescriptor
        {
            public override Type ComponentType { get; }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType { get; }

            /// <summary>
            /// Captured from the original descriptor at construction; GetValue returns it without
            /// reading the component again, and SetValue overwrites it.
            /// </summary>
            private object StaticValue { get; set; }
            private AttributeSet attribs;

            /// <summary>
            /// The name given here is also the key SetValue and the constructor compare against
            /// "Horz. angle" to pick the target angle and resources.
            /// </summary>
            public AnglePropDescriptor(Type componentType, string name, Type propertyType, object value, Attribute[] attribs) : base(name, attribs)
            {
                StaticValue = value;
                ComponentType = componentType;
                PropertyType = propertyType;

                // Spin steps of 10 within 1 to 90, with a range check over the same 1 to 90
                // bounds.
                var sb = new torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute(0, 10, 1, 90);
                var rc = new torneTec.Visualization.PropertyGrid.RangeCheckAttribute(1, 90, true, false);
                torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute ld;
                torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute ln;

                // Only the exact name "Horz. angle" gets the inner-angle description and
                // horizontal display name; every other name gets the outer-angle and vertical
                // ones.
                if (name == "Horz. angle")
                {
                    ld = new torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_LIGHTOBJECT_INNERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager");
                    ln = new torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_LIGHTOBJECT_HORZANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager");
                }
                else
                {
                    ld = new torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_LIGHTOBJECT_OUTERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager");
                    ln = new torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_LIGHTOBJECT_VERTANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager");
                }

                // Copies the existing attributes and appends the four new ones, then assigns the
                // result back to AttributeArray so the grid sees the combined set.
                int len = AttributeArray.Length;
                var newAttributeArray = new Attribute[len + 4];

                Array.Copy(AttributeArray, newAttributeArray, len);
                newAttributeArray[len] = sb;
                newAttributeArray[len + 1] = rc;
                newAttributeArray[len + 2] = ln;
                newAttributeArray[len + 3] = ld;
                AttributeArray = newAttributeArray;
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override object GetValue(object component)
            {
                return StaticValue;
            }

            public override void ResetValue(object component)
            {
                // Nothing to reset: CanResetValue is false.
            }

            /// <summary>
            /// The value must be a boxed float and the component a LightAngles; otherwise the casts
            /// throw. The cached value is updated before the write-back.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                StaticValue = value;
                LightAngles la = (LightAngles)component;
                if (Name == "Horz. angle")
                {
                    la.InnerAngle = (float)value;
                }
                else
                {
                    la.OuterAngle = (float)value;
                }
            }

            public override bool ShouldSerializeValue(object component)
            {
                return true;
            }

            public void SetAttributeSet(AttributeSet attribset)
            {
                attribs = attribset;
            }
        }

        /// <summary>
        /// Gets the collection of property descriptors for the specified value object.
        /// </summary>
        /// <param name="context">The ITypeDescriptorContext that provides a format context.</param>
        /// <param name="value">A  <see cref="System.Object" /> that specifies the type of value to get the properties for.</param>
        /// <param name="attributes">An array of type System.Attribute to use as a filter.</param>
        /// <returns>Returns a ComponentModel.PropertyDescriptorCollection with the properties that are exposed for thiscomponent, using the specified context and attributes.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // A value that is not a LightAngles gives null here, and reading Attribs then throws.
            LightAngles la = value as LightAngles;
            AttributeSet attribs = la.Attribs;

            PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);

            // Type 1 keeps the inherited descriptors as they are.
            if (AttributeAssignmentHelper.GetElementAttributeValue<int>(attribs, "type") == 1)
                return pdc;
            PropertyDescriptor[] pdNewCol = new PropertyDescriptor[0];
            int i = 0;
            foreach (PropertyDescriptor pd in pdc)
            {
                // In type 2 only the two angle properties are added to the result; other
                // descriptors are not.
                if (AttributeAssignmentHelper.GetElementAttributeValue<int>(attribs, "type") == 2)
                {
                    if (pd.Name == "InnerAngle")
                    {
                        // pd.GetValue(la) snapshots the current angle, and the caller's filter
                        // attributes become the new descriptor's base attributes.
                        AnglePropDescriptor anglePD = new AnglePropDescriptor(pd.ComponentType, "Horz. angle", pd.PropertyType, pd.GetValue(la), attributes);
                        Array.Resize(ref pdNewCol, pdNewCol.Length + 1);
                        pdNewCol.SetValue(anglePD, i);
                    }
                    else if (pd.Name == "OuterAngle")
                    {
                        AnglePropDescriptor anglePD = new AnglePropDescriptor(pd.ComponentType, "Vert. angle", pd.PropertyType, pd.GetValue(la), attributes);
                        Array.Resize(ref pdNewCol, pdNewCol.Length + 1);
                        pdNewCol.SetValue(anglePD, i);
                    }
                }
                else
                {
                    // For types other than 1 and 2, each inherited descriptor is copied as it is.
                    Array.Resize(ref pdNewCol, pdNewCol.Length + 1);
                    pdNewCol.SetValue(pd, i);
                }
                i++;
            }

            return new PropertyDescriptorCollection(pdNewCol);
        }

        /// <summary>
        /// Indicates whether this object supports properties. By default, this is false.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>true if <see cref="GetProperties(ITypeDescriptorContext, Object, Attribute[])" /> should be called to find the properties of this object; otherwise, false.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid call GetProperties so the angles can be expanded and
            // edited.
            return true;
        }
    }
}
