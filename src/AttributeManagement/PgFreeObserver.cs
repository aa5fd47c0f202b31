/*
 * Adapts the attribute set of a free observer element to a property grid, showing its name, a
 * three-part position and a three-part orientation as separate editable properties. No values are
 * cached: each getter and setter goes through AttributeAssignmentHelper to the Parent attribute
 * set on every call. Position is stored as one array attribute under "position", and orientation
 * as one under "roll_pitch_yaw_free". Each array is addressed by index 0, 1 or 2. When the scene
 * reports a changed attribute, the overridden handler turns the attribute name into this class's
 * property names and fires property-changed notifications so the grid shows current values.
 */
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Represents a observer element attributes.
    /// In AttributeManager attribute sets are wrapped and adapted to propertygrid.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgFreeObserver : PgAttributeSet, IPGFreeObserver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgFreeObserver"/> class.
        /// </summary>
        /// <param name="parent">The parent attribute sets this attribute set belongs to.</param>
        public PgFreeObserver(AttributeSet parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Gets the name of the observer.
        /// (instance name)
        /// </summary>
        /// <value>The name.</value>
        [LocalizableCategoryAttribute("CATEGORY_FREEOBSERVER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 3)]
        [LocalizableDisplayNameAttribute("NAME_ATTRIBUTESET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_FREEOBSERVER_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_Name)]
        public string Name
        {
            // Name has no setter, so the grid can show it but not edit it. The value is read from
            // the "name" element attribute of Parent on every get.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name"); }
        }

        /// <summary>
        /// Gets or sets the x position of the observer.
        /// </summary>
        /// <value>The x position.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 100, -1e+300, 1e+300)]
        [Visualization.PropertyGrid.StringFormat("{0:0.###}")]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_XPosition)]
        public float XPosition
        {
            // X is element 0 of the "position" array. Y and Z use elements 1 and 2 of the same
            // attribute, so all three position properties share one stored value.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 0); }
            // Only index 0 is named in this call. A change to the array that comes back as a
            // "position" event is handled below by refreshing all three position properties.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "position", 0, value); }
        }

        /// <summary>
        /// Gets or sets the y position of the observer.
        /// </summary>
        /// <value>The y position.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [Visualization.PropertyGrid.StringFormat("{0:0.###}")]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 100, -1e+300, 1e+300)]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_YPosition)]
        public float YPosition
        {
            // Y is element 1 of the shared "position" array. It has the same spin settings and
            // three-decimal display format as X and Z.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 1); }
            // Writes index 1 of "position". Parent must hold an array there for this index to be
            // meaningful.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "position", 1, value); }
        }

        /// <summary>
        /// Gets or sets the z position of the observer.
        /// </summary>
        /// <value>The z position.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 2)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [Visualization.PropertyGrid.StringFormat("{0:0.###}")]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 100, -1e+300, 1e+300)]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_ZPosition)]
        public float ZPosition
        {
            // Z is element 2, the last of the three "position" elements this class reads.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 2); }
            // Writes index 2 of "position". Together with indices 0 and 1, these are the only
            // array positions this class uses.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "position", 2, value); }
        }

        /// <summary>
        /// Gets or sets the x orientation.
        /// </summary>
        /// <value>The x orientation.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_XORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -360, 360)]
        [Visualization.PropertyGrid.RangeCheck(-360d, 360d, true, true)]
        [Visualization.PropertyGrid.StringFormat("{0:0.#}")]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_XOrientation)]
        public float XOrientation
        {
            // X orientation is element 0 of the "roll_pitch_yaw_free" array. Its attributes
            // declare a range of -360 to 360, inclusive at both ends, a spin step of 10, and a
            // one-decimal display.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 0); }
            // Writes index 0 of "roll_pitch_yaw_free". Bounds checking is left to the RangeCheck
            // attribute, since this setter itself has no check.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "roll_pitch_yaw_free", 0, value); }
        }

        /// <summary>
        /// Gets or sets the y orientation of the free observer.
        /// </summary>
        /// <value>The y orientation.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_YORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -90, 90)]
        [Visualization.PropertyGrid.RangeCheck(-90d, 90d, true, true)]
        [Visualization.PropertyGrid.StringFormat("{0:0.#}")]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_YOrientation)]
        public float YOrientation
        {
            // Y orientation is element 1. It declares a narrower range of -90 to 90, with the same
            // inclusive flags, unlike the -360 to 360 range of X and Z.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 1); }
            // Writes index 1 of "roll_pitch_yaw_free". No range check is done here, so the
            // declared limit of -90 to 90 depends on the grid attributes.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "roll_pitch_yaw_free", 1, value); }
        }

        /// <summary>
        /// Gets or sets the z orientation of the free observer.
        /// </summary>
        /// <value>The z orientation.</value>
        [LocalizableCategoryAttribute("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", 1)]
        [LocalizableDisplayNameAttribute("NAME_OBSERVER_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescriptionAttribute("DESC_OBSERVER_ZORIENTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(4)]
        [Visualization.PropertyGrid.SpinButtonIncrement(0, 10, -360, 360)]
        [Visualization.PropertyGrid.RangeCheck(-360d, 360d, true, true)]
        [Visualization.PropertyGrid.StringFormat("{0:0.#}")]
        [HelpIDAttribute((int)PropertyGridHelpID.FreeObserver_ZOrientation)]
        public float ZOrientation
        {
            // Z orientation is element 2 of "roll_pitch_yaw_free". It shares the -360 to 360 range
            // and the step of 10 with X orientation.
            get { return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "roll_pitch_yaw_free", 2); }
            // Writes index 2, the last element of the orientation array used by this class.
            set { AttributeAssignmentHelper.SetArrayAttributeElement(Parent, "roll_pitch_yaw_free", 2, value); }
        }

        /// <summary>
        /// Handles the scene object changed event.
        /// Forwards the changed properties to the observers.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="eventArgs">An object that contains the event data.</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs before the switch, so whatever PgAttributeSet does with the
            // event happens before the notifications fired here.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            // eventArgs.PropertyName carries the attribute name, such as "position", not a grid
            // property name. Any name not listed below gets no extra notification from this class.
            switch (eventArgs.PropertyName)
            {
                // The "name" attribute matches exactly one grid property, so only Name is
                // refreshed.
                case "name":
                    FirePropertyChanged("Name");
                    break;

                case "position":
                    // A single "position" event fires three notifications. Each coordinate
                    // property reads its own element of the same array, and the event does not say
                    // which element changed.
                    FirePropertyChanged("XPosition");
                    FirePropertyChanged("YPosition");
                    FirePropertyChanged("ZPosition");
                    break;

                case "roll_pitch_yaw_free":
                    // As with position, one "roll_pitch_yaw_free" event refreshes all three
                    // orientation properties, because they all read from that single array
                    // attribute.
                    FirePropertyChanged("XOrientation");
                    FirePropertyChanged("YOrientation");
                    FirePropertyChanged("ZOrientation");
                    break;
            }
        }
    }
}
