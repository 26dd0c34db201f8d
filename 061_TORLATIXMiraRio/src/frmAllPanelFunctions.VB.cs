/*
 * Reads the free-text grid and the five group-position text boxes, turns them into delimited
 * strings and stores them as settings. SaveFreeTextConfig passes each grid row through
 * GetFreeTextParameters, which fills empty cells with defaults before parsing. It then builds the
 * group positions with GetFreeTextGroupPositions, hands them to m_wc and rebuilds the free-text
 * objects and buttons. GetFreeTextGuid reads a row's GUID, creating one if the cell is empty.
 * Defaults are written back into the grid cells, so saving also changes what the grid shows.
 */
namespace TORLATIX.MiraRio {
public partial class frmAllPanelFunctions : System.Windows.Forms.Form
{
		/// <summary>
		/// Designer components are released only on an explicit Dispose, not from the finalizer
		/// path.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
#region " Config Panel "
    private void SaveFreeTextConfig() {
		string objStr = "";
		
		// The loop stops at RowCount - 2, so the last grid row is never saved; with 3 rows, rows 0
		// and 1 are written.
		for (int row = 0; (row <= (grdFreeText.RowCount - 2)); row++) {
			int x;
		int y;
		int group;
		string text;
		string textShort;
		bool cls;
        System.Guid g;

			// A row that fails to parse is logged and the save stops, so the stored setting is
			// kept as it was.
			if ((GetFreeTextParameters(row, out x, out y, out group, out text, out textShort, out cls, out g) == true)) {
				TORLATIX.Core.clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Message, TORLATIX.Core.clsCore.enmClassTypes.Main, CLASS_NAME, "btnSavtFt_Click",
					string.Concat("saving row: ", row.ToString()));
				// Each row becomes seven fields joined by ConfigFieldDelimiter and closed by
				// ConfigBlockDelimiter, with the flag stored as 1 or 0.
				objStr = string.Concat(objStr,
					 x.ToString(), FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 y.ToString(), FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 group.ToString(), FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 text, FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 textShort, FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 string.Concat(cls ? "1" : "0").ToString(), FreeTextObjects.ConfigFieldDelimiter.ToString(),
					 g.ToString(), FreeTextObjects.ConfigBlockDelimiter.ToString());
			} else {
				return;
			}
		}
		// Reached only when every row parsed, because a failed row returns before this point.
		Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextObjects, objStr, "");
		
		int[,] pos = GetFreeTextGroupPositions();
		objStr = "";
		// Positions are written as x;y; pairs in group order; for example, groups at (1,5) and
		// (2,3) give a string starting with "1;5;2;3;".
		for (int i = 0; (i <= (pos.GetLength(0) - 1)); i++) {
			objStr = (((objStr + pos[i, 0].ToString() + ";")
						+ pos[i, 1].ToString() + ";"));
			}
		Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextGroupPositions, objStr, "");
		
		// The positions go to m_wc before FreeTextObjects.Load and LoadFreeTextButtons run, and
		// the two checkbox settings are stored only after that rebuild.
		m_wc.FreeTextSetGroupPositions(pos);
		FreeTextObjects.Load();
		LoadFreeTextButtons();
		Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextShowGroupOnButtons, chkShowGroupOnButtons.Checked, "");
		 Settings.SetFreeTextSetting(Settings.FreeTextSettings.FreeTextLargePanel, chkLargeFreeTextPanel.Checked, "");
	} //  end sub SaveFreeTextConfig 
