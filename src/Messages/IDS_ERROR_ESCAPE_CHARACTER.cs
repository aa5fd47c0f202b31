using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_ESCAPE_CHARACTER(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_ESCAPE_CHARACTER
    /// </summary>
    public class IDS_ERROR_ESCAPE_CHARACTER : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_ESCAPE_CHARACTER
        /// Description: Constructs a IDS_ERROR_ESCAPE_CHARACTER BaseMessage instance
        /// </summary>
        public IDS_ERROR_ESCAPE_CHARACTER()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as every other message; code 14 identifies this error.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 14;
            // Takes no parameters, so the offending character is not passed into the text.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
