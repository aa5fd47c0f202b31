using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents a grouped object inside a visualization library object.
    /// </summary>
    public class PgLibraryGroupedObjectAttributeSet : PgLibraryManagerObjectAttributeSet
    {
        private PgGroupChildren groupChildren = new PgGroupChildren();

        /// <summary>
        /// Creates a new instance of the PgLibraryGroupedObjectAttributeSet class.
        /// </summary>
        /// <param name="parent">AttributeSet containing the attributes of the grouped object.</param>
        public PgLibraryGroupedObjectAttributeSet(AttributeSet parent) : base(parent)
        {
            // Children are filled once from the parent at construction; the constructor does not
            // subscribe to later changes in the group, so the list keeps that first snapshot until
            // UpdateChildren is called again.
            groupChildren.UpdateChildren(parent);
        }

        /// <summary>
        /// Child objects inside of the group.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        HelpID(260047057)]
        public PgGroupChildren Children
        {
            get { return groupChildren; }
        }
    }
}
