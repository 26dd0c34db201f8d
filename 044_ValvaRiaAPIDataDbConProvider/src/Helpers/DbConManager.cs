/*
 * Tracks whether a DbConnection was opened for one piece of work, so it can be returned to its
 * earlier state: StartUsing opens it only if it was closed and remembers that, and FinishUsing
 * closes it only in that case.
 */
using System.Data;
using System.Data.Common;

namespace ValvaRia.API.Data.DbConProvider.Helpers
{
    class DbConManager
    {
        public DbConManager(DbConnection connection)
        {
            Connection = connection;
        }

        public void StartUsing()
        {
            IsBeingUsed = true;
            WasClosedOnStart = Connection.State == ConnectionState.Closed;
            if (WasClosedOnStart)
                Connection.Open();
        }

        public void FinishUsing()
        {
            // Calling this a second time, or without StartUsing, does nothing, because IsBeingUsed
            // is then false.
            if (IsBeingUsed && WasClosedOnStart) Connection.Close();
            IsBeingUsed = false;
        }

        public DbConnection Connection
        {
            get; private set;
        }

        public bool WasClosedOnStart
        {
            get; private set;
        }

        public bool IsBeingUsed
        {
            get; private set;
        }
    }
}
