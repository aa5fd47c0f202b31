/*
 * Exposes six tone mapping values of an AttributeSet as float rows in a property grid. Each value
 * is read and written on Parent through AttributeAssignmentHelper under a fixed attribute name.
 * Unlike the rain, snow, shadow and sunlight sets, these properties carry no localized name,
 * description, help id or dependency attributes, so none of them is tied to an enabled switch.
 */
using torneTec.AttributeManagement;
using System.ComponentModel;
using torneTec.AttributeManagement.Properties;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.XPath;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PgToneMappingAttributeSet: PgSubAttributeSet
  {
    public PgToneMappingAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
      : base(parent, parentAttributeSet)
    {
    }

    /// <summary>
    /// ToeStrength, ToeLength, ShoulderLength and ShoulderAngle share the 0 through 1 range in both
    /// RangeCheck and the spinner.
    /// </summary>
    [SortOrder(20)]
    [SpinButtonIncrement(0.0, 1.0, 0, 1)]
    [RangeCheck(0.0, 1.0, true, true)]
    public float ToeStrength
    {
      // The accessor does no clamping, so only the RangeCheck attribute states the 0 to 1 limit.
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "toe_strength");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "toe_strength", value);
      }

    }

    [SortOrder(19)]
    [SpinButtonIncrement(0.0, 1.0, 0, 1)]
    [RangeCheck(0.0, 1.0, true, true)]
    public float ToeLength
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "toe_length");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "toe_length", value);
      }
    }

    /// <summary>
    /// ShoulderStrength goes up to 25 in both RangeCheck and the spinner, unlike the 0 to 1 values
    /// around it.
    /// </summary>
    [SortOrder(18)]
    [SpinButtonIncrement(0.0, 1.0, 0, 25.0)]
    [RangeCheck(0.0, 25.0, true, true)]
    public float ShoulderStrength
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shoulder_strength");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shoulder_strength", value);
      }
    }


    [SortOrder(17)]
    [SpinButtonIncrement(0.0, 1, 0, 1)]
    [RangeCheck(0.0, 1.0, true, true)]
    public float ShoulderLength
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shoulder_length");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shoulder_length", value);
      }
    }


    [SortOrder(16)]
    [SpinButtonIncrement(0.0, 1.0, 0, 1)]
    [RangeCheck(0.0, 1.0, true, true)]
    public float ShoulderAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shoulder_angle");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shoulder_angle", value);
      }
    }

    /// <summary>
    /// This is the only RangeCheck in the set with false as its first flag; its bounds are still 0
    /// and 25, matching the spinner.
    /// </summary>
    [SortOrder(15)]
    [SpinButtonIncrement(0.0, 1.0, 0, 25.0)]
    [RangeCheck(0.0, 25.0, false, true)]
    public float Gamma
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "gamma");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "gamma", value);
      }
    }
  }
}
