/*
 * Extends the numeric instrument's property-grid wrapper for use as a child instrument. It adds a
 * read-only primary-child flag and X/Y offsets stored in the Parent attribute set. The getters and
 * setters go straight through AttributeAssignmentHelper, with the 'offset' array attribute holding
 * X at element 0 and Y at element 1. The scene-change override calls the base handler for every
 * event. It also reports an 'is_primary' change as IsPrimaryChild, since that property has no
 * setter of its own to raise the notification.
 */
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class to provide access to all InstrumentAttributeSet attributes.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    public class PgChildNumericInstrument : PgNumericInstrumentAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the PgChildNumericInstrument class.
        /// </summary>
        /// <param name="parent">AttributeSet of the instrument.</param>
        public PgChildNumericInstrument(AttributeSet parent) : base(parent)
        {
        }

        /// <inheritdoc />
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // Runs unconditionally before the switch, so the numeric base keeps reacting to all
            // attribute changes.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                case "is_primary":
                    // Notifies under the property name the grid displays, not under the attribute
                    // name that changed.
                    FirePropertyChanged("IsPrimaryChild");
                    break;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the instrument is primary.
        /// </summary>
        /// <value>A value indicating whether the instrument is primary or not.</value>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", typeof(Properties.Resources), "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_IS_PRIMARY", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_IS_PRIMARY", typeof(Properties.Resources), "AttributeManager")]
        [torneTec.Visualization.HelpID(260047080)]
        public bool IsPrimaryChild
        {
            get
            {
                // Without a setter the grid treats this as read-only, and updates arrive only
                // through the handler above.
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
        [torneTec.Visualization.HelpID(260047081)]
        public float XOffset
        {
            get
            {
                // Offset element 0 is X. With the '{0:0.#}' format, a stored 7.46 is shown as 7.5
                // and 7.0 as 7.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0);
            }

            set
            {
                // Replaces only element 0, so YOffset's element 1 is preserved.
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
        [torneTec.Visualization.HelpID(260047082)]
        public float YOffset
        {
            get
            {
                // Element 1 of the same 'offset' array.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1);
            }

            set
            {
                // Writes element 1 only and leaves X unchanged.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value);
            }
        }
    }
}
