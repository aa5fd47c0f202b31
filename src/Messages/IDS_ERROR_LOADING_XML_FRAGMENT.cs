using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_LOADING_XML_FRAGMENT(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_LOADING_XML_FRAGMENT
    /// </summary>
    public class IDS_ERROR_LOADING_XML_FRAGMENT : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_LOADING_XML_FRAGMENT
        /// Description: Constructs a IDS_ERROR_LOADING_XML_FRAGMENT BaseMessage instance
        /// </summary>
        public IDS_ERROR_LOADING_XML_FRAGMENT()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as every message here; code 6 identifies this error.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 6;
            // This error uses DF_MBCMessageCode, unlike the scene-config load and save errors,
            // which use DF_NONE.
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    } 
}
