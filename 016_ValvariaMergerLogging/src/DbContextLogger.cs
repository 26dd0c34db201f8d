/*
 * Implements the EF Core context logger so that every event is refused: ShouldLog always returns
 * false and Log discards its input.
 */
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Valvaria.Merger.Logging
{
    public class DbContextLogger : IDbContextLogger
    {
        public void Log(EventData eventData)
        {
        }

        public bool ShouldLog(EventId _eventId, Microsoft.Extensions.Logging.LogLevel _logLevel)
        {
            return false;
        }
    }
}
