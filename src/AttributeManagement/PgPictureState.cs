/*
 * Describes one range-bound state of a picture instrument for the property grid: whether its lower
 * and upper bounds are inclusive, and the bound values themselves. The flags are stored as
 * booleans on the parent collection item's attributes. Both bounds share a two-element float array
 * under "range", with index 0 for the minimum and 1 for the maximum. After either bound setter
 * runs, the minimum doesn't exceed the maximum, and a property change is raised so the grid
 * refreshes. ToString renders the state as an interval followed by its name.
 */
using System;
using System.Text;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents an picture instrument state.
    /// Derived from <see cref="PgDefaultPictureState"/>.
    /// </summary>
    /// <implements>torneTec.AttributeManagement.pgPictureState</implements>
    public class PgPictureState : PgDefaultPictureState
    {
        public PgPictureState(CollectionItem parent, PgMultiStatePictureInstrument parentInstrument) : base(parent, parentInstrument)
        {
        }

        #region Properties

        /// <summary>
        /// Gets/Sets a value indicating whether to include the minimum value or not.
        /// </summary>
        [LocalizableDisplayName("NAME_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources","AttributeManager")]
        [HelpID(260047008)]
        public bool IncludeMin
        {
            get
            {
                // Without a collection item or attributes, the flag reads as false and the setter
                // below ignores the value.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return false;
                }
                return AttributeAssignmentHelper.GetBooleanValue(ParentCollectionItem.Attributes, "include_min");
            }
            set
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return;
                }
                AttributeAssignmentHelper.SetBooleanValue(ParentCollectionItem.Attributes, "include_min", value);
                // The change is raised only after the attribute is written, so listeners read the
                // new value.
                OnPropertyChanged("IncludeMin");
            }
        }

        /// <summary>
        /// Gets or sets the minimum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheck(-10000000, 10000000)]
        [HelpID(260047009)]
        public float MinRange
        {
            get
            {
                // With no attributes the bound reads as 0, which is also what ToString prints
                // then.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return 0;
                }
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 0);
            }
            set
            {
                // Reads the whole array, edits it and writes it back in one call, so both bounds
                // change together. Range [5, 10] with MinRange = 12 gives [12, 12], and MinRange =
                // 3 gives [3, 10].
                float[] range = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                range[0] = value;
                if (range[1] < value)
                {
                    range[1] = value;
                }
                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", range);
                // Reports MaxRange because the clamp above may have raised it.
                OnPropertyChanged("MaxRange");
            }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether to include the maximum value or not.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [HelpID(260047010)]
        public bool IncludeMax
        {
            get
            {
                // Same fallback as IncludeMin: false without attributes, and the setter returns
                // without writing.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return false;
                }
                return AttributeAssignmentHelper.GetBooleanValue(ParentCollectionItem.Attributes, "include_max");
            }
            set
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return;
                }
                AttributeAssignmentHelper.SetBooleanValue(ParentCollectionItem.Attributes, "include_max", value);
                OnPropertyChanged("IncludeMax");
            }
        }

        /// <summary>
        /// Gets or sets the maximum range.
        /// </summary>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheck(-10000000, 10000000)]
        [HelpID(260047011)]
        public float MaxRange
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return 0;
                }
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 1);
            }
            set
            {
                // Mirrors MinRange: setting the maximum below the minimum lowers the minimum too.
                // Range [5, 10] with MaxRange = 3 gives [3, 3], and MaxRange = 20 gives [5, 20].
                float[] range = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                range[1] = value;
                if (range[0] > value)
                {
                    range[0] = value;
                }
                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", range);
                // Reports MinRange, the bound the clamp may have lowered.
                OnPropertyChanged("MinRange");
            }
        }
        #endregion

        #region Overrides of Object

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string  ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Square brackets mark inclusive bounds and parentheses exclusive ones. IncludeMin
            // true, range [0, 10], IncludeMax false and Name "Low" give "[0 - 10) Low".
            sb.Append(IncludeMin? "[" : "(");
            // The numbers use float.ToString with the current culture, so 2.5 may print as 2,5.
            sb.Append(MinRange.ToString());
            sb.Append(" - ");
            sb.Append(MaxRange.ToString());
            sb.Append(IncludeMax ? "] " : ") ");
            sb.Append(Name);
            return sb.ToString();
        }
        #endregion

    }
}
