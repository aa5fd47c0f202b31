/*
 * Adds range settings to an instrument's property grid page: a lower and upper bound, plus the
 * colors for values below, inside and above that range. All five properties read and write the
 * parent AttributeSet directly. The bounds are elements 0 and 1 of its "range" float array, and
 * the colors are separate color attributes. Each bound is written to its own element, so, unlike
 * PgPictureState, changing one bound never adjusts the other.
 */
using System.Drawing;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Derived from <see cref="PgSubAttributeSet"/>, RangeSubAttributeSet implements properties to change range dependent settings of the <see cref="PgDefaultAttributeSet"/>.
    /// </summary>
    /// <implements>torneTec.AttributeManagement.RangeSubAttributeSet</implements>
    public class PgRangeSubAttributeSet : PgSubAttributeSet, IPGRange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgRangeSubAttributeSet"/> class.
        /// </summary>
        /// <param name="parent">The instrument's <see cref="AttributeSet"/>.</param>
        /// <param name="parentInstrument">The parent instrument.</param>
        public PgRangeSubAttributeSet(AttributeSet parent, PgInstrumentBase parentInstrument)
            : base(parent, parentInstrument)
        {
        }
        #region Attribute-Properties

        /// <summary>
        /// Gets/Sets the minimum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_RANGE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RANGE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheck(-10000000, 10000000)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046980)]
        public float MinRange
        {
            get
            {
                // Element 0 of "range" holds the minimum; MaxRange uses the same array at index 1.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "range", 0);
            }
            set
            {
                // Updates only element 0, and the maximum keeps its value even if it is now
                // smaller. Range [0, 100] with MinRange = 150 stores [150, 100].
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "range", 0, value);
            }
        }

        /// <summary>
        /// Gets/Sets the maximum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_RANGE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RANGE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheck(-10000000, 10000000)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046981)]
        public float MaxRange
        {
            // The {0:0.#} format shows at most one decimal: 12.34 appears as 12.3 and 12.0 as 12.
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "range", 1);
            }
            set
            {
                // Updates only element 1 and leaves the minimum untouched. RangeCheck declares
                // -10000000 through 10000000 for each bound separately and does not compare the
                // two.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "range", 1, value);
            }
        }

        /// <summary>
        /// Gets/Sets the color for values, which are under the minimum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_RANGE_UNDERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RANGE_UNDERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [HelpID(260046982)]
        public Color UnderRangeColor
        {
            get
            {
                // Read from the color attribute "color_range_under", which is independent of the
                // range array.
                return AttributeAssignmentHelper.GetColor(Parent, "color_range_under");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "color_range_under", value);
            }
        }

        /// <summary>
        /// Gets/Sets the color for values, which are within the minimum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_RANGE_INSIDECOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RANGE_INSIDECOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [HelpID(260046983)]
        public Color WithinRangeColor
        {
            get
            {
                // Like the other two colors, a plain attribute read and written on Parent, with no
                // validation or notification in this class.
                return AttributeAssignmentHelper.GetColor(Parent, "color_range_inside");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "color_range_inside", value);
            }
        }

        /// <summary>
        /// Gets/Sets the color for values, which are above the maximum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_RANGE_OVERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RANGE_OVERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [HelpID(260046984)]
        public System.Drawing.Color OverRangeColor
        {
            get
            {
                // Stored under "color_range_over"; writing it changes no other attribute.
                return AttributeAssignmentHelper.GetColor(Parent, "color_range_over");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "color_range_over", value);
            }
        }
        #endregion
    }
}
