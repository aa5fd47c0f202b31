namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The index of a dimension in the "size" attribute of a sensor.
    /// </summary>
    public enum SensorSize
    {
        Length,
        Width,
        Height
    }
}
