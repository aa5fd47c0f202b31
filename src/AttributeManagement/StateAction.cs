using System;
using System.Collections.Generic;
using System.Xml;


namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Actions are components of States.
    /// An Action combines an animation type (ActionType) and
    /// a transformation type (Target) with an optional reference
    /// (From) that defines a reference point for relative
    /// transformations, a reference space for coordinate
    /// transformations and axes, as well as an optional animation
    /// or transformation parameter.
    /// </summary>
	class StateAction : IStateAction
	{
		private string actionType = "";
		private string actionTarget = "";
		private string actionFrom = "";
		private List<IStateParam> actionParams = new List<IStateParam>();

		#region IStateAction members
        /// <summary>
        /// Parses the specified action definition.
        /// The view manager writes these ones into the animation file.
        /// It is part of the stateMachine>state definition.
        /// Defines parameters etc.
        /// </summary>
        /// <param name="actionDefinition">XML node for state action node.</param>
		public void Parse(XmlNode actionDefinition)
		{
            ParseByNamespace(actionDefinition);
		}

        /// <summary>
        /// Parses the specified action definition.
        /// The view manager writes these ones into the animation file.
        /// It is part of the stateMachine>state definition.
        /// Defines parameters etc.
        /// </summary>
        /// <param name="actionDefinition">XML node for state action node.</param>
        /// <param name="nsmgr">XmlNamespaceManager with dsattr namespace added.</param>
        public void ParseByNamespace(XmlNode actionDefinition, XmlNamespaceManager nsmgr = null)
        {
			if (actionDefinition == null)
			{
				return;
			}

			foreach (XmlAttribute stateActionAttribute in actionDefinition.Attributes)
			{
				switch (stateActionAttribute.Name)
				{
					case "type":
						actionType = stateActionAttribute.Value;
						break;
					case "target":
						actionTarget = stateActionAttribute.Value;
						break;
					case "from":
						actionFrom = stateActionAttribute.Value;
						break;
				}
			}

			// An action without a type or target stops here, before its parameters are read, so it
			// ends up with no Params.
			if (actionType == "")
			{
				return;
			}

			if (actionTarget == "")
			{
				return;
			}

			// from = "standard" means that no from is set
			if (actionFrom == "standard")
			{
				actionFrom = "";
			}

            XmlNodeList evalParamNodeList = StateParamFactory.GetEvalParamDefinitions(actionDefinition, nsmgr);

            // Each EvalParam node is added in document order. Whatever CreateStateParam returns is
            // added as-is, including null, without the check AddParam applies.
            if (evalParamNodeList.Count > 0)
            {
                foreach (XmlNode evalParamNode in evalParamNodeList)
                {
                    IStateParam stateParam = StateParamFactory.CreateStateParam(evalParamNode);

                    this.actionParams.Add(stateParam);
                }
            }
        }
        #endregion

        #region IStateAction members

        /// <summary>
        /// Gets or sets the action type.
        /// </summary>
        /// <value>
        /// The action type.
        /// </value>
        public string Type
        {
            get { return actionType; }
            set { actionType = value; }
        }

        /// <summary>
        /// Gets or sets the action's transformation target.
        /// </summary>
        /// <value>
        /// The action transformation target.
        /// </value>
        public string Target
        {
            get { return actionTarget; }
            set { actionTarget = value; }
        }

        /// <summary>
        /// Gets or sets the action "from" value. One of preset ReferencePoint's.
        /// </summary>
        /// <value>
        /// The "from" value.
        /// </value>
        public string From
        {
            get { return actionFrom; }
            set { actionFrom = value; }
        }

        /// <summary>
        /// Gets the action parameters used to animate.
        /// </summary>
        public IStateParam[] Params
		{
            // Returns a snapshot; changes to the array do not alter the action.
            get { return actionParams.ToArray(); }
		}

        /// <summary>
        /// Adds a parameter to the state action.
        /// May be used more than once (e.g.) to clone states
        /// having an Eval expression.
        /// </summary>
        /// <param name="param">
        /// Param to be added.
        /// </param>
        public void AddParam(IStateParam param)
        {
			if (param != null)
			{
                actionParams.Add(param);
			}
        }

        /// <summary>
        /// Sets a new StateParam value.
        /// </summary>
        /// <param name="i">The index of the StateParam.</param>
        /// <param name="param">The state param interface with the value to set.</param>
        /// <exception cref="System.IndexOutOfRangeException">Indexes are 0-based, exception when index not smaller than the number of parameters.</exception>
        public void SetParam(int i, IStateParam param)
        {            
			// A null param is ignored before the index check, so a bad index together with null
			// does not throw.
			if (param == null)
			{
				return;
			}

			if ((i >= 0) && (i < actionParams.Count))
			{
			    actionParams[i] = param;
			}
			else
			{
				throw new IndexOutOfRangeException("StateAction.SetParam out of range " + i.ToString());
			}
        }

        /// <summary>
        /// Gets a StateAction's parameter.
        /// </summary>
        /// <param name="i">The index of the StateAction.</param>
        /// <returns>The parameter.</returns>
        public IStateParam GetParam(int i)
        {
            if ((i >= 0) && (i < actionParams.Count))
            {
                return actionParams[i];
            }
            else
            {
                // Out-of-range indexes give null instead of an exception.
                return null;
            }
        }
		#endregion
	}
}
