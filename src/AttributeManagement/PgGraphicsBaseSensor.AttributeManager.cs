/*
 * Exposes a graphics sensor's field of view and near point as three float PropertyGrid items, with
 * category, display name, description, sort order, range and help ID supplied by attributes. The
 * class keeps no values of its own. Each getter and setter reads or writes a named element
 * attribute on the parent attribute set through AttributeAssignmentHelper. Both field-of-view
 * properties carry a DependencyInvokeBinding on "IsInManualMode" and are virtual, so derived
 * sensor classes can replace how they are read or stored.
 */
using System.ComponentModel;

using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// PropertyGrid support class for <b>graphical sensor attributes</b> in <b>AttributeManager</b>.
    /// </summary>
    public class PgGraphicsBaseSensor : PgBaseSensor, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {

        #region Constructor und related members.

        /// <summary>
        /// The <b>ctr</b> of the class that sets default values.
        /// </summary>
        /// <param name="parent">The parent attribute set object.</param>
        public PgGraphicsBaseSensor(AttributeSet parent)
         : base(parent)
        {
             
        }


        #endregion





        #region Properties for user interaction.


        #region Field of View Settings

        /// <summary>
        /// Constant value for category sort order of PropertyGrid items.
        /// </summary>
        protected const int CATEGORY_FOV = 55;

        /// <summary>
        /// Window or field of view definition for the graphics part.
        /// </summary>
        [DependencyInvokeBinding("IsInManualMode", true)]
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_HFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 180)]
        [RangeCheck(1, 180, false, false)]
        [Browsable(true)]
        [SortOrder(18)]
        [HelpIDAttribute(260047107)]
        public virtual float Horizontal
        {
            // Reads the parent's value on every call with no caching, so the grid always shows
            // whatever the attribute set currently holds.
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent
                    , "horizontal_fov");
            }
            // No clamping is done here; the 1 to 180 limits are only declared through the
            // RangeCheck attribute, so any value passed to this setter is written as is.
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent
                    , "horizontal_fov", value);
            }
        }

        /// <summary>
        /// Window or field of view definition for the graphics part.
        /// </summary>
        [DependencyInvokeBinding("IsInManualMode", true)]
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_VFOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SpinButtonIncrement(0, 10, 1, 180)]
        [RangeCheck(1, 180, false, false)]
        [Browsable(true)]
        [SortOrder(17)]
        [HelpIDAttribute(260047108)]
        public virtual float Vertical
        {
            // Mirrors Horizontal but uses the "vertical_fov" key; the two keys must stay distinct
            // or both items would edit the same attribute.
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent
                    , "vertical_fov");
            }
            // Being virtual, a derived sensor class may override this and change where the
            // vertical angle is stored.
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent
                    , "vertical_fov", value);
            }
        }

        /// <summary>
        /// Near point or minimum distance for generating physical beams for graphics or range.
        /// </summary>
        [LocalizableCategory("CATEGORY_FOV", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_FOV)]
        [LocalizableDisplayName("NAME_SENSOR_NEARPOINT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSOR_NEARPOINT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [RangeCheck(0.01, 10, true, true)]
        [Browsable(true)]
        [SortOrder(16)]
        [HelpIDAttribute(260047111)]
        public float NearPoint
        {
            // Unlike the two field-of-view properties, this one is neither virtual nor bound to
            // "IsInManualMode".
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent
                    , "min_range");
            }
            // Nothing here compares the new minimum against any maximum range, so only the
            // declared range of 0.01 to 10 applies.
            set
            {
                // Writes to "min_range" on the parent set, the same attribute the getter reads.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "min_range", value);
            }
        }

        #endregion
        #endregion
    }
}
