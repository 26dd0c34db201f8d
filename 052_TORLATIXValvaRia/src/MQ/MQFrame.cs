/*
 * Wraps a byte payload with its length and converts to and from UTF-8 text. A null array is
 * replaced by an empty one, so size is then 0.
 */
using System.Text;

namespace TORLATIX.ValvaRia.MQ
{
    public class MQFrame
    {
        public byte[] data;
        public int size;

        public MQFrame(string s) : this(Encoding.UTF8.GetBytes(s))
        {
        }

        public MQFrame(byte[] p)
        {
            if (p == null)
            {
                p = new byte[0];
            }
            data = p;
            size = data.Length;
        }

        public override string ToString()
        {
            return Encoding.UTF8.GetString(data);
        }
    }
}
