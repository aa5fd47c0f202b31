using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using torneTec.AttributeManagement.Messages;
using torneTec.Messages;
using Path = System.IO.Path;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The manager for attribute sets.
    /// </summary>
    /// <seealso
    ///     cref="torneTec.AttributeManagement.IAttributeManager" />
    public class AttributeManager : IAttributeManager
    {
        #region Member

        /// <summary>
        /// Keys are object ids and values are AttributeSet instances. OrderedDictionary keeps
        /// insertion order, so GetAttributeSetCollection and SaveSceneConfiguration return and
        /// write the sets in the order they were added. A replaced id keeps its original position.
        /// </summary>
        private OrderedDictionary sceneObjectList = new OrderedDictionary();
        private StateManager stateManager = new StateManager();
        private CharacterDefinition charDefinition = new CharacterDefinition();

        #endregion

        #region Methods

        /// <summary>
        /// Gets the path to the default attributes file.
        /// </summary>
        /// <value>The default attributes file path.</value>
        private static string DefaultAttributesFilePath
        {
            // This is rebuilt on every access through a new ServiceProvider. Any failure here,
            // including a missing accessor service, yields an empty string, so callers'
            // File.Exists checks fail rather than throw.
            get
            {
                var attributesPath = string.Empty;
                try
                {
                    var serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();
                    var environmentAccessor =
                        serviceProvider.GetService(typeof (torneTec.Common.Configuration.IEnvironmentAccessor2).GUID) as
                            torneTec.Common.Configuration.IEnvironmentAccessor2;
                    attributesPath = environmentAccessor.ExecutablePath + Path.DirectorySeparatorChar + Constants.DefaultAttributesFileName;
                }
                catch (Exception)
                {
                    // ignored
                }
                return attributesPath;
            }
        }

        #endregion

        #region IAttributeSetManager

        /// <summary>
        /// Gets the attribute set collection.
        /// </summary>
        /// <value>The get attribute set collection.</value>
        public IAttributeSet[] GetAttributeSetCollection
        {
            get
            {
                try
                {
                    // The array is sized from the current count and filled in insertion order. Any
                    // exception returns null instead of an array, so callers must handle null as
                    // well as an empty array.
                    var retVal = new IAttributeSet[sceneObjectList.Count];
                    sceneObjectList.Values.CopyTo(retVal, 0);
                    return retVal;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Update missing default attributes in a given attribute set.
        /// </summary>
        /// <param name="iattributeSet">Instance of an attribute set.</param>
        public void UpdateMissingDefaultAttributes(IAttributeSet iattributeSet)
        {
            // Only concrete AttributeSet instances are completed. Null or other IAttributeSet
            // implementations are left unchanged without any message.
            var currentAttributes = iattributeSet as AttributeSet;
            if (currentAttributes == null)
            {
                return;
            }
            // The defaults are chosen by ElementType, so the type must be set before this call. If
            // the defaults cannot be read, the null result makes AddMissingAttributes do nothing.
            var defaults = GetDefaultAttributeSet(currentAttributes.ElementType) as AttributeSet;
            AddMissingAttributes(defaults, currentAttributes);
        }

        #endregion

        #region Config Methods

        /// <summary>
        /// Loads the scene configuration from the given xml file.
        /// </summary>
        /// <param name="xmlFilePath">The file path.</param>
        /// <returns>
        ///   <c>true</c> if the parsing succeeded; otherwise <c>false</c>
        /// </returns>
        public bool LoadSceneConfiguration(string xmlFilePath)
        {
            // The collection is cleared before parsing, so a failed load leaves the manager empty
            // rather than holding the previous scene (or a derived manager's wrappers of it).
            ClearAttributeSetCollection();
            var attributeSets = ParseAttributeSetCollection(xmlFilePath);
            if (attributeSets == null || attributeSets.Count == 0)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_LOAD_SCENECONFIG());
                return false;
            }

            //debug output
            var addedAttributesFilePath = GetAddedAttributesFilePath();
            // Creating the file truncates the added-attributes log. AddMissingAttributes only
            // appends to it, so after this call the log lists only the additions from this load.
            // It must happen before the loop below.
            using (File.Create(addedAttributesFilePath))
            {
            }

            foreach (KeyValuePair<string, IAttributeSet> attributeSetPair in attributeSets)
            {
                var currentAttributes = attributeSetPair.Value as AttributeSet;
                UpdateMissingDefaultAttributes(currentAttributes);
                // SetAttributeSet overwrites the set's id with the dictionary key and replaces any
                // existing entry with the same id.
                SetAttributeSet(attributeSetPair.Key, currentAttributes);
            }

            attributeSets.Clear();
            return true;
        }

        /// <summary>
        /// Parses an array of AttributeSets from a configuration file.
        /// </summary>
        /// <param name="xmlFilePath">Path to the configuration file.</param>
        /// <returns>Parsed AttributeSets as array.</returns>
        public IAttributeSet[] ParseAttributeSetsFromFile(string xmlFilePath)
        {
            // Unlike LoadSceneConfiguration, this completes the parsed sets but never stores them
            // in the scene list and never resets the added-attributes log.
            Dictionary<string, IAttributeSet> attributeSets = ParseAttributeSetCollection(xmlFilePath);
            if (attributeSets == null || attributeSets.Count == 0)
            {
                return null;
            }

            // ToArray takes a snapshot, so the dictionary is not enumerated while its values are
            // being modified.
            foreach (var currentAttributes in attributeSets.Values.ToArray())
            {
                UpdateMissingDefaultAttributes(currentAttributes);
            }

            return attributeSets.Values.ToArray();
        }

        #endregion

        #region Attribute Methods

        /// <summary>
        /// Gets an attribute set from the attribute set list.
        /// </summary>
        /// <param name="objectId">The identifier.</param>
        /// <returns>The found attribute set.</returns>
        public IAttributeSet GetAttributeSet(string objectId)
        {
            try
            {
                IAttributeSet retVal = null;
                if (sceneObjectList.Contains(objectId))
                {
                    retVal = sceneObjectList[objectId] as IAttributeSet;
                }
                return retVal;
            }
            catch (NullReferenceException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates an AttributeSet from an xml fragment.
        /// </summary>
        /// <param name="xml">The xml fragment</param>
        /// <returns>The created AttributeSet</returns>
        public IAttributeSet GetAttributeSetFromFragment(string xml)
        {
            var curAttributeSet = new AttributeSet();
            XmlDocument doc = null;
            var loadSucessful = false;
            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    doc = new XmlDocument();

                    // replace the new lines and "dsattr:" strings because the auto formatting of the external 
                    // editing component automatically adds new lines and the namespace specifier to the xml
                    var cleanedXml = xml.Replace("dsattr:", string.Empty).Replace("\r\n", string.Empty);
                    // The cleaned text is turned into UTF-16 bytes so XmlTextReader can read it
                    // from a stream.
                    Byte[] bXml = Encoding.Unicode.GetBytes(cleanedXml);
                    var stream = new MemoryStream(bXml);
                    stream.Write(bXml, 0, bXml.Length);
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Flush();
                    // The reader must start at the first byte, or Load sees an empty or truncated
                    // document.
                    stream.Position = 0;
                    var xmlReader = new XmlTextReader(stream);
                    // With no resolver, external DTDs and entities referenced by the fragment are
                    // not fetched.
                    xmlReader.XmlResolver = null;
                    doc.Load(xmlReader);

                    // check if the "id" attribute is present and not empty
                    var dsObject = doc.SelectSingleNode("/DsObject");
                    if (dsObject == null)
                    {
                        dsObject = doc.SelectSingleNode("/technique/DsObject");
                    }
                    // If the id attribute is absent, GetNamedItem returns null and reading Value
                    // throws NullReferenceException. That ends parsing before any attribute is
                    // added, so the method returns null.
                    if ((dsObject != null) && (!string.IsNullOrEmpty(dsObject.Attributes.GetNamedItem("id").Value)))
                    {
                        curAttributeSet.SetID(dsObject.Attributes.GetNamedItem("id").Value);
                    }
                    else
                    {
                        MessageManagerAdapter.Instance.Submit(new IDS_WARNING_XMLFRAGMENT_ID_MISSING());
                    }

                    // parse the normal scalar values first
                    var attributes = doc.SelectNodes("/DsObject/Attributes/Attribute");
                    // The wrapped path is tried only when the bare path finds no attributes.
                    if ((attributes == null) || (attributes.Count == 0))
                    {
                        attributes = doc.SelectNodes("/technique/DsObject/Attributes/Attribute");
                    }
                    // Each Attribute needs a name attribute plus value and type children. A
                    // missing one throws and stops parsing, but attributes already added are kept
                    // and the partial set is still returned.
                    for (var i = 0; i < attributes.Count; i++)
                    {
                        curAttributeSet.AddAttribute(attributes[i].Attributes["name"].Value,
                            attributes[i].SelectSingleNode("value").InnerText,
                            attributes[i].SelectSingleNode("type").InnerText);
                    }

                    // check whether the object type is a valid object type; it is written as an
                    // attribute of DsObject
                    int objectType = Convert.ToInt32(dsObject.Attributes.GetNamedItem("object_type").Value);
                    if (Enum.IsDefined(typeof (SceneElementType), objectType))
                    {
                        curAttributeSet.ElementType = (SceneElementType) objectType;
                    }
                    else
                    {
                        MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_OBJECTTYPE());
                    }

                    // parse scene wide state definition file
                    var stateDefinition = doc.SelectSingleNode("/technique/StateDefinition");
                    var lightDefinition = doc.SelectSingleNode("/technique/LightDefinition");
                    // parse character definition
                    var charDefinition = doc.SelectSingleNode("/technique/CharacterDefinition");
                    // The current state definition is cleared only when the fragment brings a new
                    // state or light definition, so otherwise the previous one survives.
                    if (stateDefinition != null || lightDefinition != null)
                    {
                        stateManager.Clear();
                        stateManager.ParseFromXmlNode(stateDefinition, lightDefinition);
                    }

                    // The local variable shadows the field, so the field is reached through
                    // "this". Parse is called even when the node is null.
                    this.charDefinition.Parse(charDefinition);

                    loadSucessful = true;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (XmlException)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_ESCAPE_CHARACTER());
            }
            catch (Exception)
            {
            }

            if (!loadSucessful)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_LOADING_XML_FRAGMENT());
            }

            // A partially parsed set is still returned after a reported loading error. Null is
            // returned only when no attribute was added.
            return (curAttributeSet.Count > 0) ? curAttributeSet : null;
        }

        /// <summary>
        /// Parses the state definition from a given fragment and creates a new state manager trees for all attribute sets.
        /// </summary>
        /// <param name="xml">Xml fragemnt as string.</param>
        public void ParseStateDefinitionFromFragment(string xml)
        {
            // The cleanup and parsing below match GetAttributeSetFromFragment, but only the state
            // and light definitions are taken from the fragment.
            XmlDocument doc = null;

            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    doc = new XmlDocument();

                    // replace the new lines and "dsattr:" strings because the auto formatting of the external 
                    // editing component automatically adds new lines and the namespace specifier to the xml
                    var cleanedXml = xml.Replace("dsattr:", string.Empty).Replace("\r\n", string.Empty);
                    Byte[] bXml = Encoding.Unicode.GetBytes(cleanedXml);
                    var stream = new MemoryStream(bXml);
                    stream.Write(bXml, 0, bXml.Length);
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Flush();
                    stream.Position = 0;
                    var xmlReader = new XmlTextReader(stream);
                    xmlReader.XmlResolver = null;
                    doc.Load(xmlReader);

                    // parse scene wide state definition file
                    var stateDefinition = doc.SelectSingleNode("/technique/StateDefinition");
                    var lightDefinition = doc.SelectSingleNode("/technique/LightDefinition");
                    if (stateDefinition != null || lightDefinition != null)
                    {
                        stateManager.Clear();
                        stateManager.ParseFromXmlNode(stateDefinition, lightDefinition);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (XmlException)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_ESCAPE_CHARACTER());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parses the character definition from a given fragment.
        /// </summary>
        /// <param name="xml">Xml fragemnt as string.</param>
        public void ParseCharacterDefinitionFromFragment(string xml)
        {
            XmlDocument doc = null;

            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    doc = new XmlDocument();

                    // replace the new lines and "dsattr:" strings because the auto formatting of the external 
                    // editing component automatically adds new lines and the namespace specifier to the xml
                    var cleanedXml = xml.Replace("dsattr:", string.Empty).Replace("\r\n", string.Empty);
                    Byte[] bXml = Encoding.Unicode.GetBytes(cleanedXml);
                    var stream = new MemoryStream(bXml);
                    stream.Write(bXml, 0, bXml.Length);
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Flush();
                    stream.Position = 0;
                    var xmlReader = new XmlTextReader(stream);
                    xmlReader.XmlResolver = null;
                    // The document is loaded only to check that the text is well-formed XML. A
                    // malformed fragment raises XmlException here and reports the escape-character
                    // error before the character definition sees it.
                    doc.Load(xmlReader);

                    // The cleaned text is passed to the character definition, not the loaded
                    // document.
                    charDefinition.ParseXmlFragment(cleanedXml);
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (XmlException)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_ESCAPE_CHARACTER());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets the attribute value of a object by using the identifier and the attribute name.
        /// </summary>
        /// <param name="objectId">The identifier.</param>
        /// <param name="attributeName">The attribute name.</param>
        /// <returns>The attribute value of an attribute.</returns>
        public object GetAttributeValue(string objectId, string attributeName)
        {
            IAttributeSet attributeSet = null;
            IElementAttribute attribute = null;
            object retVal = null;
            try
            {
                if (!string.IsNullOrEmpty(objectId))
                {
                    attributeSet = GetAttributeSet(objectId);
                }
                // Both a found set and a non-empty name are required. A missing attribute yields
                // null.
                if (attributeSet != null && !string.IsNullOrEmpty(attributeName))
                {
                    attribute = attributeSet.GetAttribute(attributeName);
                    retVal = attribute?.Value;
                }
            }
            catch (NullReferenceException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// Adds the missing default attributes to the assigned attribute set of an object.
        /// </summary>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="xml">The xml fragment.</param>
        public void CompareAttributesWithDefaults(string objectId, string xml)
        {
            try
            {
                AttributeSet attributesFromFragment = null;
                AttributeSet attributesFromConfig = null;
                if (!string.IsNullOrEmpty(objectId))
                {
                    // The stored set is completed in place, so the change is visible through
                    // GetAttributeSet without another SetAttributeSet call.
                    attributesFromConfig = GetAttributeSet(objectId) as AttributeSet;
                }
                if (!string.IsNullOrEmpty(xml))
                {
                    attributesFromFragment = GetAttributeSetFromFragment(xml) as AttributeSet;
                }

                // If either set is null or the stored set is empty, nothing is added.
                AddMissingAttributes(attributesFromFragment, attributesFromConfig);
                // Parsing the fragment may have replaced the state definition, and it is cleared
                // here even when the fragment held none.
                stateManager.Clear();
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds missing attributes in the given AttributeSet from the xml AttributeSet (not the scene configuration AttributeSet).
        /// </summary>
        /// <param name="attributesFromXMLFragment">AttributeSet from the xml configuration.</param>
        /// <param name="attributesFromSceneConfig">AttributeSet from the scene configuration.</param>
        public static void AddMissingAttributes(AttributeSet attributesFromXMLFragment, AttributeSet attributesFromSceneConfig)
        {
            // Only names missing from the scene set are added, and existing values are never
            // overwritten. Attributes with an empty type string are skipped and not logged.
            // Nothing happens unless the scene set is non-empty and the fragment set is not null.
            var addedAttributes = new List<string>();
            var attributesFromXml = attributesFromXMLFragment?.GetAttributes();

            if (attributesFromSceneConfig != null && attributesFromSceneConfig.Count > 0 && attributesFromXml != null)
            {
                for (var i = 0; i < attributesFromXml.Count(); i++)
                {
                    if (attributesFromSceneConfig.GetAttribute(attributesFromXml[i].Name) == null)
                    {
                        if (!string.IsNullOrEmpty(attributesFromXml[i].TypeAsString))
                        {
                            attributesFromSceneConfig.AddAttribute(attributesFromXml[i].Name,
                                attributesFromXml[i].GetValueAsString(), attributesFromXml[i].TypeAsString);
                            addedAttributes.Add(attributesFromXml[i].Name);
                        }
                    }

                    // if the attribute is a collection attribute, call AddMissingAttributes for it with the new/old attribut set
                    if (attributesFromXml[i] is CollectionElementAttribute attributeCollectionAttribute)
                    {
                        var sceneConfigCollectionAttribute =
                            attributesFromSceneConfig.GetAttribute(attributesFromXml[i].Name) as CollectionElementAttribute;
                        var collectionItemList = attributeCollectionAttribute.CollectionItemList;
                        if (sceneConfigCollectionAttribute != null)
                        {
                            var sceneConfigCollectionItemList = sceneConfigCollectionAttribute.CollectionItemList;
                            if (collectionItemList.Count > 0)
                            {
                                var attributeCollectionItem = collectionItemList.ElementAt(0) as CollectionItem;
                                if (sceneConfigCollectionItemList.Count > 0)
                                {
                                    var sceneConfigCollectionItem = sceneConfigCollectionItemList.ElementAt(0) as CollectionItem;
                                    var collectionAttributeSet = attributeCollectionItem.Attributes;
                                    var sceneConfigAttributesSet = sceneConfigCollectionItem.Attributes;
                                    AddMissingAttributes(collectionAttributeSet, sceneConfigAttributesSet);
                                }
                            }
                        }
                        else
                        {
                            // A collection the scene set lacks is added as the fragment's
                            // attribute object itself.
                            attributesFromSceneConfig.AddAttribute(attributeCollectionAttribute);
                        }
                    }
                }
            }

            // Each call that added something appends one block to the log: a line
            // "id=<identifier>" followed by one added name per line. Recursive calls for
            // collection items write their own blocks.
            if (addedAttributes.Count > 0)
            {
                var addedAttributesFilePath = GetAddedAttributesFilePath();
                using (var writer = File.AppendText(addedAttributesFilePath))
                {
                    writer.WriteLine("id=" + attributesFromSceneConfig.Identifier);
                    foreach (var attributeFromXMLFragment in addedAttributes)
                    {
                        writer.WriteLine(attributeFromXMLFragment);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the attribute set for the given object identifier.
        /// </summary>
        /// <param name="objectId">The identifier.</param>
        /// <param name="attributes">The attribute set.</param>
        public virtual void SetAttributeSet(string objectId, IAttributeSet attributes)
        {
            try
            {
                AttributeSet attributeSet = attributes as AttributeSet;
                if (!string.IsNullOrEmpty(objectId) && attributeSet != null)
                {
                    // The set's own id is forced to match the key, so the id inside the set and
                    // the dictionary key never differ.
                    attributeSet.SetID(objectId);
                    if (sceneObjectList.Count > 0 && sceneObjectList.Contains(objectId))
                    {
                        // Assigning through the indexer keeps the entry's original position in the
                        // ordered list.
                        sceneObjectList[objectId] = attributeSet;
                    }
                    else
                    {
                        sceneObjectList.Add(objectId, attributeSet);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the attribute value for a given object identifier and attribute name.
        /// </summary>
        /// <param name="objectId">The identifier.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="attributeValue">The attribute value.</param>
        public void SetAttributeValue(string objectId, string attributeName, object attributeValue)
        {
            try
            {
                IAttributeSet attributeSet = null;
                if (!string.IsNullOrEmpty(objectId))
                {
                    attributeSet = GetAttributeSet(objectId);
                }
                IElementAttribute attribute = attributeSet?.GetAttribute(attributeName);
                // A null value is ignored, so this method cannot clear an attribute.
                if (attribute != null && attributeValue != null)
                {
                    attribute.SetValue(attributeValue);
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region file methods

        /// <summary>
        /// Saves the scene configuration.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        ///   <c>true</c> if the file saving succeeded; otherwise <c>false</c>
        /// </returns>
        public bool SaveSceneConfiguration(string filePath)
        {
            var saved = false;
            // Saving needs an existing target directory and at least one set. For a bare file
            // name, GetDirectoryName returns an empty string, so Directory.Exists fails and an
            // error is reported.
            if (Directory.Exists(Path.GetDirectoryName(filePath)) && sceneObjectList.Count > 0)
            {
                var settings = new XmlWriterSettings();
                // OmitDuplicates keeps the dsattr and xsi namespace declarations from being
                // repeated on the elements each set writes.
                settings.NamespaceHandling = NamespaceHandling.OmitDuplicates;
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.ConformanceLevel = ConformanceLevel.Document;
                XmlWriter xmlWriter = XmlWriter.Create(filePath, settings);
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("dsattr", "DsSceneConfig",
                    "http://torneTec.de/DsAttributeSchema");
                xmlWriter.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                    "http://torneTec.de/DsAttributeSchema ../DsAttributeSchema.xsd");
                // The version attribute is written in no namespace and comes from ProductVersion.
                xmlWriter.WriteAttributeString("version", "", ProductVersion);

                foreach (object attributeSetItem in sceneObjectList.Values)
                {
                    // Entries that are not AttributeSet instances are skipped silently.
                    if (attributeSetItem is AttributeSet attributeSet)
                    {
                        attributeSet.WriteTo(ref xmlWriter);
                    }
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();
                xmlWriter.Close();

                saved = true;
            }

            if (!saved)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_SAVING_SCENECONFIG());
            }
            return saved;
        }

        /// <summary>
        /// Creates an empty attribute set for the given element type.
        /// </summary>
        /// <param name="elementType">The element type as integer.</param>
        /// <returns>The created attribute set or null, if the element type is not defined.</returns>
        public IAttributeSet CreateAttributeSet(int elementType)
        {
            if (!Enum.IsDefined(typeof (SceneElementType), elementType))
            {
                return null;
            }

            var attributeSet = new AttributeSet();
            attributeSet.ElementType = (SceneElementType) elementType;
            return attributeSet;
        }

        #endregion

        #region Collada methods

        /// <summary>
        /// Gets the attribute set from a given Collada file path.
        /// </summary>
        /// <param name="filePath">Path to the Collada file.</param>
        /// <returns>Filled attribute set or null, if something fails.</returns>
        public IAttributeSet ReadAttributesFromCOLLADAFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                XPathNavigator objectNavigator;
                try
                {
                    var doc = new XmlDocument();
                    doc.Load(filePath);
                    var nav = doc.CreateNavigator();
                    var namespaceManager = new XmlNamespaceManager(nav.NameTable);
                    namespaceManager.AddNamespace("col", "http://www.collada.org/2005/11/COLLADASchema");
                    namespaceManager.AddNamespace("dsattr", "http://torneTec.de/DsAttributeSchema");
                    namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

                    // The match is case-sensitive on type 'DsAttribute' and profile 'DsAttr', the
                    // names SaveAttributesToCOLLADAFile writes. Without a DsObject at this path, the
                    // file is reported as invalid and no definitions are read.
                    objectNavigator = nav.SelectSingleNode("//col:COLLADA/col:scene/col:extra[@type='DsAttribute']/col:technique[@profile='DsAttr']/dsattr:DsObject", namespaceManager);
                    if (objectNavigator == null)
                    {
                        MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_COLLADA_FILE(filePath));
                        return null;
                    }

                    // The definitions are looked up in the COLLADA namespace, while DsObject is
                    // looked up in the dsattr namespace.
                    var stateDefinition = doc.SelectSingleNode("//col:COLLADA/col:scene/col:extra[@type='DsAttribute']/col:technique[@profile='DsAttr']/col:StateDefinition", namespaceManager);
                    var lightDefinition = doc.SelectSingleNode("//col:COLLADA/col:scene/col:extra[@type='DsAttribute']/col:technique[@profile='DsAttr']/col:LightDefinition", namespaceManager);
                    var charDefinition = doc.SelectSingleNode("//col:COLLADA/col:scene/col:extra[@type='DsAttribute']/col:technique[@profile='DsAttr']/col:CharacterDefinition", namespaceManager);
                    // Reading a file always replaces the current state and light definition, even
                    // when the file holds neither.
                    stateManager.Clear();
                    stateManager.ParseFromXmlNode(stateDefinition, lightDefinition, namespaceManager);
                    this.charDefinition.Parse(charDefinition, namespaceManager);

                    return AttributeSet.ReadFrom(objectNavigator, namespaceManager);
                }
                catch (Exception)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_COLLADA_FILE(filePath));
                    return null;
                }
            }

            MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_COLLADA_FILE(filePath));
            return null;
        }

        /// <summary>
        /// Saves the attribute set to the given Collada file path.
        /// </summary>
        /// <param name="filePath">Path to the Collada file.</param>
        /// <param name="attributes">Attributes to save.</param>
        public void SaveAttributesToCOLLADAFile(string filePath, IAttributeSet attributes)
        {
            var doc = new XmlDocument();
            // An existing file that fails to load is reported, and the method returns without
            // writing anything.
            if (File.Exists(filePath))
            {
                try
                {
                    doc.Load(filePath);
                }
                catch (Exception)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_WARNING_SAVETOFILE_FAILED(filePath));
                    return;
                }
            }

            var objectFragment = doc.CreateDocumentFragment();
            // The fragment is built before the file checks, so it serves both the new-file and the
            // existing-file case.
            objectFragment.InnerXml = attributes.GetAsXmlFragment();

            // An existing file is edited in place under scene/extra/technique. A missing file is
            // created with the DsObject fragment alone as its root.
            if (File.Exists(filePath))
            {
                var docNav = doc.CreateNavigator();
                var namespaceManager = new XmlNamespaceManager(docNav.NameTable);
                namespaceManager.AddNamespace("col", "http://www.collada.org/2005/11/COLLADASchema");
                namespaceManager.AddNamespace("dsattr", "http://torneTec.de/DsAttributeSchema");
                var xmlSceneElement = doc.SelectSingleNode("//col:COLLADA/col:scene", namespaceManager) as XmlElement;
                if (xmlSceneElement == null)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_WARNING_SAVETOFILE_FAILED(filePath));
                    return;
                }

                // Writing matches the extra element with type 'DsAttribute' and the technique with
                // profile 'DsAttr'.
                var extraElement = xmlSceneElement.SelectSingleNode("./col:extra[@type='DsAttribute']",
                    namespaceManager) as XmlElement;

                XmlElement attributesElement = null;
                if (extraElement == null)
                {
                    //Create extra element
                    var extraFragment = doc.CreateDocumentFragment();
                    extraFragment.InnerXml =
                        "<extra type='DsAttribute' xmlns = 'http://www.collada.org/2005/11/COLLADASchema'>" +
                        "<technique profile='DsAttr'></technique>" +
                        "</extra>";

                    xmlSceneElement.AppendChild(extraFragment);
                    // The path starting with "//" searches the whole document, not just this scene
                    // element.
                    extraElement =
                        xmlSceneElement.SelectSingleNode("//col:extra[@type='DsAttribute']", namespaceManager) as
                            XmlElement;
                }

                if (extraElement != null)
                {
                    attributesElement =
                        extraElement.SelectSingleNode("//col:technique[@profile='DsAttr']", namespaceManager) as
                            XmlElement;
                    if (attributesElement == null)
                    {
                        //Create Technique Node
                        var techniqueFragment = doc.CreateDocumentFragment();
                        techniqueFragment.InnerXml =
                            "<technique profile='DsAttr' xmlns = 'http://www.collada.org/2005/11/COLLADASchema'>" +
                            "</technique>";
                        extraElement.AppendChild(techniqueFragment);
                    }
                }

                // The technique is selected again from the document root because a technique
                // appended above is not held in any variable.
                attributesElement =
                    doc.SelectSingleNode("//col:COLLADA/col:scene/col:extra[@type='DsAttribute']/col:technique[@profile='DsAttr']", namespaceManager) as XmlElement;
                if (attributesElement != null)
                {
                    // Only a DsObject directly under this technique is replaced; one elsewhere in
                    // the document stays.
                    var objectElement = attributesElement.SelectSingleNode("./dsattr:DsObject", namespaceManager) as XmlElement;
                    if (objectElement != null)
                    {
                        attributesElement.ReplaceChild(objectFragment, objectElement);
                    }
                    else
                    {
                        attributesElement.AppendChild(objectFragment);
                    }
                }
            }
            else
            {
                doc.AppendChild(objectFragment);
            }

            // Save rewrites the whole file, including the parts that were not changed.
            doc.Save(filePath);
        }

        #endregion

        #region default attributes methods

        /// <summary>
        /// Gets the default attribute sets as xml fragment.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>The default attribute set as xml fragment.</returns>
        public string GetDefaultAttributeSetAsXmlFragment(int objectType)
        {
            XDocument defaultAttributesDoc = null;
            List<XElement> elements = null;
            var loadSuccessful = false;

            try
            {
                // Each access to DefaultAttributesFilePath builds a new service lookup, so the
                // path may be evaluated twice in this method.
                if (File.Exists(DefaultAttributesFilePath))
                {
                    if (objectType >= 0)
                    {
                        defaultAttributesDoc = new XDocument();
                        defaultAttributesDoc = XDocument.Load(DefaultAttributesFilePath);
                        // Elements are matched by local name containing "DsObject", so namespace
                        // prefixes do not matter. A matching element without an object_type
                        // attribute throws NullReferenceException, which stops the search and
                        // reports a loading error.
                        elements =
                            defaultAttributesDoc.Descendants().Where(
                                x =>
                                    x.Name.LocalName.Contains("DsObject") &&
                                    x.Attribute("object_type").Value ==
                                    Convert.ToString(objectType)).ToList();
                        loadSuccessful = true;
                    }
                    else
                    {
                        MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_OBJECTTYPE_VALUE());
                    }
                }
                else
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH());
                }
            }
            catch (XmlException)
            {
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
            }

            if (!loadSuccessful)
            {
                MessageManagerAdapter.Instance.Submit(new IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES());
            }

            // Only the first match is returned as XML text. Any failure or lack of a match gives
            // an empty string, not null.
            return
                elements?.Count > 0 ?
                    elements[0].ToString() : string.Empty;
        }
        #endregion
        #region DsAttributeManager

        /// <summary>
        /// Removes an attribute set from the attribute set list.
        /// </summary>
        /// <param name="objectId">The identifier.</param>
        [ExcludeFromCodeCoverage]
        public virtual void RemoveAttributeSet(string objectId)
        {
            // Unknown or empty ids are ignored.
            if (!string.IsNullOrEmpty(objectId) && sceneObjectList.Contains(objectId))
            {
                sceneObjectList.Remove(objectId);
            }
        }

        /// <summary>
        /// Clears the attribute set collection.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public virtual void ClearAttributeSetCollection()
        {
            sceneObjectList.Clear();
        }

        /// <summary>
        /// Shows the grid wrappers of the given objects in the host's property grid; this base
        /// class makes no wrappers, so it shows nothing.
        /// </summary>
        /// <param name="objectIDs">The object identifiers.</param>
        public virtual void UpdatePropertyGrid(string[] objectIDs)
        {
        }

        /// <summary>
        /// Returns the current state defintion manager (if any).
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public IStateManager GetStateManager()
        {
            return stateManager;
        }

        /// <summary>
        /// Returns the current character definition (if any).
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public ICharacterDefinition GetCharacterDefinition()
        {
            return charDefinition;
        }

        /// <summary>
        /// Gets the default attribute set.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>The default attribute set.</returns>
        public IAttributeSet GetDefaultAttributeSet(SceneElementType objectType)
        {
            return GetDefaultAttributeSetInternal(objectType);
        }

        /// <summary>
        /// Creates a new AttributeSet utilizing the default attributes defined in the
        /// default attributes file for the given SceneObjectType.
        /// </summary>
        /// <param name="objectType">The scene object type (and xml root node name).</param>
        internal static AttributeSet GetDefaultAttributeSetInternal(SceneElementType objectType)
        {
            AttributeSet defaultAttributeSet = null;
            try
            {
                var defaultAttributesFilePath = DefaultAttributesFilePath;
                if (File.Exists(defaultAttributesFilePath))
                {
                    var doc = new XmlDocument();
                    doc.Load(defaultAttributesFilePath);
                    var nav = doc.CreateNavigator();
                    var namespaceManager = new XmlNamespaceManager(nav.NameTable);
                    namespaceManager.AddNamespace("dsattr",
                        "http://torneTec.de/DsAttributeSchema");
                    // The D format writes the enum's numeric value. For example, a type with value
                    // 3 gives //dsattr:DsObject[@object_type="3"], which matches the numeric
                    // attribute rather than the enum name.
                    var selectExpression = string.Format("//dsattr:DsObject[@object_type=\"{0:D}\"]", (int)objectType);
                    var objectNavigator = nav.SelectSingleNode(selectExpression, namespaceManager);
                    // Only the first matching DsObject is used. When there is no match, a null
                    // navigator is passed to ReadFrom, and any exception from that leaves the
                    // result null.
                    defaultAttributeSet = AttributeSet.ReadFrom(objectNavigator, namespaceManager);
                }
            }
            catch (Exception)
            {
            }
            return defaultAttributeSet;
        }

        /// <summary>
        /// Parses an attribute set collection from OpenDrive or other configuration file.
        /// </summary>
        /// <param name="xmlFilePath"></param>
        internal Dictionary<string, IAttributeSet> ParseAttributeSetCollection(string xmlFilePath)
        {
            var attributeSets = new Dictionary<string, IAttributeSet>();
            try
            {
                if (File.Exists(xmlFilePath))
                {
                    var doc = new XmlDocument();
                    doc.Load(xmlFilePath);
                    var nav = doc.CreateNavigator();
                    var namespaceManager = new XmlNamespaceManager(nav.NameTable);
                    namespaceManager.AddNamespace("dsattr",
                        "http://torneTec.de/DsAttributeSchema");
                    // The path starting with "//" finds DsObject elements at any depth, whatever
                    // wraps them in the file.
                    var objectIterator = nav.Select("//dsattr:DsObject", namespaceManager);
                    while (objectIterator.MoveNext())
                    {
                        var attributes = AttributeSet.ReadFrom(objectIterator.Current, namespaceManager);
                        // Sets without an identifier are dropped. Each set is migrated before it
                        // is stored, so callers only see migrated sets.
                        if (attributes != null && !string.IsNullOrEmpty(attributes.Identifier))
                        {
                            var migrator = new AttributeSetMigrator();
                            migrator.Migrate(ref attributes);
                            // A later set with the same identifier replaces the earlier one, as
                            // SetAttributeSet does, and parsing goes on.
                            attributeSets[attributes.Identifier] = attributes;
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (XmlException)
            {
            }
            catch (Exception)
            {
            }
            return attributeSets;
        }
        #endregion

        #region Getter/Setter for Properties/fields
        
        /// <summary>
        /// Gets the product version of the Attrbiute Editor.
        /// </summary>
        /// <value>The product version.</value>
        public string ProductVersion { get; set; }

        /// <summary>
        /// interface implementation of GetAddedAttributesFilePath method
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public string IGetAddedAttributesFilePath()
        {
            return GetAddedAttributesFilePath();
        }
        #endregion

        #region Temporary Code

        /// <summary>
        /// Gets the added attributes file path.
        /// </summary>
        /// <returns></returns> 
        public static string GetAddedAttributesFilePath()
        {
            var addedAttributesPath = Path.GetTempPath();
            // A separator is added when missing. For example, a temp path of C:\Temp gives
            // C:\Temp\AddedAttributes.txt.
            if (!addedAttributesPath.EndsWith(Path.DirectorySeparatorChar.ToString() ?? ""))
            {
                addedAttributesPath += Path.DirectorySeparatorChar;
            }
            addedAttributesPath += "AddedAttributes.txt";
            return addedAttributesPath;
        }

        #endregion
    }
}
