/*
 * Keeps a property-grid wrapper for each object id alongside the base attribute sets, and shows
 * the wrappers for a selection in the grid that the service provider returns. SetAttributeSet
 * stores the base set first. Then, only when the id has no wrapper yet, it picks a wrapper class
 * from the set's element type. RemoveAttributeSet and ClearAttributeSetCollection drop wrappers in
 * the same call as the base entries. UpdatePropertyGrid reads only the wrapper dictionary, so an
 * object can appear in the grid only after SetAttributeSet has built a wrapper for it. Initialize
 * and Uninitialize register and unregister this instance as the IAttributeManager service.
 */
using torneTec.Common.ServiceProvider;
using torneTec.AttributeManagement.Messages;
using torneTec.Messages;
using torneTec.XDeskFrameLib2;
using torneTec.Visualization.PropertyGrid;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// ClassInterfaceType.None means COM generates no class interface for this type, so COM clients
    /// reach it only through the interfaces it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MotionDeskAttributeManager : AttributeManager, IInteropBase
    {

        /// <summary>
        /// Wrappers keyed by object id. Ids whose element type has no wrapper class are left out of
        /// the dictionary rather than mapped to null.
        /// </summary>
        private Dictionary<string, PgAttributeSet> propertyGridAttributeSets = new Dictionary<string, PgAttributeSet>();

        /// <summary>
        /// The host's start of the add-on: registers this manager as the host's IAttributeManager.
        /// </summary>
        public void Initialize(_Application application)
        {
            // A new ServiceProvider is created for this call, and the service is keyed by the GUID
            // of IAttributeManager. Uninitialize uses that same GUID to undo the registration.
            new ServiceProvider().SetService(typeof(IAttributeManager).GUID, this);
            MessageManagerAdapter.Instance.Submit(new IDS_COMPONENT_INITIALIZED());
        }

        /// <summary>
        /// Removes the registration made by Initialize.
        /// </summary>
        public void Uninitialize()
        {
            // Setting the GUID to null replaces the instance that Initialize registered.
            new ServiceProvider().SetService(typeof(IAttributeManager).GUID, null);
        }

        /// <summary>
        /// A second call with an id that already has a wrapper updates the base set but keeps the
        /// wrapper built from the first set, even if the new set has another element type.
        /// </summary>
        public override void SetAttributeSet(string objectId, IAttributeSet attributeSet)
        {
            // The base call runs first, so the base collection holds the set even when no wrapper
            // is made for its element type.
            base.SetAttributeSet(objectId, attributeSet);

            PgAttributeSet pgAttributeSet = null;

            if (propertyGridAttributeSets.ContainsKey(objectId))
            {
                pgAttributeSet = propertyGridAttributeSets[objectId];
            }

            // A wrapper is built only when the id had none; the ContainsKey lookup above leaves
            // pgAttributeSet null in that case.
            if (pgAttributeSet == null)
            {
                // Every branch casts to the concrete AttributeSet class, so a wrapper can only be
                // built when attributeSet is of that class.
                SceneElementType type = attributeSet.ElementType;
                PgAttributeSet newSet;

                switch (type)
                {
                    case SceneElementType.Atmospherics:
                        {
                            newSet = new PGAtmosphericAttributeSet(((AttributeSet)attributeSet));
                            break;
                        }
                    case SceneElementType.Movable:
                        {
                            // Movable elements split on the boolean attribute is_grouped: true
                            // selects the grouped movable wrapper and false the plain movable one.
                            // Static elements below split the same way.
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
                    case SceneElementType.Static:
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
                    case SceneElementType.FreeObserver:
                        {
                            newSet = new PgFreeObserver(((AttributeSet)attributeSet));
                        }
                        break;
                    case SceneElementType.Observer:
                        {
                            newSet = new PgObserver(((AttributeSet)attributeSet));
                        }
                        break;
                    case SceneElementType.Instrument:
                        {
                            newSet = new PgInstrumentAttributeSet(((AttributeSet)attributeSet));
                        }
                        break; 
                    case SceneElementType.View:
                        {
                            newSet = new PgView(((AttributeSet)attributeSet));
                        }
                        break;
                    case SceneElementType.Track:
                        {
                            newSet = new PgTrackAttributeSet(((AttributeSet)attributeSet));
                        }
                        break;

                    case SceneElementType.SubObject:
                        newSet = new PgSubObject((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.MultiStateLed:
                        newSet = new PgMultiStateLedInstrument((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.MultiStatePicture:
                        newSet = new PgMultiStatePictureInstrument((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.MultiStateText:
                        newSet = new PgMultiStateTextInstrument((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.FrameInstrument:
                        newSet = new PgFrameInstrument((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.CameraSensor:
                        newSet = new PgCameraSensor((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.SensorSettings:
                        newSet = new PropertyGridImplemenations.PgSensors((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.LaserSensor:
                        newSet = new PgLaserSensor((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.WorldEnvironment:
                        newSet = new PgWorldEnvironment((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.Light:
                        newSet = new PgLightObject((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.FishEyeCameraSensor:
                        newSet = new PgFishEyeCameraSensor((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.CustomSensor:
                        newSet = new PgCustomSensor((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.Marker:
                        newSet = new PgMarker((AttributeSet)attributeSet);
                        break;
                    case SceneElementType.Trajectory:
                        newSet = new PgTrajectory((AttributeSet)attributeSet);
                        break;

                    // WindowLayout, RenderSettings and any element type not listed above get no
                    // wrapper. newSet stays null and nothing is added.
                    case SceneElementType.WindowLayout:
                    case SceneElementType.RenderSettings:
                    default:
                        {
                            newSet = null;
                        }
                        break;

                }

                // Because of this check the dictionary only holds real wrappers.
                if (newSet != null)
                {
                    propertyGridAttributeSets.Add(objectId, newSet);
                }
            }



        }

        /// <summary>
        /// Collects wrappers for the given ids in their given order and skips ids without one. For
        /// example, ids {a, b} where only b has a wrapper yield a one-element selection, and an
        /// empty id array yields an empty selection.
        /// </summary>
        public override void  UpdatePropertyGrid(string[] objectIDs)
        {
            List<object> list = new List<object>();
            PgAttributeSet pgAttributeSet;
            foreach (string id in objectIDs)
            {
                if (propertyGridAttributeSets.TryGetValue(id, out pgAttributeSet) && pgAttributeSet != null)
                {
                    list.Add(pgAttributeSet);
                }
            }

            // The grid is looked up on every call. If the service returns nothing, or an object
            // that is not an XGrid, the selection is left unchanged.
            ServiceProvider srvProvider = new ServiceProvider();
            XGrid grid = srvProvider.GetService(typeof(IXGrid).GUID) as XGrid;

            if (grid != null && list!=null)
            {
                // The selection is set to null before the new array is assigned, so the grid
                // always passes through an empty selection between the old and the new objects.
                grid.SelectedObjects = null;
                grid.SelectedObjects = list.ToArray();
            }
        }

        /// <summary>
        /// The base entry is removed first. An id without a wrapper is allowed and leaves the
        /// dictionary as it was.
        /// </summary>
        public override void RemoveAttributeSet(string objectId)
        {
            base.RemoveAttributeSet(objectId);

            if (propertyGridAttributeSets.ContainsKey(objectId))
            {
                propertyGridAttributeSets.Remove(objectId);
            }
        }

        /// <summary>
        /// Clears both collections together, so no wrapper outlives its base set.
        /// </summary>
        public override void ClearAttributeSetCollection()
        {
            base.ClearAttributeSetCollection();
            propertyGridAttributeSets.Clear();
        }
    }
}
