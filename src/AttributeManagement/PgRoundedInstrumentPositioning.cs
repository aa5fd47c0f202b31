/*
 * Adds a width property to instrument positioning. The width is read from and written to the first
 * element of the "size" array attribute. It is shown in pixels or as a percentage, depending on
 * the base class's pixel mode.
 */
using System.ComponentModel;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Specialization which configures the "Width" property
	/// </summary>
	public class PgRoundedInstrumentPositioning : PgInstrumentPositioning
	{
		public PgRoundedInstrumentPositioning(AttributeSet parent, PgAttributeSet parentAttributeSet) : base(parent, parentAttributeSet)
		{
		}

		[LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(22)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[Browsable(true)]
		[torneTec.Visualization.HelpID(260046902)]
		public virtual float Width
		{
			get
			{
				float widthInPixels = AttributeAssignmentHelper.GetArrayAttributeElement<float>(AttribSet, "size", 0);
				if (IsPixelMode)
				{
					return widthInPixels;
				}
				else
				{
					// Outside pixel mode the stored value is a fraction shown as a percentage, so
					// a stored 0.25 displays as 25.
					return widthInPixels*100.0f;
				}
			}
			set
			{
				if(!IsPixelMode)
				{
					// Reverses the getter's scaling, so entering 25 stores 0.25.
					value = value / 100.0f;
				}
				AttributeAssignmentHelper.SetArrayAttributeElement<float>(AttribSet, "size", 0, value);
			}
		}

		public override string ToString()
		{
			return string.Format("[x:{0:0.00} y:{1:0.00} w:{2:0.00}]", XOffset, YOffset, Width);
		}
	}
}
