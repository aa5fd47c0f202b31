using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// One pseudo-color range of a view: the "range" pair (from, to) of a collection item of
    /// "pseudoColorRanges". The ranges follow each other without gaps, as the PseudoColorControl
    /// shows them: a new start of a range is also the new end of the range before it.
    /// </summary>
    public class RangeItemViewModel : INotifyPropertyChanged
    {
        private readonly CollectionItem item;
        private readonly PgView view;

        public RangeItemViewModel(CollectionItem item, PgView view)
        {
            this.item = item;
            this.view = view;
        }

        public float From
        {
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(item.Attributes, "range", 0); }
            set
            {
                SetRange(0, value, nameof(From));
                int position = view.RangeCollection.IndexOf(this);
                if (position > 0)
                {
                    view.RangeCollection[position - 1].To = value;
                }
            }
        }

        public float To
        {
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(item.Attributes, "range", 1); }
            set { SetRange(1, value, nameof(To)); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return From + " - " + To;
        }

        private void SetRange(int index, float value, string propertyName)
        {
            AttributeAssignmentHelper.SetArrayAttributeElement<float>(item.Attributes, "range", index, value);
            // The view reports the change of the whole collection to the host.
            view.UpdatePseudoColorRanges();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
