using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_INVALID_OBJECTTYPE(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_INVALID_OBJECTTYPE
    /// </summary>
    public class IDS_WARNING_INVALID_OBJECTTYPE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INVALID_OBJECTTYPE
        /// Description: Constructs a IDS_WARNING_INVALID_OBJECTTYPE BaseMessage instance
        /// </summary>
        public IDS_WARNING_INVALID_OBJECTTYPE()
            : base(Severity.SV_WARNING)
        {
            // Same module triple as every other message; code 8 distinguishes this warning.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 8;
            // Takes no parameters; the invalid type is not passed into the message text.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
