using System;
using System.Drawing;
using torneTec.Visualization.PropertyGrid;

#nullable enable
namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class to provide access to all FrameInstrumentAttributeSet attributes.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(PgFrameInstrumentTypeConverter))]
    public class PgFrameInstrument : PgInstrumentBase, IDisposable
    {
        /// <summary>
        /// Variable holding the Background wrapper.
        /// </summary>
        private PgBackground backGround;

        /// <summary>
        /// Initializes a new instance of the PgFrameInstrument class.
        /// </summary>
        /// <param name="attributeSet">AttributeSet of the instrument.</param>
        public PgFrameInstrument(AttributeSet attributeSet) : base(attributeSet)
        {
            // Builds the background wrapper here so the Background property is set once the object
            // exists.
            CallCreateSubAttributes();
        }

        /// <inheritdoc />
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // "is_minimized" is reported under the grid name "IsMinimized"; every other name goes
            // to the base handler instead.
            switch (eventArgs.PropertyName)
            {
                case "is_minimized":
                    FirePropertyChanged("IsMinimized");
                    break;
                default:
                    // Only names not handled above reach the base, so the base never sees
                    // "is_minimized".
                    base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Adds an instrument to the FrameInstrument.
        /// </summary>
        internal void AddInstrument()
        {
            // Returns without change when the frame has no "child_instruments" attribute or it is
            // not a collection.
            if (Parent.GetAttribute("child_instruments") is not CollectionElementAttribute dataList)
            {
                return;
            }

            // Each new child starts from the default instrument attribute set.
            var item = new CollectionItem(AttributeManager.GetDefaultAttributeSetInternal(SceneElementType.Instrument));
            dataList.AddItem(item);
        }

        /// <summary>
        /// Creates the sub attributes and calls the virtual method.
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            CreateSubAttributes();
        }

        /// <summary>
        /// Creates the sub attributes for this instrument.
        /// </summary>
        protected override void CreateSubAttributes()
        {
            // The base sub-attributes are built first, then the background wrapper that shares the
            // same parent attribute set.
            base.CreateSubAttributes();
            this.backGround = new PgBackground(this.Parent, this, true);
        }

        /// <summary>
        /// Creates the 'InstrumentPositioning' property.
        /// </summary>
        /// <returns> The 'InstrumentPositioning' property.</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            // The frame uses the plain positioning wrapper for its own attribute set.
            return new PgInstrumentPositioning(this.Parent, this);
        }

        /// <summary>
        /// Gets the background attributes.
        /// </summary>
        /// <value>Background attributes.</value>
        [LocalizableCategory("CATEGORY_BACKGROUND", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(60)]
        [torneTec.Visualization.HelpID(260047094)]
        public PgBackground Background
        {
            get
            {
                // Set in the constructor by CreateSubAttributes, and the same instance is returned
                // on every read.
                return this.backGround;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the FrameInstrument is minimizable.
        /// </summary>
        /// <value>A value indicating whether the FrameInstrument is minimizable or not.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_FRAME_IS_MINIMIZABLE", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_FRAME_IS_MINIMIZABLE", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(50)]
        [DependencyMaster("1CC7A86A-10DC-40E2-9B3C-51C812DC471F")]
        [torneTec.Visualization.HelpID(260047095)]
        public bool HasMinimizedMode
        {
            get
            {
                // This flag is the dependency master; the frame properties bound to the same key
                // depend on it in the grid.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "has_minimized_mode");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "has_minimized_mode", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the FrameInstrument is minimized.
        /// </summary>
        /// <value>A value indicating whether the FrameInstrument is minimized or not.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_FRAME_IS_MINIMIZED", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_FRAME_IS_MINIMIZED", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(49)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [torneTec.Visualization.HelpID(260047096)]
        public bool IsMinimized
        {
            get
            {
                // Bound to the "has_minimized_mode" master through the shared dependency key.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_minimized");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "is_minimized", value);
            }
        }

        /// <summary>
        /// Gets or sets the title text for this instrument.
        /// </summary>
        /// <value>Title text.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_FRAME_TITLE_TEXT", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_FRAME_TITLE_TEXT", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(48)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [Macros(new string[]
        {
            "{%SIGNALNAME%}",
            "{%DATATYPE%}",
            "{%UNIT%}",
            "{%VALUE%}",
            "{%<printf format string>VALUE%}",
            "{%<%5d>VALUE%}"
        })]
        [System.ComponentModel.Editor(typeof(MultiLineStringUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [torneTec.Visualization.HelpID(260047097)]
        public string? TitleText
        {
            get
            {
                // The title text may hold macros such as "{%SIGNALNAME%}" or "{%<%5d>VALUE%}", so
                // it is stored as entered and not expanded here.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "title_text");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "title_text", value);
            }
        }

        /// <summary>
        /// Gets or sets the title text color for this instrumnet.
        /// </summary>
        /// <value>Title text color.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_TITLE_TEXT_COLOR", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_TITLE_TEXT_COLOR", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(47)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [torneTec.Visualization.HelpID(260047098)]
        public Color TitleTextColor
        {
            get
            {
                return AttributeAssignmentHelper.GetColor(Parent, "title_color");
            }

            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "title_color", value);
            }
        }

        /// <summary>
        /// Gets or sets title font.
        /// </summary>
        /// <value>Title font.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager", 11)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_TITLEFONT", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_TITLEFONT", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(46)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [torneTec.Visualization.HelpID(260047099)]
        public Font TextFont
        {
            get
            {
                // The font is stored as a string; reads turn it into a Font and writes turn the
                // Font back into a string.
                return Utilities.GetFont(AttributeAssignmentHelper.GetFontValue(Parent, "text_font"));
            }

            set
            {
                // Stores the string form of the font, never the Font object itself.
                AttributeAssignmentHelper.SetFontValue(Parent, "text_font", Utilities.GetFontAsString(value));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the background is visible.
        /// </summary>
        /// <value>True if the background is visible.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND_ENABLED", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_COLOR_BACKGROUND_ENABLED", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(45)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [torneTec.Visualization.HelpID(260047100)]
        public bool IsMinimizedBackgroundEnabled
        {
            get
            {
                // "min_mode_bk_enabled" controls the background used in minimized mode, together
                // with "min_mode_bk_color" below.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "min_mode_bk_enabled");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "min_mode_bk_enabled", value);
            }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>Background color.</value>
        [LocalizableCategory("CATEGORY_FRAME", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND", typeof(Properties.Resources), "AttributeManager")]
        [LocalizableDescription("DESC_COLOR_BACKGROUND", typeof(Properties.Resources), "AttributeManager")]
        [SortOrder(44)]
        [DependencyBinding("1CC7A86A-10DC-40E2-9B3C-51C812DC471F", true)]
        [torneTec.Visualization.HelpID(260047101)]
        public Color MinimizedModeBackgroundColor
        {
            get
            {
                // Background colour used in minimized mode; it is a separate attribute from the
                // Background wrapper.
                return AttributeAssignmentHelper.GetColor(Parent, "min_mode_bk_color");
            }

            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "min_mode_bk_color", value);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
