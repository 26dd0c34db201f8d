/*
 * Plain carrier bundling a command word, its parameter and target socket.
 */
namespace TORLATIX.ValvaRia.MQ
{
    public class MQCommand
    {
        public string m_command;
        public string m_param;
        public MQSocket m_mqsocket;
    }
}
