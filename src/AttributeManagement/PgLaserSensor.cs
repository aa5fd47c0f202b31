/*
 * Exposes a laser sensor's settings to a property grid. Apart from three constant Enabled flags,
 * each public property reads or writes one named attribute of the parent AttributeSet through
 * AttributeAssignmentHelper, so the class keeps no copy of the values. Metadata attributes supply
 * the localized category, name, description, ordering and help id, and numeric settings also get
 * range and spin settings. During construction the class asks a service-provided
 * IPropertyGridInfoProvider whether extra output modes are available. If they are, it makes two
 * hidden output-mode properties visible by rewriting their Browsable attribute through reflection.
 * Change notifications that arrive through INotifyPropertyValueChangedContext are forwarded to
 * protected hooks, which are empty in this class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using torneTec.Common.ServiceProvider;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The AttributeSet passed to the base constructor becomes Parent, and every accessor below
    /// reads from it. The INotifyPropertyValueChangedContext members are implemented explicitly
    /// further down, so callers reach them only through a reference of that interface type.
    /// </summary>
    public class PgLaserSensor : PgGraphicsBaseSensor, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {
        /// <summary>
        /// Used only as the last argument of LocalizableCategory on the sensor configuration
        /// properties. Because it is a protected const, derived classes compile its value into
        /// their own code.
        /// </summary>
        protected const int CATEGORY_LASER_SENSOR = 64;
        /// <summary>
        /// Category argument shared by all nine output-mode properties.
        /// </summary>
        protected const int CATEGORY_SENSOROUTPUT = 13;
        /// <summary>
        /// Category argument shared by the point-cloud display properties.
        /// </summary>
        protected const int CATEGORY_SENSOR_POINTCLOUD = 12;

        /// <summary>
        /// DisplayPointCloud's DependencyInvokeBinding refers to this field by its name as a
        /// string, so the string there must match this field name. The constructor sets it to true,
        /// and nothing in this class changes it afterwards.
        /// </summary>
        [Browsable(false)]
        protected bool PointCloudVisualization_Editable;

       

        /// <summary>
        /// The base constructor runs first with the parent, then the editable flag is set, then the
        /// provider is queried. Because CheckAdditionalOutputmodes runs on every construction, the
        /// reflection step repeats for each new instance.
        /// </summary>
        public PgLaserSensor(AttributeSet parent) : base(parent)
        {            
            PointCloudVisualization_Editable = true;
            CheckAdditionalOutputmodes();
        }

        /// <summary>
        /// This method is public, so it can also run again after construction. A repeated call
        /// changes nothing further, because it can only write true again to the same attribute
        /// fields.
        /// </summary>
        public void CheckAdditionalOutputmodes()
        {
            // A new ServiceProvider is created on each call rather than kept in a field.
            ServiceProvider serviceProvider = new ServiceProvider();

            // The lookup is keyed by the GUID of the interface type. The "as" cast yields null
            // when the result is not an IPropertyGridInfoProvider, and the call below needs a
            // non-null provider.
            IPropertyGridInfoProvider propertyGridInfoProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;

            // The out argument overwrites this initial false. If the provider reports false, the
            // loop is skipped and both output modes stay hidden.
            bool additionalOutputmodes = false;

            propertyGridInfoProvider.AdditionalLaserOutputmodesAccesible(out additionalOutputmodes);

            if(additionalOutputmodes)
            {
                // These strings must match the property names declared below exactly, because the
                // descriptor lookup works by name. Renaming either property without updating this
                // array breaks the lookup. Both named properties are marked Browsable(false),
                // which is the setting this loop changes.
                string[] propertyNames = { "OutputMode_Object", "OutputMode_Reflectivity" };
                foreach (string propertyName in propertyNames)
                {
                    // GetType() returns the runtime type, so for a derived instance the descriptor
                    // comes from that type's property set.
                    PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(GetType())[propertyName];

                    // Both target properties declare [Browsable(false)], so this returns that
                    // attribute instance, which still holds false.
                    BrowsableAttribute browsableAttribute = (BrowsableAttribute)propertyDescriptor.Attributes[typeof(BrowsableAttribute)];

                    // BrowsableAttribute exposes Browsable only as a read-only property. To write
                    // the value, the code fetches the non-public instance field named browsable
                    // through reflection.
                    FieldInfo field = browsableAttribute.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Any grid that reads Browsable from this attribute instance will now show the
                    // property. No code here sets it back to false.
                    field.SetValue(browsableAttribute, true);
                }
            }
        }

        #region Sensor

        /// <summary>
        /// Stored under horizontal_angular_resolution, with RangeCheck bounds 0.1 and 5. The
        /// SortOrder values in this region run 20, 19 and 18 from the bottom declaration upward, in
        /// reverse of their order in the file.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_CONFIG", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_LASER_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_HORIZONTALANGULARRESOLUTION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_HORIZONTALANGULARRESOLUTION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(0.1, 5, true, true)]
        [SpinButtonIncrement(0, 10, 0, 180)]
        [SortOrder(20)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_HorizontalAngularResolution)]
        public float HorizontalAngularResolution
        {
            // Each read goes back to Parent and each write goes straight to it. Conversion between
            // the stored attribute and float is handled by AttributeAssignmentHelper.
            get => AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "horizontal_angular_resolution");
            set => AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "horizontal_angular_resolution", value);
        }

        /// <summary>
        /// Integer count with RangeCheck bounds 1 and 16384. Unlike the float settings around it,
        /// it uses the int form of the generic accessors.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_CONFIG", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_LASER_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_NUMVERTLASERS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_NUMVERTLASERS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(1, 16384, true, true)]
        [SpinButtonIncrement(0, 10, 0, 180)]
        [SortOrder(19)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_NumVertLasers)]
        public int NumVertLasers
        {
            get => AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "num_vert_lasers");
            set => AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "num_vert_lasers", value);
        }

        /// <summary>
        /// Float rate with RangeCheck bounds 1 and 999, stored under update_rate.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_CONFIG", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_LASER_SENSOR)]
        [LocalizableDisplayName("NAME_SENSOR_UPDATERATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_UPDATERATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(1, 999, true, true)]
        [SpinButtonIncrement(0, 10, 0, 180)]
        [SortOrder(18)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_UpdateRate)]
        public float UpdateRate
        {
            get => AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "update_rate");
            set => AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "update_rate", value);
        }

        /// <summary>
        /// The value is stored under "max_range" and must lie between 0.01 and 10000.
        /// </summary>
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_FARPOINT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_FARPOINT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(0.01, 10000, true, true)]
        [SortOrder(16)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_FarPoint)]
        public float FarPoint
        {
            // The category argument is CATEGORY_FOV rather than this file's laser constant, and no
            // SpinButtonIncrement is given. So although it sits in the Sensor region, it is
            // grouped apart from the other settings.
            get => AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "max_range");
            set => AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "max_range", value);
        }

        #endregion

        /// <summary>
        /// DependencyInvokeBinding names the PointCloudVisualization_Editable field by string,
        /// together with the value true. The constructor sets that field to true, so the two match
        /// from construction on. Renaming the field breaks this link.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_DISPLAY_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_DISPLAY_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyInvokeBinding("PointCloudVisualization_Editable", true)]
        [SortOrder(20)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_DisplayPointcloud)]
        public bool DisplayPointCloud
        {
            // Boolean settings go through GetBooleanValue and SetBooleanValue rather than the
            // generic accessor used for numbers.
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "display_pointcloud");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "display_pointcloud", value);
        }

        /// <summary>
        /// Size of the drawn points, with RangeCheck bounds 1 and 20, stored under
        /// pointcloud_pointsize.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_SENSOR_POINTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_POINTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(1, 20, true, true)]
        [SpinButtonIncrement(0, 10, 0, 180)]
        [SortOrder(19)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_SizeOfVisualizedPoints)]
        public float PointSize
        {
            get => AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "pointcloud_pointsize");
            set => AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "pointcloud_pointsize", value);
        }

        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_POINTCLOUD_COLOR_MODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_POINTCLOUD_COLOR_MODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(18)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_PointColorCoding)]
        public PointCloudColorMode ColorMode
        {
            // The stored int is cast straight to the enum. C# does not check such a cast, so a
            // stored 7 yields (PointCloudColorMode)7 even if no member has that value.
            get => (PointCloudColorMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "pointcloud_color_mode");
            // Writing casts back to int, so the attribute holds the member's underlying number,
            // not its name.
            set => AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "pointcloud_color_mode", (int)value);
        }

        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_POINTCLOUD_LOW_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_POINTCLOUD_LOW_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(17)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_PointCloudLowColor)]
        public Color PointCloudLowColor
        {
            // Colors go through GetColor and SetColor, which handle the conversion between Color
            // and the stored attribute. The low, high and infinity colors each use a separate key.
            get => AttributeAssignmentHelper.GetColor(Parent, "pointcloud_low_color");
            set => AttributeAssignmentHelper.SetColor(Parent, "pointcloud_low_color", value);
        }

        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_POINTCLOUD_HIGH_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_POINTCLOUD_HIGH_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(16)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_PointCloudHighColor)]
        public Color PointCloudHighColor
        {
            get => AttributeAssignmentHelper.GetColor(Parent, "pointcloud_high_color");
            set => AttributeAssignmentHelper.SetColor(Parent, "pointcloud_high_color", value);
        }

        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_SHOW_INFINITY_POINTS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SHOW_INFINITY_POINTS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(15)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_ShowInfinityPoints)]
        public bool ShowInfinityPoints
        {
            // Stored under show_infinity_points. Nothing in this class links this flag to
            // PointCloudInfinityColor; each is read and written on its own.
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "show_infinity_points");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "show_infinity_points", value);
        }

        [LocalizableCategory("CATEGORY_SENSOR_POINTCLOUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_POINTCLOUD)]
        [LocalizableDisplayName("NAME_POINTCLOUD_INFINITY_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_POINTCLOUD_INFINITY_COL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(14)]
        [HelpID((int)HelpKeyFromManual.Interfaceproperties_Sensor_Laser_InfinityColor)]
        public Color PointCloudInfinityColor
        {
            // Independent of ShowInfinityPoints here. Setting this color does not turn that flag
            // on.
            get => AttributeAssignmentHelper.GetColor(Parent, "pointcloud_infinity_color");
            set => AttributeAssignmentHelper.SetColor(Parent, "pointcloud_infinity_color", value);
        }


        #region Output mode

        /// <summary>
        /// Every output-mode property is a boolean stored under "outputmode_" plus the property's
        /// suffix, for example OutputMode_Depth under outputmode_Depth. The keys are literals, so
        /// renaming a property leaves its stored key unchanged.
        /// </summary>
        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_DEPTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_DEPTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(16)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_Depth)]
        public bool OutputMode_Depth
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_Depth");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_Depth", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_VELOCITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_VELOCITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(15)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_RelVelocity)]
        public bool OutputMode_RelVelocity
        {
            // Stored under outputmode_RelVelocity. The SortOrder values in this region fall by one
            // per declaration, from 16 down to 8.
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_RelVelocity");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_RelVelocity", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_AZIMUTHANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_AZIMUTHANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(14)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_AzimuthAngle)]
        public bool OutputMode_AzimuthAngle
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_AzimuthAngle");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_AzimuthAngle", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_ELEVATIONANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_ELEVATIONANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(13)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_ElevationAngle)]
        public bool OutputMode_ElevationAngle
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_ElevationAngle");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_ElevationAngle", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_DISTANCE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_DISTANCE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(12)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_Distance)]
        public bool OutputMode_Distance
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_Distance");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_Distance", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_MATERIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_MATERIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(11)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_Material)]
        public bool OutputMode_Material
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_Material");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_Material", value);
        }

        /// <summary>
        /// Hidden by default through Browsable(false). CheckAdditionalOutputmodes may switch this
        /// attribute to true, which is why this property's name appears in that method's array.
        /// </summary>
        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_OBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_OBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Browsable(false)]
        [SortOrder(10)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_Object)]
        public bool OutputMode_Object
        {
            // The value is still read and written through Parent while the property is hidden, so
            // code that uses the property directly works either way.
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_Object");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_Object", value);
        }

        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_NORMVEC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_NORMVEC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_NormVec)]
        public bool OutputMode_NormVec
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_NormVec");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_NormVec", value);
        }

        /// <summary>
        /// Hidden like OutputMode_Object, and listed in the same array, so it becomes visible under
        /// the same condition.
        /// </summary>
        [LocalizableCategory("CATEGORY_LASER_OUTPUTMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOROUTPUT)]
        [LocalizableDisplayName("NAME_LASER_OUT_REFLECTIVITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LASER_OUT_REFLECTIVITY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Browsable(false)]
        [SortOrder(8)]
        [HelpID((int)HelpKeyFromManual.HW_Dialog_Interfaceprop_Sensor_OutputMode_Reflectivity)]
        public bool OutputMode_Reflectivity
        {
            get => AttributeAssignmentHelper.GetBooleanValue(Parent, "outputmode_Reflectivity");
            set => AttributeAssignmentHelper.SetBooleanValue(Parent, "outputmode_Reflectivity", value);
        }

        /// <summary>
        /// Constant false, hidden from the grid. It returns false regardless of any stored
        /// attribute and of whether OutputMode_Reflectivity has been made visible.
        /// </summary>
        [Browsable(false)]
        public bool EnabledReflectivity => false;

        /// <summary>
        /// Constant true, hidden from the grid, and unrelated to the stored outputmode_Object
        /// value.
        /// </summary>
        [Browsable(false)]
        public bool EnabledObjectID => true;

        /// <summary>
        /// Constant true, hidden from the grid, and unrelated to the stored outputmode_Material
        /// value.
        /// </summary>
        [Browsable(false)]
        public bool EnabledMaterialID => true;

        #endregion

        /// <summary>
        /// Calls only the base handler, so scene-object change events behave exactly as they do in
        /// PgGraphicsBaseSensor.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
        }
        /// <summary>
        /// Forwards the after-change notification to the protected hook. That hook is empty here,
        /// so the notification has no effect unless a derived class overrides
        /// OnPropertyValueChanged.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {           
            OnPropertyValueChanged(data);
        }

        /// <summary>
        /// The PropertyValueChanged method is called when a property is modified by the user.
        /// </summary>
        protected override void OnPropertyValueChanged(PropertyValueChangedData data)
        {            
        }

        /// <summary>
        /// The PropertyValueChanging method is called before a property is modified by the user.
        /// </summary>
        protected override void OnPropertyValueChanging(PropertyValueChangedData data)
        {            
        }

        /// <summary>
        /// Forwards the before-change notification the same way. OnPropertyValueChanging is empty
        /// in this class, so nothing happens here before the value changes.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
            OnPropertyValueChanging(data);
        }

    }
}
