using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using System.ComponentModel;
using System.Linq;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The property grid visualization class for pattern pixel properties in camera sensor.
    /// The 4 instances of this class in PgCameraSensorXX make sure, that each pattern pixel
    /// is assigned its correct coordinates in the MDL sensor properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgCameraSensorPatternPixel: PgSubAttributeSet
    {
		/// <summary>
		/// The pixel position is fixed at construction and picks which attribute names every
		/// property below reads and writes.
		/// </summary>
		private PatternPosition m_PatternPosition;

		/// <summary>
		/// The property grid visualization class for pattern pixel properties in camera sensor.
		/// The 4 instances of this class in PgCameraSensorXX make sure, that each pattern pixel
		/// is assigned its correct coordinates in the MDL sensor properties.
		/// </summary>
		public PgCameraSensorPatternPixel(AttributeSet parent, PgAttributeSet attributeSet, PatternPosition patternPos, bool patternOutput)
			: base(parent, attributeSet)
		{
			m_PatternPosition = patternPos;
			// Decide if the pattern is a element of the "pattern-calculator-output" or "pattern-simulator-output" attribute
			IsPatternOutput = patternOutput;
		}

        /// <summary>
        /// Get a coordinate tuple depening on the pattern pixel position.
        /// </summary>
        /// <returns></returns>
        private string PatternPositionAsCoordinateTuple()
        {
            // An unknown position yields an empty tuple, so the names fall back to plain
            // "pattern-pixel-mode" and "pattern_coeffs".
            string coordinates = "";
            switch (m_PatternPosition)
            {
                // Top row is y = 1 and bottom row is y = 0, so TOP_LEFT maps to "(0,1)" and
                // BOTTOM_RIGHT to "(1,0)".
                case PatternPosition.TOP_LEFT: coordinates = "(0,1)"; break;
                case PatternPosition.TOP_RIGHT: coordinates = "(1,1)"; break;
                case PatternPosition.BOTTOM_LEFT: coordinates = "(0,0)"; break;
                case PatternPosition.BOTTOM_RIGHT: coordinates = "(1,0)"; break;
                default: break;
            }
            return coordinates;
        }
		/// <summary>
		/// Bindable property for MDL sensor attribute "pattern-pixel<coord_tuple>-mode"
		/// </summary>
		[LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_COLORMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_CAMERASENSOR_PATTERN_COLORMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(16)]
		[torneTec.Visualization.HelpID(260047223)]
		public CameraSensorPatternpixelMode ColorMode
		{
			get
			{
				// For TOP_RIGHT this reads the attribute "pattern-pixel(1,1)-mode"; the enum is
				// stored as its int value.
				string attributeName = "pattern-pixel" + PatternPositionAsCoordinateTuple() + "-mode";
				return (CameraSensorPatternpixelMode) AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, attributeName);
			}
			set
			{
                string attributeName = "pattern-pixel" + PatternPositionAsCoordinateTuple() + "-mode";
                // The mode is written first, because the check below reads ColorMode back from the
                // attribute rather than using value.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, attributeName, (int)value);

                // If a color mode is left on "custom", it doesn't touch the pattern coefficients. 
                // Wenn one of the RGBY coeffxx from Red to Luminance are chosen, the corresponding coefficients will
                // be set automatically
                if (ColorMode != CameraSensorPatternpixelMode.custom)
                {
                    // All three weights start at zero so a single-channel mode clears the other
                    // two channels.
                    float r = 0.0f;
                    float g = 0.0f;
                    float b = 0.0f;
                    switch (ColorMode)
                    {
                        case CameraSensorPatternpixelMode.red: r = 1.0f; break;
                        case CameraSensorPatternpixelMode.green: g = 1.0f; break;
                        case CameraSensorPatternpixelMode.blue: b = 1.0f; break;
                        // Luminance weights sum to 0.99, not 1, so a white input gives a value
                        // slightly below full scale.
                        case CameraSensorPatternpixelMode.luminance:
                            r = 0.21f;
                            g = 0.71f;
                            b = 0.07f;
                            break;
                        default: break;
                    }
                    // This name is built but the coefficient setters below compute their own.
                    string attributeNamePattern = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                    PatternRedCoeff = r;
                    PatternGreenCoeff = g;
                    PatternBlueCoeff = b;
                    // The coefficient setters do not raise change events themselves, so the grid
                    // only refreshes them through these calls.
                    FirePropertyChanged("PatternRedCoeff");
                    FirePropertyChanged("PatternGreenCoeff");
                    FirePropertyChanged("PatternBlueCoeff");
                }
            }
		}
		/// <summary>
		/// Bindable property - Color mode for the RED channel.
		/// </summary>
		[LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_REDCOEFF", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_CAMERASENSOR_PATTERN_COEFFS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[DependencyInvokeBinding("CustomColorMode", true)]
		[RangeCheck(0, double.MaxValue, true, true)]
		[SortOrder(15)]
		[torneTec.Visualization.HelpID(260047224)]
		public float PatternRedCoeff
		{
			get
			{
                // Index 0 of the "pattern_coeffs(x,y)" array holds red, index 1 green and index 2
                // blue.
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, attributeName, 0);
            }
			set
			{
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, attributeName, 0, value);
            }
		}
		/// <summary>
		/// Bindable property - Color mode for the GREEN channel.
		/// </summary>
		[LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_GREENCOEFF", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_CAMERASENSOR_PATTERN_COEFFS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyInvokeBinding("CustomColorMode", true)]
        [RangeCheck(0, double.MaxValue, true, true)]
        [SortOrder(14)]
		[torneTec.Visualization.HelpID(260047225)]
		public float PatternGreenCoeff
		{
			get
			{
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, attributeName, 1);
            }
			set
			{
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, attributeName, 1, value);
            }
		}
		/// <summary>
		/// Bindable property - Color mode for the BLUE channel.
		/// </summary>
		[LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_BLUECOEFF", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_CAMERASENSOR_PATTERN_COEFFS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyInvokeBinding("CustomColorMode", true)]
        [RangeCheck(0, double.MaxValue, true, true)]
        [SortOrder(13)]
		[torneTec.Visualization.HelpID(260047226)]
		public float PatternBlueCoeff
		{
			get
			{
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, attributeName, 2);
            }
			set
			{
                string attributeName = "pattern_coeffs" + PatternPositionAsCoordinateTuple();
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, attributeName, 2, value);
            }
		}
        /// <summary>
        /// Indicates whether the pattern pixel color mode is set to "custom".
        /// </summary>
        [Browsable(false)]
        public bool CustomColorMode
        {
            get
            {
                // Drives the DependencyInvokeBinding on the coefficient properties, which only
                // applies while the mode is custom.
                return ColorMode == CameraSensorPatternpixelMode.custom;
            }
        }
        /// <summary>
        /// Decide if the pattern is a element of the "pattern-calculator-output" or "pattern-simulator-output" attribute
        /// </summary>
        [Browsable(false)]
        public bool IsPatternOutput;
    }
}
