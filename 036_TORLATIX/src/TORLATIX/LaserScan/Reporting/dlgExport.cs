/*
 * Lets the user pick a mesh export format from a fixed list, then builds the target name from the
 * document name plus an ".export" extension. After an overwrite prompt, it exports through the
 * viewport callbacks. DXF and DWG meshes above 65535 triangles go through an OBJ file and an
 * external converter. Smaller ones need a library that may first be installed by a helper program.
 * The selected list index is read from, and written back to, the shared export options.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace TORLATIX.LaserScan.Reporting
{
	public class dlgExport : System.Windows.Forms.Form
	{
		#region Constants

		/// <summary>
		/// Key prefix for every Translation.Txt lookup, so translated texts are grouped under this
		/// name.
		/// </summary>
		const string CLASS_NAME = "TORLATIX.LaserScan.dlgExport";

		#endregion

		#region Fields

		/// <summary>
		/// The viewport does the actual exports; the options supply the document path and keep the
		/// last chosen format index.
		/// </summary>
		IExportViewport viewPort;
		I3dExportOptions exportOptions;

		#endregion

		#region Constructors

		public dlgExport(IExportViewport viewPort, I3dExportOptions exportOptions) 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, because it writes into labels that method creates.
			InitializeTranslations();
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			this.viewPort		= viewPort;
			this.exportOptions	= exportOptions;
		}

		#endregion

		void InitializeTranslations()
		{
			Text			= Translation.Txt(CLASS_NAME, "Title",			"DXF/DWG Export");
			lblFormat.Text	= Translation.Txt(CLASS_NAME, "lblFormat",		"Export Format:");
			// The overwrite prompt in btnOK_Click reads this label's text as its fallback, so the
			// hidden label only carries text.
			lblOverwrite.Text    = Translation.Txt(CLASS_NAME, "lblOverwrite",		"The export file allready exists. Do you want to overwrite?");
			lblSuccess.Text		= Translation.Txt(CLASS_NAME, "lblSuccess",		"File successfully exported:");
		}

		#region Form-Event-Handlers
		
		private static readonly TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<dlgExport>(TORLATIX.Core.Logs.VXComponent.LaserScan);

		private void dlgExport_Load(object sender, System.EventArgs e)
		{
			cboFormat.Items.Add ("Alias Wavefront (OBJ)");
			cboFormat.Items.Add ("Binary STL (STL)");
			cboFormat.Items.Add ("AutoCAD R10 (DXF)");
			cboFormat.Items.Add ("AutoCAD R12 (DWG)");
			cboFormat.Items.Add ("AutoCAD R12 (DXF)");
			cboFormat.Items.Add ("AutoCAD R13 (DWG)");
			cboFormat.Items.Add ("AutoCAD R13 (DXF)");
			cboFormat.Items.Add ("AutoCAD R14 (DWG)");
			cboFormat.Items.Add ("AutoCAD R14 (DXF)");
			cboFormat.Items.Add ("AutoCAD R2000/02 (DWG)");
			cboFormat.Items.Add ("AutoCAD R2000/02 (DXF)");
			cboFormat.Items.Add ("AutoCAD R2004/05/06 (DWG)");
			cboFormat.Items.Add ("AutoCAD R2004/05/06 (DXF)");
			cboFormat.Items.Add ("AutoCAD R2007/08 (DWG)");
			cboFormat.Items.Add ("AutoCAD R2007/08 (DXF)");

			// The stored index must lie within the fifteen items added above; the list order
			// therefore defines what each saved number means.
			cboFormat.SelectedIndex = exportOptions.ExportFormat;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			// Replace removes every ".txt" in the path, not only the extension, so C:\data\run.txt
			// becomes C:\data\run.export.dxf.
			string exportFilename = exportOptions.DocumentFullName.Replace(".txt", "");
			string exportFileFormat = "";

			// The branch is chosen by display text, so entries here must match the strings added
			// in dlgExport_Load character for character.
			switch (cboFormat.Text) 
			{
				case ("Alias Wavefront (OBJ)"):
					exportFilename += ".export.obj";
					exportFileFormat = "OBJ";
					break;

				case ("AutoCAD R10 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R12 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R12 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R13 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R13 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R14 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R14 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R2000/02 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R2000/02 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R2004/05/06 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R2004/05/06 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				case ("AutoCAD R2007/08 (DWG)"):
					exportFilename += ".export.dwg";
					exportFileFormat = "DWG";
					break;

				case ("AutoCAD R2007/08 (DXF)"):
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;

				// Entries without a case, such as the STL item, land here and are exported as DXF.
				default:
					exportFilename += ".export.dxf";
					exportFileFormat = "DXF";
					break;
			}

			// The prompt appears only when the file already exists; answering No restores the
			// cursor and leaves the dialog open.
			if ((File.Exists(exportFilename)) 
				&& (MessageBox.Show(Translation.Txt(CLASS_NAME, "lblOverwrite", lblOverwrite.Text) + "\n" + exportFilename, 
					Translation.Txt(CLASS_NAME, "Export", "Export"), 
					MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)) 
			{
				Cursor = Cursors.Default;
				return;
			}

			if((exportFileFormat == "DXF") || (exportFileFormat == "DWG")) 
			{
				// Meshes over 65535 triangles are written as OBJ and handed to Meshconv.exe. This
				// path shows no success message and does not store the format index, though the
				// dialog still closes with OK.
				if (viewPort.GetNumOfTriangles() > 65535) 
				{
					string exportFileTemp = exportOptions.DocumentFullName.Replace(".txt", "");
					exportFileTemp += ".export.obj";

					viewPort.RegenerateEntities();
					viewPort.ExportObjCallback(exportFileTemp);

					String s = new DirectoryInfo(Application.StartupPath).FullName + @"\Meshconv.exe";
					if (File.Exists(s))
					{
						var proc = new Process{
							StartInfo = {
								WindowStyle = ProcessWindowStyle.Normal,
								FileName = s,
								Arguments = "\"" + exportFileTemp + "\" -c dxf"
							}
						};
						proc.Start();
						// Blocks the UI thread until the converter exits, so the dialog closes
						// only after conversion.
						proc.WaitForExit();
						proc.Dispose();
					}
					else
					{
						Cursor = Cursors.Default;
						MessageBox.Show("DXF Converter Tool not found: " + s);
						return;
					}

				}
				else 
				{
					// The Autodesk export needs this library in the common program files folder;
					// if it is missing, the user may run an installer found beside the executable.
					System.IO.FileInfo fi = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\DWGdirectX 3.2\DWGdirectX_3.02_9.dll");
					if (!fi.Exists)
					{
						if (MessageBox.Show(this, "For exporting a DXF-file you have to install a component with administrator privileges. Do you want that?", "LaserScan", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
						{
							String s = new DirectoryInfo(Application.StartupPath).FullName + @"\TORLATIX.AlnoLor.DXFModule.exe";
							if (File.Exists(s))
							{
								var proc = new Process{
									StartInfo = {
										WindowStyle = ProcessWindowStyle.Normal,
										FileName = s,
									}
								};
								proc.Start();
								proc.WaitForExit();
								proc.Dispose();
							}
							else
							{
								Cursor = Cursors.Default;
								MessageBox.Show("DXF Installer not found: " + s);
								return;
							}
						}
					}
					// FileInfo caches Exists after its first query, so Refresh is needed to see a
					// file the installer has just created.
					fi.Refresh();
					if (!fi.Exists)
					{
						Cursor = Cursors.Default;
						MessageBox.Show("DXF Export DLL are not installed.");
						return;
					}

					// On failure the exception is logged and shown, and the dialog stays open for
					// another attempt.
					try 
					{
						viewPort.RegenerateEntities();
						viewPort.ExportAutodeskCallback(exportFilename);

						clsMB.InfoMsg (lblSuccess.Text + "\n" + exportFilename);
						// The chosen index is stored only after a successful Autodesk export; the
						// OBJ branch does not update it.
						this.exportOptions.ExportFormat = cboFormat.SelectedIndex;
					}
					catch (Exception ee) 
					{
						_logger.Exception(ee);
						clsMB.ErrMsg ("Exception in export: \n" + ee.ToString());
						Cursor = Cursors.Default;
						return;
					}
				}
			}
			else if(exportFileFormat == "OBJ") 
			{
				// Entities are regenerated before every export call, in each branch, before the
				// viewport writes the file.
				viewPort.RegenerateEntities();
				viewPort.ExportObjCallback(exportFilename);
				clsMB.InfoMsg (lblSuccess.Text + "\n" + exportFilename);
			}

			Cursor = Cursors.Default;

			// Only successful or converter paths reach this point; every early return leaves the
			// dialog open.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closing with Cancel exports nothing and leaves the stored format unchanged.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Dispose

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalisation.
			if( disposing ) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Vom Windows Form Designer generierter Code

		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Label lblOverwrite;
		internal System.Windows.Forms.Label lblSuccess;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Label lblFormat;
		internal System.Windows.Forms.ComboBox cboFormat;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgExport));
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblOverwrite = new System.Windows.Forms.Label();
			this.lblSuccess = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblFormat = new System.Windows.Forms.Label();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.Location = new System.Drawing.Point(96, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(58, 38);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblOverwrite
			// 
			this.lblOverwrite.AutoSize = true;
			this.lblOverwrite.Location = new System.Drawing.Point(321, 23);
			this.lblOverwrite.Name = "lblOverwrite";
			this.lblOverwrite.Size = new System.Drawing.Size(272, 13);
			this.lblOverwrite.TabIndex = 19;
			this.lblOverwrite.Text = "The export file allready exists. Do you want to overwrite?";
			this.lblOverwrite.Visible = false;
			// 
			// lblSuccess
			// 
			this.lblSuccess.AutoSize = true;
			this.lblSuccess.Location = new System.Drawing.Point(321, 10);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(130, 13);
			this.lblSuccess.TabIndex = 18;
			this.lblSuccess.Text = "File successfully exported:";
			this.lblSuccess.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(160, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(58, 38);
			this.btnOK.TabIndex = 13;
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblFormat
			// 
			this.lblFormat.AutoSize = true;
			this.lblFormat.Location = new System.Drawing.Point(10, 10);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(75, 13);
			this.lblFormat.TabIndex = 17;
			this.lblFormat.Text = "Export Format:";
			// 
			// cboFormat
			// 
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.FormattingEnabled = true;
			this.cboFormat.Location = new System.Drawing.Point(12, 29);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(288, 21);
			this.cboFormat.TabIndex = 16;
			// 
			// dlgExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(313, 118);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblOverwrite);
			this.Controls.Add(this.lblSuccess);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.cboFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "dlgExport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "DXF/DWG Export";
			this.Load += new System.EventHandler(this.dlgExport_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
