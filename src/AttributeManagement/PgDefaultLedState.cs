/*
 * Presents one LED state of a multistate LED instrument in the property grid as an editable name
 * and color backed by a collection item's attributes. Both properties read and write the item's
 * 'name' and 'led_color' attributes through AttributeAssignmentHelper and raise PropertyChanged
 * after a successful write. When the collection item or its attribute set is missing, getters
 * return fallback values and setters do nothing, so the object can be displayed without being
 * bound.
 */
namespace torneTec.AttributeManagement
{
    using System.Drawing;
    using torneTec.Visualization.PropertyGrid;

    /// <summary>
    /// PgDefaultLedState Class.
    /// </summary>
    [ConfigurationDescriptor(typeof(PgLedStateConfigurationDescriptor))]
    public class PgDefaultLedState : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgDefaultLedState "/> class.
        /// </summary>
        /// <param name="parent">the parent attribute set.</param>
        /// <param name="parentInstrument">The PgMultiStateLedInstrument.</param>
        public PgDefaultLedState(CollectionItem parent, PgMultiStateLedInstrument parentInstrument)
        {
            // Both references are stored without null checks. The properties below guard against a
            // null collection item instead.
            this.ParentCollectionItem = parent;
            this.ParentInstrument = parentInstrument;
        }

        /// <summary>
        /// Gets or sets the name of the state.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATE", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_STATENAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_STATENAME", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(50)]
        [torneTec.Visualization.HelpID(260047006)]
        public string Name
        {
            get
            {
                // Falls back to an empty name when no item or no attributes are bound, which also
                // makes ToString return an empty name.
                return this.ParentCollectionItem == null || this.ParentCollectionItem.Attributes == null
                    ? string.Empty
                    : AttributeAssignmentHelper.GetElementAttributeValue<string>(this.ParentCollectionItem.Attributes, "name");
            }

            set
            {
                if (this.ParentCollectionItem == null || this.ParentCollectionItem.Attributes == null)
                {
                    // Returns silently, so no PropertyChanged is raised for a write that could not
                    // be stored.
                    return;
                }

                AttributeAssignmentHelper.SetElementAttributeValue<string>(this.ParentCollectionItem.Attributes, "name", value);
                // Raised only after the attribute write, so listeners that read Name see the new
                // value.
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the LED color.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATE", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_LEDCOLOR", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_LEDCOLOR", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(49)]
        [torneTec.Visualization.HelpID(260047007)]
        public Color LedColor
        {
            get
            {
                // Returns a default-constructed Color when unbound, using the same guard as Name.
                return this.ParentCollectionItem == null || this.ParentCollectionItem.Attributes == null
                    ? new Color()
                    : AttributeAssignmentHelper.GetColor(this.ParentCollectionItem.Attributes, "led_color");
            }

            set
            {
                if (this.ParentCollectionItem == null || this.ParentCollectionItem.Attributes == null)
                {
                    return;
                }

                // Stored under 'led_color' on the item's attributes, then announced as LedColor.
                AttributeAssignmentHelper.SetColor(this.ParentCollectionItem.Attributes, "led_color", value);
                this.OnPropertyChanged("LedColor");
            }
        }

        /// <summary>
        /// Gets the parent instrument.
        /// </summary>
        internal PgMultiStateLedInstrument ParentInstrument { get; private set; }

        /// <summary>
        /// Gets the parent collection item.
        /// </summary>
        internal CollectionItem ParentCollectionItem { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Lets lists and the grid label each state by its name.
            return this.Name;
        }

        /// <summary>
        /// Called when the PropertyChanged event is fired.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the invoke is skipped.
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A property has changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
