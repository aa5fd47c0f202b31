using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;
using MDLCommonInterfaces;
using System;
using System.ComponentModel;
using System.Globalization;

namespace torneTec.AttributeManagement
{
    #region PgInstrumentTypeConverter

    /// <summary>
    /// Type converter class for PgInstrumentPositioning. 
    /// </summary>
    /// <remarks>
    /// <para>This type converter is used for expandable properties. It simply returns a string version of 
    /// the assigned property.</para>
    /// </remarks>
    public partial class InstrumentPostionTypeConverter : CollectionItemTypeConverter
    {
        /// <summary>
        /// Returns a hardcoded string for expandable data types
        /// </summary>
        /// <param name="context">context information</param>
        /// <param name="culture">CultureInfo passed to the method</param>
        /// <param name="value">object (i.e. data type) to convert</param>
        /// <param name="destinationType">Type to convert the object to</param>
        /// <returns>String representation of the object</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The grid shows the object's own text, for example "[x:12.00 y:40.00]" for a
            // positioning object.
            return value.ToString();
        }
    }
    #endregion

    #region PgInstrumentPositioning

    /// <summary>
    /// Encapsulates InstrumentPositioning attributes
    /// </summary>
    [TypeConverter(typeof(InstrumentPostionTypeConverter))]    
    public class PgInstrumentPositioning : PgSubAttributeSet, INotifyObjectChanged
    {
        /// <summary>
        /// Kept separately from the base class so the offset and mode accessors use this exact set.
        /// </summary>
        private AttributeSet attributeSet;
        /// <summary>
        /// Gets the underlying <c>AttributeSet</c> object. 
        /// </summary>
        protected AttributeSet AttribSet
        {
            get
            {
                return attributeSet;
            }
        }

        /// <summary>
        /// Creates a new <c>PgInstrumentPositioning</c> instance. 
        /// </summary>
        /// <param name="parent">Parent <c>AttributeSet</c> instance</param>
        /// <param name="parentAttributeSet">Parent <c>PgAttributeSet</c> instance</param>
        public PgInstrumentPositioning(AttributeSet parent, PgAttributeSet parentAttributeSet)
            : base(parent, parentAttributeSet)
        {
            attributeSet = parent;
        }


        /// <summary>
        /// Gets/sets an instrument's x position
        /// </summary>     
        [LocalizableDisplayName("NAME_INSTRUMENT_XOFFSET", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_INSTRUMENT_XOFFSET", properties.nameSpace, properties.assembly)]
        [SortOrder(25)]
        [StringFormat("{0:0.#}")]
        [HelpID((uint)properties.PropertyID.INSTRUMENT_XOFFSET)]
        public float XOffset
        {
            get
            {
                // The stored offset is a fraction in percentage mode. A stored 0.25 is shown as
                // 25. In pixel mode the value passes through unchanged.
                float retval = AttributeAssignmentHelper.GetArrayAttributeElement<float>(AttribSet, "offset", 0);
                if (IsPixelMode)
                    return retval;
                else
                    return retval * 100;                 
            }
            set
            {   
                // This reverses the getter's scaling: entering 25 in percentage mode stores 0.25.
                // Pixel values are stored as entered.
                if (!IsPixelMode)
                    value = value / 100;
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(AttribSet, "offset", 0, value);
            }
        }

        /// <summary>
        /// Gets/sets an instrument's y position
        /// </summary> 
        [LocalizableDisplayName("NAME_INSTRUMENT_YOFFSET", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_INSTRUMENT_YOFFSET", properties.nameSpace, properties.assembly)]
        [SortOrder(24)]
        [StringFormat("{0:0.#}")]
        [HelpID((uint)properties.PropertyID.INSTRUMENT_YOFFSET)]
        public float YOffset
        {
            get
            {
                // Index 1 of "offset" holds y. It is scaled by 100 the same way as XOffset.
                float retval = AttributeAssignmentHelper.GetArrayAttributeElement<float>(AttribSet, "offset", 1);
                if (IsPixelMode)
                    return retval;
                else
                    return retval * 100;      
            }
            set
            {                
                // This divides by 100 like XOffset, so a getter and setter round trip keeps the
                // same number.
                if (!IsPixelMode)
                    value = value / 100;                
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(AttribSet, "offset", 1, value);
            }
        }


        /// <summary>
        /// Gets/sets an instrument's position mode
        /// </summary>  
        [LocalizableDisplayName("NAME_INSTRUMENT_POSITIONMODE", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_INSTRUMENT_POSITIONMODE", properties.nameSpace, properties.assembly)]
        [SortOrder(32767)]
        [HelpID((uint)properties.PropertyID.INSTRUMENT_POSITION_MODE)]
        public MDLCommonInterfaces.InstrumentPositionMode PixelMode
        {
            // Unknown stored values, such as values written by other code, fall back to
            // PercentageMode rather than producing an undefined enum value.
            get
            {
                MDLCommonInterfaces.InstrumentPositionMode retval = MDLCommonInterfaces.InstrumentPositionMode.PercentageMode;
                int val = AttributeAssignmentHelper.GetElementAttributeValue<int>(AttribSet, "pixel_mode");
                if (Enum.IsDefined(typeof(MDLCommonInterfaces.InstrumentPositionMode), val))
                {                    
                    retval = (MDLCommonInterfaces.InstrumentPositionMode)val;
                }
                return retval;
            }
            set
            {
                // Changing the mode only rewrites the flag, not the stored offsets. The same
                // stored number is then read in the other unit, for example 0.25 becomes 0.25 px
                // instead of 25%.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(AttribSet, "pixel_mode", (int)value);                
            }
        }

        /// <summary>
        /// Gets/sets an instrument's auto position mode
        /// </summary>  
        [LocalizableDisplayName("NAME_INSTRUMENT_AUTOPOSITIONING", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_INSTRUMENT_AUTOPOSITIONING", properties.nameSpace, properties.assembly)]
        [SortOrder(19)]        
        [HelpID((uint)properties.PropertyID.AUTO_POSITIONING_ENABLED)]
        public bool AutoPositioningEnabled
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(AttribSet, "auto_positioning_enabled");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(AttribSet, "auto_positioning_enabled", value);
            }
        }

        /// <summary>
        /// Indicates whether pixel positioning mode is used
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsPixelMode
        {
            get
            {
                // A missing "pixel_mode" attribute is treated as percentage mode.
                IElementAttribute attrPixelMode = AttribSet.GetAttribute("pixel_mode");
                if (attrPixelMode != null) // parameterized attribute set can include missing attributes
                {
                    if ((MDLCommonInterfaces.InstrumentPositionMode)AttribSet.GetAttribute("pixel_mode").Value == MDLCommonInterfaces.InstrumentPositionMode.PixelMode)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }      

        /// <summary>
        /// Specifies a string representation of the object
        /// </summary>
        /// <returns>String representation of the <c>PgInstrumentPositioning</c> object</returns>
        public override string ToString()
        {            
            // Two decimals here, while the grid edits with StringFormat "{0:0.#}".
            return string.Format("[x:{0:0.00} y:{1:0.00}]", this.XOffset, this.YOffset);            
        }

        #region INotifyObjectChanged implementation
        /// <summary>
        /// Event that indicates that an element's nested class object has changed
        /// </summary>
        public event ObjectChangedEventHandler ObjectChanged;

        private void OnObjectChanged()
        {
            if (ObjectChanged != null)
            {
                ObjectChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region object and XYChange events
        /// <summary>
        /// Notifies listeners of the offset properties when the underlying offset attribute has changed
        /// </summary>
        protected override void attributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first. Both offsets are refreshed together because a single
            // "offset" array holds x and y.
            base.attributeSet_SceneObjectChangedFired(sender, eventArgs);

            string targetPropertyName = eventArgs.PropertyName;

            if (targetPropertyName == "offset")
            {
                FirePropertyChanged("XOffset");
                FirePropertyChanged("YOffset");

                // The containing grid is told that this nested object changed, so its summary text
                // is redrawn.
                OnObjectChanged();                
            }                
        }
        #endregion
    }
    #endregion
}
