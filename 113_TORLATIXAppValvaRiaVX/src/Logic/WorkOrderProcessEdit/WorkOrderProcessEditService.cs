/*
 * The service reads the work-process types from the meta database and builds protocol grid columns
 * from the template view keyed "grid_jobposcost". For each template column, Name and HeaderText
 * are set from its caption, Tag holds the bound column name and ValueType comes from the column's
 * data-type code. The view model later turns HeaderText or Tag into DataTable column names and
 * uses Tag as the caption, so these three properties set the whole table layout.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    public class WorkOrderProcessEditService
    {
        private WCProject m_project;

        public WorkOrderProcessEditService(WCProject project)
        {
            m_project = project;
        }

        /// <summary>
        /// Read through the project on every access, not cached.
        /// </summary>
        private WCMETAEntities MetaDatabase { get => m_project.UserDatabase.MetaDatabase.Entity; }

        public List<WorkOrderProcessTypeModel> GetWorkProcessTypes()
        {
            // ToList runs the query at once, giving one model per WORKPROC row.
            return MetaDatabase.WORKPROC
                               .Select(r => new WorkOrderProcessTypeModel()
                               {
                                   Key = r.WP_Key,
                                   PK = r.WP_PK
                               }).ToList();
        }

        public List<DataGridViewColumn> GetProtocolColumns()
        {
            var progView = m_project.SystemDatabase.PROGVIEWS("T0.PV_Key = 'grid_jobposcost'", "", 0, 0);

            // Only the first matching view record is used. A missing record ends the method with
            // null.
            var progViewPK = progView?.FirstOrDefault()?.PV_PK;

            if (progViewPK == null)
                return null;

            // Select is lazy, so each template column is converted only while the loop below runs.
            // items is null when no template view has that PK.
            var items = m_project.CurrentTemplateSection.Views.FirstOrDefault(view => view.Id == progViewPK)
                                                 ?.Columns.Select(col => col.ToUserColumn(m_project.CurrentTemplateSection));

            if (items == null)
                return null;

            List<DataGridViewColumn> colCollection = new List<DataGridViewColumn>();

            foreach (var baseView in items)
            {
                DataGridViewColumn pColumn = GetColumnFromTemplate(baseView.COL_DataType);
                // Name and header share the caption. Because the view model uses HeaderText as the
                // column name, two template columns with the same caption make
                // DataColumnCollection.Add throw DuplicateNameException.
                pColumn.HeaderText = pColumn.Name = baseView.COL_Caption;
                pColumn.Tag = baseView.COL_Bound_Column;
                pColumn.ValueType = GetDataTypeFromTemplate(baseView.COL_DataType);

                colCollection.Add(pColumn);
            }

            return colCollection;
        }

        /// <summary>
        /// Only "BOL" gives a check box. "DAT" gives a text box with the short-date format "d", and
        /// every other code, including unknown ones, gives a plain text box.
        /// </summary>
        private static DataGridViewColumn GetColumnFromTemplate(string colDataType)
        {
            DataGridViewColumn pColumn;

            switch (colDataType)
            {
                case "TXT":
                    pColumn = new DataGridViewTextBoxColumn();
                    break;
                case "INT":
                case "DEC":
                    pColumn = new DataGridViewTextBoxColumn();

                    break;
                case "BOL":
                    pColumn = new DataGridViewCheckBoxColumn();
                    break;
                case "DAT":
                    pColumn = new DataGridViewTextBoxColumn();
                    pColumn.DefaultCellStyle.Format = "d";

                    break;
                default:

                    pColumn = new DataGridViewTextBoxColumn();

                    break;
            }

            return pColumn;
        }

        /// <summary>
        /// "TIM" maps to decimal here, although GetColumnFromTemplate treats it as a plain text
        /// column. Unknown codes map to string; for example, "DEC" gives a text box holding
        /// decimal.
        /// </summary>
        private Type GetDataTypeFromTemplate(string colDataType)
        {
            switch (colDataType)
            {
                case "INT":
                    return typeof(int);

                case "BOL":
                    return typeof(bool);

                case "DEC":
                case "TIM":
                    return typeof(decimal);

                case "DAT":
                    return typeof(DateTime);

                default:
                    return typeof(string);
            }
        }
    }
}
