/*
 * Exposes a sub-object's element attributes as typed properties that can be edited in a grid; each
 * getter and setter reads or writes a named attribute on Parent through AttributeAssignmentHelper,
 * storing enums as ints. Scene-object change events are turned into property-change notifications
 * for the matching properties. The nested converter supplies the SourceName choices from a
 * service, picking data stream names or signal data names by the current SourceType. Two hidden
 * boolean properties, named in the dependency attributes, report whether SourceName and
 * MatrixColumn apply, and SourceType's setter also raises ObjectChanged.
 */
using MDLCommonInterfaces;
using System;
using System.ComponentModel;
using torneTec.Common.ServiceProvider;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subobject for use in PropertyGrid
    /// </summary>
    public class PgSubObject : PgAttributeSet, INotifyObjectChanged
    {
        /// <summary>
        /// Creates a new instance of a PgSubObject
        /// </summary>
        /// <param name="parent"></param>
        public PgSubObject(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Maps the attribute name carried in the event to the property name the grid binds to; any
        /// other attribute name is ignored.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs before this class raises any notification of its own.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                case "current_state":
                    FirePropertyChanged("CurrentState");
                    break;
                case "source_name":
                    FirePropertyChanged("SourceName");
                    break;
                // A source_type change also refreshes SourceName, because its choice list in
                // DataListConverter and its HasExternalSimSource binding both depend on the source
                // type.
                case "source_type":
                    FirePropertyChanged("SourceType");
                    FirePropertyChanged("SourceName");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fires when this <see cref="PgSubObject"/> was changed.
        /// </summary>
        public event ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Converter that converts the data stream names.
        /// </summary>
        internal class DataListConverter : StringListConverter
        {
            /// <summary>
            /// Builds the SourceName drop-down values each time the grid asks, so the list follows
            /// the current SourceType.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                ServiceProvider serviceProvider = new ServiceProvider();
                // The provider is looked up by the interface's GUID from a new ServiceProvider on
                // every call.
                IPropertyGridInfoProvider infoProvider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;
                // The default list is a single empty string, returned unchanged when the grid's
                // instance is not a PgSubObject.
                string[] dataNames = new string[] { "" };

                PgSubObject subObject = context.Instance as PgSubObject;
                if (null != subObject)
                {
                    // MotionData lists data stream names; every other source type,
                    // InternalSimulation included, lists signal data names.
                    if (StateSourceType.MotionData == subObject.SourceType)
                    {
                        // The out parameter replaces the default array with whatever the provider
                        // fills in.
                        infoProvider.GetDataStreamNames(out dataNames);
                    }
                    else
                    {
                        infoProvider.GetSignalDataNames(out dataNames);
                    }
                }

                // Wraps the chosen array; an empty array from the provider gives an empty
                // drop-down.
                return new StandardValuesCollection(dataNames);
            }
        }

        #region Attributes

        /// <summary>
        /// Name property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [HelpID(260047017)]
        public string Name
        {
            get
            {
                // Read-only: the value comes from the "name" element attribute, and there is no
                // setter.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
            }
        }

        /// <summary>
        /// CurrentState property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_CURRENTSTATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_CURRENTSTATE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [TypeConverter(typeof(StateListConverter))]
        [HelpID(260047018)]
        public string CurrentState
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "current_state");
            }
            set
            {
                // This setter raises no ObjectChanged; a CurrentState notification is raised only
                // when a current_state scene-object change event arrives.
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "current_state", value);
            }
        }

        /// <summary>
        /// SourceType property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_SOURCETYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_SOURCETYPE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [DependencyMaster("10993CD0-6961-471D-8679-B75D116678DC")]
        [HelpID(260047019)]
        public StateSourceType SourceType
        {
            get
            {
                // The attribute is stored as an int and cast to StateSourceType; an int with no
                // matching member still casts without error.
                return (StateSourceType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "source_type");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "source_type", (int)value);
                // Only this setter raises ObjectChanged, and it does so after the new value is
                // written, so listeners read the updated source type.
                OnObjectChanged();
            }
        }

        /// <summary>
        /// SourceName property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_SOURCENAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_SOURCENAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [TypeConverter(typeof(DataListConverter))]
        [DependencyInvokeBinding("HasExternalSimSource", true)]
        [HelpID(260047020)]
        public string SourceName
        {
            get
            {
                // The offered choices come from DataListConverter, and the invoke binding on this
                // property names HasExternalSimSource.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "source_name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "source_name", value);
            }
        }

        /// <summary>
        /// Matrix accessor property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_MATRIX_ACCESSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_MATRIX_ACCESSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [DependencyBinding("10993CD0-6961-471D-8679-B75D116678DC", StateSourceType.MotionData)]
        [HelpID(260047152)]
        public MatrixAccessorType MatrixAccessor
        {
            get
            {
                // Stored as an int in "matrix_accessor_type"; IsMatrixColumnVisible compares this
                // value with Buffered.
                return (MatrixAccessorType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "matrix_accessor_type");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "matrix_accessor_type", (int)value);
            }
        }

        /// <summary>
        /// MatrixColumn property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_MATRIX_COLUMN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_MATRIX_COLUMN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("10993CD0-6961-471D-8679-B75D116678DC", StateSourceType.MotionData)]
        [DependencyInvokeBinding("IsMatrixColumnVisible", true)]
        [SortOrder(5)]
        [SpinButtonIncrement(1, 1, 1, 4)]
        [RangeCheck(1d, 4d, true, true)]
        [HelpID(260047153)]
        public int MatrixColumn
        {
            get
            {
                // Its dependency attributes reuse the GUID from SourceType's DependencyMaster with
                // MotionData and name IsMatrixColumnVisible; the range check bounds it to 1
                // through 4.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "matrix_column");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "matrix_column", value);
            }
        }

        /// <summary>
        /// MatrixDoubleColumn property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_MATRIX_DOUBLECOLUMN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_MATRIX_DOUBLECOLUMN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("10993CD0-6961-471D-8679-B75D116678DC", StateSourceType.MotionData)]
        [DependencyInvokeBinding("MatrixAccessor", MatrixAccessorType.Complex)]
        [SortOrder(3)]
        [SpinButtonIncrement(1, 1, 1, 2)]
        [RangeCheck(1d, 2d, true, true)]
        [HelpID(260047154)]
        public int MatrixDoubleColumn
        {
            get
            {
                // Bound to MotionData through the SourceType GUID and to MatrixAccessor set to
                // Complex; the range check bounds it to 1 through 2.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "matrix_doublecolumn");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "matrix_doublecolumn", value);
            }
        }

        /// <summary>
        /// Axis property
        /// </summary>
        [LocalizableCategory("CATEGORY_SUBOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SUBOJECT_AXIS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SUBOJECT_AXIS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("10993CD0-6961-471D-8679-B75D116678DC", StateSourceType.MotionData)]
        [DependencyInvokeBinding("MatrixAccessor", MatrixAccessorType.Complex)]
        [SortOrder(2)]
        [HelpID(260047155)]
        public AxisMode Axis
        {
            get
            {
                // Carries the same bindings as MatrixDoubleColumn (MotionData source, Complex
                // accessor) and is stored as an int in "axis".
                return (AxisMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "axis");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "axis", (int)value);
            }
        }

        /// <summary>
        /// Hidden from the grid; SourceName's DependencyInvokeBinding reads it by name and expects
        /// true.
        /// </summary>
        [Browsable(false)]
        public virtual bool HasExternalSimSource
        {
            get
            {
                bool visible = true;
                // Reads source_type directly instead of through SourceType, with the same cast.
                // For example, InternalSimulation gives false and MotionData gives true.
                if (StateSourceType.InternalSimulation == (StateSourceType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "source_type"))
                {
                    visible = false;
                }
                return visible;
            }
        }

        /// <summary>
        /// Hidden from the grid; MatrixColumn's DependencyInvokeBinding reads it by name and
        /// expects true.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsMatrixColumnVisible
        {
            get
            {
                bool visible = false;
                // True only for Buffered; Complex or any other accessor value gives false.
                if (MatrixAccessorType.Buffered == MatrixAccessor)
                {
                    visible = true;
                }
                return visible;
            }
        }

        /// <summary>
        /// Raises the <see cref="ObjectChanged"/> event.
        /// </summary>
        protected virtual void OnObjectChanged()
        {
            // With no subscribers nothing is raised, and the event arguments carry no data.
            if (null != ObjectChanged)
            {
                ObjectChanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
