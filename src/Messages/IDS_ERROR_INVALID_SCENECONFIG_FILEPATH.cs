using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_INVALID_SCENECONFIG_FILEPATH(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_INVALID_SCENECONFIG_FILEPATH
    /// </summary>
    public class IDS_ERROR_INVALID_SCENECONFIG_FILEPATH : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_INVALID_SCENECONFIG_FILEPATH
        /// Description: Constructs a IDS_ERROR_INVALID_SCENECONFIG_FILEPATH BaseMessage instance
        /// </summary>
        public IDS_ERROR_INVALID_SCENECONFIG_FILEPATH()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as the rest; code 5 identifies this error among them.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 5;
            // Uses DF_NONE like the other scene-config errors, and passes no file path even though
            // the name refers to one.
            this.DialogFormat = DialogFormat.DF_NONE;
        }
    } 
}
