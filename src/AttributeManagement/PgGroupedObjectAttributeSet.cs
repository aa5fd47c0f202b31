/*
 * Wraps a grouped object's attribute set for the property grid and adds an expandable Children
 * entry listing its child elements. The constructor fills that list once from the parent's child
 * ids. Later changes to those ids show only if UpdateChildren runs again.
 */
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.AttributeManagement
{
    public class PgGroupedObjectAttributeSet : PgStaticObjectWithoutFilePath
    {
        #region private members

        /// <summary>
        /// Created along with the object and never reassigned, so Children always returns this same
        /// instance.
        /// </summary>
        private PgGroupChildren groupChildren = new PgGroupChildren();

        #endregion private members
        #region constructor

        public PgGroupedObjectAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // This runs after the base constructor has received parent, and it reads "child_ids"
            // from the same set.
            groupChildren.UpdateChildren(parent);
        }

        #endregion constructor
        #region properties

        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID("AttributeManager.41b09c47.7ae5.4027.8730.3584b3addbc2")]
        public PgGroupChildren Children
        {
            get
            {
                return groupChildren;
            }
        }
        #endregion properties
    }
}
