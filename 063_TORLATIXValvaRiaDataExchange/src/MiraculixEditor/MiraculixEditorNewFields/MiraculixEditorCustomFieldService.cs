/*
 * Reads table and column metadata from the system database, keeping only the WCMETA and WCUSER
 * schemas. Each row is mapped to a VxObject carrying a Name and a Pk. One method groups column
 * objects under their table's Pk, and the other lists the tables alone. These two results have the
 * same shapes as the two arguments the custom field view model's constructor takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public class MiraculixEditorCustomFieldService : IMiraculixEditorCustomFieldService
    {
        public Dictionary<Guid, List<VxObject>> LoadTableColumnDictionary()
        {
            var tableList = new Dictionary<Guid, List<VxObject>>();

            // This is an inner join, so a table with no columns yields no rows and never becomes a
            // key.
            var query = from tab in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.TABLEDIR
                join col in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.VXCOLUMN
                on tab.TDIR_PK equals col.VX_Table_FK
                where tab.TDIR_Schema == "WCMETA" || tab.TDIR_Schema == "WCUSER"
                select new { tab , col };

            // The query runs when this loop enumerates it, and a new table VxObject is built on
            // every row.
            foreach (var query_entry in query)
            {
                var vxTable = CreateVxObjectTable(query_entry.tab);
                var vxColumn = CreateVxObjectColumn(query_entry.col);

                // Rows are grouped by table Pk. A table T with columns A and B gives two rows: the
                // first adds key T with [A], and the second appends B.
                if (tableList.ContainsKey(vxTable.Pk))
                {
                    tableList[vxTable.Pk].Add(vxColumn);
                }
                else
                {
                    tableList.Add(vxTable.Pk, new List<VxObject>(){vxColumn});
                }
            }

            return tableList;
        }

        public List<VxObject> LoadTables()
        {
            var tableList = new List<VxObject>();

            // There is no join here, so tables without columns still appear, unlike in the
            // dictionary's keys.
            var query = from tab in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.TABLEDIR
                where tab.TDIR_Schema == "WCMETA" || tab.TDIR_Schema == "WCUSER"
                select new { tab };

            foreach (var query_entry in query)
            {
                var vxTable = CreateVxObjectTable(query_entry.tab);
                tableList.Add(vxTable);
            }

            return tableList;
        }

        /// <summary>
        /// The Name comes from VX_Column and the Pk from VX_PK.
        /// </summary>
        private VxObject CreateVxObjectColumn(VXCOLUMN col)
        {
            return new VxObject()
            {
                Name = col.VX_Column,
                Pk = col.VX_PK
            };
        }

        /// <summary>
        /// The Name comes from TDIR_Key, and the Pk from TDIR_PK is the dictionary key used above.
        /// </summary>
        private VxObject CreateVxObjectTable(TABLEDIR tab)
        {
            return new VxObject()
            {
                Name = tab.TDIR_Key,
                Pk = tab.TDIR_PK
            };
        }
    }
}
