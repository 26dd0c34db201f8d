/*
 * Extends INetworkSocket with multipart send and receive calls that report success as a bool, with
 * overloads that take a timeout.
 */
using System;

namespace TORLATIX.ValvaRia.MQ.Abstraction
{
    public interface IDealerSocket : INetworkSocket
    {
        bool TrySendMultipartMessage(IMultipartMessage message);
        bool TrySendMultipartMessage(TimeSpan timeout, IMultipartMessage message);
        bool TryReceiveMultipartMessage(out IMultipartMessage message);
        bool TryReceiveMultipartMessage(TimeSpan timeout, out IMultipartMessage message);
    }
}
