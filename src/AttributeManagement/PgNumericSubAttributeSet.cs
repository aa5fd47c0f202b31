using System;
using System.Drawing;
using System.ComponentModel;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Derived from <see cref="PgSubAttributeSet"/>, PgNumericSubAttributeSet implements properties to configure the number of digits being displayed.
    /// </summary>
    /// <implements>torneTec.AttributeManagement.PgNumericSubAttributeSet</implements>
    public class PgNumericSubAttributeSet : PgSubAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgNumericSubAttributeSet"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public PgNumericSubAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet) : base(parent, parentAttributeSet)
        {
        }
        #region Attribute-Properties

        /// <summary>
        /// Gets/Sets the number of pre decimals as Integer value.
        /// </summary>
        [LocalizableDisplayName("NAME_NUMERIC_PREDECIMAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_NUMERIC_PREDECIMAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [SpinButtonIncrement(0, 1, 0, 50)]
        [RangeCheck(0, 50, true)]
        [StringFormat("{0:0}")]
        [HelpID(260046931)]
        public int PreDecimal
        {
            get
            {
                // Element 0 of the two-element "decimal_format" array holds the digits before the
                // decimal point; element 1 holds those after, so both properties share one stored
                // attribute.
                return AttributeAssignmentHelper.GetArrayAttributeElement<int>(this.Parent, "decimal_format", 0);
            }
            set
            {
                // Only element 0 is written, so the decimal count stored in element 1 stays as it
                // was.
                AttributeAssignmentHelper.SetArrayAttributeElement<int>(this.Parent, "decimal_format", 0, value);                
            }
        }

        /// <summary>
        /// Gets/Sets the number of decimals as Integer value.
        /// </summary>
        [LocalizableDisplayName("NAME_NUMERIC_DECIMAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_NUMERIC_DECIMAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [SpinButtonIncrement(0, 1, 0, 50)]
        [RangeCheck(0, 50, true)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [StringFormat("{0:0}")]
        [HelpID(260046932)]
        public int Decimal
        {
            get
            {
                // Element 1 of "decimal_format" is the decimal count; for example the array {3, 2}
                // shows values like 123.45.
                return AttributeAssignmentHelper.GetArrayAttributeElement<int>(this.Parent, "decimal_format", 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<int>(this.Parent, "decimal_format", 1, value);
            }
        }

        /// <summary>
        /// Gets/Sets a value indicating whether the background color is enabled.
        /// </summary>
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_COLOR_BACKGROUND_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [DependencyMaster("13D97FC7-306F-4026-BF55-FA5E9385D08C")]
        [HelpID(260046935)]
        public bool BackgroundEnabled
        {
            get
            {
                // This flag is the dependency master for BackgroundColor, which shares its GUID in
                // a DependencyBinding, so BackgroundColor takes its state from this value.
                return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "bk_enabled");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "bk_enabled", value);
            }
        }

        /// <summary>
        /// Gets/Sets the background color of the instrument.
        /// </summary>
        [LocalizableDisplayName("NAME_COLOR_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_COLOR_BACKGROUND", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [DependencyInvokeBinding("IsNumeric", true)]
        [DependencyBinding("13D97FC7-306F-4026-BF55-FA5E9385D08C", true)]
        [HelpID(260046936)]
        public Color BackgroundColor
        {
            get
            {
                // The colour is read even while "bk_enabled" is false; the grid binding only
                // decides how the row is shown.
                return AttributeAssignmentHelper.GetColor(this.Parent, "bk_color");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(this.Parent, "bk_color", value);
            }
        }
        #endregion
        #region Attribute-Properties with no representation in the property grid

        /// <summary>
        /// Checks if the instrument is in numeric mode.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsNumeric
        {
            get
            {
                // This always returns true here, so every property bound through
                // DependencyInvokeBinding("IsNumeric", true) stays active unless a derived class
                // overrides it.
                return true;
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Handles the SceneObjectChangedFired event of the attributeSet control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The <see cref="SceneObjectPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void attributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first so that its own notifications go out before the digit
            // properties are refreshed.
            base.attributeSet_SceneObjectChangedFired(sender, eventArgs);
            
            switch (eventArgs.PropertyName)
            {
                // Both digit counts live in the single "decimal_format" array, so a change to it
                // may change either one, and both are raised.
                case "decimal_format":
                    FirePropertyChanged("Decimal");
                    FirePropertyChanged("PreDecimal");
                 break;
            }
        }
        #endregion
    }
}
