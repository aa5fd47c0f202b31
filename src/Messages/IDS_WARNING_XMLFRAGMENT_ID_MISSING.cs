using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_XMLFRAGMENT_ID_MISSING(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_XMLFRAGMENT_ID_MISSING
    /// </summary>
    public class IDS_WARNING_XMLFRAGMENT_ID_MISSING : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_XMLFRAGMENT_ID_MISSING
        /// Description: Constructs a IDS_WARNING_XMLFRAGMENT_ID_MISSING BaseMessage instance
        /// </summary>
        public IDS_WARNING_XMLFRAGMENT_ID_MISSING()
            : base(Severity.SV_WARNING)
        {
            // Same module triple as the rest of the catalogue; code 7 picks out this warning.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 7;
            // No parameters are added, so the text cannot name the fragment that lacks an ID.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
