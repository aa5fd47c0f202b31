/*
 * Groups an instrument's scale settings into one expandable grid entry whose properties all read
 * and write attributes of the shared parent set. The range limits live in the two-element
 * "scale_range" array. The first tick, the tick spacing and the minor tick count each have their
 * own attribute. The setters clamp each new value against the current values of the others so that
 * minimum ≤ first tick ≤ maximum holds, and the tick spacing is capped at the range width. Because
 * each clamp reads the other properties at the moment of the call, setting several values can give
 * different results depending on the order in which they are set.
 */
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Sub-attribute set to group and hence visualize the scale attributes in the GUI.
	/// </summary>
	public class PgScaleSubAttributeSet : PgSubAttributeSet, IPGScale
	{
		public PgScaleSubAttributeSet(AttributeSet parent, PgInstrumentBase parentInstrument) : base(parent, parentInstrument) 
		{
		}

		/// <summary>
		/// Each property carries its own sort order, from 10 for the minimum down to 6 for the
		/// minor count.
		/// </summary>
		[torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_SCALE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_SCALE_MINRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(10)]
		[torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -99999999, 99999999)]
		[torneTec.Visualization.PropertyGrid.RangeCheck(-99999999.0, 99999999.0, true, true)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[torneTec.Visualization.HelpID(260046848)]
		public float MinValue
		{
			get
			{
				return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "scale_range", 0);
			}
			set
			{
				// The value is clamped first to the maximum and then to the first tick, so the
				// minimum never rises above either. With maximum 100 and first tick 20, entering
				// 50 stores 20.
				if (value > MaxValue)
				{
					value = MaxValue;
				}

				if (value > TicStart)
				{
					value = TicStart;
				}

				// Only element 0 is written, so the maximum in element 1 is left untouched.
				AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "scale_range", 0, value);
			}
		}

		[torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_SCALE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_SCALE_MAXRANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(9)]
		[torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -99999999, 99999999)]
		[torneTec.Visualization.PropertyGrid.RangeCheck(-99999999.0, 99999999.0, true, true)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[torneTec.Visualization.HelpID(260046849)]
		public float MaxValue
		{
			get
			{
				// Element 1 of the same array that MinValue reads holds the maximum.
				return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "scale_range", 1);
			}
			set
			{
				// The maximum is clamped against MinValue and then against TicStart, so it never
				// falls below either of them.
				if (value < MinValue)
				{
					value = MinValue;
				}

				// Keeps the first tick at or below the range maximum; lowering MaxValue past
				// TicStart is stopped at TicStart instead of moving the ticks.
				if (value < TicStart)
				{
					value = TicStart;
				}

				AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "scale_range", 1, value);
			}
		}

		[torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_SCALE_TICSTART", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_SCALE_TICSTART", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(8)]
		[torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -99999999, 99999999)]
		[torneTec.Visualization.PropertyGrid.RangeCheck(-99999999.0, 99999999.0, true, true)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[torneTec.Visualization.HelpID(260046850)]
		public float TicStart
		{
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "scale_start");
			}
			set
			{
				// Pulls the first tick into the current range. With a range of 0 to 50, entering
				// -5 stores 0 and entering 70 stores 50.
				if (value < MinValue)
				{
					value = MinValue;
				}
				else if (value > MaxValue)
				{
					value = MaxValue;
				}
				// Written as a single-value attribute under "scale_start", unlike the range
				// limits.
				AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "scale_start", value);
			}
		}

		[torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_SCALE_TICDELTA", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_SCALE_TICDELTA", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(7)]
		[torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, 0, 199999998)]
		[torneTec.Visualization.PropertyGrid.RangeCheck(0.0, 199999998.0, true, true)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[torneTec.Visualization.HelpID(260046851)]
		public float TicDelta
		{
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "scale_delta");
			}
			set
			{
				// Caps the spacing at the width of the range, so a range of 0 to 50 accepts at
				// most 50. Values below the cap pass through unchanged.
				if (value > MaxValue - MinValue)
				{
					value = MaxValue - MinValue;
				}

				// The cap applies only when the spacing itself is set; changing MinValue or
				// MaxValue later does not re-cap a spacing that is already stored.
				AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "scale_delta", value);
			}
		}
	
		[torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_SCALE_TICCOUNT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_SCALE_TICCOUNT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[torneTec.Visualization.PropertyGrid.SortOrder(6)]
		[torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 10, 0, 100)]
		[torneTec.Visualization.PropertyGrid.RangeCheck(0.0, 100.0, true, true)]
		[torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
		[torneTec.Visualization.HelpID(260046852)]
		public float MinorCount
		{
			get
			{
				// The tick count is kept as a float, and its attributes limit it to 0 through 100.
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "scale_ticks_count");
			}
			set
			{
				AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "scale_ticks_count", value);
			}
		}
	}
}
