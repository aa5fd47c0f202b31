/*
 * Exposes the snow settings of an AttributeSet as property grid rows, mirroring the rain set with
 * snow_ attribute names and holding no state of its own. Every getter and setter hands a fixed
 * attribute name to AttributeAssignmentHelper against Parent. Enabled is the DependencyMaster, and
 * all six other properties name the same identifier in DependencyBinding. Display names reuse the
 * shared NAME_PRECIPITATION_ resource keys, while descriptions use DESC_SNOW_ keys. FallingAngle
 * and HeadingAngle are elements 0 and 1 of the one snow_direction array.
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
  /// ExpandableObjectConverter makes the grid show this set as a node that expands into the
  /// properties below.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PgSnowAttributeSet : PgSubAttributeSet
  {
    /// <summary>
    /// Passes both arguments to the base class and adds nothing else, so every accessor works
    /// through Parent.
    /// </summary>
    public PgSnowAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
      : base(parent, parentAttributeSet)
    {
    }


    /// <summary>
    /// Uses the same display name key as the rain Enabled property, so the label is shared and only
    /// the description differs. The identifier must match every DependencyBinding below.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047050)]
    [SortOrder(20)]
    [DependencyMaster("ABD8ADB6-52A2-43D6-8528-6990669A9A94")]
    public bool Enabled
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "snow_enabled");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(this.Parent, "snow_enabled", value);
      }
    }


    [LocalizableDisplayName("NAME_PRECIPITATION_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047051)]
    [SortOrder(19)]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    public Color Color
    {
      get
      {
        return AttributeAssignmentHelper.GetColor(this.Parent, "snow_color");
      }
      set
      {
        AttributeAssignmentHelper.SetColor(this.Parent, "snow_color", value);
      }
    }


    /// <summary>
    /// Speed is limited to 0.01 through 20 here, far below the rain limit of 1000, and the
    /// spinner's last two arguments repeat those bounds. The format {0:0.##} shows up to two
    /// decimals, so 0.5 displays as 0.5 and 1.256 as 1.26.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_SPEED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_SPEED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047052)]
    [SortOrder(18)]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    [RangeCheck(0.01, 20, true, true)]
    [SpinButtonIncrement(0, 10, 0.01, 20)]
    [StringFormat("{0:0.##}")]
    public float Speed
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "snow_speed");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "snow_speed", value);
      }
    }



    /// <summary>
    /// Intensity is held between 0 and 1 by RangeCheck and by the spinner's final two arguments.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_INTENSITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047053)]
    [SortOrder(17)]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    [RangeCheck(0, 1, true, true)]
    [SpinButtonIncrement(0, 1, 0, 1)]
    [StringFormat("{0:0.##}")]
    public float Intensity
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "snow_intensity");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "snow_intensity", value);
      }
    }


    /// <summary>
    /// RangeCheck allows 0.01 through 3, a larger upper bound than the rain particle size.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_SIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_SIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047054)]
    [SortOrder(16)]
    [SpinButtonIncrement(0.0, 1.0, 0.01, 3)]
    [RangeCheck(0.01, 3, true, true)]
    [StringFormat("{0:0.##}")]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    public float ParticleSize
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "snow_size");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "snow_size", value);
      }
    }

    /// <summary>
    /// Element 0 of snow_direction, limited to 0 through 90 and displayed rounded to a whole
    /// number.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_FALLING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_FALLING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047055)]
    [SortOrder(15)]
    [SpinButtonIncrement(0.0, 100, 0, 90)]
    [RangeCheck(0.0, 90.0, true, true)]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    [StringFormat("{0:0}")]
    public float FallingAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "snow_direction", 0);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "snow_direction", 0, value);
      }
    }

    /// <summary>
    /// Element 1 of snow_direction, limited to 0 through 360 and shown as a whole number like
    /// FallingAngle.
    /// </summary>
    [LocalizableDisplayName("NAME_PRECIPITATION_HEADING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SNOW_HEADING_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047056)]
    [SortOrder(14)]
    [SpinButtonIncrement(0.0, 100, 0, 360)]
    [RangeCheck(0.0, 360.0, true, true)]
    [DependencyBinding("ABD8ADB6-52A2-43D6-8528-6990669A9A94", true)]
    [StringFormat("{0:0}")]
    public float HeadingAngle
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "snow_direction", 1);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "snow_direction", 1, value);
      }
    }
  }
}
