/*
 * Tracks five on/off sensor filters for an object, persisted in the parent's "sensor_filter"
 * attribute as enum names joined by '|'. The constructor parses the stored string once into
 * FilterMap. After that, each getter reads only the map, and each setter updates the map and then
 * rewrites the whole attribute string from it. Changes made to "sensor_filter" elsewhere after
 * construction are therefore not reflected by the getters. Flags can only be changed through these
 * properties, since the map and the parser are private.
 */
using System;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Collections.Generic;
using System.ComponentModel;

namespace torneTec.AttributeManagement
{
    /// \brief Class representing a visibility filter for an object
    public class PgVisibilityFilter : PgSubAttributeSet
    {
        /// <summary>
        /// Enum representing specific visibility filter
        /// </summary>
        public enum VisibilityFilter
        {
            /// Observer visibility filter
            OBSERVER,
            /// Camera sensor visibility filter
            CAMERA,
            /// Laser sensor visibility filter
            LASER,
            /// Radar sensor visibility filter
            RADAR,
            /// Lidar sensor visibility filter
            LIDAR
        }

        /// Hash map indicating the status of filters
        Dictionary<VisibilityFilter, bool> FilterMap;

        /// Instantiates an instance of the class with given parent and attribute set
        public PgVisibilityFilter(AttributeSet parent, PgAttributeSet attributeSet) : base(parent, attributeSet)
        {
            // The stored string is read first but parsed only after the map holds its defaults, so
            // parsing can only switch entries on.
            string mapString = AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "sensor_filter");
            // Every filter starts false. This guarantees that the getters' indexer lookups always
            // find their key, and that only names present in the stored string end up true.
            this.FilterMap = new Dictionary<VisibilityFilter, bool>() {
                { VisibilityFilter.OBSERVER, false },
                { VisibilityFilter.CAMERA, false },
                { VisibilityFilter.LASER, false },
                { VisibilityFilter.RADAR, false },
                { VisibilityFilter.LIDAR, false },
            };
            this.GetMapFromString(mapString);
        }

        /// Observer visibility filter
        [DisplayName("Observer")]
        [LocalizableDescription("DESC_SENSOR_FILTER_VALUE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(10)]
        [HelpID(260047326)]
        public bool ObserverFilter
        {
            get 
            {
                return FilterMap[VisibilityFilter.OBSERVER];
            }
            set
            {
                FilterMap[VisibilityFilter.OBSERVER] = value;
                // Each setter serializes the full map, not just its own flag, so the stored string
                // always lists every filter that is currently on.
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "sensor_filter", this.GetStringFromMap());
            }
        }

        /// Camera visibility filter
        [DisplayName("Camera")]
        [LocalizableDescription("DESC_SENSOR_FILTER_VALUE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [HelpID(260047327)]
        public bool CameraSensorFilter
        {
            get
            {
                return FilterMap[VisibilityFilter.CAMERA];
            }
            set
            {
                FilterMap[VisibilityFilter.CAMERA] = value;
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "sensor_filter", this.GetStringFromMap());
            }
        }

        /// Laser sensor visibility filter
        [DisplayName("Laser")]
        [LocalizableDescription("DESC_SENSOR_FILTER_VALUE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [HelpID(260047328)]
        public bool LaserSensorFilter
        {
            get
            {
                return FilterMap[VisibilityFilter.LASER];
            }
            set
            {
                FilterMap[VisibilityFilter.LASER] = value;
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "sensor_filter", this.GetStringFromMap());
            }
        }

        /// Radar sensor visibility filter
        [DisplayName("Radar")]
        [LocalizableDescription("DESC_SENSOR_FILTER_VALUE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [HelpID(260047329)]
        public bool RadarSensorFilter
        {
            get
            {
                return FilterMap[VisibilityFilter.RADAR];
            }
            set
            {
                FilterMap[VisibilityFilter.RADAR] = value;
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "sensor_filter", this.GetStringFromMap());
            }
        }

        /// Lidar sensor visibility filter
        [DisplayName("Lidar")]
        [LocalizableDescription("DESC_SENSOR_FILTER_VALUE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [HelpID(260047330)]
        public bool LidarSensorFilter
        {
            get
            {
                return FilterMap[VisibilityFilter.LIDAR];
            }
            set
            {
                FilterMap[VisibilityFilter.LIDAR] = value;
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "sensor_filter", this.GetStringFromMap());
            }
        }

        /// <summary>
        /// Initiazes the hash map form given string
        /// </summary>
        /// <param name="mapString">string represeting map of filters</param>
        private void GetMapFromString(string mapString)
        {
           // Splitting an empty string yields one empty element that matches no filter name, which
           // leaves all five filters off.
           string[] filterNames = mapString.Split('|');

            foreach(string filterName in filterNames)
            {
                // Matching is exact and case-sensitive against the enum member names. Unknown
                // names are ignored, and a repeated name simply sets the same entry to true again.
                if(filterName.Equals(VisibilityFilter.CAMERA.ToString()))
                {
                    FilterMap[VisibilityFilter.CAMERA] = true;
                }
                else if(filterName.Equals(VisibilityFilter.OBSERVER.ToString()))
                {
                    FilterMap[VisibilityFilter.OBSERVER] = true;

                }
                else if (filterName.Equals(VisibilityFilter.RADAR.ToString()))
                {
                    FilterMap[VisibilityFilter.RADAR] = true;
                }
                else if (filterName.Equals(VisibilityFilter.LIDAR.ToString()))
                {
                    FilterMap[VisibilityFilter.LIDAR] = true;
                }
                else if (filterName.Equals(VisibilityFilter.LASER.ToString()))
                {
                    FilterMap[VisibilityFilter.LASER] = true;
                }
            }
        }

        /// <summary>
        /// Gets the combined string represeting the visibility filters status
        /// </summary>
        /// <returns>combined string filters</returns>
        public string GetStringFromMap()
        {
            string retString = string.Empty;
            foreach (KeyValuePair<VisibilityFilter, bool> kvp in FilterMap)
            {
                if(FilterMap[kvp.Key])
                {
                    // Each enabled filter is appended with a trailing separator in the map's
                    // enumeration order. For example, OBSERVER and RADAR on builds
                    // "OBSERVER|RADAR|".
                    retString += kvp.Key.ToString() + "|";
                }
            }
            // The final separator is removed, turning "OBSERVER|RADAR|" into "OBSERVER|RADAR".
            // With no filter enabled, the result stays an empty string.
            if ((!retString.Equals(string.Empty)) && retString.EndsWith("|"))
            {
                retString = retString.Remove(retString.Length - 1, 1);
            }

            return retString;
        }
     } //Class : PgVisibilityFilter
}
