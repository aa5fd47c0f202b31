/*
 * Wraps a trajectory element for the property grid, exposing its name, visibility flag and colour
 * as rows. Each row reads and writes the parent AttributeSet on every access through
 * AttributeAssignmentHelper. Unlike the track set, this class defines no buttons and no
 * change-event handling of its own.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Drawing;

namespace torneTec.AttributeManagement
{
    /// This class represents the attributes of a Trajectory.
    internal class PgTrajectory : PgAttributeSet
    {
        /// Constructor with given parent
        public PgTrajectory(AttributeSet parent) : base(parent)
        {

        }

        /// Name of the trajectory
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_ATTRIBUTESET_SETNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(50)]
        [HelpID(260047324)]
        public string Name
        {
            get 
            { 
                // The value is read from the parent's "name" attribute each time, so the grid
                // reflects external renames on its next read.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name"); 
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
            }
        }

        /// Flag indicating if the trajectory shall be visible in real time view
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(48)]
        [HelpID(260046868)]
        public bool IsVisible
        {
            get
            {
               // Visibility goes through the helper's boolean accessors rather than an int
               // comparison, so the helper defines how "visible" is stored.
               return AttributeAssignmentHelper.GetBooleanValue(Parent, "visible");                
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "visible", value);
            }
        }

        /// Color of the trajectory
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(3)]
        [HelpID(260047325)]
        public Color Color
        {
            get
            {
                // The grid property is called Color, but the attribute it maps to is "dye_color".
                return AttributeAssignmentHelper.GetColor(Parent, "dye_color");
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "dye_color", value);
            }
        }
    } // Class : PgTrajectory
}
