/*
 * Defines MQPull, which keeps MQSocket's round-robin Send and Receive unchanged.
 */
namespace TORLATIX.ValvaRia.MQ
{
    public class MQPull : MQSocket
    {
        public MQPull(MQContext context) : base(context)
        {
        }
    }
}
