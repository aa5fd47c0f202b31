/*
 * Upgrades an element's attribute set in place to a newer layout. Migrate is the entry point: it
 * first turns LED instruments into multi-state LEDs with three range states, then renames the old
 * background attributes and adds pixel_mode where it is missing, and it does nothing at all while
 * DoMigrate is false.
 */
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    internal class AttributeSetMigrator
    {
        /// <summary>
        /// Starts true, and Migrate checks it once on entry.
        /// </summary>
        private bool bDoMigrate = true;

        public bool DoMigrate
        {
            get
            {
                return bDoMigrate;
            }
            set
            {
                bDoMigrate = value;
            }
        }

#region Methods
        public void Migrate(ref AttributeSet attribSet)
        {
            if (!bDoMigrate)
            {
                return;
            }

            switch (attribSet.ElementType)
            {
            case SceneElementType.Instrument:
                MigrateLedInstrument(ref attribSet);
                break;
            }

            // ElementType is read again here, so an instrument converted by the first switch is
            // now MultiStateLed and still gets the background rename and pixel_mode default.
            switch (attribSet.ElementType)
            {
            case SceneElementType.Instrument:
            case SceneElementType.MultiStateLed:
            case SceneElementType.MultiStatePicture:
            case SceneElementType.MultiStateText:
                MigrateBackground(ref attribSet);
                MigratePositionMode(ref attribSet);
                break;
            }
        }

        /// <summary>
        /// Matches only an instrument_type of Led. After conversion the value is LedMultiState and
        /// the element type is MultiStateLed, so running Migrate again skips the set.
        /// </summary>
        private void MigrateLedInstrument(ref AttributeSet attribSet)
        {
            if (attribSet == null || (attribSet.GetAttribute("instrument_type") == null))
            {
                return;
            }

            if ((InstrumentType)attribSet.GetAttribute("instrument_type").Value != InstrumentType.Led)
            {
                return;
            }

            // The element type is the set's own, written as object_type of DsObject. An object_type
            // attribute that a set may also hold is updated so that both agree.
            attribSet.ElementType = SceneElementType.MultiStateLed;
            attribSet.GetAttribute("object_type")?.SetValueAsString(((int)SceneElementType.MultiStateLed).ToString());
            CollectionElementAttribute attrib = new CollectionElementAttribute();
            // Elements 0 and 1 of the range array become the boundaries between the three states.
            float minValue = AttributeAssignmentHelper.GetArrayAttributeElement<float>(attribSet, "range", 0);
            float maxValue = AttributeAssignmentHelper.GetArrayAttributeElement<float>(attribSet, "range", 1);

            CollectionItem defItem = attrib.AddDefaultItem();
            if ((defItem != null) && (defItem.Attributes != null))
            {
                defItem.Attributes.AddAttribute("led_color", "255 0 0 0", "intTupel4");
            }

            // Each colour is the old range colour string with "255 " put in front, matching the
            // leading 255 of the default item's colour. The states span -10000000 to min, min to
            // max, and max to 10000000, so a range of 0 and 100 gives under range, 0..100 and over
            // range.
            attrib.AddItem(LedStateCollectionElementAttribute.CreateCollectionItem(Properties.Resources.UNDER_RANGE_STATE, -10000000F, minValue, "255 " + attribSet.GetAttribute("color_range_under").GetValueAsString(), true, false));
            attrib.AddItem(LedStateCollectionElementAttribute.CreateCollectionItem(Properties.Resources.WITHIN_RANGE_STATE, minValue, maxValue, "255 " + attribSet.GetAttribute("color_range_inside").GetValueAsString(), true, true));
            attrib.AddItem(LedStateCollectionElementAttribute.CreateCollectionItem(Properties.Resources.OVER_RANGE_STATE, maxValue, 10000000F, "255 " + attribSet.GetAttribute("color_range_over").GetValueAsString(), false, true));
            attrib.Name = "led_states";

            attribSet.GetAttribute("instrument_type").Value = (int)InstrumentType.LedMultiState;
            attribSet.AddAttribute(attrib);
        }

        private void MigratePositionMode(ref AttributeSet attribSet)
        {
            // An existing pixel_mode keeps its value, and a missing one is added as 0.
            if(attribSet.GetAttribute("pixel_mode") == null)
            {
                attribSet.AddAttribute("pixel_mode", "0", "int");
            }
        }

        private void MigrateBackground(ref AttributeSet attribSet)
        {
            if (attribSet.GetAttribute("background_enabled") != null)
            {
                IElementAttribute bgEnabledAttrib = attribSet.GetAttribute("background_enabled");
                // Copies the value string and type name under the new name before removing the old
                // attribute. background_color below becomes bk_color the same way.
                attribSet.AddAttribute("bk_enabled", bgEnabledAttrib.GetValueAsString(), bgEnabledAttrib.TypeAsString);
                attribSet.RemoveAttribute("background_enabled");
            }

            if (attribSet.GetAttribute("background_color") != null)
            {
                IElementAttribute bgColorAttrib = attribSet.GetAttribute("background_color");
                attribSet.AddAttribute("bk_color", bgColorAttrib.GetValueAsString(), bgColorAttrib.TypeAsString);
                attribSet.RemoveAttribute("background_color");
            }
        }
#endregion
    }
}
