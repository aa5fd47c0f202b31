/*
 * Base for instruments that have a scale. The constructor builds one scale sub-set over the same
 * attribute set, passing this instrument as its parent, and exposes it as the browsable Scale
 * property. Cleanup runs the base cleanup first and then the sub-set's.
 */
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    public abstract class PgScaleUsingInstrumentAttributeSet : PgSimpleInstrumentAttributeSet
    {
        /// <summary>
        /// Created once in the constructor and returned as is by Scale, so every caller gets the
        /// same instance.
        /// </summary>
        private PgScaleSubAttributeSet scaleSubAttributeSet;

        public PgScaleUsingInstrumentAttributeSet(AttributeSet parent) : base(parent) 
        {
            scaleSubAttributeSet = new PgScaleSubAttributeSet(parent, this);
        }

        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", Constants.CategorySortOrderScale)]
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_INSTRUMENT_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_INSTRUMENT_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.HelpID(260046909)]
        [System.ComponentModel.Browsable(true)]
        public PgScaleSubAttributeSet Scale
        {
            get { return scaleSubAttributeSet; }
        }

        internal override void Cleanup()
        {
            base.Cleanup();

            if(scaleSubAttributeSet != null)
            {
                scaleSubAttributeSet.Cleanup();
            }
        }
    }
}
