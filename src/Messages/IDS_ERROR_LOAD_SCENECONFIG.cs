using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_LOAD_SCENECONFIG(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_LOAD_SCENECONFIG
    /// </summary>
    public class IDS_ERROR_LOAD_SCENECONFIG : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_LOAD_SCENECONFIG
        /// Description: Constructs a IDS_ERROR_LOAD_SCENECONFIG BaseMessage instance
        /// </summary>
        public IDS_ERROR_LOAD_SCENECONFIG()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as every other message here; code 4 picks out this error.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 4;
            // DF_NONE sets no dialog style, unlike most messages here, which use
            // DF_MBCMessageCode.
            this.DialogFormat = DialogFormat.DF_NONE;
        }
    } 
}
