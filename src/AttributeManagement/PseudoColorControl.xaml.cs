using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Carries a double position for a bar click on a multi-range slider; the value is set once by
    /// the constructor and cannot be changed afterwards.
    /// </summary>
    public class MultiRangeSliderBarClickedEventArgs : EventArgs
    {
        public MultiRangeSliderBarClickedEventArgs(double position)
        {
            Position = position;
        }
        public double Position { get; private set; }
    }
    /// <summary>
    /// Interaktionslogik für PseudoColorControl.xaml
    /// </summary>
    public partial class PseudoColorControl : UserControl
    {
        public PseudoColorControl(List<RangeItemViewModel> rangeItems)
        {
            // The view model is assigned before InitializeComponent so the XAML bindings already
            // see it when they are created; rangeItems is passed on as given, even when null.
            DataContext = new PseudoColorViewModel(rangeItems);  
            InitializeComponent();
        }



    }
}
