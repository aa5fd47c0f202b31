/*
 * Exposes the inner and outer cone angles of a light as two property-grid entries backed by one
 * attribute set. Both properties read and write the same two-element "angles" array attribute:
 * index 0 holds the inner angle and index 1 the outer. The class stores no values of its own, so
 * every edit goes straight into the wrapped set. A type converter is attached to the class for its
 * display in the grid.
 */
using System.ComponentModel;
using torneTec.Visualization.PropertyGrid;


namespace torneTec.AttributeManagement
{
    [TypeConverter(typeof(LightAnglesConverter))]
    public class LightAngles
    {
        /// <summary>
        /// The set whose "angles" array both properties read and write; it is assigned once in the
        /// constructor.
        /// </summary>
        private AttributeSet attribs;

        public LightAngles(AttributeSet parent)
        {
            this.attribs = parent;
        }

        [torneTec.Visualization.HelpID("AttributeManager.076e6b82.ad18.4186.bf2c.374a0b287303")]
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_INNERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_INNERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 90)]
        [RangeCheck(1.0, 90.0, true, false)]
        [SortOrder(12)]
        public float InnerAngle
        {
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.attribs, "angles", 0); }

            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.attribs, "angles", 0, value); }
        }

        /// <summary>
        /// The outer angle sorts at 11, ahead of the inner angle at 12, and both are range-checked
        /// to 1 through 90.
        /// </summary>
        [torneTec.Visualization.HelpID("AttributeManager.51479c7f.ca0d.4bb5.956a.73006676245f")]
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_OUTERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_OUTERANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 90)]
        [RangeCheck(1.0, 90.0, true, false)]
        [SortOrder(11)]
        public float OuterAngle
        {
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.attribs, "angles", 1); }

            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.attribs, "angles", 1, value); }
        }

        [Browsable(false)]
        internal AttributeSet Attribs
        {
            get { return attribs;}
        }

        /// <summary>
        /// Category sort position passed to both angle properties, so they share the light geometry
        /// category ordering.
        /// </summary>
        private const int CAT_LIGHT_GEOMETRY = 2;
    }
}
