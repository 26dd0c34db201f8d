using System;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ.Model
{
    /// <summary>
    /// Carries one received message in two forms, the frames as text and the parsed message. Check
    /// the length of MessageParts before indexing past the path.
    /// </summary>
    public class MessageHandlerEventArgs : EventArgs
    {
        /// <summary>Message Parts = first: path, second: payload, third: body?</summary>
        /// <remarks>On large payloads, such as <see cref="CMD_op.create"/> with a lot of <see cref="MQData.WCSection"/>, it has been observed that NetMQ binaries may be joined, so actually for <see cref="CMD_op.create"/> there may be three message frames.</remarks>
        public string[] MessageParts { get; set; }
        /// <summary>This allows the underlying message object to be accessed and queried for additional info</summary>
        /// <remarks>This property increases cohesion to <see cref="IMultipartMessage"/> in situations where <see cref="IMultipartMessage.Frames"/> would otherwise have to be copied into the generic <see cref="MessageParts"/>.</remarks>
        public MQMessage MqMessage { get; set; }
    }

    /// <summary>
    /// Options and bare commands share this one string, so readers must tell them apart before
    /// parsing it as JSON.
    /// </summary>
    public class OptionsReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// The serialized JSON string of the options with a struct like <see cref="MQMessage.Options_Pull"/> or <see cref="MQMessage.Options_MosePosition"/>.
        /// Can also contain commands. In this case there is no JSON inside, but just the command. Pre generic options
        /// Uses should interpret these parameters in <see cref="MQMessageBus.OnOptionsReceived"/> else you check ValvaRiaMessageHandlerArgs.MqMessage.Parameter
        /// </summary>
        public string? SerializedOptions { get; set; }
    }
}
