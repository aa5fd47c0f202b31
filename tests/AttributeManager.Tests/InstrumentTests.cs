using System.Drawing;
using System.Linq;
using torneTec.AttributeManagement;
using Xunit;

namespace AttributeManager.Tests
{
    public class InstrumentTests
    {
        [Fact]
        public void OldLedInstrumentLoadsAsMultiStateLedWithItsRangeStates()
        {
            var manager = TestHost.Load("instrument_scene.xml");
            var set = (AttributeSet)manager.GetAttributeSet("Led1");
            Assert.Equal(SceneElementType.MultiStateLed, set.ElementType);

            // made the way MotionDeskAttributeManager's switch makes it for MultiStateLed
            var led = new PgMultiStateLedInstrument(set);
            var states = led.InstrumentStates;
            Assert.Equal(4, states.Count);
            Assert.IsNotType<PgLedState>(states[0]);
            var ranges = states.Skip(1).Cast<PgLedState>().SelectMany(s => new[] { s.MinRange, s.MaxRange });
            Assert.Equal(new[] { -10000000F, 10, 10, 50, 50, 10000000F }, ranges);
            Assert.Equal(Color.FromArgb(255, 0, 255, 0), states[2].LedColor);
        }
    }
}
