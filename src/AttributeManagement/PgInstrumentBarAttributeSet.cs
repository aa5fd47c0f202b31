namespace torneTec.AttributeManagement
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using torneTec.Visualization;
    using torneTec.Visualization.PropertyGrid;

    /// <summary>
    /// Represents an attribute set, which is used to configure instrument objects of the type Bar.
    /// </summary>
    /// <seealso cref="PgScaleUsingInstrumentAttributeSet" />
    public class PgInstrumentBarAttributeSet : PgScaleUsingInstrumentAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgInstrumentBarAttributeSet" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public PgInstrumentBarAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // The sub-attributes are created here, at the end of the most derived constructor, so
            // that overrides such as CreateInstrumentPositioning run only after the base
            // constructors have finished.
            this.CallCreateSubAttributes();
        }

        /// <summary>
        /// Gets or sets a value indicating whether orientation of the instrument is vertical.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is vertical; otherwise, <c>false</c>.
        /// </value>
        [LocalizableCategory("CATEGORY_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderInstrument)]
        [LocalizableDisplayName("NAME_INSTRUMENT_ISVERTICAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_INSTRUMENT_ISVERTICAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(20)]
        [Browsable(true)]
        [HelpID(260046904)]
        public bool IsVertical
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "vertical");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "vertical", value);
            }
        }

        /// <summary>
        /// Calls the create sub attributes.
        /// Need to be overriden in this childrens class, because the MethodInvokes enable an rigth call (dynamical) for the own implemented method.
        /// </summary>
        protected override void CallCreateSubAttributes()
        {
            // This calls CreateSubAttributes as seen from this class, so any override in this
            // class or its bases is the one that runs.
            this.CreateSubAttributes();
        }

        /// <summary>
        /// Creates the instrument positioning.
        /// </summary>
        /// <returns>a PgInstrumentPositioning instance</returns>
        protected override PgInstrumentPositioning CreateInstrumentPositioning()
        {
            // Bars use rectangular positioning instead of the rounded default in the base class.
            return new PgRectangularInstrumentInstrumentPositioning(Parent, this);
        }
    }
}
