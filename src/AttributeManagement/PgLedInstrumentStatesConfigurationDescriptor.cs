using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Exposes a multi-state LED instrument's state list to the property grid, with one descriptor
    /// per state. It is kept in sync through the instrument's ListChanged event.
    /// </summary>
    internal class PgLedInstrumentStatesConfigurationDescriptor : ConfigurationCollectionDescriptor, IEnumerable<PgLedStateConfigurationDescriptor>, IDisposable
    {
        List<PgLedStateConfigurationDescriptor> statesConfigurationList = new List<PgLedStateConfigurationDescriptor>();

        public PgLedInstrumentStatesConfigurationDescriptor(IEnumerable instance)
            : base(instance)
        {
            // Create the descriptor list of all configured LED states
            List<PgDefaultLedState> states = instance as List<PgDefaultLedState>;
            // The instance is expected to be a List of PgDefaultLedState. Any other type leaves
            // states null and the loop throws.
            foreach (PgDefaultLedState state in states)
            {                
                statesConfigurationList.Add(new PgLedStateConfigurationDescriptor(state));
            }

            // register notification
            if (this.Instrument != null)
                Instrument.ListChanged += new EventHandler(States_ListChanged);
        }

        void States_ListChanged(object sender, EventArgs e)
        {
            UpdateList();
        }


        void UpdateList()
        {
            // The list is rebuilt from scratch so that order, additions and removals all match the
            // instrument.
            statesConfigurationList.Clear();
            if (Instrument == null)
                return;

            foreach (PgDefaultLedState state in Instrument.InstrumentStates)
            {
                statesConfigurationList.Add(new PgLedStateConfigurationDescriptor(state));
            }
        }

        #region IEnumerable<PgLedStateConfigurationDescriptor> members
        /// <summary>
        /// Gets the enumerator
        /// </summary>
        /// <returns>Enumerator</returns>
        public IEnumerator<PgLedStateConfigurationDescriptor> GetEnumerator()
        {
            return statesConfigurationList.GetEnumerator();
        }
        #endregion

        #region IEnumerable members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return statesConfigurationList.GetEnumerator();
        }

        #endregion

        #region  support move up/down and XYChart
        /// <summary>
        /// Checks whether the given state can be moved down
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns>Returns <c>false</c> if the given descriptor is <c>null</c></returns>
        public override bool IsMoveDownSupported(ConfigurationDescriptor descriptor)
        {
            if (descriptor == null)
                return false;

            PgDefaultLedState state = descriptor.Instance as PgDefaultLedState;
            if (state == null)
                return false;

            // Index 0 is pinned: it can neither move down nor be passed by moving up. The last
            // entry cannot move down.
            int index = state.ParentInstrument.InstrumentStates.IndexOf(state);
            return index != state.ParentInstrument.InstrumentStates.Count - 1 && index != 0;
        }

        /// <summary>
        /// Checks whether the given state can be moved up
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns>Returns <c>false</c> if the given descriptor is <c>null</c></returns>
        public override bool IsMoveUpSupported(ConfigurationDescriptor descriptor)
        {
            if (descriptor == null)
                return false;

            PgDefaultLedState state = descriptor.Instance as PgDefaultLedState;
            if (state == null)
                return false;

            int index = state.ParentInstrument.InstrumentStates.IndexOf(state);
            // Only entries from index 2 upward can move up, so nothing is swapped into slot 0.
            return index > 1;
        }

        /// <summary>
        /// Checks whether add of a new entry is supported
        /// </summary>
        /// <returns><c>true</c></returns>
        public override bool IsAddSupported()
        {
            return true;
        }
        /// <summary>
        /// Checks whether delete of an existing entry is supported
        /// </summary>
        /// <param name="descriptor">The current descriptor object</param>
        /// <returns><c>true</c> if the argument's instance is a <c>PgLedState</c></returns>
        public override bool IsDeletingSupported(ConfigurationDescriptor descriptor)
        {
            // Only PgLedState entries can be deleted. A plain PgDefaultLedState, such as the first
            // entry, cannot.
            return (descriptor.Instance is PgLedState);
        }

        /// <summary>
        /// Adds a new entry, if supported
        /// </summary>
        public override void Add(ConfigurationCollectionAddElementInfo infoText)
        {

            PgMultiStateLedInstrument controller = Instrument;
            if (controller != null)
            {
                // With an empty list no instrument is found, so Add does nothing.
                controller.AddState();
            }
        }


        /// <summary>
        /// Removes a LED state instance from the containing <c>PgMultiStateLedInstrument</c>'s list.
        /// </summary>
        /// <param name="descriptor">Current descriptor object</param>
        public override void Delete(ConfigurationDescriptor descriptor)
        {
            if (Instrument != null)
            {
                // The state is removed from the instrument before the base delete runs.
                Instrument.RemoveState(descriptor.Instance as PgDefaultLedState);
            }
            base.Delete(descriptor);
        }


        #region XYChanged attribute handling for moving
        /// <summary>
        /// Moves the given state down
        /// </summary>
        /// <param name="descriptor"></param>
        public override void MoveDown(ConfigurationDescriptor descriptor)
        {
            if (Instrument != null)
            {
                Instrument.MoveDown(descriptor.Instance as PgDefaultLedState);
            }
        }

        /// <summary>
        /// Moves the given state up
        /// </summary>
        /// <param name="descriptor"></param>
        public override void MoveUp(ConfigurationDescriptor descriptor)
        {
            if (Instrument != null)
            {
                Instrument.MoveUp(descriptor.Instance as PgDefaultLedState);
            }
        }
        #endregion

        #endregion

        private PgMultiStateLedInstrument Instrument
        {
            get
            {
                // The owning instrument is taken from the first state. Null is returned when the
                // list is empty or its first entry is null.
                List<PgDefaultLedState> states = Instance as List<PgDefaultLedState>;
                if (states == null || states.Count < 1)
                    return null;

                PgDefaultLedState state = states[0];
                if (state == null)
                    return null;

                return state.ParentInstrument;

            }
        }

        #region IDisposable Members

        /// <summary>
        /// implement cleanup
        /// </summary>
        public void Dispose()
        {
            // The handler is removed from the instrument reached through the current first state,
            // the same way it was found when it was registered.
            if (this.Instrument != null)
                this.Instrument.ListChanged -= new EventHandler(States_ListChanged);

            statesConfigurationList.Clear();
            // After Dispose, enumerating throws because the list is null.
            statesConfigurationList = null;
        }

        #endregion
    }
}
