/*
 * Exposes the sunlight settings of an AttributeSet as property grid rows that read and write named
 * attributes on Parent through AttributeAssignmentHelper. All four properties carry the same
 * DependencyBinding identifier, but no DependencyMaster for it appears in this class.
 * ElevationAngle and AzimuthAngle are elements 0 and 1 of sunlight_direction. The azimuth setter
 * is the one accessor that alters its input, folding it into a single turn before storing.
 */
using torneTec.AttributeManagement;
using System.ComponentModel;
using System.Drawing;
using torneTec.AttributeManagement.Properties;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PgSunlightAttributeSet : PgSubAttributeSet
  {
    public PgSunlightAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
      : base(parent, parentAttributeSet)
    {
    }

    /// <summary>
    /// The RangeCheck upper bound 2.147483647E9 equals int.MaxValue, so in practice only the lower
    /// bound of 0 restricts intensity.
    /// </summary>
    [LocalizableDisplayName("NAME_SUNLIGHT_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SUNLIGHT_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046955)]
    [SortOrder(9)]
    [DependencyBinding("B6C63226-6A14-4450-B36A-59C4A2AD0ACA", true)]
    [SpinButtonIncrement(0.0, 1.0, 0, 100)]
    [RangeCheck(0.0, 2.147483647E9, true, true)]
    public float Intensity
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "sunlight_intensity");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "sunlight_intensity", value);
      }
    }

    [LocalizableDisplayName("NAME_SUNLIGHT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SUNLIGHT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046956)]
    [SortOrder(8)]
    [DependencyBinding("B6C63226-6A14-4450-B36A-59C4A2AD0ACA", true)]
    public Color Color
    {
      get
      {
        return AttributeAssignmentHelper.GetColor(this.Parent, "sunlight_color");
      }
      set
      {
        AttributeAssignmentHelper.SetColor(this.Parent, "sunlight_color", value);
      }
    }


    /// <summary>
    /// Virtual, so a subclass can replace how elevation is read or written. RangeCheck limits it to
    /// -90 through 90.
    /// </summary>
    [LocalizableDisplayName("NAME_ELEVATION_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_ELEVATION_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046957)]
    [SortOrder(7)]
    [RangeCheck(-90.0, 90.0, true, true)]
    [SpinButtonIncrement(0, 100, -90, 90)]
    [StringFormat("{0:0}")]
    [DependencyBinding("B6C63226-6A14-4450-B36A-59C4A2AD0ACA", true)]
    public virtual float ElevationAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 0);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 0, value);
      }
    }

    /// <summary>
    /// There is no RangeCheck here, and the spinner spans -int.MaxValue to int.MaxValue, so the
    /// setter is left to bring any value into one turn.
    /// </summary>
    [LocalizableDisplayName("NAME_AZIMUTH_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_AZIMUTH_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046958)]
    [SortOrder(6)]
    [SpinButtonIncrement(0.0, 100, -int.MaxValue, int.MaxValue)]
    [StringFormat("{0:0}")]
    [DependencyBinding("B6C63226-6A14-4450-B36A-59C4A2AD0ACA", true)]
    public float AzimuthAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 1);
      }
      set
      {
        float clippedValue;
        // The C# % operator keeps the sign of the dividend: 725 gives 5, -30 gives -30, and 360
        // gives 0.
        clippedValue = value % 360f;
        // Adds one turn to negative remainders, so -30 becomes 330. An infinite or NaN input
        // yields NaN, which fails the comparison and is stored as it is.
        if (clippedValue < 0.0) clippedValue += 360;

        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 1, clippedValue);
      }
    }
  }
}
