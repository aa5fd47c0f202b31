/*
 * Exposes a sensor's stored attributes as editable property-grid entries. Each public property
 * reads and writes one named attribute, or one element of an array attribute, on the Parent
 * attribute set through AttributeAssignmentHelper, so the class keeps no values of its own.
 * Attributes on each property set its localized category, display name and description from
 * resource keys, along with its sort order, range checks, spin increments and display format. When
 * the scene object reports a changed attribute, the override at the end maps that attribute name
 * back to property names and raises change notifications. The class also serves as its own change
 * context, forwarding changing and changed callbacks to protected virtual hooks that derived
 * sensor types can override.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Parent and FirePropertyChanged are used here but not declared, so they come from
    /// PgAttributeSet. The class implements both notification interfaces itself, which is why
    /// Context can hand back this same instance.
    /// </summary>
    public class PgBaseSensor : PgAttributeSet, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {
        /// <summary>
        /// Each constant is passed as the last argument of LocalizableCategory, next to a category
        /// resource key. Changing a value here changes that argument for every property that names
        /// the constant.
        /// </summary>
        protected const int CATEGORY_BASE_SENSOR = 65;
        protected const int CATEGORY_SENSOR_POSITION = 45;
        protected const int CATEGORY_SENSOR_ORIENT = 35;
        protected const int CATEGORY_SENSOR_REPRESENTATION = 10;
        protected const int CATEGORY_SENSOR_SIZE = 15;
        /// <summary>
        /// This constant is paired with the resource key spelled CATEGORY_FRUSTRUM in the frustum
        /// properties below. The constant and the key are spelled differently, so renaming the
        /// constant must not change the key string, which is looked up in the resources.
        /// </summary>
        protected const int CATEGORY_FRUSTUM = 5;

        /// <summary>
        /// The constructor passes the attribute set straight to the base and adds no state. Every
        /// property below reads and writes through that parent.
        /// </summary>
        public PgBaseSensor(AttributeSet parent) : base(parent)
        {
        }

        #region Base Sensor Property

        /// <summary>
        /// Gets or sets the name of the sensor.
        /// </summary>
        /// <value>
        /// The name of the sensor.
        /// </value> 
        [LocalizableCategory("CATEGORY_BASE_SENSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_BASE_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(30)]
        [HelpID(260047102)]
        public string Name
        {
            get
            {
                // Reads the attribute "name" as a string from Parent on every call. Nothing is
                // cached, so each grid refresh queries the attribute set again.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }
            set
            {
                // Writes straight through to Parent. If the scene object later reports a "name"
                // change, the handler at the end turns it back into a Name notification.
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "name", value);
            }
        }

        /// <summary>
        /// Gets or sets the simulation data stream index. 
        /// </summary>
        /// <value>
        /// The simulation data index.
        /// </value> 
        [LocalizableCategory("CATEGORY_BASE_SENSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_BASE_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_STREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_STREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [TypeConverter(typeof(SimulationDataStreamListConverter))]
        [SortOrder(29)]
        [HelpID(260047103)]
        public string SimulationDataStream
        {
            get
            {
                // The property is named SimulationDataStream but is stored under
                // "simulation_data_index". The handler at the end maps that attribute name back to
                // this property, so both strings must change together.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "simulation_data_index");
            }
            set
            {
                // The string picked in the grid, whose choices come from
                // SimulationDataStreamListConverter, is stored as given; no conversion to a number
                // happens here.
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "simulation_data_index", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sensor is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enable; otherwise, <c>false</c>.
        /// </value> 
        [LocalizableCategory("CATEGORY_BASE_SENSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_BASE_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_ENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_ENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(28)]
        [HelpID(260047104)]
        public bool Enable
        {
            get
            {
                // Enable is stored under "enable_sensor" and is read through the boolean helper
                // rather than the generic element read.
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "enable_sensor");
            }
            set
            {
                // The handler at the end has no case for "enable_sensor". A change to this
                // attribute reported by the scene object therefore gets only the base handling.
                AttributeAssignmentHelper.SetBooleanValue(Parent, "enable_sensor", value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the sensor.
        /// </summary>
        /// <value>
        /// The position of the sensor.
        /// </value> 
        [LocalizableCategory("CATEGORY_BASE_SENSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_BASE_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(0, 255, false, true)]
        [SortOrder(27)]
        [HelpID(260047229)]
        public int Position
        {
            get
            {
                // Position is an integer stored under "position". RangeCheck(0, 255, ...) above
                // bounds what the grid accepts, but this getter returns whatever integer is
                // stored, without clamping.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "position");
            }
            set
            {
                // The handler at the end maps a reported "position" change back to this property.
                AttributeAssignmentHelper.SetElementAttributeValue(this.Parent, "position", value);
            }
        }

        #region Position

        /// <summary>
        /// Gets or sets the x offset of the sensor relative to its parent.
        /// </summary>
        /// <value>
        /// The x offset.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POSITION)]
        [LocalizableDisplayName("NAME_SENSOR_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 1, -10000, 10000)]
        [RangeCheck(-10000, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [SortOrder(19)]
        [HelpID(260047116)]
        public float XOffset
        {
            get
            {
                // The three offset properties share the array attribute "offset_pos". Each one
                // selects its element by a DsVectorElement value cast to int, here X.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_pos", (int)DsVectorElement.X);
            }
            set
            {
                // The grid bounds the value to -10000..10000 and displays it with the format 0.#.
                // For example, a stored 12.345 is shown as 12.3, and a stored 5 is shown as 5.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_pos", (int)DsVectorElement.X, value);
            }
        }

        /// <summary>
        /// Gets or sets the y offset of the sensor relative to its parent.
        /// </summary>
        /// <value>
        /// The y offset.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POSITION)]
        [LocalizableDisplayName("NAME_SENSOR_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 1, -10000, 10000)]
        [RangeCheck(-10000, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [SortOrder(18)]
        [HelpID(260047117)]
        public float YOffset
        {
            get
            {
                // Same shared "offset_pos" array as XOffset, here read at the element selected by
                // DsVectorElement.Y.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_pos", (int)DsVectorElement.Y);
            }
            set
            {
                // Writes only the element used by the getter above. The handler at the end
                // refreshes all three offsets when "offset_pos" changes.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_pos", (int)DsVectorElement.Y, value);
            }
        }

        /// <summary>
        /// Gets or sets the z offset of the sensor relative to its parent.
        /// </summary>
        /// <value>
        /// The z offset.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POSITION)]
        [LocalizableDisplayName("NAME_SENSOR_ZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_ZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 1, -10000, 10000)]
        [RangeCheck(-10000, 10000, true, true)]
        [StringFormat("{0:0.#}")]
        [SortOrder(17)]
        [HelpID(260047118)]
        public float ZOffset
        {
            get
            {
                // Same shared "offset_pos" array, here at the element selected by
                // DsVectorElement.Z.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_pos", (int)DsVectorElement.Z);
            }
            set
            {
                // The same -10000..10000 range and 0.# display format as the other two offsets
                // apply here.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_pos", (int)DsVectorElement.Z, value);
            }
        }

        #endregion

        #region Orientation

        /// <summary>
        /// Gets or sets the x orientation of the sensor
        /// </summary>
        /// <value>
        /// The x orientation.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_ORIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_ORIENT)]
        [LocalizableDisplayName("NAME_SENSOR_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(-360, 360, true, true)]
        [SpinButtonIncrement(0, 100, -360, 360)]
        [SortOrder(19)]
        [HelpID(260047119)]
        public float XOrientation
        {
            get
            {
                // The three orientation properties share the array attribute "offset_orient". Each
                // one selects its element by a DsVectorElement value cast to int.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_orient", (int)DsVectorElement.Z);
            }
            set
            {
                // RangeCheck and SpinButtonIncrement above bound the value to -360..360 in the
                // grid. The setter itself passes any float through unchanged.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_orient", (int)DsVectorElement.Z, value);
            }
        }

        /// <summary>
        /// Gets or sets the y orientation of the sensor
        /// </summary>
        /// <value>
        /// The y orientation.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_ORIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_ORIENT)]
        [LocalizableDisplayName("NAME_SENSOR_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(-360, 360, true, true)]
        [SpinButtonIncrement(0, 100, -360, 360)]
        [SortOrder(18)]
        [HelpID(260047120)]
        public float YOrientation
        {
            get
            {
                // Reads one element of the shared "offset_orient" array, chosen by its
                // DsVectorElement index.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_orient", (int)DsVectorElement.Y);
            }
            set
            {
                // Writes the same element the getter reads, so a value set here reads back
                // unchanged through this property.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_orient", (int)DsVectorElement.Y, value);
            }
        }

        /// <summary>
        /// Gets or sets the z orientation of the sensor
        /// </summary>
        /// <value>
        /// The z orientation.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_ORIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_ORIENT)]
        [LocalizableDisplayName("NAME_SENSOR_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(-360, 360, true, true)]
        [SpinButtonIncrement(0, 100, -360, 360)]
        [SortOrder(17)]
        [HelpID(260047121)]
        public float ZOrientation
        {
            get
            {
                // Reads one element of the shared "offset_orient" array, chosen by its
                // DsVectorElement index.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset_orient", (int)DsVectorElement.X);
            }
            set
            {
                // The handler at the end raises notifications for all three orientation properties
                // whenever "offset_orient" is reported as changed.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "offset_orient", (int)DsVectorElement.X, value);
            }
        }

        #endregion

        #region Representation

        /// <summary>
        /// Gets or sets a value indicating whether [show frustrum].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show frustrum]; otherwise, <c>false</c>.
        /// </value> 
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_REPRESENTATION)]
        [LocalizableDisplayName("NAME_SHOW_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SHOW_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyMaster("176CB6E2-8E08-4FDB-B93B-FA3C1F003DB4")]
        [SortOrder(21)]
        [HelpID(260047113)]
        public bool ShowFrustrum
        {
            get
            {
                // ShowFrustrum is marked DependencyMaster with the same identifier string that
                // Length, Width and Height give to DependencyBinding. The strings must stay
                // identical for those properties to stay linked to this one.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "show_frustrum");
            }
            set
            {
                // Stored under "show_frustrum" through the boolean helper. The handler at the end
                // has no case for this attribute.
                AttributeAssignmentHelper.SetBooleanValue(Parent, "show_frustrum", value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the sensor.
        /// </summary>
        /// <value>
        /// The color of the sensor.
        /// </value>
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_REPRESENTATION)]
        [LocalizableDisplayName("NAME_SENSOR_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [AlphaChannelSupported]
        [SortOrder(20)]
        [HelpID(260047115)]
        public Color SensorColor
        {
            get
            {
                // Colors go through the color helper rather than the generic element read. The
                // property carries AlphaChannelSupported, like the two frustum colors below.
                return AttributeAssignmentHelper.GetColor(Parent, "sensor_color");
            }
            set
            {
                // Written under "sensor_color". A change to it reported by the scene object is not
                // mapped back to a property by the handler at the end.
                AttributeAssignmentHelper.SetColor(Parent, "sensor_color", value);
            }
        }

        #endregion

        #region Sensor Size

        /// <summary>
        /// Gets or sets the length of the sensor.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_REPRESENTATION)]
        [LocalizableDisplayName("NAME_SENSOR_LENGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_LENGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("176CB6E2-8E08-4FDB-B93B-FA3C1F003DB4", true)]
        [SortOrder(19)]
        [HelpID(260047122)]
        public float Length
        {
            get
            {
                // Length, Width and Height share the array attribute "size". Each one selects its
                // element by a SensorSize value cast to int.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", (int)SensorSize.Length);
            }
            set
            {
                // Writes only the Length element of "size". These three properties carry no
                // RangeCheck, so the grid sets no bounds on them here.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "size", (int)SensorSize.Length, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the sensor.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>               
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_REPRESENTATION)]
        [LocalizableDisplayName("NAME_SENSOR_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("176CB6E2-8E08-4FDB-B93B-FA3C1F003DB4", true)]
        [SortOrder(18)]
        [HelpID(260047123)]
        public float Width
        {
            get
            {
                // Reads the element of "size" selected by SensorSize.Width.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", (int)SensorSize.Width);

            }
            set
            {
                // Writes the Width element of the shared "size" array.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "size", (int)SensorSize.Width, value);

            }
        }

        /// <summary>
        /// Gets or sets the height of the sensor.
        /// </summary>
        /// <value>
        /// The height.
        /// </value> 
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_SIZE)]
        [LocalizableDisplayName("NAME_SENSOR_HEIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_HEIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("176CB6E2-8E08-4FDB-B93B-FA3C1F003DB4", true)]
        [SortOrder(17)]
        [HelpID(260047124)]
        public float Height
        {
            get
            {
                // Reads the element of "size" selected by SensorSize.Height. This property passes
                // CATEGORY_SENSOR_SIZE, not CATEGORY_SENSOR_REPRESENTATION, as its category
                // argument.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "size", (int)SensorSize.Height);

            }
            set
            {
                // Writes the Height element of the shared "size" array.
                AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "size", (int)SensorSize.Height, value);

            }
        }

        #endregion

        #region Sensor Frustrum

        /// <summary>
        /// Gets or sets the width of the frustrum line.
        /// </summary>
        /// <value>
        /// The width of the frustrum line.
        /// </value> 
        [LocalizableCategory("CATEGORY_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FRUSTUM)]
        [LocalizableDisplayName("NAME_FRUSTRUM_LINE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_FRUSTRUM_LINE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 100, 1, 10)]
        [RangeCheck(1, 10, true, true)]
        [SortOrder(10)]
        [HelpID(260047145)]
        public float LineWidth
        {
            get
            {
                // LineWidth is a single float under "line_width". The grid bounds it to 1..10 with
                // a spin step, but the getter returns the stored value without clamping.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "line_width");

            }
            set
            {
                // Written as a plain element attribute, not as an array element like the offsets
                // and sizes.
                AttributeAssignmentHelper.SetElementAttributeValue(Parent, "line_width", value);

            }
        }

        /// <summary>
        /// NearColor is stored under "low_color". The store uses that attribute name, not the
        /// property name, so renaming the property leaves the stored data unaffected.
        /// </summary>
        [LocalizableCategory("CATEGORY_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FRUSTUM)]
        [LocalizableDisplayName("NAME_FRUSTRUM_NEAR_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_FRUSTRUM_NEAR_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [AlphaChannelSupported]
        [SortOrder(9)]
        [HelpID(260047146)]
        public Color NearColor
        {
            get
            {
                // Reads "low_color" through the color helper, the same way as SensorColor.
                return AttributeAssignmentHelper.GetColor(Parent, "low_color");

            }
            set
            {
                // Written under "low_color". The handler at the end has no case for it.
                AttributeAssignmentHelper.SetColor(Parent, "low_color", value);

            }
        }

        /// <summary>
        /// FarColor is stored under "high_color" and, like NearColor, belongs to the frustum
        /// category with an alpha-capable color.
        /// </summary>
        [LocalizableCategory("CATEGORY_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FRUSTUM)]
        [LocalizableDisplayName("NAME_FRUSTRUM_FAR_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_FRUSTRUM_FAR_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [AlphaChannelSupported]
        [SortOrder(8)]
        [HelpID(260047147)]
        public Color FarColor
        {
            get
            {
                // Reads "high_color" through the color helper.
                return AttributeAssignmentHelper.GetColor(Parent, "high_color");
            }
            set
            {
                // Written under "high_color". A reported change to it gets only the base handling.
                AttributeAssignmentHelper.SetColor(Parent, "high_color", value);

            }
        }

        #endregion

        /// <summary>
        /// Returns true in this class and is hidden from the grid by Browsable(false). It is
        /// virtual, so a derived sensor type can return a different answer.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsInManualMode
        {
            get
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Returns the instance itself, so callers that notify through Context reach the explicit
        /// interface methods below. Browsable(false) keeps it out of the grid.
        /// </summary>
        [Browsable(false)]
        public INotifyPropertyValueChangedContext Context
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Explicit implementation, reachable only through the interface. It forwards to the
        /// overridable OnPropertyValueChanged, so derived types customize behaviour without
        /// reimplementing the interface.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {
            OnPropertyValueChanged(data);
        }

        /// <summary>
        /// Empty in this class. An override receives the data passed to PropertyValueChanged.
        /// </summary>
        protected virtual void OnPropertyValueChanged(PropertyValueChangedData data)
        {
        }

        /// <summary>
        /// Empty in this class. An override receives the data passed to PropertyValueChanging.
        /// </summary>
        protected virtual void OnPropertyValueChanging(PropertyValueChangedData data)
        {
        }

        /// <summary>
        /// Explicit implementation that forwards to the overridable OnPropertyValueChanging,
        /// mirroring the changed path above.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
            OnPropertyValueChanging(data);
        }

        /// <summary>
        /// Runs when the scene object reports a changed attribute. It translates the stored
        /// attribute name in eventArgs.PropertyName into property names and raises
        /// FirePropertyChanged for each one.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handling runs first, before any notification raised here.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            // The switch matches stored attribute names, not property names. Any name without a
            // case, such as "enable_sensor", "size", "line_width" or the color attributes, gets
            // only the base handling.
            switch (eventArgs.PropertyName)
            {
                // Raises the notification for Name.
                case "name":
                    FirePropertyChanged("Name");
                    break;
                // "vertical_fov" and "horizontal_fov" raise notifications named Vertical and
                // Horizontal. No property with those names is declared in this class, and the
                // names are passed on exactly as written.
                case "vertical_fov":
                    FirePropertyChanged("Vertical");
                    break;
                case "horizontal_fov":
                    FirePropertyChanged("Horizontal");
                    break;
                // A change to the shared array "offset_pos" may touch any element, so all three
                // offset properties are refreshed.
                case "offset_pos":
                    FirePropertyChanged("XOffset");
                    FirePropertyChanged("YOffset");
                    FirePropertyChanged("ZOffset");
                    break;
                // Likewise, a change to "offset_orient" refreshes all three orientation
                // properties, whichever element changed.
                case "offset_orient":
                    FirePropertyChanged("XOrientation");
                    FirePropertyChanged("YOrientation");
                    FirePropertyChanged("ZOrientation");
                    break;
                // Maps the stored attribute name back to the property SimulationDataStream.
                case "simulation_data_index":
                    FirePropertyChanged("SimulationDataStream");
                    break;
                // Maps "position" back to the Position property.
                case "position":
                    FirePropertyChanged("Position");
                    break;
            }
        }
    }
}
