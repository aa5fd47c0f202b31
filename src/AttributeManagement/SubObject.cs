using System.Collections.Generic;
using System.Xml;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Storage class for osg states not additional evaluator funktions as tactile contact yet.
	/// The state is read from the given XML node and stored for repeated usage
	/// as well the state creator can write back the to the states aggrageted within this 
	/// storage to UIP XML compositions to make the configuration persistent.
	/// </summary>
	internal class SubObject : ISubObject
	{
		#region private attributes

		private string subObjectName = "";
		private string stateSource = "";
		private string initialStateName = "";
		private string defaultStateName = "";
		private List<IState> states = new List<IState>();
		private List<IStateEvaluator> evaluators = new List<IStateEvaluator>();

		/// <summary>
		/// Left at the enum default when the node has no StateSource child.
		/// </summary>
		private StateSourceType sourceType;

		#endregion

		// gets OSG state definition from object definition XML node
		// the result out parameter may be null
		private XmlNode GetStateSourceDefinition(XmlNode subObjectDefinition, XmlNamespaceManager nsmgr = null)
		{
			XmlNode stateSourceDefinitionNode = null;

			if (subObjectDefinition != null)
			{
				if (nsmgr != null)
					stateSourceDefinitionNode = subObjectDefinition.SelectSingleNode("col:StateSource", nsmgr);
				else
					stateSourceDefinitionNode = subObjectDefinition.SelectSingleNode("StateSource");
			}

			return stateSourceDefinitionNode;
		}


		// gets a list of Objectdefinitions
		// the result out parameter may be null
		private XmlNodeList GetStateDefinitions(XmlNode subObjectDefinition, XmlNamespaceManager nsmgr = null)
		{
			XmlNodeList childNodes = null;

			if (nsmgr != null)
				childNodes = subObjectDefinition.SelectNodes("col:State", nsmgr);
			else
				childNodes = subObjectDefinition.SelectNodes("State");

			return childNodes;
		}


		// gets a list of Objectdefinitions
		// the result out parameter may be null
		private XmlNodeList GetEvaluatorDefinitions(XmlNode subObjectDefinition, XmlNamespaceManager nsmgr = null)
		{
			XmlNodeList childNodes = null;

			if (nsmgr != null)
				childNodes = subObjectDefinition.SelectNodes("col:StateEvaluator", nsmgr);
			else
				childNodes = subObjectDefinition.SelectNodes("StateEvaluator");

			return childNodes;
		}

		#region ISubObject Members

		/// <summary>
		/// Transforms the given XML node into a SubObject structure
		/// </summary>
		/// <param name="subObjDefinition">XmlNode containing the SubObject definition</param>
		public void Parse(XmlNode subObjDefinition)
		{
			ParseByNamespace(subObjDefinition);
		}

		/// <summary>
		/// Transforms the given XML node into a SubObject structure
		/// </summary>
		/// <param name="subObjDefinition">XmlNode containing the SubObject definition</param>
		/// <param name="nsmgr">The XML namespace manager, may be null </param>
		public void ParseByNamespace(XmlNode subObjDefinition, XmlNamespaceManager nsmgr = null)
		{
			if (subObjDefinition == null)
				return;

			// as a parent node always has a name and it is mandatory, we can assume, that it is at index [0]
			this.subObjectName = subObjDefinition.Attributes[0].InnerText;

			XmlNode stateSourceDefinitionNode = this.GetStateSourceDefinition(subObjDefinition, nsmgr);

			// we need at least a state source definition in an ambient definition
			// and so we expect this code works only for ambient definitions
			if (stateSourceDefinitionNode != null)
			{
				// Reads the first attribute of StateSource; a StateSource without attributes
				// throws. Any unknown value, including a missing match, maps to Instrument.
				switch (stateSourceDefinitionNode.Attributes[0].InnerText)
				{
					case "MotionData":
						this.sourceType = StateSourceType.MotionData;
						break;

					case "InternalSim":
						this.sourceType = StateSourceType.InternalSimulation;
						break;

					case "Instrument":
					default:
						this.sourceType = StateSourceType.Instrument;
						break;
				}
					
				// The text content is kept separately from the first attribute, which only decides
				// the source type.
				this.stateSource = stateSourceDefinitionNode.InnerText;
			}

			XmlNodeList evaluatorDefinitions = GetEvaluatorDefinitions(subObjDefinition, nsmgr);
			// Evaluators are appended, so parsing the same object twice duplicates them.
			foreach (XmlNode evalNode in evaluatorDefinitions)
			{
				StateEvaluator evaluator = new StateEvaluator();
				evaluator.ParseByNamespace(evalNode, nsmgr);
				evaluators.Add(evaluator);
			}

			XmlNode defaultStateDefinition = null;
			if (nsmgr != null)
				defaultStateDefinition = subObjDefinition.SelectSingleNode("col:DefaultState", nsmgr);
			else
				defaultStateDefinition = subObjDefinition.SelectSingleNode("DefaultState");

			if (defaultStateDefinition != null)
			{
				// The default state is added before the normal states, so when present it is
				// always at index 0 of a freshly parsed object.
				State state = new State();
				state.ParseByNamespace(defaultStateDefinition, nsmgr);
				states.Add(state);

				// Only the name is kept; no check is made that it differs from the names of the
				// normal states.
				this.defaultStateName = state.Name;
			}

			XmlNodeList stateDefinitions = GetStateDefinitions(subObjDefinition, nsmgr);
			
			// State container can be empty 
			foreach (XmlNode stateNode in stateDefinitions)
			{
				State state = new State();
				state.ParseByNamespace(stateNode, nsmgr);
				states.Add(state);
			}

			XmlNode initialStateDefinition = null;
			if (nsmgr != null)
				initialStateDefinition = subObjDefinition.SelectSingleNode("col:InitialState", nsmgr);
			else
				initialStateDefinition = subObjDefinition.SelectSingleNode("InitialState");

			if (initialStateDefinition != null)
			{
				// Only the name text is kept; it is not checked against the parsed states.
				this.initialStateName = initialStateDefinition.InnerText;
			}
		}


		/// <summary>
		/// Returns all states
		/// </summary>
		public IState[] States
		{
			get { return states.ToArray(); }
		}


		/// <summary>
		/// Returns all evaulators
		/// </summary>
		public IStateEvaluator[] Evaluators
		{
			get { return evaluators.ToArray(); }
		}



		/// <summary>
		/// Provides the client an option to add an object hold be a State class
		/// </summary>
		/// <param name="state">An object referencing a State</param>
		public void AddState(IState state)
		{
			if (state != null)
				states.Add(state);
		}



		/// <summary>
		/// Replaces the object at the given location with a new one.
		/// </summary>
		/// <param name="i">Index of the atmosphere object to be replaced</param>
		/// <param name="state">The object referencing the new State</param>
		public void SetState(int i, IState state)
		{
			// Unlike AddState, a null state may be stored here.
			if (i >= 0 && i < states.Count)
				states[i] = state;
			else
				throw new System.IndexOutOfRangeException("SubObject.SetState out of range " + i.ToString());
		}

		/// <summary>
		/// Provides the client the State at the given index
		/// </summary>
		/// <param name="i">Index of the subobject</param>							   
		public IState GetState(int i)
		{
			if (i >= 0 && i < states.Count)
				return states[i];
			else
				return null;
		}

		/// <summary>
		/// Provides the client an option to add an object hold be a StateEvaluator class
		/// </summary>
		/// <param name="eval">An object referencing a StateEvaluator</param>
		public void AddEvaluator(IStateEvaluator eval)
		{
			if (eval != null)
				evaluators.Add(eval);
		}

		/// <summary>
		/// Replaces the evaluator at the given index
		/// </summary>
		/// <param name="i">Index of the evaluator to be replaced</param>
		/// <param name="eval">The new evaluator to be added at the given index</param>
		public void SetEvaluator(int i, IStateEvaluator eval)
		{
			// Unlike AddEvaluator, a null evaluator may be stored here.
			if (i >= 0 && i < evaluators.Count)
				evaluators[i] = eval;
			else
				throw new System.IndexOutOfRangeException("SubObject.SetEvaluator out of range " + i.ToString());
		}

		/// <summary>
		/// Provides the client the evaluator at the given index
		/// </summary>
		/// <param name="i">Index of the evaluator</param>							   
		public IStateEvaluator GetEvaluator(int i)
		{
			if (i >= 0 && i < evaluators.Count)
				return evaluators[i];
			else
				return null;
		}

		/// <summary>
		/// The state source of the sub object
		/// </summary>
		public string StateSource { get => stateSource; set => stateSource = value; }

		public StateSourceType SourceType { get => sourceType; set => sourceType = value; }

		public string Name { get => subObjectName; set => subObjectName = value; }

		public string InitialStateName { get => initialStateName; set => initialStateName = value; }

		public string DefaultStateName { get => defaultStateName; set => defaultStateName = value; }

		#endregion
	}
}
