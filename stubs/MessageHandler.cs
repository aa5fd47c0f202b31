// Stand-in for the host's message service (torneTec.Common.MessageHandler and the ModelDesk
// message manager): every submitted message is written to standard error with its severity,
// module numbers, code and parameters.
using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler
{
    public enum Severity
    {
        SV_ERROR,
        SV_WARNING,
        SV_INFO,
        SV_QUESTION
    }

    public enum DialogFormat
    {
        DF_NONE,
        DF_MESSAGE_ONLY,
        DF_MessageWithText,
        DF_MessageWithQuestion,
        DF_MBCMessageCode
    }

    public abstract class BaseMessage
    {
        private readonly List<object> parameters = new List<object>();

        protected BaseMessage(Severity severity) { Severity = severity; }

        public Severity Severity { get; }
        public string ModuleName { get; set; }
        public int MainModuleNumber { get; set; }
        public int SubModuleNumber { get; set; }
        public int MessageCode { get; set; }
        public DialogFormat DialogFormat { get; set; }
        public IReadOnlyList<object> Parameters => parameters;

        public void AddParameter(object parameter) { parameters.Add(parameter); }

        public override string ToString()
        {
            return $"{Severity} {ModuleName} {MainModuleNumber}.{SubModuleNumber} #{MessageCode} {GetType().Name}({string.Join(", ", parameters)})";
        }
    }

    /// <summary>Where the stand-in's messages go; standard error unless a host changes it.</summary>
    public static class MessageLog
    {
        public static event Action<BaseMessage> Submitted;

        internal static object Write(BaseMessage message)
        {
            Console.Error.WriteLine(message);
            Submitted?.Invoke(message);
            return null;
        }
    }
}

namespace torneTec.Common.MessageHandler.MessageService
{
    public interface IContext : IDisposable
    {
    }
}

namespace torneTec.Common.MessageHandler.MessageWrapper
{
    using torneTec.Common.MessageHandler.MessageService;

    public interface IMessageWrapper : IDisposable
    {
        object Submit(BaseMessage message);
        IContext CreateLazyContext(BaseMessage message);
    }

    public class MessageWrapper : IMessageWrapper
    {
        public MessageWrapper(int mainModuleNumber, int subModuleNumber, string moduleName) { }

        public object Submit(BaseMessage message) => MessageLog.Write(message);

        /// <summary>Opens a message group; the stand-in writes each message as it is submitted, so the group holds nothing.</summary>
        public IContext CreateLazyContext(BaseMessage message) => new GroupContext();

        public void Dispose() { }

        private class GroupContext : IContext
        {
            public void Dispose() { }
        }
    }
}

namespace torneTec.ModelDesk.BaseLibraries.MessageHandling
{
    using torneTec.Common.MessageHandler;

    public class MessageManager
    {
        private static readonly Dictionary<string, MessageManager> instances = new Dictionary<string, MessageManager>();

        public static MessageManager GetInstance(string moduleName, int mainModuleNumber, int subModuleNumber)
        {
            lock (instances)
            {
                string key = moduleName + "/" + mainModuleNumber + "/" + subModuleNumber;
                MessageManager manager;
                if (!instances.TryGetValue(key, out manager))
                    instances[key] = manager = new MessageManager();
                return manager;
            }
        }

        public object Submit(BaseMessage message) => MessageLog.Write(message);
    }
}
