/*
 * Wraps a DbConnection together with connection-string parts and a file-based flag, and lends it
 * out through paired StartUsing and FinishUsing calls. StartUsing opens the connection only if it
 * is closed and records that in the returned token. FinishUsing closes the connection only when
 * that token says so, which means nested users leave it open for the caller that opened it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace TORLATIX.UniDataProvider.RDB
{
    class ConWrapper<T> where T : DbConnection
    {
        public ConWrapper(T con, bool fileBased)
        {
            this.Connection = con;
            this.IsFileBased = fileBased;
        }

        public T Connection { get; }
        public bool IsFileBased { get; private set; }
        public Dictionary<string, string> ConStringOptions { get; set; } = new Dictionary<string, string>();

        public string ConnectionString { get { return Connection.ConnectionString; } }
        public string ConStringDatasource { get; set; }
        public string ConStringUser { get; set; }
        public string ConStringPassword { get; set; }
        public string ConStringDatabase { get; set; }
        public string FullFilename { get; private set; }

        public ConUseToken StartUsing()
        {
            var token = new ConUseToken();
            
            // Any state other than Closed leaves CloseOnFinish false. For example, an inner
            // StartUsing during an outer one gets a token that does not close the connection.
            if (Connection.State == System.Data.ConnectionState.Closed)
            {
                token.CloseOnFinish = true;
                Connection.Open();
            }
            
            return token;
        }

        public void FinishUsing(ConUseToken token)
        {
            if (token.CloseOnFinish)
            {
                Connection.Close();
            }
        }
    }

    class ConUseToken
    {
        public ConUseToken() { }
        public bool CloseOnFinish { get; set; }
    }
}
