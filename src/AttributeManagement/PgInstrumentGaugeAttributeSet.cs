using System.Windows.Forms;

using torneTec.Visualization.PropertyGrid;
using System.Drawing.Design;
using torneTec.Common.Types.Renderer;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents all Gauge-specific properties
    /// </summary>
    public class PgInstrumentGaugeAttributeSet : PgScaleUsingInstrumentAttributeSet
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">Parent AttributeSet</param>
        public PgInstrumentGaugeAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // Sub-attributes are created here, once the base constructor has finished, so
            // everything this class sets up is in place first.
            CallCreateSubAttributes();
        }

        /// <summary>
        /// Calls the contained <c>CreateSubAttributes()</c> function
        /// </summary>
        protected override void CallCreateSubAttributes()
        {           
            // Forwards to CreateSubAttributes, which builds the numeric sub-attribute set among
            // others.
            CreateSubAttributes();
        }

        /// <summary>
        /// Returns false, since aligned text doesn't make sense for gauges        
        /// </summary>
        protected internal override bool HasAlignment
        {
            // Gauges return false because they have no aligned value field.
            get
            {
                return false;
            }
        }
         

    }
}
