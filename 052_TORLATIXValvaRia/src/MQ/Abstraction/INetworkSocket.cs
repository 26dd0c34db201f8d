/*
 * Base for disposable sockets that connect to an endpoint given as a string.
 */
namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface INetworkSocket : IDisposable
{
    void Connect(string endpoint);
}
