namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents the method that will handle the <see cref="AttributeManager.Events.PropertyChanged"/> event.
    /// </summary>
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedComEventArgs eventArgs);
}
