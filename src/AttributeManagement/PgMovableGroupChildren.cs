/*
 * Makes a child list create movable children: each child name becomes a
 * PgMovableChildElementAttributeSet that is bound to the parent, owned by this list and typed as
 * IMovableChildElement.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace torneTec.AttributeManagement
{
  [SuppressMessage("Design", "CA1010")]
  public class PgMovableGroupChildren : PgGroupChildren
  {
    public override Type ListItemType
    {
      get
      {
        return typeof(IMovableChildElement);
      }
    }

    protected override IChildElement CreateChild(string childName, AttributeSet parent)
    {
      return new PgMovableChildElementAttributeSet(childName, parent, this);
    }
  }
}
