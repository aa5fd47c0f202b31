using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_INVALID_COLLADA_FILE(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_INVALID_COLLADA_FILE
    /// </summary>
    public class IDS_WARNING_INVALID_COLLADA_FILE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INVALID_COLLADA_FILE
        /// Description: Constructs a IDS_WARNING_INVALID_COLLADA_FILE BaseMessage instance
        /// </summary>
        public IDS_WARNING_INVALID_COLLADA_FILE(string ObjectFileName)
            : base(Severity.SV_WARNING)
        {
            // Same module triple as the rest; code 15 picks out this warning.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 15;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            // The object file name is the single text parameter.
            this.AddParameter(ObjectFileName);
        }
    } 
}
