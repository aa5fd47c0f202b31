/*
 * Exposes a light element's attributes to a property grid. Each public property reads or writes a
 * named attribute of the parent AttributeSet through AttributeAssignmentHelper, so the only value
 * this object holds is the advanced-lighting flag. The constructor fetches that flag once from a
 * service provider. The computed IsAdvancedLighting, CanUseLuminanceDistribution and CanUseIndex
 * properties are the targets named by the DependencyInvokeBinding attributes on the grid-visible
 * properties. Changes arrive two ways: scene-side attribute changes come through
 * AttributeSet_SceneObjectChangedFired and are translated to property names, while grid-side edits
 * come through the INotifyPropertyValueChangedContext members and can force the grid to redraw.
 */
using System.ComponentModel;
using System.Drawing.Design;
using MDLCommonInterfaces;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;
using torneTec.AttributeManagement.Properties;
using torneTec.Common.ServiceProvider;
using System;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Besides being an attribute set for the grid, it implements INotifyPropertyValueChanged and
    /// its context interface, so grid edit callbacks are routed back into this same object.
    /// </summary>
    public class PgLightObject : PgAttributeSet, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {
        #region Enums

        /// <summary>
        /// Category values passed as the last argument of LocalizableCategory: 1 for the
        /// data-source group, 2 for geometry and 5 for the general light group. Every category
        /// attribute in this class uses one of these three constants.
        /// </summary>
        private const int CAT_LIGHT_DATASOURCE = 1;
        private const int CAT_LIGHT_GEOMETRY = 2;
        private const int CAT_LIGHT_OBJECT = 5;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new instance of class <c>PgLightObject</c>
        /// </summary>
        public PgLightObject(AttributeSet parent)
            : base(parent)
        {
            //Init angles
            Angles = new LightAngles(parent);

            // A new ServiceProvider is created here rather than kept. The info provider is looked
            // up by the GUID of its interface type. If the returned service is not an
            // IPropertyGridInfoProvider, the as-cast yields null and the IsAdvancedLighting call
            // below throws a NullReferenceException.
            ServiceProvider p = new ServiceProvider();
            IPropertyGridInfoProvider infoProvider = p.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
            // The flag is set to false before being passed by ref, so it stays false unless the
            // provider writes to it. This is the only place the flag is assigned, so
            // IsAdvancedLighting keeps this value for the lifetime of the object.
            bAdvLighting = false;
            infoProvider.IsAdvancedLighting(ref bAdvLighting);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cached advanced-lighting flag, written only in the constructor and exposed read-only
        /// through IsAdvancedLighting.
        /// </summary>
        private bool bAdvLighting;

        /// <summary>
        /// The name shown for the element
        /// </summary>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_NAME", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_NAME", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(30)]
        [HelpID(260047198)]
        public string Name
        {
            get
            {
                // Reads the parent's "name" attribute on every get; nothing is stored in this
                // object, so the grid always shows the current attribute value.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
            }
        }

        /// <summary>
        /// The element's type
        /// </summary>
        /// <value>The type</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_TYPE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_TYPE", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(17)]
        [HelpID(260047199)]
        public LightType Type
        {
            get
            {
                // The attribute is stored as an int and cast to LightType; the cast does not check
                // the value, so an int with no matching enum member is still returned as-is.
                return (LightType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "type");
            }
            set
            {
                // Writing Type can change CanUseLuminanceDistribution, which is why
                // OnPropertyValueChanged invalidates and refreshes the grid when "Type" is edited.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "type", (int)value);
            }
        }

        /// <summary>
        /// The element's state (ON/OFF)
        /// </summary>
        /// <value>The state</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_STATE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_STATE", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(16)]
        [HelpID(260047200)]
        public bool State
        {
            get
            {
                // Uses the helper's dedicated boolean accessors rather than the generic one.
                // Scene-side changes to "state" are relayed to the grid by
                // AttributeSet_SceneObjectChangedFired.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "state");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "state", value);
            }
        }

        /// <summary>
        /// The element's color
        /// </summary>
        /// <value>The color</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_COLOR", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_COLOR", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(15)]
        [HelpID(260047201)]
        public System.Drawing.Color LightColor
        {
            get
            {
                // Colors go through the helper's GetColor/SetColor pair on the "light_color"
                // attribute instead of the generic typed accessor.
                return AttributeAssignmentHelper.GetColor(Parent, "light_color");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "light_color", value);
            }
        }

        /// <summary>
        /// The element's light intensity
        /// </summary>
        /// <value>The intensity</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_INTENSITY", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_INTENSITY", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0,1,0,20)]
        [RangeCheck(0.0, 20.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(14)]
        [HelpID(260047202)]
        public float Intensity
        {
            get
            {
                // Scene-side changes to "intensity" are relayed back to the grid as "Intensity" by
                // AttributeSet_SceneObjectChangedFired, so an edit made elsewhere shows up here.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "intensity");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "intensity", value);
            }
        }

        /// <summary>
        /// The element's luminance distribution
        /// </summary>
        /// <value>The name of the luminance distribution</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT", typeof(Resources), "AttributeManager", CAT_LIGHT_OBJECT)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_DISTRIBUTION", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_DISTRIBUTION", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("CanUseLuminanceDistribution", true)]
        [Editor(typeof(LuminanceBrowser), typeof(UITypeEditor))]
        [SortOrder(13)]
        [HelpID(260047203)]
        public string LuminanceDistribution
        {
            get
            {
                // Unlike the other properties, the binding on this one names
                // CanUseLuminanceDistribution, which is true only for point lights when advanced
                // lighting is on. The value is edited through LuminanceBrowser but stored as a
                // plain string.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "luminance_distribution");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "luminance_distribution", value);
            }
        }

        /// <summary>
        /// The angles for radiation pattern
        /// </summary>
        /// <value>The light angles</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [Expanded]
        [ExpandableStyle(ExpandableStyle.Bold)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(12)]
        [HelpID(260047204)]
        public LightAngles Angles { get; }

        /// <summary>
        /// The element's inner range for its radiation pattern
        /// </summary>
        /// <value>The inner range</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_INNERRANGE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_INNERRANGE", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, 0, 200)]
        [RangeCheck(0.0, 200.0, false, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(10)]
        [HelpID(260047205)]
        public float InnerRange
        {
            get
            {
                // InnerRange and FalloffRange share one "ranges" array attribute: element 0 holds
                // the inner range and element 1 the falloff range.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "ranges", 0);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "ranges", 0, value);
            }
        }

        /// <summary>
        /// Gets or sets the falloff range.
        /// </summary>
        /// <value>The falloff range.</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_FALLOFFRANGE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_FALLOFFRANGE", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, 0, 500)]
        [RangeCheck(0.0, 500.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(9)]
        [HelpID(260047206)]
        public float FalloffRange
        {
            get
            {
                // Index 1 of the same "ranges" array whose index 0 backs InnerRange.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "ranges", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "ranges", 1, value);
            }
        }

        /// <summary>
        /// The element's X-offset position
        /// </summary>
        /// <value>The offset in x-direction</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_XOFFSET", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_XOFFSET", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, -200, 200)]
        [RangeCheck(-200.0, 200.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(8)]
        [HelpID(260047207)]
        public float XOffset
        {
            get
            {
                // XOffset, YOffset and ZOffset map to elements 0, 1 and 2 of the "offset" array
                // attribute. Unlike "orientation", a scene-side change to "offset" is not relayed
                // to the grid by AttributeSet_SceneObjectChangedFired.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 0);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 0, value);
            }
        }

        /// <summary>
        /// The element's Y-offset position
        /// </summary>
        /// <value>The offset in y-direction</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_YOFFSET", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_YOFFSET", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, -200, 200)]
        [RangeCheck(-200.0, 200.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(7)]
        [HelpID(260047208)]
        public float YOffset
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 1, value);
            }
        }

        /// <summary>
        /// The element's Z-offset position
        /// </summary>
        /// <value>The offset in z-direction</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_ZOFFSET", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_ZOFFSET", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, -200, 200)]
        [RangeCheck(-200.0, 200.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(6)]
        [HelpID(260047209)]
        public float ZOffset
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "offset", 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "offset", 2, value);
            }
        }

        /// <summary>
        /// The element's heading orientation
        /// </summary>
        /// <value>The heading angle</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_HEADING", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_HEADING", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, -180, 180)]
        [RangeCheck(-180.0, 180.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(5)]
        [HelpID(260047210)]
        public float Heading
        {
            get
            {
                // Heading and Pitch are elements 0 and 1 of the "orientation" array, which is why
                // a single "orientation" change notification raises both property names.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "orientation", 0);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "orientation", 0, value);
            }
        }

        /// <summary>
        /// The element's pitch orientation angle
        /// </summary>
        /// <value>The pitch angle</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_GEOMETRY", typeof(Resources), "AttributeManager", CAT_LIGHT_GEOMETRY)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_PITCH", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_PITCH", typeof(Resources), "AttributeManager")]
        [SpinButtonIncrement(0, 10, -90, 90)]
        [RangeCheck(-90.0, 90.0, true, true)]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(4)]
        [HelpID(260047211)]
        public float Pitch
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "orientation", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "orientation", 1, value);
            }
        }

        /// <summary>
        /// The element's illumination source type
        /// </summary>
        /// <value>The type of the illumination source</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_DATASOURCE", typeof(Resources), "AttributeManager", CAT_LIGHT_DATASOURCE)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_SOURCETYPE", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_SOURCETYPE", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(3)]
        [HelpID(260047212)]
        public LightSourceType SourceType
        {
            get
            {
                // Stored as an int and cast to LightSourceType. CanUseIndex compares this result
                // with ColorObject on every call.
                return (LightSourceType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "source_type");
            }
            set
            {
                // The stored value must be read before the write below; comparing after the write
                // would always find the values equal and never reset the name. Example: if the
                // stored int differs from the new value, SourceName becomes "Not connected" and
                // then the new type is stored. Setting the same type again leaves SourceName
                // untouched.
                if (((int)value) != AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "source_type"))
                {
                    // Goes through the SourceName property, so it writes the "source_name"
                    // attribute and a name chosen for the previous source type is not kept with
                    // the new one.
                    SourceName = "Not connected";
                }
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "source_type", (int)value);
            }
        }

        /// <summary>
        /// The element's illumination source name
        /// </summary>
        /// <value>The name of the illumination source</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_DATASOURCE", typeof(Resources), "AttributeManager", CAT_LIGHT_DATASOURCE)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_SOURCENAME", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_SOURCENAME", typeof(Resources), "AttributeManager")]
        [TypeConverter(typeof(LightDataListConverter))]
        [DependencyInvokeBinding("IsAdvancedLighting", true)]
        [SortOrder(2)]
        [HelpID(260047213)]
        public string SourceName
        {
            get
            {
                // Grid conversion goes through LightDataListConverter, but the value itself is
                // stored as a plain string in "source_name".
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "source_name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "source_name", value);
            }
        }

        /// <summary>
        /// If the illumination source is a color coded image, this defines the color column's index.
        /// If set to 0 auto detection will be used.
        /// </summary>
        /// <value>The index of the column.</value>
        [LocalizableCategory("CATEGORY_LIGHTOBJECT_DATASOURCE", typeof(Resources), "AttributeManager", CAT_LIGHT_DATASOURCE)]
        [LocalizableDisplayName("NAME_LIGHTOBJECT_COLINDEX", typeof(Resources), "AttributeManager")]
        [LocalizableDescription("DESC_LIGHTOBJECT_COLINDEX", typeof(Resources), "AttributeManager")]
        [DependencyInvokeBinding("CanUseIndex", true)]
        [SortOrder(1)]
        [RangeCheck(1, 4, true, true)]
        [HelpID(260047214)]
        public int ColumnIndex
        {
            get
            {
                // Bound to CanUseIndex rather than IsAdvancedLighting, so it depends on both the
                // advanced flag and a SourceType of ColorObject. The range check on this property
                // is 1 to 4.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "column_index");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "column_index", value);
            }
        }

        /// <summary>
        /// Hidden from the grid; in this class it is referenced only as the binding target named on
        /// LuminanceDistribution.
        /// </summary>
        [Browsable(false)]
        public bool CanUseLuminanceDistribution
        {
            get
            {
                // Reads the "type" attribute on each call, so it follows Type changes. A non-point
                // light yields false; a point light yields the cached advanced flag.
                return (Type == LightType.Point) && IsAdvancedLighting;
            }
        }

        [Browsable(false)]
        public bool IsAdvancedLighting
        {
            get
            {
                // Returns the value captured in the constructor; nothing in this class assigns it
                // afterwards.
                return bAdvLighting;
            }
        }

        [Browsable(false)]
        public bool CanUseIndex
        {
            get
            {
                // Re-evaluated on each call from the "source_type" attribute. It is true only when
                // advanced lighting is on and the stored source type is ColorObject.
                return IsAdvancedLighting && SourceType == LightSourceType.ColorObject;
            }
        }
    #endregion

        #region AttributeSet 'overrides'
        /// <summary>
        /// Called when the scene object has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="SceneObjectPropertyChangedEventArgs"/>.</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first; then scene attribute names are mapped to this class's
            // property names so the grid can update the matching rows.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            // Attribute names not listed here, for example "offset", "ranges" or "light_color",
            // raise no notification from this override.
            switch (eventArgs.PropertyName)
            {
                case "intensity":
                    FirePropertyChanged("Intensity");
                    break;
                // One orientation change raises two notifications, because Heading and Pitch both
                // read from the "orientation" array.
                case "orientation":
                    FirePropertyChanged("Heading");
                    FirePropertyChanged("Pitch");
                    break;
                case "state":
                    FirePropertyChanged("State");
                    break;
            }
        }
        #endregion
        #region PropertyGrid custom implementation
        [Browsable(false)]
        public INotifyPropertyValueChangedContext Context
        {
            // The context handed to the grid is the object itself, so the explicit
            // INotifyPropertyValueChangedContext members below receive its callbacks.
            get { return this; }
        }

        /// <summary>
        /// The explicit interface members forward to protected virtual methods, so a subclass can
        /// change the reaction without reimplementing the interface.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {
            OnPropertyValueChanged(data);
        }

        /// <summary>
        /// Called when [property value changed].
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void OnPropertyValueChanged(PropertyValueChangedData data)
        {
            // Looks up the grid through a new ServiceProvider by the GUID of IXGrid and casts it
            // to the concrete XGrid. If the service is missing or of another type, pG is null and
            // the method does nothing.
            ServiceProvider p = new ServiceProvider();
            if(p != null)
            {
                XGrid pG = p.GetService(typeof(IXGrid).GUID) as XGrid;
                if (pG != null)
                {
                    switch (data.PropertyName)
                    {
                        // Type feeds CanUseLuminanceDistribution and SourceType feeds CanUseIndex,
                        // so after either edit the grid is invalidated and refreshed to show the
                        // new dependent state. Edits to other properties cause no redraw here.
                        case "Type":
                        case "SourceType":
                            pG.Invalidate();
                            pG.Refresh();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Empty hook run before a value changes, reached through the explicit
        /// PropertyValueChanging member; a subclass may override it.
        /// </summary>
        protected virtual void OnPropertyValueChanging(PropertyValueChangedData data)
        {
        }

        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
            OnPropertyValueChanging(data);
        }
        #endregion
    }
}
