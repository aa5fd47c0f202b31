namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Constants class. Contains all needed constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// A higher value places the category earlier in the property grid.
        /// </summary>
        internal const int CategorySortOrderInstrument = 100;
        internal const int CategorySortOrderPosition = 90;
        internal const int CategorySortOrderNumeric = 80;
        internal const int CategorySortOrderRange = 70;
        internal const int CategorySortOrderScale = 60;
        /// <summary>
        /// Picture, Led and Text share the value 11, so their relative order is not decided by this
        /// number.
        /// </summary>
        internal const int CategorySortOrderPicture = 11;
        internal const int CategorySortOrderLed = 11;
        internal const int CategorySortOrderText = 11;

        // The category sort order of the states should be the highest, so the states are the last element in the property grid
        internal const int CategorySortOrderStates = 10;

        /// <summary>
        /// Constant definitions for sections in 'DsAttributeCollection' XML Schema
        /// </summary>
        internal const string CollectionTag = "CollectionAttribute";

        /// <summary>
        /// Constant definitions for attribute ID within the  DsAttributeCollection_Schema_100 XML Schema
        /// </summary>
        internal const string NameAttribute = "name";

        /// <summary>
        /// Constant definitions for 'DsAttribute' namespace prefix in 'DsAttribute' XML Schema
        /// </summary>
        internal const string Prefix = "dsattr";

        /// <summary>
        /// Constant definitions for sections in 'DsAttribute' XML Schema
        /// </summary>
        internal const string ObjectTag = "DsObject";

        /// <summary>
        /// Constant definitions for attribute ID within the  DsAttribute_Schema_100 XML Schema
        /// </summary>
        internal const string IdAttribute = "id";

        /// <summary>
        /// Constant definitions for attribute ID within the  DsAttribute_Schema_100 XML Schema
        /// </summary>
        internal const string ObjectTypeAttribute = "object_type";

        /// <summary>
        /// Constant definitions for sections in 'DsAttribute' XML Schema
        /// </summary>
        internal const string AttributeTag = "Attribute";

        /// <summary>
        /// Constant definitions for sections in 'DsAttribute' XML Schema
        /// </summary>
        internal const string ValueTag = "value";

        /// <summary>
        /// Constant definitions for sections in 'DsAttribute' XML Schema
        /// </summary>
        internal const string TypeTag = "type";

        /// <summary>
        /// Constant definitions for sections in 'DsAttribute' XML Schema
        /// </summary>
        internal const string AttributesTag = "Attributes";

        /// <summary>
        /// Xml Fragment: Attribute Start and End Tags, Value and Type Tags
        /// </summary>       
        internal const string AttributeXmlFragment = "<dsattr:Attribute name=\"{0}\"><dsattr:value>{1}</dsattr:value><dsattr:type>{2}</dsattr:type></dsattr:Attribute>";

        /// <summary>
        /// Xml Fragment: Object Id
        /// </summary>
        internal const string ObjectXmlFragment = "<dsattr:DsObject id=\"{0}\" object_type=\"{1}\" xmlns:dsattr=\"{2}\">{3}</dsattr:DsObject>";

        /// <summary>
        /// Xml Fragment: Object start tag
        /// </summary>
        internal const string ObjectStartFragment = "<dsattr:DsObject id=\"{0}\" object_type=\"{1}\" xmlns:dsattr=\"{2}\">";

        // Valid attributes of the DsObject 
        internal const string DSObject = "DsObject";
        internal const string DSObjectClose = "</dsattr:DsObject>";
        internal const string Id = "id";
        internal const string Name = "name";
        internal const string ObjectType = "object_type";
        internal const string ObjectTypeErrorMessage = "Invalid type for object_type";  // Does not need to be located in resources

        // Xpath
        internal const string NodeObject = "/DsObject";
        /// <summary>
        /// The Teq paths apply when the DsObject is nested under a technique root rather than being
        /// the document root.
        /// </summary>
        internal const string TeqNodeObject = "/technique/DsObject";
        internal const string TeqStateDefinition = "/technique/StateDefinition";
        internal const string TeqLightDefinition = "/technique/LightDefinition";
        internal const string TeqCharDefinition = "/technique/CharacterDefinition";
        /// <summary>
        /// These paths carry no prefix, so they only match elements with no namespace unless a
        /// namespace-aware lookup is used.
        /// </summary>
        internal const string NodeAttribute = "/DsObject/Attributes/Attribute";
        internal const string TeqNodeAttribute = "/technique/DsObject/Attributes/Attribute";
        internal const string AttributePrefix = "dsattr:";

        // Other constants
        internal const string EmptySpace = "\r\n";
        internal const string AttributesStartElement = "<dsattr:Attributes>";
        internal const string AttributesEndElement = "</dsattr:Attributes>";

        // Constants only for newly creation
        internal const string DSSceneConfig = "dsattr:DsSceneConfig";
        internal const string SchemaLocation = "xsi:schemaLocation";
        internal const string XmnlsForXsi = "xmlns:xsi";
        internal const string XmnlsAttribute = "xmlns:dsattr";

        internal const string SchemaLocationValue = "http://torneTec.de/DsAttributeSchema ../DsAttributeSchema.xsd";
        /// <summary>
        /// This must match the URI inside SchemaLocationValue. The location value is that URI
        /// followed by a space and the schema file path.
        /// </summary>
        internal const string NameSpace = "http://torneTec.de/DsAttributeSchema";
        internal const string XmnlsForXsiValue = "http://www.w3.org/2001/XMLSchema-instance";
        internal const string Default = "_Default";
        internal const string ComponentName = "AttributeManager";
        internal static string DefaultAttributesFileName = "default_attributes.xml";
        internal const string I18NAssembly = "AttributeManager";
    }

    /// <summary>
    /// Names of the attributes of static and library objects.
    /// </summary>
    internal static class AttributeConstants
    {
        internal const string Name = "name";
        internal const string StaticObjectFilePath = "file_path";
        internal const string Visible = "visible";
        internal const string Selectable = "selectable";
        internal const string FixedToWorld = "fixed_to_world";
        internal const string Grouped = "is_grouped";
        internal const string Instanced = "is_instanced";
        internal const string RenderMode = "render_mode";
        internal const string Transparency = "transparency";
        internal const string Position = "position";
        internal const string Rotation = "rotation";
        internal const string Scale = "scale";
        internal const string DyeEnabled = "dye_enabled";
        internal const string DyeColor = "dye_color";
        internal const string Keywords = "keywords";
        internal const string CreateAs = "create_as";
        internal const string CastsShadow = "casts_shadow";
        internal const string AllowAutoPlacment = "allow_auto_placement";
        internal const string IgnoreCollision = "ignore_collision";
        internal const string ModNatOrientation = "mod_nat_orientation";
    }

    /// <summary>
    /// Format strings of the grid's number cells.
    /// </summary>
    internal static class FormatStringConstants
    {
        internal const string Floating = "{0:0.###}";
        internal const string SingleDigitFloating = "{0:0.#}";
        internal const string IntegerPercent = "{0:0}";
    }

    /// <summary>
    /// The resource file that the grid texts are read from.
    /// </summary>
    internal static class ResourceReference
    {
        internal const string RESOURCE_BASE_IDENTIFIER = "torneTec.AttributeManagement.Properties.Resources";
        internal const string RESOURCE_MANAGER_ID = "AttributeManager";
    }

    /// <summary>
    /// The resource file of the grid texts and the help ids of the instrument properties.
    /// </summary>
    internal static class properties
    {
        internal const string nameSpace = ResourceReference.RESOURCE_BASE_IDENTIFIER;
        internal const string assembly = ResourceReference.RESOURCE_MANAGER_ID;

        internal enum PropertyID : uint
        {
            AUTO_POSITIONING_ENABLED = 260047400,
            COLOR_BACKGROUND,
            COLOR_BOOL_BACKGROUND,
            COLOR_INSTRUMENT,
            DESC_INSTRUMENT_NUMERIC,
            INSTRUMENT_POSITION_MODE,
            INSTRUMENT_XOFFSET,
            INSTRUMENT_YOFFSET,
            STATE_INCLUDEMAX,
            STATE_INCLUDEMIN,
            STATE_MAXRANGE,
            STATE_MINRANGE
        }
    }
}
