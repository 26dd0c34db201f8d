/*
 * Buffers export messages and writes them to the error logger as one block, framed by a CityWorks
 * Export header line and a closing rule. Messages enter through GeMessage in call order.
 * WriteSummary emits them all at once; since the buffer is never cleared, calling it again repeats
 * everything collected so far.
 */
using TORLATIX.ValvaRia.Database;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    class ExportInformationLogger
    {
        readonly ErrorLogger m_logger;
        readonly StringBuilder m_messages;
        readonly string m_startMessage = "----------------- CityWorks Export -------------------------";
        readonly string m_endMessage = "------------------------------------------------------------";

        public ExportInformationLogger(ErrorLogger logger)
        {
            m_logger = logger;
            m_messages = new StringBuilder();
        }

        public void GeMessage(string message)
        {
            m_messages.AppendLine(message);
        }

        public void WriteSummary()
        {
            WriteAllMessagesToSummary();
        }

        private void WriteAllMessagesToSummary()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();

            sb.AppendLine(m_startMessage);
            sb.AppendLine();

            sb.Append(m_messages);

            sb.AppendLine(m_endMessage);
            sb.AppendLine();

            m_logger.WriteText(sb.ToString());
        }
    }
}
