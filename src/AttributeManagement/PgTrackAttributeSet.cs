/*
 * Exposes a track element's attributes as property-grid rows, reading and writing each value
 * through the parent AttributeSet under keys such as "name", "data_source", "mdf_file",
 * "play_loop", "time_offset" and "auto_update". Three button rows (fetch simulation data, clear
 * buffer, save) are wired up in the constructor. Pressing one does no work locally; it forwards a
 * named property-changed notification to the parent, and the save button first asks for a target
 * file. In the other direction, scene-object change events carrying an attribute key are mapped
 * back to property names so the grid refreshes the affected rows. DependencyInvokeBinding
 * attributes tie several rows to the current DataSource or IsBufferEmpty value.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using torneTec.Common;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using torneTec.AttributeManagement.Properties;
using MDLCommonInterfaces;
using System.Drawing.Design;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Implementation of all properties of an track entity
    /// </summary>
    public class PgTrackAttributeSet : PgAttributeSet, IPGTrack
    {
        /// <summary>
        /// instance of an import exporter
        /// </summary>
        private IImportExportProvider mdfImportExporter;

        /// <summary>
        /// Constructor with given attribute.
        /// </summary>
        /// <param name="parent">Track which attributes shall be modified</param>
        public PgTrackAttributeSet(AttributeSet parent) : base(parent)
        {
            mdfImportExporter = new MDFImportExporter(parent);

            // The button providers already exist because property initializers run before the
            // constructor body, so they can be configured here. Each ButtonPressed subscription
            // routes clicks to one of the private handlers below.
            FetchSimulationData.ButtonAlignment = ButtonAlignmentConstants.Right;
            FetchSimulationData.ButtonText = Resources.BUTTONTEXT_FETCHSIMULATIONDATA;
            FetchSimulationData.ButtonPressed += OnFetchSimulationDataButtonPressed;

            ClearBuffer.ButtonAlignment = ButtonAlignmentConstants.Right;
            ClearBuffer.ButtonText = Resources.BUTTONTEXT_CLEARBUFFER;
            ClearBuffer.ButtonPressed += OnClearBufferButtonPressed;

            Save.ButtonAlignment = ButtonAlignmentConstants.Right;
            // Save is the only button rendered as an image rather than text.
            Save.ButtonStyle = ButtonContentStyles.Image;
            Save.Image = Resources.StoreFrameBuffer;
            Save.ButtonPressed += SaveToStream_ButtonPressed;
        }

        /// <summary>
        /// Stores the buffer of track to mdf file by exporting
        /// </summary>
        /// <param name="triStateSwitched"> Parameter not used </param>
        private void SaveToStream_ButtonPressed(bool triStateSwitched)
        {
            SaveFileDialog saveExportFile = new SaveFileDialog();
            saveExportFile.Filter = Resources.IMPORTEXPORT_FILTER;

            // Only an OK result reaches the parent. Cancelling the dialog leaves everything
            // unchanged.
            if (saveExportFile.ShowDialog() == DialogResult.OK)
            {
                // The export is not performed here. The parent receives "StoreFrameBuffer" with
                // the chosen file name as the payload, and whatever listens on the parent does the
                // writing.
                Parent.OnPropertyChanged("StoreFrameBuffer", saveExportFile.FileName);
            }
        }

        /// <summary>
        /// Path to name of the track
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_TRACK_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_TRACK_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(9)]
        [HelpID(260046885)]
        public string Name
        {
            // Nothing is cached in this class, so every read returns the parent's current "name"
            // value.
            get { return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name"); }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
            }
        }

        /// <summary>
        /// Source of the trajectorie data
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_DATASOURCE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_DATASOURCE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(8)]
        [HelpID(260046886)]
        public TrackDataSource DataSource
        {
            get
            {
                // MdfFile is the fallback when the parent has no "data_source" attribute or it is
                // not an int-typed ElementAttribute.
                TrackDataSource type = TrackDataSource.MdfFile;
                var val = Parent.GetAttribute("data_source") as ElementAttribute<int>;

                if (val != null)
                {
                    // The stored int is cast straight to the enum. An integer with no matching
                    // member comes back as an unnamed enum value instead of raising an error.
                    type = (TrackDataSource)val.Value;
                }

                return type;
            }
            set
            {
                var val = Parent.GetAttribute("data_source") as ElementAttribute<int>;
                // If the attribute is missing or not int-typed, the write is silently dropped and
                // the getter keeps reporting MdfFile.
                if (val != null)
                {
                    val.SetValue((int)value);
                }
            }
        }

        /// <summary>
        /// Filepath to trackfile in MDF format
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_MDFFILE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_MDFFILE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(7)]
        [DependencyInvokeBinding("DataSource", TrackDataSource.MdfFile)]
        [Editor(typeof(MDFFileBrowser), typeof(UITypeEditor))]
        [HelpID(260046887)]
        public string MdfFile
        {
            get
            {
                // Utilities converts between the form stored in the attribute and an absolute
                // path. The grid and the MDFFileBrowser editor therefore work with absolute paths,
                // and the setter converts back before storing.
                return Utilities.ConvertExperimentRelativePathToAbsolute(AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "mdf_file"));
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "mdf_file", Utilities.ConvertAbsolutePathToExperimentRelative(value));
            }
        }

      

        /// <summary>
        /// Defines if the track shall be played in an endless loop
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_PLAYLOOP_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_PLAYLOOP_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(6)]
        [HelpID(260046888)]
        public bool PlayLoop
        {
            get
            {
                // The flag is stored as an int. Any non-zero stored value reads as true, and the
                // setter only ever writes 1 or 0.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "play_loop") != 0;
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "play_loop", (value ? 1 : 0));
            }
        }

        /// <summary>
        /// Defines the time offset, represented in seconds
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_TIMEOFFSET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_TIMEOFFSET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(5)]
        [SpinButtonIncrement(0, 10, -60 * 60, 60 * 60)]
        [RangeCheck(-60 * 60, 60 * 60, true, true)]
        [StringFormat("{0:0.#}")]
        [HelpID(260046889)]
        public float TimeOffset
        {
            get
            {
                // The declared range is -3600 to 3600 (60 * 60) and is enforced by the grid
                // attributes, not here; the getter and setter pass the float through unchanged.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "time_offset");
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "time_offset", value);
            }
        }

        /// <summary>
        /// Defines if the simulation should be automatically updated
        /// </summary>
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_AUTOUPDATE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_AUTOUPDATE_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [SortOrder(4)]
        [DependencyInvokeBinding("DataSource", TrackDataSource.SimulationBuffer)]
        [HelpID(260046890)]
        public bool AutoUpdate
        {
            get
            {
                // This uses the same int-backed boolean scheme as PlayLoop: non-zero reads as
                // true, and writes store 1 or 0.
                return AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "auto_update") != 0;
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "auto_update", (value ? 1 : 0));
            }
        }

        /// <summary>
        /// Button element for fetching simulation data.
        /// </summary>
        [SortOrder(3)]
        [OwnerDrawCell(typeof(ButtonCell))]
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_TRACK_FETCHSIMULATIONBUFFER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_TRACK_FETCHSIMULATIONBUFFER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [DependencyInvokeBinding("DataSource", TrackDataSource.SimulationBuffer)]
        [HelpID(260046891)]
        public ButtonCellConfigProvider FetchSimulationData { get; } = new ButtonCellConfigProvider();

        /// <summary>
        /// Button element for clearing the simulation buffer.
        /// </summary>
        [SortOrder(2)]
        [OwnerDrawCell(typeof(ButtonCell))]
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_TRACK_CLEARBUFFER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_TRACK_CLEARBUFFER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [HelpID(260046892)]
        [DependencyInvokeBinding("IsBufferEmpty", false)]
        public ButtonCellConfigProvider ClearBuffer { get; } = new ButtonCellConfigProvider();

        /// <summary>
        /// Button element for storing the buffer.
        /// </summary>
        [SortOrder(1)]
        [LocalizableCategory("CATEGORY_TRACK", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_TRACK_SAVEMDFFILE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_TRACK_SAVEMDFFILE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [OwnerDrawCell(typeof(ButtonCell))]
        [DependencyInvokeBinding("IsBufferEmpty", false)]
        [HelpID(260046893)]
        public ButtonCellConfigProvider Save { get; } = new ButtonCellConfigProvider();

        /// <summary>
        /// Indicates if buffer is empty
        /// </summary>
        [Browsable(false)]
        public bool IsBufferEmpty
        {
            get
            {
                // This property is read-only and hidden from the grid. It exists so that the Save
                // and ClearBuffer bindings have a value to check, and its changes are announced
                // through the "buffer_empty" case in the handler below.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, "buffer_empty");
            }
        }

        /// <summary>
        /// Gets the property value with events on attribute changed by Modeldesk
        /// </summary>
        /// <param name="sender"><see cref="Parent"/> AttributeSet</param>
        /// <param name="eventArgs">SceneObjectChanged event args to handle modifications.</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handling runs first. The switch then translates the raw attribute key into
            // the grid property names that must be redrawn.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

            // Keys not listed here trigger no extra notifications from this class.
            switch (eventArgs.PropertyName)
            {
                case "name":
                    this.FirePropertyChanged(nameof(Name));
                    break;

                // Besides DataSource itself, this refreshes the rows whose DependencyInvokeBinding
                // refers to DataSource, so they re-evaluate against the new source.
                case "data_source":
                    this.FirePropertyChanged(nameof(DataSource));
                    this.FirePropertyChanged(nameof(MdfFile));
                    this.FirePropertyChanged(nameof(AutoUpdate));
                    this.FirePropertyChanged(nameof(FetchSimulationData));
                    break;

                case "mdf_file":
                    this.FirePropertyChanged(nameof(MdfFile));
                    break;

                case "play_loop":
                    this.FirePropertyChanged(nameof(PlayLoop));
                    break;

                case "time_offset":
                    this.FirePropertyChanged(nameof(TimeOffset));
                    break;

                case "auto_update":
                    this.FirePropertyChanged(nameof(AutoUpdate));
                    break;
                case "buffer_empty":
                    // The Save and ClearBuffer rows both depend on this flag and are refreshed
                    // here.
                    this.FirePropertyChanged(nameof(Save));
                    this.FirePropertyChanged(nameof(ClearBuffer));
                    break;
            }
        }

        /// <summary>
        /// Function is called when "FetchSimulationData" button is pressed.
        /// </summary>
        /// <param name="triStateSwitched"> Parameter not used </param>
        private void OnFetchSimulationDataButtonPressed(bool triStateSwitched)
        {
            // The provider object itself is the payload. The actual fetching is left to whatever
            // handles "FetchSimulationData" on the parent.
            Parent.OnPropertyChanged("FetchSimulationData", this.FetchSimulationData);
        }

        /// <summary>
        /// Function is called when "ClearSimulationBuffer" button is pressed.
        /// </summary>
        /// <param name="triStateSwitched"> Parameter not used </param>
        private void OnClearBufferButtonPressed(bool triStateSwitched)
        {
            // As with fetching, the clearing is done by the parent's listener. Once the buffer
            // flag changes, the "buffer_empty" event refreshes this row and the Save row.
            Parent.OnPropertyChanged("ClearBuffer", this.ClearBuffer);
        }
    } // Class : PgTrackAttributeSet
} // Namespace : torneTec.AttributeManagement
