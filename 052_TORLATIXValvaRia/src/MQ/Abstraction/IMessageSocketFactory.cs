/*
 * Hands out subscriber and dealer sockets, keeping socket creation behind one abstraction.
 */
namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface IMessageSocketFactory
{
    ISubscriberSocket CreateSubscriberSocket();
    IDealerSocket CreateDealerSocket();
}
