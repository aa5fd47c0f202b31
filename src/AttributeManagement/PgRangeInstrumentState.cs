/*
 * Exposes the range of one instrument state to the property grid: inclusive flags for the lower
 * and upper bound, and the two bound values. Every property reads and writes the attributes of the
 * CollectionItem given at construction. The flags are boolean attributes, and the bounds are
 * separate float element attributes, "min_range" and "max_range". Unlike the array-backed range in
 * PgPictureState, the two bounds are stored independently, are not kept in order, and no change
 * notification is raised.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents an instrument state.
    /// </summary>
    public class PgRangeInstrumentState
    {
        /// <summary>
        /// The parent collection item
        /// </summary>
        private CollectionItem parentCollectionItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="PgRangeInstrumentState"/> class.
        /// </summary>
        /// <param name="parent">The parent control.</param>
        public PgRangeInstrumentState(CollectionItem parent)
        {
            // The getters and the flag setters check this for null. The getters then return false
            // or 0, and the flag setters do nothing.
            this.parentCollectionItem = parent;
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether to include the minimum value or not.
        /// </summary>
        [HelpID("AttributeManager.4b9aa1a8.8673.4666.a187.fccf9582873f")]
        [LocalizableDisplayName("NAME_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        public bool IncludeMin
        {
            get
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    return false;
                }
                return AttributeAssignmentHelper.GetBooleanValue(parentCollectionItem.Attributes, "include_min");
            }
            set
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    return;
                }
                // Writes only this flag; no property change is raised afterwards.
                AttributeAssignmentHelper.SetBooleanValue(parentCollectionItem.Attributes, "include_min", value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum range.
        /// </summary>
        [HelpID("AttributeManager.52d6e536.3fc9.414b.9a8d.8df9959efa4b")]
        [LocalizableDisplayName("NAME_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [SpinButtonIncrement(0, 10, float.MinValue, float.MaxValue)]
        [RangeCheck(float.MinValue, float.MaxValue)]
        public float MinRange
        {
            get
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    return 0;
                }
                // Reads the single float under "min_range". MaxRange is stored apart from it, so
                // nothing here compares the two.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(parentCollectionItem.Attributes, "min_range");
            }
            set
            {
                // Stored as given, with no comparison against "max_range". The SpinButtonIncrement
                // and RangeCheck attributes span the whole float range, so they set no narrower
                // bound.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(parentCollectionItem.Attributes, "min_range", value);
            }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether to include the maximum value or not.
        /// </summary>
        [HelpID("AttributeManager.2c637024.0d75.438a.ae71.c5e296553a1a")]
        [LocalizableDisplayName("NAME_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        public bool IncludeMax
        {
            get
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    // Without attributes, the upper bound reads as exclusive.
                    return false;
                }
                return AttributeAssignmentHelper.GetBooleanValue(parentCollectionItem.Attributes, "include_max");
            }
            set
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    return;
                }
                AttributeAssignmentHelper.SetBooleanValue(parentCollectionItem.Attributes, "include_max", value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum range.
        /// </summary>
        [HelpID("AttributeManager.b9826051.33c2.4b82.b818.cc4e0a9efdc9")]
        [LocalizableDisplayName("NAME_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [SpinButtonIncrement(0, 10, float.MinValue, float.MaxValue)]
        [RangeCheck(float.MinValue, float.MaxValue)]
        public float MaxRange
        {
            get
            {
                if (parentCollectionItem == null || parentCollectionItem.Attributes == null)
                {
                    return 0;
                }
                // Reads "max_range" on its own; no array is involved, so the two bounds can be
                // written in either order.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(parentCollectionItem.Attributes, "max_range");
            }
            set
            {
                // Writes "max_range" alone and leaves "min_range" as it was. Setting min 5 and
                // then max 3 stores exactly 5 and 3.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(parentCollectionItem.Attributes, "max_range", value);
            }
        }
        #endregion
    }
}
