namespace torneTec.AttributeManagement
{
    using global::MDLCommonInterfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Converter class for displaying PgBackground in the property grid.
    /// </summary>
    /// <seealso cref="System.ComponentModel.ExpandableObjectConverter" />
    public class PgBackgroundTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Gets the set of properties for this type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns>Returns a ComponentModel.PropertyDescriptorCollection with the properties that are exposed for this data type.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // context.Instance is expected to be an array of the selected objects, each a
            // PgBackground. The picture properties appear only when every selected background
            // supports pictures.
            object[] obj = context.Instance as object[];
            bool supportsPicture = true;

            foreach (var item in obj)
            {
                if ((item as PgBackground).SupportsPicture == false)
                {
                    supportsPicture = false;
                    // One background without picture support is enough to hide them for the whole
                    // selection.
                    break;
                }
            }

            if (supportsPicture == false)
            {
                PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);
                List<PropertyDescriptor> l = new List<PropertyDescriptor>();

                foreach (PropertyDescriptor p in pdc)
                {
                    // Removes the picture toggle and path; PictureStyle stays listed and is only
                    // disabled through its binding.
                    if (p.Name != "HasPicture" && p.Name != "PicturePath")
                    {
                        l.Add(p);
                    }
                }

                return new PropertyDescriptorCollection(l.ToArray());
            }

            return base.GetProperties(context, value, attributes);
        }
    }

    /// <summary>
    /// Wrapper class for editing OSG background properties.
    /// </summary>
    /// <seealso cref="PgSubAttributeSet" />
    [TypeConverterAttribute(typeof(PgBackgroundTypeConverter))]
    public class PgBackground : PgSubAttributeSet
    {
        /// <summary>
        /// Fixed at construction. It defaults to false, so pictures stay hidden unless the creator
        /// opts in.
        /// </summary>
        private bool supportsPicture;

        /// <summary>
        /// Initializes a new instance of the <see cref="PgBackground"/> class.
        /// </summary>
        /// <param name="parent">Parent</param>
        /// <param name="parentAttributeSet">Parent attribute set instance.</param>
        /// <param name="supportsPicture">Determines whether picture should be shown in PG or not.</param>
        public PgBackground(AttributeSet parent, PgAttributeSet parentAttributeSet, bool supportsPicture = false) : base(parent, parentAttributeSet)
        {
            this.supportsPicture = supportsPicture;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [background enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [background enabled]; otherwise, <c>false</c>.
        /// </value>
        [torneTec.Visualization.PropertyGrid.LocalizableCategoryAttribute("CATEGORY_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_BACKGROUND_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_COLOR_BACKGROUND_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrderAttribute(50)]
        [torneTec.Visualization.PropertyGrid.DependencyMasterAttribute("D155AC5F-5F3E-43D4-B9DA-4EEF2FCD78CE")]
        [torneTec.Visualization.HelpID(260047090)]
        public bool BackgroundEnabled
        {
            get
            {
                // Stored as "bk_enabled" on the parent attribute set. This property is the
                // dependency master that HasPicture binds to by the shared key.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "bk_enabled");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "bk_enabled", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a picture is available for the background.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategoryAttribute("CATEGORY_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_BACKGROUND_HASPICTURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_BACKGROUND_HASPICTURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrderAttribute(49)]
        [torneTec.Visualization.PropertyGrid.DependencyBindingAttribute("D155AC5F-5F3E-43D4-B9DA-4EEF2FCD78CE", true)]
        [torneTec.Visualization.HelpID(260047091)]
        public bool HasPicture
        {
            get
            {
                // This toggle decides whether the picture or the color is editable; see
                // PicturePathEnabled and BackgroundColorEnabled.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "bk_has_picture");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "bk_has_picture", value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategoryAttribute("CATEGORY_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_COLOR_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_COLOR_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrderAttribute(48)]
        [torneTec.Visualization.PropertyGrid.DependencyInvokeBindingAttribute("BackgroundColorEnabled", true)]
        [torneTec.Visualization.HelpID(260047092)]
        public System.Drawing.Color BackgroundColor
        {
            get
            {
                return AttributeAssignmentHelper.GetColor(Parent, "bk_color");
            }

            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "bk_color", value);
            }
        }

        /// <summary>
        /// Gets or sets the background picture.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategoryAttribute("CATEGORY_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_ATTRIBUTESET_PICTUREPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_ATTRIBUTESET_PICTUREPATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [System.ComponentModel.Editor(typeof(PictureBrowserUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [torneTec.Visualization.PropertyGrid.SortOrderAttribute(47)]
        [torneTec.Visualization.PropertyGrid.DependencyInvokeBindingAttribute("PicturePathEnabled", true)]
        [torneTec.Visualization.HelpID(260047093)]
        public string PicturePath
        {
            get
            {
                string filePath = AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "bk_picture_path");

                // Remove the full path because the IG doesn't understand it.
                return System.IO.Path.GetFileName(filePath);
            }

            set
            {
                // The value is stored exactly as given, and only the getter strips the directory.
                // Writing a full path therefore stores it in full, while reading it back yields
                // just the file name.
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "bk_picture_path", value);
            }
        }

        /// <summary>
        /// Gets or sets the picture style.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategoryAttribute("CATEGORY_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayNameAttribute("NAME_ATTRIBUTESET_PICTURESTYLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescriptionAttribute("DESC_ATTRIBUTESET_PICTURESTYLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrderAttribute(46)]
        [torneTec.Visualization.HelpID(260047035)]
        [torneTec.Visualization.PropertyGrid.DependencyInvokeBindingAttribute("PicturePathEnabled", true)]
        public PictureStyle PictureStyle
        {
            get
            {
                return AttributeAssignmentHelper.GetEnumAttributeValue<PictureStyle>(Parent, "bk_picture_style");
            }

            set
            {
                // Stored as the enum's integer value, which the getter converts back to the enum.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "bk_picture_style", (int)value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [picture path enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [picture path enabled]; otherwise, <c>false</c>.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public bool PicturePathEnabled
        {
            get
            {
                // Picture path and style become editable only when the background is on and a
                // picture is chosen.
                return this.BackgroundEnabled && this.HasPicture;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [background color enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [background color enabled]; otherwise, <c>false</c>.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public bool BackgroundColorEnabled
        {
            get
            {
                // Color is editable when the background is on and either pictures are unsupported
                // or no picture is chosen, so a chosen picture takes the place of the color.
                return this.BackgroundEnabled && (!SupportsPicture || (SupportsPicture && !HasPicture));
            }
        }

        /// <summary>
        /// Gets a value indicating whether [supports picture].
        /// </summary>
        /// <value>
        /// <c>true</c> if [supports picture]; otherwise, <c>false</c>.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public bool SupportsPicture
        {
            get
            {
                return supportsPicture;
            }
        }
    }
}
