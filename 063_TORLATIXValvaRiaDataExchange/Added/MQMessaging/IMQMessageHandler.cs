namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// A handler of one kind of MQ message from the map (VX's MQHandler hands it the message's payload frame).
    /// </summary>
    public interface IMQMessageHandler
    {
        void Handle(string message);
    }

    /// <summary>
    /// Names an MQ message handler: its id, the handler group and the state flags it is registered with.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class PluginAttribute : System.Attribute
    {
        public string Id { get; }
        public string Group { get; }
        public int Flags { get; }

        public PluginAttribute(string id, string group, int flags)
        {
            Id = id;
            Group = group;
            Flags = flags;
        }
    }
}

namespace TORLATIX.ValvaRia.Variables
{
    /// <summary>
    /// Registration flags of the MQ message handlers. No source gives their values; this build's own
    /// number, read by nothing but the handler's Plugin attribute.
    /// </summary>
    public static class Constants
    {
        public const int I_WC_TASKMANAGER_UNTESTED = 1;
    }
}
