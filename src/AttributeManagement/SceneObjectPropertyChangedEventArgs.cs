/*
 * Event data naming the scene-object attribute that changed; PgSubObject's handler switches on
 * that name.
 */
using System;
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    public class SceneObjectPropertyChangedEventArgs : EventArgs
    {

        public SceneObjectPropertyChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

    }
}
