/*
 * Presents a grouped object whose children are movable, and builds the child list from the parent
 * attribute set once, at construction.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
  public class PgMovableGroupedObjectAttributeSet : PgStaticObjectWithoutFilePath
  {
    public PgMovableGroupedObjectAttributeSet(AttributeSet parent)
      : base(parent)
    {
      // Field initializers run before the base constructor, so the list already exists when it is
      // filled here.
      groupChildren.UpdateChildren(parent);
    }

    [HelpID(260047058)]
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    public PgMovableGroupChildren Children
    {
      get
      {
        return groupChildren;
      }
    }

    private readonly PgMovableGroupChildren groupChildren = new PgMovableGroupChildren();
  }
}
