namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The position of the ArUco Marker.
    /// </summary>
    public enum PatternPosition
    {
        /// <summary>
        /// Top Left
        /// </summary>
        TOP_LEFT,
        /// <summary>
        /// Top Right
        /// </summary>
        TOP_RIGHT,
        /// <summary>
        /// Bottom Left
        /// </summary>
        BOTTOM_LEFT,
        /// <summary>
        /// Bottom Right
        /// </summary>
        BOTTOM_RIGHT
    }
}
