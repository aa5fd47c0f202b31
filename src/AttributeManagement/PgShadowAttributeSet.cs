/*
 * Exposes the shadow settings of an AttributeSet as grid properties that read and write named
 * attributes on Parent through AttributeAssignmentHelper. Enabled is the DependencyMaster, and
 * Distance is bound to it by the same identifier string. Transparency carries no
 * DependencyBinding, so it is not tied to that switch.
 */
using torneTec.AttributeManagement;
using System.ComponentModel;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.AttributeManagement.Properties;

namespace torneTec.AttributeManagement
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PgShadowAttributeSet : PgSubAttributeSet
  {
    public PgShadowAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
      : base(parent, parentAttributeSet)
    {
    }


    /// <summary>
    /// Range 0 through 100 with {0:0.00}, which always shows two decimals, so 42.5 displays as
    /// 42.50.
    /// </summary>
    [LocalizableDisplayName("NAME_SHADOW_TRANSPARENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SHADOW_TRANSPARENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046978)]
    [SortOrder(10)]
    [RangeCheck(0, 100, true, true)]
    [SpinButtonIncrement(0, 10, 0, 100)]
    [StringFormat("{0:0.00}")]
    public float Transparency
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shadow_transparency");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shadow_transparency", value);
      }
    }




    /// <summary>
    /// The identifier here must match the one in the DependencyBinding on Distance for the two to
    /// stay linked.
    /// </summary>
    [LocalizableDisplayName("NAME_SHADOW_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SHADOW_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046977)]
    [SortOrder(9)]
    [DependencyMaster("6FFB46EB-83A5-4BDB-922F-33E449BBD1E8")]
    public bool Enabled
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "shadow_enabled");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(this.Parent, "shadow_enabled", value);
      }
    }

    /// <summary>
    /// Limited to 10 through 2000, the same bounds as the last two SpinButtonIncrement arguments,
    /// so zero and distances below 10 fall outside the checked range.
    /// </summary>
    [LocalizableDisplayName("NAME_SHADOW_DISTANCE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDescription("DESC_SHADOW_DISTANCE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047333)]
    [SortOrder(8)]
    [DependencyBinding("6FFB46EB-83A5-4BDB-922F-33E449BBD1E8", true)]
    [RangeCheck(10.0, 2000.0, true, true)]
    [SpinButtonIncrement(0, 10, 10, 2000)]
    [StringFormat("{0:0.00}")]
    public float Distance
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shadow_distance");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shadow_distance", value);
      }
    }
  }
}
