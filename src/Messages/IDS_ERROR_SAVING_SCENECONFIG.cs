using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_SAVING_SCENECONFIG(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_SAVING_SCENECONFIG
    /// </summary>
    public class IDS_ERROR_SAVING_SCENECONFIG : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_SAVING_SCENECONFIG
        /// Description: Constructs a IDS_ERROR_SAVING_SCENECONFIG BaseMessage instance
        /// </summary>
        public IDS_ERROR_SAVING_SCENECONFIG()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as the rest; code 9 marks this saving error.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 9;
            // DF_NONE here matches the scene-config load error, so both scene-config failures
            // share one dialog style.
            this.DialogFormat = DialogFormat.DF_NONE;
        }
    } 
}
