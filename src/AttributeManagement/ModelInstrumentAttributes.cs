/*
 * Defines property-grid views over scene attribute sets: one for the world environment (ground and
 * sky), and one each for child bar, gauge and multistate LED instruments. Each view is built
 * around a parent AttributeSet and stores no values of its own. Every property getter and setter
 * passes straight through to AttributeAssignmentHelper, using the parent plus a lowercase
 * attribute key, so the scene data stays the single source of truth. Localized category, name and
 * description keys, sort order, spin and range limits, and help IDs are attached as attributes for
 * the grid to read. The three child classes also turn the scene's "is_primary" change event into a
 * property-changed notification for IsPrimaryChild.
 */
using System;
using System.Drawing.Design;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    #region PgWorldEnvironment
    /// <summary>
    /// Exposes the world environment's ground and sky settings to the property grid. It holds no
    /// fields: every property reads or writes a named attribute on the parent set given to the
    /// constructor, so two instances over the same parent always show the same values. SortOrder
    /// falls from 20 on Name to 13 on SkyZOffset, one step per property in declaration order, so a
    /// new property needs a free number in that sequence.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class PgWorldEnvironment : PgAttributeSet
    {
        /// <summary>
        /// Creates a PgWorldEnvironment instance.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        public PgWorldEnvironment(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Name of the attribute set.
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(20)]
        [HelpID(260047215)]
        public string Name
        {
            // There is no setter, so the grid shows the name but the user cannot edit it here. The
            // value comes from the parent's "name" attribute as a string.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name"); }
        }

        /// <summary>
        /// ground texture file name
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_GROUNDTEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_GROUNDTEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(TextureBrowser), typeof(UITypeEditor))]
        [SortOrder(19)]
        [HelpID(260047216)]
        public string GroundTexture
        {
            // The string is returned unchanged from the "ground_texture" attribute. The Editor
            // attribute above makes the grid open TextureBrowser as the UITypeEditor, rather than
            // offering plain text entry only.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "ground_texture"); }
            // The setter passes no type argument, so the generic parameter is inferred as string
            // from value. It writes to the same "ground_texture" key the getter reads.
            set { AttributeAssignmentHelper.SetElementAttributeValue(Parent, "ground_texture", value); }
        }

        /// <summary>
        /// ground visibility
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_GROUNDENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_GROUNDENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(18)]
        [HelpID(260047217)]
        public bool GroundEnable
        {
            // Booleans use the dedicated GetBooleanValue and SetBooleanValue helpers rather than
            // the generic element accessor. Both sides use the same "ground_enable" key, so a
            // value written here reads back through the getter.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "ground_enable"); }
            set { AttributeAssignmentHelper.SetBooleanValue(Parent, "ground_enable", value); }
        }

        /// <summary>
        /// ground position shift in z
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_GROUNDZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_GROUNDZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [SortOrder(17)]
        [HelpID(260047218)]
        public float GroundZOffset
        {
            // The SpinButtonIncrement and RangeCheck attributes both use -1000 and 1000 as limits.
            // If one pair of bounds changes, change the other too, or the spin control and the
            // range check will disagree. The float is stored under "ground_zoffset".
            get { return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "ground_zoffset"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "ground_zoffset", value); }
        }

        /// <summary>
        /// sky texture file name
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_SKYTEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_SKYTEX", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(TextureBrowser), typeof(UITypeEditor))]
        [SortOrder(16)]
        [HelpID(260047219)]
        public string SkyTexture
        {
            // Works the same way as GroundTexture, including the TextureBrowser editor, but for
            // the "sky_texture" attribute.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "sky_texture"); }
            // As with the ground texture, the type argument is inferred as string from value.
            set { AttributeAssignmentHelper.SetElementAttributeValue(Parent, "sky_texture", value); }
        }

        /// <summary>
        /// sky visibility
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_SKYENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_SKYENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(15)]
        [HelpID(260047220)]
        public bool SkyEnable
        {
            // The visibility flag is stored under "sky_enable" and is read and written through the
            // boolean helpers, like GroundEnable.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "sky_enable"); }
            set { AttributeAssignmentHelper.SetBooleanValue(Parent, "sky_enable", value); }
        }

        /// <summary>
        /// sky rotation
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_SKYZROT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_SKYZROT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 1, -360, 360)]
        [RangeCheck(-360, 360, true, true)]
        [SortOrder(14)]
        [HelpID(260047221)]
        public float SkyZRot
        {
            // The limits here are -360 to 360, with a spin step of 1 instead of 10, so a full turn
            // either way fits inside the range. The value is read and written as a float under
            // "sky_zrot".
            get { return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "sky_zrot"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "sky_zrot", value); }
        }

        /// <summary>
        /// sky position shift in z
        /// </summary>
        [LocalizableCategory("CATEGORY_WORLDENVIRONMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_WORLDENVIRONMENT_SKYZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_WORLDENVIRONMENT_SKYZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [SortOrder(13)]
        [HelpID(260047222)]
        public float SkyZOffset
        {
            // Mirrors GroundZOffset, with the same -1000 to 1000 limits, but writes to the
            // "sky_zoffset" key.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "sky_zoffset"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "sky_zoffset", value); }
        }

    }
    #endregion

    #region PgChildBarInstrument
    /// <summary>
    /// Adds child-instrument placement and size properties to a bar instrument's attribute set, and
    /// uses PgChildInstrumentTypeConverter for grid conversion. Offsets and sizes are two-element
    /// array attributes on the parent: "offset" index 0 is X and index 1 is Y, while "size" index 0
    /// is width and index 1 is height. For example, an offset array of [12.5, 40] shows XOffset
    /// 12.5 and YOffset 40.
    /// </summary>
    [TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class PgChildBarInstrument : PgInstrumentBarAttributeSet
    {
        /// <summary>
        /// Creates a PgChildBarInstrument instance.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        public PgChildBarInstrument(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Primary channel of the child.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260047065)]
        public bool IsPrimaryChild
        {
            // Read-only: the grid cannot change the primary flag through this class. The override
            // of AttributeSet_SceneObjectChangedFired is what keeps the displayed value current
            // when "is_primary" changes in the scene.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_primary"); }
        }

        /// <summary>
        /// The child instrument offset X value.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(25)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047066)]
        public float XOffset
        {
            // Reads element 0 of the "offset" array. The setter writes the same element, so
            // editing X leaves Y at index 1 as it was.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0); }
            // The StringFormat pattern "{0:0.#}", as a .NET format string, shows at most one
            // decimal: 12.34 is shown as 12.3 and 40 as 40. The limits are 0 to 10000 with a spin
            // step of 100, so negative offsets are outside the declared range.
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 0, value); }
        }

        /// <summary>
        /// The instrument offset Y.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(24)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047067)]
        public float YOffset
        {
            // Uses the same "offset" array as XOffset, but at index 1. Swapping the indices would
            // swap the two axes on screen.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value); }
        }

        /// <summary>
        /// instrument sizeX
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(22)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [Browsable(true)]
        [HelpID(260046902)]
        public virtual float Width
        {
            // Width is index 0 of the "size" array and is declared virtual, unlike Height. Its
            // HelpID 260046902 is shared with the Width properties of the gauge and LED child
            // classes.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 0); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 0, value); }
        }

        /// <summary>
        /// instrument sizeY
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(21)]
        [Browsable(true)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046903)]
        public float Height
        {
            // Height is index 1 of "size", and its HelpID 260046903 is shared with the LED child's
            // Height.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 1); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 1, value); }
        }

