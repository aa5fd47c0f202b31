/*
 * Builds and holds the list of child elements shown under a grouped object in the property grid.
 * UpdateChildren rebuilds the list from the parent's "child_ids" string array, making one element
 * per id in array order through the overridable CreateChild. Item and Count serve the list to the
 * grid. GetIndex lets each child work out its own bracketed label.
 */
using System;
using System.Collections.Generic;
using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [LocalizableDisplayName("NAME_GROUPED_CHILDREN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
    public class PgGroupChildren : IPropertyGridBaseList
    {
        #region private members
        /// <summary>
        /// Rebuilt in place by UpdateChildren and never replaced, so children keep this same list
        /// object as their owner.
        /// </summary>
        private List<IChildElement> childElements = new List<IChildElement>();
        #endregion private members
        #region internal methods
        internal void UpdateChildren(AttributeSet parent)
        {
            // This local name hides the field, so the field is reached through "this.". If the
            // helper returns null, the foreach below throws after the list has already been
            // cleared.
            string[] childElements = AttributeAssignmentHelper.GetArrayAttributeValue<string>(parent, "child_ids");
            // Clearing first makes each call replace the list instead of adding to it. Duplicate
            // ids still produce separate objects that share the same attribute keys.
            this.childElements.Clear();
            foreach (string childId in childElements)
            {
                this.childElements.Add(CreateChild(childId, parent));
            }
        }
        #endregion internal methods
        #region protected methods

        /// <summary>
        /// Subclasses can override this to return a different IChildElement. It passes itself as
        /// owner so the child can look up its index later.
        /// </summary>
        protected virtual IChildElement CreateChild(string childName, AttributeSet parent)
        {
            return new PgChildElementAttributeSet(childName, parent, this);
        }
        #endregion protected methods
        #region IPropertyGridBaseList Member

        [Browsable(false)]
        public int Count
        {
            get
            {
                return childElements.Count;
            }
        }

        public object Item(int index)
        {
            IChildElement child = null;
            try
            {
                // Any exception, such as a negative index or one past the end, is swallowed, and
                // null is returned instead.
                child = childElements[index];
            }
            catch (Exception)
            {
            }
            return child;
        }

        [Browsable(false)]
        public virtual Type ListItemType
        {
            get
            {
                return typeof(IChildElement);
            }
        }

        internal int GetIndex(IChildElement item)
        {
            return childElements.IndexOf(item);
        }

        #endregion
    }
}
