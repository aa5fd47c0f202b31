/*
 * Checks the property grid wrappers that the attribute manager puts into an XGrid, and the events
 * that pass both ways between the grid and the host. Load reads grid_scene.xml and registers the
 * grid and InfoProvider as services, and Select then asks the manager to fill the grid for one
 * object id. Find follows a dotted property path through the grid's descriptors and the sub
 * converters below them. HostEvents records the PropertyChangedFired events that one action raises
 * on a set. The tests compare shown values, stored attribute strings and the events raised, both
 * for grid edits and for host changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MDLCommonInterfaces;
using torneTec.AttributeManagement;
using torneTec.AttributeManagement.Properties;
using torneTec.Common.ServiceProvider;
using torneTec.Visualization.PropertyGrid;
using Xunit;

namespace AttributeManager.Tests
{
    public class GridTests
    {
        /// <summary>The host's lists of scene names that the grid's drop-downs offer.</summary>
        private class InfoProvider : IPropertyGridInfoProvider
        {
            /// <summary>
            /// The theory rows depend on these names: "stream1" and "stream2" as data streams,
            /// "speed" as a signal, "Car" as the movable to attach to.
            /// </summary>
            public void GetDataStreamNames(out string[] ret) => ret = new[] { "stream1", "stream2" };
            public void GetSignalDataNames(out string[] ret) => ret = new[] { "speed" };
            public void GetMovableNames(out string[] ret) => ret = new[] { "Car" };
            public void GetObserverNames(out string[] ret) => ret = new[] { "Driver" };
            public void GetSubObjectStateNames(string id, out string[] ret) => ret = new string[0];
            /// <summary>
            /// Both checks return with their ref argument unchanged, so each one keeps whatever the
            /// caller passed in.
            /// </summary>
            public void IsAdvancedLighting(ref bool advancedLighting) { }
            public void IsCSVLookUpTableValid(string path, ref bool valid) { }
            public void AdditionalLaserOutputmodesAccesible(out bool accessible) => accessible = false;
            /// <summary>
            /// The path is returned as given, and the id is ignored.
            /// </summary>
            public string GetAbsolutePath(string path, string id) => path;
        }

        /// <summary>The scene of grid_scene.xml, with the host's XGrid and name lists registered.</summary>
        internal static (MotionDeskAttributeManager, XGrid) Load()
        {
            var manager = TestHost.Load("grid_scene.xml");
            var grid = new XGrid();
            // A new ServiceProvider reaches the same shared table that the manager reads, so the
            // manager can find this grid when UpdatePropertyGrid runs.
            new ServiceProvider().SetService(typeof(IXGrid).GUID, grid);
            new ServiceProvider().SetService(typeof(IPropertyGridInfoProvider).GUID, new InfoProvider());
            return (manager, grid);
        }

        /// <summary>The wrapper that UpdatePropertyGrid puts into the grid for an object id.</summary>
        internal static object Select(MotionDeskAttributeManager manager, XGrid grid, string id)
        {
            manager.UpdatePropertyGrid(new[] { id });
            // Assert.Single fails unless exactly one object was selected, and it returns that
            // object.
            return Assert.Single(grid.SelectedObjects);
        }

        /// <summary>The grid's descriptor of a property path such as "Fog.Range", and the object that owns its last step.</summary>
        private static (PropertyDescriptor, object) Find(XGrid grid, object selected, string path)
        {
            // For example, "Children.[0].XPosition" splits into "Children", "[0]" and "XPosition".
            // The first step is looked up through the grid, and each later step through the
            // converter of the value before it.
            string[] steps = path.Split('.');
            PropertyDescriptor property = grid.GetPropertyDescriptor(selected, steps[0]);
            object owner = selected;
            foreach (string step in steps.Skip(1))
            {
                // The owner moves on before the descriptor is replaced, so the returned owner is
                // the object that the returned descriptor reads and writes.
                owner = property.GetValue(owner);
                property = property.Converter.GetProperties(owner)[step];
            }
            return (property, owner);
        }

        /// <summary>The host events that an action raises on an attribute set.</summary>
        private static List<PropertyChangedComEventArgs> HostEvents(AttributeSet set, Action action)
        {
            var fired = new List<PropertyChangedComEventArgs>();
            // The delegate is fully qualified because System.ComponentModel, which is also
            // imported, has a type with the same name.
            torneTec.AttributeManagement.PropertyChangedEventHandler handler = (sender, e) => fired.Add(e);
            set.PropertyChangedFired += handler;
            action();
            set.PropertyChangedFired -= handler;
            return fired;
        }

        /// <summary>
        /// Each row gives an id, the wrapper type, a path with the value the scene shows, then an
        /// edited path, its new value, the attribute and the string stored for it. For example,
        /// XScale 200 on Car is stored as "2 2 2", and YPosition -7 on House's first child gives "1
        /// -7 3", with the 1 taken from the XPosition shown in the same row.
        /// </summary>
        [Theory]
        [InlineData("Atmo", typeof(PGAtmosphericAttributeSet), "Mode", AtmosphericMode.Hazy, "Fog.Range", 500f, "fog_range", "500")]
        [InlineData("View1", typeof(PgView), "Name", "Front", "ViewAngle", 75f, "view_angle", "75")]
        [InlineData("Gauge", typeof(PgInstrumentAttributeSet), "SignalName", "speed", "Name", "Needle", "name", "Needle")]
        [InlineData("Driver", typeof(PgObserver), "AttachedTo", "Car", "XOffset", 1.5f, "translation", "1.5 0 0")]
        [InlineData("Tree", typeof(PgStaticObjectAttributeSet), "Name", "Oak", "IsVisible", false, "visible", "0")]
        [InlineData("House", typeof(PgGroupedObjectAttributeSet), "Children.[0].XPosition", 1f, "Children.[0].YPosition", -7f, "roof_position", "1 -7 3")]
        [InlineData("Car", typeof(PgMovableObjectAttributeSet), "SimulationDataStream", "stream1", "XScale", 200f, "scale", "2 2 2")]
        [InlineData("Truck", typeof(PgMovableGroupedObjectAttributeSet), "Children.[1].SimulationDataStream", "stream2", "Children.[1].SimulationDataStream", "stream1", "trailer_simulation_data_index", "stream1")]
        [InlineData("Route", typeof(PgTrackAttributeSet), "PlayLoop", true, "TimeOffset", 12.5f, "time_offset", "12.5")]
        [InlineData("Free", typeof(PgFreeObserver), "ZPosition", 6f, "ZOrientation", 45f, "roll_pitch_yaw_free", "0 0 45")]
        public void WrapperShowsItsSetAndWritesEditsBackWithTheHostEvent(string id, Type wrapperType, string shown, object value, string edited, object newValue, string attribute, string stored)
        {
            var (manager, grid) = Load();
            var set = (AttributeSet)manager.GetAttributeSet(id);
            object wrapper = Select(manager, grid, id);
            Assert.IsType(wrapperType, wrapper);

            var (shownProperty, shownOwner) = Find(grid, wrapper, shown);
            // The expected value is boxed, so the property must return the same runtime type, for
            // example float 1f and not double 1.
            Assert.Equal(value, shownProperty.GetValue(shownOwner));

            var (editedProperty, editedOwner) = Find(grid, wrapper, edited);
            var fired = HostEvents(set, () => editedProperty.SetValue(editedOwner, newValue));
            Assert.Equal(stored, set.GetAttribute(attribute).GetValueAsString());
            // The event names the object id and the stored attribute name, not the wrapper's
            // property name.
            Assert.Contains(fired, e => e.ObjectID == id && e.PropertyName == attribute);
        }

        /// <summary>
        /// The columns are the id, the attribute the host changes, the sub set that raises the
        /// notice (null for the wrapper itself), and the property name expected. Attribute names
        /// and property names differ, as behaviour maps to AttachedTo.
        /// </summary>
        [Theory]
        [InlineData("Atmo", "fog_range", "Fog", "Range")]
        [InlineData("View1", "view_angle", null, "ViewAngle")]
        [InlineData("Driver", "behaviour", null, "AttachedTo")]
        [InlineData("Tree", "scale", null, "ZScale")]
        [InlineData("Route", "data_source", null, "MdfFile")]
        [InlineData("Free", "roll_pitch_yaw_free", null, "YOrientation")]
        public void HostChangeOfAnAttributeTellsTheGridWhichPropertyToRedraw(string id, string attribute, string subSet, string property)
        {
            var (manager, grid) = Load();
            object wrapper = Select(manager, grid, id);
            var owner = (INotifyPropertyChanged)(subSet == null ? wrapper : grid.GetPropertyDescriptor(wrapper, subSet).GetValue(wrapper));
            var changed = new List<string>();
            owner.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            IElementAttribute stored = manager.GetAttributeSet(id).GetAttribute(attribute);
            // Writing the same value back is enough, because the test expects the notice even when
            // the value stays the same.
            stored.Value = stored.Value;
            Assert.Contains(property, changed);
        }

        [Fact]
        public void ViewRangeItemsReadAndWriteTheirCollectionItems()
        {
            var (manager, grid) = Load();
            var set = (AttributeSet)manager.GetAttributeSet("View1");
            object view = Select(manager, grid, "View1");
            // The cast needs the getter to return exactly a List of RangeItemViewModel.
            var ranges = (List<RangeItemViewModel>)grid.GetPropertyDescriptor(view, "RangeCollection").GetValue(view);

            Assert.Equal(new[] { 20f, 40f }, new[] { ranges[1].From, ranges[1].To });
            // Item 1 runs from 20 to 40. Setting item 2's From to 45 also moves item 1's upper
            // end, giving "20 45" and "45 60", so neighbouring ranges stay joined.
            var fired = HostEvents(set, () => ranges[2].From = 45);
            var items = ((CollectionElementAttribute)set.GetAttribute("pseudoColorRanges")).CollectionItemList;
            Assert.Equal(new[] { "20 45", "45 60" }, items.Skip(1).Take(2).Select(item => item.GetAttribute("range").GetValueAsString()));
            Assert.Contains(fired, e => e.PropertyName == "pseudoColorRanges");
        }

        [Fact]
        public void PresetsAndTrackButtonsRaiseTheHostEventTheyName()
        {
            var (manager, grid) = Load();
            var atmosphere = (AttributeSet)manager.GetAttributeSet("Atmo");
            object atmo = Select(manager, grid, "Atmo");
            var applyPreset = grid.GetPropertyDescriptor(atmo, "ApplyPreset");
            // Single fails unless "Night" is offered exactly once among the preset choices.
            string night = applyPreset.Converter.GetStandardValues().Cast<string>().Single(p => p == "Night");
            var fired = HostEvents(atmosphere, () => applyPreset.SetValue(atmo, night));
            // The chosen string arrives in the event as an AtmosphericMode value, not as text.
            Assert.Equal(AtmosphericMode.Night, Assert.Single(fired, e => e.PropertyName == "ApplyPreset").PropertyValue);

            // The preset buttons, as PgApplyPresetSubAttributeSet offers them over the same set.
            var buttons = new PgApplyPresetSubAttributeSet(atmosphere);
            // The button set is put into the grid directly, so Press can ask the grid for its
            // descriptors.
            grid.SelectedObjects = new object[] { buttons };
            fired = HostEvents(atmosphere, () => Press(grid, buttons, "ApplyFoggy"));
            Assert.Equal(AtmosphericMode.Foggy, Assert.Single(fired, e => e.PropertyName == "ApplyPreset").PropertyValue);

            var route = (AttributeSet)manager.GetAttributeSet("Route");
            object track = Select(manager, grid, "Route");
            // Both presses run inside one recording. The full sequence is compared, so it checks
            // the order and that nothing else fired.
            fired = HostEvents(route, () => { Press(grid, track, "FetchSimulationData"); Press(grid, track, "ClearBuffer"); });
            Assert.Equal(new[] { "FetchSimulationData", "ClearBuffer" }, fired.Select(e => e.PropertyName));
        }

        /// <summary>Presses the button that the grid's ButtonCell shows for a property.</summary>
        private static void Press(XGrid grid, object selected, string name)
        {
            var property = grid.GetPropertyDescriptor(selected, name);
            var cell = (System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            // EditValue runs with no context and no provider, so this test relies on the button's
            // action needing neither.
            cell.EditValue(null, null, property.GetValue(selected));
        }

        [Fact]
        public void CategoryNamedLikeAPropertyKeepsItsOwnRows()
        {
            var (manager, grid) = Load();
            // Cam comes from the default CameraSensor set, so its rows are the default ones.
            manager.SetAttributeSet("Cam", manager.GetDefaultAttributeSet(SceneElementType.CameraSensor));
            using var form = new Form();
            form.Controls.Add(grid);
            // Showing the form gives the grid a window, and the grid items are read after that.
            form.Show();
            Select(manager, grid, "Cam");

            GridItem root = grid.SelectedGridItem;
            // Walks up from the selected row to the root, whose children are the categories.
            while (root.Parent != null)
                root = root.Parent;
            // Labels are trimmed before they are compared. ToDictionary throws on a repeated
            // label, so two categories with the same trimmed label fail here.
            var categories = root.GridItems.Cast<GridItem>().Where(item => item.GridItemType == GridItemType.Category).ToDictionary(item => item.Label.TrimEnd());
            Assert.Contains(Resources.CATEGORY_SENSOR_POSTPROCESSING, categories.Keys);
            var position = categories[Resources.CATEGORY_SENSOR_POSITION].GridItems.Cast<GridItem>().Select(item => item.Label);
            Assert.Contains(Resources.NAME_SENSOR_XOFFSET, position);
            // The sensor position row must appear exactly once across all categories and have no
            // rows of its own, so the Position category's rows are not shown under it.
            var sensorPosition = categories.Values.SelectMany(c => c.GridItems.Cast<GridItem>()).Single(item => item.Label == Resources.NAME_SENSOR_POSITION);
            Assert.Empty(sensorPosition.GridItems);
        }

        [Fact]
        public void GridEditCallsTheContextAroundTheSet()
        {
            var (manager, grid) = Load();
            ((IInteropBase)manager).Initialize(null);
            var set = (AttributeSet)manager.GetAttributeSet("Lamp");
            var lamp = Assert.IsType<PgMultiStateLedInstrument>(Select(manager, grid, "Lamp"));

            // A changed instrument type rebuilds the grid from the manager once the last "changing"
            // is matched by its "changed".
            int rebuilds = 0;
            grid.SelectedObjectsChanged += (sender, e) => rebuilds++;
            // The enum is stored as its int value, which the next line checks.
            grid.GetPropertyDescriptor(lamp, "InstrumentType").SetValue(lamp, InstrumentType.Led);
            Assert.Equal((int)InstrumentType.Led, set.GetAttribute("instrument_type").Value);
            Assert.NotEqual(0, rebuilds);
            // The same lamp wrapper object must still be selected after the rebuild.
            Assert.Contains(lamp, grid.SelectedObjects);
        }
    }
}
