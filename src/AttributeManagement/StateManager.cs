using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Text;

using torneTec.AttributeManagement.Messages;


namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Implements the StateManager interface
	/// </summary>
	[ComVisibleAttribute(true), GuidAttribute("EFCFC590-FD68-418B-8539-791AB1C4B98A")]
	internal class StateManager : IStateManager
	{
		/// <summary>
		/// These flags become true only when ParseFromXmlNode receives a non-null node, and Clear
		/// resets them.
		/// </summary>
		private bool hasStateDefinition = false;
		private bool hasLightDefinition = false;
		
		private XmlNode xmlDefinitionNode = null;
		private XmlNode xmlLightDefinitionNode = null;

		#region private data members

		private List<ISubObject> subObjects = new List<ISubObject>();
		private List<ILightObject> lightObjects = new List<ILightObject>();

		#endregion


		// gets OSG state definition from object definition XML node
		// the result out parameter may be null
		internal void GetStateDefinition(string xmlFragment, ref XmlNode stateDefinitionNode, ref XmlNode lightDefinitionNode)
		{
			// Both results are reset first, so any parse failure below leaves them null and the
			// caller simply parses nothing.
			stateDefinitionNode = null;
			lightDefinitionNode = null;

			try
			{
				XmlDocument doc = new XmlDocument();

				// The string is encoded as UTF-16; XmlTextReader detects that encoding from the
				// byte order and content of the stream.
				byte[] byData = System.Text.Encoding.Unicode.GetBytes(xmlFragment);

				// Write it in the stream -> Seek -> Flush -> Position to 0 to read 
				MemoryStream ms = new MemoryStream(byData);
				// The stream is built over byData and Write copies the same bytes over themselves,
				// so the content is unchanged; Seek and Position then put the reader back at the
				// start.
				ms.Write(byData, 0, byData.Length);
				ms.Seek(0, SeekOrigin.Begin);
				ms.Flush();
				ms.Position = 0;
				XmlTextReader XmlTR = new XmlTextReader(ms);
				// With no resolver, external entities and DTDs named in the fragment are not
				// fetched.
				XmlTR.XmlResolver = null;
				doc.Load(XmlTR);

				// Absolute paths: the root element must be technique with no namespace, otherwise
				// both nodes stay null.
				stateDefinitionNode = doc.SelectSingleNode("/technique/StateDefinition");
				lightDefinitionNode = doc.SelectSingleNode("/technique/LightDefinition");
			}
			catch (NullReferenceException)
			{
			}
			catch (XmlException)
			{
				// first occurence of a crash when the source xml file contains a not escaped character.
				MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERROR_ESCAPE_CHARACTER());
			}
			catch (Exception)
			{
			}
		}


		// gets a list of Objectdefinitions
		internal XmlNodeList GetChildObjectDefinitions(XmlNode stateDefinition, XmlNamespaceManager nsmgr = null)
		{
			// Returns every child node, including comments and whitespace, so each one is later
			// parsed as a sub object or light object.
			return stateDefinition.ChildNodes;
		}


		internal void SetHasStateDefinition(bool bHasDefinition)
		{
			this.hasStateDefinition = bHasDefinition;
		}


		#region IStateManager Members

		/// <summary>
		/// Gets or sets the XmlNode representing the state definition
		/// </summary>
		public XmlNode Definition
		{
			get { return xmlDefinitionNode; }
			set { xmlDefinitionNode = value; }
		}

		/// <summary>
		/// Gets or sets the XmlNode representing the light definition
		/// </summary>
		public XmlNode LightDefinition
		{
			get { return xmlLightDefinitionNode; }
			set { xmlLightDefinitionNode = value; }
		}

		/// <summary>
		/// Parsed the given node and creates SubObject classes from it.
		/// </summary>
		/// <param name="stateDefinitionNode">XmlNode containing the state definition</param>
		/// <param name="lightDefinitionNode">XmlNode containing the light definition</param>
		/// <param name="nsmgr">The XML namespace manager, may be null </param>
		public void ParseFromXmlNode(XmlNode stateDefinitionNode, XmlNode lightDefinitionNode, XmlNamespaceManager nsmgr = null)
		{
			// if we have an XML node with definitions we will interpret it as 
			// ambient definitions and parse them into the IAmbientObject structure
			if (stateDefinitionNode != null)
			{
				hasStateDefinition = true;

				// Definition keeps the node itself; later changes to the XML document show through
				// it.
				this.Definition = stateDefinitionNode;

				// The list is recreated here if it is missing.
				if (subObjects == null)
					subObjects = new List<ISubObject>();

				XmlNodeList objectDefinitions = GetChildObjectDefinitions(this.Definition, nsmgr);
				
				// parse the definitions and fill up internal SubOject structure
				foreach (XmlNode objDefNode in objectDefinitions)
				{
					SubObject objDefinition = new SubObject();
					objDefinition.ParseByNamespace(objDefNode, nsmgr);
					// Parsed objects are appended, so parsing twice without Clear keeps the
					// earlier objects and adds new ones.
					AddSubObject(objDefinition);
				}
			}

			// if we have an XML node with definitions we will interpret it as 
			// ambient definitions and parse them into the IAmbientObject structure
			if (lightDefinitionNode != null)
			{
				hasLightDefinition = true;

				this.LightDefinition = lightDefinitionNode;

				// Same recreation as for the sub object list.
				if (this.lightObjects == null)
					this.lightObjects = new List<ILightObject>();

				XmlNodeList objectdefinitions = GetChildObjectDefinitions(this.LightDefinition, nsmgr);
				
				// parse the definitions and fill up internal SubOject structure
				foreach (XmlNode objDefNode in objectdefinitions)
				{
					LightObject lightObj = new LightObject();
					lightObj.ParseByNamespace(objDefNode, nsmgr);
					AddLightObject(lightObj);
				}
			}
		}


		/// <summary>
		/// Transforms the given fragment into a XML doc, extracts TVEditor nodes (ambient and light)
		/// and creates structured aggregated objects out of the found nodes aka 
		/// IAmbientObject storages
		/// </summary>
		/// <param name="xmlFragment">A string containing XML Tactile Visualization Object definitions</param>
		public void ParseXmlFragment(string xmlFragment)
		{
			// GetStateDefinition resets both to null on any parse error, and ParseFromXmlNode then
			// does nothing for a null node.
			XmlNode stateDef = null;
			XmlNode lightDef = null;

			// get state definition
			GetStateDefinition(xmlFragment, ref stateDef, ref lightDef);

			// parse the XML document to add the definitons
			this.ParseFromXmlNode(stateDef, lightDef);
		}


		/// <summary>
		/// Returns all subObjects
		/// </summary>
		public ISubObject[] SubObjects
		{
			get { return subObjects.ToArray(); }
		}


		/// <summary>
		/// Provides the client an option to add an object hold be a SubObject class
		/// </summary>
		/// <param name="subObject">An object referencing a SubObject</param>
		public void AddSubObject(ISubObject subObject)
		{
			// Null is silently ignored.
			if (subObject != null)
				subObjects.Add(subObject);
		}


		/// <summary>
		/// Replaces the object at the given location with a new one.
		/// </summary>
		/// <param name="i">Index of the atmosphere object to be replaced</param>
		/// <param name="subObject">The object referencing the new SubObject</param>
		public void SetSubObject(int i, ISubObject subObject)
		{
			// Unlike AddSubObject, a null object may be stored here.
			if (i >= 0 && i < subObjects.Count)
				subObjects[i] = subObject;
			else
				throw new System.IndexOutOfRangeException("StateManager.SetSubObject out of range " + i.ToString());
		}


		/// <summary>
		/// Provides the client the SubObject references at the given index
		/// </summary>
		/// <param name="i">Index of the subobject</param>							   
		public ISubObject GetSubObject(int i)
		{
			if (i >= 0 && i < subObjects.Count)
				return subObjects[i];
			else
				return null;
		}


		/// <summary>
		/// Returns all light objects
		/// </summary>
		public ILightObject[] LightObjects
		{
			get { return lightObjects.ToArray(); }
		}


		/// <summary>
		/// Provides the client an option to add an object hold be a SubObject class
		/// </summary>
		/// <param name="lightObject">An object referencing a SubObject</param>
		public void AddLightObject(ILightObject lightObject)
		{
			if (lightObject != null)
				lightObjects.Add(lightObject);
		}


		/// <summary>
		/// Replaces the object at the given location with a new one.
		/// </summary>
		/// <param name="i">Index of the atmosphere object to be replaced</param>
		/// <param name="lightObject">The object referencing the new SubObject</param>
		public void SetLightObject(int i, ILightObject lightObject)
		{
			// Unlike AddLightObject, a null object may be stored here.
			if (i >= 0 && i < lightObjects.Count)
				lightObjects[i] = lightObject;
			else
				throw new System.IndexOutOfRangeException("StateManager.SetLightObject out of range " + i.ToString());
		}


		/// <summary>
		/// Provides the client the SubObject references at the given index
		/// </summary>
		/// <param name="i">Index of the light object</param>							   
		public ILightObject GetLightObject(int i)
		{
			if (i >= 0 && i < lightObjects.Count)
				return lightObjects[i];
			else
				return null;
		}


		public bool HasStateDefinition
		{
			get { return this.hasStateDefinition; }
		}


		public bool HasLightDefinition
		{
			get { return this.hasLightDefinition; }
		}

		/// <summary>
		/// Provides the client an interface to invalidate its internal state.
		/// Furthermore we set HasStateDefinition and HasLightDefinition to false from this point on.
		/// </summary>
		public void Clear()
		{
			// The lists are emptied, so the getters, Add methods and counts go on working;
			// Definition and LightDefinition are kept.
			if (subObjects != null)
			{
				subObjects.Clear();
			}

			if (lightObjects != null)
			{
				lightObjects.Clear();
			}

			hasStateDefinition = false;
			hasLightDefinition = false;
		}

		public int GetSubObjectCount()
		{
			return subObjects.Count;
		}

		public int GetLightObjectCount()
		{
			return lightObjects.Count;
		}

		#endregion
	}
}
