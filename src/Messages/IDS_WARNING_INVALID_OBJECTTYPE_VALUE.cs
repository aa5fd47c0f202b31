using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_INVALID_OBJECTTYPE_VALUE(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_INVALID_OBJECTTYPE_VALUE
    /// </summary>
    public class IDS_WARNING_INVALID_OBJECTTYPE_VALUE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INVALID_OBJECTTYPE_VALUE
        /// Description: Constructs a IDS_WARNING_INVALID_OBJECTTYPE_VALUE BaseMessage instance
        /// </summary>
        public IDS_WARNING_INVALID_OBJECTTYPE_VALUE()
            : base(Severity.SV_WARNING)
        {
            // Same module triple as the rest; code 11 picks out this warning, separate from code 8
            // for the invalid object type.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 11;
            // No parameter is added, so the rejected value does not appear in the text.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
