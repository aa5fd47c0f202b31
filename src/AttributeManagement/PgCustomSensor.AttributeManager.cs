using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using torneTec.AttributeManagement.Messages;
using torneTec.Messages;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using System.Reflection;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// PropertyGrid support class for <b>custom sensor attributes</b> in <b>AttributeManager</b>.
    /// </summary>
    public class PgCustomSensor : PgBaseSensor, INotifyPropertyValueChanged, INotifyPropertyValueChangedContext
    {
        #region Properties controlling the grouping of items.

        /// <summary>
        /// Constant value for category sort order of PropertyGrid items.
        /// </summary>
        protected const int CATEGORY_CUSTOM_SENSOR = 60;
        protected const int CATEGORY_RESOLUTION = 58;

        /// <summary>
        /// The object type of the Custom Sensor GUI
        /// </summary>
        private Type CustomSensorGUIType { get; set; }

        /// <summary>
        /// The instance of the Custom Sensor GUI
        /// </summary>
        private object CustomSensorGUIInstance { get; set; }

        #endregion
        #region Constructor und related members.

        /// <summary>
        /// The <b>ctr</b> of the class that sets default values.
        /// </summary>
        /// <param name="parent">The parent attribute set object.</param>
        public PgCustomSensor(AttributeSet parent)
            : base(parent)
        {
            // set some default values for cell appearance
            openConfigUI.ButtonAlignment = ButtonAlignmentConstants.Right;
            // Button appearance is set once per page instance. Subscribing here, rather than on
            // each display, keeps a single handler per button.
            openConfigUI.ButtonText = Properties.Resources.BUTTONTEXT_OPENCONFIGUI;

            // register on the event that is up on pressing the button
            openConfigUI.ButtonPressed += OnOpenConfigUIPressed;
        }

        /// <summary>
        /// This is empty for any sensor_type other than Lidar or Radar.
        /// </summary>
        private string SensorRootFolder
        {
            get
            {
                string sensorRoot = string.Empty;

                // The attribute is stored as an int and cast to the enum. A value with no matching
                // case falls through to the empty default.
                DsECustomSensorType eSensorType = (DsECustomSensorType)AttributeAssignmentHelper.GetElementAttributeValue<int>
                    (this.Parent, "sensor_type");
                switch (eSensorType)
                {
                    case DsECustomSensorType.Lidar:
                        sensorRoot = Utilities.ReplaceMacro("%lidarsensoraddons%", string.Empty);
                        break;
                    case DsECustomSensorType.Radar:
                        sensorRoot = Utilities.ReplaceMacro("%radarsensoraddons%", string.Empty);
                        break;
                }

                return sensorRoot;
            }
        }

        [Browsable(false)]
        public string CustomConfigDll
        {
            get
            {
                // provide a full path to the sensor's configuration library.
                StringBuilder sbCustomConfigDll = new StringBuilder();
                // With an empty root folder the result is just "\SensorConfig.dll".
                sbCustomConfigDll.Append(this.SensorRootFolder);
                sbCustomConfigDll.Append("\\SensorConfig.dll");

                return sbCustomConfigDll.ToString();
            }
        }
        #endregion

        #region Properties for user interaction.

        /// <summary>
        /// button to start the sensor Config
        /// </summary>
        private ButtonCellConfigProvider openConfigUI = new ButtonCellConfigProvider();
        [LocalizableCategory("CATEGORY_CUSTOM_SENSOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager", CATEGORY_CUSTOM_SENSOR)]
        [LocalizableDisplayName("NAME_CUSTOM_SENSOR_OPENCONFIG", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_CUSTOM_SENSOR_OPENCONFIG", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [SortOrder(10)]
        [HelpIDAttribute(260047289)]
        public ButtonCellConfigProvider OpenConfigUI
        {
            get
            {
                return this.openConfigUI;
            }
        }

        #endregion

        #region  Connection to AttributeSet.

        /// <summary>
        /// Calls the internal method.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanged(PropertyValueChangedData data)
        {
            // Explicit interface members forward to the protected overrides, so subclasses hook in
            // by overriding.
            this.OnPropertyValueChanged(data);
        }

        /// <summary>
        /// Used to verify or update PropertyGrid items on value change.
        /// </summary>
        /// <param name="data">The object containing meta data and data of changed item.</param>
        protected override void OnPropertyValueChanged(PropertyValueChangedData data)
        {
                // no special actions needed at the moment
        }

        /// <summary>
        /// Calls the internal method.
        /// </summary>
        void INotifyPropertyValueChangedContext.PropertyValueChanging(PropertyValueChangedData data)
        {
            this.OnPropertyValueChanging(data);
        }

        /// <summary>
        /// Use this to verify or block PropertyGrid item value on change.
        /// </summary>
        /// <param name="data">The object containing meta data and data of changed item.</param>
        protected override void OnPropertyValueChanging(PropertyValueChangedData data)
        {
            // Not needed at the moment.
        }

        #endregion

        #region Update slave dialog
        /// <summary>
        /// Marks the custom configuration as changed.
        /// </summary>
        /// <param name="path">The full path to the config file if it exists, otherwise empty.</param>
        private void UpdateCustomConfigurationPath(string path)
        {
            // A failure to write the flag is swallowed, so a plug-in raising its event never sees
            // an exception from here.
            try
            {
                // marks the configuration as changed
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "config_changed", 1);
            }
            catch
            {
                // Thats fine, ignore it.
            }
        }

        #endregion

        #region  UI Event-Handling

        /// <summary>
        /// Custom event handler raised when a user clicks on the open configuration 
        /// user interface button in the PropertyGrid.
        /// </summary>
        /// <param name="triStateSwitched"></param>
        private void OnOpenConfigUIPressed(bool triStateSwitched)
        {
            // Any exception thrown here is reported as an invalid-format message for the library.
            // That includes a second type named CustomSensorGUI, an unloadable type, a missing
            // sensor root, or an exception from the plug-in itself.
            try
            {
                // All required members are checked before any instance is created, so the
                // reflection lookups below can assume the event exists.
                if (LoadAndValidateConfigurationDll())
                {
                    // Create instance of CustomSensorGUI within the config library
                    this.CustomSensorGUIInstance = Activator.CreateInstance(this.CustomSensorGUIType);
                    
                    // Assign event handler ConfigurationPathChangedHandler to CustomSensorGUI.ConfigurationPathChangedEvent
                    EventInfo configurationPathChangedEventInfo = this.CustomSensorGUIType.GetEvent("ConfigurationPathChangedEvent");
                    // A new handler is added to each window instance created by a button press.
                    // Earlier instances keep their own handlers.
                    configurationPathChangedEventInfo.AddEventHandler(this.CustomSensorGUIInstance
                        , new EventHandler(this.ConfigurationPathChangedHandler));

                    //Calls CustomSensorGUI.LoadConfiguration(modelName, rootPath)
                    object result = null;
                    // This lookup repeats the check done during validation because it needs the
                    // MethodInfo for invoking.
                    MethodInfo loadConfigurationMethodInfo = this.CustomSensorGUIType.GetMethod("LoadConfiguration");
                    if (loadConfigurationMethodInfo != null)
                    {
                        ParameterInfo[] parameths = loadConfigurationMethodInfo.GetParameters();

                        // LoadConfiguration is invoked only when it takes exactly two parameters.
                        // With any other signature the window instance still exists and still has
                        // its handler attached, but no configuration is loaded.
                        if (parameths.Length == 2)
                        {
                            string modelName = AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent
                                , "internal_id");
                            // This uses the parent of the sensor add-on folder. An empty root
                            // folder makes this throw, which ends up in the catch below.
                            string rootPath = Directory.GetParent(this.SensorRootFolder).FullName;
                            result = loadConfigurationMethodInfo.Invoke(this.CustomSensorGUIInstance
                                , new object[] { Utilities.ReplaceMacro("%sensorinstanceres%", modelName), rootPath });
                        }
                    }
                }
            }
            catch
            {
                // This path has its macros replaced with an empty value, not with the sensor's
                // internal_id as when loading. The reported path can therefore differ from the one
                // that was tried.
                MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(
                    Utilities.ReplaceMacro(CustomConfigDll, string.Empty)));
            }
        }

        /// <summary>
        /// Event handler assigned to CustomSensorGUI.ConfigurationPathChangedEvent within this.OnOpenConfigUIPressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigurationPathChangedHandler(object sender, EventArgs e)
        {

            // Events that arrive before a window instance has been created are ignored.
            if (this.CustomSensorGUIInstance == null)
            {
                return;
            }

            //Get new path via CustomSensorGUI.ConfigurationPath
            object result = null;
            // The GUI type is the one from the most recent successful validation. Validation also
            // replaces it on each button press.
            PropertyInfo configurationPathProp = this.CustomSensorGUIType.GetProperty("ConfigurationPath");
            if (configurationPathProp != null)
            {
                result = configurationPathProp.GetValue(this.CustomSensorGUIInstance);
                // The path itself is not stored. Only the config_changed attribute is written.
                this.UpdateCustomConfigurationPath(result.ToString());
            }
        }

        private bool LoadAndValidateConfigurationDll()
        {
            // The sensor's internal_id is the replacement value for macros in the library path.
            string customConfigDll = Utilities.ReplaceMacro(this.CustomConfigDll, AttributeAssignmentHelper.GetElementAttributeValue<string>(this.Parent, "internal_id"));

            // Each failed check submits one specific message and returns false, so the caller
            // never creates an instance from an incomplete library.
            if (File.Exists(customConfigDll))
            {
                //Load assembly 
                Assembly configDllAssembly = null;
                try
                {
                    // Only a bad image is handled here. Other load failures propagate to
                    // OnOpenConfigUIPressed.
                    configDllAssembly = Assembly.LoadFrom(customConfigDll);
                }
                catch (BadImageFormatException)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(customConfigDll));
                    return false;
                }

                //Find type CustomSensorGUI
                this.CustomSensorGUIType = configDllAssembly.GetTypes().SingleOrDefault(t => t.Name == "CustomSensorGUI");
                if (this.CustomSensorGUIType == null)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(customConfigDll));
                    return false;
                }

                //Check CustomSensorGUI.LoadConfiguration interface
                MethodInfo loadConfigurationMethodInfo = this.CustomSensorGUIType.GetMethod("LoadConfiguration");
                if (loadConfigurationMethodInfo == null)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(customConfigDll));
                    return false;
                }

                //Check CustomSensorGUI.ConfigurationPath interface
                PropertyInfo configurationPathPropInfo = this.CustomSensorGUIType.GetProperty("ConfigurationPath");
                if (configurationPathPropInfo == null)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(customConfigDll));
                    return false;
                }

                //Check CustomSensorGUI.ConfigurationPathChangedEvent interface
                EventInfo configurationPathChangedEventInfo = this.CustomSensorGUIType.GetEvent("ConfigurationPathChangedEvent");
                if (configurationPathChangedEventInfo == null)
                {
                    MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIGDLL_INVALID_FORMAT(customConfigDll));
                    return false;
                }

                return true;
            }

            MessageManagerAdapter.Instance.Submit(new IDS_ERR_CONFIG_DLL_DOESNOT_EXIST(customConfigDll));
            return false;
        }
        #endregion
    }
}
