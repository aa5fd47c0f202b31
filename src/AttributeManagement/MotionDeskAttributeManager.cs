using torneTec.Common.ServiceProvider;
using torneTec.Visualization.PropertyGrid;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Exposed to COM through its interfaces only, with no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MotionDeskAttributeManager : AttributeManager
    {

        /// <summary>
        /// Grid wrappers keyed by object id, kept alongside the base class's attribute sets.
        /// </summary>
        private Dictionary<string, PgAttributeSet> propertyGridAttributeSets = new Dictionary<string, PgAttributeSet>();

        public override void SetAttributeSet(string objectId, IAttributeSet attributeSet)
        {
            // The base collection is always updated, even for element types that get no grid
            // wrapper.
            base.SetAttributeSet(objectId, attributeSet);

            PgAttributeSet pgAttributeSet = null;

            // An existing wrapper is kept as is, so setting a new attribute set for a known id
            // does not rebuild it, even if the element type or grouping has changed.
            if (propertyGridAttributeSets.ContainsKey(objectId))
            {
                pgAttributeSet = propertyGridAttributeSets[objectId];
            }

            if (pgAttributeSet == null)
            {
                ElementType type = (ElementType)(attributeSet).ElementType;
                PgAttributeSet newSet;

                switch (type)
                {
                    case ElementType.Atmospherics:
                        {
                            newSet = new PGAtmosphericAttributeSet(((AttributeSet)attributeSet));
                            break;
                        }
                    case ElementType.Movable:
                        {
                            // Grouped movable objects get their own wrapper class; "is_grouped" is
                            // read only once, when the wrapper is created.
                            if (AttributeAssignmentHelper.GetBooleanValue((AttributeSet)attributeSet, "is_grouped"))
                            {
                                newSet = new PgMovableGroupedObjectAttributeSet(((AttributeSet)attributeSet));
                            }
                            else
                            {
                                newSet = new PgMovableObjectAttributeSet(((AttributeSet)attributeSet));
                            }

                        }
                        break;
                    case ElementType.Static:
                        {
                            if (AttributeAssignmentHelper.GetBooleanValue((AttributeSet)attributeSet, "is_grouped"))
                            {
                                newSet = new PgGroupedObjectAttributeSet(((AttributeSet)attributeSet));
                            }
                            else
                            {
                                newSet = new PgStaticObjectAttributeSet(((AttributeSet)attributeSet));
                            }
                        }
                        break;
                    case ElementType.FreeObserver:
                        {
                            newSet = new PgFreeObserver(((AttributeSet)attributeSet));
                        }
                        break;
                    case ElementType.Observer:
                        {
                            newSet = new PgObserver(((AttributeSet)attributeSet));
                        }
                        break;
                    case ElementType.Instrument:
                        {
                            newSet = new PgInstrumentAttributeSet(((AttributeSet)attributeSet));
                        }
                        break; 
                    case ElementType.View:
                        {
                            newSet = new PgView(((AttributeSet)attributeSet));
                        }
                        break;
                    case ElementType.Track:
                        {
                            newSet = new PgTrackAttributeSet(((AttributeSet)attributeSet));
                        }
                        break;

                    // Window layouts, render settings and unknown types get no wrapper, so they
                    // never appear in the grid.
                    case ElementType.WindowLayout:
                    case ElementType.RenderSettings:
                    default:
                        {
                            newSet = null;
                        }
                        break;

                }

                if (newSet != null)
                {
                    propertyGridAttributeSets.Add(objectId, newSet);
                }
            }



        }

        public override void  UpdatePropertyGrid(string[] objectIDs)
        {
            List<object> list = new List<object>();
            PgAttributeSet pgAttributeSet;
            foreach (string id in objectIDs)
            {
                // Ids with no wrapper are skipped, so the selection may contain fewer objects than
                // were requested, or none.
                if (propertyGridAttributeSets.TryGetValue(id, out pgAttributeSet) && pgAttributeSet != null)
                {
                    list.Add(pgAttributeSet);
                }
            }

            ServiceProvider srvProvider = new ServiceProvider();
            XGrid grid = srvProvider.GetService(typeof(IXGrid).GUID) as XGrid;

            if (grid != null && list!=null)
            {
                // The selection is cleared first so the grid rebuilds even when the same objects
                // are selected again.
                grid.SelectedObjects = null;
                grid.SelectedObjects = list.ToArray();
            }
        }

        public override void RemoveAttributeSet(string objectId)
        {
            // The wrapper is removed together with the base entry, so a later SetAttributeSet for
            // the same id builds a fresh wrapper.
            base.RemoveAttributeSet(objectId);

            if (propertyGridAttributeSets.ContainsKey(objectId))
            {
                propertyGridAttributeSets.Remove(objectId);
            }
        }

        public override void ClearAttributeSetCollection()
        {
            base.ClearAttributeSetCollection();
            // Both collections are emptied together so that no wrapper outlives its attribute set.
            propertyGridAttributeSets.Clear();
        }
    }
}
