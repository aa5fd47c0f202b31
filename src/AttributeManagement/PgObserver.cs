/*
 * Exposes one observer's stored attributes as property-grid properties and keeps the grid informed
 * when those attributes change. Every visible property reads and writes a named attribute of
 * Parent through AttributeAssignmentHelper, and the X, Y and Z properties map to elements 0, 1 and
 * 2 of the arrays "translation", "roll_pitch_yaw_non_free", "position" and "roll_pitch_yaw_free".
 * The hidden boolean properties are computed from Parent.ElementType and Behavior and are named by
 * the DependencyInvokeBinding attributes on the visible ones. The overridden change handler,
 * subscribed by the PgAttributeSet constructor, turns attribute names into PropertyChanged
 * notifications for the properties that read them.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using System;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Adds or updates an observer element that can be activated for simulation visualization.
    /// </summary>
    public class PgObserver : PgAttributeSet, IPGObserver
    {
        /// <summary>
        /// Creates a new instance of the PgObserver class.
        /// </summary>
        /// <param name="parent">AttributeSet containing the attributes of the observer.</param>
        public PgObserver(AttributeSet parent)
            : base(parent)
        { }

        /// <summary>
        /// Adds or updates the name of the observer.
        /// </summary>
        [LocalizableCategory("CATEGORY_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 5),
        LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(20),
        DependencyInvokeBinding("SystemFreeObserver", false),
        HelpID(260046921)]
        public string Name
        {
            // Reads the "name" string attribute; the grid entry is tied to SystemFreeObserver
            // through its DependencyInvokeBinding.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name"); }
            // Writes the value unchanged; any change event the set raises for "name" comes back
            // through the "name" case of the handler below as a Name notification.
            set { AttributeAssignmentHelper.SetElementAttributeValue(Parent, "name", value); }
        }

        /// <summary>
        /// Defines the behavior of the view.
        /// </summary>
        [LocalizableCategory("CATEGORY_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 5),
        LocalizableDisplayName("NAME_OBSERVER_BEHAVIOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_BEHAVIOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(19),
        HelpID(260046922)]
        public ObserverBehavior Behavior
        {
            get
            {
                // Falls back to FixedInertial when the stored "behaviour" id is not a defined
                // ObserverBehavior value, so an unknown or corrupt id never reaches the grid or
                // the dependent checks as an out-of-range enum.
                ObserverBehavior behaviorToReturn = ObserverBehavior.FixedInertial;
                // The stored key is spelled "behaviour", unlike the property, and is read as an
                // int so that it maps to ObserverBehavior by underlying value.
                int behaviorId = AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "behaviour");
                // With an int argument, Enum.IsDefined is true only when a declared member has
                // exactly that underlying value, so unnamed values are rejected.
                if (Enum.IsDefined(typeof(ObserverBehavior), behaviorId))
                {
                    // The cast runs only after the check, so the getter returns a declared member
                    // every time.
                    behaviorToReturn = (ObserverBehavior)behaviorId;
                }
                return behaviorToReturn;
            }
            // Stores the underlying int, the same form the getter reads, so every declared member
            // round-trips; an undeclared value cast to ObserverBehavior is stored as is and reads
            // back as FixedInertial.
            set { AttributeAssignmentHelper.SetElementAttributeValue(Parent, "behaviour", (int)value); }
        }

        /// <summary>
        /// Defines the object that the view should be attached to. Parameter is valid only if Behavior is set to Static/Fixed.
        /// </summary>
        [LocalizableCategory("CATEGORY_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 5),
        LocalizableDisplayName("NAME_OBSERVER_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ATTACHEDTO", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(18),
        DependencyInvokeBinding("AttachedAllowed", true),
        TypeConverter(typeof(PgMovablesListConverter)),
        HelpID(260046923)]
        public string AttachedTo
        {
            // Reads the "attached_to" string; PgMovablesListConverter supplies the grid's choices
            // and AttachedAllowed controls the binding.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "attached_to"); }
            // Passes the value straight to the attribute, with no check against the converter's
            // list.
            set { AttributeAssignmentHelper.SetElementAttributeValue(Parent, "attached_to", value); }
        }

        /// <summary>
        /// Defines the translational offset relative to the point the observer is assigned to.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 4),
        LocalizableDisplayName("NAME_OBSERVER_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_XOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(17),
        DependencyInvokeBinding("FreeObserver", false),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        StringFormat("{0:0.###}"),
        HelpID(260046924)]
        public float XOffset
        {
            // Offsets live in the "translation" array, X at index 0; XOffset, YOffset and ZOffset
            // each read and write only their own index.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "translation", 0); }
            // Writes only element 0 of "translation" through the helper.
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "translation", 0, value); }
        }

        /// <summary>
        /// Defines the translational offset relative to the point the observer is assigned to.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 4),
        LocalizableDisplayName("NAME_OBSERVER_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_YOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(16),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        DependencyInvokeBinding("FreeObserver", false),
        StringFormat("{0:0.###}"),
        HelpID(260046925)]
        public float YOffset
        {
            // Element 1 of "translation".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "translation", 1); }
            // Writes only element 1 of "translation".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "translation", 1, value); }
        }

        /// <summary>
        /// Defines the translational offset relative to the point the observer is assigned to.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_POSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 4),
        LocalizableDisplayName("NAME_OBSERVER_ZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ZOFFSET", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(15),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        DependencyInvokeBinding("FreeObserver", false),
        StringFormat("{0:0.###}"),
        HelpID(260046926)]
        public float ZOffset
        {
            // Element 2 of "translation".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "translation", 2); }
            // Writes only element 2 of "translation".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "translation", 2, value); }
        }

        /// <summary>
        /// Defines the rotational offset relative to the point the observer is assigned to. Parameter is valid only if Behavior is set to Dynamic/NonFree.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_ORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 3),
        LocalizableDisplayName("NAME_OBSERVER_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(14),
        SpinButtonIncrement(0, 10, -360, 360),
        DependencyInvokeBinding("NonFreeRotationDisabled", false),
        RangeCheck(-360, 360, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046927)]
        public float XRotation
        {
            // Rotation offsets use "roll_pitch_yaw_non_free", a different array from the
            // orientation properties, so editing one group never touches the other's stored
            // values.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 0); }
            // The setter writes any float; the -360 to 360 bounds appear only in the RangeCheck
            // attribute above.
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 0, value); }
        }

        /// <summary>
        /// Defines the rotational offset relative to the point the observer is assigned to. Parameter is valid only if Behavior is set to Dynamic/NonFree.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_ORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 3),
        LocalizableDisplayName("NAME_OBSERVER_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(13),
        SpinButtonIncrement(0, 10, -90, 90),
        DependencyInvokeBinding("NonFreeRotationDisabled", false),
        RangeCheck(-90, 90, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046928)]
        public float YRotation
        {
            // Element 1 of "roll_pitch_yaw_non_free", declared with narrower bounds of -90 to 90
            // than X and Z.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 1); }
            // As with the other rotations, the setter does not clamp; a value such as 120 is
            // written as given.
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 1, value); }
        }

        /// <summary>
        /// Defines the rotational offset relative to the point the observer is assigned to. Parameter is valid only if Behavior is set to Dynamic/NonFree.
        /// </summary>
        [LocalizableCategory("CATEGORY_OFFSET_ORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 3),
        LocalizableDisplayName("NAME_OBSERVER_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(12),
        SpinButtonIncrement(0, 10, -360, 360),
        DependencyInvokeBinding("NonFreeRotationDisabled", false),
        RangeCheck(-360, 360, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046929)]
        public float ZRotation
        {
            // Element 2 of "roll_pitch_yaw_non_free".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 2); }
            // Writes only element 2 of "roll_pitch_yaw_non_free".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_non_free", 2, value); }
        }

        /// <summary>
        /// Positional offset relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2),
        LocalizableDisplayName("NAME_OBSERVER_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(9),
        DependencyInvokeBinding("FreeObserver", true),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        StringFormat("{0:0.###}"),
        HelpID(260046854)]
        public float XPosition
        {
            // Positions are bound to FreeObserver with true, while the offsets are bound to it
            // with false, so the two groups sit on opposite sides of the same flag.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 0); }
            // Writes only element 0 of "position".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 0, value); }
        }

        /// <summary>
        /// Positional offset relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2),
        LocalizableDisplayName("NAME_OBSERVER_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(8),
        DependencyInvokeBinding("FreeObserver", true),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        StringFormat("{0:0.###}"),
        HelpID(260046855)]
        public float YPosition
        {
            // Element 1 of "position".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 1); }
            // Writes only element 1 of "position".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 1, value); }
        }

        /// <summary>
        /// Positional offset relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2),
        LocalizableDisplayName("NAME_OBSERVER_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(7),
        DependencyInvokeBinding("FreeObserver", true),
        SpinButtonIncrement(0, 100, -1e300, 1e300),
        StringFormat("{0:0.###}"),
        HelpID(260046856)]
        public float ZPosition
        {
            // Element 2 of "position".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 2); }
            // Writes only element 2 of "position".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 2, value); }
        }

        /// <summary>
        /// Rotational orientation relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1),
        LocalizableDisplayName("NAME_OBSERVER_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(6),
        SpinButtonIncrement(0, 10, -360, 360),
        DependencyInvokeBinding("FreeObserver", true),
        RangeCheck(-360, 360, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046857)]
        public float XOrientation
        {
            // Orientation reads "roll_pitch_yaw_free", the array paired with position under the
            // FreeObserver binding.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 0); }
            // The setter writes the value unclamped; the bounds live only in RangeCheck.
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 0, value); }
        }

        /// <summary>
        /// Rotational orientation relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1),
        LocalizableDisplayName("NAME_OBSERVER_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(5),
        SpinButtonIncrement(0, 10, -90, 90),
        DependencyInvokeBinding("FreeObserver", true),
        RangeCheck(-90, 90, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046858)]
        public float YOrientation
        {
            // Element 1 of "roll_pitch_yaw_free", declared with bounds -90 to 90.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 1); }
            // Writes only element 1 of "roll_pitch_yaw_free".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 1, value); }
        }

        /// <summary>
        /// Rotational orientation relative to world origin.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1),
        LocalizableDisplayName("NAME_OBSERVER_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(4),
        SpinButtonIncrement(0, 10, -360, 360),
        DependencyInvokeBinding("FreeObserver", true),
        RangeCheck(-360, 360, true, true),
        StringFormat("{0:0.#}"),
        HelpID(260046859)]
        public float ZOrientation
        {
            // Element 2 of "roll_pitch_yaw_free".
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 2); }
            // Writes only element 2 of "roll_pitch_yaw_free".
            set { AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 2, value); }
        }

        /// <summary>
        /// Defines whether the observer is locked.
        /// </summary>
        [LocalizableCategory("CATEGORY_OBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDisplayName("NAME_OBSERVER_ISLOCKED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        LocalizableDescription("DESC_OBSERVER_ISLOCKED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
        SortOrder(17),
        DependencyInvokeBinding("FreeObserver", false),
        HelpID(260047341)]
        public bool IsLocked
        {
            // Uses the dedicated boolean helpers with the camel-case key "isLocked" instead of the
            // generic element getter used elsewhere.
            get { return AttributeAssignmentHelper.GetBooleanValue(Parent, "isLocked"); }
            // The handler has no "isLocked" case, so a change made to this attribute elsewhere
            // raises no PropertyChanged for IsLocked.
            set { AttributeAssignmentHelper.SetBooleanValue(Parent, "isLocked", value); }
        }

        /// <summary>
        /// Calculates if it is compatible with the selected Behavior to use positional parameters.
        /// </summary>
        [Browsable(false)]
        public bool FreeObserver
        {
            // Reads Parent.ElementType, so it needs a non-null Parent. It is true for a
            // FreeObserver element whatever Behavior holds, and otherwise only when Behavior is
            // Free; for example, an element of another type with Behavior FixedInertial yields
            // false.
            get { return Parent.ElementType == SceneElementType.FreeObserver || Behavior == ObserverBehavior.Free; }
        }

        /// <summary>
        /// Checks if the scene element is a free observer.
        /// </summary>
        [Browsable(false)]
        public bool SystemFreeObserver
        {
            // Depends on element type alone, so changing Behavior never changes this result.
            get { return Parent.ElementType == SceneElementType.FreeObserver; }
        }

        /// <summary>
        /// Checks if the selected Behavior disables the rotational offset.
        /// </summary>
        [Browsable(false)]
        public bool NonFreeRotationDisabled
        {
            // Free and FixedInertial both use other orientation fields, so only the remaining behaviours
            // leave XRotation, YRotation and ZRotation enabled.
            get { return Behavior == ObserverBehavior.Free || Behavior == ObserverBehavior.FixedInertial; }
        }

        /// <summary>
        /// Checks if the attached compatible properties of Behavior are selected.
        /// </summary>
        [Browsable(false)]
        public bool AttachedAllowed
        {
            // Excludes Free and FixedInertial, leaving attachment enabled for every other behaviour,
            // including values added to the enum later.
            get { return Behavior != ObserverBehavior.Free && Behavior != ObserverBehavior.FixedInertial; }
        }

        /// <summary>
        /// Raises PropertyChanged for each property whose value, or whose computed dependency flag,
        /// rests on the attribute named in the event.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // PgAttributeSet's handler has an empty body, so all the work here is done by the
            // switch below.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            // Matching is on the exact, case-sensitive stored attribute names, which differ in
            // spelling from the property names they feed.
            switch (eventArgs.PropertyName)
            {
                // Only Name reads "name".
                case "name":
                    FirePropertyChanged("Name");
                    break;
                // Behavior feeds FreeObserver, NonFreeRotationDisabled and AttachedAllowed, which
                // the other properties are bound to, so every dependent property is reported along
                // with Behavior itself.
                case "behaviour":
                    FirePropertyChanged("Behavior");
                    // Name is bound to SystemFreeObserver, which depends only on element type, but
                    // it is reported here as well.
                    FirePropertyChanged("Name");
                    // AttachedTo is reported because AttachedAllowed depends on Behavior.
                    FirePropertyChanged("AttachedTo");
                    // The rotations are reported because NonFreeRotationDisabled depends on
                    // Behavior.
                    FirePropertyChanged("ZRotation");
                    FirePropertyChanged("XRotation");
                    FirePropertyChanged("YRotation");
                    // Positions, orientations and offsets are bound to FreeObserver, which also
                    // depends on Behavior.
                    FirePropertyChanged("XPosition");
                    FirePropertyChanged("YPosition");
                    FirePropertyChanged("ZPosition");
                    FirePropertyChanged("XOrientation");
                    FirePropertyChanged("YOrientation");
                    FirePropertyChanged("ZOrientation");
                    FirePropertyChanged("XOffset");
                    FirePropertyChanged("YOffset");
                    FirePropertyChanged("ZOffset");
                    break;
                // Only AttachedTo reads "attached_to".
                case "attached_to":
                    FirePropertyChanged("AttachedTo");
                    break;
                // One array attribute covers three properties, so all three are reported even if
                // only one element changed.
                case "translation":
                    FirePropertyChanged("XOffset");
                    FirePropertyChanged("YOffset");
                    FirePropertyChanged("ZOffset");
                    break;
                // XRotation, YRotation and ZRotation all read this array.
                case "roll_pitch_yaw_non_free":
                    FirePropertyChanged("XRotation");
                    FirePropertyChanged("YRotation");
                    FirePropertyChanged("ZRotation");
                    break;
                // XPosition, YPosition and ZPosition all read "position".
                case "position":
                    FirePropertyChanged("XPosition");
                    FirePropertyChanged("YPosition");
                    FirePropertyChanged("ZPosition");
                    break;
                // XOrientation, YOrientation and ZOrientation all read "roll_pitch_yaw_free".
                case "roll_pitch_yaw_free":
                    FirePropertyChanged("XOrientation");
                    FirePropertyChanged("YOrientation");
                    FirePropertyChanged("ZOrientation");
                    break;
                // Any other attribute name, "isLocked" included, produces no notification.
                default:
                    break;
            }
        }
    }
}
