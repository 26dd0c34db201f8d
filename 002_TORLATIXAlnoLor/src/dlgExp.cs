/*
 * Runs the export dialog. On load it fills the format list, sets the layer checkboxes from the
 * program settings and fills the X/Y/Z offset boxes from the first pipe's config. On OK it builds
 * the output path from the project file and asks before overwriting. It then cuts the viewport
 * layers down to the checked ones, moves every entity by the offset, writes the Autodesk file and
 * adds the removed layers back. Last, it saves the choices: format and layers to the program
 * config, and the offset to every pipe config and to the project config.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using TORLATIX.Core;

namespace TORLATIX.AlnoLor
{
	
	public partial class dlgExp
	{
		
		private void dlgExport_Load(object sender, System.EventArgs e)
		{
			// These texts must match the case labels in btnOK_Click exactly, because the export
			// type is chosen by comparing cboFormat.Text. Their order also fixes the index stored
			// under Export/Format.
			cboFormat.Items.Add("AutoCAD R9  (DXF)");
			cboFormat.Items.Add("AutoCAD R10 (DXF)");
			cboFormat.Items.Add("AutoCAD R12 (DWG)");
			cboFormat.Items.Add("AutoCAD R12 (DXF)");
			cboFormat.Items.Add("AutoCAD R13 (DWG)");
			cboFormat.Items.Add("AutoCAD R13 (DXF)");
			cboFormat.Items.Add("AutoCAD R14 (DWG)");
			cboFormat.Items.Add("AutoCAD R14 (DXF)");
			cboFormat.Items.Add("AutoCAD R2000/02 (DWG)");
			cboFormat.Items.Add("AutoCAD R2000/02 (DXF)");
			cboFormat.Items.Add("AutoCAD R2004/05/06 (DWG)");
			cboFormat.Items.Add("AutoCAD R2004/05/06 (DXF)");
			cboFormat.Items.Add("AutoCAD R2007/08 (DWG)");
			cboFormat.Items.Add("AutoCAD R2007/08 (DXF)");

			// Restores the saved list index; with no stored value it falls back to 0, the first
			// entry.
			cboFormat.SelectedIndex = clsW3D.programConfig.GetInt("Export", "Format", 0);
			// Each checkbox takes the given default when no setting exists; the keys match those
			// written back after export.
			chkLines2D.Checked = clsW3D.programConfig.GetBool("Export", "chkLines2D", true);
			chkLines3D.Checked = clsW3D.programConfig.GetBool("Export", "chkLines3D", false);
			chkPipes.Checked = clsW3D.programConfig.GetBool("Export", "chkPipes", false);
			chkSectInfo.Checked = clsW3D.programConfig.GetBool("Export", "chkSectInfo", true);
			chkFlowArrows.Checked = clsW3D.programConfig.GetBool("Export", "chkFlowArrows", true);
			chkMH2D.Checked = clsW3D.programConfig.GetBool("Export", "chkMH2D", true);
			chkMH3D.Checked = clsW3D.programConfig.GetBool("Export", "chkMH3D", false);
			chkMHInfo.Checked = clsW3D.programConfig.GetBool("Export", "chkMHInfo", true);
			chkMeasurement.Checked = clsW3D.programConfig.GetBool("Export", "chkMeasurement", false);
			chkLabels.Checked = clsW3D.programConfig.GetBool("Export", "chkLabels", true);

			// Only the first pipe's offset is shown. With no pipes the boxes keep the "0" set in
			// InitializeComponent.
			if (clsPipe.mainPipeList.Count > 0) {
				txtX.Text = clsPipe.mainPipeList[0].config.GetDouble("PlanInfo", "WorldOffsetX", 0).ToString();
				txtY.Text = clsPipe.mainPipeList[0].config.GetDouble("PlanInfo", "WorldOffsetY", 0).ToString();
				txtZ.Text = clsPipe.mainPipeList[0].config.GetDouble("PlanInfo", "WorldOffsetZ", 0).ToString();
			}
		}

		private void txtX_TextChanged(System.Object sender, System.EventArgs e)
		{
			// All three TextChanged handlers apply the same rule: OK is enabled only while every
			// offset text passes clsNum.IsNumeric, so btnOK_Click converts only texts that passed
			// this check.
			btnOK.Enabled = clsNum.IsNumeric(txtX.Text) && clsNum.IsNumeric(txtY.Text) && clsNum.IsNumeric(txtZ.Text);
		}

		private void txtY_TextChanged(System.Object sender, System.EventArgs e)
		{
			btnOK.Enabled = clsNum.IsNumeric(txtX.Text) && clsNum.IsNumeric(txtY.Text) && clsNum.IsNumeric(txtZ.Text);
		}

		private void txtZ_TextChanged(System.Object sender, System.EventArgs e)
		{
			btnOK.Enabled = clsNum.IsNumeric(txtX.Text) && clsNum.IsNumeric(txtY.Text) && clsNum.IsNumeric(txtZ.Text);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Reset both on the no-overwrite return and at the end.
			Cursor = Cursors.WaitCursor;

			//get export file name and export format
			string strFileName = clsW3D.ProjectFI.FullName.Substring(0, clsW3D.ProjectFI.FullName.Length - clsW3D.ProjectFI.Extension.Length);
			// If cboFormat.Text matches no case, exportType keeps this value and the path gets no
			// suffix. The path is the project path minus its extension, so "net.w3d" with a DXF
			// choice becomes "net.export.dxf".
			devDept.Eyeshot.autodeskExportType exportType = (devDept.Eyeshot.autodeskExportType)(-1);
			// This is the live layer list of the viewport. The steps below change it in place, and
			// later steps rebuild it.
			devDept.Eyeshot.LayerList Layers = clsW3D.frmM.vpp.Layers;
			switch (cboFormat.Text) {
				case "AutoCAD R9  (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_R9;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R10 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_R10;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R12 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_R12;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R12 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_R12;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R13 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_R13;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R13 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_R13;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R14 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_R14;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R14 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_R14;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R2000/02 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_2000_02;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R2000/02 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_2000_02;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R2004/05/06 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_2004_05_06;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R2004/05/06 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_2004_05_06;
					strFileName += ".export.dxf";
					break;

				case "AutoCAD R2007/08 (DWG)":
					exportType = devDept.Eyeshot.autodeskExportType.DWG_2007_08;
					strFileName += ".export.dwg";
					break;

				case "AutoCAD R2007/08 (DXF)":
					exportType = devDept.Eyeshot.autodeskExportType.DXF_2007_08;
					strFileName += ".export.dxf";
					break;
			}

			//check if exportfile allready exists 
			if (System.IO.File.Exists(strFileName)) {
				// The question reuses the hidden lblOverwrite text. Answering No restores the
				// cursor and leaves the dialog open, with nothing changed.
				bool blNoOverwrite = MessageBox.Show(lblOverwrite.Text + "\r\n" + strFileName, "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No;
				if (blNoOverwrite) {
					Cursor = Cursors.Default;
					return;
				}
			}

			clsW3D.frmM.RemovePlan();

			// Each checked layer is turned on and each unchecked one is removed, so only the
			// chosen layers are present when the file is written.
			if (chkPipes.Checked)
				Layers.TurnOn("w3d_Pipe3D");
			else
				Layers.Remove("w3d_Pipe3D");

			if (chkLines3D.Checked)
				Layers.TurnOn("w3d_Lines3D");
			else
				Layers.Remove("w3d_Lines3D");
			if (chkLines2D.Checked)
				Layers.TurnOn("w3d_Lines2DH");
			else
				Layers.Remove("w3d_Lines2DH");
			if (chkSectInfo.Checked)
				Layers.TurnOn("w3d_SectInfo");
			else
				Layers.Remove("w3d_SectInfo");
			if (chkFlowArrows.Checked)
				Layers.TurnOn("w3d_Arrows");
			else
				Layers.Remove("w3d_Arrows");
			if (chkMH2D.Checked)
				Layers.TurnOn("w3d_MH2D");
			else
				Layers.Remove("w3d_MH2D");
			if (chkMH3D.Checked)
				Layers.TurnOn("w3d_MH3D");
			else
				Layers.Remove("w3d_MH3D");
			if (chkMHInfo.Checked)
				Layers.TurnOn("w3d_MHInfo");
			else
				Layers.Remove("w3d_MHInfo");
			if (chkMeasurement.Checked)
				Layers.TurnOn("w3d_Drawing");
			else
				Layers.Remove("w3d_Drawing");
			if (chkLabels.Checked)
				Layers.TurnOn("w3d_Labels");
			else
				Layers.Remove("w3d_Labels");

			// These four layers are removed whatever the checkboxes say, and are added back after
			// writing.
			Layers.Remove("w3d_Plan");
			Layers.Remove("w3d_Camera");
			Layers.Remove("w3d_Temp");
			Layers.Remove("w3d_Lines2DV");

			// Names are collected first and removed in a second loop, so Layers is not changed
			// while the foreach is enumerating it.
			List<string> removeLaterList = new List<string>();
			foreach (devDept.Eyeshot.Layer layer in Layers) {
				// Any layer whose name has no "w3d_" anywhere is removed here and is not added
				// back afterwards.
				if (layer.Name.IndexOf("w3d_") == -1)
					removeLaterList.Add(layer.Name);
			}
			foreach (string name in removeLaterList) {
				Layers.Remove(name);
			}


			clsW3D.frmM.vpp.Refresh();


			//Calculate offset vector and move all elements with same vector

			devDept.Geometry.Vector3D moveVector = new devDept.Geometry.Vector3D(Conversions.ToDouble(txtX.Text), Conversions.ToDouble(txtY.Text), Conversions.ToDouble(txtZ.Text));

			// A zero offset, e.g. 0/0/0, skips the translation loop.
			if (moveVector != devDept.Geometry.Point3D.Origin) {
				// Every entity is moved in place. No later step moves them back, so the viewport
				// keeps the translated positions.
				foreach (devDept.Eyeshot.Entities.Entity item in clsW3D.frmM.vpp.Entities) {
					item.Translate(moveVector);
				}
			}

			// If the write fails, only an error message is shown. The layer restore, the settings
			// save and the OK close below still run.
			try {
				clsW3D.frmM.vpp.WriteAutodesk(strFileName, exportType, false);
				clsMB.InfoMsg(lblSuccess.Text + "\r\n" + strFileName);
			} catch (Exception ex) {
				clsMB.ErrMsg("Excption in export: \r\n" + ex.ToString());
			}


			// Adds back, by the same names, each layer removed for an unchecked box.
			if (!chkPipes.Checked)
				Layers.Add("w3d_Pipe3D");
			if (!chkLines3D.Checked)
				Layers.Add("w3d_Lines3D");
			if (!chkLines2D.Checked)
				Layers.Add("w3d_Lines2DH");
			if (!chkSectInfo.Checked)
				Layers.Add("w3d_SectInfo");
			if (!chkFlowArrows.Checked)
				Layers.Add("w3d_Arrows");
			if (!chkMH2D.Checked)
				Layers.Add("w3d_MH2D");
			if (!chkMH3D.Checked)
				Layers.Add("w3d_MH3D");
			if (!chkMHInfo.Checked)
				Layers.Add("w3d_MHInfo");
			if (!chkMeasurement.Checked)
				Layers.Add("w3d_Drawing");
			if (!chkLabels.Checked)
				Layers.Add("w3d_Labels");

			Layers.Add("w3d_Plan");
			Layers.Add("w3d_Camera");
			Layers.Add("w3d_Temp");
			Layers.Add("w3d_Lines2DV");

			// Re-applies visibility now that the layer list is complete again.
			clsW3D.frmM.SetLayerVisibility();

			//save settings
			clsW3D.programConfig.Set("Export", "Format", cboFormat.SelectedIndex);
			// Settings are saved after every export attempt, including a failed one. Cancel saves
			// nothing.
			clsW3D.programConfig.Set("Export", "chkLines2D", chkLines2D.Checked);
			clsW3D.programConfig.Set("Export", "chkLines3D", chkLines3D.Checked);
			clsW3D.programConfig.Set("Export", "chkPipes", chkPipes.Checked);
			clsW3D.programConfig.Set("Export", "chkSectInfo", chkSectInfo.Checked);
			clsW3D.programConfig.Set("Export", "chkFlowArrows", chkFlowArrows.Checked);
			clsW3D.programConfig.Set("Export", "chkMH2D", chkMH2D.Checked);
			clsW3D.programConfig.Set("Export", "chkMH3D", chkMH3D.Checked);
			clsW3D.programConfig.Set("Export", "chkMHInfo", chkMHInfo.Checked);
			clsW3D.programConfig.Set("Export", "chkMeasurement", chkMeasurement.Checked);
			clsW3D.programConfig.Set("Export", "chkLabels", chkLabels.Checked);

			// The offset is written to every pipe, although loading reads it only from the first
			// pipe.
			foreach (var pipe in clsPipe.mainPipeList) {
				pipe.config.Set("PlanInfo", "WorldOffsetX", moveVector.X);
				pipe.config.Set("PlanInfo", "WorldOffsetY", moveVector.Y);
				pipe.config.Set("PlanInfo", "WorldOffsetZ", moveVector.Z);
			}

			// With no project config loaded, only the pipe configs get the offset.
			if (clsW3D.projectConfig != null) {
				clsW3D.projectConfig.Set("PlanInfo", "WorldOffsetX", moveVector.X);
				clsW3D.projectConfig.Set("PlanInfo", "WorldOffsetY", moveVector.Y);
				clsW3D.projectConfig.Set("PlanInfo", "WorldOffsetZ", moveVector.Z);
			}

			//close form
			Cursor = Cursors.Default;
			// The result is OK even when the write threw an exception.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without touching the viewport layers, entities or any config.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
	}
}
