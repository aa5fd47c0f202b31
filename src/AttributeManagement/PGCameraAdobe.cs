using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using torneTec;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization.PropertyGrid.Dialogs;
using torneTec.AttributeManagement.Properties;
using System.Globalization; // necessary for locale settings
using System.Text.RegularExpressions; // for default profile string

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// <para>
    /// This class describes the PGCameraAdobe object that represents the configuration of the camera
    /// for the related sensor in an experiment project.
    /// </para>
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PGCameraAdobe : PgSubAttributeSet ,
                                 torneTec.Visualization.PropertyGrid.INotifyListChanged, IDisposable
    {
        #region  Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PGCameraAdobe"/> class.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        /// <param name="parentAttributeSet">The parent attribute manager.</param>
        public PGCameraAdobe(AttributeSet parent, PgAttributeSet parentAttributeSet)
            : base(parent, parentAttributeSet)
        {
            // Get common interface (no direct reference to PropertyGridControl.PgCameraSensorCommon due to SVN dependency rules
            this.ParentCameraSensor = parentAttributeSet as PgCameraSensorCommon;


            radialDistortion = new PgRadialDistortion(parent, this.ParentAttributeSet, this);
            chromaticAberationGreen = new PgCAGreen(parent, this.ParentAttributeSet, this);
            chromaticAberationGreenRed = new PgCAGreenRed(parent, this.ParentAttributeSet, this);
            chromaticAberationGreenBlue = new PgCAGreenBlue(parent, this.ParentAttributeSet, this);
            vignette = new PgVignette(parent, this.ParentAttributeSet, this);

            // Subscribe to changed events
            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
            // The same precondition applies: the first entry must be a CollectionItem.
            CollectionItem item = colatt.CollectionItemList[0] as CollectionItem;

            CollectionElementAttribute coefficients = item.Attributes.GetAttribute("polynomial") as CollectionElementAttribute;
            // A missing coefficient collection is skipped and gets no subscription.
            if(coefficients != null)
            {
                coefficients.ListChanged += new EventHandler(this.CoefficientCollection_ListChanged);
            }

            CollectionElementAttribute chromaGreenCoefficients = item.Attributes.GetAttribute(
                                                                        "polynomial_chrom_green") as CollectionElementAttribute;
            if(chromaGreenCoefficients != null)
            {
                chromaGreenCoefficients.ListChanged +=
                    new EventHandler(this.CoefficientCollection_ListChanged);
            }

            // Runs after the sub-objects are built, because it clears and refills their
            // coefficient lists. It reads the first lens information entry, so "lens_informations"
            // must exist and hold at least one item before this constructor runs.
            this.InitializeCoefficients(parent);
        }
        #endregion Constructors


        #region Properties
        /// <summary>
        /// Contains the corresponding sensor reference
        /// </summary>
        [Browsable(false)]
        public PgCameraSensorCommon ParentCameraSensor { get; set; }


        /// <summary>
        /// This property provides access to the attribute value 'active_li_index'.
        /// </summary>
        [LocalizableDisplayName("NAME_LENSINFO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LENSINFO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(LensProfileListTypeEditor), typeof(UITypeEditor))]
        [SortOrder(12)]
        [LocalizableCategory("CATEGORY_LENS_INFO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260047126)]
        public String LensInformations
        {
            get
            {
                // An index with no matching entry yields an empty string.
                int lensInfoIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                return this.GetLiAsString(lensInfoIndex);
            }
            set
            {
                int lensInfoIndex = this.GetMatchingLensInfoIndex(value);
                // Text that matches no profile leaves the active profile as it is.
                if(lensInfoIndex < 0)
                {
                    return;
                }

                // Index 0 is the default profile and is skipped. For any other profile whose
                // chroma green coefficients equal the defaults, correction is switched off before
                // the events fire, so the refreshed grid shows the new flag.
                if((lensInfoIndex != 0) && this.HasDefaultChromaticAberrationValues(lensInfoIndex))
                {
                    this.ChromaticAbberationEnabled = false;
                }

                // Index 0 switches the grid into manual mode through IsInManualMode.
                AttributeAssignmentHelper.SetElementAttributeValue<Int32>(this.Parent, "active_li_index", lensInfoIndex);

                // The events fire after the new index is stored, so listeners read the values of
                // the profile just picked.
                this.FireEventsLensProfile();
            }
        }


        /// <summary>
        /// This property provides access to the value of the camera attribute 'chromatic_aberration_enabled'
        /// </summary>
        /// <value>
        /// <c>true</c> if value is equal to 1, <c>false</c> otherwise
        /// </value>
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_SENSOR_ENABLE_CHROMATIC_ABERRATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSORS_ENABLE_CHROMATIC_ABERRATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(11)]
        [HelpID(260047285)]
        public bool ChromaticAbberationEnabled
        {
            get { return AttributeAssignmentHelper.GetBooleanValue(this.Parent, "chromatic_aberration_enabled"); }
            set { AttributeAssignmentHelper.SetBooleanValue(this.Parent, "chromatic_aberration_enabled", value); }
        }


        #region Radial properties
        /// <summary>
        /// Gets the Radial.
        /// </summary>
        /// <value>
        /// The Radial.
        /// </value>
        [ExpandableStyle(ExpandableStyle.ReadOnlyField)]
        [DependencyInvokeBinding("IsInManualModeAND_NOTIsChromaticAberrationEnabled", true)]
        [LocalizableDisplayName("NAME_RADIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_RADIAL", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [SortOrder(10)]
        [HelpID(260047311)]
        public PgRadialDistortion radialDistortion { get; private set; }
        #endregion Radial properties


        #region Chromatic aberration green properties
        /// <summary>
        /// Gets the Chromatic Aberation green.
        /// </summary>
        /// <value>
        /// The Chromatic Aberation green.
        /// </value>
        [ExpandableStyle(ExpandableStyle.ReadOnlyField)]
        [DependencyInvokeBinding("IsInManualModeANDIsChromaticAberrationEnabled", true)]
        [LocalizableDisplayName("NAME_CHROMAGREEN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHROMAGREEN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [HelpID(260047312)]
        public PgCAGreen chromaticAberationGreen { get; private set; }

        /// <summary>
        /// Gets the Chromatic Aberation green blue.
        /// </summary>
        /// <value>
        /// The Chromatic Aberation green blue.
        /// </value>
        [DependencyInvokeBinding("IsInManualModeANDIsChromaticAberrationEnabled", true)]
        [LocalizableDisplayName("NAME_CHROMABLUEGREEN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHROMABLUEGREEN", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [HelpID(260047313)]
        public PgCAGreenBlue chromaticAberationGreenBlue { get; private set; }

        /// <summary>
        /// Gets the Chromatic Aberation green red.
        /// </summary>
        /// <value>
        /// The Chromatic Aberation green red.
        /// </value>
        [DependencyInvokeBinding("IsInManualModeANDIsChromaticAberrationEnabled", true)]
        [LocalizableDisplayName("NAME_CHROMAGREENRED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CHROMAGREENRED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [HelpID(260047314)]
        public PgCAGreenRed chromaticAberationGreenRed { get; private set; }
        #endregion Chromatic aberration green properties

        #region Vignette properties
        /// <summary>
        /// Gets the Vignette.
        /// </summary>
        /// <value>
        /// The Vignette.
        /// </value>
        [DependencyInvokeBinding("IsInManualMode", true)]
        [LocalizableDisplayName("NAME_VIGNETTE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_VIGNETTE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [HelpID(260047315)]
        public PgVignette vignette { get; private set; }
        #endregion Vignette properties
        #endregion Properties


        ///<inheritdoc/>
        public event EventHandler ListChanged;


        /// <summary>
        /// Returns the list with the currently active polynomial coefficients.
        /// </summary>
        /// <returns>The current list of <see cref="PgPolynomialCoefficient"/> objects.</returns>
        internal List<PgPolynomialCoefficient> GetCurrentPolynomialList()
        {
            // This must choose the same way as PolynomialCoefficientCollection, so that the view
            // list and the attribute collection edited together are always the pair for the same
            // flag.
            if(this.ChromaticAbberationEnabled)
            {
                return this.chromaticAberationGreen.ChromaGreenCoefficientList;
            }

            return this.radialDistortion.CoefficientList;
        }


        /// <summary>
        /// Fires the <see cref="ListChanged"/> event.
        /// </summary>
        private void OnListChanged()
        {
            // Fire PropertyChanged for dependency behavior
            this.Parent.OnPropertyChanged("polynomial", 0); // 0 means we can not specify the position

            // Forward event
            if(this.ListChanged != null)
            {
                this.ListChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Gets the polynomial coefficient collection.
        /// </summary>
        internal CollectionElementAttribute PolynomialCoefficientCollection
        {
            get
            {
                if(this.Parent == null)
                {
                    return null;
                }

                // Needs at least one lens information entry, as in the constructor.
                CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
                CollectionItem item = colatt.CollectionItemList[0] as CollectionItem;

                // Coefficients always come from the first lens information entry, whatever profile
                // is active.
                if(this.ChromaticAbberationEnabled)
                {
                    return item.Attributes.GetAttribute("polynomial_chrom_green") as CollectionElementAttribute;
                }
                return item.Attributes.GetAttribute("polynomial") as CollectionElementAttribute;
            }
        }


        /// <summary>
        /// Handles the <see cref="CollectionElementAttribute.ListChanged" /> event of the <see cref=
        /// "PolynomialCoefficientCollection" /> list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void CoefficientCollection_ListChanged(Object sender, EventArgs e)
        {
            // Initialize list instead
            this.InitializeCoefficients(this.Parent);
        }


        /// <summary>
        /// Creates coefficent objects from attributes of list.
        /// </summary>
        /// <param name="parent">Parent attribute set instance.</param>
        protected void InitializeCoefficients(AttributeSet parent)
        {
            // A null parent leaves both lists untouched.
            if(parent == null)
            {
                return;
            }

            // Both lists are rebuilt from scratch, so a change in either collection refreshes
            // both. Entries that are not CollectionItem instances are added with a null item.
            this.radialDistortion.CoefficientList.Clear();
            this.chromaticAberationGreen.ChromaGreenCoefficientList.Clear();

            // Reads this.Parent rather than the argument, so the two should be the same set.
            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
            CollectionItem item = colatt.CollectionItemList[0] as CollectionItem;

            CollectionElementAttribute polynomialCollection = null;
            polynomialCollection = item.Attributes.GetAttribute("polynomial") as CollectionElementAttribute;
            if(polynomialCollection != null)
            {
                foreach(ICollectionItem iCollectionItem in polynomialCollection.CollectionItems)
                {
                    CollectionItem coefficientItem = iCollectionItem as CollectionItem;

                    this.radialDistortion.CoefficientList.Add(
                        new PgPolynomialCoefficient(coefficientItem, this));
                }
            }

            CollectionElementAttribute chromaGreenCollection =
                                                                item.Attributes.GetAttribute("polynomial_chrom_green") as CollectionElementAttribute;
            if(chromaGreenCollection != null)
            {
                foreach(ICollectionItem chromaItem in chromaGreenCollection.CollectionItems)
                {
                    CollectionItem chromaCoefficientItem = chromaItem as CollectionItem;
                    this.chromaticAberationGreen.ChromaGreenCoefficientList.Add(
                        new PgPolynomialCoefficient(chromaCoefficientItem, this));
                }
            }
        }


        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if(this.Parent != null)
            {
                CollectionElementAttribute coefficients = PolynomialCoefficientCollection;
                if(coefficients != null)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // removes the earlier subscription. Only the collection selected by the
                    // current flag is detached.
                    coefficients.ListChanged -= new EventHandler(CoefficientCollection_ListChanged);
                }
            }
        }


        /// <summary>
        /// Adds a new coefficient to the polynomial.
        /// </summary>
        internal void AddCoefficient()
        {
            CollectionElementAttribute coefficients = PolynomialCoefficientCollection;
            if(coefficients == null)
            {
                return;
            }

            // The new coefficient starts at 0.0, and its exponent is one past the current count.
            // With 3 coefficients, the new one gets exponent 4, which keeps exponent 1 for the
            // first item.
            String name = "+";
            CollectionItem pcItem = PolynomCollectionElementAttribute.CreateCollectionItem(name,
                                        0.0f, coefficients.Count + 1);
            if(pcItem != null)
            {
                PgPolynomialCoefficient coefficient = new PgPolynomialCoefficient(pcItem, this);

                List<PgPolynomialCoefficient> polynomial = GetCurrentPolynomialList();
                // The view list gets the entry before the attribute collection does. The
                // ListChanged handler subscribed in the constructor rebuilds both lists from the
                // attributes; the listeners of this profile are then told, as on remove.
                polynomial.Add(coefficient);
                this.PolynomialCoefficientCollection.AddItem(pcItem);
                this.OnListChanged();
            }
        }


        /// <summary>
        /// Removes the specified coefficient from the polynomial.
        /// </summary>
        /// <param name="coefficient">The coefficient.</param>
        internal void RemoveCoefficient(PgPolynomialCoefficient coefficient)
        {
            if(coefficient == null || Parent == null)
            {
                return;
            }

            CollectionElementAttribute coefficients = PolynomialCoefficientCollection;
            if(coefficients == null)
            {
                return;
            }

            // Protect first item of collection (constant part of function)
            if(coefficient.Exponent != 1)
            {
                coefficients.RemoveCollectionItem(coefficient.ParentCollectionItem);

                List<PgPolynomialCoefficient> polynomial = GetCurrentPolynomialList();
                // Listeners are notified only when the object was really in the active view list.
                if(polynomial.Remove(coefficient))
                {
                    this.OnListChanged();
                }
            }
        }


        /// <summary>
        /// Updates the specified coefficient of the polynomial.
        /// </summary>
        /// <param name="coefficient">The coefficient.</param>
        internal void UpdateCoefficient(PgPolynomialCoefficient coefficient)
        {
            if(coefficient != null)
            {
                // Assumes Parent is set, because PolynomialCoefficientCollection returns null
                // without it.
                this.PolynomialCoefficientCollection.OnCollectionAttributeChanged();

                // Fire PropertyChanged for dependency behavior
                this.Parent.OnPropertyChanged("polynomial", 0); // 0 means we can not specify the position
            }
        }


        /// <summary>
        /// Inserts the specified coefficient at the given index into the existing polynomial.
        /// </summary>
        /// <param name="insertAt">The index to insert at.</param>
        /// <param name="coefficient">The coefficient.</param>
        internal void InsertCoefficient(int insertAt, PgPolynomialCoefficient coefficient)
        {
            CollectionElementAttribute coefficients = PolynomialCoefficientCollection;
            if(coefficients == null)
            {
                return;
            }

            // The same index is used in the attribute collection and in the view list, so their
            // positions stay aligned. insertAt must be valid for both.
            coefficients.InsertCollectionItem(insertAt, coefficient.ParentCollectionItem);

            List<PgPolynomialCoefficient> polynomial = GetCurrentPolynomialList();
            polynomial.Insert(insertAt, coefficient);
            this.OnListChanged();
        }


        /// <summary>
        /// Gets a value indicating whether [is in manual mode].
        /// </summary>
        [Browsable(false)]
        public bool IsInManualMode
        {
            get
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(
                                    this.Parent, "active_li_index");
                // The li with index 0 holds the default profile value --> means the manual mode is active
                if(liIndex == 0)
                {
                    // Index 0 holds the default profile values, which the user edits by hand.
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Gets a value indicating if the inner programmer shall update the UI with its values.
        /// </summary>
        /// <value>Indicates, whether the inner chromatic aberration programmer is active.</value>
        [Browsable(false)]
        public bool IsInManualModeANDIsChromaticAberrationEnabled
        {
            get
            {
                // Chroma green and the green-red and green-blue groups are bound to this. Radial
                // is bound to the inverse, so exactly one coefficient group is editable in manual
                // mode.
                return this.IsInManualMode && this.ChromaticAbberationEnabled;
            }
        }


        /// <summary>
        /// Gets a value indicating if the inner programmer shall update the UI with its values.
        /// </summary>
        /// <value>Indicates, whether the inner chromatic aberration programmer is active.</value>
        [Browsable(false)]
        public bool IsInManualModeAND_NOTIsChromaticAberrationEnabled
        {
            get
            {
                return this.IsInManualMode && !this.ChromaticAbberationEnabled;
            }
        }

        /// <summary>
        /// This method retrieves the lens information collection item at the given index.
        /// </summary>
        /// <returns>The collection item, or <c>null</c> if the index is out of range.</returns>
        internal CollectionItem GetLensInformation(int liIndex)
        {
            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
            // Negative or too-large indices return null instead of throwing, and the callers treat
            // null as "no profile".
            if((colatt != null) && (liIndex >= 0) && (liIndex < colatt.Count))
            {
                return colatt.CollectionItemList[liIndex] as CollectionItem;
            }
            return null;
        }


        public string GetLiAsString(CollectionItem collectionItem)
        {
            if(collectionItem != null)
            {
                // The cast requires "is_default" to hold a boxed int. A value of 1 shows the
                // localized default label, which GetMatchingLensInfoIndex maps back to index 0.
                if((collectionItem.GetAttribute("is_default") != null) && ((int)collectionItem.GetAttribute("is_default").Value == 1))
                {
                    return Resources.LENS_DEFAULT;
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("FocalLength = ");
                float focalLength = (float)collectionItem.GetAttribute("focal_length").Value;
                // R is necessary for full numeric presentation
                sb.Append(focalLength.ToString("R", CultureInfo.InvariantCulture));
                sb.Append("; FocusDistance = ");
                sb.Append(Convert.ToString(collectionItem.GetAttribute("focus_distance").Value, CultureInfo.InvariantCulture));
                sb.Append("; ApertureValue = ");
                sb.Append(Convert.ToString(collectionItem.GetAttribute("aperture").Value, CultureInfo.InvariantCulture));

                return sb.ToString();
            }
            return String.Empty;
        }


        internal List<string> GetLensInformations()
        {
            List<string> list = new List<string>();

            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
            if(colatt != null)
            {
                // Items are listed in collection order, so a list position equals its lens
                // information index and the default entry comes first.
                foreach(CollectionItem item in colatt.CollectionItemList)
                {
                    list.Add(GetLiAsString(item));
                }
            }

            return list;
        }


        protected string GetLiAsString(int liIndex)
        {
            CollectionItem item = this.GetLensInformation(liIndex);
            if(item != null)
            {
                return this.GetLiAsString(item);
            }
            return String.Empty;
        }


        /// <summary>
        /// The not default entries of the <see cref="LensInformations"/> are consisted
        /// by three numbers (FocalLength = X; FocusDistance = Y; ApertureValue = Z). This function allows to
        /// get the index of the corresponding <see cref="CollectionItem"/> from the lens informations collection
        /// parent attribute of this <see cref="PGCameraAdobe"/>.
        /// </summary>
        /// <param name="lensInfo">The string with the lens information.</param>
        /// <returns>The index of the corresponding <see cref="CollectionItem"/>, -1 if no such entry exists.</returns>
        private Int32 GetMatchingLensInfoIndex(String lensInfo)
        {
            // We handle the default entry as location - 0 as this value is hold by the attribute active_li_index is a 0
            if(lensInfo == Resources.LENS_DEFAULT)
            {
                return 0;
            }

            // the focal length
            string matchedString = Regex.Match(lensInfo, @"FocalLength = [-+]?[0-9]*[.]?[0-9]*").Value;
            // we remove the all characters from this string and get the number only as well as the decimal poin s
            matchedString = Regex.Match(matchedString, @"[-+]?[0-9]*\.?[0-9]+").Value;
            // the use of InvariantCulture avoids problems by different locale and different decimal point
            Single focalLength = Single.Parse(matchedString, System.Globalization.CultureInfo.InvariantCulture);

            // the focus distance
            matchedString = Regex.Match(lensInfo, @"FocusDistance = [-+]?[0-9]*[.]?[0-9]*[E]?[-+]?[0-9]*").Value;
            // The focus distance pattern also accepts an "E" exponent, because its text comes from
            // GetValueAsString and may be in exponent form. For example, "FocalLength = 12.5;
            // FocusDistance = 1E+10; ApertureValue = 2.8" yields 12.5, 1E+10 and 2.8.
            matchedString = Regex.Match(matchedString, @"[-+]?[0-9]*\.?[0-9]+[E]?[-+]?[0-9]*").Value;
            Single focusDistance = Single.Parse(matchedString, CultureInfo.InvariantCulture);

            // the aperture value
            matchedString = Regex.Match(lensInfo, @"ApertureValue = [-+]?[0-9]*[.]?[0-9]*").Value;
            matchedString = Regex.Match(matchedString, @"[-+]?[0-9]*\.?[0-9]+").Value;
            Single apertureValue = Single.Parse(matchedString, CultureInfo.InvariantCulture);

            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;

            Int32 foundIndex = -1;
            // The non default profiles starts with 1, the 0 contains the default profile values
            for(Int32 index = 1; index < colatt.Count; index++)
            {
                CollectionItem item = colatt.CollectionItemList[index] as CollectionItem;

                Single checkValue = AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "focal_length");

                if(checkValue == focalLength)
                {
                    checkValue = AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "focus_distance");
                    if(checkValue == focusDistance)
                    {
                        checkValue = AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "aperture");

                        if(checkValue == apertureValue)
                        {
                            foundIndex = index;
                            break;
                        }
                    }
                }
            }

            // Stays -1 when no entry matches or when the collection holds only the default entry.
            return foundIndex;
        }

        /// <summary>
        /// This method checks if the chromatic aberration values for red and blue
        /// are equal to the default profile values.
        /// </summary>
        /// <param name="index">Index of the profile</param>
        /// <returns><c>true</c> if all values are equal to the default profile values, <c>false</c> otherwise.</returns>
        protected bool HasDefaultChromaticAberrationValues(Int32 index)
        {
            CollectionElementAttribute colatt = this.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;
            // The index must be within the collection, and the item must contain
            // "polynomial_chrom_green".
            CollectionItem item = colatt.CollectionItemList[index] as CollectionItem;

            // Get current profile values
            CollectionElementAttribute chromaElement = item.GetAttribute("polynomial_chrom_green") as CollectionElementAttribute;
            List<ICollectionItem> chromaValuesList = chromaElement.CollectionItemList;

            // Get default profile values
            AttributeSet defaultAS = AttributeManager.GetDefaultAttributeSetInternal(SceneElementType.LensInformationFishEye);
            CollectionElementAttribute defaultChromaElement = defaultAS.GetAttribute("polynomial_chrom_green") as CollectionElementAttribute;
            List<ICollectionItem> defaultChromaValuesList = defaultChromaElement.CollectionItemList;

            // Compare values for chroma red and blue
            foreach(ICollectionItem iCurrentChromaValues in chromaValuesList)
            {
                String coefficientName = "";

                // Get current values
                CollectionItem currentChromaValues = iCurrentChromaValues as CollectionItem;
                if(currentChromaValues == null)
                {
                    return false;
                }
                coefficientName = currentChromaValues.Name;

                // Get default values
                CollectionItem defaultChromaValues = null;
                foreach(ICollectionItem iChromaValues in defaultChromaValuesList)
                {
                    CollectionItem candidate = iChromaValues as CollectionItem;
                    if(candidate != null && candidate.Name == coefficientName)
                    {
                        defaultChromaValues = candidate;
                        break;
                    }
                }

                Single currentChromaValue = AttributeAssignmentHelper.GetElementAttributeValue<Single>(currentChromaValues.Attributes,
                                                                                                         "k");
                // A coefficient with no default counterpart counts as default only when it is
                // exactly 0.
                if(defaultChromaValues == null)
                {
                    if(currentChromaValue != 0.0F)
                    {
                        return false;
                    }
                }
                else
                {
                    Single defaultChromaValue = AttributeAssignmentHelper.GetElementAttributeValue<Single>(defaultChromaValues.Attributes,
                                                                                                            "k");
                    // The comparison is exact Single equality with no tolerance.
                    if(currentChromaValue != defaultChromaValue)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// This method fires the update events for the lens profile setters. Due to the multiple
        /// calls is was implemented in a single function.
        /// </summary>
        private void FireEventsLensProfile()
        {
            // Tell the parent that the lens profile was updated
            this.ParentCameraSensor.LensProfileUpdated();

            // Refresh the chromatic aberration flag
            this.FirePropertyChanged("ChromaticAbberationEnabled");
        }
    }

    
    /// <summary>
    /// <para>
    /// This class describes the PgCAGreen object that represents the configuration of the chromatic aberation green object.
    /// </para>
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgCAGreen : PgSubAttributeSet
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PgCAGreen"/> class.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        /// <param name="parentAttributeSet">The parent attribute manager.</param>
        public PgCAGreen(AttributeSet parent, PgAttributeSet parentAttributeSet, PGCameraAdobe parentAdobe)
            : base(parent, parentAttributeSet)
        {
            // Kept so that the lens information lookup goes through the owning profile's
            // GetLensInformation.
            this.ParentAdobeProfile = parentAdobe;
        }
        #endregion Constructors


        #region Properties
        private PGCameraAdobe ParentAdobeProfile { get; set; }

        /// <summary>
        /// This property provides access to the coefficients used by the function to calculate chroma green
        /// in dependency of the focal length
        /// </summary>
        /// <value>The list of coefficents.</value>
        [LocalizableDisplayName("NAME_CAMERA_POLYNOMIAL_LIST", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CAMERA_POLYNOM_LIST_CHROMA_ADOBE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [ConfigurationCollectionDescriptor(typeof(PgPolynomialCollectionDescriptor))] // This is important for collections to enable Editor usage
        [HelpID(260047296)]
        public List<PgPolynomialCoefficient> ChromaGreenCoefficientList
        {
            get { return this.chromaGreenCoefficientList; }
        }
        /// <summary>
        /// The list is created once and only ever cleared and refilled by PGCameraAdobe, so the
        /// grid keeps the same list instance.
        /// </summary>
        private List<PgPolynomialCoefficient> chromaGreenCoefficientList = new List<PgPolynomialCoefficient>();
        #endregion Properties
    }


    /// <summary>
    /// <para>
    /// This class describes the PgCAGreenBlue object that represents the configuration of the chromatic aberation green blue object.
    /// </para>
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgCAGreenBlue : PgSubAttributeSet
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PgCAGreenBlue"/> class.
        /// </summary>
        /// <param name="parent">The parent attribute set.</param>
        /// <param name="parentAttributeSet">The parent attribute manager.</param>
        public PgCAGreenBlue(AttributeSet parent, PgAttributeSet parentAttributeSet, PGCameraAdobe parentAdobe)
            : base(parent, parentAttributeSet)
        {
            this.ParentAdobeProfile = parentAdobe;
        }
        #endregion Constructors


        #region Properties
        private PGCameraAdobe ParentAdobeProfile { get; set; }

        /// <summary>
        /// Gets or sets the chroma green blue0 value.
        /// </summary>
        [LocalizableDisplayName("NAME_CBG0", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CBG0", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [HelpID(260047141)]
        public Single ChromaBlueGreen0
        {
            get
            {
                // These values come from the active profile, unlike the polynomial lists, which
                // always use the first entry. When the index is out of range, the getter shows 0
                // and the setter does nothing.
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k0");
                }
                return 0.0f;
            }
            set
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    // Nothing is raised here besides what SetElementAttributeValue itself does.
                    AttributeAssignmentHelper.SetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k0", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chroma green blue1 value.
        /// </summary>
        [LocalizableDisplayName("NAME_CBG1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CBG1", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [HelpID(260047142)]
        public Single ChromaBlueGreen1
        {
            get
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k1");
                }
                return 0.0f;
            }
            set
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k1", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chroma blue green2 value.
        /// </summary>
        [LocalizableDisplayName("NAME_CBG2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CBG2", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [HelpID(260047143)]
        public Single ChromaBlueGreen2
        {
            get
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k2");
                }
                return 0.0f;
            }
            set
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k2", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chroma blue green3 value.
        /// </summary>
        [LocalizableDisplayName("NAME_CBG3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CBG3", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 0.1, -1000, 1000)]
        [RangeCheck(-1000, 1000, true, true)]
        [HelpID(260047144)]
        public Single ChromaBlueGreen3
        {
            get
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    return AttributeAssignmentHelper.GetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k3");
                }
                return 0.0f;
            }
            set
            {
                Int32 liIndex = AttributeAssignmentHelper.GetElementAttributeValue<Int32>(this.Parent, "active_li_index");
                CollectionItem item = this.ParentAdobeProfile.GetLensInformation(liIndex);
                if(item != null)
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<Single>(item.Attributes, "chrom_blue_green_k3", value);
                }
            }
        }
        #endregion Properties
    }
}
