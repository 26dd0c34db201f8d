// Stand-in for DTOLib2, the Pervasive PSQL Distributed Tuning Objects (the COM library that
// registers databases on a PSQL server). Called members only, with no server behind them: a
// session keeps the databases handed to it, and Connect answers that no server can be reached.
using System.Collections.Generic;

namespace DTOLib2
{
    public enum dtoResult
    {
        Dto_Success = 0,
        Dto_NoServer = 1,
        Dto_NotFound = 2
    }

    public enum dtoDbFlags
    {
        dtoDbFlagDefault = 0
    }

    public interface DtoDatabase
    {
        string Name { get; set; }
        string DataPath { get; set; }
        string DdfPath { get; set; }
        dtoDbFlags Flags { get; set; }
    }

    public class DtoDatabaseClass : DtoDatabase
    {
        public string Name { get; set; }
        public string DataPath { get; set; }
        public string DdfPath { get; set; }
        public dtoDbFlags Flags { get; set; }
    }

    public class DtoDatabases
    {
        private readonly Dictionary<string, DtoDatabase> m_databases = new Dictionary<string, DtoDatabase>();

        public dtoResult Add(DtoDatabase database, string dsnName)
        {
            m_databases[database.Name] = database;
            return dtoResult.Dto_Success;
        }

        public dtoResult Remove(string name, bool deleteDdf)
        {
            return m_databases.Remove(name) ? dtoResult.Dto_Success : dtoResult.Dto_NotFound;
        }
    }

    public interface DtoSession
    {
        DtoDatabases Databases { get; }
        dtoResult Connect(string serverName, string userName, string password);
        dtoResult Disconnect();
    }

    public class DtoSessionClass : DtoSession
    {
        public DtoDatabases Databases { get; } = new DtoDatabases();

        public dtoResult Connect(string serverName, string userName, string password)
        {
            return dtoResult.Dto_NoServer;
        }

        public dtoResult Disconnect()
        {
            return dtoResult.Dto_Success;
        }
    }
}
