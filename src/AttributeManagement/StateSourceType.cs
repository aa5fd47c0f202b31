using System.Windows.Forms;
using torneTec.Common.PropertyGrid;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// State source of a sub-object. There are three state sources of sub-objects: 
    /// Instrument variable, Internal simulation variable and Motion data variable.
    /// </summary>
    public enum StateSourceType
    {
        /// <summary>
        /// Instrument variable
        /// </summary>
        [LocalizableEnumDescription("NAME_STATESOURCETYPE_INSTRUMENT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        Instrument,
        /// <summary>
        /// Internal simulation variable
        /// </summary>
        [LocalizableEnumDescription("NAME_STATESOURCETYPE_INTERNALSIM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        InternalSimulation,
        /// <summary>
        /// Motion data variable
        /// </summary>
        [LocalizableEnumDescription("NAME_STATESOURCETYPE_MOTIONDATA", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        MotionData
    }
}
