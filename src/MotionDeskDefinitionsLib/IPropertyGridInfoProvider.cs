using System;
using System.Runtime.InteropServices;

namespace torneTec.MotionDeskDefinitionsLib
{
    /// <summary>
    /// Property grid provider
    /// </summary>
    [ComImport, Guid("303A0FDB-D179-4960-A32C-A5BE462450F2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyGridInfoProvider
    {
        /// <summary>
        /// Get all data streams
        /// </summary>
        /// <param name="ret">Names</param>
        void GetDataStreamNames([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] ret); // Get all data streams

        /// <summary>
        /// Get all movable object 
        /// </summary>
        /// <param name="ret">Names</param>
        void GetMovableNames( [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] ret); // Get all 3D movables

        /// <summary>
        /// Get all observers
        /// </summary>
        /// <param name="ret">Names</param>
        void GetObserverNames([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] ret);// Get all observers

        /// <summary>
        /// Get all signals
        /// </summary>
        /// <param name="ret">Names</param>
        void GetSignalDataNames([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] ret);// Get all signals

    }
}
