using System.ComponentModel;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents a set of common SceneObject attributes.
    /// </summary>
    public class PgAttributeSet : INotifyPropertyChanged
    {
        private AttributeSet attributeSet;

        /// <summary>
        /// Creates a new instance of the PgAttributeSet class.
        /// </summary>
        /// <param name="parent">AttributeSet containing the attributes of the SceneObject.</param>
        public PgAttributeSet(AttributeSet parent)
        {
            // A null parent is accepted; no handler is attached then, and Parent returns null.
            attributeSet = parent;
            if (attributeSet != null)
            {
                // The attribute set keeps a reference to this wrapper through the handler until
                // Cleanup detaches it.
                attributeSet.SceneObjectChangedFired += new SceneObjectChangedEventHandler(AttributeSet_SceneObjectChangedFired);
            }
        }

        /// <summary>
        /// Handles attribute changes of the underlying AttributeSet. Derived classes forward them as property changes.
        /// </summary>
        /// <param name="sender">Source object of the attributes of interest.</param>
        /// <param name="eventArgs">Event data containing the name and old and the new value of the changed attribute.</param>
        protected virtual void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        protected void FirePropertyChanged(string propertyName)
        {
            // Null when no listener is subscribed; raising without this check would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The AttributeSet of this class that has been passed as the parameter in the constructor.
        /// </summary>
        [Browsable(false)]
        public AttributeSet Parent
        {
            get { return attributeSet; }
        }


        /// <summary>
        /// Occurs when the value of a property has changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        internal virtual void Cleanup()
        {
            if (attributeSet != null)
            {
                // Removing a new delegate instance works because delegate equality compares the
                // target and method, so it matches the one added in the constructor.
                attributeSet.SceneObjectChangedFired -= new SceneObjectChangedEventHandler(AttributeSet_SceneObjectChangedFired);
            }
        }
    }
}
