/* ----------------------------------------------------------------------- */
/* !! AUTO-GEN CODE !! DO NOT MODIFY !!
/* ----------------------------------------------------------------------- */

using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subattribute set for the node vignette model, classified PgVignette.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgVignette : PgSubAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the PgVignette class.
        /// </summary>
        /// <param name="parent">The parent AttributeSet instance, containing the attributes.</param>
        /// <param name="parentAttributeSet">The parent, top-level PgAttributeSet instance.</param>
        /// <param name="parentAdobe">The parent Camera Adobe instance which holds this.</param>
        public PgVignette(AttributeSet parent, PgAttributeSet parentAttributeSet, PGCameraAdobe parentAdobe)
              : base(parent, parentAttributeSet)
        {
            // Kept so that each vignette coefficient can ask the owning Adobe profile for the
            // active lens information entry.
            this.ParentAdobeProfile = parentAdobe;
        }

        /// <summary>
        /// Read by all three coefficient properties. The lens entry is looked up per access and
        /// never cached here.
        /// </summary>
        private PGCameraAdobe ParentAdobeProfile { get; set; }

        /// <summary>
        /// Gets or sets the attribute "vignette_1".
        /// </summary>
        /// <remarks>
        /// Coefficient 1, used to define the polynomial model of the vignetting effect.
        /// </remarks>
        [LocalizableDisplayName("NAME_V1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_V1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.Vignette_1)]
        public float Vignette1
        {
            // Vignette values belong to the lens entry selected by active_li_index in Parent, not
            // to Parent itself, so the value shown follows the active lens.
            get
            {
                // Read on every access. Changing the active index elsewhere changes what this
                // property returns, without any notification from this class.
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                // Example: with active_li_index = 0, entry 0 is fetched and vignette_1 is read
                // from that entry's attributes.
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // A null entry means no lens is available for the index.
                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "vignette_1");
                }
                // Fallback shown when no lens entry exists. It cannot be told apart from a stored
                // coefficient of 0.
                return 0;
            }
            // Repeats the lookup so the write targets the lens active at assignment time.
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // Without an entry the assignment is silently discarded.
                if (lensInformation != null)
                {
                    // Passes the value through unchanged. The setter itself does not enforce the
                    // -1000 to 1000 range.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "vignette_1", value);
                }

            }
        }

        /// <summary>
        /// Gets or sets the attribute "vignette_2".
        /// </summary>
        /// <remarks>
        /// Coefficient 2, used to define the polynomial model of the vignetting effect.
        /// </remarks>
        [LocalizableDisplayName("NAME_V2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_V2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.Vignette_2)]
        public float Vignette2
        {
            // Same lookup pattern as Vignette1, with the key vignette_2. The keys in getter and
            // setter must match.
            get
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "vignette_2");
                }
                // 0 when the active index has no lens entry.
                return 0;
            }
            // Looks up the lens again rather than reusing a previous read, because the active
            // index may have changed.
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // Writes are dropped when no entry is found.
                if (lensInformation != null)
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "vignette_2", value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the attribute "vignette_3".
        /// </summary>
        /// <remarks>
        /// Coefficient 3, used to define the polynomial model of the vignetting effect.
        /// </remarks>
        [LocalizableDisplayName("NAME_V3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_V3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.Vignette_3)]
        public float Vignette3
        {
            // Third coefficient. It is read per access from the active lens entry under
            // vignette_3.
            get
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "vignette_3");
                }
                // Same 0 fallback as the other coefficients.
                return 0;
            }
            // Targets whichever lens entry is active when the value is assigned.
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // No entry means the value is ignored and the next read returns 0.
                if (lensInformation != null)
                {
                    // Only the active entry's vignette_3 changes; other lens entries keep their
                    // own values.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "vignette_3", value);
                }
            }
        }
    }
}
