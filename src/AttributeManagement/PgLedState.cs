/*
 * Shows one LED state's value range and its two inclusiveness flags as property grid entries,
 * reading and writing them through AttributeAssignmentHelper on the parent collection item's
 * Attributes. The "range" attribute is a two-element float array, with the lower bound at index 0
 * and the upper bound at index 1. Setting either bound drags the other along so the lower bound
 * never ends up above the upper one. ToString joins the four values and the state name into
 * interval notation.
 */
using System.Text;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;
using System.ComponentModel.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents a LED state
    /// </summary>    
    public class PgLedState : PgDefaultLedState
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">Parent collection item (element of a collection)</param>
        /// <param name="parentInstrument">Instrument's <c>PgMultiStateLedInstrument</c> instance</param>        
        public PgLedState(CollectionItem parent, PgMultiStateLedInstrument parentInstrument)
            : base(parent, parentInstrument)
        {
            
        }

        #region state information updates

        /// <summary>
        /// Gets/sets whether the minimum range selected should be included or not
        /// </summary>
        [LocalizableDisplayName("NAME_STATE_INCLUDEMIN", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_STATE_INCLUDEMIN", properties.nameSpace, properties.assembly)]
        [SortOrder(10)]
        [LocalizableCategory("CATEGORY_RANGE", properties.nameSpace, properties.assembly)]
        [HelpID((uint)(properties.PropertyID.STATE_INCLUDEMIN))]
        public bool IncludeMin
        {
            get
            {
                // When the state has no parent collection item, or that item has no attributes,
                // the getter returns false, so the grid still shows a value for a detached state.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return false;
                return AttributeAssignmentHelper.GetBooleanValue(this.ParentCollectionItem.Attributes, "include_min");
            }
            set
            {
                // Under the same condition the write is dropped without any notification.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return;
                AttributeAssignmentHelper.SetBooleanValue(this.ParentCollectionItem.Attributes, "include_min", value);
                // Raised only after the attribute has been written, so listeners read the new
                // value.
                OnPropertyChanged("IncludeMin");
            }
        }

        /// <summary>
        /// Gets/sets the lower boundary of the range selected 
        /// </summary>  
        [LocalizableCategory("CATEGORY_RANGE", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_STATE_MINRANGE", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_STATE_MINRANGE", properties.nameSpace, properties.assembly)]
        [SortOrder(9)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheckAttribute(-10000000, 10000000, true, true)]
        [HelpID((uint)(properties.PropertyID.STATE_MINRANGE))]
        public float MinRange
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return 0;
                // Index 0 of "range" is the lower bound; a detached state reports 0 here.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 0);
            }
            set
            {
                // Reads the whole array so both bounds can be written back together in one
                // SetArrayAttributeValue call.
                float[] olds = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                olds[0] = value;
                // Pushes the upper bound up when the new lower bound passes it; for example, range
                // [2, 5] with MinRange set to 8 becomes [8, 8].
                if (olds[1] < value)
                {
                    olds[1] = value;
                }
                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", olds);
                // The clamp above may have moved the upper bound, so listeners of MaxRange are
                // told to refresh.
                OnPropertyChanged("MaxRange");
            }
        }

        /// <summary>
        /// Gets/sets whether the maximum range selected should be included or not
        /// </summary>  
        [LocalizableCategory("CATEGORY_RANGE", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_STATE_INCLUDEMAX", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_STATE_INCLUDEMAX", properties.nameSpace, properties.assembly)]
        [SortOrder(8)]
        [HelpID((uint)(properties.PropertyID.STATE_INCLUDEMAX))]
        public bool IncludeMax
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return false;
                return AttributeAssignmentHelper.GetBooleanValue(this.ParentCollectionItem.Attributes, "include_max");
            }
            set
            {
                // As with IncludeMin, the write is skipped silently when no attribute set exists.
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return;
                AttributeAssignmentHelper.SetBooleanValue(this.ParentCollectionItem.Attributes, "include_max", value);
                OnPropertyChanged("IncludeMax");
            }
        }

        /// <summary>
        /// Gets/sets the upper boundary of the range selected 
        /// </summary>  
        [LocalizableCategory("CATEGORY_RANGE", properties.nameSpace, properties.assembly)]
        [LocalizableDisplayName("NAME_STATE_MAXRANGE", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_STATE_MAXRANGE", properties.nameSpace, properties.assembly)]
        [SortOrder(7)]
        [SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [RangeCheckAttribute(-10000000, 10000000, true, true)]
        [HelpID((uint)(properties.PropertyID.STATE_MAXRANGE))]
        public float MaxRange
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                    return 0;
                // Index 1 of "range" is the upper bound.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 1);
            }
            set
            {
                float[] olds = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                olds[1] = value;
                // Mirrors the MinRange clamp: range [2, 5] with MaxRange set to 1 becomes [1, 1].
                if (olds[0] > value)
                {
                    olds[0] = value;
                }
                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", olds);
                // The clamp may have lowered the lower bound, so listeners of MinRange are told to
                // refresh.
                OnPropertyChanged("MinRange");
            }
        }
        /// <summary>
        /// Returns a string representation of the context item
        /// Output in form of [0 - 10] state name
        /// </summary>
        /// <returns>string representation of the context item</returns>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // A square bracket marks an inclusive bound and a parenthesis an exclusive one, as in
            // interval notation.
            b.Append(this.IncludeMin ? "[" : "(");
            b.Append(this.MinRange.ToString());
            b.Append(" - ");
            b.Append(this.MaxRange.ToString());
            // The trailing space separates the interval from the name; for example, IncludeMin
            // true, range 0 to 10, IncludeMax false and name On give "[0 - 10) On".
            b.Append(this.IncludeMax ? "] " : ") ");
            b.Append(this.Name);
            return b.ToString();
        }
        #endregion  
    }
}
