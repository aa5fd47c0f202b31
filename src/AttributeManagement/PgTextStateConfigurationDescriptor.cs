using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Configuration descriptor for text states.
	/// </summary>
	public class PgTextStateConfigurationDescriptor : ConfigurationDescriptor, System.IDisposable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="stateAttributes">state attributes to be wrapped in this descriptor.</param>
		public PgTextStateConfigurationDescriptor(PgDefaultTextState stateAttributes) : base (stateAttributes) 
		{
		}

		/// <summary>
		/// Always true, so the grid gives every state row a paint area.
		/// </summary>
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}
	
		public void Dispose()
		{
		}

		public override string ToString()
		{
			// Returns blank padding so the list does not repeat the Text value next to the painted
			// area.
			return "   ";
		}

		public override string Text
		{
			get
			{
				// Delegates to the state's ToString, which builds the range and name string.
				return this.Instance.ToString();
			}
		}
	}
}
