/*
 * Tests of the scene-configuration manager, run against data files. Tests either call
 * TestHost.Register and create a MotionDeskAttributeManager, or take a loaded manager from
 * TestHost.Load. They then load, save, parse fragments or round-trip COLLADA files, and check the
 * resulting sets, attribute values, state and light definitions and reported messages. Messages
 * captures what MessageLog submits while an action runs, so tests can assert the exact message
 * types and their order. Contents turns a set into one comparable string, so a saved and reloaded
 * scene can be compared set by set. A test that switches the current culture puts it back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using torneTec.AttributeManagement;
using torneTec.Common.MessageHandler;
using torneTec.Messages;
using Xunit;

namespace AttributeManager.Tests
{
    /// <summary>
    /// The scene-configuration core: loading, saving, fragments with state and light definitions,
    /// COLLADA attributes and default attributes, through the manager the host uses.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Read from the file on every access, so each test parses the same unmodified text,
        /// whether as a whole attribute set or only for its state definition.
        /// </summary>
        private static string Fragment => File.ReadAllText(TestHost.DataPath("core_fragment.xml"));

        /// <summary>
        /// Collects every message submitted while the action runs, in submission order; tests
        /// compare this order directly.
        /// </summary>
        private static List<BaseMessage> Messages(Action action)
        {
            var messages = new List<BaseMessage>();
            // Kept in one variable so the handler added before the action is the same one removed
            // after it.
            Action<BaseMessage> log = messages.Add;
            MessageLog.Submitted += log;
            try
            {
                action();
            }
            finally
            {
                // Removing the handler in finally keeps messages from later actions and tests out
                // of this list, even when the action throws.
                MessageLog.Submitted -= log;
            }
            return messages;
        }

        /// <summary>Id, type and attributes of a set; the attribute order is not kept on saving.</summary>
        private static string Contents(IAttributeSet set)
        {
            // Attribute fragments are sorted ordinally, so the string is independent of culture
            // and of the order the attributes had in the file. For example, a set whose fragments
            // are "b..." and "a..." yields "a...b..." either way.
            return set.Identifier + " " + set.ElementType + " " + string.Concat(set.GetAttributes().Select(a => a.GetAsXmlFragment()).OrderBy(a => a, StringComparer.Ordinal));
        }

        // One test per job

        [Fact]
        public void SceneConfigurationLoadsPlainTupleListStringAndCollectionAttributes()
        {
            // The scene file defines House and then Sign; the collection keeps that order.
            var manager = TestHost.Load("core_scene.xml");

            Assert.Equal(new[] { "House", "Sign" }, manager.GetAttributeSetCollection.Select(s => s.Identifier));
            Assert.Equal(SceneElementType.Static, manager.GetAttributeSet("House").ElementType);
            Assert.Equal(SceneElementType.MultiStatePicture, manager.GetAttributeSet("Sign").ElementType);
            Assert.Equal("House", manager.GetAttributeValue("House", "name"));
            // "visible" comes back as an int 0, not a bool, so Equal with 0 checks both value and
            // type.
            Assert.Equal(0, manager.GetAttributeValue("House", "visible"));
            Assert.Equal(0.25F, manager.GetAttributeValue("House", "transparency"));
            Assert.Equal(new[] { 1.5F, -2, 3 }, manager.GetAttributeValue("House", "position"));
            Assert.Equal(new[] { 255, 10, 20, 30 }, manager.GetAttributeValue("House", "dye_color"));
            Assert.Equal(new[] { "Door", "Roof" }, manager.GetAttributeValue("House", "child_ids"));
            var states = (ICollectionAttribute)manager.GetAttributeSet("Sign").GetAttribute("picture_states");
            Assert.Equal(2, states.Count);
            Assert.Equal("on.png", states.GetItem("On").GetAttribute("picture_path").Value);
        }

        [Fact]
        public void FileWithoutObjectsIsNotLoadedAndReported()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            bool loaded = true;

            // The lambda assigns loaded so that the call's result survives outside the message
            // capture.
            var messages = Messages(() => loaded = manager.LoadSceneConfiguration(TestHost.DataPath("core_no_objects.xml")));

            Assert.False(loaded);
            Assert.Contains(messages, m => m is IDS_ERROR_LOAD_SCENECONFIG);
            // A failed load leaves no partial sets behind.
            Assert.Empty(manager.GetAttributeSetCollection);
        }

        [Fact]
        public void SceneWithARepeatedIdentifierLoadsWholeWithTheLaterSet()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            // A second "House" with empty attributes is inserted after the file's House and before
            // Sign. The collection still has one House in the same place, and its element type
            // comes from the later definition.
            string scene = File.ReadAllText(TestHost.DataPath("core_scene.xml")).Replace("<dsattr:DsObject id=\"Sign\"",
                "<dsattr:DsObject id=\"House\" object_type=\"12\"><dsattr:Attributes/></dsattr:DsObject><dsattr:DsObject id=\"Sign\"");

            Assert.True(manager.LoadSceneConfiguration(TestHost.TempFile(scene)));

            Assert.Equal(new[] { "House", "Sign" }, manager.GetAttributeSetCollection.Select(s => s.Identifier));
            Assert.Equal(SceneElementType.MultiStatePicture, manager.GetAttributeSet("House").ElementType);
        }

        [Fact]
        public void SavedSceneLoadsWithTheSameSetsAndValues()
        {
            var manager = TestHost.Load("core_scene.xml");
            // An empty temporary file gives a path that the save overwrites.
            string path = TestHost.TempFile("");

            Assert.True(manager.SaveSceneConfiguration(path));
            var reloaded = new MotionDeskAttributeManager();
            Assert.True(reloaded.LoadSceneConfiguration(path));

            // Sets are compared through Contents, so this also checks that the reloaded scene has
            // the same set order.
            Assert.Equal(manager.GetAttributeSetCollection.Select(Contents), reloaded.GetAttributeSetCollection.Select(Contents));
        }

        [Fact]
        public void FragmentGivesItsSetAndTheStateAndLightDefinition()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();

            // Parsing the fragment also fills the manager's state manager with the door sub-object
            // and the lamp light. The assertions below read from there, not from the returned set.
            var set = manager.GetAttributeSetFromFragment(Fragment);

            Assert.Equal("Garage", set.Identifier);
            Assert.Equal(SceneElementType.Static, set.ElementType);
            var door = manager.GetStateManager().SubObjects.Single();
            Assert.Equal(("Door", StateSourceType.MotionData, "door_angle"), (door.Name, door.SourceType, door.StateSource));
            Assert.Equal(("Closed", "Closed"), (door.DefaultStateName, door.InitialStateName));
            Assert.Equal(new[] { "Closed", "Open" }, door.States.Select(s => s.Name));
            var open = door.States[1];
            // The "Open" state covers a range: it starts at Value 0 and ends at EndValue 90, and
            // HasEndValue marks that the end was given.
            Assert.Equal((0F, 90F, true), (open.Value, open.EndValue, open.HasEndValue));
            var rotate = open.Actions.Single();
            Assert.Equal(("rotate", "hinge", ""), (rotate.Type, rotate.Target, rotate.From));
            Assert.Equal(new[] { 0F, 0, 1 }, rotate.GetParam(0).Value);
            var evaluator = door.Evaluators.Single();
            Assert.Equal(("threshold", "MotionData", ""), (evaluator.Type, evaluator.StateSource, evaluator.From));
            Assert.Equal(("limit", 0.5F), (evaluator.Params[0].Name, evaluator.Params[0].Value));
            var lamp = manager.GetStateManager().LightObjects.Single();
            Assert.Equal("Lamp", lamp.Name);
            Assert.Equal(SceneElementType.Light, lamp.GetAttributeSet().ElementType);
        }

        [Fact]
        public void SetAttributeValueTellsTheHost()
        {
            var manager = TestHost.Load("core_scene.xml");
            var changes = new List<PropertyChangedComEventArgs>();
            ((AttributeSet)manager.GetAttributeSet("House")).PropertyChangedFired += (s, e) => changes.Add(e);

            manager.SetAttributeValue("House", "transparency", 0.5F);

            // Single also checks that one SetAttributeValue call raises exactly one change event.
            var change = changes.Single();
            Assert.Equal(("House", "transparency", (object)0.5F), (change.ObjectID, change.PropertyName, change.PropertyValue));
            Assert.Equal(0.5F, manager.GetAttributeValue("House", "transparency"));
        }

        [Fact]
        public void AttributesSavedToCOLLADAFileReadBackWithTheStateDefinition()
        {
            var manager = TestHost.Load("core_scene.xml");
            var house = manager.GetAttributeSet("House");
            // The model is copied to a temporary file so that saving attributes into it leaves the
            // data file unchanged.
            string path = TestHost.TempFile(File.ReadAllText(TestHost.DataPath("core_model.dae")), ".dae");

            manager.SaveAttributesToCOLLADAFile(path, house);
            // Reading back replaces the state manager's content with the definition stored in the
            // COLLADA file. That is why the door here has the single state "Open".
            var read = manager.ReadAttributesFromCOLLADAFile(path);

            Assert.Equal(Contents(house), Contents(read));
            var door = manager.GetStateManager().SubObjects.Single();
            Assert.Equal(("Door", "door_angle", "Open"), (door.Name, door.StateSource, door.States.Single().Name));
        }

        [Fact]
        public void DefaultAttributeSetOfAnElementType()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();

            // A default set can be requested without loading any scene.
            var light = manager.GetDefaultAttributeSet(SceneElementType.Light);

            Assert.Equal(SceneElementType.Light, light.ElementType);
            Assert.Equal(new[] { 20F, 30 }, light.GetAttribute("angles").Value);
        }

        [Fact]
        public void LoadedSceneIsCompletedFromTheDefaultsAndTheAdditionsLogged()
        {
            var manager = TestHost.Load("core_scene.xml");

            Assert.Equal(1, manager.GetAttributeValue("House", "casts_shadow"));
            Assert.Equal(0, manager.GetAttributeValue("House", "visible"));
            // The log names each set on an "id=" line, followed by the attributes added to it from
            // the defaults. That block runs up to the next "id=" line.
            var log = File.ReadAllLines(manager.IGetAddedAttributesFilePath());
            int house = Array.IndexOf(log, "id=House");
            Assert.True(house >= 0);
            // For example, with lines "id=House", "casts_shadow", "id=Sign", this yields just {
            // "casts_shadow" }.
            var added = log.Skip(house + 1).TakeWhile(l => !l.StartsWith("id=")).ToArray();
            Assert.Contains("casts_shadow", added);
            // "visible" was in the file, so loading keeps its value 0 and does not log it as an
            // addition.
            Assert.DoesNotContain("visible", added);
        }

        // Rules and branches the jobs rest on

        [Fact]
        public void SceneWithoutObjectTypeAttributeMigratesItsOldLedAndLoadsTheRest()
        {
            // This file has no object_type attribute, yet both its old LED and its static object
            // still load.
            var manager = TestHost.Load("core_old_led.xml");

            Assert.Equal(SceneElementType.MultiStateLed, manager.GetAttributeSet("Led").ElementType);
            Assert.Equal(SceneElementType.Static, manager.GetAttributeSet("Shed").ElementType);
        }

        [Fact]
        public void SceneLoadDropsElementsWithoutIdAndValuesThatDoNotParse()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            // The first element has no id and is dropped with a warning. Shed's transparency
            // "half" does not parse as a float, so that attribute ends up as 0 while the rest of
            // Shed loads.
            string scene = TestHost.TempFile(TestHost.Scene(
                "<dsattr:DsObject object_type=\"6\"/><dsattr:DsObject id=\"Shed\" object_type=\"6\"><dsattr:Attributes>" +
                "<dsattr:Attribute name=\"transparency\"><dsattr:value>half</dsattr:value><dsattr:type>float</dsattr:type></dsattr:Attribute>" +
                "<dsattr:Attribute name=\"name\"><dsattr:value>Shed</dsattr:value><dsattr:type>string</dsattr:type></dsattr:Attribute>" +
                "</dsattr:Attributes></dsattr:DsObject>"));
            bool saved = true;

            var messages = Messages(() =>
            {
                manager.LoadSceneConfiguration(scene);
                // The target folder does not exist, so saving fails and reports an error rather
                // than throwing.
                saved = manager.SaveSceneConfiguration(Path.Combine(scene + ".missing", "scene.xml"));
            });

            Assert.Equal(new[] { "Shed" }, manager.GetAttributeSetCollection.Select(s => s.Identifier));
            Assert.Equal("Shed", manager.GetAttributeValue("Shed", "name"));
            Assert.Equal(0F, manager.GetAttributeValue("Shed", "transparency"));
            Assert.False(saved);
            // Exactly two messages, in this order: the missing-id warning from loading, then the
            // saving error.
            Assert.Equal(new[] { typeof(IDS_WARNING_ID_MISSING), typeof(IDS_ERROR_SAVING_SCENECONFIG) }, messages.Select(m => m.GetType()));
        }

        [Fact]
        public void FragmentWithUnescapedTextOrUnknownTypeIsReported()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            IAttributeSet unescaped = null, unknownType = null;

            var messages = Messages(() =>
            {
                // The raw '&' makes the fragment invalid XML. The call returns null and reports
                // both an escape-character error and a fragment-loading error.
                unescaped = manager.GetAttributeSetFromFragment("<DsObject id=\"a\" object_type=\"6\"><Attributes><Attribute name=\"x\"><value>a & b</value><type>string</type></Attribute></Attributes></DsObject>");
                // Object type 99 only triggers a warning; the set and its attribute x still load.
                unknownType = manager.GetAttributeSetFromFragment("<DsObject id=\"b\" object_type=\"99\"><Attributes><Attribute name=\"x\"><value>1</value><type>int</type></Attribute></Attributes></DsObject>");
            });

            Assert.Null(unescaped);
            Assert.Equal(1, unknownType.GetAttribute("x").Value);
            Assert.Equal(new[] { typeof(IDS_ERROR_ESCAPE_CHARACTER), typeof(IDS_ERROR_LOADING_XML_FRAGMENT), typeof(IDS_WARNING_INVALID_OBJECTTYPE) }, messages.Select(m => m.GetType()));
        }

        [Fact]
        public void COLLADAFileWithoutAttributesGetsThemAndASecondSaveReplacesOnlyThem()
        {
            var manager = TestHost.Load("core_scene.xml");
            // A COLLADA file whose only DsObject has the id "Other" counts as having no attributes
            // of this scene.
            string path = TestHost.TempFile("<COLLADA xmlns=\"http://www.collada.org/2005/11/COLLADASchema\"><asset><extra><technique profile=\"Other\">" +
                "<DsObject xmlns=\"http://torneTec.de/DsAttributeSchema\" id=\"Other\"/></technique></extra></asset><scene/></COLLADA>", ".dae");
            IAttributeSet before = null;

            var messages = Messages(() => before = manager.ReadAttributesFromCOLLADAFile(path));
            manager.SaveAttributesToCOLLADAFile(path, manager.GetAttributeSet("House"));
            // The second save replaces the set written by the first. The file then holds only
            // "Other" and "Sign", in that order.
            manager.SaveAttributesToCOLLADAFile(path, manager.GetAttributeSet("Sign"));

            Assert.Null(before);
            Assert.IsType<IDS_WARNING_INVALID_COLLADA_FILE>(messages.Single());
            // Reading returns the set written last.
            Assert.Equal("Sign", manager.ReadAttributesFromCOLLADAFile(path).Identifier);
            Assert.Equal(new[] { "Other", "Sign" }, XDocument.Load(path).Descendants(XName.Get("DsObject", "http://torneTec.de/DsAttributeSchema")).Select(o => (string)o.Attribute("id")));
        }

        [Fact]
        public void StateDefinitionParsesAfterClear()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            var states = manager.GetStateManager();
            manager.ParseStateDefinitionFromFragment(Fragment);

            // Clear empties both sub-objects and lights. A later parse then starts from nothing
            // instead of adding to the fragment's door and lamp.
            states.Clear();
            states.ParseXmlFragment("<technique><StateDefinition><SubObject name=\"Lid\"/></StateDefinition></technique>");

            Assert.Equal("Lid", states.SubObjects.Single().Name);
            Assert.Equal(0, states.GetLightObjectCount());
            Assert.Empty(states.LightObjects);
        }

        [Fact]
        public void CollectionAttributeAddedByAClientTakesUnnamedItemsAndPositionsOfAnyIntegerWidth()
        {
            var set = TestHost.Load("core_scene.xml").GetAttributeSet("House");
            // A collection attribute added this way has no name and is written with name="".
            var added = set.AddCollectionAttribute();
            var item = added.CreateItem();
            added.AddItem(item);

            // Item positions can be given as short or long. A double is not taken as a position,
            // and GetItem(0.0) returns null.
            Assert.Same(item, added.GetItem((short)0));
            Assert.Same(item, added.GetItem(0L));
            Assert.Null(added.GetItem(0.0));
            Assert.Contains("<dsattr:CollectionAttribute name=\"\"", set.GetAsXmlFragment());
        }

        [Fact]
        public void StateParametersReadTheirDecimalPointUnderAnyCulture()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            var culture = CultureInfo.CurrentCulture;
            // Under de-DE the comma is the decimal separator. The check below shows that the
            // evaluator's limit parameter still reads as 0.5 when parsed under this culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                manager.ParseStateDefinitionFromFragment(Fragment);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var door = manager.GetStateManager().SubObjects.Single();
            Assert.Equal(0.5F, door.Evaluators.Single().Params[0].Value);
        }

        [Fact]
        public void LightAngleResetLeavesTheAngle()
        {
            TestHost.Register();
            var manager = new MotionDeskAttributeManager();
            manager.ParseStateDefinitionFromFragment(Fragment);
            var lamp = (AttributeSet)manager.GetStateManager().LightObjects.Single().GetAttributeSet();
            // LightAngles wraps the lamp's attribute set and is looked up through its type
            // converter's property descriptors.
            var angles = new LightAngles(lamp);

            var horizontal = TypeDescriptor.GetConverter(angles).GetProperties(angles)["Horz. angle"];
            // Resetting the "Horz. angle" descriptor leaves the lamp's inner angle at 20.
            horizontal.ResetValue(angles);

            Assert.Equal(20F, angles.InnerAngle);
        }
    }
}
