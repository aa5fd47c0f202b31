/*
 * Declares the enumerations the attribute manager uses for object classification, instrument type
 * and form, track data source, observer behavior, density mode, atmospheric presets, render modes
 * and scene element types. Most members carry a LocalizableEnumDescription that names a resource
 * key in torneTec.AttributeManagement.Properties.Resources, so the displayed text for a value
 * comes from that resource table and not from the member name. DefaultObjectType,
 * DefaultObjectTypeExtended and ElementType are marked ComVisible, so COM callers can see their
 * numeric values. Several of these enums rely on implicit numbering, so inserting or reordering a
 * member shifts the value of every member after it. Other code casts stored integers straight to
 * these types, as the "mode" check in PgApplyPresetSubAttributeSet does.
 */
using System;
using System.Runtime.InteropServices;

namespace torneTec.AttributeManagement
{
    using torneTec.Common.PropertyGrid;

    #region DefaultObjectType

    /// <summary>
    /// Definition of the default classification of static vs. movable objects in this view types. 
    /// </summary>
    [ComVisible(true)]
    public enum DefaultObjectType
    {
        /// <summary>
        /// All static objects are displayed.
        /// </summary>
        [LocalizableEnumDescription("NAME_DEFAULTOBJECTTYPE_STATIC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Static = 0,

        /// <summary>
        /// All movable objects are displayed.
        /// </summary>
        [LocalizableEnumDescription("NAME_DEFAULTOBJECTTYPE_MOVABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Movable = 1,
    }

    #endregion
    #region DefaultObjectTypeExtended

    /// <summary>
    /// Definition of the default classification of static vs. movable objects in this view types. 
    /// </summary>
    [ComVisible(true)]
    public enum DefaultObjectTypeExtended 
    {
        /// <summary>
        /// All static objects are displayed.
        /// </summary>
        [LocalizableEnumDescription("NAME_DEFAULTOBJECTTYPEEXTENDED_STATIC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Static = 0,

        /// <summary>
        /// All movable objects are displayed.
        /// </summary>
        [LocalizableEnumDescription("NAME_DEFAULTOBJECTTYPEEXTENDED_MOVABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Movable = 1,

        /// <summary>
        /// NotDefined
        /// </summary>
        [LocalizableEnumDescription("NAME_DEFAULTOBJECTTYPEEXTENDED_NOTDEFINED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        NotDefined = 50,
    }

    #endregion

    #region InstrumentType

    /// <summary>
    /// Instrument Type
    /// </summary>
    public enum InstrumentType
    {
        /// <summary>
        /// Numeric
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_NUMERIC", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Numeric = 0,

        /// <summary>
        /// Gauge
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_GAUGE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Gauge = 1,

        /// <summary>
        /// Bar
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_BAR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Bar = 2,

        /// <summary>
        /// Led
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_LED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Led = 3,
        /// <summary>
        /// Unlike the members around it, this one has no summary and no LocalizableEnumDescription,
        /// so no resource key is attached to it. Every member of InstrumentType has an explicit
        /// value, so a stored 4 maps to this member whatever the declaration order.
        /// </summary>
        LedMultiState = 4,

        /// <summary>
        /// Picture
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_PICTURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Picture = 5,

        /// <summary>
        /// Text
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTTYPE_TEXT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Text = 6,
    }
    #endregion
    #region InstrumentForm

    /// <summary>
    /// Instrument form
    /// </summary> 
    public enum InstrumentForm
    {
        /// <summary>
        /// Rectangle
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTFORM_RECTANGLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Rectangle = 0,
        
        /// <summary>
        /// Round
        /// </summary>
        [LocalizableEnumDescription("NAME_INSTRUMENTFORM_ROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Round = 1,
    }
    #endregion

    #region TrackDataSource 
    /// <summary>
    /// Tack data source
    /// </summary>
    public enum TrackDataSource
    {
        /// <summary>
        /// From MDF file
        /// </summary>
        [LocalizableEnumDescription("NAME_MDFFILE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        MdfFile = 0,
        /// <summary>
        /// From simulation environment
        /// </summary>
        [LocalizableEnumDescription("NAME_SIMULATIONBUFFER_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        SimulationBuffer = 1,
    }
    #endregion

    #region ObserverBehavior
    /// <summary>
    /// Observer behavors
    /// </summary>
    public enum ObserverBehavior
    {
        /// <summary>
        /// Free
        /// </summary>
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FREE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Free = 0,
        
        /// <summary>
        /// FixedInertial
        /// </summary>
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FIXEDINERTIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FixedInertial = 1,
        
        /// <summary>
        /// FixedToObject 
        /// </summary>  
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FIXEDTOOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FixedToObject = 2,

        /// <summary>
        /// FollowDriver
        /// </summary>  
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWDRIVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowDriver = 3,

        /// <summary>
        /// FollowDriverSmooth
        /// </summary>  
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWDRIVERSMOOTH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowDriverSmooth = 4,

        /// <summary>
        /// FollowRotation
        /// </summary>  
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowRotation = 5,

        /// <summary>
        /// FollowTranslation  
        /// </summary>
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWTRANSLATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowTranslation = 6,

        /// <summary>
        /// FollowXTranslation 
        /// </summary>
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWXTRANSLATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowXTranslation = 7,

        /// <summary>
        /// FollowYTranslation 
        /// </summary>
        [LocalizableEnumDescription("NAME_OBSERVERBEHAVIOR_FOLLOWYTRANSLATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        FollowYTranslation = 8,
    }
    #endregion
    #region DensityMode

    /// <summary>
    /// Density mode
    /// </summary>
    public enum DensityMode
    {
        /// <summary>
        /// Exponential
        /// </summary>
        [LocalizableEnumDescription("NAME_DENSITYMODE_EXPONENTIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Exponential = 0,

        /// <summary>
        /// ExponentialSquared
        /// </summary>
        [LocalizableEnumDescription("NAME_DENSITYMODE_EXPONENTIALSQUARED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        ExponentialSquared = 1,
    }
    #endregion

    #region AtmosphericMode
    
    /// <summary>
    /// Definition of atmospheric presets.
    /// </summary>
    public enum AtmosphericMode
    {
        /// <summary>
        /// Custom
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_CUSTOM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Custom = 0,
        /// <summary>
        /// Sunny
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SUNNY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Sunny,

        /// <summary>
        /// Hazy
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_HAZY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Hazy,

        /// <summary>
        /// Foggy
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_FOGGY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Foggy,

        /// <summary>
        /// Sunset
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SUNSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Sunset,

        /// <summary>
        /// Night
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_NIGHT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Night,
        /// <summary>
        /// Rainy follows Night = 5 and so takes the implicit value 6, with Snowy at 7. The switch
        /// in the ApplyPresetButtonCellConfigProvider constructor has cases only for Sunny, Foggy,
        /// Hazy, Night and Sunset. A provider built with Rainy, Snowy or Custom therefore gets no
        /// ButtonText from that switch.
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_RAINY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Rainy,
        /// <summary>
        /// Snowy is the last member, with the implicit value 7. A member appended after it would
        /// get 8 and leave the earlier values alone. A member inserted before it would move Snowy
        /// and possibly Rainy.
        /// </summary>
        [LocalizableEnumDescription("NAME_ATMOSPHERICMODE_SNOWY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Snowy,
    }

    #endregion

    #region RenderMode

    /// <summary>
    /// Rendering modes.
    /// </summary>
    public enum RenderMode
    {
        /// <summary>
        /// Gouraud
        /// </summary>
        [LocalizableEnumDescription("NAME_RENDERMODE_GOURAUD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Gouraud,

        /// <summary>
        /// Textured
        /// </summary>
        [LocalizableEnumDescription("NAME_RENDERMODE_TEXTURED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Textured,

        /// <summary>
        /// Flat
        /// </summary>
        [LocalizableEnumDescription("NAME_RENDERMODE_FLAT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Flat,

        /// <summary>
        /// Wireframe
        /// </summary>
        [LocalizableEnumDescription("NAME_RENDERMODE_WIREFRAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Wireframe,

        /// <summary>
        /// Transparent
        /// </summary>
        [LocalizableEnumDescription("NAME_RENDERMODE_TRANSPARENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Transparent,
        /// <summary>
        /// RenderMode has no explicit values, so Gouraud = 0, Textured = 1, Flat = 2, Wireframe =
        /// 3, Transparent = 4 and this member = 5. It is the only RenderMode member without a
        /// summary or a LocalizableEnumDescription.
        /// </summary>
        TransparentCastingShadow,
    }

    #endregion

    /// <summary>
    /// Types of scene elements. 
    /// </summary>
    [ComVisible(true)]
    public enum ElementType : int
    {
        /// <summary>
        /// ElementType has an int base and is ComVisible, so COM clients see these members as plain
        /// integers. The values start at Atmospherics = 0 and count up by one in declaration order.
        /// None of its members carry a summary or a LocalizableEnumDescription, unlike the other
        /// enums in this file.
        /// </summary>
        Atmospherics,
        WindowLayout,
        RenderSettings,
        /// <summary>
        /// View = 3, after Atmospherics = 0, WindowLayout = 1 and RenderSettings = 2. Moving any of
        /// these lines changes what a stored integer means.
        /// </summary>
        View,
        Instrument,
        /// <summary>
        /// Observer = 5 and FreeObserver = 9 are separate members, so code that switches on
        /// ElementType has to treat them as two distinct cases.
        /// </summary>
        Observer,
        /// <summary>
        /// Static = 6 here, whereas DefaultObjectType.Static and DefaultObjectTypeExtended.Static
        /// are both 0. A numeric cast between ElementType and either of those enums therefore does
        /// not map Static to Static.
        /// </summary>
        Static,
        /// <summary>
        /// Movable = 7 here, against 1 in DefaultObjectType and DefaultObjectTypeExtended, so the
        /// same caution applies to converting between them by value.
        /// </summary>
        Movable,
        Track,
        /// <summary>
        /// Track = 8 and FreeObserver = 9 close the list. A member appended after FreeObserver gets
        /// 10 and leaves every existing value unchanged.
        /// </summary>
        FreeObserver
    }

}
