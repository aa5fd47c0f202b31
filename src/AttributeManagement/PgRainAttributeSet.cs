/*
 * Exposes the rain settings of an AttributeSet as typed properties for a property grid. Each
 * getter and setter passes a fixed attribute name to AttributeAssignmentHelper against Parent, and
 * this class keeps no state of its own. Enabled carries a DependencyMaster identifier, and each of
 * the other properties carries a DependencyBinding with the same identifier string, which ties
 * them to that switch. The attributes on each property supply the localized label and description
 * keys, help id, sort position, permitted range, spinner settings and display format. The two
 * angles share one array attribute by index.
 */
using torneTec.AttributeManagement;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using torneTec.AttributeManagement.Properties;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
  /// <summary>
  /// ExpandableObjectConverter lets the grid show this object as an expandable node whose child
  /// rows are the public properties below.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PgRainAttributeSet : PgSubAttributeSet
  {
    /// <summary>
    /// Both arguments go straight to the base constructor, and this class adds no fields, so all
    /// reads and writes go through Parent.
    /// </summary>
    public PgRainAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
      : base(parent, parentAttributeSet)
    {
    }


    /// <summary>
    /// Declares the DependencyMaster identifier that the six other properties name in their
    /// DependencyBinding attributes; changing this string without changing theirs breaks the link.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(20)]
    [DependencyMaster("3B022762-FB11-488E-9D58-A3B55546C0CB")]
    [HelpID(260047043)]
    public bool Enabled
    {
      get
      {
        // Reads rain_enabled through the boolean helper rather than the generic element accessor
        // used by the float properties.
        return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "rain_enabled");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(this.Parent, "rain_enabled", value);
      }
    }


    [LocalizableDisplayName("NAME_PRECIPITATION_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047044)]
    [SortOrder(19)]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]
    public Color Color
    {
      get
      {
        return AttributeAssignmentHelper.GetColor(this.Parent, "rain_color");
      }
      set
      {
        AttributeAssignmentHelper.SetColor(this.Parent, "rain_color", value);
      }
    }


    /// <summary>
    /// The RangeCheck bounds 0.01 and 1000 match the last two SpinButtonIncrement arguments. The
    /// format {0:0.##} shows at most two decimals and drops trailing zeros, so 12.5 displays as
    /// 12.5 and 3.14159 as 3.14.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_SPEED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_SPEED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047045)]
    [SortOrder(18)]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]
    [RangeCheck(0.01, 1000.0, true, true)]
    [SpinButtonIncrement(0, 10, 0.01, 1000)]
    [StringFormat("{0:0.##}")]
    public float Speed
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "rain_speed");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "rain_speed", value);
      }
    }


    /// <summary>
    /// Limited to 0 through 1 by RangeCheck and by the spinner's last two arguments, and shown with
    /// the same two-decimal format as Speed.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047046)]
    [SortOrder(17)]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]
    [RangeCheck(0, 1.0, true, true)]
    [SpinButtonIncrement(0, 1, 0, 1)]
    [StringFormat("{0:0.##}")]
    public float Intensity
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "rain_intensity");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "rain_intensity", value);
      }
    }


    /// <summary>
    /// Stored under rain_size, and RangeCheck keeps it between 0.01 and 2.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_SIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_SIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047047)]
    [SortOrder(16)]
    [SpinButtonIncrement(0.0, 1.0, 0.01, 3)]
    [RangeCheck(0.01, 2, true, true)]
    [StringFormat("{0:0.##}")]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]
    public float ParticleSize
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "rain_size");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "rain_size", value);
      }
    }

    /// <summary>
    /// Element 0 of the rain_direction array, limited to 0 through 90. The format {0:0} rounds for
    /// display, so 45.6 shows as 46.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_FALLING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_FALLING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047048)]
    [SortOrder(15)]
    [SpinButtonIncrement(0.0, 100, 0, 90)]
    [RangeCheck(0.0, 90.0, true, true)]
    [StringFormat("{0:0}")]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]

    public float FallingAngle
    {
      get
      {
        // Index 0 here and index 1 in HeadingAngle must stay distinct, because both properties
        // live in the same rain_direction array.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "rain_direction", 0);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "rain_direction", 0, value);
      }
    }

    /// <summary>
    /// Element 1 of rain_direction, limited to 0 through 360 by RangeCheck, with the same
    /// whole-number display as FallingAngle.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_HEADING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_RAIN_HEADING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047049)]
    [SortOrder(14)]
    [SpinButtonIncrement(0.0, 100, 0, 360)]
    [RangeCheck(0.0, 360.0, true, true)]
    [StringFormat("{0:0}")]
    [DependencyBinding("3B022762-FB11-488E-9D58-A3B55546C0CB", true)]
    public float HeadingAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "rain_direction", 1);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "rain_direction", 1, value);
      }
    }

  }
}
