/*
 * Presents the picture states of a multi-state picture instrument as a property grid collection.
 * Each state in the wrapped list gets a PgPictureStateConfigurationDescriptor, and add, delete and
 * move requests are forwarded to the owning instrument. The instrument is found through the first
 * state in the list. Its ListChanged event triggers a rebuild of the descriptor list from the
 * instrument's InstrumentStates. The state at index 0 can't be moved, and the state at index 1
 * can't move above it. Dispose detaches from ListChanged.
 */
using torneTec.Visualization.PropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.AttributeManagement
{
    class PgPictureInstrumentStatesConfigurationDescriptor : ConfigurationCollectionDescriptor, IEnumerable<PgPictureStateConfigurationDescriptor>, IDisposable
    {
        /// <summary>
        /// Holds the descriptors the grid enumerates. UpdateList rebuilds it from scratch, and
        /// Dispose sets it to null, so the instance must not be enumerated after Dispose.
        /// </summary>
        List<PgPictureStateConfigurationDescriptor> statesConfigurationList = new List<PgPictureStateConfigurationDescriptor>();
        public PgPictureInstrumentStatesConfigurationDescriptor(IEnumerable instance)
            : base(instance)
        {
            // The instance is expected to be a List of PgDefaultPictureState, and the first
            // descriptors are built from it in list order.
            List<PgDefaultPictureState> states = instance as List<PgDefaultPictureState>;
            foreach (PgDefaultPictureState stateAttributes in states)
            {
                statesConfigurationList.Add(new PgPictureStateConfigurationDescriptor(stateAttributes));
            }
            // Instrument is null when the list is empty, so an empty collection never subscribes
            // and is never rebuilt by ListChanged.
            if (Instrument != null)
            {
                Instrument.ListChanged += new EventHandler(States_ListChanged);
            }
        }

        private void States_ListChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void UpdateList()
        {
            // Clears first and then returns if no instrument is found, which leaves an empty list.
            // Otherwise it rebuilds from the instrument's InstrumentStates, so the descriptors
            // follow the instrument's current order.
            statesConfigurationList.Clear();
            if (Instrument == null)
            {
                return;
            }
            foreach (PgDefaultPictureState stateAttributes in Instrument.InstrumentStates)
            {
                statesConfigurationList.Add(new PgPictureStateConfigurationDescriptor(stateAttributes));
            }
        }

        #region IEnumerable<PgPictureStateConfigurationDescriptor> Members

        public IEnumerator<PgPictureStateConfigurationDescriptor> GetEnumerator()
        {
            // Both enumerators hand out the live List, so a ListChanged rebuild during enumeration
            // makes the running enumerator throw.
            return statesConfigurationList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return statesConfigurationList.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Is moving down configuration supported.
        /// </summary>
        /// <returns><c>true</c> if moving down configuration is supported; <c>false</c> otherwise.</returns>
        public override bool IsMoveDownSupported(ConfigurationDescriptor descriptor)
        {
            if (descriptor == null)
            {
                return false;
            }
            PgDefaultPictureState pictureState = descriptor.Instance as PgDefaultPictureState;
            if (pictureState == null)
            {
                return false;
            }
            int index = pictureState.ParentInstrument.InstrumentStates.IndexOf(pictureState);
            // Index 0 and the last index both return false, because the first state is fixed and
            // the last has nothing below it. With four states, only indices 1 and 2 may move down.
            return !(index == pictureState.ParentInstrument.InstrumentStates.Count - 1 || index == 0);            
        }

        /// <summary>
        /// Is moving up configuration supported.
        /// </summary>
        /// <returns><c>true</c> if moving up configuration is supported; <c>false</c> otherwise.</returns>
        public override bool IsMoveUpSupported(ConfigurationDescriptor descriptor)
        {
            if (descriptor == null)
            {
                return false;
            }
            PgDefaultPictureState pictureState = descriptor.Instance as PgDefaultPictureState;
            if (pictureState == null)
            {
                return false;
            }
            int index = pictureState.ParentInstrument.InstrumentStates.IndexOf(pictureState);
            // Index 0 is fixed and index 1 may not move into it, so only index 2 and above may
            // move up. A state that isn't found gives -1 and so false.
            return index > 1;
        }

        /// <summary>
        /// Is add element configuration supported.
        /// </summary>
        /// <returns><c>true</c> if add element configuration is supported; <c>false</c> otherwise.</returns>
        public override bool IsAddSupported()
        {
            return true;
        }

        public override bool IsDeletingSupported(ConfigurationDescriptor descriptor)
        {
            // Only PgPictureState instances may be deleted; any other PgDefaultPictureState
            // returns false.
            return descriptor.Instance is PgPictureState;
        }

        #region Implementation of ConfigurationCollectionDescriptor

        /// <summary>
        /// Called when [add].
        /// </summary>
        public override void Add(torneTec.Visualization.PropertyGrid.ConfigurationCollectionAddElementInfo infoText)
        {
            // Adding, deleting and moving all change the instrument's own state list. The
            // descriptor list is only rebuilt when the instrument raises ListChanged.
            if(Instrument != null)
                Instrument.AddState();
        }

        /// <summary>
        /// Called when [delete].
        /// </summary>
        public override void Delete(ConfigurationDescriptor descriptor)
        {
            if (Instrument != null)
                Instrument.RemoveState(descriptor.Instance as PgDefaultPictureState);
            // The base removal runs even when no instrument is found.
            base.Delete(descriptor);
        }

        /// <summary>
        /// Moves the configuration down.
        /// </summary>
        public override void MoveDown(ConfigurationDescriptor descriptor)
        {
            if (Instrument != null)
                Instrument.MoveDown(descriptor.Instance as PgDefaultPictureState);
        }

        /// <summary>
        /// Moves the configuration up.
        /// </summary>
        public override void MoveUp(ConfigurationDescriptor descriptor)
        {
            if(Instrument != null)
                Instrument.MoveUp(descriptor.Instance as PgDefaultPictureState);
        }

        /// <summary>
        /// Resolves the owning instrument from the first element of Instance. It returns null when
        /// Instance isn't a List of PgDefaultPictureState, when the list is empty, or when the list
        /// starts with a null entry.
        /// </summary>
        private PgMultiStatePictureInstrument Instrument
        {
        get
        {
            List<PgDefaultPictureState> list = Instance as List<PgDefaultPictureState>;
            if (list == null || list.Count < 1)
            {
                return null;
            }
            PgDefaultPictureState state = list[0];
            if (state == null)
            {
                return null;
            }
            return state.ParentInstrument;
        }
    }
        #endregion

        public void Dispose()
        {
            // Unsubscribing with a new delegate works because delegates for the same method and
            // target compare equal.
            if (Instrument != null)
                Instrument.ListChanged -= new EventHandler(States_ListChanged);
            statesConfigurationList.Clear();
            statesConfigurationList = null;
        }
    }
}
