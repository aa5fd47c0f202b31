namespace torneTec.AttributeManagement { 
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using torneTec.AttributeManagement.Properties;
    using System.ComponentModel;

    /// <summary>
    /// Attribute node to manage headlight.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgHeadlightAttributeSet : PgSubAttributeSet
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="parent">The attribute set that is represented in the property grid.</param>
        public PgHeadlightAttributeSet(AttributeSet parent)
            : base(parent, null)
        {

        }

        /// <summary>
        /// Headlight intensity value, indicating the power of the artificial headlight. 
        /// </summary>
        [SortOrder(10)]
        [SpinButtonIncrement(0, 1, 0, 1)]
        [LocalizableDisplayName("NAME_HEADLIGHT_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_HEADLIGHT_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(0d, 1d, true, true)]
        [HelpID(260046953)]
        public float Intensity
        {
            get
            {
                // The value lives in the parent attribute set under "headlight_intensity"; this
                // property holds no state of its own.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "headlight_intensity");
            }
            set
            {
                // The grid limits input to 0 to 1 with both ends allowed, per the RangeCheck
                // attribute, before this setter writes to the parent; the spin button steps in
                // increments of 1.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "headlight_intensity", value);
            }
        }

    }
}
