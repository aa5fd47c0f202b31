using System.Runtime.InteropServices;
using System;

namespace torneTec.AttributeManagement
{
  /// <summary>
  /// Event args to notify users of the attributemanager library about a modification of a collection.
  /// </summary>
  [ComVisible(true)]
  [Guid("7A0463B0-0A9A-4DF3-9B99-2AD8050E0EF3")]
  [ClassInterface(ClassInterfaceType.None)]
  public class CollectionChangedComEventArgs : EventArgs, ICollectionChangedEventArguments
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="torneTec.AttributeManagement.CollectionChangedComEventArgs" /> class.
    /// </summary>
    public CollectionChangedComEventArgs()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="torneTec.AttributeManagement.CollectionChangedComEventArgs" /> class.
    /// </summary>
    /// <param name="objectId">The unique identifier of the object.</param>
    /// <param name="exponent">The exponent.</param>
    /// <param name="factor">The factor.</param>
    public CollectionChangedComEventArgs(string objectId, int exponent, float factor)
    {
      // Values are stored exactly as given, with no validation, so objectId may be null.
      ObjectID = objectId;
      Exponent = exponent;
      Factor = factor;
    }

    /// <summary>
    /// Gets or sets the object identifier.
    /// </summary>
    /// <value>
    /// The object identifier.
    /// </value>
    public string ObjectID
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the exponent.
    /// </summary>
    /// <value>
    /// The exponent.
    /// </value>
    public int Exponent
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the factor.
    /// </summary>
    /// <value>
    /// The factor.
    /// </value>
    public float Factor
    {
      get;
      set;
    }
  }
}
