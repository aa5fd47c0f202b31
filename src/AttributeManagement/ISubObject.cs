/*
 * A COM-visible contract for a sub-object configured from an XML definition node, which holds a
 * name, a state source, initial and default state names, and indexed collections of states and
 * evaluators.
 */
using System.Xml;
using System.Runtime.InteropServices;
namespace torneTec.AttributeManagement
{
    [ComVisible(true)]
	public interface ISubObject
	{
		#region Interface Methods

		void Parse(System.Xml.XmlNode subObjDefinition);

		#endregion


		#region Interface Properties

		string StateSource { get; set; }

		/// <summary>
		/// Classifies StateSource as an instrument, internal simulation or motion data variable.
		/// </summary>
		torneTec.AttributeManagement.StateSourceType SourceType { get; set; }

		string Name { get; set; }

		string InitialStateName { get; set; }

		string DefaultStateName { get; set; }

		torneTec.AttributeManagement.IState[] States { get; }

		torneTec.AttributeManagement.IStateEvaluator[] Evaluators { get; }

		#endregion


		#region Interface Methods

		void AddState(torneTec.AttributeManagement.IState state);

		/// <summary>
		/// Each collection has read-only array access, plus index-based get and set and an add
		/// method.
		/// </summary>
		void SetState(int i, torneTec.AttributeManagement.IState state);

		torneTec.AttributeManagement.IState GetState(int i);

		void AddEvaluator(torneTec.AttributeManagement.IStateEvaluator param);

		void SetEvaluator(int i, torneTec.AttributeManagement.IStateEvaluator param);

		torneTec.AttributeManagement.IStateEvaluator GetEvaluator(int i);

		#endregion
	}
}
