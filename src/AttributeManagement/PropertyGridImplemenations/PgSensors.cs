/*
 * Presents the sensor settings of a scene element in the property grid, turning each property into
 * a read or write of a keyed attribute on the parent set through AttributeAssignmentHelper. Enable
 * is declared as dependency master, and the remaining sensor settings carry a DependencyBinding
 * with the same identifier, tying them to it. The reverse path runs through the overridden change
 * handler, which turns attribute key changes on the parent into property change notifications so
 * the grid refreshes. OpenCompositionWindow stores nothing and serves as a button whose setter
 * forwards a notification to the parent.
 */
using System.ComponentModel;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;

namespace torneTec.AttributeManagement.PropertyGridImplemenations
{
	internal class PgSensors : PgAttributeSet
	{
		/// <summary>
		/// The order argument of the sensors category.
		/// </summary>
		private const int CATEGORY_SENSORS = 30;

		public PgSensors(AttributeSet parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Only this category attribute passes CATEGORY_SENSORS as its order argument; the other
		/// sensor properties use the form without it. With no setter, the name is shown but can't
		/// be edited from the grid.
		/// </summary>
		[LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_SENSORS)]
		[LocalizableDisplayName("NAME_SENSORS_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(60)]
		[HelpID(260047157)]
		public string Name
		{
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<string>(base.Parent, "name");
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_ENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_ENABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(50)]
		[HelpID(260047158)]
		[DependencyMaster("AC261FAB-6E67-40E2-B3BF-0CE79E317E78")]
		public bool Enable
		{
			get
			{
				return AttributeAssignmentHelper.GetBooleanValue(base.Parent, "enable_sensor_sim");
			}
			set
			{
				AttributeAssignmentHelper.SetBooleanValue(base.Parent, "enable_sensor_sim", value);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_SENSORS_OPENCOMPOSITE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[ActionButton("NAME_SENSORS_OPENCOMPOSITE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(45)]
		[HelpID(260047159)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		[PropertyDisplayNameVisible(false)]
		public bool OpenCompositionWindow
		{
			get
			{
				return true;
			}
			set
			{
				base.Parent.OnPropertyChanged("OpenCompositionWindow", true);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_TIMESTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_TIMESTREAM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(40)]
		[HelpID(260047160)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		[TypeConverter(typeof(SignalDataListConverter))]
		public string TimestampStream
		{
			get
			{
				return AttributeAssignmentHelper.GetElementAttributeValue<string>(base.Parent, "ts_signal_name");
			}
			set
			{
				AttributeAssignmentHelper.SetElementAttributeValue<string>(base.Parent, "ts_signal_name", value);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_KEEPCOMP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_KEEPCOMP", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(30)]
		[HelpID(260047161)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		public bool KeepComposition
		{
			get
			{
				return AttributeAssignmentHelper.GetBooleanValue(base.Parent, "keep_composition");
			}
			set
			{
				AttributeAssignmentHelper.SetBooleanValue(base.Parent, "keep_composition", value);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_HIDEMETADATA", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_HIDEMETADATA", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(29)]
		[HelpID(260047251)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		public bool HideMetadata
		{
			get
			{
				return AttributeAssignmentHelper.GetBooleanValue(base.Parent, "hide_metadata");
			}
			set
			{
				AttributeAssignmentHelper.SetBooleanValue(base.Parent, "hide_metadata", value);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_VISUALIZATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_VISUALIZATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(28)]
		[HelpID(260047252)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		public bool HideVisualization
		{
			get
			{
				return AttributeAssignmentHelper.GetBooleanValue(base.Parent, "hide_visualization");
			}
			set
			{
				AttributeAssignmentHelper.SetBooleanValue(base.Parent, "hide_visualization", value);
			}
		}

        [LocalizableCategory("CATEGORY_SENSORS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDisplayName("NAME_SENSORS_ENABLE_SHARED_MEMORY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[LocalizableDescription("DESC_SENSORS_ENABLE_SHARED_MEMORY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
		[SortOrder(25)]
		[HelpID(260047253)]
		[DependencyBinding("AC261FAB-6E67-40E2-B3BF-0CE79E317E78", true)]
		public bool EnableSharedMemory
		{
			get
			{
				return AttributeAssignmentHelper.GetBooleanValue(base.Parent, "enable_sharedmemory");
			}
			set
			{
				AttributeAssignmentHelper.SetBooleanValue(base.Parent, "enable_sharedmemory", value);
			}
		}

		/// <summary>
		/// Runs the base handling first, then maps the changed attribute key to the grid property
		/// that shows it and fires a change for that property. For example, a change to
		/// "ts_signal_name" fires "TimestampStream" and a change to "name" fires "Name".
		/// </summary>
		protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
		{
			base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
			string propertyName = eventArgs.PropertyName;
			// The negated comparisons form a chain equal to a switch on the key: "name" and
			// "enable_sensor_sim" are tested first, and any key matched by no branch falls through
			// without a notification.
			if (!(propertyName == "name"))
			{
				if (!(propertyName == "enable_sensor_sim"))
				{
					if (propertyName == "keep_composition")
					{
						FirePropertyChanged("KeepComposition");
					}
					else if (propertyName == "hide_visualization")
					{
						FirePropertyChanged("HideVisualization");
					}
					else if (propertyName == "hide_metadata")
					{
						FirePropertyChanged("HideMetadata");
					}
					else if (propertyName == "ts_signal_name")
					{
						FirePropertyChanged("TimestampStream");
					}
				}
				else
				{
					FirePropertyChanged("Enable");
				}
			}
			else
			{
				FirePropertyChanged("Name");
			}
		}
	}
}
