/*
 * Defines MQRequest, which keeps MQSocket's round-robin Send and Receive unchanged.
 */
namespace TORLATIX.ValvaRia.MQ;

public class MQRequest : MQSocket
{
    public MQRequest(MQContext context) : base(context)
    {
    }
}
