/*
 * Subscriber socket that sends two-frame sub or unsub requests, command then topic, to every
 * connection, where MQPublish.HandleSubscriptions applies them.
 */
namespace TORLATIX.ValvaRia.MQ
{
    public class MQSubscribe : MQSocket
    {
        public MQSubscribe(MQContext context) : base(context)
        {
        }

        public void Subscribe(string subTo)
        {
            var mqmessage = new MQMessage();
            mqmessage.AddFrame("sub");
            mqmessage.AddFrame(subTo);

            // A connection whose out queue is full returns FullQueue here and does not get the
            // request.
            foreach (var id in m_connections.Keys)
                Send(mqmessage, id);
        }

        public void Unsubscribe(string unsubTo)
        {
            var mqmessage = new MQMessage();
            mqmessage.AddFrame("unsub");
            mqmessage.AddFrame(unsubTo);

            foreach (var id in m_connections.Keys)
                Send(mqmessage, id);
        }
    }
}
