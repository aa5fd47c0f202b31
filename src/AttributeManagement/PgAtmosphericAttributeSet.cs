/*
 * Wraps an atmospherics attribute set for display in a property grid. A top-level object exposes
 * name, mode and a preset trigger, and child objects cover sunlight, fog, rain, snow and shadow,
 * all reading and writing attributes of one shared parent set. Building the top-level object first
 * upgrades old attributes in that parent and then creates the children. Scene change notifications
 * arrive as attribute names and are translated into grid property names on the matching child. The
 * advanced variant swaps in a sunlight child whose elevation angle lives in the first element of
 * the sunlight_direction array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Sunlight child used by the advanced atmospherics set. In this code it differs from its base
    /// only in how ElevationAngle is read and written.
    /// </summary>
    public class PgAdvSunlightAttributeSet : PgSunlightAttributeSet
    {
        public PgAdvSunlightAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
            : base(parent, parentAttributeSet)
		{
		}


        /// <summary>
        /// The grid limits input to -90..90 and shows the value without decimals.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ELEVATION_ANGLE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ELEVATION_ANGLE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(7),
        torneTec.Visualization.PropertyGrid.DependencyBinding("B6C63226-6A14-4450-B36A-59C4A2AD0ACA", true),
        torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0d, 100, -90, 90),
        torneTec.Visualization.PropertyGrid.RangeCheck(-90d, 90d, true, true),
        torneTec.Visualization.PropertyGrid.StringFormat("{0:0}"),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgSunLightElevation)]
        public override float ElevationAngle
        {
            get
            {
                // Reads and writes element 0 of the parent's sunlight_direction array. A
                // sunlight_direction change is handled in the atmospherics set by refreshing both
                // ElevationAngle and AzimuthAngle.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 0);
            }

            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(this.Parent, "sunlight_direction", 0, value);
            }
        }
    }

    /// <summary>
    /// Atmospherics set whose Sunlight property returns the advanced sunlight child instead of the
    /// plain one.
    /// </summary>
    public class PGAdvAtmosphericAttributeSet : PGAtmosphericAttributeSet
    {
        private PgAdvSunlightAttributeSet sunLight;

        public PGAdvAtmosphericAttributeSet(AttributeSet parent)
            : base(parent)
		{
            // The base constructor has already migrated the parent and built a plain sunlight
            // child. This second child is the one the overridden Sunlight returns. Because the
            // change handler goes through the virtual Sunlight property, its notifications reach
            // this child as well.
            sunLight = new PgAdvSunlightAttributeSet(parent, this);
        }


        #region Properties
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_SUNLIGHT", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_SUNLIGHT", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(598),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsSunLight)]
        public override PgSunlightAttributeSet Sunlight
        {
            get
            {
                return sunLight;
            }
        }
        #endregion
    }

    /// <summary>
    /// Top-level atmospherics object. Every child set gets the same parent attribute set plus this
    /// object, so all of them work on one shared set of attributes.
    /// </summary>
    public class PGAtmosphericAttributeSet : PgAttributeSet
	{
        private PgSunlightAttributeSet sunLight;
		private PgFogAttributeSet fog;
        private PgSnowAttributeSet snow;
        private PgRainAttributeSet rain;
        private PgShadowAttributeSet shadow;
        private PgToneMappingAttributeSet tonemapping;

        public PGAtmosphericAttributeSet(AttributeSet parent)
            : base(parent)
        {
            // migration support
            MigrateAttributeSet(parent);

            // Each child receives the parent attribute set and this object as its owning grid set.
            sunLight = new PgSunlightAttributeSet(parent, this);
            fog = new PgFogAttributeSet(parent, this);
            snow = new PgSnowAttributeSet(parent, this);
			rain = new PgRainAttributeSet(parent, this);
            shadow = new PgShadowAttributeSet(parent, this);
        }

        /// <summary>
        /// The presence of sunlight_enabled marks an old set. Because it is removed here, the
        /// sunlight and shadow steps run at most once per set. headlight_intensity is dropped
        /// whenever it is present.
        /// </summary>
        private void MigrateAttributeSet(AttributeSet parent)
        {
            if (parent.GetAttribute("sunlight_enabled") != null)
            {
                if (!AttributeAssignmentHelper.GetBooleanValue(parent, "sunlight_enabled"))
                {
                    // A disabled sun becomes a dim one: intensity 0.1 replaces the off switch. An
                    // enabled sun keeps its stored intensity.
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(parent, "sunlight_intensity", 0.1f);
                }
                parent.RemoveAttribute("sunlight_enabled");

                if (parent.GetAttribute("shadow_transparency") != null)
                {
                    double shadowTransp = AttributeAssignmentHelper.GetElementAttributeValue<float>(this.Parent, "shadow_transparency");
                    // Squares the transparency on a 0..1 scale and stores it back as a percentage.
                    // For example, 50 becomes 0.5² = 0.25 and is stored as 25, while 0 and 100
                    // stay unchanged.
                    double transparency = Math.Pow(shadowTransp / 100, 2);
                    AttributeAssignmentHelper.SetElementAttributeValue<float>(this.Parent, "shadow_transparency", (float)transparency * 100);
                }
            }

            // remove headlight intensity
            if (parent.GetAttribute("headlight_intensity") != null)
            {
                parent.RemoveAttribute("headlight_intensity");
            }            
        }

        #region Properties
        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATTRIBUTESET_NAME", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(1000),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsAttribSetName)]
		public virtual string Name
		{
			get
			{
				// Returns an empty string when there is no name attribute or it is not a string
				// attribute. With no setter, the grid shows the property read-only.
				string sVal = "";
				var attrib = this.Parent.GetAttribute("name") as ElementAttribute<string>;
				if (attrib != null)
				{
					sVal = attrib.GetValueAsString();
				}
				return sVal;
			}
		}

        /// <summary>
        /// Mode is the dependency master for the key that ApplyPreset, Sunlight, Fog, Rain, Snow
        /// and Shadow all bind to with AtmosphericMode.Custom.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_MODE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_MODE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(700),
        torneTec.Visualization.PropertyGrid.DependencyMaster("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA"),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsMode)]
		public AtmosphericMode Mode
		{
			get
			{
				// A set without an int mode attribute is treated as Custom. Setting a value in
				// that case is ignored because nothing is stored.
				int nVal = (int)AtmosphericMode.Custom;
				var attrib = this.Parent.GetAttribute("mode") as ElementAttribute<int>;
				if (attrib != null)
				{
					nVal = attrib.GetValue();
				}
				return (AtmosphericMode)nVal;
			}
			set
			{
				var attrib = this.Parent.GetAttribute("mode") as ElementAttribute<int>;
				if (attrib != null)
				{
					attrib.SetValue((int)value);
				}
			}
		}

        /// <summary>
        /// Works as a trigger, not a stored value. The getter always returns the same resource
        /// text, and a chosen preset is only passed on as a change notification.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_PRESET", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_PRESET", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(600),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        TypeConverter(typeof(torneTec.AttributeManagement.PgPresetModeListConverter)),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsApplyPreset)]
        public string ApplyPreset
        {
            get { return Properties.Resources.PROPERTY_VALUE_APPLY_PRESET; }
            set
            {
                try
                {
                    // Enum.Parse accepts a member name, case-sensitive, or a numeric string. A
                    // null or unknown value throws, the catch below swallows it, and nothing is
                    // sent.
                    AtmosphericMode aMode = (AtmosphericMode)Enum.Parse(typeof(AtmosphericMode), value);
                    // The parsed mode goes out through the parent's OnPropertyChanged under the
                    // name ApplyPreset, and this object writes no attribute itself. Any exception
                    // raised during that call also ends in the catch.
                    Parent.OnPropertyChanged("ApplyPreset", aMode);
                }
                catch (Exception)
                {
                    // wrong param
                }
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_SUNLIGHT", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_SUNLIGHT", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(598),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsSunLight)]
		public virtual PgSunlightAttributeSet Sunlight
		{
			get
			{
                return sunLight;
			}
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_FOG", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_FOG", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(597),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsFog)]
		public PgFogAttributeSet Fog
        {
			get
			{
				return fog;
			}
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_RAIN", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_RAIN", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(596),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsRain)]        
        public PgRainAttributeSet Rain
		{
			get
			{
                return rain;
			}
		}

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_SNOW", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_SNOW", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(595),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsSnow)] 
		public PgSnowAttributeSet Snow
		{
			get
			{
                return snow;
			}
		}

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_ATMOSPHERICS_SHADOW", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_ATMOSPHERICS_SHADOW", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(594),
        torneTec.Visualization.PropertyGrid.LocalizableCategory("CATEGORY_ATMOSPHERICS", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.DependencyBinding("37FE9F1C-5AAD-424F-B34C-B46DA8F491EA", AtmosphericMode.Custom),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsShadow)]
		public PgShadowAttributeSet Shadow
		{
			get
			{
				return shadow;
			}
		}
        #endregion

        #region Overrides
        /// <summary>
        /// Runs the base handling first, then maps the changed attribute name to the grid property
        /// names that depend on it. Names not listed here get no extra refresh from this method.
        /// </summary>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            switch (eventArgs.PropertyName)
            {
                // General
                case "name":
                    FirePropertyChanged("Name");
                    break;
                // A mode change also refreshes ApplyPreset, which is bound to the mode key.
                case "mode":
                    FirePropertyChanged("Mode");
                    FirePropertyChanged("ApplyPreset");
                    break;
                // Sunlight
                case "sunlight_enabled":
                    Sunlight.FirePropertyChanged("Enabled");
                    Sunlight.FirePropertyChanged("Intensity");
                    Sunlight.FirePropertyChanged("Color");
                    Sunlight.FirePropertyChanged("ElevationAngle");
                    Sunlight.FirePropertyChanged("AzimuthAngle");
                    break;
                case "sunlight_intensity":
                    Sunlight.FirePropertyChanged("Intensity");
                    break;
                case "sunlight_color":
                    Sunlight.FirePropertyChanged("Color");
                    break;
                // One direction array backs two grid properties, so both are refreshed together.
                // rain_direction and snow_direction below work the same way.
                case "sunlight_direction":
                    Sunlight.FirePropertyChanged("ElevationAngle");
                    Sunlight.FirePropertyChanged("AzimuthAngle");
                    break;
                // Fog
                case "fog_enabled":
                    Fog.FirePropertyChanged("Enabled");
                    Fog.FirePropertyChanged("Color");
                    Fog.FirePropertyChanged("Range");
                    Fog.FirePropertyChanged("Density");
                    break;
                case "fog_range":
                    Fog.FirePropertyChanged("Range");
                    break;
                case "fog_color":
                    Fog.FirePropertyChanged("Color");
                    break;
                case "fog_density":
                    Fog.FirePropertyChanged("Density");
                    break;

                // Rain
                case "rain_enabled":
                    Rain.FirePropertyChanged("Enabled");
                    Rain.FirePropertyChanged("Color");
                    Rain.FirePropertyChanged("Speed");
                    Rain.FirePropertyChanged("Intensity");
                    Rain.FirePropertyChanged("ParticleSize");
                    Rain.FirePropertyChanged("FallingAngle");
                    Rain.FirePropertyChanged("HeadingAngle");
                    break;
                case "rain_speed":
                    Rain.FirePropertyChanged("Speed");
                    break;
                case "rain_color":
                    Rain.FirePropertyChanged("Color");
                    break;
                case "rain_intensity":
                    Rain.FirePropertyChanged("Intensity");
                    break;
                // Attribute and grid names differ here: rain_size maps to ParticleSize, and
                // snow_size does the same below.
                case "rain_size":
                    Rain.FirePropertyChanged("ParticleSize");
                    break;
                case "rain_direction":
                    Rain.FirePropertyChanged("FallingAngle");
                    Rain.FirePropertyChanged("HeadingAngle");
                    break;

                // Snow
                case "snow_enabled":
                    Snow.FirePropertyChanged("Enabled");
                    Snow.FirePropertyChanged("Color");
                    Snow.FirePropertyChanged("Speed");
                    Snow.FirePropertyChanged("Intensity");
                    Snow.FirePropertyChanged("ParticleSize");
                    Snow.FirePropertyChanged("FallingAngle");
                    Snow.FirePropertyChanged("HeadingAngle");
                    break;
                case "snow_speed":
                    Snow.FirePropertyChanged("Speed");
                    break;
                case "snow_color":
                    Snow.FirePropertyChanged("Color");
                    break;
                case "snow_intensity":
                    Snow.FirePropertyChanged("Intensity");
                    break;
                case "snow_size":
                    Snow.FirePropertyChanged("ParticleSize");
                    break;
                case "snow_direction":
                    Snow.FirePropertyChanged("FallingAngle");
                    Snow.FirePropertyChanged("HeadingAngle");
                    break;

                // Shadow
                case "shadow_enabled":
                    Shadow.FirePropertyChanged("Enabled");
                    Shadow.FirePropertyChanged("Color");
                    Shadow.FirePropertyChanged("Transparency");
                    break;
                case "shadow_transparency":
                    Shadow.FirePropertyChanged("Transparency");
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// ExpandableObjectConverter lets the grid show the fog child as an expandable node under the
    /// Fog property.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgFogAttributeSet : PgSubAttributeSet
    {
        /// <summary>
        /// Stores nothing of its own: each property reads and writes a fog_* attribute of the
        /// shared parent set.
        /// </summary>
        public PgFogAttributeSet(AttributeSet parent, PgAttributeSet parentAttributeSet)
            : base(parent, parentAttributeSet)
        {
        }

        #region Properties
        /// <summary>
        /// Dependency master for the fog key. Color, Range and Density bind to it with true.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_FOG_ENABLED", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_FOG_ENABLED", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(10),
        torneTec.Visualization.PropertyGrid.DependencyMaster("4EBC7DCB-773C-475A-942D-53DD3703CF06"),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsFogEnabled)]
        public bool Enabled
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "fog_enabled");
            }

            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, "fog_enabled", value);
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_FOG_COLOR", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_FOG_COLOR", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(9),
        torneTec.Visualization.PropertyGrid.DependencyBinding("4EBC7DCB-773C-475A-942D-53DD3703CF06", true),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsFogColor)]
        public Color Color
        {
            get
            {
                return AttributeAssignmentHelper.GetColor(Parent, "fog_color");
            }

            set
            {
                AttributeAssignmentHelper.SetColor(Parent, "fog_color", value);
            }
        }

        /// <summary>
        /// The grid limits Range to 3..80000 and shows it without decimals. The setter itself
        /// passes any float through unchanged.
        /// </summary>
        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_FOG_RANGE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_FOG_RANGE", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(8),
        torneTec.Visualization.PropertyGrid.DependencyBinding("4EBC7DCB-773C-475A-942D-53DD3703CF06", true),
        torneTec.Visualization.PropertyGrid.SpinButtonIncrement(0, 100, 3, 80000),
        torneTec.Visualization.PropertyGrid.RangeCheck(3d, 80000d, true, true),
        torneTec.Visualization.PropertyGrid.StringFormat("{0:0}"),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsFogRange)]
        public float Range
        {
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "fog_range");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "fog_range", value);
            }
        }

        [torneTec.Visualization.PropertyGrid.LocalizableDisplayName("NAME_FOG_DENSITY", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.LocalizableDescription("DESC_FOG_DENSITY", typeof(torneTec.AttributeManagement.Properties.Resources), "AttributeManager"),
        torneTec.Visualization.PropertyGrid.SortOrder(7),
        torneTec.Visualization.PropertyGrid.DependencyBinding("4EBC7DCB-773C-475A-942D-53DD3703CF06", true),
        torneTec.Visualization.HelpID((int)eCsmHelpTopic.htPgAtmosphericsFogDensity)]
        public DensityMode Density
        {
            get
            {
                // fog_density is stored as an int and cast to DensityMode. An int with no matching
                // member comes back as that number, with no error.
                return (DensityMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "fog_density");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "fog_density", (int)value);
            }
        }
        #endregion
    }
}
