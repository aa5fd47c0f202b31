/*
 * Builds the property grid node that shows the atmospheric preset buttons. The constructor creates
 * one ApplyPresetButtonCellConfigProvider for each preset shown, all pointing at the same
 * AttributeSet. Each read-only property hands its provider to the grid, which draws it as a
 * ButtonCell. When a button is pressed, its provider calls the parent's OnPropertyChanged with
 * "ApplyPreset" and its own mode. IsCustomModeEnabled reads the parent's "mode" attribute and is
 * named in every button's DependencyInvokeBinding.
 */
namespace torneTec.AttributeManagement
{
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using torneTec.AttributeManagement.Properties;
    using System.ComponentModel;

    /// <summary>
    /// Attribute node to manage visibility and behavior of the 'apply preset' buttons.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgApplyPresetSubAttributeSet : PgSubAttributeSet
    {
        #region private members

        /// <summary>
        /// Each field holds one provider that is created once in the constructor. The getters
        /// return these same instances, so the grid and the provider's ButtonPressed handler work
        /// on one object for the lifetime of this node.
        /// </summary>
        private ApplyPresetButtonCellConfigProvider applySunny;
        private ApplyPresetButtonCellConfigProvider applyHazy;
        private ApplyPresetButtonCellConfigProvider applyFoggy;
        private ApplyPresetButtonCellConfigProvider applySunset;
        private ApplyPresetButtonCellConfigProvider applyNight;
        private ApplyPresetButtonCellConfigProvider applySnowy;
        private ApplyPresetButtonCellConfigProvider applyRainy;

        #endregion

        #region constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="parent">The attribute set that is represented in the property grid.</param>
        public PgApplyPresetSubAttributeSet(AttributeSet parent) : base(parent, null)
        {
            // All providers receive the same parent, so a press on any of them raises
            // OnPropertyChanged on that one AttributeSet, and only the mode passed here tells them
            // apart. Each mode used here has a caption case in the provider's constructor switch.
            this.applySunny = new ApplyPresetButtonCellConfigProvider(parent, AtmosphericMode.Sunny);
            this.applyHazy = new ApplyPresetButtonCellConfigProvider(parent, AtmosphericMode.Hazy);
            this.applyFoggy = new ApplyPresetButtonCellConfigProvider(parent, AtmosphericMode.Foggy);
            this.applySunset = new ApplyPresetButtonCellConfigProvider(parent, AtmosphericMode.Sunset);
            this.applyNight = new ApplyPresetButtonCellConfigProvider(parent, AtmosphericMode.Night);
        }

        #endregion

        #region properties

        /// <summary>
        /// Indicates whether the custom atmospheric mode is currently active.
        /// </summary>
        [Browsable(false)]
        public bool IsCustomModeEnabled
        {
            get
            {
                // Starts as false, so a missing attribute counts as not custom.
                bool value = false;
                // The as-cast yields null both when there is no "mode" attribute and when the
                // attribute is not an ElementAttribute<int>. Either case falls through and returns
                // false.
                ElementAttribute<int> attribute = this.Parent.GetAttribute("mode") as ElementAttribute<int>;
                if (attribute != null)
                {
                    // The stored integer is cast straight to AtmosphericMode, where Custom = 0. A
                    // stored 0 gives true, while 3 (Foggy) or 5 (Night) gives false. An integer
                    // outside the enum still casts and simply compares unequal.
                    value = (AtmosphericMode.Custom == (AtmosphericMode) attribute.Value);
                }

                return value;
            }
        }

        /// <summary>
        /// The "apply preset sunny" button.
        /// </summary>
        [LocalizableDisplayName("NAME_APPLYPRESET_SUNNY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_APPLYPRESET_SUNNY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(10)]
        [HelpID(260046946)]
        [DependencyInvokeBinding("IsCustomModeEnabled", true)]
        public ApplyPresetButtonCellConfigProvider ApplySunny
        {
            // SortOrder on these buttons runs 10 for Sunny, 9 for Hazy, 8 for Foggy, 6 for Sunset
            // and 5 for Night. The getter returns the constructor's instance and creates nothing.
            get
            {
                return this.applySunny;
            }
        }

        /// <summary>
        /// The "apply preset hazy" button.
        /// </summary>
        [LocalizableDisplayName("NAME_APPLYPRESET_HAZY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_APPLYPRESET_HAZY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(9)]
        [HelpID(260046947)]
        [DependencyInvokeBinding("IsCustomModeEnabled", true)]
        public ApplyPresetButtonCellConfigProvider ApplyHazy
        {
            get
            {
                return this.applyHazy;
            }
        }

        /// <summary>
        /// The "apply preset foggy" button.
        /// </summary>
        [LocalizableDisplayName("NAME_APPLYPRESET_FOGGY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_APPLYPRESET_FOGGY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(8)]
        [HelpID(260046948)]
        [DependencyInvokeBinding("IsCustomModeEnabled", true)]
        public ApplyPresetButtonCellConfigProvider ApplyFoggy
        {
            get
            {
                return this.applyFoggy;
            }
        }

        /// <summary>
        /// The "apply preset sunset" button.
        /// </summary>
        [LocalizableDisplayName("NAME_APPLYPRESET_SUNSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_APPLYPRESET_SUNSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(6)]
        [HelpID(260046949)]
        [DependencyInvokeBinding("IsCustomModeEnabled", true)]
        public ApplyPresetButtonCellConfigProvider ApplySunset
        {
            get
            {
                return this.applySunset;
            }
        }

        /// <summary>
        /// The "apply preset night" button.
        /// </summary>
        [LocalizableDisplayName("NAME_APPLYPRESET_NIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_APPLYPRESET_NIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(5)]
        [HelpID(260046950)]
        [DependencyInvokeBinding("IsCustomModeEnabled", true)]
        public ApplyPresetButtonCellConfigProvider ApplyNight
        {
            get
            {
                return this.applyNight;
            }
        }

        #endregion
    }
}
