using System.Runtime.InteropServices;

namespace torneTec.AttributeManagement
{
    using torneTec.XDeskFrameLib2;
    /// <summary>
    /// Interop base
    /// </summary>
    [GuidAttribute("00503F53-CCD1-4582-9E2A-9A8003A42D85")]
    [ComVisible(true)]
    public interface IInteropBase
    {
        /// <summary>
        /// Initialize dll
        /// </summary>
        /// <param name="application">Host application</param>
        void Initialize(_Application application);

        /// <summary>
        /// Uninitialize dll
        /// </summary>
        void Uninitialize();
    }

}
