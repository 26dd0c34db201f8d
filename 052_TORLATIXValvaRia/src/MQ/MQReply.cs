/*
 * Sends each reply to the connection last used by Receive or Send, reporting Succeed and dropping
 * the message if that connection is gone.
 */
namespace TORLATIX.ValvaRia.MQ;

public class MQReply : MQSocket
{
    public MQReply(MQContext context) : base(context)
    {
    }

    public override SendResult Send(MQMessage mqmessage)
    {
        var res = Send(mqmessage, m_lastGuid);
        if (res == SendResult.UnknownQueue)
            return SendResult.Succeed;

        return res;
    }

}
