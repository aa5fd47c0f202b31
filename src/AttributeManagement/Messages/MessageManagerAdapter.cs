/*
 * Gives access to the message manager for this module: each read of Instance asks
 * MessageManager.GetInstance with the fixed module name and two module numbers.
 */
namespace torneTec.AttributeManagement.Messages
{
    public class MessageManagerAdapter
    {
        static MessageManagerAdapter instance;

        private const string nameModule = "AttributeManager";
        private const int numberMainModule = 31;
        private const int numberSubModule = 5;

        public static torneTec.ModelDesk.BaseLibraries.MessageHandling.MessageManager Instance
        {
            get
            {
                return torneTec.ModelDesk.BaseLibraries.MessageHandling.MessageManager.GetInstance(nameModule, numberMainModule, numberSubModule);
            }
        }
    }
}
