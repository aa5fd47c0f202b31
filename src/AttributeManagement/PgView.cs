using torneTec.Visualization.PropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using torneTec.Visualization;

/// @addtogroup AttributeManager
/// @{
namespace torneTec.AttributeManagement
{
	/// <summary>
	/// PersistenceObject class for Property Grid. <br/>
	/// This class is similar to the View class used internally
	/// in the 3D Animation model. Additional attributes for
    /// features only available in the Property Grid are added.
	/// </summary>
    public class PgView : PgAttributeSet, IPGView, INotifyListChanged
    {
        #region Private Members
        /// <summary>
        /// Filled only in the constructor and exposed by reference through RangeCollection; it is
        /// never rebuilt when the underlying collection changes.
        /// </summary>
        private List<RangeItemViewModel> rangeCollectionItems = new List<RangeItemViewModel>();
        #endregion

		#region Constructors and Destructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"> the <see cref="AttributeSet"/> that stores the view attributes </param>
		public PgView(AttributeSet parent) : base(parent)
		{
            // Each of the five pseudo-color range items is wrapped once, in list order, so
            // RangeCollection always holds exactly five view models. This assumes the parent
            // defines "pseudoColorRanges" with at least five items; with fewer, or with no parent,
            // construction throws here.
            CollectionElementAttribute c = this.RangeCollectionAttributeSet;
            CollectionItem firstItem = c.CollectionItemList[0] as CollectionItem;
            CollectionItem secondItem = c.CollectionItemList[1] as CollectionItem;
            CollectionItem thirdItem = c.CollectionItemList[2] as CollectionItem;
            CollectionItem fourthItem = c.CollectionItemList[3] as CollectionItem;
            CollectionItem fifthItem = c.CollectionItemList[4] as CollectionItem;
            // Each view model receives this PgView so that edits to a single range can be reported
            // back through the owning view.
            rangeCollectionItems.Add(new RangeItemViewModel(firstItem, this));
            rangeCollectionItems.Add(new RangeItemViewModel(secondItem, this));
            rangeCollectionItems.Add(new RangeItemViewModel(thirdItem, this));
            rangeCollectionItems.Add(new RangeItemViewModel(fourthItem, this));
            rangeCollectionItems.Add(new RangeItemViewModel(fifthItem, this));

		}
		#endregion

        #region Public Attributes

		/// <summary>
		/// Gets or sets the view name.
		/// </summary>
		/// <value>
		/// The view name.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VIEW_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VIEW_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [torneTec.Visualization.HelpID(260046860)]
        public string Name
		{
            get
            {
                // The getter and setter work directly on the parent attribute set, so this object
                // holds no copy of the value and always reflects the stored "name".
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(this.Parent, "name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(this.Parent, "name", value);
            }
		}

		/// <summary>
		/// Gets or sets the current observer.
		/// </summary>
		/// <value>
		/// The current observer.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VIEW_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VIEW_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [TypeConverter(typeof(PgObserversListConverter))]
        [torneTec.Visualization.HelpID(260046861)]
        public string Observer
		{
            get
            {
                // The value is stored as a plain string; the choices offered in the grid come from
                // PgObserversListConverter.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(this.Parent, "observer");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(this.Parent, "observer", value);
            }
        }

		/// <summary>
		/// Gets or sets the view angle.
		/// </summary>
		/// <value>
		/// The view angle.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VIEW_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_VIEW_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", false)]
		[SpinButtonIncrement(0, 10, 10, 180)]
		[RangeCheck(10, 180)]
		[StringFormat("{0:0.#}")]
		[SortOrder(6)]
        [torneTec.Visualization.HelpID(260046862)]
        public float ViewAngle
		{
            get
            {
                // RangeCheck limits edits in the grid to the range 10 to 180. The setter itself
                // does not clamp, so values set from code are stored unchanged.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "view_angle");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "view_angle", value);
            }
		}

		/// <summary>
		/// Gets or sets the Vertical view angle.
		/// </summary>
		/// <value>
		/// The Vertical view angle.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VVIEW_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VVIEW_ANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", false)]
		[SpinButtonIncrement(0, 10, 10, 180)]
		[RangeCheck(10, 180)]
		[StringFormat("{0:0.#}")]
		[SortOrder(5)]
        [torneTec.Visualization.HelpID(260046865)]
        public float VViewAngle
		{
            get
            {
                // Uses the same 10 to 180 range as ViewAngle, but is stored under its own
                // "vview_angle" key.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "vview_angle");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "vview_angle", value);
            }
		}

		/// <summary>
		/// Gets or sets the front clip plane.
		/// </summary>
		/// <value>
		/// The front clip plane.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VIEW_FRONTCLIP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VIEW_FRONTCLIP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", false)]
		[SpinButtonIncrement(0, 100, 0.0001, 1e+10)]
		[RangeCheck(0.0001, 1e+10)]
		[StringFormat("{0:0.#####}")]
		[SortOrder(3)]
        [torneTec.Visualization.HelpID(260046863)]
        public float FrontClipPlane
		{
            get {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "front_clip_plane");
			}
            set
            {
                // Keeps the front plane at least 0.01 in front of the back plane. For example,
                // with a back plane of 100, a request for 150 is stored as 99.99. This reads
                // BackClipPlane, so the back plane must already hold a sensible value before the
                // front plane is set.
                float newValue = Math.Min(value, this.BackClipPlane - 0.01f);
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "front_clip_plane", newValue);
            }
		}

