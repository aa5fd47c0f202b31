/*
 * Holds no state or behaviour; its only member is a parameterless constructor that does nothing.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement.PropertyGridImplemenations
{
    internal class PgStateCollectionItem
	{
		public PgStateCollectionItem()
		{
		}
	}
}
