/*
 * The view model holds the work-process types, a template protocol table built from grid columns,
 * and a dictionary from each type's PK to that type's own table. Column names come from either the
 * header text or the bound name in Tag, while the caption is always the bound name. The swap in
 * the presenter relies on this: in the default mode it toggles between the two, and in bound-name
 * mode both are equal.
 */
using TORLATIX.Core.Unfolding.Base.FileAccess;
using TORLATIX.Core.Unfolding.Base.FileAccess.UnfolderFile;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    public class WorkOrderProcessEditViewModel
    {
        public List<WorkOrderProcessTypeModel> WorkProcessTypes { get; set; }

        public DataTable TypeProtocolsDataTable { get; set; }


        public Dictionary<Guid, DataTable> WorkProcessTypeProtocols { get; set; }

        public WorkOrderProcessEditViewModel()
        {
            WorkProcessTypes = new List<WorkOrderProcessTypeModel>();
            WorkProcessTypeProtocols = new Dictionary<Guid, DataTable>();
        }

        public DataTable GetTypeProtocols(Guid pk)
        {
            // An unknown PK gives null instead of throwing.
            if (!WorkProcessTypeProtocols.ContainsKey(pk)) return null;
            return WorkProcessTypeProtocols[pk];
        }

        public void CreateTypeProtocolsDataTable(List<DataGridViewColumn> protocolCols, bool useBoundColumnAsColumnName = false)
        {
            // Replaces the template. Tables already cloned from an earlier template keep their old
            // columns.
            TypeProtocolsDataTable = new DataTable("WorkProcessProtocol");

            foreach (var c in protocolCols)
            {
                DataColumn pColumn = null;

                if (useBoundColumnAsColumnName)
                    pColumn = new DataColumn(c.Tag.ToString(), c.ValueType);
                else
                    pColumn = new DataColumn(c.HeaderText, c.ValueType);


                pColumn.Caption = c.Tag.ToString();
                TypeProtocolsDataTable.Columns.Add(pColumn);
            }
        }
    }
}
