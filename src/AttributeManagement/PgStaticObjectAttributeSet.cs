/*
 * Adds static object properties for a property grid on top of PgStaticObjectWithoutFilePath: a
 * read-only file path and two editable flags. Each value is read from or written to the parent
 * attribute set by a fixed key on every access, so nothing is cached and the grid shows the
 * parent's current state.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;


namespace torneTec.AttributeManagement
{
  public class PgStaticObjectAttributeSet : PgStaticObjectWithoutFilePath
  {
    public PgStaticObjectAttributeSet(AttributeSet parent)
      : base(parent)
    {
    }

    [HelpID(260046867)]
    [LocalizableDescription("DESC_OBJECT_FILEPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_OBJECT_FILEPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(21)]
    public string FilePath
    {
      // With no setter, the path can be viewed in the grid but not edited there.
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "file_path");
      }
    }

    [HelpID(260047002)]
    [LocalizableDescription("DESC_OBJECT_AUTOPLACEMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_OBJECT_AUTOPLACEMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(0)]
    public bool AllowAutoPlacement
    {
      get
      {
        // The flags use the boolean helpers rather than the generic value accessors that the
        // string and int properties use.
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "allow_auto_placement");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "allow_auto_placement", value);
      }
    }

    /// <summary>
    /// The sort orders here (-1, 0 and 21) share one numbering with the movable subclasses' 19 and
    /// 20.
    /// </summary>
    [HelpID(260047003)]
    [LocalizableDescription("DESC_OBJECT_IGNORECOLLISION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableDisplayName("NAME_OBJECT_IGNORECOLLISION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    [SortOrder(-1)]
    public bool IgnoreCollision
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "ignore_collision");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "ignore_collision", value);
      }
    }
  }
}
