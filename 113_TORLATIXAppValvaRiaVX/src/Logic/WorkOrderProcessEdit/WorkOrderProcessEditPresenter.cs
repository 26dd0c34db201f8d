/*
 * The presenter runs an editor that keeps one protocol table for each work-process type and stores
 * each table as an XML file in DataRoot\Common\WorkProcessProtocols, named after the type's GUID.
 * Initialize sets the order of steps: it gets the types and grid columns from the service, builds
 * a template table, gives each type a clone of it, fills the clones from disk and only then shows
 * the view. In memory, column names are the header texts and captions are the bound column names.
 * Reading and writing swap these, so the files use the bound names. The static
 * GetWorkProcTypeProtocols reads one such file directly with bound names.
 */
using TORLATIX.Core;
using TORLATIX.Core.Unfolding.Base.FileAccess;
using TORLATIX.Core.Unfolding.Base.FileAccess.UnfolderFile;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    internal class WorkOrderProcessEditPresenter
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard.WorkOrderProcessEditPresenter";

        IWorkOrderProcessEditView m_view;
        WorkOrderProcessEditService m_service;
        WorkOrderProcessEditViewModel m_model;

        public List<DataGridViewColumn> ProtocolColumns { get; set; }

        /// <summary>
        /// The table chosen by SetCurrentProtocolDataTable, which the add and delete methods
        /// change. It is null before any selection and after an unknown key is selected.
        /// </summary>
        DataTable m_currentTypeProtocols;

        public WorkOrderProcessEditPresenter(IWorkOrderProcessEditView view, WCProject project)
        {
            m_view = view;
            m_service = new WorkOrderProcessEditService(project);
            m_model = new WorkOrderProcessEditViewModel();
        }

        public void Initialize()
        {
            m_model.WorkProcessTypes = m_service.GetWorkProcessTypes();
            ProtocolColumns = m_service.GetProtocolColumns();

            // Without columns, no tables are built and the view is never shown.
            if (ProtocolColumns == null)
            {
                m_view.ShowMessageToUser(Translation.Msg(CLASS_NAME, "WorkOrderProcessEdit_NoProtocolColumns", "Couldn't load work order process protocols information"));
                return;
            }

            // Called without the bound-name flag, so column names are header texts and captions
            // are bound names.
            m_model.CreateTypeProtocolsDataTable(ProtocolColumns);

            // Must run before Load, which only reads files for types already in the dictionary.
            // Dictionary.Add throws on a key that is already there, so a second Initialize, or two
            // types with the same PK, fails at this point.
            FillInTypeProtocolsDictionary();

            Load();

            m_view.Show(m_model);
        }

        public bool Save()
        {
            string strXMLDirName = "WorkProcessProtocols";

            string strLCTPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", strXMLDirName);

            if (!Directory.Exists(strLCTPath))
                Directory.CreateDirectory(strLCTPath);

            foreach (var item in m_model.WorkProcessTypeProtocols)
            {
                // item.Key is the type's Guid, so the file name is its 36-character hyphenated
                // form plus ".xml".
                string strOutputLCTPath = Path.Combine(strLCTPath, $"{item.Key.ToString()}.xml");

                var data = item.Value;

                // A table with no rows writes nothing, and any file already stored for that type
                // is removed.
                if (data.Rows.Count == 0)
                {
                    File.Delete(strOutputLCTPath);
                    continue;
                }

                // The table carries the bound names while writing and gets the header texts back afterwards.
                SwitchColumnName(data);

                data.WriteXml(strOutputLCTPath);
                // The second swap restores the header texts that the grid binds to.
                SwitchColumnName(data);
            }

            return true;
        }

        public bool Load()
        {
            string strXMLDirName = "WorkProcessProtocols";

            string strLCTPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", strXMLDirName);

            if (!Directory.Exists(strLCTPath))
                Directory.CreateDirectory(strLCTPath);

            foreach (var item in m_model.WorkProcessTypeProtocols)
            {
                string strOutputLCTPath = Path.Combine(strLCTPath, $"{item.Key.ToString()}.xml");

                // A type with no file keeps its empty clone.
                if (!File.Exists(strOutputLCTPath))
                    continue;

                // ReadXml matches file elements to columns by name, so the columns must have the
                // bound names while it reads.
                SwitchColumnName(item.Value);
                item.Value.ReadXml(strOutputLCTPath);
                SwitchColumnName(item.Value);
            }

            return true;
        }

        /// <summary>
        /// Applying this twice restores the table. For example, ColumnName "Cost" with Caption
        /// "JP_COST" becomes ColumnName "JP_COST" with Caption "Cost".
        /// </summary>
        private static void SwitchColumnName(DataTable dt)
        {
            foreach (DataColumn c in dt.Columns)
            {
                string strCaption = c.Caption;
                c.Caption = c.ColumnName;
                c.ColumnName = strCaption;
            }
        }

        public DataTable SetCurrentProtocolDataTable(Guid pk)
        {
            // The model returns null for a PK that is not in the dictionary.
            m_currentTypeProtocols = m_model.GetTypeProtocols(pk);
            return m_currentTypeProtocols;
        }

        public void FillInTypeProtocolsDictionary()
        {
            foreach (var workType in m_model.WorkProcessTypes)
            {
                m_model.WorkProcessTypeProtocols.Add(workType.PK, m_model.TypeProtocolsDataTable.Clone());
            }
        }

        public void AddProtocolToCurrentDataTable()
        {
            if (m_currentTypeProtocols == null)
                return;

            m_currentTypeProtocols?.Rows.Add();
        }

        public void DeleteProtocolsFromCurrentDataTable(DataGridViewSelectedRowCollection selectedRows)
        {
            var rowsToRemove = new List<DataRow>();
            // Rows are collected first and removed afterwards, because removing during the loop
            // would shift the indexes of the rows still to be looked up. A grid index with no
            // matching table row is skipped: with 3 table rows, index 3 is ignored.
            for (int i = selectedRows.Count - 1; i >= 0; i--)
            {
                int rowIndex = selectedRows[i].Index;

                if (rowIndex > (m_currentTypeProtocols.Rows.Count - 1))
                    continue;

                rowsToRemove.Add(m_currentTypeProtocols.Rows[rowIndex]);
            }

            foreach (var row in rowsToRemove)
                m_currentTypeProtocols.Rows.Remove(row);
        }

        public void DeleteLastProtocol()
        {
            if (m_currentTypeProtocols == null)
                return;

            int count = m_currentTypeProtocols.Rows.Count;

            if (count == 0)
                return;

            m_currentTypeProtocols.Rows.RemoveAt(count - 1);
        }

        /// <summary>
        /// Returns null when the folder is missing or the columns cannot be resolved. Returns a
        /// table with no columns when the key has no file. Otherwise it returns a table whose
        /// column names are already the bound names, so it is read without any swap.
        /// </summary>
        public static DataTable GetWorkProcTypeProtocols(WCProject project, string key)
        {
            string strXMLDirName = "WorkProcessProtocols";

            string strLCTPath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", strXMLDirName);

            if (!Directory.Exists(strLCTPath))
                return null;

            string strOutputLCTPath = Path.Combine(strLCTPath, $"{key}.xml");

            if (!File.Exists(strOutputLCTPath))
                return new DataTable();

            var workOrderProcessEditViewModel = new WorkOrderProcessEditViewModel();
            var workOrderProcessEditService = new WorkOrderProcessEditService(project);

            var protocolColumns = workOrderProcessEditService.GetProtocolColumns();

            if (protocolColumns == null)
                return null;

            workOrderProcessEditViewModel.CreateTypeProtocolsDataTable(protocolColumns, true);

            DataTable table = workOrderProcessEditViewModel.TypeProtocolsDataTable.Clone();

            table.ReadXml(strOutputLCTPath);

            return table;
        }
    }
}
