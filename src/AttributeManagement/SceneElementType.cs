namespace torneTec.AttributeManagement
{
    /// <summary>
    /// The type of the element of the scene.
    /// </summary>
    public enum SceneElementType
    {
        /// <summary>
        /// Atmospherics, environment.
        /// </summary>
        Atmospherics,
        /// <summary>
        /// Outside visual representation of an element.
        /// </summary>
        WindowLayout,
        /// <summary>
        /// Rendering systems.
        /// </summary>
        RenderSettings,
        /// <summary>
        /// Viewport of observer and instrument.
        /// </summary>
        View,
        /// <summary>
        /// Cabin, rust, etc.
        /// </summary>
        Instrument,
        /// <summary>
        /// Driver, navigator.
        /// </summary>
        Observer,
        /// <summary>
        /// Static element such as height field, animal, tree etc.
        /// </summary>
        Static,
        /// <summary>
        /// A moving element such as vehicle, human, etc.
        /// </summary>
        Movable,
        /// <summary>
        /// A track, course or a navigation aid.
        /// </summary>
        Track,
        /// <summary>
        /// A detached, movable and independent camera or a third person view.
        /// </summary>
        FreeObserver,
        /// <summary>
        /// Nested part of a scene element. Its shown state contract is ISubObject: a state source
        /// and type, an initial and a default state name, and indexed lists of states and
        /// evaluators. The enum members that follow directly, MultiStateLed, MultiStatePicture and
        /// MultiStateText, are likewise elements that switch between several states. Members carry
        /// no explicit numbers, so each one's numeric value is its position in this list.
        /// Inserting, removing or reordering any member shifts the values of all members after it,
        /// which changes what a stored or exchanged number maps to. Add new members only at the
        /// end, after Trajectory, to keep every existing value stable.
        /// </summary>
        SubObject,
        /// <summary>
        /// An LED element, e.g. a switched light, or a traffic light.
        /// </summary>
        MultiStateLed,
        /// <summary>
        /// A picture element.
        /// </summary>
        MultiStatePicture,
        /// <summary>
        /// A (scrolling) two-dimensional text.
        /// </summary>
        MultiStateText,
        /// <summary>
        /// A moving instrument (e.g. 2-axes terrain-following camera)
        /// </summary>
        FrameInstrument,
        /// <summary>
        /// A camera sensor that is capable of rendering a view.
        /// </summary>
        CameraSensor,
        /// <summary>
        /// A lens (is set at the camera).
        /// </summary>
        LensInformation,
        /// <summary>
        /// The physical sensor that is the basis of the camera.
        /// </summary>
        SensorSettings,
        /// <summary>
        /// A single beam sensor.
        /// </summary>
        LaserSensor,
        /// <summary>
        /// The complete static and dynamic environment (e.g. city model)
        /// </summary>
        WorldEnvironment,
        /// <summary>
        /// A light source.
        /// </summary>
        Light,
        /// <summary>
        /// A fisheye camera sensor with a specified projection mapping. Will usually be used as a part of a <see cref="CustomSensor"/>.
        /// </summary>
        FishEyeCameraSensor,
        /// <summary>
        /// A fisheye lens is the basis of the fisheye camera sensor, which can be exchanged.
        /// </summary>
        LensInformationFishEye,
        /// <summary>
        /// A custom advanced sensor, an <see cref="ISceneElement"/> that may further combine several camera sensors, light sources and lasers.
        /// Its <see cref="AttributeManager.Elements.GenericElement.SensorType"/> determines its specific type, e.g. IR, radar....
        /// </summary>
        CustomSensor,
        /// <summary>
        /// An element that produces a highly visible symbol, "marker", in the level display. In a conventional level display, this symbol is an arrow.
        /// </summary>
        /// <remarks>See also: <see cref="ModelDeskMessageHandling.MdMessageHandler.AddLevelDisplayMarker"/></remarks>
        Marker,
        /// <summary>
        /// A trajectory object that can be dynamically updated at runtime by calls to <see cref="MDLExtender.XilApiExtender.UpdateTrajectoryInSimulationSync"/> or <see cref="MDLExtender.XilApiExtender.UpdateTrajectoryInSimulation"/>.
        /// </summary>
        Trajectory
    }
}
