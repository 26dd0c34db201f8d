using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The edit grid of an object window: shows one record (EditRecord, NewRecord) in the columns of
    /// the template's edit view, keeps what the user types in the columns (GridColumn.ValueNew) and on
    /// UpdateData asks BeforeSave, writes the changed values into the record, saves the project's
    /// database and tells AfterSave; CancelData goes back to the record's values.
    /// </summary>
    public class GridEdit : GridBase
    {
        public class EditRecordEventArgs : EventArgs
        {
            public object Record { get; set; }

            public bool IsNewRecord { get; set; }

            public bool Cancel { get; set; }

            public List<GridColumn> ChangedColumns { get; set; } = new List<GridColumn>();

            public bool AllMandatoryFieldsFilled { get; set; } = true;
        }

        public delegate void EditRecordHandler(EditRecordEventArgs e);

        public event EditRecordHandler BeforeSave;

        public event EditRecordHandler AfterSave;

        private GridColumn m_FirstCell, m_LastCell;

        public GridEdit()
        {
            UltraGrid.CellChange += (s, e) => DataModified = true;
            UltraGrid.AfterCellUpdate += (s, e) => DataModified = true;
        }

        public object CurrentRecord { get; private set; }

        public bool IsNewRecord { get; set; }

        /// <summary>True once a value was typed since the record was shown.</summary>
        public bool DataModified { get; private set; }

        /// <summary>The edit grid Tab leaves to after the last editable cell (and back from the first).</summary>
        public GridEdit NextGridEdit { get; set; }

        public GridEdit PreviousGridEdit { get; set; }

        public override void SetView(Template.WCTemplate template, Data.EF.USRCOL[] columns, string viewName, System.Drawing.Color color, System.Drawing.Font themeFont = null, System.Drawing.Font themeHeadFont = null, bool forceReload = false)
        {
            base.SetView(template, columns, viewName, color, themeFont, themeHeadFont, forceReload);
            if (CurrentRecord != null) Show(CurrentRecord, IsNewRecord);
        }

        public void EditRecord(object record) => Show(record, false);

        /// <summary>Shows a record just created, with the template's defaults in its empty columns.</summary>
        public void NewRecord(object record)
        {
            Show(record, true);
            foreach (var c in AllColumns.Where(c => c.IsEmpty && !c.IsReadOnly))
                c.ApplyDefaultValuesFromTemplateIfNotNull();
            UltraGrid.Refresh();
        }

        private void Show(object record, bool isNew)
        {
            CurrentRecord = record;
            IsNewRecord = isNew;
            foreach (var c in AllColumns) c.Load(record);
            DataModified = false;
            m_Records.Set(record == null ? new object[0] : new[] { record });
            if (UltraGrid.Rows.Count > 0) UltraGrid.ActiveRow = UltraGrid.Rows[0];
        }

        public EditRecordEventArgs CreateEditRecordEventArgs()
        {
            ExitEditMode();
            return new EditRecordEventArgs
            {
                Record = CurrentRecord,
                IsNewRecord = IsNewRecord,
                ChangedColumns = AllColumns.Where(c => c.ValueChanged).ToList(),
                AllMandatoryFieldsFilled = !GetMissingMandatoryFields().Any()
            };
        }

        /// <summary>The captions of the visible mandatory columns that have no value.</summary>
        public IEnumerable<string> GetMissingMandatoryFields() =>
            AllColumns.Where(c => c.Mandatory == true && c.IsEmpty && !(c.GridCol?.Hidden ?? false)).Select(c => c.Caption).ToList();

        /// <summary>Saves the typed values into the record and the database; false when BeforeSave cancelled.</summary>
        public bool UpdateData()
        {
            if (CurrentRecord == null) return true;
            var e = CreateEditRecordEventArgs();
            BeforeSave?.Invoke(e);
            if (e.Cancel) return false;
            foreach (var c in e.ChangedColumns) c.UpdateRecord(CurrentRecord);
            m_Project?.UserDatabase.Commit();
            foreach (var c in AllColumns) c.Load(CurrentRecord);
            DataModified = false;
            AfterSave?.Invoke(e);
            IsNewRecord = false;
            return true;
        }

        /// <summary>Forgets the typed values: the columns show the record's again.</summary>
        public void CancelData()
        {
            ExitEditMode();
            foreach (var c in AllColumns) c.Revert();
            DataModified = false;
            UltraGrid.Refresh();
        }

        public void ActivateFirstEditableCell()
        {
            UltraGrid.ActiveCell = null;
            MoveToEditableCell(false);
        }

        /// <summary>Notes the first and last editable cell, where Tab goes on to the previous or next edit grid.</summary>
        public void SetFirstLastCell()
        {
            var editable = AllColumns.Where(c => c.GridCol != null && !c.GridCol.Hidden && c.GridCol.CellActivation == Activation.AllowEdit)
                                     .OrderBy(c => c.GridCol.Header.VisiblePosition).ToList();
            m_FirstCell = editable.FirstOrDefault();
            m_LastCell = editable.LastOrDefault();
        }

        /// <summary>Names the two picks of the inspection direction by the section's start and end node.</summary>
        public void CorrectInspectionDirectionValueList(string fromNode, string toNode)
        {
            var list = AllColumns.FirstOrDefault(c => c.Key == "INS_InspectionDir")?.GridCol?.ValueList as ValueList;
            if (list == null) return;
            foreach (ValueListItem item in list.ValueListItems)
            {
                switch (item.DataValue?.ToString())
                {
                    case "1": item.DisplayText = $"{fromNode} {TranslationsFromGridDataSource.DownstreamLabel()} {toNode}"; break;
                    case "2": item.DisplayText = $"{toNode} {TranslationsFromGridDataSource.UpstreamLabel()} {fromNode}"; break;
                }
            }
            UltraGrid.Refresh();
        }

        protected override object ReadCell(GridColumn column, object record) => column.ValueNew;

        protected override void WriteCell(GridColumn column, object record, object value)
        {
            column.ValueNew = column.ConvertValue(value);
            DataModified = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && !e.Control)
            {
                var at = AllColumns.FirstOrDefault(c => c.GridCol != null && c.GridCol == UltraGrid.ActiveCell?.Column);
                var target = e.Shift ? (at == m_FirstCell ? PreviousGridEdit : null) : (at == m_LastCell ? NextGridEdit : null);
                if (target != null)
                {
                    ExitEditMode();
                    target.Focus();
                    target.ActivateFirstEditableCell();
                    e.Handled = true;
                    return;
                }
                if (MoveToEditableCell(e.Shift)) { e.Handled = true; return; }
            }
            base.OnKeyDown(e);
        }

        private void ExitEditMode()
        {
            if (UltraGrid.ActiveCell?.IsInEditMode == true) UltraGrid.PerformAction(UltraGridAction.ExitEditMode);
        }
    }
}
