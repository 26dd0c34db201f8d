/*
 * Lets the user reorder, delete and reset the job steps of a service-host job, pick folders for
 * step parameters, and load jobs through messages exchanged with a service host. The assigned list
 * is rebuilt from m_serviceHostJob.JobParams in order, so a list index and a JobParams index refer
 * to the same step. Requests go out through Publish. Replies come into MessageReceiver, which
 * either opens a ServiceHostBrowser or replaces m_serviceHostJob. When the user picks an item in a
 * browser, ServiceHostBrowser_SelectedItem writes it back into the form. m_currentParam is set by
 * buttonParam_Click and read later when a folder is chosen, so the click must come before the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZeroMQ;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;

namespace TORLATIX.ServiceHost {
	public partial class ServiceHostJobEditor : System.Windows.Forms.Form {
		public ServiceHostSubscriber Subscriber {
			get {
				return m_subscriber;
			}
			set {
				m_subscriber = value;
			}
		}
		public ServiceHostPublisher Publisher {
			get {
				return m_publisher;
			}
			set {
				m_publisher = value;
			}
		}

		/// <summary>
		/// Does nothing when no publisher has been assigned, so the editor still works without a
		/// connection; the message type and its string parts go to Send together.
		/// </summary>
		private void Publish(string messageType, params string[] messageArray) {
			if (m_publisher != null) {
				m_publisher.Send("", messageType, messageArray);
			}
		}
		/// <summary>
		/// Same as the string overload, but the message parts are already built as ZeroMQ frames.
		/// </summary>
		private void Publish(string messageType, List<ZFrame> messageList) {
			if (m_publisher != null) {
				m_publisher.Send("", messageType, messageList);
			}
		}

		#region Private Methods

		#region Available Job-Types

		/// <summary>
		/// Resets the parameter fields of one job type: the one shown in listAvailableJobTypes, or
		/// m_first when that list has no text. Only the Merger and Maintenance cases reset
		/// anything; the other types leave the form unchanged. Nothing happens until a job has been
		/// loaded.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e) {
			if (m_serviceHostJob != null) {
				string av = string.IsNullOrEmpty(this.listAvailableJobTypes.Text) ? m_first : this.listAvailableJobTypes.Text;
				switch (av) {
				case P_TRANSFER:
					break;

				case P_CONVERTER:
					break;

				case P_MERGER:
					this.textParamResult.Text = (string) null;
					this.comboSrcUserDBType.SelectedValue = TORLATIX.Data.DatabaseType.NONE;
					this.textSrcUserServerOrPath.Text = "*";
					this.textSrcUserService.Text = (string) null;
					this.textSrcUserDatabase.Text = "*";
					this.comboSrcUserAuthentication.SelectedValue = TORLATIX.Data.AuthenticationType.WindowsSSPI;
					this.textSrcUserName.Text = (string) null;
					this.textSrcUserPassword.Text = (string) null;
					this.comboSrcMetaDBType.SelectedValue = TORLATIX.Data.DatabaseType.NONE;
					this.textSrcMetaServerOrPath.Text = "*";
					this.textSrcMetaService.Text = (string) null;
					this.textSrcMetaDatabase.Text = "*";
					this.comboSrcMetaAuthentication.SelectedValue = TORLATIX.Data.AuthenticationType.WindowsSSPI;
					this.textSrcMetaName.Text = (string) null;
					this.textSrcMetaPassword.Text = (string) null;
					this.comboDstUserDBType.SelectedValue = TORLATIX.Data.DatabaseType.MSSql2000;
					this.textDstUserServerOrPath.Text = ".";
					this.textDstUserService.Text = "SQLEXPRESS";
					this.textDstUserDatabase.Text = "WCUSER";
					this.comboDstUserAuthentication.SelectedValue = TORLATIX.Data.AuthenticationType.WindowsSSPI;
					this.textDstUserName.Text = (string) null;
					this.textDstUserPassword.Text = (string) null;
					this.comboDstMetaDBType.SelectedValue = TORLATIX.Data.DatabaseType.MSSql2000;
					this.textDstMetaServerOrPath.Text = ".";
					this.textDstMetaService.Text = "SQLEXPRESS";
					this.textDstMetaDatabase.Text = "WCMETA";
					this.comboDstMetaAuthentication.SelectedValue = TORLATIX.Data.AuthenticationType.WindowsSSPI;
					this.textDstMetaName.Text = (string) null;
					this.textDstMetaPassword.Text = (string) null;
					this.textSrcMedia.Text = "*";
					checkEnableStatusMerge.Checked = false;
					// The handler is called directly because setting Checked raises CheckedChanged
					// only when the value actually changes; this way the dependent merge options
					// are disabled even if the box was already unchecked.
					checkEnableStatusMerge_CheckedChanged(checkEnableStatusMerge, new System.EventArgs());
					break;

				case P_DISTRIBUTION:
					break;

				case P_IMPORT:
					break;

				case P_EXPORT:
					break;

				case P_MAINTENANCE:
					this.comboMaintType.SelectedValue = ServiceHostMaintenance.Undefined;
					// A chained assignment clears all ten parameter boxes at once.
					this.textParam0.Text = this.textParam1.Text = this.textParam2.Text = this.textParam3.Text = this.textParam4.Text = this.textParam5.Text = this.textParam6.Text = this.textParam7.Text = this.textParam8.Text = this.textParam9.Text = (string) null;
					break;

				case P_UPLOADMEDIAFILES:
					break;

				case P_CITYWORKS_EXPORT:
					break;
				}
			}
		}

		#endregion

		#region Assigned Job-Types

		/// <summary>
		/// Moves the selected step one place earlier. index &gt; 0 excludes the first row, and
		/// m_lastAssignedType &gt;= 0 requires a selection. For example, with the selection at 2
		/// the step is removed and reinserted at 1, the list is refilled from JobParams, and row 1
		/// is selected again.
		/// </summary>
		private void buttonAssignedUp_Click(object sender, System.EventArgs e) {
			int index = this.listAssignedJobTypes.SelectedIndex;
			if (m_lastAssignedType >= 0 && index > 0) {
				ClearAssignedJobBox();
				var jobPara = m_serviceHostJob.JobParams[index];
				m_serviceHostJob.JobParams.RemoveAt(index);
				// The pre-decrement gives the new position once, and the same value is used to
				// reselect the moved row after the list is refilled.
				m_serviceHostJob.JobParams.Insert(--index, jobPara);
				foreach (var param in m_serviceHostJob.JobParams) {
					switch (param.Type) {
					case ServiceJobParamType.Transfer:
						this.listAssignedJobTypes.Items.Add(P_TRANSFER);
						break;
					case ServiceJobParamType.Converter:
						this.listAssignedJobTypes.Items.Add(P_CONVERTER);
						break;
					case ServiceJobParamType.Merger:
						this.listAssignedJobTypes.Items.Add(P_MERGER);
						break;
					case ServiceJobParamType.Distribution:
						this.listAssignedJobTypes.Items.Add(P_DISTRIBUTION);
						break;
					case ServiceJobParamType.Import:
						this.listAssignedJobTypes.Items.Add(P_IMPORT);
						break;
					case ServiceJobParamType.Export:
						this.listAssignedJobTypes.Items.Add(P_EXPORT);
						break;
					case ServiceJobParamType.Maintenance:
						this.listAssignedJobTypes.Items.Add(P_MAINTENANCE);
						break;
					case ServiceJobParamType.UploadMediaFiles:
						this.listAssignedJobTypes.Items.Add(P_UPLOADMEDIAFILES);
						break;
					case ServiceJobParamType.CityworksExport:
						this.listAssignedJobTypes.Items.Add(P_CITYWORKS_EXPORT);
						break;
					}
				}
				this.listAssignedJobTypes.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Deletes the step at m_lastAssignedType, removing it from JobParams and from the list at
		/// the same index. The selection then stays at that index, which is now the next step, or
		/// moves back one when the last row was removed. With 3 rows and index 2 deleted, 2 rows
		/// remain; 2 is not less than 2, so row 1 is selected. When the list becomes empty, no row
		/// is selected.
		/// </summary>
		private void buttonAssignedDelete_Click(object sender, System.EventArgs e) {
			if (m_lastAssignedType >= 0 && m_lastAssignedType < m_serviceHostJob.JobParams.Count) {
				m_serviceHostJob.JobParams.RemoveAt(m_lastAssignedType);
				int index = m_lastAssignedType;
				// Marks that nothing is selected until the new selection below is made.
				m_lastAssignedType = -1;
				this.listAssignedJobTypes.Items.RemoveAt(index);
				if (index < this.listAssignedJobTypes.Items.Count) {
					this.listAssignedJobTypes.SelectedIndex = index;
				}
				else if (index > 0) {
					this.listAssignedJobTypes.SelectedIndex = --index;
				}
			}
		}

		/// <summary>
		/// Moves the selected step one place later. The check against Count() - 1 excludes the last
		/// row; with 3 steps and the selection at 1, the step is reinserted at 2 and row 2 is
		/// selected.
		/// </summary>
		private void buttonAssignedDn_Click(object sender, System.EventArgs e) {
			int index = this.listAssignedJobTypes.SelectedIndex;
			if (m_lastAssignedType >= 0 && index < m_serviceHostJob.JobParams.Count() - 1) {
				ClearAssignedJobBox();
				var jobPara = m_serviceHostJob.JobParams[index];
				m_serviceHostJob.JobParams.RemoveAt(index);
				m_serviceHostJob.JobParams.Insert(++index, jobPara);
				foreach (var param in m_serviceHostJob.JobParams) {
					switch (param.Type) {
					case ServiceJobParamType.Transfer:
						this.listAssignedJobTypes.Items.Add(P_TRANSFER);
						break;
					case ServiceJobParamType.Converter:
						this.listAssignedJobTypes.Items.Add(P_CONVERTER);
						break;
					case ServiceJobParamType.Merger:
						this.listAssignedJobTypes.Items.Add(P_MERGER);
						break;
					case ServiceJobParamType.Distribution:
						this.listAssignedJobTypes.Items.Add(P_DISTRIBUTION);
						break;
					case ServiceJobParamType.Import:
						this.listAssignedJobTypes.Items.Add(P_IMPORT);
						break;
					case ServiceJobParamType.Export:
						this.listAssignedJobTypes.Items.Add(P_EXPORT);
						break;
					case ServiceJobParamType.Maintenance:
						this.listAssignedJobTypes.Items.Add(P_MAINTENANCE);
						break;
					case ServiceJobParamType.UploadMediaFiles:
						this.listAssignedJobTypes.Items.Add(P_UPLOADMEDIAFILES);
						break;
					case ServiceJobParamType.CityworksExport:
						this.listAssignedJobTypes.Items.Add(P_CITYWORKS_EXPORT);
						break;
					}
				}
				this.listAssignedJobTypes.SelectedIndex = index;
			}
		}

		#endregion

		/// <summary>
		/// Maps the clicked button to its parameter text box and keeps it in m_currentParam. The
		/// start folder is the box's text, or C:\ when the box is empty. When
		/// ServiceHostHelper.ServiceEnabled is true, a local folder dialog is used. Otherwise a
		/// folder list is requested from the service host, and its reply reaches the same box
		/// through MessageReceiver and mode 3 of ServiceHostBrowser_SelectedItem.
		/// </summary>
		private void buttonParam_Click(object sender, System.EventArgs e) {
			string folder = null;
			if (sender == this.buttonParam0) {
				m_currentParam = this.textParam0;
			}
			else if (sender == this.buttonParam1) {
				m_currentParam = this.textParam1;
			}
			else if (sender == this.buttonParam2) {
				m_currentParam = this.textParam2;
			}
			else if (sender == this.buttonParam3) {
				m_currentParam = this.textParam3;
			}
			else if (sender == this.buttonParam4) {
				m_currentParam = this.textParam4;
			}
			else if (sender == this.buttonParam5) {
				m_currentParam = this.textParam5;
			}
			else if (sender == this.buttonParam6) {
				m_currentParam = this.textParam6;
			}
			else if (sender == this.buttonParam7) {
				m_currentParam = this.textParam7;
			}
			else if (sender == this.buttonParam8) {
				m_currentParam = this.textParam8;
			}
			else if (sender == this.buttonParam9) {
				m_currentParam = this.textParam9;
			}
			if (string.IsNullOrEmpty(m_currentParam.Text)) {
				folder = "C:\\";
			}
			else {
				folder = m_currentParam.Text;
			}

			if (ServiceHostHelper.ServiceEnabled) {
				folderBrowserDialog.Description = "Choose directroy";
				folderBrowserDialog.SelectedPath = folder;
				// Only existing folders can be chosen.
				folderBrowserDialog.ShowNewFolderButton = false;
				if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
					folder = folderBrowserDialog.SelectedPath;
					m_currentParam.Text = folder;
				}
			}
			else if (m_browser == null || m_browser.IsDisposed) {
				Publish("Maintenance.RequestFolderList", new string[] { ServiceHostHelper.MaintenanceName, "ValvaRia program folder" }); // maintenanceName, poolName/fileName
			}
		}

		/// <summary>
		/// Handles replies from the service host. The status string is split into fields, but only
		/// sender_host is used here. Messages whose sender is this computer are ignored. Each
		/// browser is created with 1, 2 or 3, matching the triggers, job-files and folders cases in
		/// ServiceHostBrowser_SelectedItem.
		/// </summary>
		private void MessageReceiver(object sender, string status, string messageType, string[] messages) {
			string sender_host;
			string pool_name;
			string maintName;
			string job_path;
			string zipFile;
			string localName;
			string ftpPath;
			string ftpFile;
			ServiceHostHelper.SplitStatus(status, out sender_host, out pool_name, out maintName, out job_path, out zipFile, out localName, out ftpPath, out ftpFile);

			if (sender_host != CoreLib.ComputerName()) {
				switch (messageType) {  // publish all events from other computer
				case "Maintenance.ResponseFolderList":
					if (messages.Length > 0 && !string.IsNullOrEmpty(messages[0])) {
						// messages[0] carries XML that is turned into a Folders object; when the
						// result is null, no browser is shown.
						var folders = (ServiceHostHelper.Folders) CoreLib.XmlToObject(typeof(ServiceHostHelper.Folders), messages[0]);
						if (folders != null) {
							m_browser = new ServiceHostBrowser(3);
							m_browser.Text = "ServiceHostBrowser - [Show program folders]";
							m_browser.Publisher = m_publisher;
							m_browser.SelectedItemHandler += new ServiceHost_OnSelectedItem(this.ServiceHostBrowser_SelectedItem);
							m_browser.BuildDirectoryTree(folders);
							m_browser.Show(this);
						}
					}
					break;
				case "Maintenance.ResponseTriggers":
					m_browser = new ServiceHostBrowser(1);
					m_browser.Text = "ServiceHostBrowser - [Show Triggers]";
					m_browser.Publisher = m_publisher;
					m_browser.SelectedItemHandler += new ServiceHost_OnSelectedItem(this.ServiceHostBrowser_SelectedItem);
					m_browser.BuildList(messages);
					m_browser.Show(this);
					break;
				case "Maintenance.ResponseFileList":
					m_browser = new ServiceHostBrowser(2);
					m_browser.Text = "ServiceHostBrowser - [Show Job Files]";
					m_browser.Publisher = m_publisher;
					m_browser.SelectedItemHandler += new ServiceHost_OnSelectedItem(this.ServiceHostBrowser_SelectedItem);
					m_browser.BuildList(messages);
					m_browser.Show(this);
					break;
				// messages[0] is a serialized job that replaces m_serviceHostJob. The
				// available-jobs area and the job view are set from the job's type, then the
				// assigned list is rebuilt from JobParams. m_first is set only while it is empty,
				// so it holds the label of the first step added in that state.
				case "Maintenance.ResponseLoadJob":
					if (messages.Length > 0 && !string.IsNullOrEmpty(messages[0])) {
						ClearAssignedJobBox();
						m_serviceHostJob = (ServiceHostJob) ServiceHostHelper.SerialToJob(messages[0]);
						if (m_serviceHostJob != null) {
							ClearAvailableJobs(m_serviceHostJob.Type);
							ShowJob(m_serviceHostJob.Type);
							foreach (var param in m_serviceHostJob.JobParams) {
								switch (param.Type) {
								case ServiceJobParamType.Transfer:
									this.listAssignedJobTypes.Items.Add(P_TRANSFER);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_TRANSFER;
									}
									break;
								case ServiceJobParamType.Converter:
									this.listAssignedJobTypes.Items.Add(P_CONVERTER);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_CONVERTER;
									}
									break;
								case ServiceJobParamType.Merger:
									this.listAssignedJobTypes.Items.Add(P_MERGER);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_MERGER;
									}
									break;
								case ServiceJobParamType.Distribution:
									this.listAssignedJobTypes.Items.Add(P_DISTRIBUTION);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_DISTRIBUTION;
									}
									break;
								case ServiceJobParamType.Import:
									this.listAssignedJobTypes.Items.Add(P_IMPORT);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_IMPORT;
									}
									break;
								case ServiceJobParamType.Export:
									this.listAssignedJobTypes.Items.Add(P_EXPORT);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_EXPORT;
									}
									break;
								case ServiceJobParamType.Maintenance:
									this.listAssignedJobTypes.Items.Add(P_MAINTENANCE);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_MAINTENANCE;
									}
									break;
								case ServiceJobParamType.UploadMediaFiles:
									this.listAssignedJobTypes.Items.Add(P_UPLOADMEDIAFILES);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_UPLOADMEDIAFILES;
									}
									break;
								case ServiceJobParamType.CityworksExport:
									this.listAssignedJobTypes.Items.Add(P_CITYWORKS_EXPORT);
									if (string.IsNullOrEmpty(m_first)) {
										m_first = P_CITYWORKS_EXPORT;
									}
									break;
								}
							}
							if (!string.IsNullOrEmpty(m_first)) {
								// Setting Text selects the list row whose text matches m_first.
								this.listAssignedJobTypes.Text = m_first;
							}
							MessageDialogs.VXMessageBox.Show("Job sucessfully loaded!", "ValvaRiaServiceHost", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
						}
					}
					break;
				case "Maintenance.ResponseSaveJob":
					MessageDialogs.VXMessageBox.Show("Job sucessfully saved!", "ValvaRiaServiceHost", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
					break;
				// messages[0] names the request that failed; only folder-list failures are shown,
				// with messages[1] to messages[3] echoing the request parts.
				case "Error":
					if (messages[0] == "Maintenance.RequestFolderList") {
						string msgErr = "Error from service host received:\n"
									  + "Illegal parameters or missing file(s) or name(s) for\n"
									  + "Message: " + messages[0] + ",\n"
									  + "Maintenance: " + messages[1] + ",\n"
									  + "Pool/File: " + messages[2] + ",\n"
									  + "File/Guid: " + messages[3];
						MessageDialogs.VXMessageBox.Show(msgErr, "ValvaRiaServiceHost", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Mode 1 fills the trigger box and sets the FTP directory to the trigger's last path
		/// segment, so "C:\Jobs\T1" gives "T1". Mode 2 does nothing. Mode 3 writes into the
		/// parameter box chosen by the last buttonParam_Click. A null item gives empty text.
		/// </summary>
		private void ServiceHostBrowser_SelectedItem(object sender, int mode, object item) {
			switch (mode) {
			case 1:
				this.textTrigger.Text = item != null ? item.ToString() : "";
				this.textFTPDirectory.Text = Path.GetFileName(item != null ? item.ToString() : "");
				break;
			case 2:
				break;
			case 3:
				this.m_currentParam.Text = item != null ? item.ToString() : "";
				break;
			}
		}

		/// <summary>
		/// The three merge options can be used only while status merge is enabled.
		/// </summary>
		private void checkEnableStatusMerge_CheckedChanged(object sender, System.EventArgs e) {
			if (checkEnableStatusMerge.Checked) {
				checkMergeForObjects.Enabled = true;
				radioMergeforMethods.Enabled = true;
				radioGAEBTypeMerge.Enabled = true;
			}
			else {
				checkMergeForObjects.Enabled = false;
				radioMergeforMethods.Enabled = false;
				radioGAEBTypeMerge.Enabled = false;
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The form's components are disposed only on an explicit Dispose call, not from a
			// finalizer; the base class is disposed in both cases.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
