namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Help ids of the static and library object properties.
    /// </summary>
    internal enum HelpContext
    {
        /// <summary>
        /// Members without a value count up by one from the member before, so StaticObjectName is
        /// 260047501 and this enum ends at 260047524. Inserting or reordering a member shifts every
        /// later id, and new members must stay below 260047540, where PropertyGridHelpID starts.
        /// </summary>
        ObjectFilePath = 260047500,
        StaticObjectName,
        StaticObjectVisible,
        StaticObjectIsSelectable,
        StaticObjectIsGrouped,
        StaticObjectInstanced,
        StaticObjectRenderMode,
        StaticObjectTransparency,
        StaticObjectPositionX,
        StaticObjectPositionY,
        StaticObjectPositionZ,
        StaticObjectRotationX,
        StaticObjectRotationY,
        StaticObjectRotationZ,
        StaticObjectScaleX,
        StaticObjectScaleY,
        StaticObjectScaleZ,
        StaticObjectUseCustomColors,
        StaticObjectColor,
        StaticObjectKeywords,
        StaticObjectCreateAs,
        StaticObjectCastsShadows,
        StaticObjectAllowAutoPlacment,
        StaticObjectIgnoreCollision,
        StaticObjectNaturalOrientation
    }

    /// <summary>
    /// Help ids of the free observer properties.
    /// </summary>
    internal enum PropertyGridHelpID
    {
        /// <summary>
        /// Runs from 260047540 to 260047546, which leaves room up to 260047559 before HelpIDSensor
        /// starts.
        /// </summary>
        FreeObserver_Name = 260047540,
        FreeObserver_XPosition,
        FreeObserver_YPosition,
        FreeObserver_ZPosition,
        FreeObserver_XOrientation,
        FreeObserver_YOrientation,
        FreeObserver_ZOrientation
    }

    /// <summary>
    /// Help ids of the sensor properties.
    /// </summary>
    internal enum HelpIDSensor
    {
        /// <summary>
        /// Runs from 260047560 to 260047562; AdobeCamera starts at 260047570.
        /// </summary>
        H_FOV = 260047560,
        V_FOV,
        SHOW_DEBUGOUTPUT
    }

    /// <summary>
    /// Help ids of the sensor model properties.
    /// </summary>
    internal static class HelpIDSensorModel
    {
        internal enum AdobeCamera
        {
            /// <summary>
            /// Runs from 260047570 to 260047577, so only two more members fit before
            /// HelpKeyFromManual at 260047580.
            /// </summary>
            RadialDistortion = 260047570,
            ChromaGreenRed0,
            ChromaGreenRed1,
            ChromaGreenRed2,
            ChromaGreenRed3,
            Vignette_1,
            Vignette_2,
            Vignette_3
        }
    }

    /// <summary>
    /// Help ids of the laser sensor properties, as the manual names them.
    /// </summary>
    internal enum HelpKeyFromManual
    {
        /// <summary>
        /// The twenty members run from 260047580 to 260047599, following one another by one.
        /// </summary>
        HW_Dialog_Interfaceprop_Sensor_OutputMode_AzimuthAngle = 260047580,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_Depth,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_Distance,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_ElevationAngle,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_Material,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_NormVec,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_Object,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_Reflectivity,
        HW_Dialog_Interfaceprop_Sensor_OutputMode_RelVelocity,
        Interfaceproperties_Sensor_Laser_DisplayPointcloud,
        Interfaceproperties_Sensor_Laser_FarPoint,
        Interfaceproperties_Sensor_Laser_HorizontalAngularResolution,
        Interfaceproperties_Sensor_Laser_InfinityColor,
        Interfaceproperties_Sensor_Laser_NumVertLasers,
        Interfaceproperties_Sensor_Laser_PointCloudHighColor,
        Interfaceproperties_Sensor_Laser_PointCloudLowColor,
        Interfaceproperties_Sensor_Laser_PointColorCoding,
        Interfaceproperties_Sensor_Laser_ShowInfinityPoints,
        Interfaceproperties_Sensor_Laser_SizeOfVisualizedPoints,
        Interfaceproperties_Sensor_Laser_UpdateRate
    }
}
