/*
 * Presents an instrument's subnumeric settings as a grid group made of an on/off switch, an
 * alignment and a font size. Each setting is stored as an attribute of the parent set under a
 * "subnumeric_" name. The switch is the dependency master whose key the alignment and font size
 * bind to. The alignment also binds to HasAlignment, which asks the owning instrument whether it
 * supports alignment. IsNumeric reports the switch's value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.XPath;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subattribute set to group and hence visualize the subnumeric attributes in the GUI.
    /// </summary>
    public class PgSubNumericAttributeSet : PgNumericSubAttributeSet, IPGNumericSettings
    {
        public PgSubNumericAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
            : base(parent, parentAttributeSet)
        {
        }
        
        [Browsable(false)]
        public bool HasAlignment
        {
            get
            {
                // Only a parent of type PgInstrumentWithSubNumeric can supply alignment; any other
                // parent, or none, yields false.
                PgInstrumentWithSubNumeric parentInstrument = ParentAttributeSet as PgInstrumentWithSubNumeric;
                return parentInstrument != null && parentInstrument.HasAlignment;
            }
        }

        /// <summary>
        /// The GUID below is the shared key that Alignment and FontSize name in their dependency
        /// bindings.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_NUMERIC_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_NUMERIC_ENABLED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(11)]
        [torneTec.Visualization.PropertyGrid.DependencyMaster("A98DE88E-6C0F-47C4-926F-0B5611210143")]
        [Browsable(true)]
        [torneTec.Visualization.HelpID(260046930)]
        public virtual bool Enabled
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "subnumeric_enable");
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "subnumeric_enable", value);
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_NUMERIC_ALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_NUMERIC_ALIGNMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(7)]
        [torneTec.Visualization.PropertyGrid.DependencyBinding("A98DE88E-6C0F-47C4-926F-0B5611210143", true)]
        [torneTec.Visualization.PropertyGrid.DependencyInvokeBinding("HasAlignment", true)]
        [torneTec.Visualization.HelpID(260046933)]
        public virtual ContentAlignment Alignment
        {
            get
            {
                // Fallback returned when the stored number cannot be read or mapped.
                ContentAlignment align = ContentAlignment.TopLeft;
                try
                {
                    int num = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "subnumeric_alignment");
                    // The stored number is used as a position in the mapping's key sequence, so a
                    // stored 2 selects the third key. A number outside the keys makes ElementAt
                    // throw, and the catch then leaves TopLeft.
                    align = ContentAlignmentMapping.ContentMapping.Keys.ElementAt(num);
                }
                catch (System.Exception) { }

                return align;
            }
            set
            {
                int num;
                // An alignment that is not in the mapping is ignored, and the stored number stays
                // as it was. For the getter to return the same alignment, its mapped number must
                // equal its position among the keys.
                if (ContentAlignmentMapping.ContentMapping.TryGetValue(value,out num))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "subnumeric_alignment", num);
                }
            }
        }


        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_INSTRUMENT_SUBFONTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_INSTRUMENT_SUBFONTSIZE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(10)]
        [torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 1, 0, 10)]
        [torneTec.Visualization.PropertyGrid.DependencyBinding("A98DE88E-6C0F-47C4-926F-0B5611210143", true)]
        [torneTec.Visualization.PropertyGrid.RangeCheck(4.0, 100.0, true, true)]
        [torneTec.Visualization.PropertyGrid.StringFormat("{0:0.#}")]
        [Browsable(true)]
        [torneTec.Visualization.HelpID(260047005)]
        public virtual int FontSize
        {
            get
            {
                // Stored as an integer attribute; the property's range check allows 4 through 100.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "subnumeric_font_size");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "subnumeric_font_size", value);
            }
        }

        public override bool IsNumeric
        {
            // Follows Enabled, so the group counts as numeric only while the subnumeric switch is
            // on.
            get { return this.Enabled; }
        }
    }
}