/// <summary>
/// On any exception, such as non-numeric X or a cell holding the wrong type, the row is logged,
/// every out value is set to zero or empty and false is returned.
/// </summary>
private bool GetFreeTextParameters(int row, out int x, out int y, out int group, out string text, out string textShort, out bool cls, out System.Guid g)
{
	try {
	System.Windows.Forms.DataGridViewCellCollection cc;
		cc = this.grdFreeText.Rows[row].Cells;

		// Missing cells get defaults before parsing: X "1", Y "5", the first group item, "----"
		// for both texts, false and a new GUID.
		if ((this.grdFreeText.Rows[row].Cells[0].Value == null)) {
			this.grdFreeText.Rows[row].Cells[0].Value = "1";
		}
		if ((this.grdFreeText.Rows[row].Cells[1].Value == null)) {
			this.grdFreeText.Rows[row].Cells[1].Value = "5";
		}
		if ((this.grdFreeText.Rows[row].Cells[2].Value == null)) {
			System.Windows.Forms.DataGridViewComboBoxCell cell = ((System.Windows.Forms.DataGridViewComboBoxCell)cc[2]);
		System.Windows.Forms.DataGridViewComboBoxColumn cbc = ((System.Windows.Forms.DataGridViewComboBoxColumn)this.grdFreeText.Columns[2]);
			cell.Value = cbc.Items[0];
		}
		if ((this.grdFreeText.Rows[row].Cells[3].Value == null)) {
			this.grdFreeText.Rows[row].Cells[3].Value = "----";
		}
		if ((this.grdFreeText.Rows[row].Cells[4].Value == null)) {
			this.grdFreeText.Rows[row].Cells[4].Value = "----";
		}
		if ((this.grdFreeText.Rows[row].Cells[5].Value == null)) {
			this.grdFreeText.Rows[row].Cells[5].Value = false;
		}
		if ((this.grdFreeText.Rows[row].Cells[6].Value == null)) {
			this.grdFreeText.Rows[row].Cells[6].Value = System.Guid.NewGuid().ToString();
		}

		// int.Parse throws on text such as "a1", and the catch below turns that into a false
		// result.
		x = int.Parse(((string)cc[0].Value));
		y = int.Parse(((string)cc[1].Value));
		string t = ((string)cc[2].Value);
		System.Windows.Forms.DataGridViewComboBoxColumn cbx = ((System.Windows.Forms.DataGridViewComboBoxColumn)this.grdFreeText.Columns[2]);
		group = 0;
		// The group is the index of the matching combo item. If nothing matches it stays 0, and if
		// items repeat the last match wins.
		for (int i = 0; i <= (cbx.Items.Count - 1); i++) {
			if ((((string)cbx.Items[i]) == t)) {
				group = i;
			}
		}
		text = ((string)cc[3].Value);
		textShort = ((string)cc[4].Value);
		cls = ((bool)cc[5].Value);
		g = System.Guid.Parse(((string)cc[6].Value));
		} catch (System.Exception ex) {
		TORLATIX.Core.clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.Main,
			CLASS_NAME, "GetFreeTextParameters",
			string.Concat("Error reading line: ", row.ToString()), ex);
		x = 0;
		y = 0;
		group = 0;
		text = "";
		textShort = "";
		cls = false;
		g = System.Guid.Empty;
		return false;
	}
	return true;
}
/// <summary>
/// An empty GUID cell is filled first, so later calls for the same row return the same stored GUID.
/// </summary>
private bool GetFreeTextGuid(int row, out System.Guid g)
{
	try {
	System.Windows.Forms.DataGridViewCellCollection cc;
	    cc = this.grdFreeText.Rows[row].Cells;
		if ((this.grdFreeText.Rows[row].Cells[6].Value == null)) {
			this.grdFreeText.Rows[row].Cells[6].Value = System.Guid.NewGuid().ToString();
		}
		g = System.Guid.Parse(((string)cc[6].Value));
	} catch (System.Exception ex) {
		TORLATIX.Core.clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.Main,
			CLASS_NAME, "GetFreeTextGuid",
			string.Concat("Error reading line: ", row.ToString()), ex);
		g = System.Guid.Empty;
		return false;
	}
		return true;
	}
	private int[,] GetFreeTextGroupPositions()
	{
		// Row i holds group i+1, with X in column 0 and Y in column 1. Text that fails to parse,
		// such as "" or "abc", becomes 1.
		int[,] Groups = new int[5, 2];


		if ((int.TryParse(this.txtFGrp1X.Text, out var tmpVar11) == true))
		{
			Groups[0, 0] = tmpVar11;
		}
		else
		{
			Groups[0, 0] = 1;
		}

		if ((int.TryParse(this.txtFGrp1Y.Text, out var tmpVar12) == true))
		{
			Groups[0, 1] = tmpVar12;
		}
		else
		{
			Groups[0, 1] = 1;
		}

		if ((int.TryParse(this.txtFGrp2X.Text, out var tmpVar13) == true))
		{
			Groups[1, 0] = tmpVar13;
		}
		else
		{
			Groups[1, 0] = 1;
		}

		if ((int.TryParse(this.txtFGrp2Y.Text, out var tmpVar14) == true))
		{
			Groups[1, 1] = tmpVar14;
		}
		else
		{
			Groups[1, 1] = 1;
		}

		if ((int.TryParse(this.txtFGrp3X.Text, out var tmpVar15) == true))
		{
			Groups[2, 0] = tmpVar15;
		}
		else
		{
			Groups[2, 0] = 1;
		}

		if ((int.TryParse(this.txtFGrp3Y.Text, out var tmpVar16) == true))
		{
			Groups[2, 1] = tmpVar16;
		}
		else
		{
			Groups[2, 1] = 1;
		}

		if ((int.TryParse(this.txtFGrp4X.Text, out var tmpVar17) == true))
		{
			Groups[3, 0] = tmpVar17;
		}
		else
		{
			Groups[3, 0] = 1;
		}

		if ((int.TryParse(this.txtFGrp4Y.Text, out var tmpVar18) == true))
		{
			Groups[3, 1] = tmpVar18;
		}
		else
		{
			Groups[3, 1] = 1;
		}

		if ((int.TryParse(this.txtFGrp5X.Text, out var tmpVar19) == true))
		{
			Groups[4, 0] = tmpVar19;
		}
		else
		{
			Groups[4, 0] = 1;
		}

		if ((int.TryParse(this.txtFGrp5Y.Text, out var tmpVar20) == true))
		{
			Groups[4, 1] = tmpVar20;
		}
		else
		{
			Groups[4, 1] = 1;
		}
		return Groups;
	}
#endregion
}
}
