/*
 * Holds one message frame as raw bytes. The string constructor stores UTF-8 bytes and ToString
 * decodes them back, while the byte array constructor keeps the caller's array itself.
 */
using System.Text;
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ.NetMQ
{
    public class NetMQMessageFrame : IMessageFrame
    {
        public byte[] Data { get; }
        public int Size => Data.Length;

        public NetMQMessageFrame(byte[] data)
        {
            Data = data;
        }

        public NetMQMessageFrame(string content)
        {
            Data = Encoding.UTF8.GetBytes(content);
        }

        public override string ToString()
        {
            return Encoding.UTF8.GetString(Data);
        }
    }
}
