using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_ID_MISSING(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_ID_MISSING
    /// </summary>
    public class IDS_WARNING_ID_MISSING : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_ID_MISSING
        /// Description: Constructs a IDS_WARNING_ID_MISSING BaseMessage instance
        /// </summary>
        public IDS_WARNING_ID_MISSING()
            : base(Severity.SV_WARNING)
        {
            // Shares the module triple of the whole catalogue; code 3 is what keeps this warning
            // distinct.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 3;
            // Takes no parameters, so the message text carries no slot to fill.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
