/*
 * Router socket that puts each received message's sender connection ID in front as frame 0, and
 * reads frame 0 of outgoing messages as the 16-byte ID of the target connection.
 */
using System;

namespace TORLATIX.ValvaRia.MQ;

public class MQRouter : MQSocket
{
    public MQRouter(MQContext context) : base(context)
    {
    }

    public override SendResult Send(MQMessage mqmessage)
    {
        var msg = new MQMessage(mqmessage);
        msg.StripFrame0();
        return Send(msg, new Guid(mqmessage.frames[0].data));
    }

    public override ReceiveResult Receive(out MQMessage mqmessage)
    {
        var result = base.Receive(out mqmessage);
        if (result == ReceiveResult.Succeed)
        {
            mqmessage.InsertFrame0(new MQFrame(m_lastGuid.ToByteArray()));
        }
        return result;
    }
}