		/// <summary>
		/// Gets or sets the back clip plane.
		/// </summary>
		/// <value>
		/// The back clip plane.
		/// </value>
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_VIEW_FARCLIP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_VIEW_FARCLIP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", false)]
		[SpinButtonIncrement(0, 100, 0.0001, 1e+10)]
		[RangeCheck(0.0001, 1e+10)]
		[StringFormat("{0:0.#####}")]
		[SortOrder(2)]
        [torneTec.Visualization.HelpID(260046864)]
        public float BackClipPlane
		{
            get {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "back_clip_plane");
			}
            set
            {
                // Mirrors the front-plane rule: with a front plane of 5, a request for 2 is stored
                // as 5.01. Because each setter clamps against the other's current value, setting
                // both out of order can leave the second one clamped.
                float newValue = Math.Max(value, this.FrontClipPlane + 0.01f);
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "back_clip_plane", newValue);
            }
        }

        /// <summary>
        /// Gets or sets the tone mapping.
        /// </summary>
        /// <value>
        /// The tone mapping.
        /// </value>
        [torneTec.Visualization.HelpID("AttributeManager.2dea5671.9ff0.4d21.80db.8770c0077927")]
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
		[LocalizableDisplayName("NAME_TONE_MAPPING", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_TONE_MAPPING", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(4)]
        public bool ToneMapping
		{
            get
            {
                // Stored as a boolean attribute through the Get/SetBooleanValue helpers rather
                // than the generic float accessor.
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "tone_mapping");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(this.Parent, "tone_mapping", value);
            }
		}

		/// <summary>
		/// Gets or sets the tone mapping exposure.
		/// </summary>
		/// <value>
		/// The exposure value.
		/// </value>
        [torneTec.Visualization.HelpID("AttributeManager.d2d0b25d.d858.47e8.a1a5.d1b2f4dc6ec5")]
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_EXPOSURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_EXPOSURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SpinButtonIncrement(0, 10, 0.001d, 100.0d)]
		[RangeCheck(0.001, 100.0)]
        [SortOrder(4)]
        public float Exposure
		{
            get {
                // The grid limits edits to the range 0.001 to 100. The setter does not enforce
                // this range.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "exposure");
			}
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "exposure", value);
            }
		}

        /// <summary>
        /// Gets or sets whether the material preview color is shown.
        /// </summary>
        /// <value>
        /// true to show the material preview color.
        /// </value>
        [torneTec.Visualization.HelpID("AttributeManager.a981fb39.f79f.4ac7.a8cf.43cd55f3c4b8")]
		[LocalizableCategory("CATEGORY_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
		[LocalizableDisplayName("NAME_MATERIAL_PREVIEWCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_MATERIAL_PREVIEWCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(index: -1)]
        [DependencyInvokeBinding("PseudoColorEnabled", false)]
        public bool OutputModeMaterialPreviewColorEnabled
		{
            get {
                // DependencyInvokeBinding ties this flag to PseudoColorEnabled, and
                // PseudoColorEnabled is bound back to this one, so the two settings react to each
                // other in the grid.
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "material_preview_color_enabled");
            }
            set { 
                AttributeAssignmentHelper.SetBooleanValue(this.Parent, "material_preview_color_enabled", value);
			}
		}

        /// <summary>
        /// Gets or sets the view pseudo-color enabled.
        /// </summary>
        /// <value>
        /// true for pseudo-color view. false for normal view.
        /// </value>
        [LocalizableCategory("CATEGORY_PSEUDOCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
        [LocalizableDisplayName("NAME_ENABLE_PSEUDOCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ENABLE_PSEUDOCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.HelpID(260047345)]
        [DependencyMaster("386E1057-F91C-4F4C-AA6E-311B27DEEA24")]
        [SortOrder(index: 1)]
        [DependencyInvokeBinding("OutputModeMaterialPreviewColorEnabled", false)]
        public bool PseudoColorEnabled
        {
            get
            {
                // As the DependencyMaster for key 386E1057, this flag governs the grid state of
                // RangeCollection, which is bound to the same key.
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "pseudoColorEnabled");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(this.Parent, "pseudoColorEnabled", value);
            }
        }

        /// <summary>
        /// Gets or sets the view pseudo-color ranges.
        /// </summary>
        /// <value>
        /// List of member RangeItemViewModel.
        /// </value>
        [LocalizableCategory("CATEGORY_PSEUDOCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
        [LocalizableDisplayName("NAME_PSEUDOCOLOR_RANGES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_PSEUDOCOLOR_RANGES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyBinding("386E1057-F91C-4F4C-AA6E-311B27DEEA24", true)]
        [TypeConverter(typeof(System.ComponentModel.TypeConverter))]
        [Editor(typeof(PseudoColorUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [torneTec.Visualization.HelpID(260047346)]
        [SortOrder(index: 0)]
        public List<RangeItemViewModel> RangeCollection
        {
            get
            {
                // Returns the live list itself, not a copy; callers that change it change what the
                // grid shows.
                return this.rangeCollectionItems;
            }
        }
		#endregion

		#region Birdeye view
		/// <summary>
		/// Enable birdeye navigation orthographic view
		/// </summary>
		/// <value>
		/// true to enable birdeye navigation orthographic view.
		/// </value>
        [torneTec.Visualization.HelpID("AttributeManager.8cd257ee.16f5.4cdf.bbc8.e8a6e4c377bb")]
		[LocalizableCategory("CATEGORY_ORTHO_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
		[LocalizableDisplayName("NAME_ENABLE_BIRDEYE_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_ENABLE_BIRDEYE_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyMaster("A1732C47-512F-4C1E-83A6-17388BAE4CC2")]
		[SortOrder(3)]
        public bool BirdeyeViewEnabled
		{
            get {
                // As the DependencyMaster for key A1732C47, this flag drives the angle and
                // clip-plane properties (bound with false) and the bird's-eye width and height
                // (bound with true).
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "birdeye_view_enabled");
			}
            set {
                AttributeAssignmentHelper.SetBooleanValue(this.Parent, "birdeye_view_enabled", value);
			}
		}

		/// <summary>
		/// Gets or sets the BirdEye view width.
		/// </summary>
		/// <value>
		/// The BirdEye view width.
		/// </value>
        [torneTec.Visualization.HelpID("AttributeManager.7f19600f.5a45.465d.b835.cf26680666e1")]
		[LocalizableCategory("CATEGORY_ORTHO_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
		[LocalizableDisplayName("NAME_BIRDEYE_VIEW_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_BIRDEYE_VIEW_WIDTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", true)]
		[SortOrder(2)]
		[RangeCheck(1.0E-001, 10000.0, true, true)]
		[StringFormat("{0:0.#}")]
        public float BirdEyeViewWidth
		{
            get
            {
                // The grid accepts values from 0.1 to 10000, with both ends inclusive; the setter
                // does not clamp.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "birdeye_view_width");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "birdeye_view_width", value);
            }
        }

		/// <summary>
		/// Gets or sets the BirdEye view height.
		/// </summary>
		/// <value>
		/// The BirdEye view height.
		/// </value>
        [torneTec.Visualization.HelpID("AttributeManager.5a730f3d.f304.4c3a.aaf5.7c6476601faa")]
		[LocalizableCategory("CATEGORY_ORTHO_VIEW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 0)]
		[LocalizableDisplayName("NAME_BIRDEYE_VIEW_HEIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_BIRDEYE_VIEW_HEIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyBinding("A1732C47-512F-4C1E-83A6-17388BAE4CC2", true)]
		[SortOrder(1)]
		[RangeCheck(1.0E-001, 10000.0, true, true)]
		[StringFormat("{0:0.#}")]
        public float BirdEyeViewHeight
		{
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "birdeye_view_height");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "birdeye_view_height", value);
            }
        }

        #region internal functions

        /// @brief Gets pseudo color range collection to bind to the data grid view.
		internal CollectionElementAttribute RangeCollectionAttributeSet
        {
            get {
                // Returns null when there is no parent. The constructor does not check for this
                // and would throw on the element access.
                if (this.Parent == null) {
                    return null;
                }

                return this.Parent.GetAttribute("pseudoColorRanges") as CollectionElementAttribute;
            }
		}

        internal void UpdatePseudoColorRanges()
        {
            // Raises a change on the parent for the whole "pseudoColorRanges" collection, so the
            // grid refreshes after one range is edited.
            this.Parent.OnPropertyChanged("pseudoColorRanges", 0);
		}
        #endregion
        #endregion

        #region Event Handling functions
        /// <summary>
		/// The attribute set_SceneObject changed fired.
		/// This method is called when an attribute in the AttributeSet changes.
		/// There are two types of AttributeSet: View and RenderObject.
		/// A View AttributeSet is related, per sample,  to a single View.
		/// A RenderObject AttributeSet is related to a single RenderObject or (in the case of a Group)
		/// a collection of RenderObjects which have been grouped together.
		/// </summary>
        /// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="eventArgs">
		/// <see cref="torneTec.AttributeManagement.SceneObjectPropertyChangedEventArgs"/> that describes
        /// the property change.
		/// </param>
		protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first; after it, only attributes that map to a grid property
            // raise a property change under the property's own name.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            string attributeName = eventArgs.PropertyName;

            switch (attributeName)
            {
                case "name":
                    this.FirePropertyChanged("Name");
                    break;
                case "observer":
                    this.FirePropertyChanged("Observer");
                    break;
                case "view_angle":
                    this.FirePropertyChanged("ViewAngle");
                    break;
                case "vview_angle":
                    this.FirePropertyChanged("VViewAngle");
                    break;
                case "front_clip_plane":
                    this.FirePropertyChanged("FrontClipPlane");
					break;
				case "back_clip_plane":
					this.FirePropertyChanged("BackClipPlane");
					break;
				// "Track" is raised by name only; PgView shows no property with that name.
				case "track":
                    this.FirePropertyChanged("Track");
					break;
				
				case "birdeye_view_width":
					this.FirePropertyChanged("BirdEyeViewWidth");
					break;
				case "birdeye_view_height":
					this.FirePropertyChanged("BirdEyeViewHeight");
					break;				
            }
        }
        #endregion

        /// <summary>
        /// Required by INotifyListChanged. Nothing in PgView raises this event.
        /// </summary>
        public event EventHandler ListChanged;
    }
}
