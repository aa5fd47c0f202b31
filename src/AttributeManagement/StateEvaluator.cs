using System.Collections.Generic;

using System.Xml;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// state evaluators as tactile contact are not used by attribute manager
	/// but the coaster can create them. For this reason the evaluator is 
	/// implemented as generic type holder so the attribute manager can 
	/// read back and keep back any evaluator definition from the instance XML.
	/// </summary>
	internal class StateEvaluator : IStateEvaluator
	{
		#region Private Variables
		private string evalType = "";
		private string evalStateSource = "";
		private string evalFrom = "";
		private List<IStateParam> evalParams = new List<IStateParam>();
		#endregion

		/// <summary>
		/// Transforms the given XML node into a ParameterDefinition
		/// </summary>
		/// <param name="evalDefinition">XmlNode containing the Parameter definition</param>
		public void Parse(XmlNode evalDefinition)
		{
			ParseByNamespace(evalDefinition);
		}

		/// <summary>
		/// Transforms the given XML node into a ParameterDefinition
		/// </summary>
		/// <param name="evalDefinition">XmlNode containing the evaluator definition</param>
		/// <param name="nsmgr">The XML namespace manager, may be null </param>
		public void ParseByNamespace(XmlNode evalDefinition, XmlNamespaceManager nsmgr = null)
		{
			// A null node leaves all fields unchanged, so a reused evaluator keeps whatever an
			// earlier parse set.
			if (evalDefinition == null)
				return;

			// Only type, state_source and from are read; any other attribute is ignored and is not
			// kept for writing back.
			foreach (XmlAttribute attr in evalDefinition.Attributes)
			{
				switch (attr.Name)
				{
					case "type":
						evalType = attr.Value;
						break;
					case "state_source":
						evalStateSource = attr.Value;
						break;
					case "from":
						evalFrom = attr.Value;
						break;
					default:
						break;
				}
			}

			// the mandatory attribute type is missing
			if (evalType == "")
				return;

			// We assume with out any further check that state source is one of Instrumentation, Internal Sim or MotionData
			// so if not we set instrument
			if (evalStateSource != "Instrumentation" &&
				evalStateSource != "InternalSim" &&
				evalStateSource != "MotionData")
				evalStateSource = "Instrumentation";

			// from = 'standard' means the evaluator is using the instrumentation code given by source attribute
			if (evalFrom == "standard")
				evalFrom = "";

			// get the XML nodes describing the parameter of the evaluator
			// based on the StateEvaluator XSD schema the surrunding structure like <technique> etc. is missing
			// so we don't want knowing its name space and simple get all nodes with name "StateParam" , no matter in
			// which hierarchy level or under which surrunding structure they are.
			XmlNodeList paramNodes = StateParamFactory.GetEvalParamDefinitions(evalDefinition, nsmgr);

			// if we have any param nodes under the StateEvaluator node, we create a StateParam class from it 
			// that is added to the state evaluator as child element
			if (paramNodes.Count > 0)
			{
				// Each matching StateParam node becomes one entry, in document order, and is
				// appended to any params already held.
				foreach (XmlNode n in paramNodes)
				{
					// CreateStateParam returns null for a node without name, value_type or inner
					// text; that null is still added to the list, so Params and GetParam can yield
					// null entries.
					IStateParam param = StateParamFactory.CreateStateParam(n);

					// if a param node is within the evaluator definition, if should be a reference for
					// us.
					evalParams.Add(param);
				}
			}
		}

		#region IStateEvaluator Members

		/// <summary>
		/// A string used to created the scheduler code template for the coaster.
		/// Currently this seems not to be supported and nothing else is specified
		/// about it.
		/// </summary>
		public string Type { get => evalType; set => evalType = value; }

		/// <summary>
		/// Instrumentation, InternalSim or MotionData pr empty.
		/// </summary>
		public string StateSource { get => evalStateSource; set => evalStateSource = value; }

		/// <summary>
		/// The library file the source is in or empty if 'standard' in the instance XML.
		/// The maintenance script will take care about.
		/// </summary>
		public string From { get => evalFrom; set => evalFrom = value; }

		/// <summary>
		/// Returns all parameters
		/// </summary>
		public IStateParam[] Params
		{
			// Returns a copy of the list, so changing the array does not change the evaluator; use
			// AddParam or SetParam instead.
			get { return evalParams.ToArray(); }
		}

		/// <summary>
		/// Provides the client an option to add a evalutor definition hold be
		/// the StateParamBase class.
		/// </summary>
		/// <param name="param">A state evaluator holding its parameters as defined in the InstanceXML</param>
		public void AddParam(IStateParam param)
		{
			// Null is silently ignored here, unlike the parse loop above, which stores nulls.
			if (param != null)
				evalParams.Add(param);
		}

		/// <summary>
		/// Replaces the evaluator at the given index
		/// </summary>
		/// <param name="i">Index of the evaluator to be replaced</param>
		/// <param name="param">The new evaluator to be added at the given index</param>
		public void SetParam(int i, IStateParam param)
		{
			// A null replacement is ignored before the index is checked, so a bad index with a
			// null param does not throw.
			if (param == null)
				return;

			// Valid indexes are 0 to Count - 1; anything else throws IndexOutOfRangeException
			// rather than ArgumentOutOfRangeException.
			if (i >= 0 && i < evalParams.Count)
				evalParams[i] = param;
			else
				throw new System.IndexOutOfRangeException("StateEvaluator.SetParam out of range " + i.ToString());
		}

		/// <summary>
		/// Returns the parameter at the given index.
		/// </summary>
		/// <param name="i"></param>
		public IStateParam GetParam(int i)
		{
			// Out of range returns null instead of throwing, unlike SetParam.
			if (i >= 0 && i < evalParams.Count)
				return evalParams[i];
			else
				return null;
		}
		#endregion
	}
}
