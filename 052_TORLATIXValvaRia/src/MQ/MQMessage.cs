/*
 * Holds a message as an ordered list of frames and converts it to and from the wire format MQIO
 * uses. On the wire, each frame is a 4-byte big-endian length whose high bit marks that more
 * frames follow, then the frame bytes. MQMessageConverter maps between this type and the
 * IMultipartMessage abstraction.
 */
using System.Collections.Generic;
using System.Text;
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ;

public class MQMessage
{
    public List <MQFrame> frames;

    public MQMessage()
    {
        frames = new List<MQFrame>();
    }

    /// <summary>
    /// Copies the list but not the frames, so inserting or stripping frames on the copy leaves the
    /// original's list unchanged; MQRouter relies on this.
    /// </summary>
    public MQMessage(MQMessage other)
    {
        frames = new List<MQFrame>(other.frames);
    }

    public void AddFrame(MQFrame frame)
    {
        frames.Add(frame);
    }
    public void AddFrame(string s)
    {
        frames.Add(new MQFrame(s));
    }

    public void AddFrame(byte[] b)
    {
        frames.Add(new MQFrame(b));
    }

    public void Clear()
    {
        frames.Clear();
    }

    /// <summary>
    /// Two frames of 3 and 5 bytes give 16 bytes: 80 00 00 03, the 3 data bytes, 00 00 00 05, then
    /// the 5 data bytes. Only the last frame's header has the high bit clear.
    /// </summary>
    public byte[] AsByteArray()
    {
        var numBytes = 0;
        foreach (var f in frames)
            numBytes += (4 + f.size);

        byte[] buffer = new byte[numBytes];

        int bufferIdx = 0;
        var lastIdx = frames.Count - 1;
        var notLast = false;
        for (int i = 0; i <= lastIdx; i++)
        {
            var frame = frames[i];
            notLast = i != lastIdx;

            NumberToBuffer(buffer, bufferIdx, frame.size, notLast);
            bufferIdx += 4;

            System.Buffer.BlockCopy(frame.data, 0, buffer, bufferIdx, frame.size);
            bufferIdx += frame.size;
        }

        return buffer;
    }

    /// <summary>
    /// Writes num big-endian and ORs the continuation flag into the top bit; a non-negative size
    /// never uses that bit itself.
    /// </summary>
    public void NumberToBuffer(byte[] buffer, int bufferIdx, int num, bool notLast)
    {
        buffer[bufferIdx] = (byte)(((num >> 24) & 0xFF) | (notLast ? 0B1000_0000 : 0));
        buffer[bufferIdx + 1] = (byte)((num >> 16) & 0xFF);
        buffer[bufferIdx + 2] = (byte)((num >> 8) & 0xFF);
        buffer[bufferIdx + 3] = (byte)((num) & 0xFF);
    }

    /// <summary>
    /// Reverses NumberToBuffer on the first four bytes of buffer: it masks the flag off to get the
    /// size and returns the flag as "more frames follow".
    /// </summary>
    public bool NumberFromBuffer(byte[] buffer, out int num)
    {
        num = (((buffer[0] & 0B0111_1111) << 24) | buffer[1] << 16 | buffer[2] << 8 | buffer[3]);

        return (buffer[0] & 0B1000_0000) != 0;
    }

    /// <summary>
    /// MQRouter uses this to prepend the sender ID and StripFrame0 to drop the target ID.
    /// </summary>
    public void InsertFrame0(MQFrame frame)
    {
        frames.Insert(0, frame);
    }
    /// <summary>
    /// Throws ArgumentOutOfRangeException when the message has no frames.
    /// </summary>
    public void StripFrame0()
    {
        frames.RemoveAt(0);
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        foreach (var frame in frames)
        {
            sb.AppendLine(frame.ToString());
        }

        return sb.ToString();
    }
}

/// <summary>
/// Carries only the frame bytes across, in both directions.
/// </summary>
public static class MQMessageConverter
{
    // From a Multipart Message
    public static MQMessage ConvertToMQMessage(IMultipartMessage message)
    {
        var mqMessage = new MQMessage();
        foreach (var frame in message.Frames)
        {
            mqMessage.AddFrame(frame.Data);
        }

        return mqMessage;
    }

    // To a Multipart Message
    public static IMultipartMessage ConvertToMultipartMessage(MQMessage mqMessage, IMessageFactory factory)
    {
        var multipartMessage = factory.CreateMultipartMessage();

        foreach (var frame in mqMessage.frames)
        {
            multipartMessage.AddFrame(frame.data);
        }

        return multipartMessage;
    }

    /// <summary>
    /// Extension method that wraps a string in a finished XMLMessage.
    /// </summary>
    public static XMLMessage AsXmlMessage(this string message)
    {
        var xmlMessage = new XMLMessage(1000);
                    xmlMessage.Write(message);
        xmlMessage.EndMessage();

        return xmlMessage;
    }
}
