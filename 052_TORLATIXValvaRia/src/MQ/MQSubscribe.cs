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

            Send(mqmessage);
        }

        public void Unsubscribe(string unsubTo)
        {
            var mqmessage = new MQMessage();
            mqmessage.AddFrame("unsub");
            mqmessage.AddFrame(unsubTo);

            Send(mqmessage);
        }
    }
}
