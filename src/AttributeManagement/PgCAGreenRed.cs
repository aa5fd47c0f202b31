/* ----------------------------------------------------------------------- */
/* !! AUTO-GEN CODE !! DO NOT MODIFY !!
/* ----------------------------------------------------------------------- */

using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subattribute set for the node CAGreenRed, classified PgCAGreenRed.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgCAGreenRed : PgSubAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the PgCAGreenRed class.
        /// </summary>
        /// <param name="parent">The parent AttributeSet instance, containing the attributes.</param>
        /// <param name="parentAttributeSet">The parent, top-level PgAttributeSet instance.</param>
        /// <param name="parentAdobe">The parent Camera Adobe instance which holds this.</param>
        public PgCAGreenRed(AttributeSet parent, PgAttributeSet parentAttributeSet, PGCameraAdobe parentAdobe)
              : base(parent, parentAttributeSet)
        {
            // Kept so that each coefficient accessor can ask the owning Adobe profile for its lens
            // information entry. The base constructor receives only the two attribute sets.
            this.ParentAdobeProfile = parentAdobe;
        }

        /// <summary>
        /// Set once in the constructor and read by all four coefficient properties to resolve the
        /// active lens entry; nothing caches the entry between calls.
        /// </summary>
        private PGCameraAdobe ParentAdobeProfile { get; set; }

        /// <summary>
        /// Gets or sets the attribute "chrom_green_red_k0".
        /// </summary>
        /// <remarks>
        /// Coefficient k0 for the equation that describes the chromatic aberration in the green-red plane.
        /// </remarks>
        [LocalizableDisplayName("NAME_CGR0", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CGR0", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.ChromaGreenRed0)]
        public float ChromaGreenRed0
        {
            // Resolves the lens entry again on every read. The active index comes from Parent
            // rather than from this object, so changing active_li_index elsewhere makes this
            // property show the newly active lens's coefficient without any refresh here.
            get
            {
                // Example: if Parent holds active_li_index = 2, the lookup below asks the profile
                // for lens information entry 2, and k0 is read from that entry's own attribute
                // set.
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // A null entry means there is no coefficient to show for the active index.
                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k0");
                }
                // Falls back to 0 so the grid still shows a number. A displayed 0 can therefore
                // mean either a stored zero or no lens entry for the active index.
                return 0;
            }
            // Uses the same lookup as the getter, so a write lands on whichever lens is active at
            // the moment of assignment.
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // When the lookup yields null, the assigned value is dropped without any message,
                // and the next read returns 0.
                if (lensInformation != null)
                {
                    // The value is written unchanged into the lens entry's attributes, not into
                    // Parent. The setter does no range check of its own.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k0", value);
                }

            }
        }

        /// <summary>
        /// Gets or sets the attribute "chrom_green_red_k1".
        /// </summary>
        /// <remarks>
        /// Coefficient k1 for the equation that describes the chromatic aberration in the green-red plane.
        /// </remarks>
        [LocalizableDisplayName("NAME_CGR1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CGR1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.ChromaGreenRed1)]
        public float ChromaGreenRed1
        {
            // Same pattern as ChromaGreenRed0, differing only in the key chrom_green_red_k1. The
            // getter and setter must use identical keys, or reads and writes would target
            // different attributes.
            get
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k1");
                }
                // 0 when no lens entry exists for the active index.
                return 0;
            }
            // Looks up the active lens again instead of reusing the getter's result, because the
            // index may have changed between a read and a write.
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                // A write without a lens entry is ignored.
                if (lensInformation != null)
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k1", value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the attribute "chrom_green_red_k2".
        /// </summary>
        /// <remarks>
        /// Coefficient k2 for the equation that describes the chromatic aberration in the green-red plane.
        /// </remarks>
        [LocalizableDisplayName("NAME_CGR2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CGR2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.ChromaGreenRed2)]
        public float ChromaGreenRed2
        {
            // The active index and lens entry are fetched on each access. Two consecutive reads
            // can therefore return k2 from different lenses if active_li_index changes in between.
            get
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k2");
                }
                // Same 0 fallback as the other coefficients when the lookup finds nothing.
                return 0;
            }
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    // Stored under chrom_green_red_k2 in the active lens entry only. Other lens
                    // entries keep their own k2.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k2", value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the attribute "chrom_green_red_k3".
        /// </summary>
        /// <remarks>
        /// Coefficient k3 for the equation that describes the chromatic aberration in the green-red plane.
        /// </remarks>
        [LocalizableDisplayName("NAME_CGR3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CGR3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.ChromaGreenRed3)]
        public float ChromaGreenRed3
        {
            // Last coefficient of this set. It mirrors the other three with the key
            // chrom_green_red_k3.
            get
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k3");
                }
                // 0 when the active index has no lens entry.
                return 0;
            }
            set
            {
                int activeLensIndex = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "active_li_index");
                CollectionItem lensInformation = ParentAdobeProfile.GetLensInformation(activeLensIndex);

                if (lensInformation != null)
                {
                    // Written only to the entry that is active at assignment time.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "chrom_green_red_k3", value);
                }
            }
        }
    }
}
