/*
 * Presents an instrument element's attributes as property-grid properties, reading and writing
 * them through AttributeAssignmentHelper on the Parent attribute set. Most scalar properties map
 * directly to one attribute key, while offsets and sizes are stored as fractions and shown
 * multiplied by 100. The range, numeric, color and scale settings are four sub-attribute sets,
 * built over the same parent in the constructor and shown as expandable nodes. The hidden Is...
 * properties derive from InstrumentType and Form, and DependencyInvokeBinding attributes name
 * them. When the scene object changes, the event override maps each changed attribute key to the
 * property names that need refreshing.
 */
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;
using System.ComponentModel;
using System;
namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implements common attribute set for instrumets plus all other corresponding attribute sets. 
    /// </summary>
    public class PgInstrumentAttributeSet : PgAttributeSet,IPGInstrument
    {
        /// <summary>
        /// Each sub-set is created once per instance, and Range, Numeric, Color and Scale return
        /// the same object every time. The grid therefore edits one object per node across
        /// refreshes.
        /// </summary>
        PgRangeSubAttributeSet rangeSubAttributeSet;
        PgSubNumericAttributeSet numericSubAttributeSet;
        PgInstrumentColorSubAttributeSet colorSubAttributeSet;
        PgScaleSubAttributeSet scaleSubAttributeSet;


        /// <summary>
        /// Creates new instrument propertygrid attributset
        /// </summary>
        /// <param name="parent">attribute set of element</param>
        public PgInstrumentAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // All four sub-sets wrap the same parent. Only the numeric sub-set receives this
            // instance as its second argument; the other three receive null.
            rangeSubAttributeSet = new PgRangeSubAttributeSet(parent, null);
            numericSubAttributeSet = new PgSubNumericAttributeSet(parent, this);
            colorSubAttributeSet = new PgInstrumentColorSubAttributeSet(parent, null);
            scaleSubAttributeSet = new PgScaleSubAttributeSet(parent, null);
        }



        

        #region IPGInstrument Members

        [LocalizableDescription("DESC_INSTRUMENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046894)]
        [SortOrder(30)]
        public string Name
        {
            get
            {
                // Name reads and writes the attribute key name as a plain string, with no
                // conversion.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "name", value);
            }
        }

        [DependencyMaster("858E4316-C27B-4B79-B17C-19EBC33C8FCA")]
        [LocalizableDescription("DESC_INSTRUMENT_TYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_TYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046895)]
        [SortOrder(29)]
        public InstrumentType InstrumentType
        {
            // Falls back to Numeric when the stored int is not a defined InstrumentType value; for
            // example, a stored 99 reads as Numeric. IsNumericInstrument, IsScaleInstrument,
            // IsWidthEnabled and IsHeightEnabled all read through this getter, so they see the
            // same fallback.
            get
            {
                InstrumentType type = InstrumentType.Numeric;
                int t = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "instrument_type");
                if (Enum.IsDefined(typeof(InstrumentType), t))
                {
                    type = (InstrumentType)t;
                }
                return type;
            }
            set
            {
                // Stored as the enum's int value. The getter's IsDefined check is what maps
                // unknown ints back to Numeric.
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "instrument_type", (int)value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_SIGNALNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_SIGNALNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046896)]
        [SortOrder(28)]
        [TypeConverter(typeof(SignalDataListConverter))]
        public string SignalName
        {
            get
            {
                // The SignalDataListConverter on this property supplies the choices offered in the
                // grid. The chosen string is stored under signal_name unchanged.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "signal_name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "signal_name", value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_UNIT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_UNIT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046897)]
        [SortOrder(27)]
        public string Unit
        {
            // Unit has only a getter, so the grid shows it read-only. Its value can only change
            // outside this class, and the change reaches the grid through the unit case of the
            // change handler.
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "unit");
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046898)]
        [SortOrder(26)]
        [TypeConverter(typeof(PgInstrumentAttachedToListConverter))]
        public string AttachedTo
        {
            get
            {
                // Stored under attached_to as is. The choices shown come from
                // PgInstrumentAttachedToListConverter.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "attached_to");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "attached_to", value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046899)]
        [SortOrder(25)]
        [TypeConverter(typeof(PgObserversListConverter))]
        public string Observer
        {
            get
            {
                // Stored under observer as is. The choices shown come from
                // PgObserversListConverter.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "observer");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "observer", value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046900)]
        [RangeCheck(-100d, 100d, true, true)]
        [StringFormat("{0:0.#}")]
        [SpinButtonIncrement(0, 10, -100, 100)]
        [SortOrder(24)]
        public float XOffset
        {
            // offset is an array attribute: element 0 holds X and element 1 holds Y. A stored 0.25
            // is displayed as 25, so the RangeCheck of -100 to 100 covers stored values from -1 to
            // 1.
            get
            {
                float value = AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0);
                
                return value * 100.0f ;
            }

            set
            {
                // Dividing before storing makes the round trip hold up to float rounding: entering
                // 50 stores 0.5, which the getter shows as 50 again.
                value /= 100.0f;

                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset", 0, value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046901)]
        [RangeCheck(-100d, 100d, true, true)]
        [StringFormat("{0:0.#}")]
        [SpinButtonIncrement(0, 10, -100, 100)]
        [SortOrder(23)]
        public float YOffset
        {
            get
            {
                // Same scaling as XOffset, applied to element 1 of the offset array.
                float value = AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1);
                return value * 100.0f;
            }

            set
            {
                value /= 100.0f;
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset", 1, value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046902)]
        [RangeCheck(0d, 100d, true, true)]
        [StringFormat("{0:0.#}")]
        [DependencyInvokeBinding("IsWidthEnabled", true)]
        [SpinButtonIncrement(0, 10, 0, 100)]
        [SortOrder(22)]
        public float Width
        {
            get
            {
                // size is an array attribute whose element 0 is the width. A stored 0.4 shows as
                // 40, and the RangeCheck of 0 to 100 corresponds to stored values from 0 to 1.
                float value = AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 0);
                return value * 100.0f;
            }

            set
            {
                // Writes only element 0, so the height in element 1 keeps its value.
                value /= 100.0f;
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "size", 0, value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046903)]
        [RangeCheck(0d, 100d, true, true)]
        [StringFormat("{0:0.#}")]
        [DependencyInvokeBinding("IsHeightEnabled",true)]
        [SpinButtonIncrement(0, 10, 0, 100)]
        [SortOrder(21)]
        public float Height
        {
            get
            {
                float value = AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 1);
                // The int literal 100 is promoted to float here, so the result is the same as
                // multiplying by 100.0f in the other getters.
                return value * 100;
            }

            set
            {
                // Writes only element 1 of size; the width in element 0 is left as it was.
                value /= 100.0f;
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "size", 1, value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_ISVERTICAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_ISVERTICAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046904)]
        [DependencyInvokeBinding("InstrumentType", InstrumentType.Bar)]
        [SortOrder(20)]
        public bool IsVertical
        {
            get
            {
                // Read and written through the boolean helpers under the key vertical. The
                // DependencyInvokeBinding above names InstrumentType with the value Bar.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "vertical");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "vertical", value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_FORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_FORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046905)]
        [DependencyInvokeBinding("InstrumentType", InstrumentType.Led)]
        [SortOrder(19)]
        public InstrumentForm Form
        {
            get
            {
                // Returns Rectangle when the helper throws. The enum cast itself does not check
                // the value, so a stored int that names no InstrumentForm member is returned as
                // that raw number.
                InstrumentForm actualForm = InstrumentForm.Rectangle;
                try
                {
                    actualForm = (InstrumentForm)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "form");
                }
                catch (Exception)
                {
                }

                return actualForm;
            }
            set
            {
                // Stored as the enum's int value. IsHeightEnabled reads it back through this
                // getter.
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "form", (int)value);
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046906)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(18)]
        public IPGRange Range
        {
            get
            {
                // Returns the sub-set created in the constructor. The ExpandableObjectConverter
                // lets the grid show its own properties as children of this node.
                return rangeSubAttributeSet;
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_NUMERIC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_NUMERIC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046907)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(19)]
        public IPGNumericSettings Numeric
        {
            get
            {
                // Returns the numeric sub-set, the only one that was given this instance at
                // construction.
                return numericSubAttributeSet;
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046908)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(18)]
        public IPGInstrumentColor Color
        {
            get
            {
                return colorSubAttributeSet;
            }
        }

        [LocalizableDescription("DESC_INSTRUMENT_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_INSTRUMENT_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046909)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DependencyInvokeBinding("IsScaleInstrument", true)]
        [SortOrder(17)]
        public IPGScale Scale
        {
            // The DependencyInvokeBinding above names IsScaleInstrument with the value true, and
            // that property is true only for Bar and Gauge.
            get
            {
                return scaleSubAttributeSet;
            }
        }
       
        [Browsable(false)]
        public bool IsNumericInstrument
        {
            get
            {
                // True only for Numeric, which includes the fallback case where the stored type is
                // undefined.
                bool isNumeric = false;
                if (InstrumentType == InstrumentType.Numeric)
                {
                    isNumeric = true;
                }

                return isNumeric;
            }
        }

        [Browsable(false)]
        public bool IsScaleInstrument
        {
            get
            {
                // True only for Bar and Gauge; every other type, including Numeric and Led, gives
                // false.
                bool isScale = false;
                if (InstrumentType == InstrumentType.Bar || InstrumentType == InstrumentType.Gauge)
                {
                    isScale = true;
                }

                return isScale;
            }
        }

        [Browsable(false)]
        public bool IsWidthEnabled
        {
            get
            {
                // Width is enabled for every type except Led. The else branch sets the same false
                // that the initializer already gave.
                bool isEnabled = false;
                if (InstrumentType != InstrumentType.Led)
                {
                    isEnabled = true;
                }
                else
                {
                    isEnabled = false;
                }

                return isEnabled;
            }
        }
        [Browsable(false)]
        public bool IsHeightEnabled
        {
            get
            {
                bool isEnabled = false;
                // Enabled for Bar, and for Led only while Form is Rectangle. For example, Gauge
                // gives false, and Led with any other form gives false. Because this reads Form, a
                // form change has to refresh Height as well, and the form case of the change
                // handler does so.
                if (InstrumentType == InstrumentType.Bar || (InstrumentType == InstrumentType.Led && this.Form == InstrumentForm.Rectangle))
                {
                    isEnabled = true;
                }

                return isEnabled;
            }
        }

        #endregion

        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first, and the cases below only add notifications for this
            // class's property names.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);


            // Maps attribute keys to displayed property names. Keys not listed raise nothing
            // beyond what the base handler raised.
            switch (eventArgs.PropertyName)
            {

                case "unit":
                    FirePropertyChanged("Unit");
                    break;
                case "name":
                    FirePropertyChanged("Name");
                    break;
                // A type change alters the values read by IsWidthEnabled, IsHeightEnabled and
                // IsScaleInstrument, so every property bound to them is refreshed. Several names
                // raised here, such as BackgroundColor or TicDelta, are not declared on this class
                // but are raised through this instance.
                case "instrument_type":
                    FirePropertyChanged("InstrumentType");
                    FirePropertyChanged("Width");
                    FirePropertyChanged("Height");
                    FirePropertyChanged("IsVertical");
                    FirePropertyChanged("Form");
                    FirePropertyChanged("Scale");
                    FirePropertyChanged("BackgroundEnabled");
                    FirePropertyChanged("BackgroundColor");
                    FirePropertyChanged("PreDecimal");
                    FirePropertyChanged("Decimal");
                    FirePropertyChanged("Alignment");
                    FirePropertyChanged("MinValue");
                    FirePropertyChanged("MaxValue");
                    FirePropertyChanged("TicStart");
                    FirePropertyChanged("TicDelta");
                    FirePropertyChanged("MinorCount"); break;
                case "signal_name":
                    FirePropertyChanged("SignalName");
                    break;
                case "attached_to":
                    FirePropertyChanged("AttachedTo");
                    break;
                case "observer":
                    FirePropertyChanged("Observer");
                    break;
                // Both offsets live in one array attribute, so a single offset event refreshes X
                // and Y together. The size case below works the same way for Width and Height.
                case "offset":
                    FirePropertyChanged("XOffset");
                    FirePropertyChanged("YOffset");
                    break;
                case "size":
                    FirePropertyChanged("Width");
                    FirePropertyChanged("Height");
                    break;

                case "vertical":
                    FirePropertyChanged("IsVertical");
                    break;

                // Form feeds IsHeightEnabled, so Height is refreshed along with Form.
                case "form":
                    FirePropertyChanged("Form");
                    FirePropertyChanged("Height");
                    break;
				//Color
				case "instrument_color": FirePropertyChanged("InstrumentColor"); break;
                // Toggling the background also refreshes BackgroundColor, which is raised under
                // its own name too.
                case "bk_enabled": FirePropertyChanged("BackgroundEnabled"); FirePropertyChanged("BackgroundColor"); break;

                case "bk_color": FirePropertyChanged("BackgroundColor"); break;
					//Range
				case "range": FirePropertyChanged("MinRange"); FirePropertyChanged("MaxRange"); break;

                // Each range color key maps to exactly one property name.
                case "color_range_under": FirePropertyChanged("UnderRangeColor"); break;
                case "color_range_inside": FirePropertyChanged("WithinRangeColor"); break;
                case "color_range_over": FirePropertyChanged("OverRangeColor"); break;
				//Numeric
                case "subnumeric_enable": FirePropertyChanged("Enabled");FirePropertyChanged("BackgroundEnabled");FirePropertyChanged("BackgroundColor"); FirePropertyChanged("PreDecimal"); FirePropertyChanged("Decimal"); FirePropertyChanged("Alignment"); break;

                // One decimal_format key covers both PreDecimal and Decimal, so both are
                // refreshed.
                case "decimal_format": FirePropertyChanged("PreDecimal");FirePropertyChanged("Decimal"); break;
                case "subnumeric_alignment": FirePropertyChanged("Alignment"); break;
					//Scale
                case "scale_range": FirePropertyChanged("MinValue");FirePropertyChanged("MaxValue"); break;
                // Each remaining scale key maps to a single property; scale_ticks_count maps to
                // MinorCount.
                case "scale_start": FirePropertyChanged("TicStart"); break;
                case "scale_delta": FirePropertyChanged("TicDelta"); break;
                case "scale_ticks_count": FirePropertyChanged("MinorCount"); break;
            }

        }

    }

}
