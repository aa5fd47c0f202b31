using torneTec.Common.MessageHandler;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_WARNING_LOADING_ELEMENT(Warning)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_WARNING_LOADING_ELEMENT
    /// </summary>
    public class IDS_WARNING_LOADING_ELEMENT : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_LOADING_ELEMENT
        /// Description: Constructs a IDS_WARNING_LOADING_ELEMENT BaseMessage instance
        /// </summary>
        public IDS_WARNING_LOADING_ELEMENT(string objectID)
            : base(Severity.SV_WARNING)
        {
            // Same module triple as the rest of the catalogue; message code 2 identifies this
            // warning within it.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 2;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            // The object ID is the only text parameter, so the message text has exactly one slot
            // for it.
            this.AddParameter(objectID);
        }
    } 
}
