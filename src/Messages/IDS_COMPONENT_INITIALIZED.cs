using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_COMPONENT_INITIALIZED(Info)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_COMPONENT_INITIALIZED
    /// </summary>
    public class IDS_COMPONENT_INITIALIZED : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_COMPONENT_INITIALIZED
        /// Description: Constructs a IDS_COMPONENT_INITIALIZED BaseMessage instance
        /// </summary>
        public IDS_COMPONENT_INITIALIZED()
            : base(Severity.SV_INFO)
        {
            // Module name with main number 31 and sub-number 5 tie this message to the attribute
            // manager; every message in this catalogue uses the same triple, so only the message
            // code tells them apart.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            // Code 1 opens the sequence; codes run 1 to 28 without gaps or repeats across the
            // catalogue, so a new message takes the next free code.
            this.MessageCode = 1;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
