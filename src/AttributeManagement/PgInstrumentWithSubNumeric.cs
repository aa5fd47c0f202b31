using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization;
using torneTec.Common;
using System.Windows.Forms;


namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Base class for instruments that contain a subordinate numeric attribute set
    /// </summary>
    public abstract class PgInstrumentWithSubNumeric : PgInstrumentBase
    {
        /// <summary>
        /// Set in CreateSubAttributes. It stays null until that has run, so Cleanup and Numeric
        /// depend on it having run.
        /// </summary>
        private PgNumericSubAttributeSet numericSubAttributeSet;

        /// <summary>
        /// Declares the existence and type of a <c>PgNumericSubAttributeSet</c>-derived class         
        /// </summary>
        /// <param name="parent"></param>
        public PgInstrumentWithSubNumeric(AttributeSet parent)
            : base(parent)
        {            
        }

        /// <summary>
        /// Indicates whether instruments of this type support an <c>Alignment</c> property
        /// </summary>
        /// <remarks>
        /// <para>
        /// Alignment refers, for example, to a numeric instrument's value field's alignment. If an instrument doesn't have a value field, this 
        /// property doesn't render sense and the instrument would answer <c>true</c>.
        /// The contained <c>position_sequence</c> contains a field named 'aligned_text', which, when set to true, displays the instrument's value field
        /// right/left aligned, using the instrument's width as a whole as a reference. false means that the alignment is left untouched.</para>
        /// </remarks>
        protected internal virtual bool HasAlignment
        {
            get
            {                
                return true;
            }
        }

        /// <summary>
        /// Calls the creation of the subordinate attribute sets
        /// </summary>
        protected override void CreateSubAttributes()
        {
            // The base sub-attributes are created before the numeric one, so CreateSubNumeric
            // overrides can rely on them.
            base.CreateSubAttributes();            
            this.numericSubAttributeSet = CreateSubNumeric();
        }

        /// <summary>
        /// Cleans up AttributeSet memory references for objects with subordinate <c>AttributeSet</c> objects
        /// </summary>
        internal override void Cleanup()
        {
            base.Cleanup();
            // This assumes CreateSubAttributes ran; otherwise the field is null.
            this.numericSubAttributeSet.Cleanup();
        }

        /// <summary>
        /// Creates the <c>PgSubNumericAttributeSet</c> object. Override in subordinate classes.
        /// </summary>
        /// <returns>Created <c>PgSubNumericAttributeSet</c> object</returns>
        protected virtual PgNumericSubAttributeSet CreateSubNumeric()
        {            
            // Override this to supply a specialised numeric set. The default shares this
            // instrument's parent attribute set.
            return new PgSubNumericAttributeSet(this.Parent, this);
        }

        /// <summary>
        /// Gets an instances of the contained <c>PgSubNumericAttributeSet</c>-derived class
        /// </summary>        
        [LocalizableCategory("CATEGORY_NUMERIC", properties.nameSpace, properties.assembly, Constants.CategorySortOrderNumeric)] 
        [LocalizableDisplayName("NAME_INSTRUMENT_NUMERIC", properties.nameSpace, properties.assembly)]
        [LocalizableDescription("DESC_INSTRUMENT_NUMERIC", properties.nameSpace, properties.assembly)]
        [HelpID((uint)properties.PropertyID.DESC_INSTRUMENT_NUMERIC)]
        public virtual PgNumericSubAttributeSet Numeric
        {
            get { return this.numericSubAttributeSet; }
        }
    }
}
