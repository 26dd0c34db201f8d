/*
 * Edits a node-wizard row for a node entry, linking its grid columns to one another. After the
 * base control builds its edit columns, UpdateEditColumns hooks the editors. Leaving the
 * entry-type cell enables or disables the virtual flow columns and narrows the section
 * autocomplete to sections joined to the node. Leaving the section-key cell locks or unlocks the
 * section-type column. ResetGridColumnInfos reapplies the grid configuration and recomputes the
 * same states. Every step works on band 0 and row 0, so the grid is expected to hold a single row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Rehab;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
	public class NodeWizardObjectEditDesignerControl : ObjectEditControl<NodeWizardRowModel>
	{
		private IContainer components;

		/// <summary>
		/// These virtual flow columns are editable only when the entry type is "INL" or "OUL".
		/// </summary>
		private readonly string[] _entryVirtualcolumnNames =
		{
			"V_NOE_FlowFrom",
			"V_NOE_FlowTo",
		};

		public NodeWizardObjectEditDesignerControl()
		{
			InitializeComponent();
		}

		public override void UpdateEditColumns(bool addEvents = true)
		{
			base.UpdateEditColumns(addEvents);

			var band = Grid.DisplayLayout.Bands[0];
			// Despite its name, flowColumn is the column bound to the entry type (NOE_Type), and
			// its editor receives the type-selection handler.
			var nodeTypeColumnInfo =
				DataSource.Columns.FirstOrDefault(c => c.BoundColumn == Table.MetaData_.NOE_Type);
			var flowColumn = nodeTypeColumnInfo != null
				? band.Columns[nodeTypeColumnInfo.BoundColumn]
				: null;

			// Despite its name, typeColumn is the section reference column that shows the section
			// key. Leaving it re-evaluates whether the section type column can be edited.
			var typeColumnInfo =
				DataSource.Columns.FirstOrDefault(
					c => c.Reference == Table.MetaData_.NOE_Section_REF && c.RefDisplayPropertyName == Table.MetaData_.OBJ_Key);
			var typeColumn = typeColumnInfo != null ? band.Columns[typeColumnInfo.BoundColumn] : null;

			if (flowColumn != null)
			{
				flowColumn.Editor.BeforeExitEditMode += OnNodeEntryTypeSelectionChanged;
			}

			if (typeColumn != null)
			{
				typeColumn.Editor.BeforeExitEditMode += (s, e) => UpdateSectionRefTypeColumn();
			}
		}

		public void OnNodeEntryTypeSelectionChanged(object sender, EventArgs e)
		{
			var editor = sender as EditorWithText;

			// BeforeExitEditMode can fire when the editor is not in edit mode. Only a real edit
			// goes on to update the columns and the autocomplete.
			if (editor == null || !editor.IsInEditMode)
				return;

			
			var value = editor.Value as string;

			UpdateNodeEntryVirtualFlowColumns(value);
			AfterRefreshAutoCompleteEditor(value);
		}

		/// <summary>
		/// Derives the initial state from the stored entry type of the first data row, not from an
		/// editor value.
		/// </summary>
		private void UpdateNodeEntryVirtualFlowColumns()
		{
			var entry = DataSource?.FirstOrDefault()?.DataObject as NODENTRY;

			if (entry != null)
			{
				UpdateNodeEntryVirtualFlowColumns(entry.NOE_Type);
				AfterRefreshAutoCompleteEditor(entry.NOE_Type);
			}
		}

		private void UpdateSectionRefTypeColumn()
		{
			var model = Grid.Rows[0].ListObject as NodeWizardRowModel;
			var nodeTypeColumnInfo =
				DataSource.Columns.FirstOrDefault(
					c => c.Reference == Table.MetaData_.NOE_Section_REF && c.RefDisplayPropertyName == Table.MetaData_.OBJ_Type);
			var flowColumn = nodeTypeColumnInfo != null
				? Grid.DisplayLayout.Bands[0].Columns[nodeTypeColumnInfo.BoundColumn]
				: null;

			if (flowColumn == null)
				return;

			var typeColumnInfo =
				DataSource.Columns.FirstOrDefault(
					c => c.Reference == Table.MetaData_.NOE_Section_REF && c.RefDisplayPropertyName == Table.MetaData_.OBJ_Key);

			if (typeColumnInfo != null)
			{
				var value = model.GetValue(typeColumnInfo);
				// The section type is editable only when no section key is set, or when the key
				// refers to a section created during this edit. An existing section keeps its
				// type, so the column is disabled.
				var isNew = value == null || model.ReferenceCreated(typeColumnInfo);

				flowColumn.CellActivation = isNew
					? Activation.AllowEdit
					: Activation.Disabled;
			}
		}

		public void UpdateNodeEntryVirtualFlowColumns(string value)
		{
			// A null or empty type leaves the current activation unchanged.
			if (string.IsNullOrEmpty(value))
				return;

			var columns = Grid.DisplayLayout.Bands[0].Columns;
			var cols = _entryVirtualcolumnNames
				.Where(c => columns.Exists(c))
				.Select(c => columns[c]);

			// For example, "INL" enables both flow columns, while "UKN" or any other type disables
			// them. Columns missing from the band are skipped.
			var state = value == "INL" || value == "OUL" 
				? Activation.AllowEdit 
				: Activation.Disabled;

			foreach (var col in cols)
			{
				col.CellActivation = state;
			}
		}

		private void AfterRefreshAutoCompleteEditor(string value)
		{
			var entry = DataSource?.FirstOrDefault()?.DataObject as NODENTRY;

			if (entry == null)
				return;

			var cell = Grid.Rows[0].Cells.Cast<UltraGridCell>().FirstOrDefault(c => c.Column.Key.Contains(Table.MetaData_.NOE_Section_REF));

			if (cell == null)
				return;

			var autocomplete = cell.EditorComponentResolved as AutoCompleteEditor;

			if (autocomplete != null)
			{
				var predicate = GetAutoCompletePredicate(value, entry.NOE_Node_FK);

				// A null predicate, for a type other than "INL", "OUL" or "UKN", sets the update
				// handler to null.
				autocomplete.OnAutoCompleteSourceUpdate =
					predicate != null
						? autocomplete.SetSectionUpdateHandler(predicate)
						: null;
			}
		}

		private Expression<Func<SECTION, bool>> GetAutoCompletePredicate(string value, Guid nodeId)
		{
			// "INL" matches sections whose to-node is this node, "OUL" matches sections whose
			// from-node is this node, and "UKN" matches either.
			switch (value)
			{
				case "INL":
					return (section => section.OBJ_ToNode_REF == nodeId);
				case "OUL":
					return (section => section.OBJ_FromNode_REF == nodeId);
				case "UKN":
					return (section => section.OBJ_FromNode_REF == nodeId || section.OBJ_ToNode_REF == nodeId);
				default:
					return null;
			}
		}

		protected void AfterRefreshAutoCompleteEditor(UltraGridCell cell, AutoCompleteEditor autocomplete)
		{
			if (!cell.Column.Key.Contains(Table.MetaData_.NOE_Section_REF))
				return;

			var model = Grid.Rows[0].ListObject as NodeWizardRowModel;
			var nodeEntry = model?.DataObject as NODENTRY;

			if (nodeEntry == null)
				return;

			Expression<Func<SECTION, bool>> predicate = null;
			// This mapping is the reverse of GetAutoCompletePredicate: "INL" matches on the
			// from-node, and every other type, including null, matches on the to-node.
			if (nodeEntry.NOE_Type == "INL")
			{
				predicate = (section => section.OBJ_FromNode_REF == nodeEntry.NOE_Node_FK);
			}
			else
			{
				predicate = (section => section.OBJ_ToNode_REF == nodeEntry.NOE_Node_FK);
			}

			autocomplete.OnAutoCompleteSourceUpdate =
				autocomplete.SetSectionUpdateHandler(predicate);
		}

		protected override void ResetGridColumnInfos()
		{
			foreach (var column in Columns)
			{
				Grid.UpdateEditColumn(
						Grid.DisplayLayout.Bands[0],
						Grid.DisplayLayout.Bands[0].Columns.All.Cast<UltraGridColumn>().FirstOrDefault(x => x.Key == column.BoundColumn),
						column,
						GetGridConfig());

				// Dependent states are recomputed right after each relevant column is
				// reconfigured, because reconfiguring can reset its activation.
				if (_entryVirtualcolumnNames.Contains(column.BoundColumn))
				{
					UpdateNodeEntryVirtualFlowColumns();
				}

				if (column.Reference == Table.MetaData_.NOE_Section_REF && column.RefDisplayPropertyName == Table.MetaData_.OBJ_Type)
				{
					UpdateSectionRefTypeColumn();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
