/*
 * An enumeration of atmospheric preset modes; each member carries a resource key and a resource
 * base name for its localized description.
 */
namespace torneTec.AttributeManagement
{
    using torneTec.Common.PropertyGrid;

    /// <summary>
    /// The numbering starts at Sunny = 1 and each later member adds one, so Snowy is 7 and a
    /// default PresetMode holds 0, which matches no member.
    /// </summary>
    public enum PresetMode
    {
        /// <summary>
        /// The description comes from the key, not the member name, so renaming a member leaves its
        /// shown text unchanged.
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SUNNY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Sunny = 1,

        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_HAZY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Hazy,

        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_FOGGY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Foggy,
        
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SUNSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Sunset,

        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_NIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Night,

        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_RAINY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Rainy,

        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SNOWY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Snowy
    }
}
