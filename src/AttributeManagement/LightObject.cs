using System.Xml;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implementation of ILightObject that manages the light object's attributes.
    /// </summary>
    class LightObject : ILightObject
    {
        /// Keeps all the attributes of the light object.
        private AttributeSet attributes;

        /// <summary>
        /// Gets or sets the name of the scene object.
        /// </summary>
        public string Name
        {
            get { return lightObjectName; }
            set { lightObjectName = value; }
        }

        private string lightObjectName = "";

        #region IDesignObject Members

        /// <summary>
        /// Parses the specified XML node.
        /// </summary>
        /// <param name="lightObjDefinition">Light object XML element that is used to set the light object name and attributes.</param>
        public void Parse(XmlNode lightObjDefinition)
        {
            ParseByNamespace(lightObjDefinition);
        }

        /// <summary>
        /// Parses the specified XML node with namespace.
        /// </summary>
        /// <param name="lightObjDefinition">Light Object XML element that is used to set the light object name and attributes.</param>
        /// <param name="nsmgr">XmlNamespaceManager with dsattr namespace added.</param>
        public void ParseByNamespace(XmlNode lightObjDefinition, XmlNamespaceManager nsmgr = null)
        {
            if (lightObjDefinition == null)
            {
                return;
            }

            // If the "name" attribute appears more than once, the last occurrence wins. If it is
            // missing, the previous name is kept.
            for (int xmlAttributeIndex = 0; xmlAttributeIndex < lightObjDefinition.Attributes.Count; xmlAttributeIndex++)
            {
                if (lightObjDefinition.Attributes[xmlAttributeIndex].Name == "name")
                {
                    lightObjectName = lightObjDefinition.Attributes[xmlAttributeIndex].InnerText;
                }
            }

            // A fresh set replaces any earlier one, so parsing again discards the attributes from
            // the previous parse.
            attributes = new AttributeSet();
            XmlNodeList xmlNodeList = null;

            if (nsmgr == null)
            {
                // Without a namespace manager, only unqualified element names match. Namespaced
                // documents must be passed with nsmgr, using the "dsattr" prefix.
                xmlNodeList = lightObjDefinition.SelectNodes("Attributes/Attribute");
            }
            else
            {
                xmlNodeList = lightObjDefinition.SelectNodes("dsattr:Attributes/dsattr:Attribute", nsmgr);
            }

            if ((xmlNodeList == null) || (xmlNodeList.Count == 0))
            {
                // With no attribute nodes, the set stays empty and ElementType is not assigned.
                return;
            }

            for (int attributeNodeIndex = 0; attributeNodeIndex < xmlNodeList.Count; attributeNodeIndex++)
            {
                if (nsmgr == null)
                {
                    // Each Attribute node must have a "name" attribute and both "value" and "type"
                    // children; if any is missing, this throws NullReferenceException.
                    attributes.AddAttribute(xmlNodeList[attributeNodeIndex].Attributes["name"].Value, xmlNodeList[attributeNodeIndex].SelectSingleNode("value").InnerText, xmlNodeList[attributeNodeIndex].SelectSingleNode("type").InnerText);
                }
                else
                {
                    attributes.AddAttribute(xmlNodeList[attributeNodeIndex].Attributes["name"].Value, xmlNodeList[attributeNodeIndex].SelectSingleNode("dsattr:value", nsmgr).InnerText, xmlNodeList[attributeNodeIndex].SelectSingleNode("dsattr:type", nsmgr).InnerText);
                }
            }

            //check the object type, written as an attribute of the light object's element
            if (!System.Enum.IsDefined(typeof(SceneElementType), System.Convert.ToInt32(lightObjDefinition.Attributes["object_type"].Value)))
            {
                return;
            }

            attributes.ElementType = (SceneElementType)System.Convert.ToInt32(lightObjDefinition.Attributes["object_type"].Value);
        }

        /// <summary>
        /// Gets the attribute set belonging to the object.
        /// </summary>
        /// <returns></returns>
        public IAttributeSet GetAttributeSet()
        {
            return attributes;
        }

        #endregion
    }
}
