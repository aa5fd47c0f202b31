namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using MDLCommonInterfaces;

    /// <summary>
    /// Basic attributeset, to handle all types of instrument attributes. This attributeset must be subclassed!
    /// The creation and cleanup of sub AttributeSets must be done in the derive class. (see <see cref="CallCreateSubAttributes"/>!)
    /// </summary>
    /// <seealso cref="PgAttributeSet" />
    /// <seealso cref="INotifyPropertyValueChanged" />
    /// <seealso cref="INotifyPropertyValueChangedContext" />
    /// <seealso cref="INotifyObjectChanged" />
    public abstract class PgInstrumentBase : PgAttributeSet, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext, INotifyObjectChanged
    {
        /// <summary>
        /// Number of instrument type changes still in progress.
        /// </summary>
        internal static int typeChanges;

        /// <summary>
        /// Sub attributeset for instrument positioning
        /// </summary>
        private PgInstrumentPositioning instrumentPositioning;

        /// <summary>
        /// Calls the create sub attributes.
        /// Need to be overriden in this childrens class, because the MethodInvokes enable an rigth call (dynamical) for the own implemented method.
        /// </summary>
        protected abstract void CallCreateSubAttributes();

        /// <summary>
        /// Initializes a new instance of the <see cref="PgInstrumentBase" /> class.
        /// </summary>
        /// <param name="parent">parent to handle</param>
        public PgInstrumentBase(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Creates the sub attributes.
        /// This must be done after the constructor is called.
        /// </summary>
        protected virtual void CreateSubAttributes()
        {
            // This runs from the derived constructor through CallCreateSubAttributes; until then
            // the positioning is null.
            this.instrumentPositioning = this.CreateInstrumentPositioning();
        }

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>a PgInstrumentPositioning instance</returns>
        protected virtual PgInstrumentPositioning CreateInstrumentPositioning()
        {
            // This is the default for instruments that do not override it; bars replace it with
            // rectangular positioning.
            return new PgRoundedInstrumentPositioning(Parent, this);
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        internal override void Cleanup()
        {
            base.Cleanup();
            // This throws if the subclass never called CallCreateSubAttributes, because the
            // positioning would still be null.
            this.instrumentPositioning.Cleanup();
        }

        /// <summary>
        /// Gets or sets the Name property! This property are for select a AttributeSet inside of the PropertyGrid. The Name must be unique!
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [HelpID(260046894)]
        public string Name
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
            }
        }

        /// <summary>
        /// Gets or sets the instrument type.
        /// </summary>
        /// <value>
        /// The type of the instrument.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_TYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_TYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(40)]
        [HelpID(260046895)]
        public InstrumentType InstrumentType
        {
            get
            {
                // The default enum value, which is zero, is returned whenever the stored number is
                // not a defined InstrumentType.
                InstrumentType instrumentType = new InstrumentType();

                int enumINumber = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "instrument_type");
                // This guard keeps a stored integer that is out of range from becoming an
                // undefined enum value in the grid.
                if (Enum.IsDefined(typeof(InstrumentType), enumINumber))
                {
                    instrumentType = (InstrumentType)enumINumber;
                }

                return instrumentType;
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "instrument_type", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PgInstrumentBase"/> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(31)]
        [HelpID(260047029)]
        public bool Visible
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "visible");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "visible", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the signal.
        /// </summary>
        /// <value>
        /// The name of the signal.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_SIGNALNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_SIGNALNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(30)]
        [TypeConverter(typeof(SignalDataListConverter))]
        [HelpID(260046896)]
        public string SignalName
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "signal_name");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "signal_name", value);
            }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_UNIT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_UNIT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(29)]
        [HelpID(260046897)]
        public string Unit
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "unit");
            }
        }

        /// <summary>
        /// Gets or sets the name of the object, the instrument is attaced to.
        /// </summary>
        /// <value>
        /// The attached to.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(28)]
        [TypeConverter(typeof(PgInstrumentAttachedToListConverter))]
        [HelpID(260046898)]
        public string AttachedTo
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "attached_to");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "attached_to", value);
            }
        }

        /// <summary>
        /// Gets or sets the observer name attached to the instrument.
        /// </summary>
        /// <value>
        /// The observer.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(27)]
        [Editor(typeof(MultiObserverUITypeEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PgObserversListConverter))]
        [HelpID(260046899)]
        public string Observer
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "observer");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "observer", value);
            }
        }

        /// <summary>
        /// Gets the instrument positioning.
        /// </summary>
        /// <value>
        /// The instrument positioning.
        /// </value>
        [LocalizableCategory("CATEGORY_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderPosition)]
        [Expanded]
        [ExpandableStyle(ExpandableStyle.Always)]
        [HelpID(260047030)]
        public PgInstrumentPositioning Positioning
        {
            get
            {
                // Reading through a virtual method lets a subclass show a different positioning
                // object without replacing this field.
                return this.GetPositioningInternal();
            }
        }

        /// <summary>
        /// Gets the positioning internal.
        /// Needed for Sub-Attributeset (within isClockPoint TRUE) of PgImageInstrumentAttributeSet
        /// </summary>
        /// <returns>this.instrumentPositioning</returns>
        protected virtual PgInstrumentPositioning GetPositioningInternal()
        {
            return this.instrumentPositioning;
        }

        /// <summary>
        /// Children attributeset Observer must overwrite this method.
        /// This method will be invoked if something changed on the parents <see cref="AttributeSet.AttributeChanged" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="SceneObjectPropertyChangedEventArgs" /> instance containing the event data.</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                case "visible":
                    FirePropertyChanged("Visible");
                    break;

                case "unit":
                    FirePropertyChanged("Unit");
                    break;

                case "name":
                    FirePropertyChanged("Name");
                    break;

                case "instrument_type":

                    // if one of these attributess changed, the whole property grid must reset
                    FirePropertyChanged("InstrumentType");
                    FirePropertyChanged("Width");
                    FirePropertyChanged("Height");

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

                default:

                    break;
            }
        }

        /// <summary>
        /// Gets the object changed context.
        /// </summary>
        /// <value>
        /// The object changed context.
        /// </value>
        [Browsable(false)]
        public INotifyPropertyValueChangedContext Context
        {
            get
            {
                // The instance acts as its own context, so grid change callbacks come back to the
                // methods below.
                return this;
            }
        }

        /// <summary>
        /// This Method are for fire the PropertyValueChanged() method
        /// </summary>
        /// <param name="data">the ProbertyGrid value changed data</param>
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {
            this.OnPropertyValueChanged(data);
        }

        /// <summary>
        /// Called when a property value changed.
        /// </summary>
        /// <param name="data">the ProbertyGrid value changed data</param>
        protected virtual void OnPropertyValueChanged(PropertyValueChangedData data)
        {
            // Each "changing" call raises the static counter and each "changed" call lowers it.
            // The grid is rebuilt only when it drops back to zero, so a change on several selected
            // instruments triggers a single rebuild. For example, three instruments give 3, 2, 1,
            // 0, and only the last call rebuilds.
            if (data.PropertyName == "InstrumentType")
            {
                // The counter is static and is not protected against threads, so every "changing"
                // call must be matched by exactly one "changed" call, or no rebuild will ever
                // happen.
                PgInstrumentBase.typeChanges--;

                if (PgInstrumentBase.typeChanges == 0)
                {
                    var service = new torneTec.Common.ServiceProvider.ServiceProvider();
                    XGrid xgrid = service.GetService(typeof(torneTec.Visualization.PropertyGrid.IXGrid).GUID) as XGrid;
                    AttributeManager attributeManager = service.GetService(typeof(IAttributeManager).GUID) as AttributeManager;

                    if (attributeManager != null && xgrid != null)
                    {
                        // The identifiers of all instruments still selected are passed along so
                        // the rebuilt grid keeps the same selection even though its objects are
                        // replaced.
                        string[] alternativeObjectIdentifier = xgrid.SelectedObjects.OfType<PgInstrumentBase>().Select(b => b.Parent.Identifier).ToArray();
                        attributeManager.UpdatePropertyGrid(alternativeObjectIdentifier);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a property value changing.
        /// </summary>
        /// <param name="data">the ProbertyGrid value changed data</param>
        protected virtual void OnPropertyValueChanging(PropertyValueChangedData data)
        {
            if (data.PropertyName == "InstrumentType")
            {
                // The counter is raised before the type is written, which lets the matching
                // "changed" call tell when the last of the pending type changes has finished.
                PgInstrumentBase.typeChanges++;
            }
        }

        /// <summary>
        /// Called when the object changed.
        /// </summary>
        protected virtual void OnObjectChanged()
        {
            if (ObjectChanged != null)
            {
                // A new EventArgs instance is created on each call rather than using
                // EventArgs.Empty.
                ObjectChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This Method are for fire the PropertyValueChanging() method
        /// </summary>
        /// <param name="data">the ProbertyGrid value changed data</param>
        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
            this.OnPropertyValueChanging(data);
        }

        /// <summary>
        /// Occurs when the object was changed via the PropertyGrid (needed for redo PropertyGrid elements!)
        /// </summary>
        public event ObjectChangedEventHandler ObjectChanged;
    }
}
