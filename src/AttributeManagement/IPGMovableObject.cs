using System;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Movable Object
    /// </summary>
    public interface IPGMovableObject
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        string SimulationDataStream { get; set; }
    }
}
