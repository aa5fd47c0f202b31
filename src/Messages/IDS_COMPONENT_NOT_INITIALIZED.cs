using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_COMPONENT_NOT_INITIALIZED(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_COMPONENT_NOT_INITIALIZED
    /// </summary>
    public class IDS_COMPONENT_NOT_INITIALIZED : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_COMPONENT_NOT_INITIALIZED
        /// Description: Constructs a IDS_COMPONENT_NOT_INITIALIZED BaseMessage instance
        /// </summary>
        public IDS_COMPONENT_NOT_INITIALIZED()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as every message here; code 12 pairs with code 1, the initialized
            // info message.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 12;
            // Raised at error severity, while its counterpart, code 1, is info.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
