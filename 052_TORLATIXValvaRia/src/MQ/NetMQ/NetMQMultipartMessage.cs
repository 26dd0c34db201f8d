/*
 * Ordered list of frames that converts to and from NetMQ's message type. Frames are either
 * appended one at a time or copied in order from a received NetMQMessage. ToNetMQMessage builds a
 * new NetMQMessage with one NetMQFrame per stored frame, in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    public class NetMQMultipartMessage : IMultipartMessage
    {
        /// <summary>
        /// Exposes the live list, so edits made through Frames change this message.
        /// </summary>
        public IList<IMessageFrame> Frames => _frames;
        private readonly List<IMessageFrame> _frames = new();

        public NetMQMultipartMessage()
        { }

        public NetMQMultipartMessage(global::NetMQ.NetMQMessage message)
        {
            foreach (var frame in message)
            {
                _frames.Add(new NetMQMessageFrame(frame.Buffer));
            }
        }

        public void AddFrame(byte[] data)
        {
            _frames.Add(new NetMQMessageFrame(data));
        }

        public void AddFrame(string content)
        {
            _frames.Add(new NetMQMessageFrame(content));
        }

        public void InsertFrame0(IMessageFrame frame)
        {
            _frames.Insert(0, frame);
        }

        /// <summary>
        /// Does nothing on an empty message.
        /// </summary>
        public void StripFrame0()
        {
            if (_frames.Count > 0)
            {
                _frames.RemoveAt(0);
            }
        }

        public void Clear()
        {
            _frames.Clear();
        }

        /// <summary>
        /// Converts this instance of the default MultipartMessage to the NetMQ specific message format.
        /// </summary>
        public global::NetMQ.NetMQMessage ToNetMQMessage()
        {
            // The 4 is only the initial frame capacity; messages with more frames still convert in
            // full.
            var netMqMessage = new global::NetMQ.NetMQMessage(4);
            foreach (var frame in _frames)
            {
                netMqMessage.Append(new global::NetMQ.NetMQFrame(frame.Data));
            }

            return netMqMessage;
        }
    }
}
