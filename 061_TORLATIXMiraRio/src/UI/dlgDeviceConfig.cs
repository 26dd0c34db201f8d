/*
 * Shows a grid of the device's on-screen display objects in a modal dialog, where the user can
 * switch each object on or off and edit its X/Y position. Loading walks every OSDObjects enum
 * value, matches it against the objects the device reports, and adds one row per object, with the
 * enum value stored in the row Tag. Save turns the rows into a delimited string in the OSDObjects
 * field and closes the dialog, while Apply clears the device screen and sends each row straight to
 * the device. Save and Apply both use a read-only position cell as the sign that the object cannot
 * be positioned.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.ResourcesPool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;


namespace TORLATIX.MiraRio.UI
{
	/// <summary>
	/// Needs a ValvaRiaCOMM instance at construction, and the Load handler throws if it is null.
	/// </summary>
	public class dlgDeviceConfig : Form
	{
    //** Allgemeine Instanz-Variablen fuer dieses Formular

    private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgDeviceConfig";    // Bestandteil des XPath-Ausdrucks fuer die Spracheinstellungen in der XML-Sprachdatei

		// Logging
		private const string CLASSNAME_LOG = "ValvaRiaCOMM.dlgDeviceConfig";
		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.MiraRio__dlgDeviceConfig;			// interne Nummer der Klasse
		private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Err;

    // sonstiges
    private ValvaRiaCOMM m_ValvaRiaCOMM;
		/// <summary>
		/// Set only by a successful Save. It holds one "id;active;x;y;|" entry per row, for example
		/// "5;1;100;50;|", or "5;0;0;0;|" when the object has no editable position.
		/// </summary>
		internal string OSDObjects;

		//* Standard Form Functions *********************************

		public dlgDeviceConfig(ValvaRiaCOMM WCCOMM)
		{
			//// This call is required by the designer.
			InitializeComponent();

      m_ValvaRiaCOMM = WCCOMM;

      // Must run after InitializeComponent, because it writes captions into the controls created
      // there.
      InitLanguage();
		}
		//******************************************************


		//* Formular *******************************************

		private void dlgOSDConfig_Load(object sender, EventArgs e)
		{
			try
			{
				// some basics
				if (m_ValvaRiaCOMM == null)
				{
					// Caught by the handler below. It is shown in a message box under a debugger
					// and rethrown otherwise.
					throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");
				}


				// set formatting and language for the control buttons
				btnSaveConfig.Image = ImageResources.ButtonIcon32x32("Ok");
				btnSaveConfig.Text = "";

				// cancel button
				btnCancel.Image = ImageResources.ButtonIcon32x32("Cancel");
				btnCancel.Text = "";

				btnApply.Image = ImageResources.ButtonIcon32x32("Refresh2");
				btnApply.Text = "";

				//
				// OSD objects
				//
				ObjectTableEntry[] tgAvailableObjects = m_ValvaRiaCOMM.GetOSDObjects();
				int rowIndex;

				foreach (OSDObjects objectID in Enum.GetValues(typeof(OSDObjects)))
				{
					ObjectTableEntry tgObject = m_ValvaRiaCOMM.CheckObject(objectID);

					// skip objects that can neither be switched nor positioned, and the GPS object (1)
					if (!tgObject.CanOnOff && !tgObject.CanPosition)
					{
						continue;
					}
					// GPS is skipped even when it can be switched or positioned.
					if (tgObject.ObjectID == global::ValvaRia.VideoInterfaces.OSDObjects.GPS)
					{
						continue;
					}


					bool found = false;
					// One row is added for each device entry whose ID matches, and rowIndex keeps
					// the last one added.
					rowIndex = 0;
					// check the available objects
					foreach (ObjectTableEntry tgAvailableObject in tgAvailableObjects)
					{
						if (tgAvailableObject.ObjectID == objectID)
						{
							rowIndex = grdObjects.Rows.Add(OSDTranslations.ObjectName(objectID), tgAvailableObject.InitIsActive, tgAvailableObject.InitXPos.ToString(), tgAvailableObject.InitYPos.ToString());

							grdObjects.Rows[rowIndex].Tag = objectID;
							found = true;
						}
					}
					if (!found)
					{
						// An object the device did not report starts switched off at 0,0.
						rowIndex = grdObjects.Rows.Add(OSDTranslations.ObjectName(objectID), false, "0", "0");
						grdObjects.Rows[rowIndex].Tag = objectID;
                    }

					// grey out positions if not suported for this object
					if (!tgObject.CanPosition)
					{
						// Marking the X and Y cells read-only makes Save write "0;0;" and Apply
						// skip the position. Without it, "--" would reach int.Parse and fail.
						grdObjects.Rows[rowIndex].Cells[2].ReadOnly = true;
						grdObjects.Rows[rowIndex].Cells[2].Value = "--";
						grdObjects.Rows[rowIndex].Cells[2].Style.BackColor = Color.LightGray;
						grdObjects.Rows[rowIndex].Cells[2].Style.ForeColor = Color.DarkGray;

						grdObjects.Rows[rowIndex].Cells[3].ReadOnly = true;
						grdObjects.Rows[rowIndex].Cells[3].Value = "--";
						grdObjects.Rows[rowIndex].Cells[3].Style.BackColor = Color.LightGray;
						grdObjects.Rows[rowIndex].Cells[3].Style.ForeColor = Color.DarkGray;
					}
				}

				// row size
				foreach (DataGridViewRow TmpRow in grdObjects.Rows)
				{
					// Row height is fixed here, after every row has been added.
					TmpRow.Height = 37;
				}

				// some device information
				int lngResolutionX = m_ValvaRiaCOMM.QueryFeature(Functions.OSDXRes, 0);
				int lngResolutionY = m_ValvaRiaCOMM.QueryFeature(Functions.OSDYRes, 0);
				string DevName = m_ValvaRiaCOMM.GetDeviceName(Functions.GetDeviceBasicInformation);
				// Shows the name plus the resolution, e.g. "Name  720x576" when the queries return
				// 720 and 576.
				lblOSDDevice.Text = DevName + "  " + lngResolutionX + "x" + lngResolutionY;

				// Apply and date/time both write to the device, so they are disabled until it is
				// initialized.
				if (!m_ValvaRiaCOMM.IsInitialized)
				{
					btnApply.Enabled = false;
					btnSetDateTime.Enabled = false;
				}

				// date and time management
				if (m_ValvaRiaCOMM.CheckFunction(Functions.SetDateAndTime) != ReturnCodes.OK)
				{
					btnSetDateTime.Enabled = false;
                }
			}
			catch (Exception Excp)
			{
				// Outside a debugger the exception propagates out of Load.
				if (Debugger.IsAttached == true)
				{
					MessageBox.Show(Excp.ToString(), "Exception in dlgOSDConfig_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					throw;
				}
			}
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			// OSDObjects keeps whatever value it had before.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}


		private void btnSaveConfig_Click(object sender, EventArgs e)
		{
			string objects = "";
			for (int i = 0; i < grdObjects.RowCount; i++)
			{
				// Rows without an object name are left out of the string.
				if (grdObjects.Rows[i].Cells[0].Value != null)
				{
					try
					{
						// Parsing and re-printing the coordinates normalizes input such as "007"
						// to "7". Text that does not parse ends up in the catch below.
						string entryData =
							((int)grdObjects.Rows[i].Tag).ToString() + ";" +
							((bool)grdObjects.Rows[i].Cells[1].Value ? "1" : "0") + ";";
						if (!grdObjects.Rows[i].Cells[2].ReadOnly)
						{
							entryData +=
								int.Parse((string)grdObjects.Rows[i].Cells[2].Value).ToString() + ";" +
								int.Parse((string)grdObjects.Rows[i].Cells[3].Value).ToString() + ";|";
						}
						else
						{
							entryData += "0;0;|";
						}
						objects += entryData;
					}
					catch
					{
						// A row whose coordinates do not parse is logged and reported. Nothing is
						// saved and the dialog stays open.
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "SaveConfigToVars", "Invalid data for object: " + grdObjects.Rows[i].Tag.ToString());
						MessageBox.Show("Invalid data for object: " + grdObjects.Rows[i].Cells[0].Value, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Leaves before OSDObjects is assigned, so the rows already built are
						// discarded.
						return;
					}
				}

			}
			OSDObjects = objects;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			// shut everything down
			m_ValvaRiaCOMM.ExecuteFunction(Functions.OSDClearScreen);

			// The screen is cleared first, then each row is resent. Unlike Save, a bad row is only
			// logged and the loop goes on.
			for (int i = 0; i < grdObjects.RowCount; i++)
			{
				if (grdObjects.Rows[i].Cells[0].Value != null)
				{
					try
					{
						OSDObjects objectID = (OSDObjects)grdObjects.Rows[i].Tag;
						bool isActive = (bool)grdObjects.Rows[i].Cells[1].Value;

						// -1 stays when the position is read-only, so that row sends no position.
						int xPos = -1;
						int yPos = -1;
						if (!grdObjects.Rows[i].Cells[2].ReadOnly)
						{
							xPos = int.Parse((string)grdObjects.Rows[i].Cells[2].Value);
							yPos = int.Parse((string)grdObjects.Rows[i].Cells[3].Value);
						}

						// Both coordinates must be above zero. A row at 0,0 therefore keeps the
						// device's current position but still gets its visibility set.
						if (xPos > 0 && yPos > 0)
						{
							m_ValvaRiaCOMM.ExecuteFunction(Functions.OSDSetObjectPos, (int)objectID, xPos, yPos);
						}
						m_ValvaRiaCOMM.ExecuteFunction(Functions.SetObjectVisibility, (int)objectID, isActive ? 1 : 0);

					}
					catch
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Err, CLASS_TYPE, CLASSNAME_LOG, "btnApply_Click", "Invalid data for object: " + grdObjects.Rows[i].Tag.ToString());
					}
				}
			}
		}

		private void btnSetDateTime_Click(object sender, EventArgs e)
		{
			// Sent without arguments. The return code is not checked.
			m_ValvaRiaCOMM.ExecuteFunction(Functions.SetDateAndTime);
		}

		private void InitLanguage()
		{
			// Each call passes the class key, the item key and an English fallback text.
			this.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Device Configuration");
			grdObjectsColObject.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColObject", "Object");
			grdObjectsColOnOff.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColOnOff", "On / Off");
			grdObjectsColXPos.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColXPos", "X");
			grdObjectsColYPos.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColYPos", "Y");


			btnSetDateTime.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSetDateTime", "Set Date and Time");
		}


    //******************************************************

    #region Vom Designer erzeugte Anteile des Moduls

		private System.ComponentModel.IContainer components;
		private DataGridView grdObjects;
		private Button btnCancel;
		private Button btnSaveConfig;
		private Label lblOSDDevice;
		private DataGridViewTextBoxColumn grdObjectsColObject;
		private DataGridViewCheckBoxColumn grdObjectsColOnOff;
		private DataGridViewTextBoxColumn grdObjectsColXPos;
		private DataGridViewTextBoxColumn grdObjectsColYPos;
		private Button btnApply;
		private Button btnSetDateTime;

    /// <summary>Bereinigung der vom Kunden verwendeten Objekte.</summary>
    /// <param name="disposing">Gibt True zurück, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
		{
      // Disposes designer components only when called with disposing true.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
		}

		/// <summary>
		/// Columns are added in the order name, on/off, X, Y. The code elsewhere reads cells by
		/// index 0 to 3, so this order must not change.
		/// </summary>
		private void InitializeComponent()
		{
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.grdObjects = new System.Windows.Forms.DataGridView();
      this.grdObjectsColObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.grdObjectsColOnOff = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.grdObjectsColXPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.grdObjectsColYPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnSaveConfig = new System.Windows.Forms.Button();
      this.lblOSDDevice = new System.Windows.Forms.Label();
      this.btnApply = new System.Windows.Forms.Button();
      this.btnSetDateTime = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).BeginInit();
      this.SuspendLayout();
      // 
      // grdObjects
      // 
      this.grdObjects.AllowUserToAddRows = false;
      this.grdObjects.AllowUserToDeleteRows = false;
      this.grdObjects.AllowUserToResizeColumns = false;
      this.grdObjects.AllowUserToResizeRows = false;
      this.grdObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.grdObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grdObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdObjectsColObject,
            this.grdObjectsColOnOff,
            this.grdObjectsColXPos,
            this.grdObjectsColYPos});
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.grdObjects.DefaultCellStyle = dataGridViewCellStyle1;
      this.grdObjects.Location = new System.Drawing.Point(12, 12);
      this.grdObjects.Name = "grdObjects";
      this.grdObjects.RowHeadersVisible = false;
      this.grdObjects.Size = new System.Drawing.Size(355, 347);
      this.grdObjects.TabIndex = 1;
      // 
      // grdObjectsColObject
      // 
      this.grdObjectsColObject.FillWeight = 200F;
      this.grdObjectsColObject.HeaderText = "Object";
      this.grdObjectsColObject.Name = "grdObjectsColObject";
      this.grdObjectsColObject.ReadOnly = true;
      // 
      // grdObjectsColOnOff
      // 
      this.grdObjectsColOnOff.FillWeight = 80F;
      this.grdObjectsColOnOff.HeaderText = "On / Off";
      this.grdObjectsColOnOff.Name = "grdObjectsColOnOff";
      this.grdObjectsColOnOff.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      // 
      // grdObjectsColXPos
      // 
      this.grdObjectsColXPos.FillWeight = 40F;
      this.grdObjectsColXPos.HeaderText = "X";
      this.grdObjectsColXPos.Name = "grdObjectsColXPos";
      // 
      // grdObjectsColYPos
      // 
      this.grdObjectsColYPos.FillWeight = 40F;
      this.grdObjectsColYPos.HeaderText = "Y";
      this.grdObjectsColYPos.Name = "grdObjectsColYPos";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(192, 384);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(60, 60);
      this.btnCancel.TabIndex = 31;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnSaveConfig
      // 
      this.btnSaveConfig.Location = new System.Drawing.Point(128, 384);
      this.btnSaveConfig.Name = "btnSaveConfig";
      this.btnSaveConfig.Size = new System.Drawing.Size(60, 60);
      this.btnSaveConfig.TabIndex = 30;
      this.btnSaveConfig.Text = "Save";
      this.btnSaveConfig.UseVisualStyleBackColor = true;
      this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
      // 
      // lblOSDDevice
      // 
      this.lblOSDDevice.AutoSize = true;
      this.lblOSDDevice.Location = new System.Drawing.Point(16, 368);
      this.lblOSDDevice.Name = "lblOSDDevice";
      this.lblOSDDevice.Size = new System.Drawing.Size(22, 13);
      this.lblOSDDevice.TabIndex = 32;
      this.lblOSDDevice.Text = "-----";
      // 
      // btnApply
      // 
      this.btnApply.Location = new System.Drawing.Point(256, 384);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(60, 60);
      this.btnApply.TabIndex = 33;
      this.btnApply.Text = "Apply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // btnSetDateTime
      // 
      this.btnSetDateTime.Location = new System.Drawing.Point(64, 384);
      this.btnSetDateTime.Name = "btnSetDateTime";
      this.btnSetDateTime.Size = new System.Drawing.Size(60, 60);
      this.btnSetDateTime.TabIndex = 34;
      this.btnSetDateTime.Text = "Set Date and Time";
      this.btnSetDateTime.UseVisualStyleBackColor = true;
      this.btnSetDateTime.Click += new System.EventHandler(this.btnSetDateTime_Click);
      // 
      // dlgDeviceConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(380, 448);
      this.Controls.Add(this.btnSetDateTime);
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.lblOSDDevice);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnSaveConfig);
      this.Controls.Add(this.grdObjects);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "dlgDeviceConfig";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "dlgOSDConfig";
      this.Load += new System.EventHandler(this.dlgOSDConfig_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

    #endregion
	}
}
