/*
 * Grid that lists work orders by SortNr and Name and colors each Name cell with the order's draw
 * color and a contrasting text color. Drag enter and drop are forwarded to the attached
 * VisualPipe, and disposing the grid also disposes that pipe.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.ValvaRia.GraphDrawing;
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
public class SectionGeneralView: DataGridView
{
public VisualPipe m_visualPipe;
private bool m_isDisposed;
private bool m_generateColumns = true;
private List<WorkOrder> m_workOrderList = new List<WorkOrder>();
public SectionGeneralView() : base()
{
	this.CellFormatting += SectionGeneralView_CellFormatting;
	return;
}
private void SectionGeneralView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
{
// Column index 1 is the Name column added in SetDataSource. The row check skips rows beyond the
// current list.
if ((e.ColumnIndex == 1) && e.RowIndex < this.m_workOrderList.Count) {
		System.Drawing.Color cD = this.m_workOrderList[e.RowIndex].DrawColor;
		e.CellStyle.BackColor = cD;
		e.CellStyle.ForeColor = ColorExtentions.LabCIE_L_ContrastColor(cD);
	}


}
protected override void OnDragEnter(DragEventArgs e)
{
base.OnDragEnter(e);
if (this.m_visualPipe != null)
	this.m_visualPipe.validDragItem(e);
}
protected override void OnDragLeave(System.EventArgs e)
{
base.OnDragLeave(e);
}
protected override void OnDragDrop(DragEventArgs e)
{
base.OnDragDrop(e);
if (this.m_visualPipe != null)
	this.m_visualPipe.OnDragDrop(e, true);
}
public void SetDataSource(List<WorkOrder> workOrderList)
{
	this.m_workOrderList = workOrderList;
	this.AutoGenerateColumns = false;
	DataSource = workOrderList;
	// Columns are created on the first call only, and later lists reuse them. AutoGenerateColumns
	// is off, so no columns come from the list's properties.
	if (this.m_generateColumns) {
		this.m_generateColumns = false;
		var newColumn = new DataGridViewTextBoxColumn();
		newColumn.DataPropertyName = "SortNr";
		Columns.Add(newColumn);
		newColumn = new DataGridViewTextBoxColumn();
		newColumn.DataPropertyName = "Name";
		Columns.Add(newColumn);
	}
	this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
	Invalidate();
}
protected override void Dispose(bool disposing)
{
// This guard makes repeated Dispose calls do nothing.
if (this.m_isDisposed)
	return;
this.m_isDisposed = true;
if (disposing) {
	if (this.m_visualPipe != null)
	this.m_visualPipe.Dispose();
	this.CellFormatting -= SectionGeneralView_CellFormatting;
}
base.Dispose(disposing);
}
}
}
