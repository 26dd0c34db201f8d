/*
 * Before import, for schema types that mention pacp, lacp or macp, copies each job's key into its
 * job number unless that key matches a participant name. RunPreImport first calls CheckStandard to
 * skip all other schemas. It then checks the user data set's JOB table against the meta data set's
 * PARTICIPANT table and commits the edits.
 */
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class PacpSpecificOperation
    {
        private const string JOB_TABLE = "JOB";
        private const string PARTICIPANT_TABLE = "PARTICIPANT";
        private const string PARTICIPANT_Name = "P_Name1";
        private const string JOB_KEY = "JOB_Key";
        private const string JOB_Number = "JOB_Number";

        public void RunPreImport(FileName fileName)
        {
            // CheckStandard returns true for schemas outside pacp, lacp and macp, so those files
            // return here unchanged.
            if (CheckStandard(fileName))
               return;
            ChangeJobNumberToJobKey(fileName.ImportWcuserData, fileName.ImportWcmetaData);
        }

        private static bool CheckStandard(FileName fileName)
        {
            if (!fileName.SchemaType.ToLowerInvariant().ContainsCaseLess("pacp")
                && !fileName.SchemaType.ToLowerInvariant().ContainsCaseLess("lacp")
                && !fileName.SchemaType.ToLowerInvariant().ContainsCaseLess("macp")
                )
                return true;
            return false;
        }

        private void ChangeJobNumberToJobKey(DataSet importWcuserData, DataSet importWcmetaData)
        {
            if (!importWcuserData.Tables.Contains(JOB_TABLE))
                return;

            List<string> participants = new List<string>();
            if (importWcmetaData.Tables.Contains(PARTICIPANT_TABLE))
            {
                // Collects distinct, non-empty P_Name1 values. A missing PARTICIPANT table leaves
                // the list empty, so every job key is then copied.
                participants.AddRange(importWcmetaData.Tables[PARTICIPANT_TABLE]
                                .AsEnumerable()
                                .Where(t => !string.IsNullOrEmpty(Convert.ToString(t[PARTICIPANT_Name])))
                                .Select(t => t.Field<string>(PARTICIPANT_Name))
                                .DistinctBy(t => t));
            }
                

            foreach (DataRow row in importWcuserData.Tables[JOB_TABLE].Rows)
            {
                var jobKey = Convert.ToString(row[JOB_KEY]) ?? string.Empty;
                // Example: with participants {"A"}, a row keyed "A" keeps its number, while a row
                // keyed "B" gets JOB_Number "B".
                if (!participants.Contains(jobKey))
                    row[JOB_Number] = row[JOB_KEY];
            }
                
            // Commits the edits so the rows no longer count as modified.
            importWcuserData.AcceptChanges();

        }
    }
}
