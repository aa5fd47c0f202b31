/*
 * Exposes a child multistate picture instrument's attribute set to the property grid. It adds a
 * read-only primary-child flag, X/Y offsets and width/height on top of the inherited multistate
 * picture properties. Each property reads and writes straight through AttributeAssignmentHelper
 * against the Parent attribute set, so the wrapper holds no values of its own. Offset and size are
 * two-element array attributes: element 0 holds X or width and element 1 holds Y or height. The
 * overridden scene-change handler lets the base react first, then forwards an 'is_primary' change
 * as an IsPrimaryChild notification so the grid refreshes the read-only value.
 */
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class to provide access to all InstrumentAttributeSet attributes.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    public class PgChildMultistatePictureInstrument : PgMultiStatePictureInstrument
    {
        /// <summary>
        /// Initializes a new instance of the PgChildMultistatePictureInstrument class.
        /// </summary>
        /// <param name="parent">AttributeSet of the instrument.</param>
        public PgChildMultistatePictureInstrument(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the instrument is primary.
        /// </summary>
        /// <value>A value indicating whether the instrument is primary or not.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_IS_PRIMARY", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_IS_PRIMARY", typeof(Properties.Resources), "AttributeManager")]
        [torneTec.Visualization.HelpID(260047074)]
        public bool IsPrimaryChild
        {
            get
            {
                // There is no setter, so the grid shows this as read-only. It changes only when
                // the underlying 'is_primary' attribute changes, and the change handler below
                // reports that.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_primary");
            }
        }

        /// <summary>
        /// Gets or sets a CHild instrument X-Offset.
        /// </summary>
        /// <value>CHild instrument X-Offset.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_XOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_XOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(25)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0d, 10000d, true, true)]
        [StringFormat("{0:0.#}")]
        [torneTec.Visualization.HelpID(260047075)]
        public float XOffset
        {
            get
            {
                // Element 0 of the 'offset' array is X, and YOffset uses element 1 of the same
                // array. The declared display format '{0:0.#}' shows at most one decimal, so 12.34
                // appears as 12.3 and 5 as 5.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0);
            }

            set
            {
                // Writes only element 0 and leaves the Y element of 'offset' as it is.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 0, value);
            }
        }

        /// <summary>
        /// Gets or sets a child instrument Y-Offset.
        /// </summary>
        /// <value>Child instrument Y-Offset.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_YOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_YOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(24)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0d, 10000d, true, true)]
        [StringFormat("{0:0.#}")]
        [torneTec.Visualization.HelpID(260047076)]
        public float YOffset
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1);
            }

            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value);
            }
        }

        /// <summary>
        /// Gets or sets an Instrument width.
        /// </summary>
        /// <value>Instrument width between 0 and 10,000.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_WIDTH", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(22)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0d, 10000d, true, true)]
        [StringFormat("{0:0.#}")]
        [System.ComponentModel.Browsable(true)]
        [torneTec.Visualization.HelpID(260046902)]
        public virtual float Width
        {
            get
            {
                // The property is virtual, so a derived instrument can replace how width is read
                // and written. By default it is element 0 of the 'size' array, paired with Height
                // at element 1.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 0);
            }

            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 0, value);
            }
        }

        /// <summary>
        /// Gets or sets an Instrument height.
        /// </summary>
        /// <value>Instrument height between 0 and 10,000.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_HEIGTH", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_HEIGTH", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(21)]
        [System.ComponentModel.Browsable(true)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0d, 10000d, true, true)]
        [StringFormat("{0:0.#}")]
        [torneTec.Visualization.HelpID(260046903)]
        public float Height
        {
            get
            {
                // Element 1 of 'size'. Unlike Width, this property is not virtual.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 1);
            }

            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 1, value);
            }
        }

        /// <inheritdoc />
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first for every change, so inherited properties still get
            // their notifications before the child-specific mapping below.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                // Attribute names are matched exactly, and any other name falls through without an
                // extra notification here.
                case "is_primary":
                    // Raises the grid-side property name rather than the attribute name, because
                    // IsPrimaryChild has no setter that could report the change itself.
                    FirePropertyChanged("IsPrimaryChild");
                    break;
            }
        }
    }
}
