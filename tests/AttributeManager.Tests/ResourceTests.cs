/*
 * Checks that the grid's texts come from the Resources file: a track property's name, category and
 * description, enum members shown and parsed through their resource texts, and the names of
 * migrated LED states. The grid tests use GridTests.Load and Select, so they run with the same
 * registered services and the same scene as GridTests.
 */
using System.ComponentModel;
using System.Linq;
using torneTec.AttributeManagement;
using torneTec.AttributeManagement.Properties;
using Xunit;

namespace AttributeManager.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void GridTextsOfAPropertyComeFromTheResourceFile()
        {
            var (manager, grid) = GridTests.Load();
            object track = GridTests.Select(manager, grid, "Route");

            // The descriptor comes from TypeDescriptor on the wrapper itself, not from the grid.
            PropertyDescriptor dataSource = TypeDescriptor.GetProperties(track)["DataSource"];
            Assert.Equal(Resources.NAME_DATASOURCE_NAME, dataSource.DisplayName);
            Assert.Equal(Resources.CATEGORY_TRACK, dataSource.Category);
            Assert.Equal(Resources.DESC_DATASOURCE_NAME, dataSource.Description);
        }

        [Fact]
        public void GridShowsEnumMembersByTheirResourceTextsAndTakesThemBack()
        {
            var (manager, grid) = GridTests.Load();
            object track = GridTests.Select(manager, grid, "Route");

            TypeConverter converter = grid.GetPropertyDescriptor(track, "DataSource").Converter;
            var texts = converter.GetStandardValues().Cast<object>().Select(member => converter.ConvertToString(member));
            // The expected order is the order of the standard values.
            Assert.Equal(new[] { Resources.NAME_MDFFILE_NAME, Resources.NAME_SIMULATIONBUFFER_NAME }, texts);
            // The shown text converts back to the enum member.
            Assert.Equal(TrackDataSource.SimulationBuffer, converter.ConvertFromString(Resources.NAME_SIMULATIONBUFFER_NAME));

            // Picture and text instruments show their instrument type as the defaults store it.
            foreach (var (type, text) in new[] { (SceneElementType.MultiStatePicture, Resources.NAME_INSTRUMENTTYPE_PICTURE), (SceneElementType.MultiStateText, Resources.NAME_INSTRUMENTTYPE_TEXT) })
            {
                // Each default set is added under its enum name, which then serves as its id.
                manager.SetAttributeSet(type.ToString(), manager.GetDefaultAttributeSet(type));
                object instrument = GridTests.Select(manager, grid, type.ToString());
                PropertyDescriptor instrumentType = grid.GetPropertyDescriptor(instrument, "InstrumentType");
                Assert.Equal(text, instrumentType.Converter.ConvertToString(instrumentType.GetValue(instrument)));
            }
        }

        [Fact]
        public void MigratedLedStatesAreNamedFromTheResourceFile()
        {
            // grid_led.xml holds an older LED, which loading migrates.
            var manager = TestHost.Load("grid_led.xml");
            var set = (AttributeSet)manager.GetAttributeSet("Led");
            Assert.Equal(SceneElementType.MultiStateLed, set.ElementType);

            var states = (CollectionElementAttribute)set.GetAttribute("led_states");
            var names = states.CollectionItems.Select(item => item.GetAttribute("name").GetValueAsString());
            // The default state comes first, then the under, within and over range states.
            Assert.Equal(new[] { Resources.DefaultStateName, Resources.UNDER_RANGE_STATE, Resources.WITHIN_RANGE_STATE, Resources.OVER_RANGE_STATE }, names);
        }
    }
}
