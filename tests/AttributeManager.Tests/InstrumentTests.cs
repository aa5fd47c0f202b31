/*
 * Tests the instrument wrappers built directly over sets from instrument_scene.xml; only the frame
 * test uses a grid. Load reads the scene again on every call, and MigratedLed and Gauge hand back
 * both the wrapper and its set, so a test can compare edits with the stored attributes.
 * StoredStateNames lists a stored collection's item names in order. Limits reads the spin and
 * range limits that the positioning converter puts on a property. The tests cover state editing,
 * sub sets writing through, positioning limits, frame and world attributes, the rules about the
 * default state, scale clamping and host change notices.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MDLCommonInterfaces;
using torneTec.AttributeManagement;
using torneTec.AttributeManagement.Properties;
using torneTec.Visualization.PropertyGrid;
using Xunit;

namespace AttributeManager.Tests
{
    /// <summary>
    /// Instrument wrappers over sets loaded from Data/instrument_scene.xml. The wrappers are made
    /// the way MotionDeskAttributeManager's switch makes them for their element types.
    /// </summary>
    public class InstrumentTests
    {
        /// <summary>
        /// Each call loads the file afresh through TestHost.Load, so sets from separate calls share
        /// no state.
        /// </summary>
        private static AttributeSet Load(string id)
        {
            return (AttributeSet)TestHost.Load("instrument_scene.xml").GetAttributeSet(id);
        }

        private static PgMultiStateLedInstrument MigratedLed(out AttributeSet set)
        {
            set = Load("Led1");
            return new PgMultiStateLedInstrument(set);
        }

        private static PgInstrumentAttributeSet Gauge(out AttributeSet set)
        {
            set = Load("Gauge1");
            return new PgInstrumentAttributeSet(set);
        }

        private static string[] StoredStateNames(AttributeSet set, string collection)
        {
            return ((CollectionElementAttribute)set.GetAttribute(collection)).CollectionItemList.Cast<CollectionItem>().Select(i => i.Name).ToArray();
        }

        private static double[] Limits(PgInstrumentPositioning positioning, string property)
        {
            // The converter builds the properties for this instance, so the limits follow its
            // current PixelMode.
            var descriptor = TypeDescriptor.GetConverter(positioning).GetProperties(null, positioning, null)[property];
            var spin = (SpinButtonIncrementAttribute)descriptor.Attributes[typeof(SpinButtonIncrementAttribute)];
            var range = (RangeCheckAttribute)descriptor.Attributes[typeof(RangeCheckAttribute)];
            // The order is spin minimum, spin maximum, range minimum and range maximum, which the
            // expected arrays below follow.
            return new[] { spin.Minimum, spin.Maximum, range.Minimum, range.Maximum };
        }

        // One test per job

        [Fact]
        public void OldLedInstrumentLoadsAsMultiStateLedWithItsRangeStates()
        {
            // Led1 is stored in the older LED form, and loading turns it into a MultiStateLed.
            var led = MigratedLed(out var set);
            Assert.Equal(SceneElementType.MultiStateLed, set.ElementType);

            var states = led.InstrumentStates;
            Assert.Equal(4, states.Count);
            Assert.IsNotType<PgLedState>(states[0]);
            var ranges = states.Skip(1).Cast<PgLedState>().SelectMany(s => new[] { s.MinRange, s.MaxRange });
            // There are three range states after the default state. Their bounds are -10000000 to
            // 10, 10 to 50 and 50 to 10000000, so neighbouring states share a bound.
            Assert.Equal(new[] { -10000000F, 10, 10, 50, 50, 10000000F }, ranges);
            Assert.Equal(Color.FromArgb(255, 0, 255, 0), states[2].LedColor);
        }

        [Fact]
        public void StatesDescriptorAddsDeletesAndMovesStatesInTheStoredCollection()
        {
            var led = MigratedLed(out var set);
            var states = new PgLedInstrumentStatesConfigurationDescriptor(led.InstrumentStates);

            // An empty add info still gives a named state. Trace: the add makes 5 states, deleting
            // index 1 removes the under range state, and MoveUp lifts the new state above over
            // range, which gives the expected order.
            states.Add(new ConfigurationCollectionAddElementInfo(""));
            Assert.Equal(5, states.Count());
            states.Delete(states.ElementAt(1));
            states.MoveUp(states.Last());

            var expected = new[] { "Default", Resources.WITHIN_RANGE_STATE, Resources.STATE_PREFIX + "004", Resources.OVER_RANGE_STATE };
            Assert.Equal(expected, StoredStateNames(set, "led_states"));
            Assert.Equal(expected, states.Select(d => ((PgDefaultLedState)d.Instance).Name));
            // The new name appears in the set's XML, so a saved scene keeps it.
            Assert.Contains(Resources.STATE_PREFIX + "004", set.GetAsXmlFragment());
        }

        [Fact]
        public void SubSetsWriteThroughToTheInstrumentsSet()
        {
            var gauge = Gauge(out var set);
            // Edit takes the sub set's descriptor from the gauge, then the sub object's properties
            // from that descriptor's converter, and sets the value on the sub object.
            void Edit(string subSet, string property, object value)
            {
                // as the grid edits an expanded sub set
                var sub = TypeDescriptor.GetProperties(gauge)[subSet];
                var owner = sub.GetValue(gauge);
                sub.Converter.GetProperties(owner)[property].SetValue(owner, value);
            }

            Edit("Range", "MaxRange", 80F);
            Edit("Numeric", "Decimal", 4);
            Edit("Color", "InstrumentColor", Color.FromArgb(255, 1, 2, 3));
            Edit("Scale", "TicStart", 20F);

            // MaxRange is element 1 of "range", and Decimal is element 1 of "decimal_format".
            Assert.Equal(80F, AttributeAssignmentHelper.GetArrayAttributeElement<float>(set, "range", 1));
            Assert.Equal(4, AttributeAssignmentHelper.GetArrayAttributeElement<int>(set, "decimal_format", 1));
            // FromArgb(255, 1, 2, 3) is stored with alpha first, as "255 1 2 3".
            Assert.Equal("255 1 2 3", set.GetAttribute("instrument_color").GetValueAsString());
            Assert.Equal(20F, AttributeAssignmentHelper.GetElementAttributeValue<float>(set, "scale_start"));
        }

        [Fact]
        public void PositioningConverterGivesLimitsByPositionMode()
        {
            var positioning = MigratedLed(out _).Positioning;

            // In percent mode sizes run from 0 to 100 and offsets from -100 to 100. In pixel mode
            // they run from 0 to 10000 and from -10000 to 10000.
            Assert.Equal(new double[] { 0, 100, 0, 100 }, Limits(positioning, "Height"));
            Assert.Equal(new double[] { -100, 100, -100, 100 }, Limits(positioning, "XOffset"));
            positioning.PixelMode = InstrumentPositionMode.PixelMode;
            Assert.Equal(new double[] { 0, 10000, 0, 10000 }, Limits(positioning, "Width"));
            Assert.Equal(new double[] { -10000, 10000, -10000, 10000 }, Limits(positioning, "YOffset"));
        }

        [Fact]
        public void FrameInstrumentWritesItsBackgroundAndChildInstruments()
        {
            var set = Load("Frame1");
            var frame = new PgFrameInstrument(set);
            using var grid = new XGrid();
            grid.SelectedObjects = new object[] { frame };

            var background = grid.GetPropertyDescriptor(frame, "Background");
            // The Background sub set is asked for its properties as the grid would ask, and
            // PicturePath must be among them.
            Assert.NotNull(background.Converter.GetProperties(null, frame.Background, null)["PicturePath"]);
            frame.Background.BackgroundColor = Color.FromArgb(255, 9, 8, 7);
            Assert.Equal("255 9 8 7", set.GetAttribute("bk_color").GetValueAsString());
            // A frame shows no InstrumentType property.
            Assert.Null(TypeDescriptor.GetConverter(frame).GetProperties(frame)["InstrumentType"]);

            var item = (CollectionItem)((CollectionElementAttribute)set.GetAttribute("child_instruments")).CollectionItemList[0];
            // A child wrapper is built over the item's attributes, not over a whole set.
            var child = new PgChildGaugeInstrument(item.Attributes);
            Assert.True(child.IsPrimaryChild);
            child.XOffset = 120;
            // The XOffset of 120 is stored as element 0 of "offset" without any scaling.
            Assert.Equal(120F, AttributeAssignmentHelper.GetArrayAttributeElement<float>(item.Attributes, "offset", 0));
            Assert.Null(TypeDescriptor.GetConverter(child).GetProperties(child)["Positioning"]);
        }

        [Fact]
        public void WorldEnvironmentWritesGroundAndSky()
        {
            var set = Load("World1");
            var world = new PgWorldEnvironment(set);

            // False is stored as "0".
            world.GroundEnable = false;
            world.SkyZRot = 90;
            world.SkyTexture = "sky.png";

            Assert.Equal("0", set.GetAttribute("ground_enable").GetValueAsString());
            Assert.Equal(90F, AttributeAssignmentHelper.GetElementAttributeValue<float>(set, "sky_zrot"));
            Assert.Equal("sky.png", world.SkyTexture);
        }

        // Rules and branches the jobs rest on

        [Fact]
        public void DefaultStateCannotBeDeletedMovedOrPassed()
        {
            var led = MigratedLed(out var set);
            var states = new PgLedInstrumentStatesConfigurationDescriptor(led.InstrumentStates);
            var before = StoredStateNames(set, "led_states");
            var d = states.ToList();

            // The default state d[0] can be neither deleted nor moved down. d[1] cannot move up
            // past it, and the last state d[3] cannot move down.
            Assert.False(states.IsDeletingSupported(d[0]));
            Assert.False(states.IsMoveDownSupported(d[0]));
            Assert.False(states.IsMoveUpSupported(d[1]));
            Assert.True(states.IsMoveUpSupported(d[2]));
            Assert.False(states.IsMoveDownSupported(d[3]));
            // The refused calls are made anyway, and the stored names must stay the same, so these
            // calls do nothing when the matching check says no.
            states.Delete(d[0]);
            states.MoveUp(d[1]);
            states.MoveDown(d[3]);

            Assert.Equal(before, StoredStateNames(set, "led_states"));
            Assert.IsNotType<PgLedState>(led.InstrumentStates[0]);
        }

        [Fact]
        public void AddedPictureStateIsWrittenWithTheScene()
        {
            var set = Load("Pic1");
            var picture = new PgMultiStatePictureInstrument(set);
            var states = new PgPictureInstrumentStatesConfigurationDescriptor(picture.InstrumentStates);

            // Pic1 gets a new state at index 1, named STATE_PREFIX + "001".
            states.Add(new ConfigurationCollectionAddElementInfo(""));

            Assert.IsType<PgPictureState>(picture.InstrumentStates[1]);
            Assert.Contains(Resources.STATE_PREFIX + "001", set.GetAsXmlFragment());
        }

        [Fact]
        public void ScaleKeepsMinBelowTicStartBelowMax()
        {
            var scale = Gauge(out _).Scale;   // range 0..100, tic start 0
            scale.TicStart = 40;

            // Trace: with tic start 40, a maximum of 30 is raised to 40 and a minimum of 60 is
            // lowered to 40. With the range back at 0 to 100, a tic start of 150 becomes 100 and
            // -5 becomes 0.
            scale.MaxValue = 30;
            Assert.Equal(40F, scale.MaxValue);
            scale.MinValue = 60;
            Assert.Equal(40F, scale.MinValue);
            scale.MaxValue = 100;
            scale.MinValue = 0;
            scale.TicStart = 150;
            Assert.Equal(100F, scale.TicStart);
            scale.TicStart = -5;
            Assert.Equal(0F, scale.TicStart);
        }

        [Fact]
        public void PositioningStoresPercentAsFractionAndPixelsAsEntered()
        {
            var led = MigratedLed(out var set);
            var positioning = (PgRectangularInstrumentInstrumentPositioning)led.Positioning;

            // A Height of 40 percent is stored as the fraction 0.4 in element 1 of "size".
            positioning.Height = 40;
            Assert.Equal(0.4F, AttributeAssignmentHelper.GetArrayAttributeElement<float>(set, "size", 1));
            positioning.PixelMode = InstrumentPositionMode.PixelMode;
            // In pixel mode, an XOffset of 40 is stored as 40.
            positioning.XOffset = 40;
            Assert.Equal(40F, AttributeAssignmentHelper.GetArrayAttributeElement<float>(set, "offset", 0));

            led.Form = InstrumentForm.Round;
            // Positioning is read again after the form change, and a round form shows no Height.
            Assert.Null(TypeDescriptor.GetProperties(led.Positioning)["Height"]);
        }

        [Fact]
        public void HostChangeOfTheBackgroundRefreshesTheInstrument()
        {
            var gauge = Gauge(out var set);
            var changed = new List<string>();
            gauge.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            set.GetAttribute("bk_enabled").Value = 1;

            // One host change to bk_enabled raises two notices in this exact order.
            Assert.Equal(new[] { "BackgroundEnabled", "BackgroundColor" }, changed);
        }
    }
}
