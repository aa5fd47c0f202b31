/*
 * Wraps a camera sensor's attribute set as property-grid entries. Each property reads or writes a
 * named attribute of Parent, or of the lens entry picked by active_li_index. When a set still
 * carries the legacy enable_distortion attribute, the constructor migrates it before building
 * anything else. Lens entries are filled from the default camera-sensor lens entry, and legacy
 * flags are mapped onto lens_mode. Legacy k1..k3 coefficients become polynomial terms, and every
 * polynomial is rebuilt with one term per power. Only then are the four pattern-pixel objects and
 * the LUT and Adobe lens configurations created; OutputMode keeps the pixels' pattern flag current
 * afterwards. Scene-object attribute changes are turned into property-changed notifications, and
 * the non-browsable Is* properties are the names the DependencyInvokeBinding attributes refer to.
 */
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// This class handles all camera-sensors. The name is a bit misleading, because runtime doesn't support 
    /// these as lens sensors. They are classified as camera sensors in runtime simulators.
    /// </summary>
    public abstract class PgCameraSensorCommon : PgBaseSensor, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {
        // Constants used for category sorting of properties
        protected const int CATEGORY_CAMERA_SENSOR = 20;
        /// <summary>
        /// Category sort keys passed as the last argument of LocalizableCategory. They are
        /// protected, so derived sensors use the same numbers. FarPlane also reuses CATEGORY_FOV
        /// (15) as its SortOrder value.
        /// </summary>
        protected const int CATEGORY_LENS_INFO = 19;
        protected const int CATEGORY_SENSOR_POSITION = 18;
        protected const int CATEGORY_SENSOR_ORIENT = 17;
        protected const int CATEGORY_RESOLUTION = 16;
        protected const int CATEGORY_FOV = 15;
        protected const int CATEGORY_RADIAL = 14;
        protected const int CATEGORY_VIGNETTE = 13;
        protected const int CATEGORY_CHROMAGREEN = 12;
        protected const int CATEGORY_CHROMAGREENRED = 11;
        protected const int CATEGORY_CHROMABLUEGREEN = 10;
        protected const int CATEGORY_SENSOR_REPRESENTATION = 7;
        protected const int CATEGORY_SENSOR_SIZE = 4;
        protected const int CATEGORY_FRUSTUM = 3;
        /// <summary>
        /// Each concrete sensor class reports its own scene element type here.
        /// </summary>
        internal abstract SceneElementType GetSensorType();

        #region pattern settings

        /// <summary>
        /// The four pattern-pixel objects are created once in the constructor, each bound to
        /// Parent, this sensor and one corner position. Because they are readonly they are never
        /// replaced. Within this class only their IsPatternOutput flag is changed afterwards, from
        /// the OutputMode setter.
        /// </summary>
        private readonly PgCameraSensorPatternPixel patternPixelTL;
        private readonly PgCameraSensorPatternPixel patternPixelTR;
        private readonly PgCameraSensorPatternPixel patternPixelBL;
        private readonly PgCameraSensorPatternPixel patternPixelBR;

        #endregion


        #region anstract Methods
        /// <summary>
        /// Supplied by each derived sensor class as its own field-of-view limit.
        /// </summary>
        protected abstract float GetMaximumHorizontalFieldOfView();

        protected abstract float GetMaximumVerticalFieldOfView();
        #endregion

        #region constructor
        /// <summary>
        /// Order matters here: migration rewrites the attribute set first, so the pattern pixels
        /// and lens configurations built at the end are constructed against the migrated set.
        /// </summary>
        public PgCameraSensorCommon(AttributeSet parent) : base(parent)
        {

            // The presence of the legacy enable_distortion attribute is the trigger for migration.
            // Both migration paths remove that attribute, so a migrated camera or fisheye sensor
            // skips this whole block on later constructions.
            if (parent.GetAttribute("enable_distortion") != null)
            {
                // The first lens entry of the default camera-sensor set serves as the template for
                // missing attributes. ElementAt(0) throws if that default set holds no lens
                // entries.
                AttributeSet defaultAttributeSet = AttributeManager.GetDefaultAttributeSetInternal(SceneElementType.CameraSensor);
                CollectionItem liItem = (CollectionItem)((CollectionElementAttribute)defaultAttributeSet.GetAttribute("lens_informations")).CollectionItemList.ElementAt(0);
                AttributeSet liAttrSet = liItem.Attributes;
                // is_default is set to false on the template before copies of it are made. An
                // existing lens entry that has no is_default attribute therefore receives false
                // rather than the template's own value.
                AttributeAssignmentHelper.SetBooleanValue(liAttrSet, "is_default", false);

                var lensInformationAttr = parent.GetAttribute("lens_informations");
                if (lensInformationAttr != null && lensInformationAttr is CollectionElementAttribute attribute)
                {
                    List<ICollectionItem> lensInformationList = attribute.CollectionItemList; ;
                    // Filling missing attributes runs before MigrateLensInfomation, which casts
                    // and uses polynomial and polynomial_chrom_green without a null check. Entries
                    // that lack those collections get them here when the template carries them.
                    AddMissingAttributesForNOTManuelLensInformationCollection(lensInformationList, liAttrSet);
                }

                // Only camera sensors have their per-entry coefficients migrated. Fisheye sensors
                // only get their legacy flags mapped to lens_mode.
                if (parent.ElementType == SceneElementType.CameraSensor)
                {
                    MigrateCameraSensor(parent);
                }
                else if (parent.ElementType == SceneElementType.FishEyeCameraSensor)
                {
                    MigrateFisheyeSensor(parent);
                }

                // Repair runs last, so both the polynomials MigrateLensInfomation just produced
                // and the ones loaded unchanged end up with one term per power, from 1 up to the
                // last term's power.
                RepairPolynoms(parent);
            }

            // Pattern output means any output mode other than Color. This reads output-mode after
            // migration has finished.
            bool isPatternOutput = OutputMode != CameraSensorOutputMode.Color;

            // init pattern Settings
            patternPixelTL = new PgCameraSensorPatternPixel(parent, this, PatternPosition.TOP_LEFT, isPatternOutput);
            patternPixelTR = new PgCameraSensorPatternPixel(parent, this, PatternPosition.TOP_RIGHT, isPatternOutput);
            patternPixelBL = new PgCameraSensorPatternPixel(parent, this, PatternPosition.BOTTOM_LEFT, isPatternOutput);
            patternPixelBR = new PgCameraSensorPatternPixel(parent, this, PatternPosition.BOTTOM_RIGHT, isPatternOutput);

            // Both lens configurations are built from the already migrated parent.
            // IsAdobeActiveANDManual dereferences LensConfigAdobe, so it depends on this
            // assignment having run.
            LensConfigLUT = new PGCameraLUT(parent, this);
            LensConfigAdobe = new PGCameraAdobe(parent, this);
        }
        #endregion

        #region Migration
        /// <summary>
        /// First converts every lens entry's legacy coefficients, then maps the legacy flags onto
        /// lens_mode. A true flag selects Adobe mode. A false or absent flag leaves lens_mode as
        /// stored, so two false flags keep whatever mode the set already had.
        /// </summary>
        internal void MigrateCameraSensor(AttributeSet Parent)
        {
            // Cast without a null check, so the set must contain a lens_informations collection.
            CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
            for (int liIndex = 0; liIndex < lensInformationList.CollectionItemList.Count; liIndex++)
            {
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[liIndex]; AttributeSet lensInformationAttributeSet = lensInformation.Attributes;
                MigrateLensInfomation(lensInformationAttributeSet);
            }

            if (Parent.GetAttribute("enable_distortion") != null)
            {
                if (AttributeAssignmentHelper.GetBooleanValue(Parent, "enable_distortion"))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "lens_mode", (int)LensSettingsMode.Adobe);
                }

                // Removing this attribute is what stops the constructor from running migration on
                // this set again.
                Parent.RemoveAttribute("enable_distortion");
            }

            // Unlike enable_distortion, this flag is only read and is left in the set afterwards.
            if (Parent.GetAttribute("chromatic_aberration_enabled") != null)
            {
                if (AttributeAssignmentHelper.GetBooleanValue(Parent, "chromatic_aberration_enabled"))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "lens_mode", (int)LensSettingsMode.Adobe);
                }
            }
        }

        /// <summary>
        /// Same flag mapping as MigrateCameraSensor but without touching the lens entries. A true
        /// enable_distortion or chromatic_aberration_enabled selects Adobe, and only
        /// enable_distortion is removed.
        /// </summary>
        internal void MigrateFisheyeSensor(AttributeSet Parent)
        {
            if (Parent.GetAttribute("enable_distortion") != null)
            {
                if (AttributeAssignmentHelper.GetBooleanValue(Parent, "enable_distortion"))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "lens_mode", (int)LensSettingsMode.Adobe);
                }

                Parent.RemoveAttribute("enable_distortion");
            }

            if (Parent.GetAttribute("chromatic_aberration_enabled") != null)
            {
                if (AttributeAssignmentHelper.GetBooleanValue(Parent, "chromatic_aberration_enabled"))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "lens_mode", (int)LensSettingsMode.Adobe);
                }
            }
        }

        /// <summary>
        /// Turns the legacy coefficients pers_k1..k3 and chrom_green_k1..k3 into odd-power
        /// polynomial terms: 1·m^1 + k1·m^3 + k2·m^5, plus k3·m^7 when k3 is not zero. Example: k1
        /// = 0.1, k2 = 0.02, k3 = 0 gives terms with powers 1, 3 and 5. RepairPolynoms later
        /// inserts zero terms for powers 2 and 4.
        /// </summary>
        internal void MigrateLensInfomation(AttributeSet lensInformationAttributeSet)
        {
            // All three coefficients must be present. A set holding only some of them is left
            // unchanged and keeps those attributes.
            if (lensInformationAttributeSet.GetAttribute("pers_k1") != null
              && lensInformationAttributeSet.GetAttribute("pers_k2") != null
              && lensInformationAttributeSet.GetAttribute("pers_k3") != null)
            {
                // Cast without a null check: if the polynomial collection is missing, the Clear
                // call below throws.
                CollectionElementAttribute polynom = (CollectionElementAttribute)lensInformationAttributeSet.GetAttribute("polynomial");
                float pers_k1 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "pers_k1");

                float pers_k2 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "pers_k2");

                float pers_k3 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "pers_k3");

                // CreateCollectionItem takes the operator name, the coefficient k and the power n.
                // The first term has an empty name and every later term has "+".
                CollectionItem c11 = PolynomCollectionElementAttribute.CreateCollectionItem("", 1, 1);
                CollectionItem c12 = PolynomCollectionElementAttribute.CreateCollectionItem("+", pers_k1, 3);
                CollectionItem c13 = PolynomCollectionElementAttribute.CreateCollectionItem("+", pers_k2, 5);
                CollectionItem c14 = PolynomCollectionElementAttribute.CreateCollectionItem("+", pers_k3, 7);

                // Terms already in the collection are discarded, not merged with the migrated
                // ones.
                polynom.CollectionItemList.Clear();
                polynom.AddItem(c11);
                polynom.AddItem(c12);
                polynom.AddItem(c13);
                // The k1 and k2 terms are kept even when they are zero. Only a zero k3 is left
                // out, which also makes 5 the highest power.
                if (pers_k3 != 0)
                {
                    polynom.AddItem(c14);
                }

                // Removing the legacy attributes makes a second call skip this block for the set.
                lensInformationAttributeSet.RemoveAttribute("pers_k1");
                lensInformationAttributeSet.RemoveAttribute("pers_k2");
                lensInformationAttributeSet.RemoveAttribute("pers_k3");
            }

            // Same conversion for the chromatic green channel, written into
            // polynomial_chrom_green.
            if (lensInformationAttributeSet.GetAttribute("chrom_green_k1") != null
                && lensInformationAttributeSet.GetAttribute("chrom_green_k2") != null
                && lensInformationAttributeSet.GetAttribute("chrom_green_k3") != null)
            {
                CollectionElementAttribute polynom_chrom_green = (CollectionElementAttribute)lensInformationAttributeSet.GetAttribute("polynomial_chrom_green");
                float chrom_green_k1 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "chrom_green_k1");

                float chrom_green_k2 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "chrom_green_k2");

                float chrom_green_k3 = AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformationAttributeSet, "chrom_green_k3");

                CollectionItem c11 = PolynomCollectionElementAttribute.CreateCollectionItem("", 1, 1);
                CollectionItem c12 = PolynomCollectionElementAttribute.CreateCollectionItem("+", chrom_green_k1, 3);
                CollectionItem c13 = PolynomCollectionElementAttribute.CreateCollectionItem("+", chrom_green_k2, 5);
                CollectionItem c14 = PolynomCollectionElementAttribute.CreateCollectionItem("+", chrom_green_k3, 7);
                polynom_chrom_green.CollectionItemList.Clear();
                polynom_chrom_green.AddItem(c11);
                polynom_chrom_green.AddItem(c12);
                polynom_chrom_green.AddItem(c13);
                if (chrom_green_k3 != 0)
                {
                    polynom_chrom_green.AddItem(c14);
                }

                lensInformationAttributeSet.RemoveAttribute("chrom_green_k1");
                lensInformationAttributeSet.RemoveAttribute("chrom_green_k2");
                lensInformationAttributeSet.RemoveAttribute("chrom_green_k3");
            }
        }

        /// <summary>
        /// For all polynoms of 
        /// -- lensInformations
        /// a missing value in polynoms is added also with entering corresponding (missing) power. e. g. missing value for element 3: (…+0·m^3 … )
        /// </summary>
        internal void RepairPolynoms(AttributeSet attributeSet)
        {
            // Lens entries are read from Parent. The cast has no null check, so lens_informations
            // must exist.
            CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
            // get all collections of lens information attributes
            for (int liIndex = 0; liIndex < lensInformationList.CollectionItemList.Count; liIndex++)
            {
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[liIndex]; AttributeSet lensInformationAttributeSet = lensInformation.Attributes;
                CollectionElementAttribute polynom = (CollectionElementAttribute)lensInformationAttributeSet.GetAttribute("polynomial");
                CollectionElementAttribute polynom_chrom_green = (CollectionElementAttribute)lensInformationAttributeSet.GetAttribute("polynomial_chrom_green");

                // iterating through all polynoms: check for:
                // -multiple values for once element power
                // -missing value for any element power
                // in both cases create a new wellformed polynom
                if (polynom != null)
                {
                    // Entries that have no polynomial collection are skipped; none is created for
                    // them.
                    RepairPolynom(polynom);
                }
                if (polynom_chrom_green != null)
                {
                    RepairPolynom(polynom_chrom_green);
                }
            }
        }

        /// <summary>
        /// Check for:
        /// -multiple values for once element power
        /// -missing value for any element power
        /// in both cases create a new wellformed polynom
        /// </summary>
        internal void RepairPolynom(CollectionElementAttribute polynom)
        {
            // Works in place. Terms are grouped by power, the collection is cleared, and powers 1
            // through the last term's power are re-added in ascending order, reusing existing term
            // objects and creating zero terms where none existed. Example: [n1 k1, n3 k0.1, n3
            // k0.05, n5 k0.02] becomes [n1 k1, n2 k0, n3 k0.15, n4 k0, n5 k0.02].
            if (polynom != null)
            {
                // The highest power comes from the last term, not from the largest n. Terms with a
                // higher power, or with a power below 1, are not re-added after the clear.
                CollectionItem highestElement = (CollectionItem)polynom.GetItem(polynom.Count - 1);
                int highestElementPower = AttributeAssignmentHelper.GetElementAttributeValue<int>(highestElement.Attributes, "n");
                Dictionary<int, CollectionItem> existing_elements = new Dictionary<int, CollectionItem>();
                foreach (CollectionItem elem in polynom.CollectionItemList)
                {
                    int tmpPower = (int)elem.GetAttribute("n").Value;
                    // A repeated power adds its k into the first term seen with that power. The
                    // later duplicate object is then dropped.
                    if (existing_elements.ContainsKey(tmpPower))
                    {
                        // add the value to the existing prepared CollectionItem
                        float tmpValue = (float)elem.GetAttribute("k").Value + (float)existing_elements[tmpPower].GetAttribute("k").Value;
                        existing_elements[tmpPower].GetAttribute("k").SetValue(tmpValue);
                    }
                    else
                    {
                        existing_elements.Add((int)elem.GetAttribute("n").Value, elem);
                    }
                }
                // The kept term objects are still held in existing_elements, so clearing here
                // loses only duplicates and terms outside the rebuilt range.
                polynom.CollectionItemList.Clear();
                // create new polynom with consistens power sizes
                for (int i = 1; i < highestElementPower + 1; i++)
                {
                    CollectionItem item;
                    bool found = existing_elements.TryGetValue(i, out item);
                    if (found)
                    {
                        // Names are normalised whatever they held before: the power-1 term gets an
                        // empty operator name and every later term gets "+".
                        if (i > 1)
                        {
                            AttributeAssignmentHelper.SetElementAttributeValue<string>(item.Attributes, "name", "+");
                        }
                        else
                        {
                            AttributeAssignmentHelper.SetElementAttributeValue<string>(item.Attributes, "name", "");
                        }
                        polynom.AddItem(item);
                    }
                    else
                    {
                        // A missing power gets a new term with k = 0, so the polynomial's value
                        // does not change.
                        if (i == 1)
                        {
                            item = PolynomCollectionElementAttribute.CreateCollectionItem("", 0, i);
                        }
                        else
                        {
                            item = PolynomCollectionElementAttribute.CreateCollectionItem("+", 0, i);
                        }
                        polynom.AddItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Method to update LensInformation, that are NOT manual!.
        /// All manual settings are not altered!
        /// Attributes in the collection items are ensured to be existing. If they are not existing, they will be created.
        /// </summary>
        /// <param name="lensInformationList">The LensInformation that will is updated</param>
        /// <param name="defaultLensInformationAttributeSet">The AttributeSet from the LensInformation, that is used to update. </param>
        internal void AddMissingAttributesForNOTManuelLensInformationCollection(List<ICollectionItem> lensInformationList, AttributeSet defaultLensInformationAttributeSet)
        {
            if (lensInformationList.Count > 0)
            {
                // Each list entry receives its own copy of the template, so a list of n entries is
                // filled from n separate copies.
                for (int i = 0; i < lensInformationList.Count; i++)
                {
                    CollectionItem liItem = (CollectionItem)lensInformationList.ElementAt(i); AttributeSet liAttrSet = liItem.Attributes;
                    // Each item gets its own copy: a missing collection is added as the template's
                    // attribute object itself, which the items must not share.
                    AttributeManager.AddMissingAttributes((AttributeSet)defaultLensInformationAttributeSet.Copy(), liAttrSet);
                }
            }
        }
        #endregion

        #region Category: Sensor
        /// <summary>
        /// Resolution of x (comunn) of the Sensor.
        /// </summary>
        [LocalizableCategory("CATEGORY_RESOLUTION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_RESOLUTION)]
        [LocalizableDisplayName("NAME_SENSOR_XRES", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_SENSOR_XRES", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [RangeCheck(1.0d, 16384.0d, true, true)]
        [SpinButtonIncrement(0, 100, 1, 16384)]
        [SortOrder(17)]
        [torneTec.Visualization.HelpID(260047109)]
        public float ResolutionWidth
        {
            get
            {
                // Width and height share one two-element resolution array: index 0 is read here
                // and index 1 in ResolutionHeight. RangeCheck limits both to 1 through 16384.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "resolution", 0);
            }
            set
            {
                // Writes only element 0, so the height stays as it was.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "resolution", 0, value);
            }
        }

        /// <summary>
        /// Resolution of y of the Sensor.
        /// </summary>
        [LocalizableCategory("CATEGORY_RESOLUTION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_RESOLUTION)]
        [SortOrder(16)]
        [LocalizableDisplayName("NAME_SENSOR_YRES", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_SENSOR_YRES", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [RangeCheck(1.0d, 16384.0d, true, true)]
        [SpinButtonIncrement(0, 100, 1, 16384)]
        [torneTec.Visualization.HelpID(260047110)]
        public float ResolutionHeight
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "resolution", 1);
            }
            set
            {
                // Writes only element 1, so the width stays as it was.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "resolution", 1, value);
            }
        }
        #endregion

        #region Category: Frustum
        /// <summary>
        /// Getter and setter function for the near clipping plane.
        /// </summary>
        [torneTec.Visualization.HelpID("AttributeManager.66fab71f.fb9f.4e4f.994d.84c430d34939")]
        [LocalizableCategory("CATEGORY_FOV", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_CAMERA_NEAR_PLANE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERA_NEAR_PLANE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SpinButtonIncrement(0, 0.05, 0.01, 1)]
        [RangeCheck(0.01, 1.0, true, false)]
        [SortOrder(16)]
        public virtual float NearPlane
        {
            // Virtual, so a derived sensor can replace how the near plane is read and stored. Here
            // it maps directly onto near_clipping_plane.
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "near_clipping_plane"); 
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "near_clipping_plane", value); 
            }
        }

        /// <summary>
        /// Getter and setter function for the far clipping plane,
        /// which handles the far plane's max distance.
        /// </summary>
        [torneTec.Visualization.HelpID("AttributeManager.97c99836.7f64.493c.b5bc.4cd5593dcd3c")]
        [LocalizableCategory("CATEGORY_FOV", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_CAMERA_FAR_PLANE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERA_FAR_PLANE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SpinButtonIncrement(0, 100, 1, 100000000)] // MaxLightDistance :: 100 000 000
        [RangeCheck(1.0, 100000000, false, false)]
        [SortOrder(CATEGORY_FOV)]
        public virtual float FarPlane
        {
            // SortOrder reuses CATEGORY_FOV, so this entry has sort value 15, next to NearPlane's
            // 16.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "far_clipping_plane"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "far_clipping_plane", value); }
        }
        #endregion

        #region Category: Lens Settings
        /// <summary>
        /// Getter and setter function for focal length
        /// </summary>
        [DependencyInvokeBinding("IsAdobeActiveANDManual", false)]
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_FOCAL_LENGTH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_SENSOR_FOCAL_LENGTH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SpinButtonIncrement(0, 2d, 1, 180)]
        [RangeCheck(0.001, 1000, true, true)]
        [SortOrder(5)]
        [torneTec.Visualization.HelpID(260047284)]
        public float FocalLength
        {
            // Both FocalLength and CropFactor are bound to IsAdobeActiveANDManual with false. The
            // lens entry is looked up on every access, so the value shown follows active_li_index.
            get
            {
                CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
                // active_li_index must lie within the list, or the List indexer throws
                // ArgumentOutOfRangeException.
                int li = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[li];
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "focal_length");
            }
            set
            {
                CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
                int li = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[li];
                // Writes only into the active lens entry; every other entry keeps its own focal
                // length.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "focal_length", value);
            }
        }

        /// <summary>
        /// Getter and setter function for crop factor
        /// </summary>
        [DependencyInvokeBinding("IsAdobeActiveANDManual", false)]
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_CROP_FACTOR", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_SENSOR_CROP_FACTOR", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SpinButtonIncrement(0, 1d, 1, 180)]
        [RangeCheck(0.001, 100, true, true)]
        [SortOrder(4)]
        [torneTec.Visualization.HelpID(260047127)]
        public float CropFactor
        {
            get
            {
                CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
                int li = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[li];
                // Same active-entry lookup as FocalLength, here reading crop_factor.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(lensInformation.Attributes, "crop_factor");
            }
            set
            {
                CollectionElementAttribute lensInformationList = (CollectionElementAttribute)Parent.GetAttribute("lens_informations");
                int li = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "active_li_index");
                CollectionItem lensInformation = (CollectionItem)lensInformationList.CollectionItemList[li];
                // Only the active entry's crop factor changes.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(lensInformation.Attributes, "crop_factor", value);
            }
        }
        #endregion

        #region Category: LensInformations
        /// <summary>
        /// List of available lens Informations
        /// </summary>
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_LENS_INFO)]
        [LocalizableDisplayName("NAME_LENS_MODE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_LENS_MODE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(3)]
        [torneTec.Visualization.HelpID(260047230)]
        public LensSettingsMode LensSettings
        {
            // lens_mode is stored as an int and cast to LensSettingsMode. IsLUTActive and
            // IsAdobeActive compare that same int directly.
            get { return (LensSettingsMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "lens_mode"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "lens_mode", (int)value); }
        }

        /// <summary>
        /// Adobe lens configuration PGCameraAdobe
        /// </summary>
        [DependencyInvokeBinding("IsAdobeActive", true)]
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_LENS_INFO)]
        [LocalizableDisplayName("NAME_CONFIG_ADOBE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CONFIG_ADOBE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(1)]
        [torneTec.Visualization.HelpID(260047317)]
        public PGCameraAdobe LensConfigAdobe { get; private set; }

        /// <summary>
        /// Generate a to LUT file reference PgCameraLUT
        /// </summary>
        [DependencyInvokeBinding("IsLUTActive", true)]
        [LocalizableCategory("CATEGORY_LENS_CONFIGURATION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_LENS_INFO)]
        [LocalizableDisplayName("NAME_CONFIG_LUT", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CONFIG_LUT", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [ExpandableStyle(ExpandableStyle.Compact)]
        [SortOrder(2)]
        [torneTec.Visualization.HelpID(260047318)]
        public PGCameraLUT LensConfigLUT { get; private set; }

        #endregion

        #region Category: Output Options
        /// <summary>
        /// Settings for gamma correction to create studio color rendering.
        /// <br/>
        /// <br/>
        ///  false : gamma correction with sRGB chart is applied
        ///  true  : no gamma correction is applied
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_SENSOR_GAMMA_CORRECTION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_SENSOR_GAMMA_CORRECTION", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(19)]
        [torneTec.Visualization.HelpID(260047319)]
        public bool EnableGammaCorrection
        {
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "enable_gamma_correction"); }
            set { AttributeAssignmentHelper.SetBooleanValue(Parent, "enable_gamma_correction", value); }
        }


        /// <summary>
        /// Exposure Value (EV) of the Camera Sensor. The lower the value the more exposed 
        /// the camera sensor. Refer to: https://en.wikipedia.org/wiki/Exposure_value
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_EXPOSURE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_EXPOSURE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SpinButtonIncrement(0, 10, 0.001, 100.0)]
        [RangeCheck(0.001, 100.0)]
        [SortOrder(20)]
        [torneTec.Visualization.HelpID(260047320)]
        public float Exposure
        {
            get { return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "exposure"); }
            set { AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "exposure", value); }
        }

        /// <summary>
        /// Use camera sensor in color or pattern output mode.
        /// </summary>
        [torneTec.Visualization.HelpID("AttributeManager.32f89007.051a.4f2a.87f8.aae78c5d9efb")]
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID, CATEGORY_LENS_INFO)]
        [LocalizableDisplayName("NAME_CAMERASENSOR_OUTPUTMODE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERASENSOR_OUTPUTMODE", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(17)]
        public CameraSensorOutputMode OutputMode
        {
            // output-mode holds the int value of CameraSensorOutputMode.
            get { return (CameraSensorOutputMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "output-mode"); }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "output-mode", (int)value);

                // The flag is recomputed from the value just stored and pushed to all four pattern
                // pixels. This uses the same test as the constructor and IsPatternOutput, so the
                // pixels stay in step with the mode.
                bool isPatternOutput = OutputMode != CameraSensorOutputMode.Color;
                patternPixelTL.IsPatternOutput = isPatternOutput;
                patternPixelTR.IsPatternOutput = isPatternOutput;
                patternPixelBL.IsPatternOutput = isPatternOutput;
                patternPixelBR.IsPatternOutput = isPatternOutput;
            }
        }

        /// <summary>
        /// Pattern setting values of the top left pixel.
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_TLSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERASENSOR_PATTERN_SETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [DependencyInvokeBinding("IsPatternOutput", true)]
        [TypeConverter(typeof(PgCameraSensorPatternPixelConverter))]
        [SortOrder(16)]
        [torneTec.Visualization.HelpID(260047231)]
        public PgCameraSensorPatternPixel PatternPixelTL
        {
            // Each pattern getter returns the readonly instance created in the constructor. With
            // no setter, the grid can never replace these objects.
            get { return patternPixelTL; }
        }

        /// <summary>
        /// Pattern setting values of the top right pixel.
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_TRSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERASENSOR_PATTERN_SETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [DependencyInvokeBinding("IsPatternOutput", true)]
        [TypeConverter(typeof(PgCameraSensorPatternPixelConverter))]
        [SortOrder(15)]
        [torneTec.Visualization.HelpID(260047232)]
        public PgCameraSensorPatternPixel PatternPixelTR
        {
            get { return patternPixelTR; }
        }

        /// <summary>
        /// Pattern setting values of the bottom left pixel.
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_BLSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERASENSOR_PATTERN_SETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [DependencyInvokeBinding("IsPatternOutput", true)]
        [TypeConverter(typeof(PgCameraSensorPatternPixelConverter))]
        [SortOrder(14)]
        [torneTec.Visualization.HelpID(260047233)]
        public PgCameraSensorPatternPixel PatternPixelBL
        {
            get { return patternPixelBL; }
        }

        /// <summary>
        /// Pattern setting values of the bottom right pixel.
        /// </summary>
        [LocalizableCategory("CATEGORY_CAMERASENSOR_OUTPUTSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_CAMERASENSOR_PATTERN_BRSETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_CAMERASENSOR_PATTERN_SETTINGS", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [DependencyInvokeBinding("IsPatternOutput", true)]
        [TypeConverter(typeof(PgCameraSensorPatternPixelConverter))]
        [SortOrder(13)]
        [torneTec.Visualization.HelpID(260047234)]
        public PgCameraSensorPatternPixel PatternPixelBR
        {
            get { return patternPixelBR; }
        }

        /// <summary>
        /// Post Processing interface that indicates that the camera image will be exported after
        /// rendering to perform custom changes on it. Values: true if active; false if not active.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POSTPROCESSING", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_POSTPROCESSING_ENABLED", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_POSTPROCESSING_ENABLED", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [DependencyInvokeBinding("PostProcessingEnabled_Editable", true)]
        [SortOrder(7)]
        [torneTec.Visualization.HelpID(260047270)]
        public bool PostProcessingEnabled
        {
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "postprocessing_enabled"); }
            set { AttributeAssignmentHelper.SetBooleanValue(Parent, "postprocessing_enabled", value); }
        }

        /// <summary>
        /// Path to (predefined) dll file, that should execute above mentioned post processing.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POSTPROCESSING", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_POSTPROCESSING_DLL_PATH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_POSTPROCESSING_DLL_PATH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [Editor(typeof(PluginDllFileBrowser), typeof(UITypeEditor))]
        [SortOrder(6)]
        [torneTec.Visualization.HelpID(260047271)]
        public string PostProcessingFilePath
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "postprocessing_dll_path");
            }
            set
            {
                // An empty path switches post-processing off, notifies the grid of that change,
                // and then stores the empty path. This branch runs before any plugin-folder test.
                if (value == "")
                {
                    PostProcessingEnabled = false;
                    FirePropertyChanged(nameof(PostProcessingEnabled));
                    AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "postprocessing_dll_path", value);
                    return;
                }
                // A single trailing slash or backslash is trimmed, so the prefix test and the
                // later Remove both work on the folder path without its separator.
                string pluginPath = Utilities.GetPluginsPath();
                if (pluginPath.EndsWith("/") || pluginPath.EndsWith("\\"))
                {
                    pluginPath = pluginPath.Remove(pluginPath.Length - 1);
                }
                // Lower-casing makes the prefix tests case-insensitive. The stored path is built
                // from the original value, so its casing is preserved.
                string formattedValue = value.ToLower();
                // A path is accepted only with the extension exactly ".dll", compared
                // case-sensitively so ".DLL" fails, and only if it starts with the plugins folder
                // or with %plugins%. Since && binds tighter than ||, the extension test applies to
                // both cases. Any other value is ignored without a message, and the stored path
                // stays unchanged.
                if (Path.GetExtension(value) == ".dll" && formattedValue.StartsWith(pluginPath.ToLower()) || (Path.GetExtension(value) == ".dll" && formattedValue.StartsWith("%plugins%")))
                {
                    if (value == "" && PostProcessingEnabled)
                    {
                        PostProcessingEnabled = false;
                        FirePropertyChanged(nameof(PostProcessingEnabled));
                    }
                    string relativePath;
                    // A value that already contains the placeholder is stored as given.
                    if (formattedValue.Contains("%plugins"))
                    {
                        relativePath = value;
                    }
                    else
                    {
                        // Absolute paths under the plugins folder are stored relative to it.
                        // Example: folder C:\Plugins and value C:\Plugins\pp\a.dll give
                        // %plugins%\pp\a.dll.
                        relativePath = "%plugins%" + value.Remove(0, pluginPath.Length);
                    }
                    AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "postprocessing_dll_path", relativePath);
                }
            }
        }

        /// <summary>
        /// Post processing output resolution in pixels of the X axis.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POSTPROCESSING", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_POSTPROCESSING_OUTPUT_WIDTH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_POSTPROCESSING_OUTPUT_WIDTH", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(5)]
        [torneTec.Visualization.HelpID(260047272)]
        public int PostProcessingOutputWidth
        {
            // Read-only here. The change handler refreshes it when postprocessing_output_width
            // changes.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "postprocessing_output_width"); }
        }

        /// <summary>
        /// Post processing output resolution in pixels of the Y axis.
        /// </summary>
        [LocalizableCategory("CATEGORY_SENSOR_POSTPROCESSING", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDisplayName("NAME_POSTPROCESSING_OUTPUT_HEIGHT", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [LocalizableDescription("DESC_POSTPROCESSING_OUTPUT_HEIGHT", ResourceReference.RESOURCE_BASE_IDENTIFIER, ResourceReference.RESOURCE_MANAGER_ID)]
        [SortOrder(4)]
        [torneTec.Visualization.HelpID(260047273)]
        public int PostProcessingOutputHeight
        {
            // Read-only here. The change handler refreshes it when postprocessing_output_height
            // changes.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "postprocessing_output_height"); }
        }
        #endregion

        #region browsable properties
        [Browsable(false)]
        public bool PostProcessingEnabled_Editable
        {
            // True whenever a non-empty path is stored. PostProcessingEnabled is bound to this
            // name.
            get { return PostProcessingFilePath != ""; }
        }

        [Browsable(false)]
        public bool IsLUTActive
        {
            // Compares the raw lens_mode int with the enum value, giving the same result as
            // testing LensSettings.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "lens_mode") == (int)LensSettingsMode.LookUpTable; }
        }

        [Browsable(false)]
        public bool IsAdobeActive
        {
            get { return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "lens_mode") == (int)LensSettingsMode.Adobe; }
        }

        [Browsable(false)]
        public bool IsAdobeActiveANDManual
        {
            // True only when Adobe mode is active and the Adobe configuration is not in manual
            // mode.
            get { return IsAdobeActive && !LensConfigAdobe.IsInManualMode; }
        }

        [Browsable(false)]
        public bool IsPatternOutput
        {
            // Same test that the constructor and the OutputMode setter use for the pattern pixels.
            // All four pattern properties are bound to this name.
            get { return OutputMode != CameraSensorOutputMode.Color; }
        }
        #endregion

        #region INotifyPropertyValueChange
        [Browsable(false)]
        public INotifyPropertyValueChangedContext Context => this;
        // We listen to the INotifyPropertyValueChanged event in the CategoryAttributes in order to initiate a property value reload when 
        // another property has changed. If no values changed are expected we still have to implement the interface which requires also the
        // PropertyValueChanged event. We do not raise it as it is not helpful for this class.
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {
        }

        /// <summary>
        /// Also a no-op: nothing here needs to react before a value changes.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
        }
        #endregion

        /// <summary>
        /// Helper method that first send events up in the inheritance tree to ensure that elements are updates before.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            // Attribute names differ from property names, so each case maps the changed attribute
            // to the property names the grid shows.
            switch (eventArgs.PropertyName)
            {
                case "name":
                    FirePropertyChanged("Name");
                    break;

                case "resolution": // It is known that SpinBox does not work with arrays correctly - so we split them
                    FirePropertyChanged("ResolutionWidth");
                    FirePropertyChanged("ResolutionHeight");
                    break;

                case "postprocessing_output_height":
                    FirePropertyChanged("PostProcessingOutputHeight");
                    break;

                case "postprocessing_output_width":
                    FirePropertyChanged("PostProcessingOutputWidth");
                    break;

                // A field-of-view change raises Vertical or Horizontal together with
                // LensInformations, names that no property in this class declares.
                case "vertical_fov":
                    FirePropertyChanged("Vertical");
                    FirePropertyChanged("LensInformations");
                    break;

                case "horizontal_fov":
                    FirePropertyChanged("Horizontal");
                    FirePropertyChanged("LensInformations");
                    break;

                case "postprocessing_dll_path":
                    {
                        // Only the path entry is raised here; PostProcessingEnabled_Editable,
                        // which is derived from the path, is not raised.
                        FirePropertyChanged("PostProcessingFilePath");
                    } break;
                case "postprocessing_enabled":
                    FirePropertyChanged("PostProcessingEnabled");
                    break;
                default:
                    // Base handling already ran before the switch, so for any attribute name not
                    // listed here the base handler runs a second time.
                    base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Used to update the CropFactor Value when another focal value was selected. Needs to be public due to its useage in the 
        /// testproject.
        /// </summary>
        public void LensProfileUpdated()
        {
            // Raises both lens-entry properties because both read whichever entry active_li_index
            // selects. Call this after the active entry changes so the grid shows the new entry's
            // values.
            FirePropertyChanged(nameof(CropFactor));
            FirePropertyChanged(nameof(FocalLength));
        }
    }
}
