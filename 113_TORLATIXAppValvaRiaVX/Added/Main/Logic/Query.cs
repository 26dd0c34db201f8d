using System;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// The work order queries the main window runs by name (RunFunction_ExecuteWorkOrderQuery, "GAEBSTATUS"): the
    /// positions of a work order's variant that are finished (rehabilitated), with their GAEB status.
    /// </summary>
    public class Query
    {
        /// <summary>The predefined position sets: InUse, the positions of the variant as they stand.</summary>
        public enum Predefined
        {
            InUse
        }

        private readonly WCProject _project;

        private Query(WCProject project)
        {
            _project = project;
        }

        public static Query PrepareQuery(WCProject project, Predefined predefined, bool refresh)
        {
            return new Query(project);
        }

        /// <summary>
        /// The finished positions of the job variant (table JOBPOS: POS_PK, POS_Number, POS_Object, POS_GAEBStatus),
        /// in position order; null when there is none.
        /// </summary>
        public DataSet Execute_WorkOrderRehabilitated(Guid jobVariantPk)
        {
            var positions = _project.UserDatabase.ExecuteFunc(context => context.JOBPOS
                .Where(p => p.POS_JobVariant_FK == jobVariantPk && p.POS_Finished == true)
                .OrderBy(p => p.POS_Number)
                .Select(p => new { p.POS_PK, p.POS_Number, p.POS_Object, p.POS_GAEBStatus })
                .ToArray());
            if (positions.Length == 0)
                return null;

            var table = new DataTable("JOBPOS");
            table.Columns.Add("POS_PK", typeof(Guid));
            table.Columns.Add("POS_Number", typeof(int));
            table.Columns.Add("POS_Object", typeof(string));
            table.Columns.Add("POS_GAEBStatus", typeof(string));
            foreach (var p in positions)
                table.Rows.Add(p.POS_PK, (object)p.POS_Number ?? DBNull.Value, p.POS_Object, p.POS_GAEBStatus);
            var dataSet = new DataSet();
            dataSet.Tables.Add(table);
            return dataSet;
        }
    }
}
