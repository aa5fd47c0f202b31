/*
 * Describes one value range of a multi-state text instrument: its lower and upper bound and
 * whether each bound is included. All of these are stored in the attributes of the collection item
 * it wraps. The two bounds share the two-element "range" array. Each bound setter keeps the lower
 * bound at or below the upper one by moving the other bound when needed, then announces that other
 * property as changed. ToString renders the state in interval notation followed by its name, and
 * the state's configuration descriptor shows this as its text.
 */
using torneTec.Visualization.PropertyGrid;
using System.Text;

namespace torneTec.AttributeManagement
{
    public class PgTextState : PgDefaultTextState
    {
        public PgTextState(CollectionItem parent, PgMultiStateTextInstrument parentInstrument) 
            : base(parent, parentInstrument) 
        {
            // parent can be null if this is the default state that is created for new text instruments
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_STATE_INCLUDEMIN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(10)]
        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.HelpID(260047008)]
        public bool IncludeMin
        {
            get
            {
                // Without a collection item, as for a state created with a null parent, the flag
                // reads as false and the setter does nothing.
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
                // Raised only after the attribute has been written, so listeners read the new
                // value.
                OnPropertyChanged("IncludeMin");
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_STATE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(9)]
        [torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [torneTec.Visualization.PropertyGrid.RangeCheck(-10000000, 10000000, true, true)]
        [torneTec.Visualization.HelpID(260047009)]
        public float MinRange
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    // A state without a collection item reports 0 for both bounds.
                    return 0.0f;
                }

                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 0);
            }
            set
            {
                // The whole array is read, changed and written back as one value, so both bounds
                // are updated together.
                float[] range = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                // With a range of 10 to 20, setting the minimum to 30 stores a range of 30 to 30.
                range[0] = value;
                // if minimum greater than maximum, adapt maximum
                if(range[1] < value)
                    range[1] = value;

                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", range);
                // Announces the maximum, the bound this setter may have moved.
                OnPropertyChanged("MaxRange");
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_STATE_INCLUDEMAX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(8)]
        [torneTec.Visualization.HelpID(260047010)]
        public bool IncludeMax
        {
            get
            {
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

        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_STATE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(7)]
        [torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -10000000, 10000000)]
        [torneTec.Visualization.PropertyGrid.RangeCheck(-10000000, 10000000, true, true)]
        [torneTec.Visualization.HelpID(260047011)]
        public float MaxRange
        {
            get
            {
                if (ParentCollectionItem == null || ParentCollectionItem.Attributes == null)
                {
                    return 0.0f;
                }

                // Element 1 of the "range" array holds the upper bound, and element 0 the lower.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(ParentCollectionItem.Attributes, "range", 1);
            }
            set
            {
                float[] range = AttributeAssignmentHelper.GetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range");
                // With a range of 10 to 20, setting the maximum to 5 stores a range of 5 to 5.
                range[1] = value;
                // if maximum lesser than minimum, adapt minimum
                if(range[0] > value)
                    range[0] = value;

                AttributeAssignmentHelper.SetArrayAttributeValue<float>(ParentCollectionItem.Attributes, "range", range);
                // Announces the minimum, which may have been lowered to the new maximum.
                OnPropertyChanged("MinRange");
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Square brackets mark an included bound and round ones an excluded bound, so a state
            // from 10 to 20 that includes only its minimum and is named Hot prints "[10 - 20)
            // Hot".
            sb.Append(IncludeMin ? "[" : "(");
            // The bounds use the current culture's default float format.
            sb.Append(MinRange.ToString());
            sb.Append(" - ");
            sb.Append(MaxRange.ToString());
            sb.Append(IncludeMax ? "] " : ") ");

            sb.Append(this.Name);

            return sb.ToString();
        }
    }
}
