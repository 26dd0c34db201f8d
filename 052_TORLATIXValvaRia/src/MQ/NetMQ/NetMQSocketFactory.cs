/*
 * Hands out NetMQ-backed subscriber and dealer sockets behind the abstraction interfaces, creating
 * a new socket on every call.
 */
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    public class NetMQSocketFactory : IMessageSocketFactory
    {
        public ISubscriberSocket CreateSubscriberSocket()
        {
            return new NetMQSubscriberSocket();
        }

        public IDealerSocket CreateDealerSocket()
        {
            return new NetMQDealerSocket();
        }
    }
}
