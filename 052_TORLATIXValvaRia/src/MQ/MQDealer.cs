/*
 * Declares an MQSocket subclass whose only member passes its context to the base constructor.
 */
namespace TORLATIX.ValvaRia.MQ
{
    public class MQDealer : MQSocket
    {
        public MQDealer(MQContext context) : base(context)
        {
        }
    }
}
