using System;
using TORLATIX.Core;
using System.Data;
using System.Linq;
using System.Web;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Security.Cryptography;

// meta backweb data service
namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class MetaService : IMetaService {
        private void Error(string method, System.Exception err) {
            if(m_consoleEnabled) {
                string line = "MetaService." + method + ". Error = " + err.Message;
                if(MetaService.m_onMessage != null) MetaService.m_onMessage(this, line, ConsoleColor.Blue, ConsoleColor.Red);
            }
        }

        // traceEnabled - trace Open/Completed methods + other traces
        // consoleEnabled - trace onscreen
        // if !forceClose then try to not let either the connection or context close after service is invoked

        static MetaService() {
            // Defaults are no tracing and keeping the connection open.
            m_consoleEnabled = false;
            m_traceEnabled = false;
            m_keepAlive = true;
            m_serviceVersion = null;
            m_message = null;
        }

        private void Close(string method, bool force) {
            // onscreen debug help..
            if(m_traceEnabled && m_consoleEnabled) {
                string line = "MetaService." + method + ". forceClose=" + force;
                if(MetaService.m_onMessage != null) {
                    MetaService.m_onMessage(this, line, ConsoleColor.Blue, ConsoleColor.Black);
                    // Only Unchanged, Added and Modified entries are counted, so pending deletes
                    // do not show in this trace figure.
                    var m = m_entity.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified);
                    MetaService.m_onMessage(this, "ObjectStateManager.ObjectStateEntries=" + m.Count(), ConsoleColor.Blue, ConsoleColor.Black);
                }
            }

            if(!m_keepAlive || force){
                try {
                    // A negative repository number means there is no shared context slot to
                    // dispose.
                    if(m_repositoryNumber >= 0) {
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
                    }
                }
                catch (Exception e) { Error("Close(force!)", e); }
                // Runs even when disposing failed, because the catch above only reports the error.
                InitEntityDataSource(true);
            }
        }

        // m_entity is DataContextObject, which requires explicit save!
        // save changes at caller level or by force
        private void Save(ref Business.ObjectState state) {
            // With keep-alive on, nothing is saved here and changes stay pending in the context.
            if(!m_keepAlive){
                try {
                    // If SaveChanges throws, AcceptAllChanges is skipped and the error is
                    // reported and returned in the caller's state.
                    m_entity.SaveChanges();
                    m_entity.AcceptAllChanges();
                }
                catch (Exception e) { Error("Save", e); state = new Business.ObjectState(e); }
            }
        }
    }
}
