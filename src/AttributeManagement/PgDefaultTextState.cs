using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents the default text state of a multistate Picture Object. This means the name of the
    /// state and the text, which will be shown if the Attribute Set is deactivated or the conditions
    /// for each state are not fulfilled.
    /// </summary>
    /// <seealso cref="INotifyPropertyChanged" />
    [ConfigurationDescriptor(typeof(PgTextStateConfigurationDescriptor))]
    public class PgDefaultTextState : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the parent instrument.
        /// </summary>
        /// <value>
        /// The parent instrument.
        /// </value>
        internal PgMultiStateTextInstrument ParentInstrument { get; private set; }

        /// <summary>
        /// Gets the parent collection item.
        /// </summary>
        /// <value>
        /// The parent collection item.
        /// </value>
        internal CollectionItem ParentCollectionItem { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PgDefaultTextState"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="parentInstrument">The parent instrument.</param>
        public PgDefaultTextState(CollectionItem parent, PgMultiStateTextInstrument parentInstrument)
        {
            // Both references may be null; every public accessor checks the collection item first,
            // so a detached state reads as empty and ignores writes.
            ParentCollectionItem = parent;
            ParentInstrument = parentInstrument;
        }

        /// <summary>
        /// Gets or sets the name of the state.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [LocalizableCategory("CATEGORY_STATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_STATENAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_STATENAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [HelpID(260047026)]
        public string Name
        {
            get
            {
                // A missing collection item or attribute storage gives an empty name instead of an
                // exception.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return "";
                }

                return AttributeAssignmentHelper.GetElementAttributeValue<string>(ParentCollectionItem.Attributes, "name");
            }

            set
            {
                // Writes to a detached state are dropped without a change notice.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return;
                }

                AttributeAssignmentHelper.SetElementAttributeValue<string>(ParentCollectionItem.Attributes, "name", value);
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the text, which will be shown on the background if the Attribute Set is
        /// deactivated or the conditions are not fulfilled for this subset.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        [LocalizableCategory("CATEGORY_STATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_TEXT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_TEXT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Macros(new string[] { "{%SIGNALNAME%}", "{%DATATYPE%}", "{%UNIT%}", "{%VALUE%}", "{%<printf format string>VALUE%}", "{%<%5d>VALUE%}" })]
        [Editor(typeof(MultiLineStringUITypeEditor), typeof(UITypeEditor))]
        [SortOrder(49)]
        [HelpID(260047027)]
        public string Text
        {
            get
            {
                // A detached state shows empty text; the text itself may contain the macros listed
                // on this property, and these are stored without expansion.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return "";
                }

                return AttributeAssignmentHelper.GetElementAttributeValue<string>(ParentCollectionItem.Attributes, "text");
            }

            set
            {
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return;
                }

                AttributeAssignmentHelper.SetElementAttributeValue<string>(ParentCollectionItem.Attributes, "text", value);
                // The notice uses the storage key "text", not the property name "Text", so
                // listeners must match that lowercase name.
                OnPropertyChanged("text");
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>
        /// The color of the text.
        /// </value>
        [LocalizableCategory("CATEGORY_STATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_TEXTCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_TEXTCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(49)]
        [HelpID(260047028)]
        public Color TextColor
        {
            get
            {
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    // A detached state reports the default Color, which is empty, rather than a
                    // real colour such as black.
                    return new Color();
                }

                return AttributeAssignmentHelper.GetColor(ParentCollectionItem.Attributes, "text_color");
            }

            set
            {
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return;
                }

                // The colour goes through the colour helper, not the generic string setter, so it
                // is stored in the format GetColor reads back.
                AttributeAssignmentHelper.SetColor(ParentCollectionItem.Attributes, "text_color", value);
                OnPropertyChanged("TextColor");
            }
        }

        /// <summary>
        /// Returns the name of the state.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents the name of the state.
        /// </returns>
        public override string ToString()
        {
            // The state is labelled by its name, and a detached state shows as an empty string.
            return Name;
        }

        /// <summary>
        /// Called when a property value is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
