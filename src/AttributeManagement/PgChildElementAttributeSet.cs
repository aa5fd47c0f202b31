/*
 * Exposes one child element of a grouped object to the property grid without holding any values
 * itself. Each property reads and writes attributes on the shared Parent attribute set, under keys
 * built from ElementName plus a fixed suffix. Position, rotation and scale are each one
 * three-element array, where indices 0, 1 and 2 are X, Y and Z. Scale is shown in percent but
 * stored as a fraction. ToString asks the owning PgGroupChildren for this instance's index, so the
 * owner must hold this exact object to label it correctly.
 */
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.AttributeManagement
{
    public class PgChildElementAttributeSet : PgAttributeSet, IChildElement
    {
        #region protected members
        /// <summary>
        /// Prefix for every attribute key this element touches, for example "child1" gives
        /// "child1_name", "child1_position", "child1_rotation" and "child1_scale". Two elements
        /// with the same name read and write the same attributes.
        /// </summary>
        protected string ElementName;
        #endregion
        #region private members
        /// <summary>
        /// List that contains this element, used only by ToString to find its position. It is kept
        /// as given, so a null owner makes ToString throw.
        /// </summary>
        private PgGroupChildren owner;
        #endregion
        #region constructor
        /// <summary>
        /// Parent goes to the base class, and the properties below reach it through Parent. No
        /// attribute is read or checked here, so a bad name only shows up when a property is
        /// accessed.
        /// </summary>
        public PgChildElementAttributeSet(string elementName, AttributeSet parent, PgGroupChildren owner)
            : base(parent)
        {
            ElementName = elementName;
            this.owner = owner;
        }
        #endregion

        #region public method
        public override string ToString()
        {
            string result = "[";
            // GetIndex uses List.IndexOf, which compares references, so the first child gives
            // "[0]" and the third "[2]". An element no longer in the owner's list gives "[-1]".
            result += owner.GetIndex(this).ToString() + "]";
            return result;
        }
        #endregion public method
        #region properties
        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [HelpID(260046985)]
        public string Name
        {
            get
            {
                // Stored as its own string attribute "<ElementName>_name", separate from the
                // array-valued attributes used below.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, ElementName + "_name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, ElementName + "_name", value);
            }
        }

        /// <summary>
        /// SortOrder values run from 9 for X position down to 1 for Z scale, and Name uses 50, so
        /// these numbers set the relative order of the grid entries.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [RangeCheck(-1e+09, 1e+09, true, true)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [HelpID(260046986)]
        public float XPosition
        {
            get
            {
                // Index 0 of the three-element "_position" array. Y and Z use indices 1 and 2 of
                // the same attribute.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_position", 0);
            }
            set
            {
                // The value is passed through unchanged, so any check against the RangeCheck
                // bounds happens outside this setter.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_position", 0, value);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [RangeCheck(-1e+09, 1e+09, true, true)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [HelpID(260046987)]
        public float YPosition
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_position", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_position", 1, value);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [RangeCheck(-1e+09, 1e+09, true, true)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [HelpID(260046988)]
        public float ZPosition
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_position", 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_position", 2, value);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [RangeCheck(-360, 360)]
        [HelpID(260046989)]
        public float XRotation
        {
            get
            {
                // X, Y and Z rotation share the "_rotation" array at indices 0, 1 and 2.
                // RangeCheck limits each to -360 through 360.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 0);
            }
            set
            {
                // The value is stored as given, with no wrapping into the -360 to 360 range.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 0, value);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [RangeCheck(-360, 360)]
        [HelpID(260046990)]
        public float YRotation
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 1, value);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(4)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [RangeCheck(-360, 360)]
        [HelpID(260046991)]
        public float ZRotation
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_rotation", 2, value);
            }
        }

        /// <summary>
        /// The RangeCheck bounds of 0.1 to 1000 apply to the percent value shown, so the stored
        /// fractions run from 0.001 to 10.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(3)]
        [SpinButtonIncrement(0, 100, 0.1, 1000)]
        [Unit("[%]")]
        [RangeCheck(0.1, 1000d)]
        [HelpID(260046992)]
        public float XScale
        {
            get
            {
                // The stored fraction becomes a percent, so a stored 1.5 is shown as 150. Float
                // arithmetic may make a value differ slightly after a set and get round trip.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_scale", 0) * 100;
            }
            set
            {
                // The inverse of the getter: entering 50 stores 0.5 at index 0 of "_scale".
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_scale", 0, value / 100);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(2)]
        [SpinButtonIncrement(0, 100, 0.1, 1000)]
        [Unit("[%]")]
        [RangeCheck(0.1, 1000d)]
        [HelpID(260046993)]
        public float YScale
        {
            get
            {
                // Index 1 of "_scale", scaled to percent the same way as X, so a stored 0.25 reads
                // 25.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_scale", 1) * 100;
            }
            set
            {
                // Dividing by 100 before storing keeps the attribute as a plain factor, so
                // entering 100 stores 1.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_scale", 1, value / 100);
            }
        }

        [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_GROUPED_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(1)]
        [SpinButtonIncrement(0, 100, 0.1, 1000)]
        [Unit("[%]")]
        [RangeCheck(0.1, 1000d)]
        [HelpID(260046994)]
        public float ZScale
        {
            get
            {
                // Index 2 of "_scale", where a stored 2 shows as 200.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, ElementName + "_scale", 2) * 100;
            }
            set
            {
                // Entering 0.1, the lowest value the RangeCheck allows, stores 0.001.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, ElementName + "_scale", 2, value / 100);
            }
        }
        #endregion properties

    }
}
