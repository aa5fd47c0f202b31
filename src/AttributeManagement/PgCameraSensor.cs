using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implements a camera sensor node.
    /// </summary>
    public class PgCameraSensor : PgCameraSensorCommon
    {
        /// <summary>
        /// A value that specifies the horizontal field of view in degrees.
        /// </summary>
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 180)]
        [SortOrder(18)]
        [torneTec.Visualization.HelpID((int)HelpIDSensor.H_FOV)]
        public virtual float Horizontal
        {
            get
            {
                // Read-only here; the grid spin limits 1..180 match the maxima returned below.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "horizontal_fov");
            }
        }

        /// <summary>
        /// A value that specifies the vertical field of view in degrees.
        /// </summary>
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 180)]
        [SortOrder(17)]
        [torneTec.Visualization.HelpID((int)HelpIDSensor.V_FOV)]
        public virtual float Vertical
        {
            get
            {
                // Read-only here, same 1..180 range as the horizontal value.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "vertical_fov");
            }
        }

        /// <summary>
        /// Initializes a new instance of the PgCameraSensor class.
        /// </summary>
        public PgCameraSensor(AttributeSet parent)
            :base(parent)
        {
        }

        /// <summary>
        /// Gets or sets whether the debug output is shown.
        /// </summary>
        [LocalizableDisplayName("NAME_SHOW_DEBUGOUTPUT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SHOW_DEBUGOUTPUT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableCategory("CATEGORY_SENSOR_REPRESENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSOR_REPRESENTATION)]
        [DependencyBinding("176CB6E2-8E08-4FDB-B93B-FA3C1F003DB4", true)]
        [SortOrder(20)]
        [torneTec.Visualization.HelpID((int)HelpIDSensor.SHOW_DEBUGOUTPUT)]
        public bool ShowDebugOutput
        {
            // The value is stored in the parent attribute set, so it is shared with anything else
            // reading "show_debugoutput".
            get { return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "show_debugoutput"); }
            set { AttributeAssignmentHelper.SetBooleanValue(this.Parent, "show_debugoutput", value); }
        }

        /// <summary>
        /// Returns the sensor type for this sensor node.
        /// </summary>
        /// <returns>The sensor type as SceneElementType.</returns>
        override internal SceneElementType GetSensorType()
        {
            // Identifies this node as a camera sensor for type-based handling.
            return SceneElementType.CameraSensor;
        }

        /// <summary>
        /// Gets the maximum horizontal field of view of this camera.
        /// </summary>
        /// <returns>Returns the maximum horizontal field of view.</returns>
        protected override float GetMaximumHorizontalFieldOfView()
        {
            // Upper bound for the horizontal field of view; the spin button maximum of 180 agrees
            // with it.
            return 180.0f;
        }

        /// <summary>
        /// Gets the maximum vertical field of view of this camera.
        /// </summary>
        /// <returns>Returns the maximum vertical field of view.</returns>
        protected override float GetMaximumVerticalFieldOfView()
        {
            // Upper bound for the vertical field of view.
            return 180.0f;
        }

        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // Maps attribute names to property names so the grid refreshes the matching rows.
            switch (eventArgs.PropertyName)
            {
                case "postprocessing_output_width":
                    FirePropertyChanged("PostProcessingOutputWidth");
                    break;
                case "postprocessing_output_height":
                    FirePropertyChanged("PostProcessingOutputHeight");
                    break;
                default:
                    // Every other attribute goes to the base handler, which must still see changes
                    // this class does not handle.
                    base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
                    break;
            }
        }
    }
}
