using System;
using System.Xml;


namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Factory to create StateParam<T> from XML definition nodes
	/// </summary>
	internal class StateParamFactory
	{
		private static ValueTypeMapping typeMapping = new ValueTypeMapping();

		/// <summary>
		/// Get all the nodes - child or direct child - with name StateParam. Caller should consider
		/// that GetElementByTagNames without any name sapce manager could return nodes out of directly 
		/// owning parent handling.
		/// </summary>
		public static XmlNodeList GetEvalParamDefinitions(XmlNode evalDefinition, XmlNamespaceManager nsmgr = null)
		{
			// The col prefix must be registered in nsmgr; both forms select direct StateParam
			// children only, not deeper descendants.
			if (nsmgr != null)
				return evalDefinition.SelectNodes("col:StateParam", nsmgr);
			else
				return evalDefinition.SelectNodes("StateParam");
		}

		/// <summary>
		/// Creates a StateParam<T> class depending on the value type attribute contained in the XML node.
		/// Caller should consider that missing mendatory parameters will cause returned null values.
		/// </summary>
		/// <param name="paramDefinition">A valid XML node called StateParam or we cannot create a meaningful state parameter</param>
		/// <returns>Returns null when the XML node is null or missing parameters.</returns>
		public static IStateParam CreateStateParam(XmlNode paramDefinition)
		{
			string name = "";
			string valType = "";
			string val = "";

			if (paramDefinition == null)
				return null;

			// Only name and value_type are read; other attributes are dropped.
			foreach (XmlAttribute attr in paramDefinition.Attributes)
			{
				switch (attr.Name)
				{
					case "value_type":
						valType = attr.Value;
						break;
					case "name":
						name = attr.Value;
						break;
					default:
						break;
				}
			}

			if (name == "")
				return null;

			if (valType == "")
				return null;

			// Empty inner text counts as missing, so a parameter with an empty string value is not
			// created.
			if (paramDefinition.InnerText == "")
				return null;

			val = paramDefinition.InnerText;

			// now we create the StateParam<T> class depdending on value type
			// for further more specific value types we create here the generic types
			// and keep the value types geeric as well
			Type t = typeMapping.GetMappedType(valType);

			StateParamBase stateParam = Activator.CreateInstance(t) as StateParamBase;

			if (stateParam != null)
			{
				stateParam.Name = name;
				stateParam.ValueType = valType;
				// The conversion result is ignored, so a param with an unconvertible value is
				// still returned with a null Value.
				stateParam.SetValueAsString(val);
				return stateParam;
			}
			else
				return null;
		}
	}
}
