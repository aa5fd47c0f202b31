namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The index of a component in a three-value vector attribute.
    /// </summary>
    public enum DsVectorElement
    {
        X,
        Y,
        Z
    }
}