#pragma warning disable 693
        /// <summary>
        /// Extends the scene change handler so that a raw attribute change can update the grid
        /// entry for the read-only IsPrimaryChild property.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first, so whatever it does for the inherited bar properties
            // still happens before this class adds its own mapping.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            // PropertyName carries the scene attribute key (such as "is_primary"), not the .NET
            // property name.
            String propName = eventArgs.PropertyName;

            // The comparison is an exact, case-sensitive string equality. A null or differently
            // cased name matches nothing, and no notification is raised for it. Only this one key
            // is translated here: "is_primary" raises "IsPrimaryChild", the name the grid binds
            // to.
            if (propName == "is_primary")
                FirePropertyChanged("IsPrimaryChild");
        }
#pragma warning restore 693
    }
    #endregion

    #region PgChildGaugeInstrument
    /// <summary>
    /// Adds the same child placement properties to a gauge instrument's attribute set, using the
    /// same type converter and the same "offset" and "size" array layout as the bar child. This
    /// class declares Width, taken from "size" index 0, but declares no Height property of its own.
    /// </summary>
    [TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    public class PgChildGaugeInstrument : PgInstrumentGaugeAttributeSet
    {
        /// <summary>
        /// Creates a PgChildGaugeInstrument instance.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        public PgChildGaugeInstrument(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Primary channel of the child.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260047068)]
        public bool IsPrimaryChild
        {
            // Read-only flag taken from "is_primary". Its grid refresh relies on the handler
            // override further down in this class.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_primary"); }
        }

        /// <summary>
        /// The child instrument offset X value.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(25)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047069)]
        public float XOffset
        {
            // Reads and writes "offset" index 0. The display format and the 0 to 10000 limits are
            // the same as the bar child's, but the HelpID is specific to the gauge.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 0, value); }
        }

        /// <summary>
        /// The instrument offset Y.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(24)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047070)]
        public float YOffset
        {
            // Reads and writes "offset" index 1, the Y component.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value); }
        }

        /// <summary>
        /// instrument sizeX
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(22)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [Browsable(true)]
        [HelpID(260046902)]
        public virtual float Width
        {
            // Width is index 0 of "size", declared virtual, and uses the shared Width help ID
            // 260046902.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 0); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 0, value); }
        }

#pragma warning disable 693
        /// <summary>
        /// Same change-mapping logic as the bar child: the base handler runs first, then the one
        /// raw key is translated.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            String propName = eventArgs.PropertyName;

            // Only "is_primary" is forwarded, and only as "IsPrimaryChild". Any other property
            // name falls through without a notification from this class.
            if (propName == "is_primary")
                FirePropertyChanged("IsPrimaryChild");
        }
#pragma warning restore 693
    }
    #endregion

    #region PgChildMultistateLedInstrument
    /// <summary>
    /// Wraps a multistate LED instrument as a child. It adds primary flag, offset and size
    /// properties backed by the parent's "is_primary", "offset" and "size" attributes, and uses the
    /// same PgChildInstrumentTypeConverter as the bar and gauge children.
    /// </summary>
    [TypeConverter(typeof(PgChildInstrumentTypeConverter))]
    public class PgChildMultistateLedInstrument : PgMultiStateLedInstrument
    {
        /// <summary>
        /// Creates a PgChildMultistateLedInstrument instance.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        public PgChildMultistateLedInstrument(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Primary channel of the child.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_IS_PRIMARY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260047071)]
        public bool IsPrimaryChild
        {
            // Read-only view of "is_primary". The grid picks up a change through the handler
            // override at the end of this class.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_primary"); }
        }

        /// <summary>
        /// The child instrument offset X value.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(25)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047072)]
        public float XOffset
        {
            // X is element 0 of the "offset" array. The getter and setter use the same index, so a
            // written value reads back unchanged.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 0, value); }
        }

        /// <summary>
        /// The instrument offset Y.
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILDINSTRUMENT_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(24)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047073)]
        public float YOffset
        {
            // Y is element 1 of the "offset" array, with the same 0 to 10000 range and one-decimal
            // display as X.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value); }
        }

        /// <summary>
        /// instrument sizeX
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(22)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [Browsable(true)]
        [HelpID(260046902)]
        public virtual float Width
        {
            // Width is index 0 of "size", virtual, and carries the shared Width help ID.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 0); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 0, value); }
        }

        /// <summary>
        /// instrument sizeY
        /// </summary>
        [LocalizableCategory("CATEGORY_CHILD_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 9)]
        [LocalizableDisplayName("NAME_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(21)]
        [Browsable(true)]
        [DependencyInvokeBinding("Form", InstrumentForm.Round)]
        [SpinButtonIncrement(0, 100, 0, 10000)]
        [RangeCheck(0, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046903)]
        public float Height
        {
            // Height is index 1 of "size". In this file, only this property carries
            // DependencyInvokeBinding, which links it to "Form" with InstrumentForm.Round; keep
            // that attribute if this property is moved or renamed.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", 1); }
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "size", 1, value); }
        }

#pragma warning disable 693
        /// <summary>
        /// Forwards scene changes to the base handler, then adds the IsPrimaryChild notification
        /// that the other child classes also raise.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            String propName = eventArgs.PropertyName;

            // The exact, case-sensitive match on "is_primary" is what ties the scene key to the
            // grid property. If either name is renamed, this string must change with it.
            if (propName == "is_primary")
                FirePropertyChanged("IsPrimaryChild");
        }
#pragma warning restore 693
    }
    #endregion
}
