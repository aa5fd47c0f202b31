/*
 * Extends the sub-numeric attribute set with a value color that the property grid shows under a
 * localized name and description, with sort order 8 and its own help id.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Drawing;

namespace torneTec.AttributeManagement.PropertyGridImplemenations
{
	public class PgPictureNumericAttributeSet : PgSubNumericAttributeSet
	{
		public PgPictureNumericAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
			: base(parent, parentAttributeSet)
		{
		}

		[LocalizableDisplayName("NAME_VALUE_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VALUE_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("A98DE88E-6C0F-47C4-926F-0B5611210143", true)]
		[SortOrder(8)]
		[HelpID(260047042)]
		public Color ValueColor
		{
			// Both accessors go straight to the parent's "subnumeric_value_color" entry, so the
			// grid shows and edits what the parent holds.
			get
			{
				return AttributeAssignmentHelper.GetColor(base.Parent, "subnumeric_value_color");
			}
			set
			{
				AttributeAssignmentHelper.SetColor(base.Parent, "subnumeric_value_color", value);
			}
		}
	}
}
