/*
 * Wraps a child multistate text instrument's attribute set for the property grid. It adds a
 * read-only primary-child flag and X/Y offsets to the inherited multistate text properties. Values
 * are read and written through AttributeAssignmentHelper directly on Parent, with X and Y stored
 * as elements 0 and 1 of the 'offset' array attribute. Unlike the picture variant, it adds no
 * width or height. Its scene-change override passes every event to the base first, then turns an
 * 'is_primary' change into an IsPrimaryChild notification.
 */
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class to provide access to all InstrumentAttributeSet attributes.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    public class PgChildMultistateTextInstrument : PgMultiStateTextInstrument
    {
        /// <summary>
        /// Initializes a new instance of the PgChildMultistateTextInstrument class.
        /// </summary>
        /// <param name="parent">AttributeSet of the instrument.</param>
        public PgChildMultistateTextInstrument(AttributeSet parent)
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
        [torneTec.Visualization.HelpID(260047077)]
        public bool IsPrimaryChild
        {
            get
            {
                // There is no setter, so the grid shows this as read-only. Its value tracks the
                // 'is_primary' attribute.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_primary");
            }
        }

        /// <summary>
        /// Gets or sets a child instrument X-Offset.
        /// </summary>
        /// <value>CHild instrument X-Offset.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_XOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_XOFFSET", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(25)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0d, 10000d, true, true)]
        [StringFormat("{0:0.#}")]
        [torneTec.Visualization.HelpID(260047078)]
        public float XOffset
        {
            get
            {
                // Index 0 of 'offset'. The display format '{0:0.#}' keeps at most one decimal, so
                // a stored 7.46 shows as 7.5 and 7.0 as 7.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0);
            }

            set
            {
                // Writes only element 0 and leaves the Y element untouched.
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
        [torneTec.Visualization.HelpID(260047079)]
        public float YOffset
        {
            get
            {
                // Index 1 of the same 'offset' array whose index 0 holds XOffset.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1);
            }

            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value);
            }
        }

        /// <inheritdoc />
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base runs first, so inherited text-instrument notifications are raised before
            // the child-specific one.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                case "is_primary":
                    // Maps the attribute name to the property name the grid knows, because the
                    // read-only property has no setter to raise this itself.
                    FirePropertyChanged("IsPrimaryChild");
                    break;
            }
        }
    }
}
