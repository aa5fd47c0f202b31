/*
 * Shows one child element of a grouped object in a property grid with its own simulation data
 * stream setting. The setting is kept in the parent attribute set, not in this object.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace torneTec.AttributeManagement
{
  [SuppressMessage("Design", "CA1010")]
  public class PgMovableChildElementAttributeSet : PgChildElementAttributeSet, IMovableChildElement
  {
    public PgMovableChildElementAttributeSet(string elementName, AttributeSet parent, PgGroupChildren owner)
      : base(elementName, parent, owner)
    {
    }

    [LocalizableDescription("DESC_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [HelpID(260046999)]
    [LocalizableCategory("CATEGORY_CHILD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(20)]
    [TypeConverter(typeof(SimulationDataStreamListConverter))]
    public string SimulationDataStream
    {
      get
      {
        // The key is the element name plus a suffix, so child "arm" reads
        // "arm_simulation_data_index" and siblings under one parent keep separate values; the
        // setter uses the same key.
        return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, ElementName + "_simulation_data_index");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, ElementName + "_simulation_data_index", value);
      }
    }
  }
}
