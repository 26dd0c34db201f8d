/*
 * Shows a checkbox list of the files and directories in the configured FTP remote folder and lets
 * the user delete the checked entries. Every FTP step goes through the ValvaRiaTransferSettings
 * passed to the constructor. On load the form connects, changes to FtpRemoteDir and fetches a
 * listing of semicolon-separated records into m_itemList, which FillListView turns into rows.
 * After deleting, it fetches and fills again to show the new state. Each row's icon index later
 * tells the delete code whether the row is a file or a directory, and the connection is closed
 * when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Chilkat;

using TORLATIX.ValvaRia.Transfer;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.ValvaRia.Transfer.UI
{
	public class FTPForm : System.Windows.Forms.Form
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Transfer.UI.FTPForm";

		/// <summary>
		/// Holds the raw listing records; null after a failed connect or directory change, which
		/// FillListView treats like an empty listing.
		/// </summary>
		private List<string> m_itemList;
		private ValvaRiaTransferSettings m_transferSettings;
		private string m_remoteDir;
		private string m_hostname;
		
		/// <summary>
		/// These labels and messages are filled only by InitializeTranslation, so they stay null
		/// when the parameterless constructor is used.
		/// </summary>
		private string m_lblColName;
		private string m_lblColSize;
		private string m_lblColDate;
		private string m_msgErrorChangeRemoteFolder;
		private string m_msgErrorConnectFTP;
		private string m_msgErrorDeleteFTP;
			
		/// <summary>
		/// Overwritten by every GetDirListing call, so a value set from outside lasts only until
		/// the next load or refresh.
		/// </summary>
		public List<string> ItemList
		{
			get { return m_itemList; }
			set	{ m_itemList = value; }
		}

		public string RemoteDir
		{
			get{ return m_remoteDir; }
			set{ m_remoteDir = value; }
		}

		public string Hostname
		{
			get { return m_hostname; }
			set { m_hostname = value; }
		}

		/// <summary>
		/// Shared with the list view as its item sorter; listViewFTP_ColumnClick changes its column
		/// and order before asking for a re-sort.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ListView listViewFTP;
		private System.Windows.Forms.Button btnAddDir;
		private System.Windows.Forms.ImageList imageListButton;
		public FTPForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon = VxIconProvider.GetIcon();

			this.lvwColumnSorter = new ListViewColumnSorter();
			this.listViewFTP.ListViewItemSorter = this.lvwColumnSorter;
		}
		
		/// <summary>
		/// Only this constructor supplies the settings that the load, delete and close handlers
		/// use.
		/// </summary>
		public FTPForm(ValvaRiaTransferSettings transferSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon = VxIconProvider.GetIcon();
			m_transferSettings = transferSettings;
			
			InitializeTranslation();

			this.lvwColumnSorter = new ListViewColumnSorter();
			this.listViewFTP.ListViewItemSorter = this.lvwColumnSorter;
		}

		/// <summary>
		/// The connection and listing happen during Load, before the form is first drawn, under a
		/// wait cursor.
		/// </summary>
		private void FTPForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			GetDirListing();
			this.FillListView();
			Cursor.Current = Cursors.Default;
		}

		private void InitializeTranslation()
		{
			// Captions use [n] placeholders, which are turned into {n} before String.Format.
			string formCaptionRoot = Translation.Txt(CLASS_NAME, "formCaptionRoot", "FTP root at [0]");
			string formCaptionDir = Translation.Txt(CLASS_NAME, "formCaptionDir", "FTP directory /[0]/ at [1]");
			btnDelete.Text = Translation.Txt(CLASS_NAME, "btnDelete", "Delete selected item(s)");
			btnAddDir.Text = Translation.Txt(CLASS_NAME, "btnAddDir", "Create directory");
			m_lblColName = Translation.Txt(CLASS_NAME, "lblColName", "Name");
			m_lblColSize = Translation.Txt(CLASS_NAME, "lblColSize", "Size (bytes)");
			m_lblColDate = Translation.Txt(CLASS_NAME, "lblColDate", "Date modified");

			m_msgErrorChangeRemoteFolder = Translation.Msg(CLASS_NAME, "msgErrorChangeRemoteFolder", "Error changing to the FTP remote folder.");
			m_msgErrorConnectFTP = Translation.Msg(CLASS_NAME, "msgErrorConnectFTP", "Error connecting to the FTP server.");
			m_msgErrorDeleteFTP = Translation.Msg(CLASS_NAME, "msgErrorDeleteFTP", "Error deleting one or more items on the FTP server.");
			
			string remoteDir = m_transferSettings.FtpRemoteDir;
			// Strips one leading and one trailing slash for the caption: "/a/b/" becomes "a/b",
			// shown as "FTP directory /a/b/ at host".
			if (!remoteDir.Equals(""))
			{
				if (remoteDir.Substring(0, 1).Equals("/"))
				{
					remoteDir = remoteDir.Substring(1);
				}
				// The length check matters when the setting is just "/": after the leading slash
				// is removed the string is empty, and Substring(-1, 1) would throw.
				if (remoteDir.Length > 0 && remoteDir.Substring(remoteDir.Length - 1, 1).Equals("/"))
				{
					remoteDir = remoteDir.Substring(0, remoteDir.Length - 1);
				}
				this.Text = String.Format(formCaptionDir.Replace("[", "{").Replace("]", "}"), remoteDir, m_transferSettings.FtpHostname);
			}
			else
			{
				this.Text = String.Format(formCaptionRoot.Replace("[", "{").Replace("]", "}"), m_transferSettings.FtpHostname);
			}
		}

		/// <summary>
		/// A return of 0 from CheckFTPConnection means connected; on any failure an error is shown
		/// and m_itemList is cleared.
		/// </summary>
		private void GetDirListing()
		{
			int retVal = m_transferSettings.CheckFTPConnection(m_transferSettings.FtpUsername, m_transferSettings.FtpPassword, m_transferSettings.FtpHostname);
			if (retVal == 0)
			{
				string remoteDir = m_transferSettings.FtpRemoteDir;
				if (!remoteDir.Equals(""))
				{
					bool retValb = m_transferSettings.FTPChangeRemoteDir(remoteDir);

					if (retValb == true)
					{
						m_itemList = m_transferSettings.GetFTPDirectoryListing();
					}
					else
					{
						m_itemList = null;
						VXMessageBox.Show(m_msgErrorChangeRemoteFolder);
					}
				}
				else
				{
					m_itemList = m_transferSettings.GetFTPDirectoryListing();
				}
			}
			else
			{
				m_itemList = null;
				VXMessageBox.Show(m_msgErrorConnectFTP);
			}
		}

		private void FillListView()
		{
			// Clear also removes the columns, which is why the three columns are added again at
			// the end.
			if (listViewFTP.Items.Count > 0)
			{
				listViewFTP.Clear();
			}

			listViewFTP.View = View.Details;
			listViewFTP.CheckBoxes = true;
			listViewFTP.FullRowSelect = true;
			listViewFTP.GridLines = true;
			listViewFTP.Sorting = SortOrder.Ascending;

			if (m_itemList != null && m_itemList.Count > 0)
			{
				for (int i = 0; i < m_itemList.Count; i++)
				{
					// Each record has the form type;name;size;date. For "FILE;a.txt;120;..." this
					// gives a file icon, name a.txt and size 120. A record with fewer than four
					// fields or a non-numeric size throws here.
					string[] arrSplit = m_itemList[i].Split(new string[] { ";" }, StringSplitOptions.None);
					string type = arrSplit[0];
					string name = arrSplit[1];
					long size = Convert.ToInt64(arrSplit[2]);
					string date = arrSplit[3];

					ListViewItem item = new ListViewItem(name);
					// The image indexes 0, 1 and 2 match the order of the keys set in
					// InitializeComponent. An unknown type keeps the default index and is later
					// deleted as a directory.
					if (type.Equals("FILE"))
					{
						item.ImageIndex = 0;
					}
					else if (type.Equals("DIR"))
					{
						item.ImageIndex = 1;
					}
					else if (type.Equals("PRJ"))
					{
						item.ImageIndex = 2;
					}
					item.SubItems.Add(Convert.ToString(size));
					item.SubItems.Add(date);
					listViewFTP.Items.Add(item);
				}
				// Delete is enabled only when at least one row was listed.
				btnDelete.Enabled = true;
			}
			else
			{
				btnDelete.Enabled = false;
			}

            listViewFTP.Columns.Add(m_lblColName, 300, HorizontalAlignment.Left);
			listViewFTP.Columns.Add(m_lblColSize, 150, HorizontalAlignment.Left);
			listViewFTP.Columns.Add(m_lblColDate, 125, HorizontalAlignment.Left);
			listViewFTP.SmallImageList = imageList1;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (this.HasItemToDelete())
			{
				this.DeleteItem();
				// The listing is fetched again even if some deletions failed, so the view shows
				// what is really left on the server.
				this.RefreshListview();
			}
		}

		private bool HasItemToDelete()
		{
			if (listViewFTP.CheckedItems.Count > 0)
			{
				return true;
			}
			return false;
		}

		private void DeleteItem()
		{
			Cursor.Current = Cursors.WaitCursor;
			
			bool retVal = true;
			bool deleteFailed = false;
			// Starts at 0 so that an open connection counts as success without reconnecting.
			int conn = 0;
			if (!m_transferSettings.Ftp.IsConnected)
			{
				conn = m_transferSettings.CheckFTPConnection(m_transferSettings.FtpUsername, m_transferSettings.FtpPassword, m_transferSettings.FtpHostname);
			}
			if (conn == 0)
			{
				// Adds a leading slash for the comparison with the server's current directory, so
				// "data" is compared as "/data".
				string remoteDir = m_transferSettings.FtpRemoteDir.IndexOf("/") == 0 ? m_transferSettings.FtpRemoteDir : "/" + m_transferSettings.FtpRemoteDir;
				if (!m_transferSettings.Ftp.GetCurrentRemoteDir().Equals(remoteDir))
				{
					retVal = m_transferSettings.FTPChangeRemoteDir(m_transferSettings.FtpRemoteDir);
				}

				if (retVal)
				{
					for (int i = 0; i < listViewFTP.Items.Count; i++)
					{
						if (listViewFTP.Items[i].Checked)
						{
							// Index 0 marks a file, deleted by name in the current directory. Any
							// other index is handled as a directory.
							if (listViewFTP.Items[i].ImageIndex == 0)
							{
								// Delete selected file
								retVal = m_transferSettings.Ftp.DeleteRemoteFile(listViewFTP.Items[i].Text);
							}
							else
							{
								// Delete project directory and all sub-trees and files.
								retVal = false;
								// Removes a directory in three steps: enter it, delete everything
								// inside, go up with "..", then remove the now empty directory by
								// name.
								bool retVal2 = m_transferSettings.FTPChangeRemoteDir(listViewFTP.Items[i].Text);
								if (retVal2)
								{
									retVal = m_transferSettings.Ftp.DeleteTree();

									retVal2 = m_transferSettings.FTPChangeRemoteDir("..");

									if (retVal2)
									{
										// retVal is overwritten for each item; a failure is
										// recorded after each item.
										retVal = m_transferSettings.Ftp.RemoveRemoteDir(listViewFTP.Items[i].Text);
									}
									else
									{
										retVal = false;
									}
								}
							}
							if (!retVal)
							{
								deleteFailed = true;
							}
							// Return the root folder
							m_transferSettings.FTPChangeRemoteDir("/");
							// Change to the current received base folder
							if (!m_transferSettings.FTPChangeRemoteDir(remoteDir))
							{
								VXMessageBox.Show(m_msgErrorChangeRemoteFolder);
								break;
							}
						}
					}
					// All failures are reported together in one message after the loop.
					if (deleteFailed)
					{
						VXMessageBox.Show(m_msgErrorDeleteFTP);
					}
				}
				else
				{
					VXMessageBox.Show(m_msgErrorChangeRemoteFolder);
				}
			}
			else
			{
				VXMessageBox.Show(m_msgErrorConnectFTP);
			}

			Cursor.Current = Cursors.Default;
		}

		private void RefreshListview()
		{
			this.GetDirListing();
			this.FillListView();
		}

		private void FTPForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Ends the session that GetDirListing or the click handlers opened.
			m_transferSettings.DisconnectFTP();
		}

		private void btnAddDir_Click(object sender, System.EventArgs e)
		{
			// Runs only when there is no open connection.
			if (!m_transferSettings.Ftp.IsConnected)
			{
				if (m_transferSettings.CheckFTPConnection(m_transferSettings.FtpUsername, 
					m_transferSettings.FtpPassword, m_transferSettings.FtpHostname) == 0)
				{
					if (m_transferSettings.FTPChangeRemoteDir(m_transferSettings.FtpRemoteDir))
					{
						m_transferSettings.Ftp.CreateRemoteDir("");
					}
				}
			}
		}

		private void listViewFTP_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Clicking the current sort column flips the order, while a new column starts
			// ascending. The comparison is case-insensitive text, so sizes sort as strings, for
			// example "100" before "20".
			if (e.Column == lvwColumnSorter.SortColumn) 
			{
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			listViewFTP.Sort();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. imageList1 keys file, folder, project occupy indexes 0 to 2, and
		/// btnAddDir starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTPForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnDelete = new System.Windows.Forms.Button();
			this.imageListButton = new System.Windows.Forms.ImageList(this.components);
			this.listViewFTP = new System.Windows.Forms.ListView();
			this.btnAddDir = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "file.png");
			this.imageList1.Images.SetKeyName(1, "folder.png");
			this.imageList1.Images.SetKeyName(2, "project.png");
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDelete.ImageKey = "Delete";
			this.btnDelete.ImageList = this.imageListButton;
			this.btnDelete.Location = new System.Drawing.Point(12, 347);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(205, 42);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete selected item(s)";
			this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// imageListButton
			// 
			this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
			this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListButton.Images.SetKeyName(0, "Delete");
			// 
			// listViewFTP
			// 
			this.listViewFTP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewFTP.CheckBoxes = true;
			this.listViewFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewFTP.Location = new System.Drawing.Point(12, 12);
			this.listViewFTP.Name = "listViewFTP";
			this.listViewFTP.Size = new System.Drawing.Size(587, 324);
			this.listViewFTP.TabIndex = 2;
			this.listViewFTP.UseCompatibleStateImageBehavior = false;
			this.listViewFTP.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewFTP_ColumnClick);
			// 
			// btnAddDir
			// 
			this.btnAddDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAddDir.Location = new System.Drawing.Point(223, 347);
			this.btnAddDir.Name = "btnAddDir";
			this.btnAddDir.Size = new System.Drawing.Size(205, 42);
			this.btnAddDir.TabIndex = 3;
			this.btnAddDir.Text = "Add directory";
			this.btnAddDir.UseVisualStyleBackColor = true;
			this.btnAddDir.Visible = false;
			this.btnAddDir.Click += new System.EventHandler(this.btnAddDir_Click);
			// 
			// FTPForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(611, 396);
			this.Controls.Add(this.btnAddDir);
			this.Controls.Add(this.listViewFTP);
			this.Controls.Add(this.btnDelete);
			this.Name = "FTPForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FTP";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FTPForm_FormClosing);
			this.Load += new System.EventHandler(this.FTPForm_Load);
			this.ResumeLayout(false);
		}
	}
}
