/*
 * Exercises the property grid's sensor wrappers against attribute sets loaded from a shared scene
 * file. Each test loads a set by id through TestHost, wraps it, then changes a wrapper property or
 * drives an editor. It then reads the stored attributes back. Host services are put into the
 * ServiceProvider table before the wrapper is made, and a test that needs particular answers sets
 * fields on the returned SensorHost at once. Polynomials are compared as flattened strings from
 * Terms, so one array checks coefficient values, exponents and their order together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MDLCommonInterfaces;
using torneTec.AttributeManagement;
using torneTec.AttributeManagement.PropertyGridImplemenations;
using torneTec.Common.MessageHandler;
using torneTec.Common.ServiceProvider;
using torneTec.ProjectExperimentInternalLib5;
using torneTec.Visualization.PropertyGrid;
using torneTec.Visualization.PropertyGrid.Dialogs;
using Xunit;

namespace AttributeManager.Tests
{
    /// <summary>
    /// Sensor wrappers over sets loaded from Data/sensor_scene.xml. The wrappers are made the way
    /// MotionDeskAttributeManager's switch makes them for the sensor element types.
    /// </summary>
    [Collection("Host services")]
    public class SensorTests
    {
        /// <summary>The host's grid information service as the sensor wrappers ask it.</summary>
        private class SensorHost : IPropertyGridInfoProvider
        {
            /// <summary>
            /// Answer returned by AdditionalLaserOutputmodesAccesible; it starts false.
            /// </summary>
            public bool ExtraLaserModes;
            /// <summary>
            /// Names returned by GetSignalDataNames; an empty array rather than null until a test
            /// assigns names.
            /// </summary>
            public string[] SignalNames = new string[0];
            /// <summary>
            /// Backs GetAbsolutePath; the default returns the path unchanged and ignores the id,
            /// and tests replace it to map macros or the config library name to real locations.
            /// </summary>
            public Func<string, string, string> Paths = (path, id) => path;

            /// <summary>
            /// Returns the host so a test can set its fields in the same expression that registers
            /// it, before any wrapper asks for the service.
            /// </summary>
            public static SensorHost Register()
            {
                var host = new SensorHost();
                new ServiceProvider().SetService(typeof(IPropertyGridInfoProvider).GUID, host);
                return host;
            }

            /// <summary>
            /// Every name list except the signal names is empty, so stream, movable, observer and
            /// sub-object state lookups get nothing to offer.
            /// </summary>
            public void GetDataStreamNames(out string[] ret) { ret = new string[0]; }
            public void GetSignalDataNames(out string[] ret) { ret = SignalNames; }
            public void GetMovableNames(out string[] ret) { ret = new string[0]; }
            public void GetObserverNames(out string[] ret) { ret = new string[0]; }
            public void GetSubObjectStateNames(string id, out string[] ret) { ret = new string[0]; }
            /// <summary>
            /// Leaves the flag as the caller passed it in.
            /// </summary>
            public void IsAdvancedLighting(ref bool advancedLighting) { }
            /// <summary>
            /// Validity rests only on the .csv ending and the file is never read, which is how
            /// lens.csv passes and lens.txt is refused in the look-up table test.
            /// </summary>
            public void IsCSVLookUpTableValid(string path, ref bool valid) { valid = path.EndsWith(".csv"); }
            public void AdditionalLaserOutputmodesAccesible(out bool accessible) { accessible = ExtraLaserModes; }
            /// <summary>
            /// Delegates to Paths so each test chooses its own mapping.
            /// </summary>
            public string GetAbsolutePath(string path, string id) => Paths(path, id);
        }

        /// <summary>The host's project manager, with an active experiment in the given folder.</summary>
        private class Experiment : IDSProjectManager, IDSProject, IDSExperiment
        {
            /// <summary>
            /// Registers itself as the project manager on construction, so making one is enough and
            /// the caller need not keep the reference.
            /// </summary>
            public Experiment(string workingRoot)
            {
                WorkingRoot = workingRoot;
                new ServiceProvider().SetService(typeof(IDSProjectManager).GUID, this);
            }

            /// <summary>
            /// Root below which the look-up table test expects the copied table, under
            /// Resources\Sensors\Camera.
            /// </summary>
            public string WorkingRoot { get; }
            /// <summary>
            /// One object plays manager, project and experiment, so the active project and
            /// experiment are always this same instance.
            /// </summary>
            public IDSProject GetActiveProject() => this;
            public IDSExperiment GetActiveExperiment() => this;
        }

        /// <summary>
        /// Each call loads sensor_scene.xml anew into a fresh manager, so changes made to one
        /// loaded set do not reach the next load; the cast assumes the manager hands out
        /// AttributeSet instances.
        /// </summary>
        private static AttributeSet Load(string id)
        {
            return (AttributeSet)TestHost.Load("sensor_scene.xml").GetAttributeSet(id);
        }

        /// <summary>
        /// GetAttribute gives null for a missing attribute, as other tests assert, so a set without
        /// lens_informations fails here with a null reference on CollectionItemList.
        /// </summary>
        private static CollectionItem LensInformation(AttributeSet set, int index)
        {
            return (CollectionItem)((CollectionElementAttribute)set.GetAttribute("lens_informations")).CollectionItemList[index];
        }

        /// <summary>The terms of a stored polynomial as "name k n".</summary>
        private static string[] Terms(CollectionItem lensInformation, string polynomial)
        {
            // The format puts k directly after the name, so a term with name "+", k 0.1 and n 3
            // reads "+0.1n3".
            return ((CollectionElementAttribute)lensInformation.GetAttribute(polynomial)).CollectionItemList.Cast<CollectionItem>()
                .Select(t => string.Format("{0}{1}n{2}", t.Name, t.GetAttribute("k").Value, t.GetAttribute("n").Value)).ToArray();
        }

        /// <summary>The plugins folder, under a customer objects folder of the tests' own.</summary>
        private static string PluginsFolder()
        {
            // The variable is set for the whole process and never reset, so later tests see the
            // same folder too.
            Environment.SetEnvironmentVariable("LIBRARY_CUSTOMER_OBJECTS", Path.Combine(Path.GetTempPath(), "sensor-tests"));
            return Utilities.GetPluginsPath();
        }

        /// <summary>The descriptor the grid's collection editor makes for a coefficient list property.</summary>
        private static ConfigurationCollectionDescriptor Descriptor(object owner, string property)
        {
            // The collection's name indexer gives null for an unknown property, which makes the
            // next line throw.
            var descriptor = TypeDescriptor.GetProperties(owner)[property];
            return CollectionEditor.CreateDescriptor(descriptor, descriptor.GetValue(owner));
        }

        private static int[] Exponents(ConfigurationCollectionDescriptor descriptor)
        {
            // Reads exponents in the order the editor lists entries, so asserts check order as
            // well as values.
            return CollectionEditor.Entries(descriptor).Select(d => ((PgPolynomialCoefficient)d.Instance).Exponent).ToArray();
        }

        /// <summary>The grid's drop-down service; it picks the entry at the given index of a lens profile list.</summary>
        private class PickingEditorService : IWindowsFormsEditorService, IServiceProvider
        {
            /// <summary>
            /// Zero-based index of the list entry to select when the drop-down opens.
            /// </summary>
            private readonly int index;

            public PickingEditorService(int index) { this.index = index; }

            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public void CloseDropDown() { }
            /// <summary>
            /// Every dialog is accepted at once without being shown.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) => DialogResult.OK;

            /// <summary>
            /// Selects the entry and calls Pick instead of waiting for a user, so EditValue returns
            /// with that choice; it assumes the control is a LensProfileListControl whose first
            /// child is the list box.
            /// </summary>
            public void DropDownControl(Control control)
            {
                ((ListBox)control.Controls[0]).SelectedIndex = index;
                ((LensProfileListControl)control).Pick();
            }
        }

        // One test per job

        [Fact]
        public void OldCameraSensorComesOutWithAdobeLensModeAndPolynomials()
        {
            // The asserts read the set itself after the wrapper is made, so they check what is
            // stored, not only what the wrapper shows.
            var set = Load("OldCam");
            var camera = new PgCameraSensor(set);

            Assert.Equal(LensSettingsMode.Adobe, camera.LensSettings);
            Assert.Null(set.GetAttribute("enable_distortion"));
            // Each item is expected to get zero terms at the even powers between the odd ones;
            // item 1 gets seven terms where items 0 and 2 get five.
            Assert.Equal(new[] { "1n1", "+0n2", "+0.1n3", "+0n4", "+0.02n5" }, Terms(LensInformation(set, 0), "polynomial"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.3n3", "+0n4", "+0.4n5", "+0n6", "+0.5n7" }, Terms(LensInformation(set, 1), "polynomial"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.6n3", "+0n4", "+0.7n5" }, Terms(LensInformation(set, 2), "polynomial"));
            Assert.Equal(new[] { "1n1", "+0n2", "+0.01n3", "+0n4", "+0n5", "+0n6", "+0.03n7" }, Terms(LensInformation(set, 0), "polynomial_chrom_green"));
            // The old pers_k1 attribute is expected to be gone once its value lives in the
            // polynomial.
            Assert.Null(LensInformation(set, 1).GetAttribute("pers_k1"));
            // The wrapper's coefficient list is expected to mirror the stored exponents 1 to 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, camera.LensConfigAdobe.radialDistortion.CoefficientList.Select(c => c.Exponent));
        }

        [Fact]
        public void PickingAPatternPixelColourModeWritesItsCoefficients()
        {
            var set = Load("Cam");
            var camera = new PgCameraSensor(set);

            // Setting the mode alone is expected to write both the mode and its coefficient
            // triple.
            camera.PatternPixelBR.ColorMode = CameraSensorPatternpixelMode.luminance;

            // The attribute names carry the pixel's position: BR is (1,0) here, TL is (0,1) in the
            // custom mode test.
            Assert.Equal(new[] { 0.21f, 0.71f, 0.07f }, AttributeAssignmentHelper.GetArrayAttributeValue<float>(set, "pattern_coeffs(1,0)"));
            Assert.Equal((int)CameraSensorPatternpixelMode.luminance, AttributeAssignmentHelper.GetElementAttributeValue<int>(set, "pattern-pixel(1,0)-mode"));
        }

        [Fact]
        public void AddingACoefficientAppendsTheNextPowerAndOnlyTheLastTermCanBeDeleted()
        {
            var set = Load("Cam");
            var radial = new PgCameraSensor(set).LensConfigAdobe.radialDistortion;
            var coefficients = Descriptor(radial, "CoefficientList");

            // Cam's first lens information starts with the single term "1n1", so two adds give
            // powers 2 and 3, each with k 0.
            coefficients.Add(new ConfigurationCollectionAddElementInfo(""));
            coefficients.Add(new ConfigurationCollectionAddElementInfo(""));

            Assert.Equal(new[] { 1, 2, 3 }, Exponents(coefficients));
            Assert.Equal(new[] { "1n1", "+0n2", "+0n3" }, Terms(LensInformation(set, 0), "polynomial"));
            var entries = CollectionEditor.Entries(coefficients);
            // Only the highest power may be deleted, which keeps the exponents a run from 1
            // without gaps.
            Assert.Equal(new[] { false, false, true }, entries.Select(coefficients.IsDeletingSupported));

            // Deleting through the descriptor is expected to remove the term from the stored
            // polynomial as well.
            coefficients.Delete(entries.Last());

            Assert.Equal(new[] { 1, 2 }, Exponents(coefficients));
            Assert.Equal(new[] { "1n1", "+0n2" }, Terms(LensInformation(set, 0), "polynomial"));
        }

        [Fact]
        public void PostProcessingPathUnderThePluginsFolderIsStoredWithTheMacroAndAnotherIsRefused()
        {
            var plugins = PluginsFolder();
            var camera = new PgCameraSensor(Load("Cam"));

            // A path inside the plugins folder is expected to be stored with that folder replaced
            // by the %plugins% macro.
            camera.PostProcessingFilePath = Path.Combine(plugins, "post", "filter.dll");
            Assert.Equal("%plugins%" + Path.DirectorySeparatorChar + Path.Combine("post", "filter.dll"), camera.PostProcessingFilePath);

            // The sibling folder "other" lies outside plugins, so the assignment is refused and
            // the earlier value stays.
            camera.PostProcessingFilePath = Path.Combine(Path.GetDirectoryName(plugins), "other", "filter.dll");
            Assert.Equal("%plugins%" + Path.DirectorySeparatorChar + Path.Combine("post", "filter.dll"), camera.PostProcessingFilePath);
        }

        [Fact]
        public void PickingALensProfileUnderAnyCultureMakesItActiveAndItsDefaultChromaValuesSwitchChromaticAberrationOff()
        {
            SensorHost.Register();
            var set = Load("OldCam");
            var camera = new PgCameraSensor(set);
            var adobe = camera.LensConfigAdobe;
            // Switched on first so the final assert can show the pick turning it off.
            adobe.ChromaticAbberationEnabled = true;
            // The property is taken from the grid's descriptor so its editor and SetValue are
            // those the grid itself would use.
            var grid = new XGrid();
            grid.SelectedObjects = new object[] { adobe };
            var lensInformations = grid.GetPropertyDescriptor(adobe, "LensInformations");
            var shown = new List<string>();
            // Records each notice with the value the camera reports at that moment, so the asserts
            // see both order and values.
            camera.PropertyChanged += (sender, e) => shown.Add(e.PropertyName + "=" + TypeDescriptor.GetProperties(camera)[e.PropertyName].GetValue(camera));

            var culture = CultureInfo.CurrentCulture;
            // German formatting uses a comma as decimal separator, so 2.8 would come out as 2,8 if
            // the profile text followed the current culture; the assert expects the point.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            object picked;
            try
            {
                // Index 2 picks the third lens information, which the asserts expect to become the
                // active one.
                picked = ((UITypeEditor)lensInformations.GetEditor(typeof(UITypeEditor))).EditValue(null, new PickingEditorService(2), adobe.LensInformations);
                lensInformations.SetValue(adobe, picked);
            }
            finally
            {
                // Restored in finally so a failure does not leave the culture changed for later
                // tests on this thread.
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal("FocalLength = 50; FocusDistance = 1000; ApertureValue = 2.8", picked);
            Assert.Equal(2, AttributeAssignmentHelper.GetElementAttributeValue<int>(set, "active_li_index"));
            // Only crop factor and focal length are expected to be announced, in that order.
            Assert.Equal(new[] { "CropFactor=1", "FocalLength=50" }, shown);
            Assert.False(adobe.ChromaticAbberationEnabled);

            // Typing a different focal length by hand is expected to leave the active index at 2.
            lensInformations.SetValue(adobe, "FocalLength = 35; FocusDistance = 1000; ApertureValue = 2.8");
            Assert.Equal(2, AttributeAssignmentHelper.GetElementAttributeValue<int>(set, "active_li_index"));
        }

        [Fact]
        public void LaserKeepsTheObjectAndReflectivityOutputsHiddenUnlessTheHostOffersThem()
        {
            // Set explicitly so the result does not depend on the field's default.
            SensorHost.Register().ExtraLaserModes = false;
            var laser = new PgLaserSensor(Load("Laser"));

            // Browsability is read from the wrapper's own descriptors, so it reflects what this
            // instance decides.
            var properties = TypeDescriptor.GetProperties(laser);
            Assert.False(properties["OutputMode_Object"].IsBrowsable);
            Assert.False(properties["OutputMode_Reflectivity"].IsBrowsable);
            Assert.True(properties["OutputMode_Material"].IsBrowsable);
        }

        [Fact]
        public void CustomSensorButtonOpensTheConfigLibraryAndAPathChangeMarksTheConfiguration()
        {
            var root = Path.Combine(Path.GetTempPath(), "lidar");
            // Sends the addons macro under root, any path ending in SensorConfig.dll to this test
            // assembly so the CustomSensorGUI below is found, and %sensorinstanceres% to "res:"
            // plus the id.
            SensorHost.Register().Paths = (path, id) =>
                path == "%lidarsensoraddons%" ? Path.Combine(root, "addons")
                : path.EndsWith("SensorConfig.dll") ? typeof(CustomSensorGUI).Assembly.Location
                : path == "%sensorinstanceres%" ? "res:" + id : path;
            var set = Load("Custom");
            var sensor = new PgCustomSensor(set);
            var changed = new List<string>();
            set.PropertyChangedFired += (sender, e) => changed.Add(e.PropertyName);

            // The press is expected to create a CustomSensorGUI, whose constructor sets Last, and
            // to call LoadConfiguration on it.
            sensor.OpenConfigUI.PerformPress();

            var gui = CustomSensorGUI.Last;
            // Lidar_7 is the id passed to GetAbsolutePath for the instance resource macro, and
            // root comes from the addons macro.
            Assert.Equal(new[] { "res:Lidar_7", root }, gui.Loaded);
            gui.ChangePath("new.cfg");
            // Only config_changed is expected to be raised, and it is stored as 1.
            Assert.Equal(new[] { "config_changed" }, changed);
            Assert.Equal(1, AttributeAssignmentHelper.GetElementAttributeValue<int>(set, "config_changed"));
        }

        [Fact]
        public void SensorSettingsOpenTheCompositionWindowAndOfferTheHostsSignals()
        {
            SensorHost.Register().SignalNames = new[] { "ts1", "ts2" };
            var set = Load("Settings");
            var settings = new PgSensors(set);
            var changed = new List<string>();
            set.PropertyChangedFired += (sender, e) => changed.Add(e.PropertyName + "=" + e.PropertyValue);

            // Setting the flag is expected to store it and raise exactly one change.
            settings.OpenCompositionWindow = true;

            Assert.Equal(new[] { "OpenCompositionWindow=True" }, changed);
            var timestamp = TypeDescriptor.GetProperties(settings)["TimestampStream"];
            // The timestamp choices are expected to come straight from the host's signal names.
            Assert.Equal(new[] { "ts1", "ts2" }, timestamp.Converter.GetStandardValues().Cast<string>());
        }

        [Fact]
        public void ValidLookUpTableIsCopiedIntoTheExperimentAndStoredWithTheMacroAndAnInvalidOneIsRefused()
        {
            SensorHost.Register();
            // A fresh folder per run, so an earlier run's copied file cannot satisfy the existence
            // check.
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            new Experiment(root);
            var table = Path.Combine(root, "lens.csv");
            File.WriteAllText(table, "0;0");
            var lut = new PgCameraSensor(Load("Cam")).LensConfigLUT;

            lut.LensProfileLUT = table;
            // The .txt name fails SensorHost's check, so the value from the first assignment
            // stays.
            lut.LensProfileLUT = Path.Combine(root, "lens.txt");

            Assert.Equal(@"%sensorres%\Camera\lens.csv", lut.LensProfileLUT);
            Assert.True(File.Exists(root + @"\Resources\Sensors\Camera\lens.csv"));
        }

        // Rules the jobs rest on

        [Fact]
        public void OldCameraSensorWithASingleLensInformationGetsItsPolynomial()
        {
            // Registers the environment service directly because this test builds its own manager
            // instead of using TestHost.Load.
            TestHost.Register();
            SensorHost.Register();
            var manager = new MotionDeskAttributeManager();
            // An old model file whose camera has one lens information item, read as the host reads it.
            var set = (AttributeSet)manager.ReadAttributesFromCOLLADAFile(TestHost.TempFile(
                "<COLLADA xmlns=\"http://www.collada.org/2005/11/COLLADASchema\"><scene><extra type=\"DsAttribute\"><technique profile=\"DsAttr\">"
                + "<dsattr:DsObject id=\"One\" object_type=\"15\" xmlns:dsattr=\"http://torneTec.de/DsAttributeSchema\"><dsattr:Attributes>"
                + "<dsattr:Attribute name=\"enable_distortion\"><dsattr:value>1</dsattr:value><dsattr:type>bool</dsattr:type></dsattr:Attribute>"
                + "<dsattr:Attribute name=\"lens_mode\"><dsattr:value>0</dsattr:value><dsattr:type>int</dsattr:type></dsattr:Attribute>"
                + "<dsattr:CollectionAttribute name=\"lens_informations\"><dsattr:Attributes>"
                + "<dsattr:Attribute name=\"pers_k1\"><dsattr:value>0.3</dsattr:value><dsattr:type>float</dsattr:type></dsattr:Attribute>"
                + "<dsattr:Attribute name=\"pers_k2\"><dsattr:value>0.4</dsattr:value><dsattr:type>float</dsattr:type></dsattr:Attribute>"
                + "<dsattr:Attribute name=\"pers_k3\"><dsattr:value>0</dsattr:value><dsattr:type>float</dsattr:type></dsattr:Attribute>"
                + "</dsattr:Attributes></dsattr:CollectionAttribute></dsattr:Attributes></dsattr:DsObject></technique></extra></scene></COLLADA>", ".dae"));

            // SetAttributeSet is where this path is expected to convert the old lens attributes.
            manager.SetAttributeSet("One", set);

            // pers_k1 0.3 and pers_k2 0.4 become the terms at powers 3 and 5 with zeros at 2 and
            // 4; pers_k3 is 0 and the expected list stops at power 5.
            Assert.Equal(new[] { "1n1", "+0n2", "+0.3n3", "+0n4", "+0.4n5" }, Terms(LensInformation(set, 0), "polynomial"));
        }

        [Fact]
        public void FishEyeMigrationTakesTheLensModeFromTheChromaticSwitchAndRepairsThePolynomial()
        {
            var set = Load("OldFishEye");
            var fishEye = new PgFishEyeCameraSensor(set);

            // Fish-eye is expected to end up in Adobe mode, losing enable_distortion but keeping
            // chromatic_aberration_enabled.
            Assert.Equal(LensSettingsMode.Adobe, fishEye.LensSettings);
            Assert.Null(set.GetAttribute("enable_distortion"));
            Assert.NotNull(set.GetAttribute("chromatic_aberration_enabled"));
            // A power given twice adds up; a missing power is filled in with 0.
            Assert.Equal(new[] { "1n1", "+0n2", "+0.75n3" }, Terms(LensInformation(set, 0), "polynomial"));
        }

        [Fact]
        public void WithChromaticAberrationOnTheCoefficientEditorEditsTheChromaGreenPolynomial()
        {
            SensorHost.Register();
            var set = Load("Cam");
            var adobe = new PgCameraSensor(set).LensConfigAdobe;
            adobe.ChromaticAbberationEnabled = true;
            // With chromatic aberration on, the editor is built for the chroma green list of
            // chromaticAberationGreen.
            var coefficients = Descriptor(adobe.chromaticAberationGreen, "ChromaGreenCoefficientList");

            coefficients.Add(new ConfigurationCollectionAddElementInfo(""));

            Assert.Equal(new[] { 1, 2 }, Exponents(coefficients));
            // Assert.Same checks the editor's entry is the very object in the wrapper's list.
            Assert.Same(adobe.chromaticAberationGreen.ChromaGreenCoefficientList.Last(), CollectionEditor.Entries(coefficients).Last().Instance);
            Assert.Equal(new[] { "1n1", "+0n2" }, Terms(LensInformation(set, 0), "polynomial_chrom_green"));
            // The main polynomial is expected to stay untouched.
            Assert.Equal(new[] { "1n1" }, Terms(LensInformation(set, 0), "polynomial"));
        }

        [Fact]
        public void CustomColourModeKeepsThePatternCoefficients()
        {
            var set = Load("Cam");
            var pixel = new PgCameraSensor(set).PatternPixelTL;
            // Set before switching to custom so the assert can show custom mode keeps it instead
            // of writing a preset.
            pixel.PatternRedCoeff = 0.5f;

            pixel.ColorMode = CameraSensorPatternpixelMode.custom;

            // Red is first in the triple; green and blue stay 0.
            Assert.Equal(new[] { 0.5f, 0f, 0f }, AttributeAssignmentHelper.GetArrayAttributeValue<float>(set, "pattern_coeffs(0,1)"));
            Assert.True(pixel.CustomColorMode);
        }

        [Fact]
        public void PostProcessingPathKeepsAMacroPathRefusesOtherFilesAndAnEmptyPathSwitchesItOff()
        {
            var plugins = PluginsFolder();
            var camera = new PgCameraSensor(Load("Cam"));
            // Written with a capital P, unlike the %plugins% the wrapper produces, and the test
            // expects it kept exactly as given.
            var macroPath = "%Plugins%" + Path.DirectorySeparatorChar + "filter.dll";

            camera.PostProcessingFilePath = macroPath;
            camera.PostProcessingEnabled = true;
            // A .txt file under plugins is expected to be refused even though the folder matches.
            camera.PostProcessingFilePath = Path.Combine(plugins, "readme.txt");
            Assert.Equal(macroPath, camera.PostProcessingFilePath);

            // An empty path is expected to clear the path and switch post-processing off.
            camera.PostProcessingFilePath = "";
            Assert.Equal("", camera.PostProcessingFilePath);
            Assert.False(camera.PostProcessingEnabled);
        }

        [Fact]
        public void SensorRowsRefreshWhenTheHostChangesTheirAttributes()
        {
            SensorHost.Register();
            var set = Load("Laser");
            var laser = new PgLaserSensor(set);
            var refreshed = new List<string>();
            laser.PropertyChanged += (sender, e) => refreshed.Add(e.PropertyName);

            // The attributes are changed on the set directly, not through the wrapper, as the host
            // would change them.
            set.GetAttribute("offset_pos").Value = new[] { 1f, 2f, 3f };
            set.GetAttribute("horizontal_fov").Value = 45f;

            // One vector attribute raises one notice per component, X, Y and Z.
            Assert.Equal(new[] { "XOffset", "YOffset", "ZOffset", "Horizontal" }, refreshed);
            Assert.Equal(2f, laser.YOffset);
            Assert.Equal(45f, laser.Horizontal);
        }

        [Fact]
        public void CustomSensorButtonReportsAMissingOrUnfitConfigLibrary()
        {
            // Captured by the lambda below, so changing it between presses changes what
            // GetAbsolutePath returns.
            var configDll = "missing.dll";
            SensorHost.Register().Paths = (path, id) => path.EndsWith("SensorConfig.dll") ? configDll : path;
            var sensor = new PgCustomSensor(Load("Custom"));
            var messages = new List<string>();
            // Each message is recorded by its class name and its parameters joined with commas.
            Action<BaseMessage> log = m => messages.Add(m.GetType().Name + ":" + string.Join(",", m.Parameters));
            MessageLog.Submitted += log;
            try
            {
                sensor.OpenConfigUI.PerformPress();
                // This assembly exists but is expected to be refused as unfit for a config
                // library.
                configDll = typeof(ServiceProvider).Assembly.Location;
                sensor.OpenConfigUI.PerformPress();
            }
            finally
            {
                // Removed in finally so a failing press does not leave the handler subscribed for
                // later tests.
                MessageLog.Submitted -= log;
            }

            Assert.Equal(new[] { "IDS_ERR_CONFIG_DLL_DOESNOT_EXIST:missing.dll", "IDS_ERR_CONFIGDLL_INVALID_FORMAT:" + configDll }, messages);
        }
    }

    /// <summary>The configuration window of a custom sensor's config library, as PgCustomSensor looks it up.</summary>
    public class CustomSensorGUI
    {
        /// <summary>
        /// Set by every constructor call, so it refers to the most recently made window; tests read
        /// it right after the press that creates one.
        /// </summary>
        public static CustomSensorGUI Last;
        /// <summary>
        /// The two arguments of the last LoadConfiguration call, model path first.
        /// </summary>
        public string[] Loaded;

        public CustomSensorGUI() { Last = this; }

        public event EventHandler ConfigurationPathChangedEvent;

        public string ConfigurationPath { get; private set; }

        public void LoadConfiguration(string modelPath, string rootPath) { Loaded = new[] { modelPath, rootPath }; }

        /// <summary>
        /// The path is set before the event is raised so handlers reading ConfigurationPath see the
        /// new value.
        /// </summary>
        public void ChangePath(string path)
        {
            ConfigurationPath = path;
            ConfigurationPathChangedEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
