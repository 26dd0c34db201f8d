/*
 * Makes sure there is a default job of type "TVI". If a non-deleted TVI job is already flagged as
 * default, nothing happens. Otherwise the first non-deleted TVI job is marked as default, updated
 * and committed.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.DataFixes
{
    public class SetDefaultProjectJob
    {

        /// <summary>
        /// Entry point that builds a job for the given database and runs it once.
        /// </summary>
        public static void Run(UserDatabase userDatabase)
        {
            new SetDefaultProjectJob(userDatabase).Run();
        }

        private readonly UserDatabase m_userDatabase;

        public SetDefaultProjectJob(UserDatabase userDatabase)
        {
            this.m_userDatabase = userDatabase;
        }

        public void Run()
        {
            // JOB_IsDefault is nullable, so it is checked for null before the cast to bool.
            var tviIsDefault = m_userDatabase.Entity.JOB.Where(item => item.JOB_Deleted == null && item.JOB_IsDefault != null && (bool)item.JOB_IsDefault && item.JOB_Type == "TVI").FirstOrDefault();
            if (tviIsDefault != null)
            {
                return;
            }

            var TviType = m_userDatabase.Entity.JOB.Where(r => r.JOB_Type == "TVI" && r.JOB_Deleted == null).FirstOrDefault();
            if (TviType == null)
            {
                return;
            }
            TviType.JOB_Type = "TVI";
            TviType.JOB_IsDefault = true;
            m_userDatabase.Update(TviType);
            ((TORLATIX.ValvaRia.Database.Database)m_userDatabase).Commit(true, false);
        }
    }
}
