using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH
    /// </summary>
    public class IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH
        /// Description: Constructs a IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH BaseMessage instance
        /// </summary>
        public IDS_WARNING_INVALID_DEFAULT_ATTRIBUTES_FILEPATH()
            : base(Severity.SV_WARNING)
        {
            // Same module triple as the rest; code 13 identifies this warning.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 13;
            // Warning severity, unlike the invalid scene-config path, code 5, which is an error;
            // no path parameter is passed.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
