/*
 * Subscribes to or unsubscribes from topics and tries to receive multipart messages, with or
 * without a timeout, reporting the outcome as a bool.
 */
namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface ISubscriberSocket : INetworkSocket, IDisposable
{
    void Subscribe(string topic);
    
    void Unsubscribe(string topic);

    bool TryReceiveMultipartMessage(out IMultipartMessage message);

    bool TryReceiveMultipartMessage(TimeSpan timeout, out IMultipartMessage message);
}
