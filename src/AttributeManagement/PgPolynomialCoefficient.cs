/*
 * Wraps polynomial coefficient entries for display in the property grid. PgPolynomialCoefficient
 * reads and writes the "name", "k" and "n" attributes of one collection item and reports its edits
 * to the owning sensor. PgPolynomialCoefficientDescriptor shows one coefficient as a single text
 * line. PgPolynomialCollectionDescriptor keeps a descriptor per coefficient and rebuilds that list
 * from the sensor whenever the sensor raises ListChanged. Adding and deleting go through the
 * sensor rather than the local list, and Dispose detaches the ListChanged handler.
 */
using System;
using System.ComponentModel;
using torneTec.Visualization.PropertyGrid;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// A Descriptor representing one Polynomial Coefficient
    /// </summary>
    public class PgPolynomialCoefficient : INotifyPropertyChanged
    {
        /// <summary>
        /// A Descriptor representing one Polynomial Coefficient
        /// </summary>
        public PgPolynomialCoefficient(CollectionItem parent, PGCameraAdobe parentSensor)
        {
            // This constructor only links the wrapper to an existing item, so whatever the item
            // already stores for "n" and "k" is kept.
            this.ParentCollectionItem = parent;
            this.ParentSensor = parentSensor;
        }

        internal PGCameraAdobe ParentSensor
        {
            get;
            private set;
        }
        internal CollectionItem ParentCollectionItem
        {
            get;
            private set;
        }

        /// <summary>
        /// A Descriptor representing one Polynomial Coefficient
        /// </summary>
        public PgPolynomialCoefficient(CollectionItem parent, PGCameraAdobe parentSensor, int n, float k = 0.0f)
        {
            // Unlike the two-argument constructor, this one initialises the item. It overwrites
            // "n" and "k", so passing an existing item resets its exponent and factor.
            ParentCollectionItem = parent;
            ParentSensor = parentSensor;
            AttributeAssignmentHelper.SetElementAttributeValue<int>(this.ParentCollectionItem.Attributes, "n", n);
            AttributeAssignmentHelper.SetElementAttributeValue<float>(this.ParentCollectionItem.Attributes, "k", k);
        }

        /// <summary>
        /// Hidden in the grid, but the name still appears in the one-line text built by ToString.
        /// </summary>
        [Browsable(false)]
        // The coefficient's name
        [LocalizableCategory("CATEGORY_POLYNOM_COEFFICIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_COEFFICIENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_COEFFICIENT_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [torneTec.Visualization.HelpID(260047297)]
        public string Name
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(this.ParentCollectionItem.Attributes, "name");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(this.ParentCollectionItem.Attributes, "name", value);
                // The event argument is the attribute key, not the property name.
                OnPropertyChanged("name");
            }
        }
        // The coefficient
        [LocalizableCategory("CATEGORY_POLYNOM_COEFFICIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_COEFFICIENT_FACTOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_COEFFICIENT_FACTOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.5, -1000000, 1000000)]
        [RangeCheck(-1000000, 1000000, true, true)]
        [SortOrder(9)]
        [torneTec.Visualization.HelpID(260047298)]
        public float Factor
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.ParentCollectionItem.Attributes, "k");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.ParentCollectionItem.Attributes, "k", value);
                // OnPropertyChanged also pushes the changed coefficient to the sensor through
                // UpdateCoefficient.
                OnPropertyChanged("k");
            }
        }

        // The coefficient's exponent
        [LocalizableCategory("CATEGORY_POLYNOM_COEFFICIENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_COEFFICIENT_EXPONENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_COEFFICIENT_EXPONENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [torneTec.Visualization.HelpID(260047299)]
        public int Exponent
        {
            get
            {
                // There is no setter. The exponent is fixed once a constructor has written "n", so
                // the grid shows it read-only.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(this.ParentCollectionItem.Attributes, "n");
            }
        }

        public override string ToString()
        {
            // For example, Name "k1", Factor 0.5 and Exponent 2 give "k1    (0.5 * x^2 )". This is
            // the line the descriptor displays.
            return Name + "    (" + Factor.ToString() + " * x^" + Exponent.ToString() + " )";
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // UpdateCoefficient sits inside this subscriber check, so the sensor is only told
            // about the edit when PropertyChanged has at least one handler attached.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				ParentSensor.UpdateCoefficient(this);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// A Descriptor for the Polynomial Coefficient Property
    /// </summary>
    class PgPolynomialCoefficientDescriptor : ConfigurationDescriptor
    {
        public PgPolynomialCoefficientDescriptor(PgPolynomialCoefficient coefficient) : base(coefficient)
        {

        }

        public override string ToString()
        {
            // ToString is blank, while Text below carries the visible label, which is the wrapped
            // coefficient's formatted line.
            return " ";
        }

        public override string Text
        {
            get
            {
                return Instance.ToString();
            }
        }
    }

    /// <summary>
    /// Descriptor for a List of Polynomial Coefficient's
    /// </summary>
    class PgPolynomialCollectionDescriptor : ConfigurationCollectionDescriptor, IEnumerable<PgPolynomialCoefficientDescriptor>, System.Collections.IEnumerable, IDisposable
    {
        private PGCameraAdobe LensAdobeProfile
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the descriptors that are enumerated. It is replaced wholesale by UpdateList
        /// instead of being edited item by item.
        /// </summary>
        private List<PgPolynomialCoefficientDescriptor> polynomCoefficientList = new List<PgPolynomialCoefficientDescriptor>();

        public PgPolynomialCollectionDescriptor(System.Collections.IEnumerable instance) : base(instance)
        {
            // Only a List<PgPolynomialCoefficient> fills the descriptors. Any other enumerable
            // leaves the list empty and no sensor is set.
            List<PgPolynomialCoefficient> coefficients = instance as List<PgPolynomialCoefficient>;
            if (coefficients != null)
            {
                // The sensor is taken from the first element, so a non-null list must hold at
                // least one coefficient. Every coefficient is assumed to share that sensor.
                LensAdobeProfile = coefficients[0].ParentSensor;
                foreach (PgPolynomialCoefficient item in coefficients)
                {
                    polynomCoefficientList.Add(new PgPolynomialCoefficientDescriptor(item));
                }
            }
            if (LensAdobeProfile != null)
            {
                // Only subscribes when a sensor was found. Without one, ListChanged never rebuilds
                // this descriptor.
                LensAdobeProfile.ListChanged += CameraSensorCommon_ListChanged;
            }
        }

        public void Dispose()
        {
            // Detaching matters because the sensor's event would otherwise keep this descriptor
            // alive and keep calling UpdateList on it.
            LensAdobeProfile.ListChanged -= CameraSensorCommon_ListChanged;
            polynomCoefficientList.Clear();
            polynomCoefficientList = null;
        }

        // We don't need to keep up to date the internal list, because a radialDistortion change (via plugged in or GUI) causes
        // a ListChanged event, wich leas to a regenaration of the list of this class

        public System.Collections.Generic.IEnumerator<PgPolynomialCoefficientDescriptor> GetEnumerator()
        {
            return polynomCoefficientList.GetEnumerator();
        }

       System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return polynomCoefficientList.GetEnumerator();
        }

        /// <summary>
        /// If the Coefficient List changes, the PropertyGrid must update its list of PgPolynomialCoefficientDescriptors .
        /// </summary>
        private void CameraSensorCommon_ListChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// Update the PropertyGrid's list of PgPolynomialCoefficientDescriptors
        /// </summary>
        private void UpdateList()
        {
            // The list is rebuilt from the sensor's current coefficients (chroma green when
            // chromatic aberration is on, else radial distortion) rather than patched, so it
            // always matches the sensor after a ListChanged event.
            polynomCoefficientList.Clear();
            // Without a sensor, the list is left empty after the Clear above.
            if (LensAdobeProfile == null)
            { 
                return;
            }
            foreach (var item in LensAdobeProfile.GetCurrentPolynomialList())
            {
                polynomCoefficientList.Add(new PgPolynomialCoefficientDescriptor(item));
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override void Add(ConfigurationCollectionAddElementInfo infoText)
        {
            if (LensAdobeProfile != null)
            {
                // The request is only forwarded when the wrapped instance is a coefficient list.
                // The new descriptor then comes from the rebuild that follows ListChanged.
                var list = Instance as List<PgPolynomialCoefficient>;
                if (list != null) 
                {
                    LensAdobeProfile.AddCoefficient();
                }
            }
        }

        public override void Delete(ConfigurationDescriptor descriptor)
        {
            if (LensAdobeProfile != null)
            {
                PgPolynomialCoefficient instance = descriptor.Instance as PgPolynomialCoefficient;
                if (instance != null)
                {
                    // The coefficient is removed from the sensor first. After that, base.Delete
                    // runs for the descriptor itself.
                    LensAdobeProfile.RemoveCoefficient(instance);
                }
            }

            base.Delete(descriptor);
        }

        public override bool IsAddSupported()
        {
            return true;
        }

        public override bool IsDeletingSupported(ConfigurationDescriptor descriptor)
        {
            PgPolynomialCoefficient instance = descriptor.Instance as PgPolynomialCoefficient;
            // Descriptors that do not wrap a coefficient can never be deleted.
            if (instance == null) 
            {
                return false;
            }
            // At least one coefficient always remains. Given a list of three, only the third
            // passes the last-element check below, and a single coefficient cannot be deleted at
            // all. The comparison is by object reference, so the descriptor must wrap the same
            // instance the sensor returns.
            if (LensAdobeProfile.GetCurrentPolynomialList().Count == 1)
            {
                return false;
            }

            //only the last element can be delete
            if (LensAdobeProfile.GetCurrentPolynomialList().Last() == instance) 
            {
                return true; 
            }

            return false;
        }

        public override bool IsMoveDownSupported(ConfigurationDescriptor descriptor)
        {
            // Coefficients cannot be reordered; their order in the list comes only from adding and
            // removing.
            return false;
        }

        public override bool IsMoveUpSupported(ConfigurationDescriptor descriptor)
        {
            return false;
        }
    }
}
