using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.IO;
using System.Resources;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents the default state of a multistate Picture Object. This means the name of the state and the Picture, which will be shown
    /// if the Attribute Set is deactivated or the conditions for each state are not fulfilled.
    /// </summary>
    /// <seealso cref="INotifyPropertyChanged" />
    [ConfigurationDescriptor(typeof(PgPictureStateConfigurationDescriptor))]
    public class PgDefaultPictureState : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the parent instrument.
        /// </summary>
        /// <value>
        /// The parent instrument.
        /// </value>
        internal PgMultiStatePictureInstrument ParentInstrument { get; private set; }

        /// <summary>
        /// Gets the parent collection item.
        /// </summary>
        /// <value>
        /// The parent collection item.
        /// </value>
        internal CollectionItem ParentCollectionItem { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PgDefaultPictureState"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="parentInstrument">The parent instrument.</param>
        public PgDefaultPictureState(CollectionItem parent, PgMultiStatePictureInstrument parentInstrument)
        {
            // Both references may be null; every public getter and setter checks the collection
            // item before use, so a detached state reads as empty and ignores writes.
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
        [HelpID(260047024)]
        public string Name
        {
            get
            {
                // Without a backing collection item or attribute storage there is nothing to read,
                // so the grid shows an empty name instead of throwing.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return "";
                }

                return AttributeAssignmentHelper.GetElementAttributeValue<string>(ParentCollectionItem.Attributes, "name");
            }

            set
            {
                // Writes to a detached state are dropped silently, and no change notice is raised
                // for them.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return;
                }

                AttributeAssignmentHelper.SetElementAttributeValue<string>(ParentCollectionItem.Attributes, "name", value);
                // The notice is raised only after the attribute storage holds the new value, so
                // listeners that read Name back see the update.
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets the file name of the Picture or sets its full path.
        /// </summary>
        /// <value>
        /// The file name of the Picture.
        /// </value>
        [LocalizableCategory("CATEGORY_STATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_PICTUREPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_PICTUREPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(PictureBrowserUITypeEditor), typeof(UITypeEditor))]
        [SortOrder(49)]
        [HelpID(260047025)]
        public string PicturePath
        {
            get
            {
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return "";
                }

                // Storage keeps the full path, but the grid shows only the file name, for example
                // "C:\pics\on.png" is shown as "on.png".
                string pictureFullPath = AttributeAssignmentHelper.GetElementAttributeValue<string>(ParentCollectionItem.Attributes, "picture_path");
                return Path.GetFileName(pictureFullPath);
            }

            set
            {
                // The setter stores whatever the picture browser returns, normally a full path, so
                // getter and setter are not symmetric.
                if ((ParentCollectionItem == null) || (ParentCollectionItem.Attributes == null))
                {
                    return;
                }

                AttributeAssignmentHelper.SetElementAttributeValue<string>(ParentCollectionItem.Attributes, "picture_path", value);
                // This notice uses the storage key "picture_path", not the property name
                // "PicturePath", so listeners that filter by property name must match the key.
                OnPropertyChanged("picture_path");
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
            // The grid and any list of states label this object by its state name; a detached
            // state shows as an empty string.
            return Name;
        }

        /// <summary>
        /// Called when a property value is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the event to a local first would avoid a race if a handler unsubscribes
            // between the check and the call.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the Picture full path.
        /// </summary>
        /// <value>
        /// The Picture full path.
        /// </value>
        internal string PictureFullPath
        {
            get
            {
                // Unlike the public properties, this has no null check, so it needs a non-null
                // ParentCollectionItem with Attributes.
                string pictureFullPath = AttributeAssignmentHelper.GetElementAttributeValue<string>(ParentCollectionItem.Attributes, "picture_path");
                if (pictureFullPath != null)
                {
                    // Macros in the stored path are replaced with an empty string, and the result
                    // is the path used to load the picture; a null path is returned unchanged.
                    pictureFullPath = Utilities.ReplaceMacro(pictureFullPath, "");
                }

                return pictureFullPath;
            }
        }
    }
}
