using System;
using System.ComponentModel;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The class extends the <see cref="PgRoundedInstrumentPositioning"/> class
    /// by adding the height parameter. Most of the instruments can be configured
    /// using this class.
    /// It's usage is restricted to Rectangular instruments.
    /// </summary>
    /// <implements>torneTec.AttributeManagement.RectangularInstrumentPositioning</implements>
    public class PgRectangularInstrumentInstrumentPositioning : PgRoundedInstrumentPositioning
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgRectangularInstrumentInstrumentPositioning"></see> class.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        public PgRectangularInstrumentInstrumentPositioning(AttributeSet parent, PgAttributeSet parentAttributeSet) : base(parent, parentAttributeSet)
        {
        }
        #region Properties

        /// <summary>
        /// Gets/Sets the height of the instrument.
        /// </summary>        
        [LocalizableDisplayName("NAME_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_HEIGTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(21)]
        [Browsable(true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046903)]
        public float Height
        {
            get
            {
                // Element 1 of "size" is the height; outside pixel mode the stored value is a
                // fraction, shown multiplied by 100.
                float height = AttributeAssignmentHelper.GetArrayAttributeElement<float>(AttribSet, "size", 1);             
                if (IsPixelMode)
                {
                    return height;
                }
                // For example a stored value of 0.25 is shown as 25.
                return height * 100;
            }
            set
            {
                if (!IsPixelMode)
                {
                    // Dividing by 100 reverses the getter's scaling, so entering 25 stores 0.25.
                    value /= 100;
                }
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(AttribSet, "size", 1, value);
            }
        }
        #endregion

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Each value is printed with two decimals, for example "[x:10.00 y:5.00 w:40.00
            // h:25.00]".
            return string.Format("[x:{0:0.00} y:{1:0.00} w:{2:0.00} h:{3:0.00}]", XOffset, YOffset, Width, Height);
        }
    }
}
