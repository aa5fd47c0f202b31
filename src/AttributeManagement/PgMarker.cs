/*
 * Exposes a marker element's attributes to the property grid. Every get or set reads or writes a
 * named attribute of the parent AttributeSet through AttributeAssignmentHelper, so the class keeps
 * no state of its own. Name, id and IsVisible appear in one category with descending sort orders.
 * The position coordinates and marker type are hidden with Browsable(false) but remain public
 * properties.
 */
using System.ComponentModel;
using torneTec.AttributeManagement.Properties;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Provides the properties of a marker object.
    /// </summary>
    class PgMarker : PgAttributeSet
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PgMarker"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public PgMarker(AttributeSet parent)
            : base(parent)
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// The element's name
        /// </summary>
        /// <value>The name</value>
        [LocalizableCategory("CATEGORY_STATICOBJECT", typeof(Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_SETNAME", typeof(Resources), "AttributeManager")]
        [SortOrder(50)]
        [HelpID(260047321)]
        public string Name
        {
            get
            {
                // Reads the same "name" attribute key that PgLightObject uses for its Name
                // property.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
            }
        }

        /// <summary>
        /// The element's id
        /// </summary>
        /// <value>The id</value>
        [LocalizableCategory("CATEGORY_STATICOBJECT", typeof(Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_MARKER_ID", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_MARKER_ID", typeof(Resources), "AttributeManager")]
        [SortOrder(49)]
        [HelpID(260047322)]
        public int id
        {
            get
            {
                // Read from the "id" attribute as an int on every get.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "id");
            }
            // The setter is private, so outside this class id can only be read; inside, it writes
            // through the same helper as the other attributes.
            private set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "id", value);
            }
        }

        /// <summary>
        /// The element's visibility
        /// </summary>
        /// <value>The visibility</value>
        [LocalizableCategory("CATEGORY_STATICOBJECT", typeof(Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_OBJECT_VISIBLE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_VISIBLE", typeof(Resources), "AttributeManager")]
        [SortOrder(48)]
        [HelpID(260047323)]
        public bool IsVisible
        {
            get
            {
                // Visibility is stored in the "visible" attribute and accessed through the
                // helper's boolean accessors rather than the generic one.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "visible");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "visible", value);
            }
        }

        /// <summary>
        /// The translation of this element in x-direction
        /// </summary>
        /// <value>The x-translation</value>
        [Browsable(false)]
        public float XPosition
        {
            // XPosition, YPosition and ZPosition are elements 0, 1 and 2 of the "position" array
            // attribute and are kept out of the grid.
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 0);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 0, value);
            }
        }

        /// <summary>
        /// The translation of this element in y-direction
        /// </summary>
        /// <value>The y-translation</value>
        [Browsable(false)]
        public float YPosition
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 1, value);
            }
        }

        /// <summary>
        /// The translation of this element in z-direction
        /// </summary>
        /// <value>The z-translation</value>
        [Browsable(false)]
        public float ZPosition
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 2, value);
            }
        }

        /// <summary>
        /// Hidden int accessor for the "marker_type" attribute. Unlike PgLightObject.Type it is not
        /// cast to an enum, so any stored int is passed through unchanged.
        /// </summary>
        [Browsable(false)]
        public int Type
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "marker_type");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "marker_type", value);
            }
        }
        #endregion
    }
}
