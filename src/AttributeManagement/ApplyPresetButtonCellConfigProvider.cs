using System;
using System.Linq;

namespace torneTec.AttributeManagement
{
    using torneTec.Visualization.PropertyGrid;
    using torneTec.AttributeManagement.Properties;

    /// <summary>
    /// Defines the caption and behavior of the "apply preset" button.
    /// </summary>
    public class ApplyPresetButtonCellConfigProvider: ButtonCellConfigProvider, IDisposable
    {
        /// <summary>
        /// The attribute set that is represented in the property grid.
        /// </summary>
        internal AttributeSet Parent { get; set; }

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="parent">The attribute set that is represented in the property grid.</param>
        /// <param name="mode">The atmospheric preset that shall be applied when the button is pressed.</param>
        public ApplyPresetButtonCellConfigProvider(AttributeSet parent, AtmosphericMode mode)
        {
            // The provider keeps this reference and reports every press to it, so it must not be
            // null by the time the button is pressed.
            Parent = parent;
            this.PresetMode = mode;

            // Caption only, left aligned; no image is configured for this button.
            this.ButtonAlignment = ButtonAlignmentConstants.Left;
            this.ButtonStyle = ButtonContentStyles.TextOnly;
            
            // Custom has no case here and neither does any other value, so for those modes
            // ButtonText keeps whatever the base class sets.
            switch (mode)
            {
                case AtmosphericMode.Sunny:
                    this.ButtonText = Resources.PROPERTY_APPLY_SUNNY;
                    break;
                case AtmosphericMode.Foggy:
                    this.ButtonText = Resources.PROPERTY_APPLY_FOGGY;
                    break;
                case AtmosphericMode.Hazy:
                    this.ButtonText = Resources.PROPERTY_APPLY_HAZY;
                    break;
                case AtmosphericMode.Night:
                    this.ButtonText = Resources.PROPERTY_APPLY_NIGHT;
                    break;
                case AtmosphericMode.Sunset:
                    this.ButtonText = Resources.PROPERTY_APPLY_SUNSET;
                    break;
            }

            // The handler is attached once per instance and removed again in Dispose.
            this.ButtonPressed += new ButtonPressedEventHandler(applyPreset_ButtonPressed);
        }

        /// <summary>
        /// Fires after the button has been pressed.
        /// </summary>
        /// <param name="triStateSwitched">True if the button is configured as tri-state and has been switched from 'checked' to 'indeterminate'.</param>
        void applyPreset_ButtonPressed(bool triStateSwitched)
        {
            // The preset is not applied here; the parent receives the property name "ApplyPreset"
            // with the mode as value and must act on it. The tri-state flag is ignored.
            this.Parent.OnPropertyChanged("ApplyPreset", this.PresetMode);
        }
        
        /// <summary>
        /// The atmospheric preset that shall be applied when the button is pressed.
        /// </summary>
        internal AtmosphericMode PresetMode { get; set; }

        /// <summary>
        /// Clean up, i.e. remove event handler.
        /// </summary>
        public override void Dispose()
        {
            // Removing a new delegate for the same instance method works because delegate equality
            // compares target and method.
            this.ButtonPressed -= new ButtonPressedEventHandler(applyPreset_ButtonPressed);
            base.Dispose();
        }
    }
}
