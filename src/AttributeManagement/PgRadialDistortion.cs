/* ----------------------------------------------------------------------- */
/* !! AUTO-GEN CODE !! DO NOT MODIFY !!
/* ----------------------------------------------------------------------- */

using torneTec.Visualization.PropertyGrid;
using System.Collections.Generic;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subattribute set for the node CameraPolynomialList (adobe), classified PgRadialDistortion.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PgRadialDistortion : PgSubAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the PgRadialDistortion class.
        /// </summary>
        /// <param name="parent">The parent AttributeSet instance, containing the attributes.</param>
        /// <param name="parentAttributeSet">The parent, top-level PgAttributeSet instance.</param>
        /// <param name="parentAdobe">The parent Camera Adobe instance which holds this.</param>
        public PgRadialDistortion(AttributeSet parent, PgAttributeSet parentAttributeSet, PGCameraAdobe parentAdobe)
              : base(parent, parentAttributeSet)
        {
            // Held for parity with the other lens subsets; the coefficient list below does not
            // read through it.
            this.ParentAdobeProfile = parentAdobe;
        }
        private PGCameraAdobe ParentAdobeProfile { get; set; }

        /// <summary>
        /// Created once per instance and exposed without a setter, so the collection editor edits
        /// this list in place.
        /// </summary>
        List<PgPolynomialCoefficient> coefficientList = new List<PgPolynomialCoefficient>();

        /// <summary>
        /// Gets the radial distortion coefficients.
        /// </summary>
        /// <remarks>
        /// Corrects fisheye distortion.
        /// </remarks>
        [LocalizableDisplayName("NAME_CAMERA_POLYNOMIAL_LIST", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CAMERA_POLYNOM_LIST_ADOBE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(torneTec.Visualization.PropertyGrid.Dialogs.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ConfigurationCollectionDescriptor(typeof(PgPolynomialCollectionDescriptor))]
        [torneTec.Visualization.HelpID((int)HelpIDSensorModel.AdobeCamera.RadialDistortion)]
        public List<PgPolynomialCoefficient> CoefficientList
        {
            get
            {
                // The same list instance is returned every time; callers that add or remove items
                // change what the grid shows.
                return coefficientList;
            }
        }
    }
}
