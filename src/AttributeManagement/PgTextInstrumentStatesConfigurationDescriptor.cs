/*
 * Lists the states of a multi-state text instrument for a collection editor, wrapping each state
 * in its own configuration descriptor. Add, delete and move requests are passed on to the
 * instrument. The instrument is found through the first state of the wrapped list, so with an
 * empty list those requests do nothing. The constructor subscribes to the instrument's ListChanged
 * event to rebuild the descriptor list after each change, and Dispose removes that subscription
 * and drops the list.
 */
using System.Collections;
using System.Collections.Generic;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Descriptor for multi state text instruments (text with value ranges, like "above 90 is hot" and "below 10 is cold").
	/// </summary>
	internal class PgTextInstrumentStatesConfigurationDescriptor : ConfigurationCollectionDescriptor, IEnumerable<PgTextStateConfigurationDescriptor>, System.IDisposable
	{
		#region Constructors and Destructor
		public PgTextInstrumentStatesConfigurationDescriptor(IEnumerable instance) : base (instance) 
		{
			List<PgDefaultTextState> states = instance as List<PgDefaultTextState>;

			foreach (PgDefaultTextState state in states)
			{
				statesConfigurationList.Add(new PgTextStateConfigurationDescriptor(state)); 
			}

			if(Instrument != null)
			{
				// While this subscription stays in place, the instrument keeps this descriptor
				// reachable.
				Instrument.ListChanged += new System.EventHandler(States_ListChanged);
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The list of states holded by the PgTextInstrument changed.
		/// In this case, refresh the view.
		/// </summary>
		private void States_ListChanged(object sender, System.EventArgs e)
		{
			UpdateList();
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Updates the view of the states configuration.
		/// </summary>
		private void UpdateList()
		{
			// Rebuilt from scratch: every descriptor is replaced, and the list stays empty when no
			// instrument can be found.
			statesConfigurationList.Clear();

			if (Instrument == null)
			{
				return;
			}
			else
			{
				foreach (PgDefaultTextState state in Instrument.InstrumentStates)
				{
					statesConfigurationList.Add(new PgTextStateConfigurationDescriptor(state));
				}
			}
		}
		#endregion

		#region IEnumerable Member
		public IEnumerator<PgTextStateConfigurationDescriptor> GetEnumerator()
		{
			return statesConfigurationList.GetEnumerator();
		}
		#endregion

		#region IEnumerable Member
		IEnumerator IEnumerable.GetEnumerator()
		{
			return statesConfigurationList.GetEnumerator();
		}
		#endregion

		public override bool IsMoveDownSupported(ConfigurationDescriptor descriptor)
		{
			if(descriptor == null)
			{
				return false;
			}

			PgDefaultTextState textState = descriptor.Instance as PgDefaultTextState;
			if (textState == null)
			{
				return false;
			}

			int index = textState.ParentInstrument.InstrumentStates.IndexOf(textState);
			// The first and last states can never move down, so with four states only indexes 1
			// and 2 qualify.
			return index != textState.ParentInstrument.InstrumentStates.Count - 1 && index != 0;
		}

		public override bool IsMoveUpSupported(ConfigurationDescriptor descriptor)
		{
			if (descriptor == null)
			{
				return false;
			}

			PgDefaultTextState textState = descriptor.Instance as PgDefaultTextState;
			if (textState == null)
			{
				return false;
			}

			int index = textState.ParentInstrument.InstrumentStates.IndexOf(textState);
			// States at index 0 and 1 cannot move up, so the first entry never moves and no state
			// can be moved above it.
			return index > 1;
		}

		public override bool IsAddSupported()
		{
			return true;
		}

		public override bool IsDeletingSupported(ConfigurationDescriptor descriptor)
		{
			// Only PgTextState objects can be deleted; other PgDefaultTextState objects stay in
			// the list.
			return descriptor.Instance is PgTextState;
		}


		#region Add/Remove Item

		public override void Add(ConfigurationCollectionAddElementInfo infoText)
		{
			if (Instrument != null)
			{
				// Nothing is added here directly; the instrument creates the new state.
				Instrument.AddState();
			}
		}
		
		public override void Delete(ConfigurationDescriptor descriptor)
		{
			if (Instrument != null)
			{
				// The instrument removes the state before the base class deletes its descriptor.
				Instrument.RemoveState(descriptor.Instance as PgDefaultTextState);
			}
			
			base.Delete(descriptor);
		}
		#endregion

		public override void MoveDown(ConfigurationDescriptor descriptor)
		{
			if (Instrument != null)
			{
				Instrument.MoveDown(descriptor.Instance as PgDefaultTextState);
			}
		}
		
		public override void MoveUp(ConfigurationDescriptor descriptor)
		{
			if (Instrument != null)
			{
				Instrument.MoveUp(descriptor.Instance as PgDefaultTextState);
			}
		}

		#region Properties
		/// <summary>
		/// Getter for instrument this text state configuration descriptor belongs to.
		/// </summary>
		private PgMultiStateTextInstrument Instrument
		{
			get
			{
				// The instrument comes from the first state's ParentInstrument, so all states in
				// the list are taken to belong to that one instrument.
				List<PgDefaultTextState> stateParameters = Instance as List<PgDefaultTextState>;

				if ((stateParameters == null) || (stateParameters.Count < 1))
				{
					return null;
				}

				PgDefaultTextState stateParameterObject = stateParameters[0];
				return stateParameterObject == null ? null : stateParameterObject.ParentInstrument; 
			}
		}
		#endregion

		public void Dispose()
		{
			if (Instrument != null)
			{
				// Removing a freshly created delegate works because delegates compare equal by
				// target and method.
				Instrument.ListChanged -= new System.EventHandler(States_ListChanged);
			}
			statesConfigurationList.Clear();
			// After this, the descriptor cannot be enumerated again.
			statesConfigurationList = null;
		}
		private List<PgTextStateConfigurationDescriptor> statesConfigurationList = new List<PgTextStateConfigurationDescriptor>();
	}
}
