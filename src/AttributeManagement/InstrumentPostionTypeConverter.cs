namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Converter class for displaying PgInstrumentPostion in the property grid.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    public partial class InstrumentPostionTypeConverter
    {
        /// <summary>
        /// Gets the set of properties for this type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns>Returns a ComponentModel.PropertyDescriptorCollection with the properties that are exposed for this data type.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
        {
            PropertyDescriptorCollection prolist = base.GetProperties(context, value, attributes);
            // Every property is wrapped, in the same order. If the value is not a positioning
            // object, the wrappers get no extra limits.
            InstrumentPostionPropertyDescriptor[] filteredPros = prolist.OfType<PropertyDescriptor>().Select(p => new InstrumentPostionPropertyDescriptor(p, value as PgInstrumentPositioning)).ToArray();
            return new PropertyDescriptorCollection(filteredPros);
            }

        /// <summary>
        /// Defines propertydescriptor for InstrumentPositions.
        /// </summary>
        /// <seealso cref="System.ComponentModel.PropertyDescriptor" />
        private class InstrumentPostionPropertyDescriptor : PropertyDescriptor
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="InstrumentPostionPropertyDescriptor"/> class.
            /// </summary>
            /// <param name="originPropertyDescriptor">The propertydescriptor.</param>
            /// <param name="instrumentPostion">The instrument postion.</param>
            public InstrumentPostionPropertyDescriptor(PropertyDescriptor originPropertyDescriptor, PgInstrumentPositioning instrumentPostion)
                : base(originPropertyDescriptor)
            {
                // Every member below delegates to this original, so the wrapper changes only the
                // attribute list.
                this.OriginPropertyDescriptor = originPropertyDescriptor;

                // Layer never gets spin or range limits.
                if (instrumentPostion != null && originPropertyDescriptor.Name != "Layer")
                {
                    PgInstrumentPositioning currentPostion = instrumentPostion;
                    torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute sb = null;
                    torneTec.Visualization.PropertyGrid.RangeCheckAttribute rc = null;

                    if (originPropertyDescriptor.Name == "Width" || originPropertyDescriptor.Name == "Height")
                    {
                        // Percent mode limits size to 0..100 with step 10; pixel mode limits it to
                        // 0..10000 with step 100.
                        if (currentPostion.PixelMode == MDLCommonInterfaces.InstrumentPositionMode.PercentageMode)
                        {
                            sb = new torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute(0, 10, 0, 100);
                            rc = new torneTec.Visualization.PropertyGrid.RangeCheckAttribute(0, 100, true, true);
                        }
                        else
                        {
                            sb = new torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute(0, 100, 0, 10000);
                            rc = new torneTec.Visualization.PropertyGrid.RangeCheckAttribute(0, 10000, true, true);
                        }
                    }
                    else
                    {
                        // Positions may be negative: -100..100 in percent mode and -10000..10000
                        // in pixel mode.
                        if (currentPostion.PixelMode == MDLCommonInterfaces.InstrumentPositionMode.PercentageMode)
                        {
                            sb = new torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute(0, 10, -100, 100);
                            rc = new torneTec.Visualization.PropertyGrid.RangeCheckAttribute(-100, 100, true, true);
                        }
                        else
                        {
                            sb = new torneTec.Visualization.PropertyGrid.SpinButtonIncrementAttribute(0, 100, -10000, 10000);
                            rc = new torneTec.Visualization.PropertyGrid.RangeCheckAttribute(-10000, 10000, true, true);
                        }
                    }
                    // Appends the two limit attributes after the original attributes.
                    int len = this.AttributeArray.Length;
                    Attribute[] newAttributeArray = new Attribute[len + 2];

                    Array.Copy(this.AttributeArray, newAttributeArray, len);
                    newAttributeArray[len] = sb;
                    newAttributeArray[len + 1] = rc;
                    this.AttributeArray = newAttributeArray;
                }
            }

            /// <summary>
            /// Gets the origin propertydescriptor.
            /// </summary>
            /// <value>
            /// The origin propertydescriptor.
            /// </value>
            private PropertyDescriptor OriginPropertyDescriptor { get; set; }

            /// <summary>
            /// Gets a value indicating whether reset.
            /// </summary>
            /// <param name="component">Component to reset</param>
            /// <returns>
            ///   <strong>true if resetting the component changes its value; otherwise, false.</strong>
            /// </returns>
            public override bool CanResetValue(object component)
            {
                return this.OriginPropertyDescriptor.CanResetValue(component);
            }

            /// <summary>
            /// type of component.
            /// </summary>
            /// <value>
            /// The type of the component.
            /// </value>
            public override Type ComponentType
            {
                get
                {
                    return this.OriginPropertyDescriptor.ComponentType;
                }
            }

            /// <summary>
            /// Gets the value of a component.
            /// </summary>
            /// <param name="component">The component.</param>
            /// <returns>
            /// The value of a component.
            /// </returns>
            public override object GetValue(object component)
            {
                return this.OriginPropertyDescriptor.GetValue(component);
            }

            /// <summary>
            /// Gets a value indicating whether is read only.
            /// </summary>
            /// <value>
            ///   <strong>true if the property is read-only; otherwise, false.</strong>
            /// </value>
            public override bool IsReadOnly
            {
                get
                {
                    return this.OriginPropertyDescriptor.IsReadOnly;
                }
            }

            /// <summary>
            /// type of the property.
            /// </summary>
            /// <value>
            /// The type of the property.
            /// </value>
            public override Type PropertyType
            {
                get
                {
                    return this.OriginPropertyDescriptor.PropertyType;
                }
            }

            /// <summary>
            /// Reset the component.
            /// </summary>
            /// <param name="component">Component to reset</param>
            public override void ResetValue(object component)
            {
                this.OriginPropertyDescriptor.ResetValue(component);
            }

            /// <summary>
            /// Sets the value.
            /// </summary>
            /// <param name="component">The component.</param>
            /// <param name="value">The value.</param>
            public override void SetValue(object component, object value)
            {
                this.OriginPropertyDescriptor.SetValue(component, value);
            }

            /// <summary>
            /// Gets a value indicating whether is value should be serialized.
            /// </summary>
            /// <param name="component">The component.</param>
            /// <returns>strong>true if the property should be persisted; otherwise, false.</strong></returns>
            public override bool ShouldSerializeValue(object component)
            {
                return this.OriginPropertyDescriptor.ShouldSerializeValue(component);
            }
        }
    }
}
