using System.ComponentModel;
using System.Runtime.InteropServices;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Property grid representation of a fish eye camera sensor.
	/// </summary>
	[ComSourceInterfaces(typeof(ICollectionAttributeCOMEvents))]
	class PgFishEyeCameraSensor : PgCameraSensorCommon
	{
		/// <summary>
		/// Not referenced in the shown code; the category orders are given directly in the
		/// attributes.
		/// </summary>
		private const int CATEGORY_CAMERA_SENSOR = 20;

		/// <summary>
		/// Creates a new fish eye camera sensor.
		/// </summary>
		/// <param name="attributeSet">The sensor which is displayed.</param>
		public PgFishEyeCameraSensor(AttributeSet attributeSet)
			: base(attributeSet)
		{
		}

		#region bindableProperties
		/// <summary>
		/// Bindable property - Specifies the horizontal field of view in degrees.
		/// </summary>
		[DependencyInvokeBinding("IsInManualMode", true)]
		[LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
		[LocalizableDisplayName("NAME_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SpinButtonIncrement(0, 10, 100, 360)]
		[SortOrder(18)]
		[torneTec.Visualization.HelpID(260047107)]
		public virtual float Horizontal
		{
			// Horizontal has no setter, so the grid shows it as read-only even in manual mode.
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "horizontal_fov");
			}
		}

		/// <summary>
		/// Bindable property - Specifies the vertical field of view in degrees.
		/// </summary>
		[DependencyInvokeBinding("IsInManualMode", true)]
		[LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SpinButtonIncrement(0, 10, 100, 360)]
		[SortOrder(17)]
		[torneTec.Visualization.HelpID(260047108)]
		public virtual float Vertical
		{
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "vertical_fov");
			}
		}

		// Focal length in X axis
		[Browsable(false)]
		[SortOrder(17)]
		public float FocalLengthX
		{
			get
			{
				// The focal length lives on the lens entry chosen by "active_li_index", not on the
				// sensor itself; an index outside the collection throws.
				CollectionElementAttribute subAttributeSetList = Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
				int activeIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
				CollectionItem entry = subAttributeSetList.CollectionItemList[activeIndex] as CollectionItem;
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(entry.Attributes, "focal_length_x");
			}
			set
			{
				// Writing goes to the same active lens entry, so switching the active index later
				// shows a different stored value.
				CollectionElementAttribute subAttributeSetList = Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
				int activeIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
				CollectionItem entry = subAttributeSetList.CollectionItemList[activeIndex] as CollectionItem;
				AttributeAssignmentHelper.SetElementAttributeValue<float>(entry.Attributes, "focal_length_x", value);
			}
		}

		// Focal length in Y axis
		[Browsable(false)]
		[SortOrder(17)]
		public float FocalLengthY
		{
			get
			{
				CollectionElementAttribute subAttributeSetList = Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
				int activeIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
				CollectionItem entry = subAttributeSetList.CollectionItemList[activeIndex] as CollectionItem;
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(entry.Attributes, "focal_length_y");
			}
			set
			{
				CollectionElementAttribute subAttributeSetList = Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
				int activeIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
				CollectionItem entry = subAttributeSetList.CollectionItemList[activeIndex] as CollectionItem;
				AttributeAssignmentHelper.SetElementAttributeValue<float>(entry.Attributes, "focal_length_y", value);
			}
		}

		/// <summary>
		/// Bindable property - Specifies the frustrum diameter in scene units.
		/// </summary>
		[LocalizableDisplayName("NAME_FRUSTRUM_DIAMETER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_FRUSTRUM_DIAMETER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableCategory("CATEGORY_FRUSTRUM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FRUSTUM)]
		[SpinButtonIncrement(0, 100, 1, 100)]
		[RangeCheck(1, 100, true, true)]
		[SortOrder(8)]
		[torneTec.Visualization.HelpID(260047295)]
		public float Diameter
		{
			// The grid limits the diameter to 1 through 100 scene units.
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "diameter");
			}
			set
			{
				AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "diameter", value);
			}
		}
		#endregion

		/// <summary>
		/// Returns the corresponding sensor type.
		/// </summary>
		/// <returns>MDL element type of the represented sensor.</returns>
		internal override SceneElementType GetSensorType()
		{
			return SceneElementType.FishEyeCameraSensor;
		}

		/// <summary>
		/// Returns the maximum allowed horizontal fov.
		/// </summary>
		/// <returns>Maximum horizontal field of view.</returns>
		protected override float GetMaximumHorizontalFieldOfView()
		{
			// A fish-eye sensor may cover a full circle, so both limits are 360 degrees.
			return 360;
		}

		/// <summary>
		/// Returns the maximum allowed vertical fov.
		/// </summary>
		/// <returns>Maximum vertical field of view.</returns>
		protected override float GetMaximumVerticalFieldOfView()
		{
			return 360;
		}


		#region Event handling

		/// <summary>
		/// Event handler for occuring changes in user data (belonging to MDL document).
		/// </summary> 
		/// <param name="sender">The event sender.</param>
		/// <param name="eventArgs">The event argument.</param> 
		/// <remarks>
		/// Changing direct properties within plugin doesn't cause calling this method!
		/// </remarks>
		protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
		{
			// Only forwards to the base handler; no fish-eye specific property reacts to changes
			// here.
			// Call the base CameraSensor handle method
			base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
		}
		#endregion
	}
}
