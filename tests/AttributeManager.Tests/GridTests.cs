using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MDLCommonInterfaces;
using torneTec.AttributeManagement;
using torneTec.Common.ServiceProvider;
using torneTec.Visualization.PropertyGrid;
using Xunit;

namespace AttributeManager.Tests
{
    [Collection("Grid")]
    public class GridTests
    {
        /// <summary>The host's lists of scene names that the grid's drop-downs offer.</summary>
        private class InfoProvider : IPropertyGridInfoProvider
        {
            public void GetDataStreamNames(out string[] ret) => ret = new[] { "stream1", "stream2" };
            public void GetSignalDataNames(out string[] ret) => ret = new[] { "speed" };
            public void GetMovableNames(out string[] ret) => ret = new[] { "Car" };
            public void GetObserverNames(out string[] ret) => ret = new[] { "Driver" };
            public void GetSubObjectStateNames(string id, out string[] ret) => ret = new string[0];
            public void IsAdvancedLighting(ref bool advancedLighting) { }
            public void IsCSVLookUpTableValid(string path, ref bool valid) { }
            public void AdditionalLaserOutputmodesAccesible(out bool accessible) => accessible = false;
            public string GetAbsolutePath(string path, string id) => path;
        }

        /// <summary>The scene of grid_scene.xml, with the host's XGrid and name lists registered.</summary>
        internal static (MotionDeskAttributeManager, XGrid) Load()
        {
            var manager = TestHost.Load("grid_scene.xml");
            var grid = new XGrid();
            new ServiceProvider().SetService(typeof(IXGrid).GUID, grid);
            new ServiceProvider().SetService(typeof(IPropertyGridInfoProvider).GUID, new InfoProvider());
            return (manager, grid);
        }

        /// <summary>The wrapper that UpdatePropertyGrid puts into the grid for an object id.</summary>
        internal static object Select(MotionDeskAttributeManager manager, XGrid grid, string id)
        {
            manager.UpdatePropertyGrid(new[] { id });
            return Assert.Single(grid.SelectedObjects);
        }

        /// <summary>The grid's descriptor of a property path such as "Fog.Range", and the object that owns its last step.</summary>
        private static (PropertyDescriptor, object) Find(XGrid grid, object selected, string path)
        {
            string[] steps = path.Split('.');
            PropertyDescriptor property = grid.GetPropertyDescriptor(selected, steps[0]);
            object owner = selected;
            foreach (string step in steps.Skip(1))
            {
                owner = property.GetValue(owner);
                property = property.Converter.GetProperties(owner)[step];
            }
            return (property, owner);
        }

        /// <summary>The names of the host events that an action raises on an attribute set.</summary>
        private static List<PropertyChangedComEventArgs> HostEvents(AttributeSet set, Action action)
        {
            var fired = new List<PropertyChangedComEventArgs>();
            torneTec.AttributeManagement.PropertyChangedEventHandler handler = (sender, e) => fired.Add(e);
            set.PropertyChangedFired += handler;
            action();
            set.PropertyChangedFired -= handler;
            return fired;
        }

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
            Assert.Equal(value, shownProperty.GetValue(shownOwner));

            var (editedProperty, editedOwner) = Find(grid, wrapper, edited);
            var fired = HostEvents(set, () => editedProperty.SetValue(editedOwner, newValue));
            Assert.Equal(stored, set.GetAttribute(attribute).GetValueAsString());
            Assert.Contains(fired, e => e.ObjectID == id && e.PropertyName == attribute);
        }
    }
}
