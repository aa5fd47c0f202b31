using System.Runtime.InteropServices;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Exposed to COM with a fixed Guid and no class interface, so COM clients reach it only
    /// through IPropertyChangedEventArguments.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("4AFE985C-3C06-40FD-9E99-3D43CEBCA91F")]
    public class PropertyChangedComEventArgs : System.EventArgs, IPropertyChangedEventArguments
    {
        /// <summary>
        /// Creates a new instance of <see cref="PropertyChangedComEventArgs"/>
        /// </summary>
        public PropertyChangedComEventArgs()
        {

        }

        /// <summary>
        /// Creates a new instance of <see cref="PropertyChangedComEventArgs"/>
        /// </summary>
        public PropertyChangedComEventArgs(string objectId, string property, object value)
        {
            // Stores the arguments as given; none is checked for null.
            ObjectID = objectId;
            PropertyName = property;
            PropertyValue = value;
        }

        /// <summary>
        /// See <see cref="IPropertyChangedEventArguments"/>
        /// </summary>
        public string PropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// See <see cref="IPropertyChangedEventArguments"/>
        /// </summary>
        public object PropertyValue
        {
            get;
            set;
        }

        /// <summary>
        /// See <see cref="IPropertyChangedEventArguments"/>
        /// </summary>
        public string ObjectID
        {
            get;
            set;
        }
    }
}
