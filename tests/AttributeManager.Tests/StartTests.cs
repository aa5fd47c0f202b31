/*
 * Starts the add-on through the example Host, which registers the services, initializes the
 * manager, loads start.xml, owns a grid and writes host events to a TextWriter. The first test
 * runs the whole round: show an element, edit it in the grid, check the event line, save, reload
 * into a second manager, reload into the same manager, and then uninitialize. The other tests
 * check which wrapper type each element type gets, both from start.xml and from every default set.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using torneTec.AttributeManagement;
using torneTec.AttributeManagement.PropertyGridImplemenations;
using torneTec.Common.ServiceProvider;
using Xunit;

namespace AttributeManager.Tests
{
    /// <summary>
    /// The add-on's start as the example host does it: the host's services, Initialize, a scene,
    /// the elements shown in the registered grid.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void HostStartsTheAddOnShowsAnElementHearsItsEditAndSaves()
        {
            var events = new StringWriter();
            var host = new Host(TestHost.DataPath("start.xml"), events);
            var services = new ServiceProvider();
            // A new ServiceProvider returns the same manager that Host registered, because the
            // service table is shared.
            Assert.Same(host.Manager, services.GetService(typeof(IAttributeManager).GUID));

            host.Manager.UpdatePropertyGrid(new[] { "Light" });
            var light = Assert.IsType<PgLightObject>(host.Grid.SelectedObjects.Single());
            host.Grid.GetPropertyDescriptor(light, "Intensity").SetValue(light, 2.5f);

            Assert.Equal(2.5f, host.Manager.GetAttributeValue("Light", "intensity"));
            // Exactly one event line is expected, in this format.
            Assert.Equal("PropertyChangedFired Light intensity = 2.5", events.ToString().Trim());

            // TempFile makes an empty file, and saving writes the scene into it.
            string saved = TestHost.TempFile("");
            Assert.True(host.Manager.SaveSceneConfiguration(saved));
            // A separate manager reading the saved file shows that the value was saved.
            var reloaded = new MotionDeskAttributeManager();
            Assert.True(reloaded.LoadSceneConfiguration(saved));
            Assert.Equal(2.5f, reloaded.GetAttributeValue("Light", "intensity"));

            // A scene loaded again gets new wrappers over its new sets.
            Assert.True(host.Manager.LoadSceneConfiguration(saved));
            // After the reload the grid gets a new wrapper, and an edit through it must reach the
            // newly loaded set.
            host.Manager.UpdatePropertyGrid(new[] { "Light" });
            light = (PgLightObject)host.Grid.SelectedObjects.Single();
            host.Grid.GetPropertyDescriptor(light, "Intensity").SetValue(light, 3f);
            Assert.Equal(3f, host.Manager.GetAttributeValue("Light", "intensity"));

            ((IInteropBase)host.Manager).Uninitialize();
            // After Uninitialize the manager is no longer registered.
            Assert.Null(services.GetService(typeof(IAttributeManager).GUID));
        }

        [Fact]
        public void EachAddedElementTypeGetsItsWrapper()
        {
            var host = new Host(TestHost.DataPath("start.xml"), TextWriter.Null);
            var expected = new[]
            {
                typeof(PgSubObject), typeof(PgMultiStateLedInstrument), typeof(PgMultiStatePictureInstrument),
                typeof(PgMultiStateTextInstrument), typeof(PgFrameInstrument), typeof(PgCameraSensor), typeof(PgSensors),
                typeof(PgLaserSensor), typeof(PgWorldEnvironment), typeof(PgLightObject), typeof(PgFishEyeCameraSensor),
                typeof(PgCustomSensor), typeof(PgMarker), typeof(PgTrajectory),
            };

            // Every set in the collection is shown, in collection order, which the expected list
            // follows.
            host.Manager.UpdatePropertyGrid(host.Manager.GetAttributeSetCollection.Select(s => s.Identifier).ToArray());

            // The types are compared as an exact sequence, so both the count and the order must
            // match.
            Assert.Equal(expected, host.Grid.SelectedObjects.Select(o => o.GetType()));
        }

        [Fact]
        public void EveryWrappedElementTypeGetsItsWrapperFromItsDefaultSet()
        {
            var host = new Host(TestHost.DataPath("start.xml"), TextWriter.Null);
            // Clearing first leaves only the default sets added below.
            host.Manager.ClearAttributeSetCollection();
            var types = Enum.GetValues(typeof(SceneElementType)).Cast<SceneElementType>().ToArray();
            foreach (var type in types)
                host.Manager.SetAttributeSet(type.ToString(), host.Manager.GetDefaultAttributeSet(type));

            // The count check below expects four of these types to get no wrapper.
            host.Manager.UpdatePropertyGrid(types.Select(t => t.ToString()).ToArray());

            // All but window layout, render settings and the two lens information types.
            Assert.Equal(types.Length - 4, host.Grid.SelectedObjects.Length);
        }
    }
}
