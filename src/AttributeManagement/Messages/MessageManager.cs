using System;
using System.Collections.Generic;
using torneTec.Common.MessageHandler;
using torneTec.Common.MessageHandler.MessageService;
using torneTec.Common.MessageHandler.MessageWrapper;


namespace torneTec.AttributeManagement.Messages
{
    /// <summary>
    /// Single shared access point to the message service for this module; every message goes out
    /// under the module identification below.
    /// </summary>
    public class MessageManager : IDisposable
    {
        //Identification of module
        private const string m_ModuleName = "AttributeManager";
        //Identification of Main module
        private const int m_MainModuleNumber = 31; //  = 0x1F  = Workspace Design
        //Identification of Sub module
        private const int m_SubModuleNumber = 5;   //  = 0x5 = AttributeManager

        private static MessageManager instance;

        /// <summary>
        /// Manges all messages, wich are handled by the Message Service  
        /// Contains basic functionalities for handling of messages.
        /// </summary>
        private IMessageWrapper m_messageWrapper;

        /// <summary>
        /// Stack holds pointer to lazy contexts. The lates pointer 
        /// identifies the oldest message group. After the group was closed
        /// the next lazy context is returned. So we need a stack.
        /// </summary>
        private Stack<IContext> m_contextCollection = new Stack<IContext>();

        /// <summary>
        /// Singleton idiom.
        /// </summary>
        private MessageManager()
        {
            // The wrapper is created once per process, with the fixed main and sub module numbers
            // and the module name.
            m_messageWrapper = new MessageWrapper(m_MainModuleNumber, m_SubModuleNumber, m_ModuleName);
        }

        /// <summary>
        /// Implements the Dispose method of IDisposable
        /// </summary>
        public void Dispose()
        {
            // The wrapper is disposed before any open group contexts.
            if (m_messageWrapper != null)
            {
                m_messageWrapper.Dispose();
            }

            if (m_contextCollection.Count > 0)
            {
                // Any groups still open are disposed here, so groups left unclosed by callers do
                // not outlive the manager.
                foreach (IContext context in m_contextCollection)
                {
                    context.Dispose();
                }

                m_contextCollection.Clear();
            }
        }


        /// <summary>
        /// Submits the given message.
        /// </summary>
        /// <param name="msg">A message object which should be submitted.</param>
        /// <returns>The STP answer if a reply has been set in the msg else null.</returns>
        public object Submit(BaseMessage msg)
        {
            return SubmitInternal(msg);
        }

        /// <summary>
        /// Creates a lazy context and collects it. This context is used to submit a group 
        /// of messages it that represents a hierarchy. The root is the given message. After 
        /// all messages have been submitted you must call CloseMessageGroup in order to set 
        /// all messages in the group with new status and reply datas.
        /// </summary>
        /// <param name="msg">A message which is be used as root of the message group.</param>
        public void OpenMessageGroup(BaseMessage msg)
        {
            // When there is no wrapper, no context is pushed, and a later CloseLastMessageGroup on
            // an empty stack does nothing.
            if (m_messageWrapper != null)
            {
                m_contextCollection.Push(m_messageWrapper.CreateLazyContext(msg));
            }
        }

        /// <summary>
        /// Closes the lazy context of the last group. Remember that you must call this method after 
        /// each call of OpenMessageGroup.
        /// </summary>
        public void CloseLastMessageGroup()
        {
            // Groups close in reverse order of opening; nested groups must be closed innermost
            // first.
            if (m_contextCollection.Count > 0)
            {
                IContext context = m_contextCollection.Pop();
                // Disposing the context is what ends the group.
                context.Dispose();
            }
        }

        /// <summary>
        /// Gets the one and only message manager.
        /// </summary>
        public static MessageManager Instance
        {
            get
            {
                // Created lazily on first access; there is no locking around this check.
                if (instance == null)
                {
                    instance = new MessageManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Submits the given message.
        /// </summary>
        /// <param name="msg">A message object which should be submitted.</param>
        /// <returns>The STP answer if a reply has been set in the msg else null.</returns>
        private object SubmitInternal(BaseMessage msg)
        {
            object answer = null;
            // Without a wrapper nothing is sent and null is returned, the same result as a message
            // with no reply.
            if (m_messageWrapper != null)
            {
                answer = m_messageWrapper.Submit(msg);
            }

            return answer;
        }
    }
}
