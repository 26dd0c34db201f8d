/*
 * Defines MQPush, which keeps MQSocket's round-robin Send and Receive unchanged.
 */
namespace TORLATIX.ValvaRia.MQ;

public class MQPush : MQSocket
{
    public MQPush(MQContext context) : base(context)
    {
    }
}
