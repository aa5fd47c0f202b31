using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES
    /// </summary>
    public class IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES
        /// Description: Constructs a IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES BaseMessage instance
        /// </summary>
        public IDS_ERROR_LOADING_DEFAULT_ATTRIBUTES()
            : base(Severity.SV_ERROR)
        {
            // Same module triple as every message here; code 10 identifies this error.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 10;
            // One of the four errors with DF_NONE; the others in the catalogue set an explicit
            // dialog style.
            this.DialogFormat = DialogFormat.DF_NONE;
        }
    } 
}
