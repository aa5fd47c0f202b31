using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;


namespace torneTec.AttributeManagement
{
    /// <summary>
    /// States are components of StateMachines.
    /// A State contains one or more StateActions, and represents one state
    /// in a StateMachine. 
    /// </summary>
    class State : IState
    {
        private List<IStateAction> stateActions = new List<IStateAction>();
        private string stateName = "";
        private string stateValueType = "float";
        private string valString = "";
        private string endValString = "";

        private object stateValue = 0.0f;
        private object stateEndValue;
        private bool hasEndValue = false;

        /// <summary>
        /// Only "float" and "int" are recognised; any other type name yields null. Text that cannot
        /// be parsed makes ConvertFrom throw.
        /// </summary>
        internal object ParseValueByValueType(string value_type, string value)
        {
            object stateValue = null;

            if (value_type == "float")
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
                // The converter parses using the invariant culture, so the decimal separator does
                // not depend on the machine settings.
                stateValue = (float)converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
            else if (value_type == "int")
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(Int32));
                stateValue = (Int32)converter.ConvertFrom(value);
            }

            return stateValue;
        }

        internal XmlNodeList GetStateActionDefinitions(XmlNode stateDefinition, XmlNamespaceManager nsmgr = null)
        {
            XmlNodeList instanceNodeList = null;

            if (nsmgr != null)
            {
                // In the namespaced case the "col" prefix is used here, so nsmgr must map "col" as
                // well as "dsattr".
                instanceNodeList = stateDefinition.SelectNodes("col:StateAction", nsmgr);
            }
            else
            {
                instanceNodeList = stateDefinition.SelectNodes("StateAction");
            }

            return instanceNodeList;
        }

        #region IStateDefinition implementations

        /// <summary>
        /// Parses the specified state definition from the stateMachine tag.
        /// The view manager writes these ones into the animation file. 
        /// </summary>
        /// <param name="stateDefinition">XML node of state tag.</param>
        public void Parse(XmlNode stateDefinition)
        {
            ParseByNamespace(stateDefinition);
        }

        /// <summary>
        /// Parses the specified state definition from the stateMachine tag with namespace.
        /// The view manager writes these ones into the animation file.
        /// </summary>
        /// <param name="stateDefinition">XML node of state tag.</param>
        /// <param name="nsmgr">XmlNamespaceManager with dsattr namespace added.</param>
        public void ParseByNamespace(XmlNode stateDefinition, XmlNamespaceManager nsmgr = null)
        {
            if (stateDefinition == null)
            {
                return;
            }

            foreach (XmlAttribute valueAttribute in stateDefinition.Attributes)
            {
                switch (valueAttribute.Name)
                {
                    case "name":
                        stateName = valueAttribute.Value;
                        break;
                    case "value_type":
                        stateValueType = valueAttribute.Value;
                        break;
                    case "value":
                        valString = valueAttribute.Value;
                        break;
                    case "end_value":
                        endValString = valueAttribute.Value;
                        break;
                }
            }

            // the value means nothing for a state if it doesn't have any value.
            if (valString == "")
            {
                return;
            }
            //parse the value
            stateValue = ParseValueByValueType(stateValueType, valString);

            // end value is optional only input when it's available.
            if (endValString != "")
            {
                stateEndValue = ParseValueByValueType(stateValueType, endValString);
                hasEndValue = true;
            }

            XmlNodeList stateActionNodeList = GetStateActionDefinitions(stateDefinition, nsmgr);
            // Actions are added after any already present, so parsing twice duplicates them.
            foreach (XmlNode actionNode in stateActionNodeList)
            {
                StateAction actionDefinition = new StateAction();
                actionDefinition.ParseByNamespace(actionNode, nsmgr);
                this.stateActions.Add(actionDefinition);
            }
        }
        #endregion

        #region IState members
        /// <summary>
        /// Gets the actions belonging to the state.
        /// </summary>
        /// <value>
        /// The actions defining the animation matrix assigned to a state.
        /// </value>
        public IStateAction[] Actions
        {
            // Returns a copy, so changes to the array do not reach the state; use AddAction or
            // SetAction instead.
            get { return stateActions.ToArray(); }
        }

        /// <summary>
        /// Adds an action to the state, with some effect on the animation matrix.
        /// StateAction will define the animation matrix.
        /// </summary>
        /// <param name="action">
        /// Action to be added to the state.
        /// </param>
        public void AddAction(IStateAction action)
        {
            // A null action is ignored silently. SetAction, by contrast, stores null without
            // checking.
            if (action != null)
            {
                stateActions.Add(action);
            }
        }

        /// <summary>
        /// Sets a new StateAction.
        /// </summary>
        /// <param name="i">The index of the StateAction.</param>
        /// <param name="action">The action for the state.</param>
        /// <exception cref="System.IndexOutOfRangeException">Indexes are 0-based, exception when index not smaller than the number of actions.</exception>
        public void SetAction(int i, IStateAction action)
        {
            if ((i >= 0) && (i < stateActions.Count))
            {
                stateActions[i] = action;
            }
            else
            {
                // Throws only when the index is outside the range 0 to Count-1; it never adds a
                // new entry.
                throw new IndexOutOfRangeException("State.SetAction out of range " + i.ToString());
            }
        }

        /// <summary>
        /// Gets a state action.
        /// </summary>
        /// <param name="i">The index of the action.</param>
        /// <returns>The state action.</returns>
        public IStateAction GetAction(int i)
        {
            if ((i >= 0) && (i < stateActions.Count))
            {
                return stateActions[i];
            }
            else
            {
                // Out-of-range indexes return null instead of throwing, unlike SetAction.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the name of the state.
        /// Should be unique in a StateMachine, otherwise switching states
        /// will generate offsets or leaps in the animation matrix.
        /// </summary>
        /// <value>
        /// The state name.
        /// </value>
        public string Name
        {
            get { return stateName; }
            set { stateName = value; }
        }

        /// <summary>
        /// Get or Set the Value type of the attributes.
        /// </summary>
        public string ValueType
        {
            get { return stateValueType; }
            set { stateValueType = value; }
        }

        /// <summary>
        /// Get or Set the start value of the attribute.
        /// </summary>
        public object Value
        {
            get { return stateValue; }
            set { stateValue = value; }
        }

        /// <summary>
        /// Gets or sets stateEndValue.
        /// </summary>
        /// <value>
        /// The State end value.
        /// </value>
        public object EndValue
        {
            get { return stateEndValue; }
            set { stateEndValue = value; }
        }

        /// <summary>
        /// Gets or sets bool HasEndValue. Checks if the state has an endvalue or not.
        /// </summary>
        /// <value>
        /// The has end value.
        /// </value>
        public bool HasEndValue
        {
            get { return hasEndValue; }
            set { hasEndValue = value; }
        }
        #endregion
    }
}
