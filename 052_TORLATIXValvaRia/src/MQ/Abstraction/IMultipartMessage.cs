/*
 * Holds ordered frames that can be appended or cleared, and a frame can be inserted or removed at
 * index zero.
 */
namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface IMultipartMessage
{
    IList<IMessageFrame> Frames { get; }

    void AddFrame(byte[] data);

    void AddFrame(string content);

    void InsertFrame0(IMessageFrame frame);

    void StripFrame0();

    void Clear();
}
