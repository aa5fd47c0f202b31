/*
 * Exposes the font size, foreground color and range settings of an instrument in the property
 * grid, reading and writing each value as an attribute of the parent AttributeSet through
 * AttributeAssignmentHelper. The class owns a PgRangeSubAttributeSet built from the same parent,
 * reaches it through Range, and releases it in Cleanup after the base cleanup. Attribute change
 * events from the parent arrive keyed by attribute name; the override maps each key to the display
 * property names the grid must re-read. Some keys map to several properties, and any key not
 * listed raises nothing here.
 */
namespace torneTec.AttributeManagement
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Resources;
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using MDLCommonInterfaces;

    /// <summary>
    /// Represents an attribute set, which is used to represent basic properties of an instrument in the
    /// Property Grid. It contains basic properties used by instruments as chosen signal, size and position
    /// or color and is inherited by subsets that provide deeper properties.
    /// </summary>
    /// <seealso cref="PgInstrumentWithSubNumeric" />
    public abstract class PgSimpleInstrumentAttributeSet : PgInstrumentWithSubNumeric
    {
        /// <summary>
        /// The range sub attribute set
        /// </summary>
        private PgRangeSubAttributeSet rangeSubAttributeSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="PgSimpleInstrumentAttributeSet" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public PgSimpleInstrumentAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // Runs after the base constructor, so the range set already exists before any derived
            // constructor body calls CallCreateSubAttributes; it shares the parent AttributeSet
            // with this instance, so both read and write the same attributes.
            this.rangeSubAttributeSet = new PgRangeSubAttributeSet(parent, this);
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_FONTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_FONTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(23)]
        [SpinButtonIncrement(0,1,0,10)]
        [RangeCheck(4,100, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260047004)]
        public int FontSize
        {
            get
            {
                // The value comes straight from the stored "font_size" attribute; the getter does
                // not clamp it to the 4 to 100 given in the RangeCheck attribute.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "font_size");
            }

            set
            {
                // The value is stored as given, with no check here; an int shown with "{0:0.#}"
                // has no fraction, so 12 appears as 12.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "font_size", value);
            }
        }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        /// <value>
        /// The foreground color.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(25)]
        [HelpID(260046908)]
        public Color Color
        {
            get
            {
                // Read from "instrument_color", the same key whose change event raises "Color" in
                // the switch below.
                return AttributeAssignmentHelper.GetColor(Parent, "instrument_color");
            }

            set
            {
                // This writes "instrument_color", whose change notice below is raised as
                // "Color".
                AttributeAssignmentHelper.SetColor(Parent, "instrument_color", value);
            }
        }

        /// <summary>
        /// Gets the sub attributeset for range
        /// </summary>
        /// <value>
        /// The range sub attribute set.
        /// </value>
        [LocalizableCategory("CATEGORY_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderRange)]
        [LocalizableDisplayName("NAME_INSTRUMENT_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_RANGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046906)]
        public PgRangeSubAttributeSet Range
        {
            get
            {
                // Returns the instance built in the constructor; the grid edits the range through
                // this object and not through properties of this class.
                return this.rangeSubAttributeSet;
            }
        }

        /// <summary>
        /// Children attributeset Observer must overwrite this method.
        /// This method will be invoked if something changed on the parents <see cref="AttributeSet.AttributeChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="SceneObjectPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first and raises its own notices; the cases below then add the
            // properties this class and its subsets show.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            // The switch matches attribute keys as stored on the parent, such as "bk_color", and
            // raises the grid property name, such as "BackgroundColor"; the two naming schemes
            // differ, so each key needs its own case.
            switch (eventArgs.PropertyName)
            {
                case "unit":
                    FirePropertyChanged("Unit");
                    break;

                case "name":
                    FirePropertyChanged("Name");
                    break;

                case "instrument_type":

                    // if one of these attributess changed, the whole property grid must reset
                    FirePropertyChanged("InstrumentType");
                    // A type change can alter nearly every shown value, so this case refreshes
                    // size, orientation, form, scale, background, number format and scale tic
                    // properties in one pass.
                    FirePropertyChanged("Width");
                    FirePropertyChanged("Height");
                    FirePropertyChanged("IsVertical");
                    FirePropertyChanged("Form");
                    FirePropertyChanged("Scale");
                    FirePropertyChanged("BackgroundEnabled");
                    FirePropertyChanged("BackgroundColor");
                    FirePropertyChanged("PreDecimal");
                    FirePropertyChanged("Decimal");
                    FirePropertyChanged("Alignment");
                    FirePropertyChanged("MinValue");
                    FirePropertyChanged("MaxValue");
                    FirePropertyChanged("TicStart");
                    FirePropertyChanged("TicDelta");
                    FirePropertyChanged("MinorCount");
                    break;

                case "signal_name":
                    FirePropertyChanged("SignalName");
                    break;

                case "attached_to":
                    FirePropertyChanged("AttachedTo");
                    break;

                case "pixel_mode":
                    FirePropertyChanged("PixelMode");
                    break;

                case "observer":
                    FirePropertyChanged("Observer");
                    break;

                case "offset":
                    FirePropertyChanged("XOffset");
                    FirePropertyChanged("YOffset");
                    break;

                case "size":
                    FirePropertyChanged("Width");
                    FirePropertyChanged("Height");
                    break;

                case "vertical":
                    FirePropertyChanged("IsVertical");
                    break;

                // A form change raises Height as well as Form, so the grid re-reads the height
                // after the form changes.
                case "form":
                    FirePropertyChanged("Form");
                    FirePropertyChanged("Height");
                    break;

                case "instrument_color":
                    FirePropertyChanged("Color");
                    break;

                // Toggling the background also refreshes BackgroundColor, so the grid re-reads the
                // color when the background is switched on or off.
                case "bk_enabled":
                    FirePropertyChanged("BackgroundEnabled");
                    FirePropertyChanged("BackgroundColor");
                    break;

                case "bk_color":
                    FirePropertyChanged("BackgroundColor");
                    break;

                // The single "range" key carries both limits, so one change raises MinRange and
                // MaxRange together.
                case "range":
                    FirePropertyChanged("MinRange");
                    FirePropertyChanged("MaxRange");
                    break;

                // Each of the three range color keys maps to exactly one color property: under,
                // inside and over the range.
                case "color_range_under":
                    FirePropertyChanged("UnderRangeColor");
                    break;

                case "color_range_inside":
                    FirePropertyChanged("WithinRangeColor");
                    break;

                case "color_range_over":
                    FirePropertyChanged("OverRangeColor");
                    break;

                // Switching the sub numeric display refreshes Enabled and every property tied to
                // it: background, digit counts and alignment.
                case "subnumeric_enable":
                    FirePropertyChanged("Enabled");
                    FirePropertyChanged("BackgroundEnabled");
                    FirePropertyChanged("BackgroundColor");
                    FirePropertyChanged("PreDecimal");
                    FirePropertyChanged("Decimal");
                    FirePropertyChanged("Alignment");
                    break;

                // One "decimal_format" attribute holds both digit counts, so a change raises
                // PreDecimal and then Decimal.
                case "decimal_format":
                    FirePropertyChanged("PreDecimal");
                    FirePropertyChanged("Decimal");
                    break;

                case "subnumeric_alignment":
                    FirePropertyChanged("Alignment");
                    break;

                // "scale_range" holds both scale limits, so one change raises MinValue and
                // MaxValue, like "range" does for MinRange and MaxRange.
                case "scale_range":
                    FirePropertyChanged("MinValue");
                    FirePropertyChanged("MaxValue");
                    break;

                // The scale keys each map to one tic property: "scale_start" to TicStart,
                // "scale_delta" to TicDelta and "scale_ticks_count" to MinorCount.
                case "scale_start":
                    FirePropertyChanged("TicStart");
                    break;

                case "scale_delta":
                    FirePropertyChanged("TicDelta");
                    break;

                case "scale_ticks_count":
                    FirePropertyChanged("MinorCount");
                    break;

                // Keys not listed here raise nothing beyond what the base handler already raised.
                default:

                    break;
            }
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        internal override void Cleanup()
        {
            // The base cleanup runs before the range set is released.
            base.Cleanup();

            // The range set is released only when it is not null.
            if (this.rangeSubAttributeSet != null)
            {
                this.rangeSubAttributeSet.Cleanup();
            }
        }
    }
}
