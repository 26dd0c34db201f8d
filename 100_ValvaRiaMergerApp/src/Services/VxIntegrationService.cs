/*
 * Turns merge events into single text messages for MQInterface, which sends nothing when no port
 * was given. Warnings and faults put their prefix before the message, and the finish message adds
 * the database kind and its fields joined by semicolons.
 */
using System.Collections.Generic;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Reports the merge to ValvaRia VX: status lines as they are, warnings and faults with their
    /// prefix, and the end with the merged project's database ("MERGER_FINISHED;SQLITE;path" or
    /// "MERGER_FINISHED;SQLSERVER;server;database;user;password").
    /// </summary>
    public class VxIntegrationService
    {
        /// <summary>
        /// These prefixes end in a semicolon so the payload follows directly; Canceled carries no
        /// payload and has no separator.
        /// </summary>
        public const string FinishedPrefix = "MERGER_FINISHED;";
        public const string FaultedPrefix = "MERGER_FAULTED;";
        public const string WarningPrefix = "MERGER_WARNING;";
        public const string Canceled = "MERGER_CANCELED";

        private readonly MQInterface _mq;

        public VxIntegrationService(MQInterface mq)
        {
            _mq = mq;
        }

        public void SendStatusMessage(string message) => _mq.Send(message);

        public void SendWarningMessage(string message) => _mq.Send(WarningPrefix + message);

        public void SendMergingFaultedMessage(string message) => _mq.Send(FaultedPrefix + message);

        public void SendMergingCanceledMessage() => _mq.Send(Canceled);

        public void SendMergingFinishedMessage() => _mq.Send(FinishedPrefix);

        /// <summary>
        /// An address of neither known kind leaves the list empty, so the message is just
        /// FinishedPrefix, as from the overload without an address. Example: a local file x.db
        /// gives MERGER_FINISHED;SQLITE;x.db.
        /// </summary>
        public void SendMergingFinishedMessage(IDatabaseAddress address)
        {
            var parameters = new List<string>();
            if (address is RemoteDatabaseAddress remote)
            {
                // The password is turned back into plain text before it is sent.
                parameters.AddRange(new[] { "SQLSERVER", remote.ServerAndServiceName, remote.DatabaseName, remote.Username, remote.Password.ToInsecureString() });
            }
            else if (address is LocalDatabaseAddress local)
            {
                parameters.AddRange(new[] { "SQLITE", local.DatabasePath });
            }

            _mq.Send(FinishedPrefix + string.Join(";", parameters));
        }
    }
}
