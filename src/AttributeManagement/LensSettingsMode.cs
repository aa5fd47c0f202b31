namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Distortion mode of a lens. There are three modes to distort a lens:
    /// None, Lookup Table and Adobe.
    /// </summary>
    public enum LensSettingsMode
    {
        /// <summary>
        ///	No distortion mode
        /// </summary>
        None,
        /// <summary>
        /// Lookup Table
        /// </summary>
        LookUpTable,
        /// <summary>
        /// Adobe
        /// </summary>
        Adobe
    }
}
