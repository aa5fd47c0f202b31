namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents the method that will handle the <see cref="AttributeManager.Events.SceneObjectChanged"/> event used by <see cref="ISceneObject"/> implementations.
    /// </summary>
    public delegate void SceneObjectChangedEventHandler(object sender, SceneObjectPropertyChangedEventArgs eventArgs);
}
