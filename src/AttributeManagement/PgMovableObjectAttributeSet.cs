/*
 * Presents a single movable object in a property grid. It adds a simulation data stream setting
 * and a read-only fellow index to the static object properties, and stores both as attributes of
 * the parent set.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

using System.ComponentModel;

namespace torneTec.AttributeManagement
{
  public class PgMovableObjectAttributeSet : PgStaticObjectAttributeSet
  {
    public PgMovableObjectAttributeSet(AttributeSet parent)
      : base(parent)
    {
    }

    [LocalizableDescription("DESC_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046910)]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(19)]
    [TypeConverter(typeof(SimulationDataStreamListConverter))]
    public string SimulationDataStream
    {
      get
      {
        // Unlike the child element's key, this one has no name prefix, because the object itself
        // owns the attribute.
        return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "simulation_data_index");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "simulation_data_index", value);
      }
    }

    [LocalizableDescription("DESC_MOVABLE_FELLOWINDEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_MOVABLE_FELLOWINDEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260047064)]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(0)]
    public int FellowIndex
    {
      // With only a getter, the grid cannot change this value; it is read as an int under
      // "fellow_index".
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "fellow_index");
      }
    }
  }
}
