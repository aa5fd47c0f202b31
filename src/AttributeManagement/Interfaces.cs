/*
 * Declares the contracts of the attribute layer, most of them marked ComVisible. An
 * IAttributeManager keeps IAttributeSets per object id, loads and saves scene XML and COLLADA
 * files, and hands out an IStateManager and an ICharacterDefinition. Each set holds named
 * IElementAttributes, added as name, value text and type name, plus collection attributes made of
 * ICollectionItems that carry attributes of their own. IState holds IStateActions, which hold
 * IStateParams. The child-element and IPG interfaces are property-grid views whose display text,
 * order, limits and help links come from the attributes on each property.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;


namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Items are reached by position in RemoveItemByIndex but by an object key in GetItem, so the
    /// accepted key types are left to the implementation.
    /// </summary>
    [ComVisible(true)]
    public interface ICollectionAttribute
    {
        int Count { get; }

        ICollectionItem[] CollectionItems { get; }

        ICollectionItem CreateItem();

        void AddItem(ICollectionItem itemToAdd);

        /// <summary>
        /// Both removals report through their bool result whether the removal happened.
        /// </summary>
        bool RemoveItemByIndex(int itemIndex);

        bool RemoveItem(ICollectionItem itemToRemove);

        ICollectionItem GetItem(object index);
    }
 
    /// <summary>
    /// A value is exchanged both as object, through Value and SetValue, and as text, through
    /// GetValueAsString and SetValueAsString, whose bool result tells whether the text was
    /// accepted; TypeAsString exposes the attribute's type as text.
    /// </summary>
    [ComVisible(true)]
    public interface IElementAttribute
    {
        string Name { get; set; }

        object Value { get; set; }

        void SetValue(object value);

        string TypeAsString { get; }

        string GetAsXmlFragment();

        string GetValueAsString();

        bool SetValueAsString(string attributeValue);
    }

    /// <summary>
    /// Each property carries a display name and description looked up by key in the
    /// torneTec.AttributeManagement.Properties.Resources class for the AttributeManager module, a
    /// sort position and a help id; numeric properties also carry RangeCheck limits and
    /// SpinButtonIncrement values.
    /// </summary>
    public interface IChildElement
    {
        /// <summary>
        /// Name has sort position 50, well apart from the 11 to 19 used by the transform
        /// properties, so it never mixes into their block.
        /// </summary>
        [LocalizableDisplayName("NAME_CHILD_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILD_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [torneTec.Visualization.HelpIDAttribute(260046911)]
        string Name { get; set; }

        /// <summary>
        /// Positions use -50 and 50 for RangeCheck and for all four SpinButtonIncrement arguments;
        /// sort positions run 19, 18 and 17 for X, Y and Z.
        /// </summary>
        [LocalizableDisplayName("NAME_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(19)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50, -50, 50)]
        [HelpIDAttribute(260046912)]
        float XPosition { get; set; }

        [LocalizableDisplayName("NAME_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(18)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50, -50, 50)]
        [HelpIDAttribute(260046913)]
        float YPosition { get; set; } 
        
        [LocalizableDisplayName("NAME_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(17)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50, -50, 50)]
        [HelpIDAttribute(260046914)]
        float ZPosition { get; set; }

        /// <summary>
        /// Rotations use -360 and 360 in every range argument, with sort positions 16, 15 and 14.
        /// </summary>
        [LocalizableDisplayName("NAME_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(16)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046915)]
        float XRotation { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(15)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046916)]
        float YRotation { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(14)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046917)]
        float ZRotation { get; set; }

        /// <summary>
        /// Scales differ from position and rotation: RangeCheck allows -1000 to 1000 while the
        /// first SpinButtonIncrement pair is only 0 and 100, and the Unit attribute labels the
        /// value in percent, so 100 is shown as 100 [%]; sort positions are 13, 12 and 11.
        /// </summary>
        [LocalizableDisplayName("NAME_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(13)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046918)]
        float XScale { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(12)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046919)]
        float YScale { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(11)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046920)]
        float ZScale { get; set; }
    }

    /// <summary>
    /// Repeats every IChildElement property with the same resource keys, sort positions, limits and
    /// help ids, and adds SimulationDataStream; it does not inherit from IChildElement, so a change
    /// to the metadata of one interface is not seen by the other.
    /// </summary>
    public interface IMovableChildElement
    {
        [LocalizableDisplayName("NAME_CHILD_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHILD_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [HelpIDAttribute(260046911)]
        string Name { get; set; }

        [LocalizableDisplayName("NAME_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(19)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50, -50, 50)]
        [HelpIDAttribute(260046912)]
        float XPosition { get; set; }

        [LocalizableDisplayName("NAME_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(18)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50,-50, 50)]
        [HelpIDAttribute(260046913)]
        float YPosition { get; set; }

        [LocalizableDisplayName("NAME_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_GROUPED_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(17)]
        [RangeCheck(-50, 50)]
        [SpinButtonIncrement(-50, 50, -50, 50)]
        [HelpIDAttribute(260046914)]
        float ZPosition { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(16)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046915)]
        float XRotation { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(15)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046916)]
        float YRotation { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(14)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(-360, 360, -360, 360)]
        [HelpIDAttribute(260046917)]
        float ZRotation { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(13)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046918)]
        float XScale { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(12)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046919)]
        float YScale { get; set; }

        [LocalizableDisplayName("NAME_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(11)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [HelpIDAttribute(260046920)]
        float ZScale { get; set; }

        /// <summary>
        /// The grid converts this string through SimulationDataStreamListConverter; sort position
        /// 20 places it next to the position block at 19.
        /// </summary>
        [LocalizableDisplayName("NAME_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_MOVABLE_SIMULATIONDATASTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [TypeConverter(typeof(SimulationDataStreamListConverter))]
        [SortOrder(20)]
        [HelpIDAttribute(260046910)]
        string SimulationDataStream { get; set; }
    }

    /// <summary>
    /// Childs of the instrument cluster (needle, warning lights, etc.)
    /// </summary>
    public interface IChildInstrumentAttributes
    {
        /// <summary>
        /// Read-only here, so whether a child is primary is decided by the implementing class, not
        /// through this interface.
        /// </summary>
        bool IsPrimaryChild { get; }
    }

    /// <summary>
    /// A set is named by Identifier and typed by ElementType; attributes are found by name and
    /// added as three strings, name, value text and type name, the same form
    /// ICollectionItem.AddAttribute takes.
    /// </summary>
    [ComVisible(true)]
    public interface IAttributeSet
    {
        IAttributeSet Copy();

        int Count { get; }

        string Identifier { get; }

        SceneElementType ElementType { get; set; }

        IElementAttribute[] GetAttributes();

        IElementAttribute GetAttribute(string attributeName);

        void AddAttribute(string attributeName, string attributeValue, string attributeType);

        string GetAsXmlFragment();

        void RemoveAttribute(string attributeName);

        /// <summary>
        /// AddCollectionAttribute takes no arguments and returns the new ICollectionAttribute, so
        /// items are added through the returned object.
        /// </summary>
        ICollectionAttribute AddCollectionAttribute();
    }

    /// <summary>
    /// The fixed Guid gives this interface a stable COM identity; COM clients built against it
    /// depend on that value staying the same.
    /// </summary>
    [Guid("B304C999-4DBB-4DDF-A024-5B522AADB5EF")]
    [ComVisible(true)]
    public interface IAttributeManager
    {
        /// <summary>
        /// MarshalAs with SafeArray of VT_BSTR lets COM callers pass the object ids as a SAFEARRAY
        /// of BSTR strings, which the runtime marshals to a string array.
        /// </summary>
        void UpdatePropertyGrid([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]  string[] objectIds);

        /// <summary>
        /// Despite its Get prefix, GetAttributeSetCollection is a read-only property, not a method.
        /// </summary>
        IAttributeSet[] GetAttributeSetCollection { get; }

        /// <summary>
        /// Loading and saving report success through their bool results, while
        /// ParseAttributeSetsFromFile hands the sets back as an array.
        /// </summary>
        bool LoadSceneConfiguration(string xmlFilePath);

        IAttributeSet[] ParseAttributeSetsFromFile(string xmlFilePath);

        /// <summary>
        /// Values are read and written per object id and attribute name as plain object, leaving
        /// any conversion to the implementation.
        /// </summary>
        object GetAttributeValue(string objectId, string attributeName);

        IAttributeSet GetAttributeSetFromFragment(string xml);

        /// <summary>
        /// Both parse methods return void, so the parsed result stays inside the manager.
        /// </summary>
        void ParseStateDefinitionFromFragment(string xml);

        void ParseCharacterDefinitionFromFragment(string xml);

        IAttributeSet GetAttributeSet(string objectId);

        void RemoveAttributeSet(string objectId);

        void ClearAttributeSetCollection();

        void SetAttributeValue(string objectId, string attributeName, object attributeValue);

        void SetAttributeSet(string objectId, IAttributeSet attributes);

        bool SaveSceneConfiguration(string filePath);

        IAttributeSet ReadAttributesFromCOLLADAFile(string filePath);

        void SaveAttributesToCOLLADAFile(string filePath, IAttributeSet attributes);

        /// <summary>
        /// CreateAttributeSet and GetDefaultAttributeSetAsXmlFragment take the element type as int
        /// while GetDefaultAttributeSet takes SceneElementType, so callers of the int versions pass
        /// the enum's numeric value.
        /// </summary>
        IAttributeSet CreateAttributeSet(int elementType);

        string GetDefaultAttributeSetAsXmlFragment(int objectType);

        IAttributeSet GetDefaultAttributeSet(SceneElementType objectType);

        IStateManager GetStateManager();

        ICharacterDefinition GetCharacterDefinition();

        /// <summary>
        /// Returns void, so the passed set is changed in place.
        /// </summary>
        void UpdateMissingDefaultAttributes(IAttributeSet attributeSet);

        string IGetAddedAttributesFilePath();
    }

    /// <summary>
    /// Sub-objects and light objects are kept in two lists with the same calls: add, set and get by
    /// int index, and a count; Definition and LightDefinition hold the XML nodes, and the two Has
    /// flags are read-only.
    /// </summary>
    [Guid("6A23404F-B8CE-408B-87F8-7FD1A0B58610")]
    [ComVisible(true)]
    public interface IStateManager
    {
        System.Xml.XmlNode Definition { get; set; }

        System.Xml.XmlNode LightDefinition { get; set; }

        ISubObject[] SubObjects { get; }

        ILightObject[] LightObjects { get; }

        void AddSubObject(ISubObject subObject);

        void SetSubObject(int i, ISubObject subObject);

        ISubObject GetSubObject(int i);

        int GetSubObjectCount();

        void AddLightObject(ILightObject subObject);

        void SetLightObject(int i, ILightObject subObject);

        ILightObject GetLightObject(int i);

        int GetLightObjectCount();

        bool HasStateDefinition { get; }

        bool HasLightDefinition { get; }

        void Clear();

        void ParseXmlFragment(string xmlFragment);
    }

    /// <summary>
    /// Parse has two overloads; the one taking an XmlNamespaceManager allows prefixed names to be
    /// resolved against the node.
    /// </summary>
    [Guid("A23361BA-8407-455D-8F0C-012D235BE3B6")]
    [ComVisible(true)]
    public interface ICharacterDefinition
    {
        string CharacterType { get; set; }

        string CharacterAppearance { get; set; }

        string CharacterHead { get; set; }

        bool HasCharacterDefinition { get; }

        void ParseXmlFragment(string xmlFragment);

        void Parse(XmlNode charDefinition);

        void Parse(XmlNode charDefinition, XmlNamespaceManager nsmgr);
    }


    /// <summary>
    /// InterfaceIsIUnknown exposes this event interface to COM as IUnknown-based, so clients call
    /// it through the vtable rather than IDispatch.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICollectionAttributeCOMEvents
    {
        void CollectionChanged(object sender, System.EventArgs e);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyChangedCOMEvents
    {
        void PropertyChangedFired(object sender, PropertyChangedComEventArgs e);
    }

    /// <summary>
    /// Each argument interface carries the object id of the change with its data, and every member
    /// is settable.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICollectionChangedEventArguments
    {
        string ObjectID { get; set; }
        int Exponent { get; set; }
        float Factor { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyChangedEventArguments
    {
        string ObjectID { get; set; }
        string PropertyName { get; set; }
        object PropertyValue { get; set; }
    }

    /// <summary>
    /// An item exposes its attributes as a count, as an array and as an IAttributeSet through
    /// Attributes, which is also settable; AddAttribute takes the same name, value and type strings
    /// as IAttributeSet.
    /// </summary>
    [ComVisible(true)]
    public interface ICollectionItem
    {
        int AttributesCount { get; }
        IElementAttribute[] AttributeCollection { get; }
        IAttributeSet Attributes { get; set; }
        IElementAttribute GetAttribute(string attributeName);
        void AddAttribute(string attributeName, string attributeValue, string attributeType);
    }

    [ComVisible(true)]
    public interface ILightObject
    {
        string Name { get; set; }
        void Parse(System.Xml.XmlNode lightObjDefinition);
        IAttributeSet GetAttributeSet();
    }

    /// <summary>
    /// HasEndValue is a settable flag separate from EndValue, so this contract does not tie one to
    /// the other.
    /// </summary>
    [ComVisible(true)]
    public interface IState
    {
        string Name { get; set; }

        string ValueType { get; set; }

        object Value { get; set; }

        object EndValue { get; set; }

        bool HasEndValue { get; set; }

        /// <summary>
        /// Actions are read as an array, appended with AddAction, or replaced and read by index;
        /// IStateAction and IStateEvaluator repeat this pattern for their IStateParam lists.
        /// </summary>
        IStateAction[] Actions { get; }

        void AddAction(IStateAction action);

        void SetAction(int i, IStateAction action);

        IStateAction GetAction(int i);

        void Parse(System.Xml.XmlNode stateDefinition);
    }

    [ComVisible(true)]
    public interface IStateAction
    {
        string Type { get; set; }

        string Target { get; set; }

        string From { get; set; }

        IStateParam[] Params { get; }

        void AddParam(IStateParam param);

        void SetParam(int i, IStateParam param);

        IStateParam GetParam(int i);

        void Parse(System.Xml.XmlNode actionDefinition);
    }

    /// <summary>
    /// Has the same shape as IStateAction, with StateSource in place of Target.
    /// </summary>
    [ComVisible(true)]
    public interface IStateEvaluator
    {
        string Type { get; set; }

        string StateSource { get; set; }

        string From { get; set; }

        IStateParam[] Params { get; }

        void AddParam(IStateParam param);

        void SetParam(int i, IStateParam param);

        IStateParam GetParam(int i);

        void Parse(System.Xml.XmlNode evalDefinition);
    }


    [ComVisible(true)]
    public interface IStateParam
    {
        string Name { get; set; }

        string ValueType { get; set; }

        object Value { get; set; }
    }

    /// <summary>
    /// Mode is settable while every sub-object is get-only, so headlight, sunlight, fog, rain, snow
    /// and shadow are changed through the returned objects.
    /// </summary>
    public interface IPGAtmospherics
    {
        AtmosphericMode Mode { get; set; }
        IPGHeadlight Headlight { get; }
        IPGSunlight Sunlight { get; }
        IPGFog Fog { get; }
        /// <summary>
        /// Rain and Snow share IPGPrecipitation, so both expose the same color, speed, intensity,
        /// particle size and angle settings.
        /// </summary>
        IPGPrecipitation Rain { get; }
        IPGPrecipitation Snow { get; }
        IPGShadow Shadow { get; }
    }

    public interface IPGHeadlight
    {
        float Intensity { get; set; }
    }

    public interface IPGSunlight
    {
        bool Enabled { get; set; }
        float Intensity { get; set; }
        System.Drawing.Color Color { get; set; }
        float ElevationAngle { get; set; }
        float AzimuthAngle { get; set; }
    }

    public interface IPGFog
    {
        bool Enabled { get; set; }
        System.Drawing.Color Color { get; set; }
        float Range { get; set; }
        DensityMode Density { get; set; }
    }

    public interface IPGPrecipitation
    {
        bool Enabled { get; set; }
        System.Drawing.Color Color { get; set; }
        float Speed { get; set; }
        float Intensity { get; set; }
        float ParticleSize { get; set; }
        float HeadingAngle { get; set; }
        float FallingAngle { get; set; }
    }

    public interface IPGShadow
    {
        bool Enabled { get; set; }
        float Transparency { get; set; }
        System.Drawing.Color Color { get; set; }
    }

    public interface IPGAttributeSet
    {
        string Name { get; set; }
    }

    public interface IPGObserver
    {
        string Name { get; set; }

        string AttachedTo { get; set; }

        ObserverBehavior Behavior { get; set; }

        float XOffset { get; set; }

        float YOffset { get; set; }

        float ZOffset { get; set; }

        float XRotation { get; set; }

        float YRotation { get; set; }

        float ZRotation { get; set; }
    }

    /// <summary>
    /// Unlike IPGObserver, the Name here is get-only, and placement is given as position and
    /// orientation instead of offsets and rotations.
    /// </summary>
    public interface IPGFreeObserver
    {
        string Name { get; }

        float XPosition { get; set; }

        float YPosition { get; set; }

        float ZPosition { get; set; }

        float XOrientation { get; set; }

        float YOrientation { get; set; }

        float ZOrientation { get; set; }
    }

    /// <summary>
    /// Declared without an access modifier, this interface is internal to the assembly, unlike the
    /// public interfaces around it.
    /// </summary>
    interface IPGTrack
    {
        string Name { get; set; }

        bool PlayLoop { get; set; }

        float TimeOffset { get; set; }

        TrackDataSource DataSource { get; set; }

        bool AutoUpdate { get; set; }

        string MdfFile { get; set; }
    }

    public interface IPGView
    {
        string Name { get; set; }

        float ViewAngle { get; set; }

        float VViewAngle { get; set; }

        float FrontClipPlane { get; set; }

        float BackClipPlane { get; set; }

        string Observer { get; set; }
    }

    /// <summary>
    /// Also internal; the members get the implicit values 0, 1 and 2, so Unknown is the enum's
    /// default value.
    /// </summary>
    enum DsECustomSensorType
    {
        Unknown,
        Lidar,
        Radar,
    };
}
