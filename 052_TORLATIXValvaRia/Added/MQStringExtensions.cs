namespace TORLATIX.ValvaRia.MQ
{
    /// <summary>
    /// MQTools.Deserialize in the form the message handlers call it (<c>message.Deserialize&lt;T&gt;()</c>).
    /// </summary>
    public static class MQStringExtensions
    {
        public static T Deserialize<T>(this string message)
        {
            return MQTools.Deserialize<T>(message);
        }
    }
}
