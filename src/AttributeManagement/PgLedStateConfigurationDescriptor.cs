using System;
using System.Drawing.Design;
using torneTec.Visualization.PropertyGrid;
using torneTec.Common.Types.Renderer;

namespace torneTec.AttributeManagement
{
    public class PgLedStateConfigurationDescriptor : ConfigurationDescriptor, IDisposable
    {
        /// <summary>
        /// One grid row per LED state; the swatch is painted from the state's LedColor.
        /// </summary>
        public PgLedStateConfigurationDescriptor(PgDefaultLedState stateAttributes)
            : base(stateAttributes)
        {
        }

        /// <summary>
        /// Checks if drawing the value in the PropertyGrid element is supported
        /// </summary>
        /// <returns><c>true</c> to indicate that drawing LEDs is supported</returns>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Renders the LED state's representation
        /// </summary>
        /// <param name="e"><c>PaintValueEventArgs</c> object holding data to use in painting</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            PgDefaultLedState ledState = Instance as PgDefaultLedState;
            if (ledState == null)
            {
                return;
            }
            // The grid's swatch area shows the LED in the state's colour.
            LedRenderer.Draw(e.Graphics, e.Bounds, ledState.LedColor);

        }

        #region IDisposable Members

        /// <summary>
        /// Implement cleanup
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
                
        /// <summary>
        /// Returns a blank string
        /// </summary>
        /// <returns>A blank string</returns>        
        public override string ToString()
        {
            // This returns blanks so the grid cell shows only the painted LED, while Text supplies
            // the label.
            return "   ";
        }

        /// <summary>
        /// Gets the <c>ToString</c> result of the contained instance
        /// </summary>
        public override string Text
        {
            get
            {
                // The label comes from the state itself, for example a PgLedState gives "[0 - 10]
                // name".
                return (Instance).ToString();
            }
        }
    }
}
