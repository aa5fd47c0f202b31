using System.Drawing;

using MDLCommonInterfaces;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents Color-related functionality, for instruments 
    /// </summary>    
    public class PgInstrumentColorSubAttributeSet : PgSubAttributeSet, IPGInstrumentColor
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent"></param>
        public PgInstrumentColorSubAttributeSet(AttributeSet parent, PgInstrumentBase parentInstrument)
            : base(parent, parentInstrument)
        {
        }

        /// <summary>
        /// Gets/sets the color for lights/LEDs/... pertaining to the instrument
        /// </summary>

        [LocalizableCategory("CATEGORY_COLOR", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_COLOR_INSTRUMENT", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_COLOR_INSTRUMENT", properties.nameSpace, properties.assembly)]
        [SortOrder(10)]
        [HelpID((uint)properties.PropertyID.COLOR_INSTRUMENT)]
        public Color InstrumentColor
        {
            // The colour is kept in the parent attribute set under "instrument_color", so any view
            // reading that attribute sees changes made here.
            get
            {
                return AttributeAssignmentHelper.GetColor(Parent,"instrument_color");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "instrument_color", value);
            }
        }

        /// <summary>
        /// Gets/sets whether a background should be rendered for this instrument, if the instrument supports
        /// a background
        /// </summary>
        [LocalizableCategory("CATEGORY_COLOR", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND_ENABLED", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_COLOR_BACKGROUND_ENABLED", properties.nameSpace, properties.assembly)]
        [SortOrder(9)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [DependencyMaster("13D97FC7-306F-4026-BF55-FA5E9385D08C")]
        [HelpID((uint)properties.PropertyID.COLOR_BOOL_BACKGROUND)]
        public bool BackgroundEnabled
        {
            get
            {
                // Stored under "bk_enabled". This property is the dependency master for
                // BackgroundColor, which is bound to the same identifier and depends on this
                // value.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "bk_enabled");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "bk_enabled", value);
            }
        }

        /// <summary>
        /// Gets/sets the color for a background of this instrument, if supported
        /// </summary>

        [LocalizableCategory("CATEGORY_COLOR", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_COLOR_BACKGROUND", properties.nameSpace, properties.assembly)]
        [SortOrder(8)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [DependencyBinding("13D97FC7-306F-4026-BF55-FA5E9385D08C", true)]
        [HelpID((uint)properties.PropertyID.COLOR_BACKGROUND)]
        public Color BackgroundColor
        {
            get
            {
                // Background colour is only offered when IsNumeric holds and BackgroundEnabled is
                // set, through the dependency bindings above.
                return AttributeAssignmentHelper.GetColor(Parent, "bk_color");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "bk_color", value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsNumeric
        {
            // Hidden from the grid; it only drives the dependency bindings of the background
            // properties.
            get
            {                
                bool isNumeric = false;
                // An instrument counts as numeric when its "instrument_type" is Numeric or when a
                // sub-numeric display is enabled (any non-zero "subnumeric_enable"). Either
                // condition alone is enough.
                if (AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "instrument_type") == (int)InstrumentType.Numeric ||
                    AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "subnumeric_enable") != 0)
                {
                    isNumeric = true;
                }
                return isNumeric;
            }
        }
    }
}
