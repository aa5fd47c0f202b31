using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using MDLCommonInterfaces;
using torneTec.AttributeManagement;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization.PropertyGrid.Dialogs;
using Xunit;

namespace AttributeManager.Tests
{
    /// <summary>
    /// Sensor wrappers over sets loaded from Data/sensor_scene.xml. The wrappers are made the way
    /// MotionDeskAttributeManager's switch makes them for the sensor element types.
    /// </summary>
    public class SensorTests
    {
        private static AttributeSet Load(string id)
        {
            return (AttributeSet)TestHost.Load("sensor_scene.xml").GetAttributeSet(id);
        }

        private static CollectionItem LensInformation(AttributeSet set, int index)
        {
            return (CollectionItem)((CollectionElementAttribute)set.GetAttribute("lens_informations")).CollectionItemList[index];
        }

        /// <summary>The terms of a stored polynomial as "name k n".</summary>
        private static string[] Terms(CollectionItem lensInformation, string polynomial)
        {
            return ((CollectionElementAttribute)lensInformation.GetAttribute(polynomial)).CollectionItemList.Cast<CollectionItem>()
                .Select(t => string.Format("{0}{1}n{2}", t.Name, t.GetAttribute("k").Value, t.GetAttribute("n").Value)).ToArray();
        }

        [Fact]
        public void OldCameraSensorComesOutWithAdobeLensModeAndPolynomials()
        {
            var set = Load("OldCam");
            var camera = new PgCameraSensor(set);

            Assert.Equal(LensSettingsMode.Adobe, camera.LensSettings);
            Assert.Null(set.GetAttribute("enable_distortion"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.1n3", "+0n4", "+0.02n5" }, Terms(LensInformation(set, 0), "polynomial"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.3n3", "+0n4", "+0.4n5", "+0n6", "+0.5n7" }, Terms(LensInformation(set, 1), "polynomial"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.6n3", "+0n4", "+0.7n5" }, Terms(LensInformation(set, 2), "polynomial"));
            Assert.Null(LensInformation(set, 1).GetAttribute("pers_k1"));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, camera.LensConfigAdobe.radialDistortion.CoefficientList.Select(c => c.Exponent));
        }
    
        /// <summary>The descriptor the grid's collection editor makes for a coefficient list property.</summary>
        private static ConfigurationCollectionDescriptor Descriptor(object owner, string property)
        {
            var descriptor = TypeDescriptor.GetProperties(owner)[property];
            return CollectionEditor.CreateDescriptor(descriptor, descriptor.GetValue(owner));
        }

        private static int[] Exponents(ConfigurationCollectionDescriptor descriptor)
        {
            return CollectionEditor.Entries(descriptor).Select(d => ((PgPolynomialCoefficient)d.Instance).Exponent).ToArray();
        }

        [Fact]
        public void PickingAPatternPixelColourModeWritesItsCoefficients()
        {
            var set = Load("Cam");
            var camera = new PgCameraSensor(set);

            camera.PatternPixelBR.ColorMode = CameraSensorPatternpixelMode.luminance;

            Assert.Equal(new[] { 0.21f, 0.71f, 0.07f }, AttributeAssignmentHelper.GetArrayAttributeValue<float>(set, "pattern_coeffs(1,0)"));
            Assert.Equal((int)CameraSensorPatternpixelMode.luminance, AttributeAssignmentHelper.GetElementAttributeValue<int>(set, "pattern-pixel(1,0)-mode"));
        }

        [Fact]
        public void AddingACoefficientAppendsTheNextPowerAndOnlyTheLastTermCanBeDeleted()
        {
            var set = Load("Cam");
            var radial = new PgCameraSensor(set).LensConfigAdobe.radialDistortion;
            var coefficients = Descriptor(radial, "CoefficientList");

            coefficients.Add(new ConfigurationCollectionAddElementInfo(""));
            coefficients.Add(new ConfigurationCollectionAddElementInfo(""));

            Assert.Equal(new[] { 1, 2, 3 }, Exponents(coefficients));
            Assert.Equal(new[] { "1n1", "+0n2", "+0n3" }, Terms(LensInformation(set, 0), "polynomial"));
            var entries = CollectionEditor.Entries(coefficients);
            Assert.Equal(new[] { false, false, true }, entries.Select(coefficients.IsDeletingSupported));

            coefficients.Delete(entries.Last());

            Assert.Equal(new[] { 1, 2 }, Exponents(coefficients));
            Assert.Equal(new[] { "1n1", "+0n2" }, Terms(LensInformation(set, 0), "polynomial"));
        }

        [Fact]
        public void PostProcessingPathUnderThePluginsFolderIsStoredWithTheMacroAndAnotherIsRefused()
        {
            var customerObjects = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("LIBRARY_CUSTOMER_OBJECTS", customerObjects);
            var set = Load("Cam");
            var camera = new PgCameraSensor(set);
            var plugins = Path.Combine(customerObjects, "plugins");

            camera.PostProcessingFilePath = Path.Combine(plugins, "post", "filter.dll");
            Assert.Equal("%plugins%" + Path.DirectorySeparatorChar + Path.Combine("post", "filter.dll"), camera.PostProcessingFilePath);

            camera.PostProcessingFilePath = Path.Combine(customerObjects, "other", "filter.dll");
            Assert.Equal("%plugins%" + Path.DirectorySeparatorChar + Path.Combine("post", "filter.dll"), camera.PostProcessingFilePath);
        }
    }
}
