/*
 * Describes one message frame by its raw bytes, a size and a string form.
 */
namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface IMessageFrame
{
    byte[] Data { get; }

    int Size { get; }

    string ToString();
}
