namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;
    using torneTec.Visualization.PropertyGrid.Dialogs;
    using MDLCommonInterfaces;
    using Attributes;
    using PropertyGridImplemenations;

    /// <summary>
    /// Implements a multi state led instrument based on <see cref="MultiStateLedInstrument"/>.
    /// </summary>
    public class PgMultiStateLedInstrument : PgInstrumentWithSubNumeric, INotifyListChanged, IDisposable
    {
        #region members

        private PgRectangularInstrumentInstrumentPositioning rectangularInstrumentPsPositioning;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="PgMultiStateLedInstrument"/> class. 
        /// </summary>
        /// <param name="parent">attributeset for this instrument</param>
        public PgMultiStateLedInstrument(AttributeSet parent) : base(parent)
        {
            // Sub attributes are created here rather than in the base constructor so that the
            // override of this class runs, as the CallCreateSubAttributes summary states. The
            // parent is dereferenced below, so it must not be null.
            this.CallCreateSubAttributes();
            
            // The list is filled before the handler is attached, so this first fill raises no
            // notification through statesCollection_ListChanged.
            this.InitializeStates(parent);

            CollectionElementAttribute stateAttrib = parent.GetAttribute("led_states") as CollectionElementAttribute;
            // Any change to the stored collection rebuilds the wrapper list from scratch. Dispose
            // detaches this handler by the same attribute name, so the two names must stay
            // identical.
            stateAttrib.ListChanged += statesCollection_ListChanged;
        }

        #endregion

        #region eventhandler

        /// <summary>
        /// Called if the collection is changed.
        /// </summary>
        private void statesCollection_ListChanged(object sender, EventArgs e)
        {
            // This rebuilds the whole list, so any wrappers held from before are no longer members
            // of InstrumentStates afterwards; listeners are told so that they rebuild too.
            InitializeStates(this.Parent);
            this.OnListChanged();
        }
        #endregion
        
        #region properties

        /// <summary>
        /// Gets or sets the LED form.
        /// </summary>
        [LocalizableCategory("CATEGORY_LED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderLed)]
        [LocalizableDisplayName("NAME_INSTRUMENT_FORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_FORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(19)]
        [HelpID(260046905)]
        public InstrumentForm Form
        {
            get
            {
                // Rectangle is the value shown whenever the stored value cannot be read. Any
                // exception from the read falls back to it.
                InstrumentForm form = InstrumentForm.Rectangle;
                try
                {
                    form = (InstrumentForm)AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "form");
                }
                catch (Exception)
                {
                }

                // This value also picks the positioning object in GetPositioningInternal.
                return form;
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(this.Parent, "form", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the instruments border color.
        /// </summary>
        /// <value>The border color.</value>
        [LocalizableCategory("CATEGORY_LED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 100)]
        [LocalizableDisplayName("NAME_INSTRUMENT_BORDERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_BORDERCOLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(18)]
        [HelpID(260046908)]
        public Color Color
        {
            get
            {
                return AttributeAssignmentHelper.GetColor(this.Parent, "instrument_color");
            }

            set
            {
                AttributeAssignmentHelper.SetColor(this.Parent, "instrument_color", value);
            }
        }

        /// <summary>
        /// Gets the LED instrument states.
        /// </summary>
        [LocalizableCategory("CATEGORY_MULTISTATE_LED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderStates)]
        [LocalizableDisplayName("NAME_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [ConfigurationCollectionDescriptor(typeof(PgLedInstrumentStatesConfigurationDescriptor))]
        [HelpID(260047012)]
        public List<PgDefaultLedState> InstrumentStates
        {
            // This is the live list, not a copy. Index 0 is always the default state when the list
            // is not empty.
            get { return this.stateCollectionItems; }
        }
        #endregion

        #region public

        /// <summary>
        /// create all sub attributes via function call so that in derived classes the virtual function of this class is called and not the other way around
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            this.CreateSubAttributes();
        }

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>The instrument positioning.</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            // The rectangular positioning is created as a side effect, but the base positioning is
            // still returned. GetPositioningInternal chooses between the two according to Form, so
            // both must exist.
            this.rectangularInstrumentPsPositioning = new PgRectangularInstrumentInstrumentPositioning(this.Parent, this);
            return base.CreateInstrumentPositioning();
        }

        /// <summary>
        /// Gets the positioning internal.
        /// </summary>
        /// <returns>The positioning internal.</returns>
        protected override PgInstrumentPositioning GetPositioningInternal()
        {
            // Only the rectangle form uses the rectangular positioning. Every other form falls
            // back to the base positioning.
            if (this.Form == InstrumentForm.Rectangle)
            {
                return this.rectangularInstrumentPsPositioning;
            }

            return base.GetPositioningInternal();
        }

        /// <summary>
        /// Initializes the states.
        /// </summary>
        /// <param name="parent">The parent.</param>
        private void InitializeStates(AttributeSet parent)
        {
            if (parent == null)
            {
                return;
            }

            // The list is cleared before the checks below, so a missing collection or default item
            // leaves it empty rather than stale.
            this.stateCollectionItems.Clear();

            CollectionElementAttribute stateAttrib = parent.GetAttribute("led_states") as CollectionElementAttribute;
            if (stateAttrib == null)
            {
                return;
            }

            CollectionItem defaultItem = stateAttrib.DefaultItem as CollectionItem;
            if (defaultItem == null)
            {
                return;
            }

            // The default state always takes index 0. Move, MoveUp and MoveDown rely on this,
            // because they never touch index 0.
            this.stateCollectionItems.Add(new PgDefaultLedState(defaultItem, this));

            foreach (ICollectionItem item in stateAttrib.CollectionItems)
            {
                // we already added the default item, so it's not necessary to do that again
                if (item == defaultItem)
                {
                    // The default item may also appear in CollectionItems. It is skipped so that
                    // it is listed only once, at index 0.
                    continue;
                }

                // Every state other than the default is wrapped as PgLedState. RemoveState accepts
                // only this subtype, so the default state cannot be removed.
                this.stateCollectionItems.Add(new PgLedState(item as CollectionItem, this));
            }
        }

        #endregion

        #region internal members

        /// <summary>
        /// Gets the states collection for this instrument.
        /// </summary>
        internal CollectionElementAttribute StatesAttributeCollection
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }

                return this.Parent.GetAttribute("led_states") as CollectionElementAttribute;
            }
        }

        /// <summary>
        /// Adds the state.
        /// </summary>
        internal void AddState()
        {
            CollectionElementAttribute collection = this.StatesAttributeCollection;
            if (collection == null)
            {
                return;
            }

            // The suffix is the current stored item count padded to at least three digits. For
            // example, 7 items gives prefix + "007" and 1234 gives prefix + "1234".
            string name = Properties.Resources.STATE_PREFIX + string.Format("{0:000}", collection.CollectionItemList.Count);
            CollectionItem collItem = LedStateCollectionElementAttribute.CreateCollectionItem(name, 0, 0, null, true, true);

            if (collItem != null)
            {
                // The wrapper is appended to the list before the item is added to the store. This
                // keeps the new state last in both.
                this.stateCollectionItems.Add(new PgLedState(collItem, this));
                collection.AddItem(collItem);
            }
        }

        /// <summary>
        /// Inserts the state.
        /// </summary>
        /// <param name="insertAt">The insert at.</param>
        /// <param name="stateToAdd">The state to add.</param>
        internal void InsertState(int insertAt, PgDefaultLedState stateToAdd)
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("led_states") as CollectionElementAttribute;

            if (collection == null)
            {
                return;
            }

            // The same index is used for the store and the list. The two stay aligned only while
            // their orders match, with the default state counted at index 0 in the list.
            collection.InsertCollectionItem(insertAt, stateToAdd.ParentCollectionItem);
            this.stateCollectionItems.Insert(insertAt, stateToAdd);

            this.OnListChanged();
        }

        /// <summary>
        /// Removes the state.
        /// </summary>
        /// <param name="ledDefaultState">The LED default state.</param>
        internal void RemoveState(PgDefaultLedState ledDefaultState)
        {
            // Only non-default states are removable. The default wrapper fails this cast and the
            // call does nothing.
            PgLedState state = ledDefaultState as PgLedState;
            if (state == null)
            {
                return;
            }

            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("led_states") as CollectionElementAttribute;
            if (collection == null)
            {
                return;
            }

            // remove the collection item
            collection.RemoveCollectionItem(ledDefaultState.ParentCollectionItem);

            // remove the state from the list
            if (this.stateCollectionItems.Remove(ledDefaultState))
            {
                // Listeners are notified only when the wrapper was actually in the list.
                this.OnListChanged();
            }
        }

        /// <summary>
        /// Called if collection was changed.
        /// </summary>
        private void OnListChanged()
        {
            if (this.ListChanged != null)
            {
                this.ListChanged(this, new EventArgs());
            }
        }

        #endregion

        #region interface INotifyListChanged

        /// <summary>
        /// Event occurs if the collection was changed.
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// Moves the down.
        /// </summary>
        /// <param name="state">the state.</param>
        internal void MoveDown(PgDefaultLedState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // Index 0, the default state, and states not found (-1) are rejected here. Move also
            // rejects a target at or past Count, so the last state stays where it is. For example,
            // with a Count of 4, index 3 would target 4 and is ignored.
            if (currentIndex < 1 || currentIndex > this.stateCollectionItems.Count - 1)
            {
                return;
            }

            this.Move(currentIndex, currentIndex + 1);
        }

        /// <summary>
        /// Moves the up.
        /// </summary>
        /// <param name="state">the state.</param>
        internal void MoveUp(PgDefaultLedState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // Index 1 cannot move up, because index 0 is reserved for the default state. Not found
            // (-1) is also rejected.
            if (currentIndex <= 1)
            {
                return;
            }

            // The pre-decrement passes currentIndex - 1. For example, index 3 becomes Move(3, 2).
            this.Move(currentIndex, --currentIndex);
        }

        /// <summary>
        /// Move stated from the given index to the new index.
        /// </summary>
        /// <param name="fromIndex">old index.</param>
        /// <param name="toIndex">new index.</param>
        private void Move(int fromIndex, int toIndex)
        {
            // Both indices must lie in 1..Count-1, so the default state at 0 is never moved and
            // never displaced.
            if (fromIndex < 1 || fromIndex >= this.stateCollectionItems.Count || toIndex < 1 || toIndex >= this.stateCollectionItems.Count)
            {
                return;
            }

            PgDefaultLedState state = this.stateCollectionItems.ElementAt(fromIndex);
            // The state is removed first, so the list shrinks by one before the insert. For
            // example, with a Count of 4, moving 1 to 2 removes index 1, leaving 3 items, and then
            // inserts at 2, which places it after the former index 2. This gives the intended swap
            // for adjacent moves.
            this.RemoveState(state);
            this.InsertState(toIndex, state);

            // RemoveState and InsertState each notify as well, so listeners see several
            // ListChanged events for one move.
            this.OnListChanged();
        }

        #endregion

        #region members

        /// <summary>
        /// holds the collection items
        /// </summary>
        private List<PgDefaultLedState> stateCollectionItems = new List<PgDefaultLedState>();

        #endregion

        #region IDisposable Members

        /// <summary>
        /// performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute stateAttrib = this.Parent.GetAttribute("led_states") as CollectionElementAttribute;
            // This must name the same attribute that the constructor subscribed to, or the handler
            // stays attached.
            stateAttrib.ListChanged -= statesCollection_ListChanged;
        }

        #endregion

        /// <summary>
        /// Handles the changing of property value.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void OnPropertyValueChanged(PropertyValueChangedData data)
        {
            // A Form change swaps the positioning object returned by GetPositioningInternal, so
            // the whole object is reported as changed instead of going through the base handling.
            if (data.PropertyName == "Form")
            {
                this.OnObjectChanged();
            }
            else
            {
                base.OnPropertyValueChanged(data);
            }
        }
    }

    /// <summary>
    /// Implements a multi state picture instrument based on <see cref="MultiStatePictureInstrument"/>.
    /// </summary>
    public class PgMultiStatePictureInstrument : PgInstrumentWithSubNumeric, INotifyListChanged, IDisposable
    {
        #region members

        /// <summary>
        /// holds the collection items
        /// </summary>
        private List<PgDefaultPictureState> stateCollectionItems = new List<PgDefaultPictureState>();

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="PgMultiStatePictureInstrument"/> class.
        /// </summary>
        /// <param name="parent">attributeset for this instrument</param>
        public PgMultiStatePictureInstrument(AttributeSet parent) : base(parent)
        {
            // The parent is dereferenced below, so it must not be null. Here the handler is
            // attached before the first fill of the list.
            this.CallCreateSubAttributes();
            
            CollectionElementAttribute stateAttrib = parent.GetAttribute("picture_states") as CollectionElementAttribute;
            stateAttrib.ListChanged += statesCollection_ListChanged;

            this.InitializeStates(parent);
        }

        #endregion
        
        #region methods

        /// <summary>
        /// Creates the sub numeric.
        /// </summary>
        /// <returns>The sub numeric</returns>
        protected override PgNumericSubAttributeSet CreateSubNumeric()
        {
            // The picture instrument uses its own numeric sub set in place of the plain numeric
            // one.
            return new PgPictureNumericAttributeSet(this.Parent, this);
        } 

        /// <summary>
        /// Called if the collection is changed.
        /// </summary>
        private void statesCollection_ListChanged(object sender, EventArgs e)
        {
            InitializeStates(this.Parent);
            this.OnListChanged();
        }
        #endregion
        
        #region properties

        /// <summary>
        /// Gets or sets the picture style.
        /// </summary>
        [LocalizableCategory("CATEGORY_PICTURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderPicture)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_PICTURESTYLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_PICTURESTYLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [HelpID(260047035)]
        public PictureStyle PictureStyle
        {
            get
            {
                // The value is read as an enum but written as its int value, so the enum values
                // must match the stored integers.
                return AttributeAssignmentHelper.GetEnumAttributeValue<PictureStyle>(this.Parent, "picture_style");
            }

            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(this.Parent, "picture_style", (int)value);
            }
        }
        
        /// <summary>
        /// Gets or sets the picture alignment
        /// Picture can only be aligned if style is set to original.
        /// </summary>
        [LocalizableCategory("CATEGORY_PICTURE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderPicture)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_PICTUREALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_PICTUREALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyInvokeBinding("PictureStyle", PictureStyle.PICTURE_STYLE_ORIGINAL)]
        [SortOrder(9)]
        [HelpID(260047036)]
        public ContentAlignment PictureAlignment
        {
            get
            {
                // TopLeft is shown when the stored index cannot be read or is outside the mapping.
                ContentAlignment alignment = ContentAlignment.TopLeft;
                try
                {
                    int index = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "picture_alignment");

                    // The stored int is a position in the key order of ContentMapping, so
                    // reordering that mapping changes the meaning of stored values.
                    alignment = ContentAlignmentMapping.ContentMapping.Keys.ElementAt(index);
                }
                catch (Exception)
                {
                }

                return alignment;
            }

            set
            {
                int index;
                // Alignments missing from the mapping are ignored and nothing is written.
                if (ContentAlignmentMapping.ContentMapping.TryGetValue(value, out index))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(this.Parent, "picture_alignment", index);
                }
            }
        }
        
        /// <summary>
        /// Gets the picture states.
        /// </summary>
        [LocalizableCategory("CATEGORY_PICTURE_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderStates)]
        [LocalizableDisplayName("NAME_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [ConfigurationCollectionDescriptor(typeof(PgPictureInstrumentStatesConfigurationDescriptor))]
        [HelpID(260047037)]
        public List<PgDefaultPictureState> InstrumentStates
        {
            get { return this.stateCollectionItems; }
        }

        #endregion
        
        #region public

        /// <summary>
        /// create all sub attributes via function call so that in derived classes the virtual function
        /// of this class is called and not the other way around
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            this.CreateSubAttributes();
        }

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>The instrument positioning.</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            // Picture instruments always use rectangular positioning, whatever their form.
            return new PgRectangularInstrumentInstrumentPositioning(this.Parent, this);
        }

        /// <summary>
        /// Initializes the states.
        /// </summary>
        /// <param name="parent">The parent.</param>
        private void InitializeStates(AttributeSet parent)
        {
            if (parent == null)
            {
                return;
            }

            // The list is cleared before the checks below, so a missing collection or default item
            // leaves it empty.
            this.stateCollectionItems.Clear();

            CollectionElementAttribute stateAttrib = parent.GetAttribute("picture_states") as CollectionElementAttribute;
            if (stateAttrib == null)
            {
                return;
            }

            CollectionItem defaultItem = stateAttrib.DefaultItem as CollectionItem;
            if (defaultItem == null)
            {
                return;
            }

            // The default state always takes index 0, and the move methods never touch that index.
            this.stateCollectionItems.Add(new PgDefaultPictureState(defaultItem, this));

            foreach (ICollectionItem item in stateAttrib.CollectionItems)
            {
                // we already added the default item, so it's not necessary to do that again
                if (item == defaultItem)
                {
                    continue;
                }

                // Non-default states are wrapped as PgPictureState, the only subtype that
                // RemoveState accepts.
                this.stateCollectionItems.Add(new PgPictureState(item as CollectionItem, this));
            }
        }

        #endregion

        #region internal members

        /// <summary>
        /// Gets the states collection for this instrument.
        /// </summary>
        internal CollectionElementAttribute StatesAttributeCollection
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }

                return this.Parent.GetAttribute("picture_states") as CollectionElementAttribute;
            }
        }

        /// <summary>
        /// Internal method to add a state.
        /// </summary>
        internal void AddState()
        {
            CollectionElementAttribute collection = this.StatesAttributeCollection;
            if (collection == null)
            {
                return;
            }

            // The suffix is the stored item count padded to at least three digits. For example, 12
            // items gives prefix + "012".
            string name = Properties.Resources.STATE_PREFIX + string.Format("{0:000}", collection.CollectionItemList.Count);
            CollectionItem collItem = PictureStateCollectionAttribute.CreateCollectionItem(name, 0, 0, null, true, true, string.Empty, "0");

            if (collItem != null)
            {
                this.stateCollectionItems.Add(new PgPictureState(collItem, this));
                collection.AddItem(collItem);
            }
        }

        /// <summary>
        /// Inserts the state.
        /// </summary>
        /// <param name="insertAt">The insert at.</param>
        /// <param name="stateToAdd">The state to add.</param>
        internal void InsertState(int insertAt, PgDefaultPictureState stateToAdd)
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("picture_states") as CollectionElementAttribute;

            if (collection == null)
            {
                return;
            }

            // The same index is used for the store and the list. They stay aligned only while
            // their orders match.
            collection.InsertCollectionItem(insertAt, stateToAdd.ParentCollectionItem);
            this.stateCollectionItems.Insert(insertAt, stateToAdd);

            this.OnListChanged();
        }

        /// <summary>
        /// Removes the state.
        /// </summary>
        /// <param name="pictureDefaultState">the state.</param>
        internal void RemoveState(PgDefaultPictureState pictureDefaultState)
        {
            // The default state fails this cast, so it can never be removed.
            PgPictureState state = pictureDefaultState as PgPictureState;
            if (state == null)
            {
                return;
            }

            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("picture_states") as CollectionElementAttribute;
            if (collection == null)
            {
                return;
            }

            // remove the collection item
            collection.RemoveCollectionItem(pictureDefaultState.ParentCollectionItem);

            // remove the state from the list
            if (this.stateCollectionItems.Remove(pictureDefaultState))
            {
                // Listeners are notified only when the wrapper was in the list, even though the
                // store removal above always runs.
                this.OnListChanged();
            }
        }

        /// <summary>
        /// Called if collection was changed.
        /// </summary>
        private void OnListChanged()
        {
            if (this.ListChanged != null)
            {
                this.ListChanged(this, new EventArgs());
            }
        }

        #endregion

        #region interface INotifyListChanged

        /// <summary>
        /// Event occurs if the collection was changed.
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// Moves the down.
        /// </summary>
        /// <param name="state">state.</param>
        internal void MoveDown(PgDefaultPictureState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // This rejects the default state at 0 and states not found. Move also rejects a target
            // at or past Count, so the last state stays put.
            if (currentIndex < 1 || currentIndex > this.stateCollectionItems.Count - 1)
            {
                return;
            }

            this.Move(currentIndex, currentIndex + 1);
        }

        /// <summary>
        /// Moves the up.
        /// </summary>
        /// <param name="state">state.</param>
        internal void MoveUp(PgDefaultPictureState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // Index 1 cannot move above the default state at 0.
            if (currentIndex <= 1)
            {
                return;
            }

            // The pre-decrement passes currentIndex - 1. For example, index 2 becomes Move(2, 1).
            this.Move(currentIndex, --currentIndex);
        }

        /// <summary>
        /// Move stated from the given index to the new index.
        /// </summary>
        /// <param name="fromIndex">old index.</param>
        /// <param name="toIndex">new index.</param>
        private void Move(int fromIndex, int toIndex)
        {
            // Both indices must lie in 1..Count-1, which keeps the default state fixed at 0.
            if (fromIndex < 1 || fromIndex >= this.stateCollectionItems.Count || toIndex < 1 || toIndex >= this.stateCollectionItems.Count)
            {
                return;
            }

            PgDefaultPictureState picture = this.stateCollectionItems.ElementAt(fromIndex);
            // The state is removed first, so the insert index applies to the shortened list. This
            // gives a swap for adjacent moves.
            this.RemoveState(picture);
            this.InsertState(toIndex, picture);

            this.OnListChanged();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute stateAttrib = this.Parent.GetAttribute("picture_states") as CollectionElementAttribute;
            // This must name the same attribute that the constructor subscribed to.
            stateAttrib.ListChanged -= statesCollection_ListChanged;
        }

        #endregion
    }

    /// <summary>
    /// Implements a multi state text instrument based on <see cref="MultiStateTextInstrument"/>.
    /// </summary>
    public class PgMultiStateTextInstrument : PgInstrumentBase, INotifyListChanged, IDisposable
    {
        #region members

        /// <summary>
        /// holds the collection items
        /// </summary>
        private List<PgDefaultTextState> stateCollectionItems = new List<PgDefaultTextState>();

        #endregion
        
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="PgMultiStateTextInstrument"/> class.
        /// </summary>
        /// <param name="parent">attributeset for this instrument.</param>
        public PgMultiStateTextInstrument(AttributeSet parent) : base(parent)
        {
            // The parent is dereferenced below, so it must not be null.
            this.CallCreateSubAttributes();

            CollectionElementAttribute stateAttrib = parent.GetAttribute("text_states") as CollectionElementAttribute;
            stateAttrib.ListChanged += statesCollection_ListChanged;

            this.InitializeStates(parent);
        }


        /// <summary>
        /// Called if the collection is changed.
        /// </summary>
        private void statesCollection_ListChanged(object sender, EventArgs e)
        {
            InitializeStates(this.Parent);
            this.OnListChanged();
        }
        #endregion
        
        #region methods

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>The instrument positioning.</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            return new PgInstrumentPositioning(this.Parent, this);
        }
        #endregion
        
        #region properties

        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        [LocalizableCategory("CATEGORY_TEXT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderText)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_TEXTALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_TEXTALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(17)]
        [HelpID(260047039)]
        public ContentAlignment TextAlignment
        {
            get
            {
                // TopLeft is shown when the stored index cannot be read or is outside the mapping.
                ContentAlignment alignment = ContentAlignment.TopLeft;
                try
                {
                    int index = AttributeAssignmentHelper.GetElementAttributeValue<int>(this.Parent, "text_alignment");

                    // The stored int is a position in the key order of ContentMapping, so that
                    // order defines the meaning of stored values.
                    alignment = ContentAlignmentMapping.ContentMapping.Keys.ElementAt(index);
                }
                catch (Exception)
                {
                }

                return alignment;
            }

            set
            {
                int index;
                // Alignments missing from the mapping are ignored and nothing is written.
                if (ContentAlignmentMapping.ContentMapping.TryGetValue(value, out index))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(this.Parent, "text_alignment", index);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text font
        /// </summary>
        [LocalizableCategory("CATEGORY_TEXT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderText)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_TEXTFONT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_TEXTFONT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(16)]
        [HelpID(260047040)]
        public Font TextFont
        {
            get
            {
                // The font is stored as a string and converted in each direction through
                // Utilities.
                return Utilities.GetFont(AttributeAssignmentHelper.GetFontValue(this.Parent, "text_font"));
            }

            set
            {
                AttributeAssignmentHelper.SetFontValue(this.Parent, "text_font", Utilities.GetFontAsString(value));
            }
        }

        /// <summary>
        /// Gets the text states.
        /// </summary>
        [LocalizableCategory("CATEGORY_TEXT_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_STATES", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [ConfigurationCollectionDescriptor(typeof(PgTextInstrumentStatesConfigurationDescriptor))]
        [HelpID(260047041)]
        public List<PgDefaultTextState> InstrumentStates
        {
            get { return this.stateCollectionItems; }
        }
        #endregion
        
        #region private

        /// <summary>
        /// Initializes the states.
        /// </summary>
        /// <param name="parent">The parent.</param>
        private void InitializeStates(AttributeSet parent)
        {
            if (parent == null)
            {
                return;
            }

            // The list is cleared before the checks below, so a missing collection or default item
            // leaves it empty.
            this.stateCollectionItems.Clear();

            CollectionElementAttribute stateAttrib = parent.GetAttribute("text_states") as CollectionElementAttribute;
            if (stateAttrib == null)
            {
                return;
            }

            CollectionItem defaultItem = stateAttrib.DefaultItem as CollectionItem;
            if (defaultItem == null)
            {
                return;
            }

            // The default state always takes index 0, and the move methods never touch that index.
            this.stateCollectionItems.Add(new PgDefaultTextState(defaultItem, this));

            foreach (ICollectionItem item in stateAttrib.CollectionItems)
            {
                // we already added the default item, so it's not necessary to do that again
                if (item == defaultItem)
                {
                    continue;
                }

                // Non-default states are wrapped as PgTextState, the only subtype that RemoveState
                // accepts.
                this.stateCollectionItems.Add(new PgTextState(item as CollectionItem, this));
            }
        }

        #endregion

        #region internal members

        /// <summary>
        /// Gets the states collection for this instrument.
        /// </summary>
        internal CollectionElementAttribute StatesAttributeCollection
        {
            get
            {
                if (this.Parent == null)
                {
                    return null;
                }

                return this.Parent.GetAttribute("text_states") as CollectionElementAttribute;
            }
        }

        /// <summary>
        /// Internal method to add a state.
        /// </summary>
        internal void AddState()
        {
            CollectionElementAttribute collection = this.StatesAttributeCollection;
            if (collection == null)
            {
                return;
            }

            // The suffix is the stored item count padded to at least three digits. For example, 3
            // items gives prefix + "003".
            string name = Properties.Resources.STATE_PREFIX + string.Format("{0:000}", collection.CollectionItemList.Count);
            CollectionItem collItem = TextStateCollectionAttribute.CreateCollectionItem(name, 0, 0, true, true, string.Empty, null);

            if (collItem != null)
            {
                this.stateCollectionItems.Add(new PgTextState(collItem, this));
                collection.AddItem(collItem);
            }
        }

        /// <summary>
        /// Inserts the state.
        /// </summary>
        /// <param name="insertAt">The insert at.</param>
        /// <param name="stateToAdd">The state to add.</param>
        internal void InsertState(int insertAt, PgDefaultTextState stateToAdd)
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("text_states") as CollectionElementAttribute;

            if (collection == null)
            {
                return;
            }

            // The same index is used for the store and the list. They stay aligned only while
            // their orders match.
            collection.InsertCollectionItem(insertAt, stateToAdd.ParentCollectionItem);
            this.stateCollectionItems.Insert(insertAt, stateToAdd);

            this.OnListChanged();
        }

        /// <summary>
        /// Removes the state.
        /// </summary>
        /// <param name="textDefaultState">the state.</param>
        internal void RemoveState(PgDefaultTextState textDefaultState)
        {
            // The default state fails this cast, so it can never be removed.
            PgTextState state = textDefaultState as PgTextState;
            if (state == null)
            {
                return;
            }

            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute collection = this.Parent.GetAttribute("text_states") as CollectionElementAttribute;
            if (collection == null)
            {
                return;
            }

            // remove the collection item
            collection.RemoveCollectionItem(textDefaultState.ParentCollectionItem);

            // remove the state from the list
            if (this.stateCollectionItems.Remove(textDefaultState))
            {
                // Listeners are notified only when the wrapper was in the list.
                this.OnListChanged();
            }
        }

        /// <summary>
        /// Called if collection was changed.
        /// </summary>
        private void OnListChanged()
        {
            if (this.ListChanged != null)
            {
                this.ListChanged(this, new EventArgs());
            }
        }

        #endregion

        #region interface INotifyListChanged

        /// <summary>
        /// Event occurs if the collection was changed.
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// Moves the down.
        /// </summary>
        /// <param name="state">the state.</param>
        internal void MoveDown(PgDefaultTextState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // This rejects the default state at 0 and states not found. Move also rejects a target
            // at or past Count, so the last state stays put.
            if (currentIndex < 1 || currentIndex > this.stateCollectionItems.Count - 1)
            {
                return;
            }

            this.Move(currentIndex, currentIndex + 1);
        }

        /// <summary>
        /// Moves the up.
        /// </summary>
        /// <param name="state">the state.</param>
        internal void MoveUp(PgDefaultTextState state)
        {
            int currentIndex = this.stateCollectionItems.IndexOf(state);
            // Index 1 cannot move above the default state at 0.
            if (currentIndex <= 1)
            {
                return;
            }

            this.Move(currentIndex, --currentIndex);
        }

        /// <summary>
        /// Move stated from the given index to the new index.
        /// </summary>
        /// <param name="fromIndex">old index.</param>
        /// <param name="toIndex">new index.</param>
        private void Move(int fromIndex, int toIndex)
        {
            // Both indices must lie in 1..Count-1, which keeps the default state fixed at 0.
            if (fromIndex < 1 || fromIndex >= this.stateCollectionItems.Count || toIndex < 1 || toIndex >= this.stateCollectionItems.Count)
            {
                return;
            }

            PgDefaultTextState text = this.stateCollectionItems.ElementAt(fromIndex);
            // The state is removed first, so the insert index applies to the shortened list. This
            // gives a swap for adjacent moves.
            this.RemoveState(text);
            this.InsertState(toIndex, text);

            this.OnListChanged();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.Parent == null)
            {
                return;
            }

            CollectionElementAttribute stateAttrib = this.Parent.GetAttribute("text_states") as CollectionElementAttribute;
            // This must name the same attribute that the constructor subscribed to.
            stateAttrib.ListChanged -= statesCollection_ListChanged;
        }

        #endregion

        /// <summary>
        /// Calls the create sub attributes.
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            this.CreateSubAttributes();
        }
    }

    /// <summary>
    /// Implements a numeric instrument based on <see cref="NumericInstrument"/>.
    /// </summary>
    public class PgNumericInstrumentAttributeSet : PgSimpleInstrumentAttributeSet
    {

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="PgNumericInstrumentAttributeSet"/> class.
        /// </summary>
        /// <param name="parent">attributeset for this instrument.</param>
        public PgNumericInstrumentAttributeSet(AttributeSet parent) : base(parent)
        {
            // Sub attributes are created here so that the override of this class runs, as
            // described on CallCreateSubAttributes.
            this.CallCreateSubAttributes();
        }

        #endregion
        #region methods

        /// <summary>
        /// create all sub attributes via function call so that in derived classes the virtual function
        /// of this class is called and not the other way around
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            this.CreateSubAttributes();
        }

        /// <summary>
        /// Creates the sub numeric.
        /// </summary>
        /// <returns>The sub numeric.</returns>
        protected override PgNumericSubAttributeSet CreateSubNumeric()
        {
            // The numeric instrument uses the plain numeric sub set, unlike the picture
            // instrument.
            return new PgNumericSubAttributeSet(this.Parent, this);
        } 

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>The instrument positioning.</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            return new PgInstrumentPositioning(this.Parent, this);
        }
        #endregion
    }
}
