using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_SAVETOFILE_FAILED(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_SAVETOFILE_FAILED
    /// </summary>
    public class IDS_WARNING_SAVETOFILE_FAILED : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_SAVETOFILE_FAILED
        /// Description: Constructs a IDS_WARNING_SAVETOFILE_FAILED BaseMessage instance
        /// </summary>
        public IDS_WARNING_SAVETOFILE_FAILED(string filePath)
            : base(Severity.SV_WARNING)
        {
            // Same module triple as every message here; code 16 identifies this warning.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 16;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            // The file path is the single text parameter; its slot must match the message text.
            this.AddParameter(filePath);
        }
    }
}
