/*
 * Links a property-grid wrapper to an attribute set. The constructor subscribes to the set's
 * scene-object change event, and derived classes react by overriding the handler and notify bound
 * views through FirePropertyChanged. Cleanup detaches the handler. Call Cleanup before discarding
 * an instance, since the subscription keeps it reachable from the attribute set.
 */
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgSubAttributeSet : INotifyPropertyChanged
    {
        private AttributeSet m_Parent = null;
        protected PgAttributeSet ParentAttributeSet { get; set; }

        public PgSubAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
        {
            ParentAttributeSet = parentAttributeSet;
            m_Parent = parent;
            // A null parent is allowed; nothing is subscribed, and Cleanup then does nothing.
            if (null != m_Parent)
            {
                m_Parent.SceneObjectChangedFired += new SceneObjectChangedEventHandler(attributeSet_SceneObjectChangedFired);
            }
        }
        /// <summary>
        /// soll in abgeleiteten Klassen überschrieben werden
        /// </summary>
        protected virtual void attributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
        }

        internal AttributeSet Parent
        {
            get { return m_Parent; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        internal void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        internal virtual void Cleanup()
        {
            if (m_Parent != null)
            {
                // A new delegate instance still removes the earlier one, because delegate equality
                // compares target and method.
                m_Parent.SceneObjectChangedFired -= new SceneObjectChangedEventHandler(attributeSet_SceneObjectChangedFired);
            }
        }
    }
}
