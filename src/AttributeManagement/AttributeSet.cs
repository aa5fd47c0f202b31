using torneTec.AttributeManagement.Messages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using torneTec.Common.MessageHandler;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    [Serializable]
    [ComVisible(true), ComSourceInterfaces(typeof(IPropertyChangedCOMEvents))]
    [System.Runtime.InteropServices.Guid("4032A1FF-E83B-4FD9-9B77-6ACE4E1B921B")]
    [DataContract(Name = "Attributes", Namespace = "torneTec.AttributeManagement", IsReference = true)]
    [KnownType(typeof(ArrayElementAttribute<float>))]
    [KnownType(typeof(ArrayElementAttribute<int>))]
    [KnownType(typeof(ArrayElementAttribute<string>))]
    [KnownType(typeof(ElementAttribute<string>))]
    [KnownType(typeof(ElementAttribute<float>))]
    [KnownType(typeof(ElementAttribute<int>))]
    public class AttributeSet : IAttributeSet
    {
        internal Dictionary<string, IElementAttribute> AttributesCollection
        {
            // This replaces the whole dictionary. Attributes already in it keep their old Owner.
            set { this.attributeCollection = value; }
        }

        [DataMember(Name = "AttributeList")]
        private Dictionary<string, IElementAttribute> attributeCollection = new Dictionary<string, IElementAttribute>();

        [DataMember(Name = "ID")]
        private string uniqueId;

        [DataMember(Name = "ElementType")]
        private SceneElementType elementType;

        private TypeMapping typeMapping = new TypeMapping();

        public event PropertyChangedEventHandler? PropertyChangedFired;

        public event SceneObjectChangedEventHandler? SceneObjectChangedFired;

        public string Identifier => this.uniqueId;

        public SceneElementType ElementType { get => this.elementType; set => this.elementType = value; }


        public int Count { get => this.attributeCollection.Count; }

        internal void AddAttribute(ElementAttributeBase attribute)
        {
            if (attribute == null) return;

            // Owner is set before the duplicate check, so an attribute rejected as a duplicate
            // still points back at this set.
            attribute.Owner = this;

            // Names are unique per set and the first attribute added under a name wins. A later
            // one with the same name is dropped silently.
            if (!this.attributeCollection.ContainsKey(attribute.Name))
                this.attributeCollection.Add(attribute.Name, attribute);
        }

        internal void SetID(string id)
        {
            this.uniqueId = id;
        }

        internal void OnPropertyChanged(string propertyName, object? propertyValue)
        {
            if (this.PropertyChangedFired != null)
                this.PropertyChangedFired(this, new PropertyChangedComEventArgs(this.uniqueId, propertyName, propertyValue));
        }

        internal void OnSceneObjectPropertyChanged(string propertyName)
        {
            if (this.SceneObjectChangedFired != null)
                this.SceneObjectChangedFired(this, new SceneObjectPropertyChangedEventArgs(propertyName));
        }

        public IElementAttribute[]? GetAttributes()
        {
            return this.attributeCollection.Values.ToArray();
        }

        /// <summary>
        /// Gets the ElementAttribute instance from a given attribute name
        /// Returns null if the attribute name is not in the collection
        /// </summary>
        /// <param name="attributeName">The name of the ElementAttribute</param>
        /// <returns></returns>
        public IElementAttribute? GetAttribute(string attributeName)
        {
            try
            {
                IElementAttribute? retDicValue = null;

                // TryGetValue leaves null when the name is missing. A null name throws, and the
                // catch turns that into null as well.
                this.attributeCollection.TryGetValue(attributeName, out retDicValue);

                return retDicValue;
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
        /// Removes an ElementAttribute from the attribute collecttion
        /// </summary>
        /// <param name="attributeName">The attribute name to remove</param>
        public void RemoveAttribute(string attributeName)
        {
            try
            {
                // Null or empty names are ignored, and removing a name that is not present does
                // nothing.
                if(!string.IsNullOrEmpty(attributeName))
                {
                    if (attributeCollection.Keys.Contains(attributeName))
                        attributeCollection.Remove(attributeName);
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
        /// Adds an attribute to the AttributeSets collection
        /// </summary>
        /// <param name="attributeName">The name of the attribute to add (e.g. thickness)</param>
        /// <param name="attributeValue">The attribute value as a string</param>
        /// <param name="attributeType">The ElementAttribute type: Must be double, Single, Integer, UnsignedInteger, Point4, 
        /// Boolean, Vector, VectorArray, Material, String or SurfaceNormalArray</param>
        public void AddAttribute(string attributeName, string attributeValue, string attributeType)
        {
            try
            {
                // The type string picks the concrete attribute class through TypeMapping. The same
                // string is then stored with SetType so the attribute can be written back out.
                Type activatorType = this.typeMapping.GetMappedType(attributeType);
                ElementAttributeBase? addObject = Activator.CreateInstance(activatorType) as ElementAttributeBase;

                if (addObject != null)
                {
                    addObject.Name = attributeName;
                    addObject.SetType(attributeType);

                    // An attribute whose value fails to parse is never added, so a bad value drops
                    // the whole attribute, not just its value.
                    if (addObject.SetValueAsString(attributeValue))
                    {
                        // The Owner is set only after parsing succeeds. The Value setter raised no
                        // owner event while SetValueAsString was running.
                        addObject.Owner = this;

                        //  check if the attribute name already exists
                        if (!attributeCollection.ContainsKey(attributeName))
                            attributeCollection.Add(attributeName, addObject);
                    }
                }
            }
            catch (TypeInitializationException)
            {
            }
            catch (Exception)
            {
            }
        }

        public string GetAsXmlFragment()
        {
            // Fragment conformance with no declaration lets the output be embedded inside a larger
            // document.
            XmlWriterSettings xwFragSettings = new XmlWriterSettings { NamespaceHandling = NamespaceHandling.OmitDuplicates, OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };

            StringBuilder sb = new StringBuilder();

            XmlWriter writer = XmlWriter.Create(sb, xwFragSettings);

            WriteTo(ref writer);
            writer.Flush();
            writer.Close();

            return sb.ToString();
        }

        /// <summary>
        /// Writes the contents of the AttributeSet to an XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter to use</param>
        public void WriteTo(ref XmlWriter writer)
        {
            // Elements use the "dsattr" prefix and this namespace. Readers must bind "dsattr" to
            // the same URI in their XmlNamespaceManager, or the XPath queries in ReadFrom find
            // nothing.
            writer.WriteStartElement("dsattr", "DsObject", "http://torneTec.de/DsAttributeSchema");
            writer.WriteAttributeString("id", this.Identifier);
            // The element type is written as its numeric value. Enum.TryParse in ReadFrom also
            // accepts that numeric form.
            writer.WriteAttributeString("object_type", ((int)this.ElementType).ToString());

            //  Write my attributes
            this.WriteAttributesTo(ref writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the AttributeSets contents to an XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter instance</param>
        internal void WriteAttributesTo(ref XmlWriter writer)
        {
            if (writer == null) return;

            writer.WriteStartElement("dsattr", "Attributes", "http://torneTec.de/DsAttributeSchema");

            foreach (ElementAttributeBase elem in this.GetAttributes())
                elem.WriteTo(ref writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the contents of the AttributeSet from an XmlNavigator and namespace manager
        /// </summary>
        /// <param name="objectNavigator">The XmlNavigator instance</param>
        /// <param name="nsManager">The XmlNamespaceManager</param>
        /// <returns></returns>
        public static AttributeSet? ReadFrom(XPathNavigator objectNavigator, XmlNamespaceManager nsManager)
        {
            string? id;
            SceneElementType objType;

            id = objectNavigator.GetAttribute("id", "");

            // Without an id the element cannot be identified, so loading stops after a warning.
            if (string.IsNullOrEmpty(id))
            {
                MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_WARNING_ID_MISSING());
                return null;
            }

            // An object_type that does not parse skips the attributes entirely and falls through
            // to the loading warning.
            if (Enum.TryParse(objectNavigator.GetAttribute("object_type", ""), out objType))
            {
                AttributeSet? attributeList = null;

                XPathNavigator? attributeData = objectNavigator.SelectSingleNode("./dsattr:Attributes", nsManager);

                if (attributeData != null)
                {
                    attributeList = AttributeSet.ReadAttributesFrom(attributeData, nsManager);

                    if (attributeList != null)
                    {
                        attributeList.SetID(id);
                        attributeList.ElementType = objType;

                        return attributeList;
                    }
                }
            }

            MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_WARNING_LOADING_ELEMENT(id));

            return null;
        }

        internal static AttributeSet? ReadAttributesFrom(XPathNavigator attributeSetNavigator, XmlNamespaceManager nsManager)
        {
            try
            {
                AttributeSet attributes = new AttributeSet();

                XPathNodeIterator elems = attributeSetNavigator.Select("./dsattr:Attribute", nsManager);
                while (elems.MoveNext())
                {
                    string name = elems.Current.GetAttribute("name", "");
                    // If a value or type child is missing, SelectSingleNode returns null and the
                    // access throws. The catch below then discards the whole set, not just that
                    // attribute.
                    string value = elems.Current.SelectSingleNode("./dsattr:value", nsManager).Value;
                    string type = elems.Current.SelectSingleNode("./dsattr:type", nsManager).Value;

                    // Attributes whose type or value fails are dropped one by one inside
                    // AddAttribute, while the rest of the set still loads.
                    attributes.AddAttribute(name, value, type);
                }


                XPathNodeIterator collectionElems = attributeSetNavigator.Select("./dsattr:CollectionAttribute", nsManager);
                while (collectionElems.MoveNext())
                {
                    // Collection attributes are read after the plain ones. On a name clash the
                    // plain attribute already in the set wins.
                    CollectionElementAttribute collAttr = new CollectionElementAttribute();

                    collAttr.ReadFrom(collectionElems.Current, nsManager);

                    attributes.AddAttribute(collAttr);
                }

                return attributes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates and inserts an empty CollectionElementAttribute 
        /// </summary>
        /// <returns>New ICollectionAttribute instance</returns>
        public ICollectionAttribute AddCollectionAttribute()
        {
            CollectionElementAttribute attr = new CollectionElementAttribute();
            attr.Name = string.Empty;

            this.AddAttribute(attr);

            return attr;
        }

        /// <summary>
        /// Creates a copy of this AttributeSet instance
        /// </summary>
        /// <returns>A copy of the AttributeSet instance</returns>
        public IAttributeSet Copy()
        {
            // The copy gets the element type and copies of the attributes, but not the identifier
            // or any event subscribers. Call SetID on the result if it needs an ID.
            AttributeSet newSet = new AttributeSet();

            newSet.ElementType = this.elementType;

            newSet.AttributesCollection = new Dictionary<string, IElementAttribute>();
            foreach (KeyValuePair<string, IElementAttribute> keyValue in this.attributeCollection)
            {
                // Only entries deriving from ElementAttributeBase are copied. Any other
                // IElementAttribute in the dictionary is left out of the copy.
                ElementAttributeBase? elemAttr = keyValue.Value as ElementAttributeBase;

                if (elemAttr != null)
                {
                    ElementAttributeBase? newElem = elemAttr.Copy() as ElementAttributeBase;

                    if (newElem != null)
                    {
                        newSet.AddAttribute(newElem);
                    }
                }
            }

            return newSet;
        }
    }

    /// <summary>
    /// Class ArrayElementAttribute is a custom collection element class that holds one attribute name and attribute value
    /// in an attribute dictionary
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("89367794-7E84-4BD7-9AFC-14C872CB6DA1")]
    public class ArrayElementAttribute<T> : ElementAttributeBase
    {
        #region ElementAttribute implementation

        internal T[] GetValue()
        {
            T[]? val = null;

            try
            {
                val = Value as T[];
            }
            catch (TypeInitializationException)
            {
            }
            catch (ArrayTypeMismatchException)
            {
            }
            catch (TypeLoadException)
            {
            }
            catch (Exception)
            {
            }

            return val;
        }

        public override string GetValueAsString()
        {
            string retStr = string.Empty;

            T[]? val = GetValue();
            // Elements are joined with single spaces, so [1, 2, 3] becomes "1 2 3".
            // SetValueAsString splits on the same single space.
            for (int i = 0; i < val.Length; ++i)
                retStr += i == 0 ? val[i].ToString() : " " + val[i].ToString();

            return retStr;
        }

        /// <summary>
        /// Sets the attribute value as a string
        /// </summary>
        /// <param name="attributeValue">The attribute value as a string</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetValueAsString(string attributeValue)
        {
            bool retVal = false;

            try
            {
                // Splitting on one space means "1  3" yields an empty middle entry, which ends up
                // as default(T).
                string[] allValues = attributeValue.Split(' ');

                T[] val = new T[allValues.Length];

                for(int i = 0; i < allValues.Length; ++i)
                {
                    try
                    {
                        var t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                        // Nullable.GetUnderlyingType lets T be a nullable type, because
                        // Convert.ChangeType cannot target Nullable<> directly.
                        val[i] = (T)Convert.ChangeType(allValues[i], t);
                    }
                    catch (System.InvalidCastException)
                    {
                        // An element that fails to convert becomes default(T) instead of failing
                        // the array, so "1 x 3" for int gives [1, 0, 3] and still returns true.
                        val[i] = default(T);
                    }
                    catch (System.FormatException)
                    {
                        val[i] = default(T);
                    }
                    catch (System.OverflowException)
                    {
                        val[i] = default(T);
                    }
                    catch (TypeInitializationException)
                    {
                        val[i] = default(T);
                    }
                    catch (Exception)
                    {
                        val[i] = default(T);
                    }
                }

                // Setting Value raises SceneObjectChangedFired when an Owner is present.
                Value = val;
                retVal = true;
            }
            catch (Exception)
            {
                Value = default(T);
            }

            return retVal;
        }

        #endregion ElementAttribute implementation

    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICollectionAttribute))]
    [ComSourceInterfaces(typeof(ICollectionAttributeCOMEvents))]
    public class CollectionElementAttribute : ElementAttributeBase, ICollectionAttribute, INotifyListChanged
    {
        /// <summary>
        /// The collection item list containing items of this collection attribute
        /// </summary>
        public List<ICollectionItem> CollectionItemList { get; set; }

        /// <summary>
        /// Default constructor. Empty collection item list is initialized
        /// </summary>
        public CollectionElementAttribute()
        {
            this.CollectionItemList = new List<ICollectionItem>();
        }

        protected internal override IElementAttribute? Copy()
        {
            CollectionElementAttribute cloneAttr = new CollectionElementAttribute();

            cloneAttr.Name = new string(this.Name.ToCharArray());

            cloneAttr.SetType(this.TypeAsString);

            // Each item's attribute set is copied in full, so the clone shares no AttributeSet
            // with the source collection.
            foreach (ICollectionItem itemToClone in this.CollectionItemList)
            {
                IAttributeSet? clonedSet = itemToClone.Attributes.Copy();

                cloneAttr.CollectionItemList.Add(new CollectionItem((AttributeSet)clonedSet));
            }

            return cloneAttr;
        }

        #region ElementAttribute implementation

        public override string GetValueAsString()
        {
            return string.Empty;
        }

        public override bool SetValueAsString(string attributeValue)
        {
            // A collection has no scalar value, so string input is accepted and ignored. Its
            // contents travel through CollectionItemList and WriteTo instead.
            return true;
        }

        /// <summary>
        /// Writes the attribute element name, value and datatype into the xmlWriter stream
        /// </summary>
        /// <param name="writer">The XmlWriter instance</param>
        internal override void WriteTo(ref XmlWriter writer)
        {
            if (writer == null) return;

            // Each item is written as a nested Attributes element with no item wrapper. ReadFrom
            // turns each Attributes child back into one item, so the order is preserved.
            writer.WriteStartElement("dsattr", "CollectionAttribute", "http://torneTec.de/DsAttributeSchema");
            writer.WriteAttributeString("name", this.Name);

            foreach (ICollectionItem item in this.CollectionItemList)
            {
                // Only CollectionItem instances backed by an AttributeSet are written. Other
                // ICollectionItem implementations are left out of the XML.
                CollectionItem? tItem = item as CollectionItem;

                if (tItem != null)
                {
                    AttributeSet? attributeSet = tItem.Attributes as AttributeSet;
                    if (attributeSet != null)
                        attributeSet.WriteAttributesTo(ref writer);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the attribute element name, value and datatype from the XmlNavigator instance and creates an attribute
        /// instance
        /// </summary>
        /// <param name="collectionNavigator">The XmlNavigator instance</param>
        /// <param name="nsManager">The XmlNamespaceManager</param>
        internal void ReadFrom(XPathNavigator collectionNavigator, XmlNamespaceManager nsManager)
        {
            if (collectionNavigator == null) return;

            this.Name = collectionNavigator.GetAttribute("name", "");

            // Each Attributes child becomes one item. A child that fails to parse is skipped, and
            // the remaining items are still read.
            XPathNodeIterator itemElements = collectionNavigator.Select("./dsattr:Attributes", nsManager);
            while (itemElements.MoveNext())
            {
                AttributeSet? colItem = AttributeSet.ReadAttributesFrom(itemElements.Current, nsManager);

                if (colItem != null)
                {
                    this.CollectionItemList.Add(new CollectionItem(colItem));
                }
            }
        }

        #endregion

        #region ICollectionAttribute implementation

        /// <summary>
        /// The number of attributes of this collection
        /// </summary>
        public int Count
        {
            get
            {
                if (this.CollectionItemList == null) return 0;

                return this.CollectionItemList.Count;
            }
        }

        /// <summary>
        /// The collection item array
        /// </summary>
        public ICollectionItem[]? CollectionItems
        {
            get
            {
                return this.CollectionItemList.ToArray();
            }
        }

        public ICollectionItem? DefaultItem
        {
            get
            {
                ICollectionItem? defItem = null;
                foreach (ICollectionItem item in this.CollectionItems)
                {
                    // An item counts as the default when it has an "is_default" attribute at all,
                    // whatever its value. The first such item in list order is returned.
                    if (item.GetAttribute("is_default") != null)
                    {
                        defItem = item;
                        break;
                    }
                }

                return defItem;
            }
        }


        public event EventHandler? ListChanged;

        public event EventHandler? CollectionChanged;

        /// <summary>
        /// Adds a collection item to this collection attribute
        /// </summary>
        /// <param name="itemToAdd">the item to add</param>
        public void AddItem(ICollectionItem itemToAdd)
        {
            // Adding raises both ListChanged and CollectionChanged. The other mutators raise only
            // one of them: RemoveItem and RemoveItemByIndex raise ListChanged, while
            // InsertCollectionItem and RemoveCollectionItem raise CollectionChanged.
            this.CollectionItemList.Add(itemToAdd);

            this.OnListChanged();

            this.OnCollectionAttributeChanged();
        }

        internal CollectionItem AddDefaultItem()
        {
            // The existing default item is reused, so repeated calls never create a second
            // default.
            CollectionItem? collItem = this.DefaultItem as CollectionItem;

            if (collItem != null)
                return collItem;

            collItem = new CollectionItem(new AttributeSet());

            collItem.AddAttribute("name", Properties.Resources.DefaultStateName, "string");
            // The default flag is stored as the int 1. DefaultItem only checks that the attribute
            // exists.
            collItem.AddAttribute("is_default", "1", "int");
            // The item is appended without raising ListChanged or CollectionChanged.
            this.CollectionItemList.Add(collItem);

            return collItem;
        }

        public static CollectionItem CreateCollectionItem(string? name = null)
        {
            CollectionItem collItem = new CollectionItem(new AttributeSet());
            collItem.AddAttribute("name", name, "string");

            return collItem;
        }

        internal void RemoveAllItems()
        {
            // All items are cleared without raising any event.
            this.CollectionItemList.RemoveRange(0, this.CollectionItemList.Count);
        }


        /// <summary>
        /// Removes the collecion item at the supplied index
        /// </summary>
        /// <param name="itemIndex">The index of the collection item to remove</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool RemoveItemByIndex(int itemIndex)
        {
            bool success = false;

            // Index 0 is never removed by this method. Only indices 1 to Count-1 are accepted, and
            // anything else returns false without raising an event.
            if (itemIndex > 0 && itemIndex < this.CollectionItemList.Count)
            {
                this.CollectionItemList.RemoveAt(itemIndex);
                success = true;
                this.OnListChanged();
            }

            return success;
        }

        /// <summary>
        /// Removes the collecion item the supplied item
        /// </summary>
        /// <param name="itemToRemove">The collection item to remove</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool RemoveItem(ICollectionItem itemToRemove)
        {
            if (this.Remove(itemToRemove))
            {
                this.OnListChanged();

                return true;
            }

            return false;
        }

        public bool InsertCollectionItem(int insertAt, CollectionItem? itemToInsert)
        {
            if (itemToInsert == null) return false;
            if (this.CollectionItemList == null) return false;

            // insert item into list
            this.CollectionItemList.Insert(insertAt, itemToInsert);

            // inform about changes
            this.OnCollectionAttributeChanged();

            return true;
        }

        /// <summary>
        /// Removes the collecion item the supplied item
        /// </summary>
        /// <param name="itemToRemove">The collection item to remove</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool RemoveCollectionItem(CollectionItem? itemToRemove)
        {
            bool hasRemoved = this.Remove(itemToRemove);

            if (hasRemoved)
            {
                // inform about changes
                this.OnCollectionAttributeChanged();
            }

            return hasRemoved;
        }

        private bool Remove(ICollectionItem? itemToRemove)
        {
            bool success = false;
            // A null item is reported as not removed. When the same item appears more than once,
            // only its first occurrence is removed.
            if (itemToRemove != null)
                success = this.CollectionItemList.Remove(itemToRemove);

            return success;
        }

        internal void OnCollectionAttributeChanged()
        {
            if (this.CollectionChanged != null)
                this.CollectionChanged(this, new EventArgs());
        }

        internal void OnListChanged()
        {
            if (this.ListChanged != null)
                this.ListChanged(this, new EventArgs());
        }

        public ICollectionItem? GetItem(object itemIndex)
        {
            long index = -1;

            // A boxed 16-, 32- or 64-bit integer is treated as a position. A string is matched
            // against item names with CompareTo.
            if (itemIndex is short || itemIndex is int || itemIndex is long)
            {
                index = Convert.ToInt64(itemIndex);
                // An out-of-range position returns null instead of throwing.
                if ((index >= 0) && (index < this.CollectionItemList.Count))
                {
                    return this.CollectionItemList[(int)index];
                }
            }
            else
            {
                foreach (CollectionItem item in CollectionItemList)
                {
                    if (itemIndex is string && item.Name.CompareTo(itemIndex) == 0)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public ICollectionItem CreateItem()
        {
            return CollectionElementAttribute.CreateCollectionItem();
        }

        #endregion ICollectionAttribute implementation

    }

    public class CollectionItem : ICollectionItem, IDisposable
    {
        public AttributeSet Attributes { get; set; }

        /// <summary>
        /// Internal constructor
        /// </summary>
        internal CollectionItem(AttributeSet attributeSet)
        {
            this.Attributes = attributeSet;
        }

        /// <summary>
        /// Gets an attribute instance by a supplied attribute name from the Attribute set via GetAttribute()
        /// </summary>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>The IElementAttribute instance</returns>
        public IElementAttribute? GetAttribute(string attributeName)
        {
            if (this.Attributes == null) return null;

            return this.Attributes.GetAttribute(attributeName);
        }

        /// <summary>
        /// Adds an attribute to the collection item
        /// </summary>
        /// <param name="attributeName">The name of the attribute to add (e.g. Default, TrafficLight1...)</param>
        /// <param name="attributeValue">The attribute value as a string</param>
        /// <param name="attributeType">The element attribute type: Must be an ElementAttribute type.</param>
        public void AddAttribute(string attributeName, string attributeValue, string attributeType)
        {
            if (this.Attributes == null) return;

            this.Attributes.AddAttribute(attributeName, attributeValue, attributeType);
        }

        /// <summary>
        /// The number of attributes of this collection item
        /// </summary>
        public int AttributesCount
        {
            get
            {
                if (this.Attributes == null) return 0;

                return this.Attributes.Count;
            }
        }

        /// <summary>
        /// The attribute array of this collection item
        /// </summary>
        IElementAttribute[]? ICollectionItem.AttributeCollection
        {
            get
            {
                if (this.Attributes == null) return null;

                return this.Attributes.GetAttributes();
            }
        }

        /// <summary>
        /// Dispoes the collection item
        /// </summary>
        public void Dispose()
        {
        }

        IAttributeSet ICollectionItem.Attributes
        {
            get => Attributes; set { this.Attributes = value as AttributeSet; }
        }


        internal string Name
        {
            get
            {
                string retStr = string.Empty;
                try
                {
                    retStr = this.Attributes.GetAttribute("name").GetValueAsString();
                }
                catch (Exception)
                {
                }

                return retStr;
            }
        }
    }

    /// <summary>
    /// Class ElementAttribute is a custom collection element class that holds one attribute name and attribute value
    /// in an attribute dictionary
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("170BF05D-D89C-48CD-BFB8-8CA39A50CB58")]
    public class ElementAttribute<T> : ElementAttributeBase
    {
        #region ElementAttribute implementation

        /// <summary>
        /// Gets the attribute value
        /// </summary>
        /// <returns>the attribute value</returns>
        internal T GetValue()
        {
            T retValue = default(T);

            try
            {
                // A stored value of another type yields default(T) instead of throwing.
                retValue = (T)this.Value;
            }
            catch (Exception)
            {
            }

            return retValue;
        }

        public override string GetValueAsString()
        {
            return this.Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Sets the attribute value as a string
        /// </summary>
        /// <param name="attributeValue">The attribute value as a string</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetValueAsString(string attributeValue)
        {
            bool retVal = false;

            try
            {
                // Conversion uses the current culture, the same one ToString uses when the value
                // is written, so writing and reading agree only under the same culture.
                var t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                this.Value = (T)Convert.ChangeType(attributeValue, t);
                retVal = true;
            }
            catch (System.InvalidCastException)
            {
                // On any conversion failure the value falls back to default(T) and the method
                // returns false, so callers such as AttributeSet.AddAttribute discard the
                // attribute.
                this.Value = default(T);
            }
            catch (System.FormatException)
            {
                this.Value = default(T);
            }
            catch (System.OverflowException)
            {
                this.Value = default(T);
            }
            catch (TypeInitializationException)
            {
                this.Value = default(T);
            }
            catch (Exception)
            {
                this.Value = default(T);
            }

            return retVal;
        }

        #endregion ElementAttribute implementation
    }

    /// <summary>
    /// Class ElementAttributeBase is the base class for attributes that hold one attribute name and attribute value
    /// in an attribute dictionary
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [System.Runtime.InteropServices.Guid("EB9443C1-1D0A-48B7-B8FD-D3D0E574DB70")]
    [DataContract(Name = "Attribute", Namespace = "torneTec.AttributeManagement", IsReference = true)]
    [KnownType(typeof(ArrayElementAttribute<float>))]
    [KnownType(typeof(ArrayElementAttribute<int>))]
    [KnownType(typeof(ArrayElementAttribute<string>))]
    [KnownType(typeof(ElementAttribute<string>))]
    [KnownType(typeof(ElementAttribute<float>))]
    [KnownType(typeof(ElementAttribute<int>))]
    public abstract class ElementAttributeBase : IElementAttribute
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "DataType")]
        private string attributeType = string.Empty;

        private object? elementValue;

        [DataMember(Name = "Value")]
        public object? Value
        {
            get => elementValue;
            set
            {
                // Assigning Value raises SceneObjectChangedFired with the name only. SetValue
                // below raises the COM PropertyChangedFired event with the value instead.
                SetValueInternal(value);
                // inform
                if (this.Owner != null)
                {
                    this.Owner.OnSceneObjectPropertyChanged(this.Name);
                }
            }
        }

        public string TypeAsString
        {
            get
            {
                return this.attributeType;
            }
        }

        public AttributeSet? Owner { get; set; }

        public virtual string GetAsXmlFragment()
        {
            XmlWriterSettings xwFragSettings = new XmlWriterSettings { NamespaceHandling = NamespaceHandling.OmitDuplicates, OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };

            StringBuilder sb = new StringBuilder();

            XmlWriter writer = XmlWriter.Create(sb, xwFragSettings);

            WriteTo(ref writer);
            writer.Flush();
            writer.Close();

            return sb.ToString();
        }

        public abstract string GetValueAsString();

        public abstract bool SetValueAsString(string attributeValue);

        /// <summary>
        /// This path notifies COM listeners through PropertyChangedFired and passes the new value
        /// along. Assigning Value notifies scene listeners instead.
        /// </summary>
        public void SetValue(object? value)
        {
            SetValueInternal(value);
            // inform
            if (this.Owner != null)
            {
                this.Owner.OnPropertyChanged(this.Name, this.Value);
            }
        }

        internal void SetType(string type)
        {
            this.attributeType = type;
        }

        /// <summary>
        /// Sets the value without notifying the owner
        /// </summary>
        /// <param name="value">the value to set to</param>
        protected void SetValueInternal(object? value)
        {
            this.elementValue = value;
        }

        /// <summary>
        /// Writes the attribute element name, value and datatype
        /// into an XmlWriter instance
        /// </summary>
        /// <param name="writer">The XmlWriter instance</param>
        internal virtual void WriteTo(ref XmlWriter writer)
        {
            writer.WriteStartElement("dsattr", "Attribute", "http://torneTec.de/DsAttributeSchema");
            writer.WriteAttributeString("name", this.Name);
            writer.WriteElementString("dsattr", "value", "http://torneTec.de/DsAttributeSchema", this.GetValueAsString());
            writer.WriteElementString("dsattr", "type", "http://torneTec.de/DsAttributeSchema", this.TypeAsString);
            writer.WriteEndElement();
        }

        protected ElementAttributeBase()
        {
        }

        protected internal virtual IElementAttribute? Copy()
        {
            ElementAttributeBase? copyAttribute = Activator.CreateInstance(this.GetType()) as ElementAttributeBase;

            if (copyAttribute != null)
            {
                copyAttribute.Name = new string(this.Name.ToCharArray());
                copyAttribute.attributeType = new string(this.attributeType.ToCharArray());
                // The copy is rebuilt through the string form, so a copied value is only as exact
                // as GetValueAsString writes it and SetValueAsString parses it back. The copy has
                // no Owner yet, so setting its value raises no change event.
                copyAttribute.SetValueAsString(GetValueAsString());
            }

            return copyAttribute;
        }
    }

    #region FontAttribute

    /// <summary>
    /// Class FontAttribute is a custom collection element class that holds one attribute name and attribute value
    /// in an attribute dictionary
    /// </summary>
    [Serializable]
    public class FontAttribute : ElementAttributeBase
    {
        #region ElementAttribute implementation

        public override string GetValueAsString()
        {
            return this.Value as string;
        }

        public override bool SetValueAsString(string attributeValue)
        {
            // Font values are stored as given, with no validation and no owner notification.
            SetValueInternal(attributeValue);
            return true;
        }

        public string GetFontAsString()
        {
            string font = this.Value as string;

            if (string.IsNullOrEmpty(font))
                return string.Empty;

            // Anything after the last colon is cut off, for example "Arial:12" becomes "Arial". A
            // value with no colon is returned whole.
            int deliIndex = font.LastIndexOf(':');
            if (deliIndex >= 0)
                font = font.Substring(0, deliIndex);

            return font;
        }

        #endregion ElementAttribute implementation
    }

    #endregion

    #region LedStateCollectionElementAttribute

    public class LedStateCollectionElementAttribute : RangeCollectionAttribute
    {
        internal static new CollectionItem? CreateCollectionItem(string? name = null, float minrange = 0, float maxrange = 0, string? ledColor = null,
            bool includeMin = true, bool includeMax = true)
        {
            CollectionItem? colItem = RangeCollectionAttribute.CreateCollectionItem(name, minrange, maxrange, includeMin, includeMax);

            if (colItem != null)
            {
                // A missing color gets a random one, with each channel from 0 to 254 because
                // Random.Next excludes its upper bound. Two items created without a color will
                // usually differ.
                if (ledColor == null)
                {
                    Random rnd = new Random();
                    ledColor = Utilities.ConvertColorToString(System.Drawing.Color.FromArgb(rnd.Next(255), rnd.Next(255), rnd.Next(255)));
                }

                // The color is stored under the type string "intTupel4", which TypeMapping must
                // resolve for the attribute to be kept.
                colItem.AddAttribute("led_color", ledColor, "intTupel4");
            }

            return colItem;
        }
    }

    #endregion

    #region Polynom attributes

    /// <summary>
    /// Class PolynomCollectionElementAttribute is a collection element attribute whose items hold a polynomial
    /// as a float factor k and an int exponent n
    /// </summary>
    internal class PolynomCollectionElementAttribute : CollectionElementAttribute
    {
        /// <summary>
        /// Creates a polynom collection item
        /// </summary>
        /// <param name="name">The collection item name</param>
        /// <param name="k">The k float value for the polynomial</param>
        /// <param name="n">The n int value for the polonymial</param>
        /// <returns>A CollectionItem instance</returns>
        internal static CollectionItem CreateCollectionItem(string? name = null, float k=1, int n=0)
        {
            CollectionItem colItem = CollectionElementAttribute.CreateCollectionItem(name);

            // k is formatted with the current culture. The float parser reads it back under the
            // same culture.
            colItem.AddAttribute("k", k.ToString(), "float");
            colItem.AddAttribute("n", n.ToString(), "int");

            return colItem;
        }
    }

    #endregion

    #region Range attributes

    /// <summary>
    /// Class RangeCollectionAttribute is a collection element attribute whose items hold a range
    /// as two float values, min and max, and whether each bound is included
    /// </summary>
    public class RangeCollectionAttribute : CollectionElementAttribute
    {
        /// <summary>
        /// Creates a range collection item
        /// </summary>
        /// <param name="name">The collection item name</param>
        /// <param name="minrange">The minimum value of the range</param>
        /// <param name="maxrange">The maximum value of the range</param>
        /// <returns>A CollectionItem instance</returns>
        public static CollectionItem? CreateCollectionItem(string? name = "", float minrange = 0, float maxrange = 0, bool includeMin = true, bool includeMax = true)
        {
            CollectionItem colItem = CollectionElementAttribute.CreateCollectionItem(name);
            // The range is stored as "min max", for example 0.5 and 2 give "0.5 2". It is
            // formatted with the current culture and parsed back the same way.
            string range = minrange.ToString() + " " + maxrange.ToString();

            colItem.AddAttribute("range", range, "floatTupel2");
            // The inclusion flags are stored as the ints 1 and 0, not as booleans.
            colItem.AddAttribute("include_min", includeMin ? "1" : "0", "int");
            colItem.AddAttribute("include_max", includeMax ? "1" : "0", "int");

            return colItem;
        }
    }


    #endregion

    /// <summary>
    /// Represents CharacterDefinition COM object within a scene. For internal use only.
    /// </summary>
    [ComVisible(true)]
    [Guid("C4B7CFC9-F81F-4299-9296-BEB2515F22AE")]
    public class CharacterDefinition : ICharacterDefinition
    {
        /// <summary>
        /// Indicates whether this object has a character definition or not.
        /// </summary>
        public bool HasCharacterDefinition => this.hasCharDefinition;

        /// <summary>
        /// Gets or sets the CharacterType attribute value as a string
        /// </summary>
        public string CharacterType { get; set; }

        /// <summary>
        /// Gets or sets the CharacterAppearance attribute value as a string
        /// </summary>
        public string CharacterAppearance { get; set; }

        /// <summary>
        /// Gets or sets the CharacterHead attribute value as a string
        /// </summary>
        public string CharacterHead { get; set; }

        private bool hasCharDefinition = false;

        /// <summary>
        /// Parses a supplied XML fragment for character definition information
        /// </summary>
        public void ParseXmlFragment(string xmlFragment)
        {
            // An empty fragment clears all three fields and marks the definition as absent.
            if (xmlFragment.Length == 0)
            {
                this.CharacterType = "";
                this.CharacterAppearance = "";
                this.CharacterHead = "";

                this.hasCharDefinition = false;

                return;
            }

            // When the fragment does not parse or lacks the expected node, Parse receives null and
            // leaves everything cleared.
            Parse(this.GetCharDefinition(xmlFragment));
        }

        public void Parse(XmlNode charDefinition)
        {
            this.CharacterType = "";
            this.CharacterAppearance = "";
            this.CharacterHead = "";
            this.hasCharDefinition = false;

            if (charDefinition != null)
            {
                XmlNode charTypeNode = charDefinition.SelectSingleNode("CharacterType");
                if (charTypeNode != null)
                    this.CharacterType = charTypeNode.InnerText;

                XmlNode charAppearanceNode = charDefinition.SelectSingleNode("CharacterAppearance");
                if (charAppearanceNode != null)
                    this.CharacterAppearance = charAppearanceNode.InnerText;

                XmlNode charHeadNode = charDefinition.SelectSingleNode("CharacterHead");
                if (charHeadNode != null)
                    this.CharacterHead = charHeadNode.InnerText;

                // The definition counts as present only when all three values are non-empty.
                this.hasCharDefinition = this.CharacterType != "" && this.CharacterAppearance != "" && this.CharacterHead != "";
            }
        }

        public void Parse(XmlNode charDefinition, XmlNamespaceManager nsmgr)
        {
            this.CharacterType = "";
            this.CharacterAppearance = "";
            this.CharacterHead = "";
            this.hasCharDefinition = false;

            // The overload with a namespace manager looks for children with the "col" prefix, so
            // nsmgr must bind "col". Without a manager, nothing is read.
            if (charDefinition != null && nsmgr != null)
            {
                XmlNode charTypeNode = charDefinition.SelectSingleNode("col:CharacterType", nsmgr);
                if (charTypeNode != null)
                    this.CharacterType = charTypeNode.InnerText;

                XmlNode charAppearanceNode = charDefinition.SelectSingleNode("col:CharacterAppearance", nsmgr);
                if (charAppearanceNode != null)
                    this.CharacterAppearance = charAppearanceNode.InnerText;

                XmlNode charHeadNode = charDefinition.SelectSingleNode("col:CharacterHead", nsmgr);
                if (charHeadNode != null)
                    this.CharacterHead = charHeadNode.InnerText;


                this.hasCharDefinition = this.CharacterType != "" && this.CharacterAppearance != "" && this.CharacterHead != "";
            }
        }

        /// <summary>
        /// Gets an character definition node from a supplied XML fragment
        /// </summary>
        internal XmlNode GetCharDefinition(string xmlFragment)
        {
            XmlNode? charDef = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs in the fragment are not fetched.
                doc.XmlResolver = null;

                // The string is encoded as UTF-16 so the reader decodes the bytes with the
                // encoding it detects from them.
                byte[] bArray = Encoding.Unicode.GetBytes(xmlFragment);
                MemoryStream stream = new MemoryStream(bArray);
                stream.Write(bArray, 0, bArray.Length);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                stream.Flush();

                // The stream must start at 0 before loading, or the reader sees no content.
                stream.Position = 0;
                var xtrfragment = new XmlTextReader(stream);
                xtrfragment.XmlResolver = null;
                doc.Load(xtrfragment);

                // The definition is found only under a root element "technique". Any other root
                // yields null.
                charDef = doc.SelectSingleNode("/technique/CharacterDefinition");
            }
            catch (XmlException)
            {
                // Malformed XML is reported as a message and null is returned, which Parse treats
                // as no definition.
                MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERROR_ESCAPE_CHARACTER());
            }

            return charDef;
        }
    }
}
