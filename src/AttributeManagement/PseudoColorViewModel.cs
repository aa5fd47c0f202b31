using System.Collections.Generic;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The five pseudo-color ranges of a view as the PseudoColorControl shows them: the start of
    /// each range and the end of the last one.
    /// </summary>
    public class PseudoColorViewModel
    {
        public PseudoColorViewModel(List<RangeItemViewModel> rangeItems)
        {
            RangeItems = rangeItems;
        }

        public List<RangeItemViewModel> RangeItems { get; }

        public RangeItemViewModel Range1 => RangeItems[0];
        public RangeItemViewModel Range2 => RangeItems[1];
        public RangeItemViewModel Range3 => RangeItems[2];
        public RangeItemViewModel Range4 => RangeItems[3];
        public RangeItemViewModel Range5 => RangeItems[4];
    }
}
