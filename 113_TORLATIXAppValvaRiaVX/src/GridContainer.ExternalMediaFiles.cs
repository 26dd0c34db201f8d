/*
 * Lets the user pick one or more external media files for an attachment property, copies them into
 * project folders and yields the resulting paths. The entity type of the schema object (section,
 * work-order position or node observation) chooses the sub-folder and key prefix. The ommType code
 * chooses the dialog title, filter, start folder and the setpath delegate that maps a source file
 * to its destination. After the dialog closes, each selected file is checked, copied with progress
 * through m_Progress, announced to viewers through Messaging.SpreadMessage and yielded. Because
 * the method is an iterator, nothing runs, not even the dialog, until the caller starts
 * enumerating.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.TallaDor;
using TORLATIX.App.ValvaRia.VX.LOGIC.ScanEx;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class GridContainer : UserControl, IGridContainer
	{
		#region public delegate

		public delegate void CacheDataLoad(Type type, EntityObject[] dataSource);

		public delegate void ClickCellDataHandler(GridContainer container, ClickCellEventArgs e);

		public delegate void FunctionCallHandler(object sender, Functions.FunctionCallEventArgs e);

		public delegate void RecordChangeHandler(object record, out bool cancelBeforeRecordChange);

		public delegate void RecordChangeHandlerType(Type type, out bool cancelBeforeRecordChange);

		public delegate void RecordChangeWithSenderHandler(GridContainer container, object record, out bool cancelBeforeRecordChange);

		public delegate void RecordDeleteHandler(object record, out bool cancelDelete);

		public delegate EntityObject[] RequestRefreshDataHandler(GridContainer container, Type type);

		#endregion public delegate

		#region enum GridMode

		public enum GridMode
		{
			SwitchListEdit = 1,
			ListAboveEdit,
			EditAboveList
		}

		#endregion enum GridMode

		#region private enums MMTypeClass & NavigationDirection

		private enum MMTypeClass
		{
			Other,
			Clip,
			Picture
		}

		private enum NavigationDirection
		{
			First,
			Previous,
			Next,
			Last,
			CorrespondingMainSection
		}

		#endregion private enums MMTypeClass & NavigationDirection

		#region private members OpenFileDialog

		/// <summary>
		/// ommType codes handled below: a "PI" prefix for photos, CLI/CL2/CL3 for video, SCA and
		/// CSC for scans, and ESC for TallaDor files.
		/// </summary>
		private IEnumerable<string> SelectExternalMediaFiles(UniDataProvider.Schema.UniSchemaProperty property, string ommType, bool multiSelect)
		{
			string foundAttachmentFile = "";
			string objPath = "";
			string mainObjectKey = "";

			Guid objID = Guid.Empty;
			bool dbObject = false;
			bool errorOccured = false;

			ICurrentData currentData = WCProject.CurrentProject.ProjectModel;


			System.Type type = DataDescriptor.Instance.GetTypeOfObject(property.SchemaObject);

			if (type.Equals(typeof(SECOBS)))
			{
				objPath = "Sec";

				// m_Lateral switches every lookup from the current section to the current lateral.
				mainObjectKey = ((!this.m_Lateral) ? currentData.GetSection()?.OBJ_Key : currentData.GetLateral()?.OBJ_Key);

				SECOBS sectionInspection = (!m_Lateral) ? currentData.GetSectionObservation() : currentData.GetLateralObservation();
				objID = sectionInspection?.OBS_PK ?? objID;

			}
			else if (type.Equals(typeof(JOBPOS)))
			{
				// The photo and video branches combine this with ProjectPath\Picture or
				// ProjectPath\Video, and GetFullPath resolves the "..". For example,
				// Picture\..\Misc\Docu becomes ProjectPath\Misc\Docu.
				objPath = System.IO.Path.Combine("..\\", "Misc\\Docu");

				// Photo codes get "F_" and all other codes get "V_". For object key K1 and a photo
				// this gives "F_K1", and the line that appends the underscore turns it into
				// "F_K1_". A null key yields just "F_" because string concatenation treats null as
				// empty.
				mainObjectKey = (ommType.StartsWith("PI") ? "F_" : "V_") + (!this.m_Lateral ? currentData.GetSection()?.OBJ_Key : currentData.GetLateral()?.OBJ_Key);
			}
			else if (type.Equals(typeof(NODOBS)))
			{
				objPath = "Nod";

				mainObjectKey = currentData.GetNode()?.OBJ_Key;

				var nodeInspection = currentData.GetNodeObservation();
				objID = nodeInspection?.OBS_PK ?? objID;

				// dbObject is set only for nodes, and it widens the ScanEx filter with export.x3d
				// and *.zip.
				dbObject = true;
			}

			// mainObjectKey is still null when the type matches none of the three branches or
			// there is no current object.
			if (mainObjectKey == null)
			{
				mainObjectKey = string.Empty;
			}

			// The trailing underscore separates the key from the Guid in uniqueFileKey and from
			// names built by the scan managers. For example, "K1" becomes "K1_".
			mainObjectKey = Super.StripUnallowedFilenameChars(mainObjectKey) + "_";
			FileHandler file = null;

			string filterAllPhotoFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllPhotoFiles", "All photo files");
			string filterAllVideoFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllVideoFiles", "All video files");
			string filterAllFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllFiles", "All files");
			string filterAllScanExFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllScanExFiles", "Scan Explorer Files");
			string filterAllTallaDorFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllTallaDorFiles", "TallaDor Files");
			string filterAllCleverScanFilesName = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllCleverScanFiles", "CleverScan Files");

			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Multiselect = multiSelect;
				openFileDialog.CheckFileExists = true;

				Func<string, string> setpath = null;

				// The Guid's dashes are replaced so the whole key is one underscore-joined token.
				// It is used only for the TallaDor summary and defect files.
				string uniqueFileKey = mainObjectKey + Guid.NewGuid().ToString().Replace("-", "_");
				// This default start folder remains in effect for SCA, ESC and CSC; the photo and
				// video branches override it.
				openFileDialog.InitialDirectory = System.IO.Path.Combine(m_WCProject.ProjectPath, "Misc\\Transfer");

				if (ommType.StartsWith("PI"))
				{
					string pictureDirPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(m_WCProject.ProjectPath, "Picture", objPath));
					openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectPhoto", "Select photo file");
					// Pattern {2} follows name {0} directly, giving "All photo
					// files|*.bmp;...;*.png|All files (*.*)|*.*".
					openFileDialog.Filter = string.Format("{0}|{2}|{1} (*.*)|*.*",
						filterAllPhotoFilesName, filterAllFilesName, "*" + ".bmp;*.gif;*.jpg;*.jpeg;*.png");
					openFileDialog.InitialDirectory = pictureDirPath;

					if (type == typeof(JOBPOS))
					{
						setpath = (fn) =>
							LOGIC.ExternalAttachmentFileRelation.Instance.GetDBPicturePath(fn);
						// Work orders reopen in the last folder saved after a successful pick. If
						// no folder is saved or it no longer exists, the dialog falls back to the
						// project picture folder.
						openFileDialog.InitialDirectory = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstCommonString("WorkOrderExternalPhotoPath", (string)null) ?? openFileDialog.InitialDirectory;
						if (!Directory.Exists(openFileDialog.InitialDirectory))
						{
							openFileDialog.InitialDirectory = pictureDirPath;
						}
					}
					else
					{
						setpath = (fn) =>
							LOGIC.ExternalAttachmentFileParentRelation.Instance.GetDBPicturePath(fn);
					}
				}
				else if (ommType.Equals("CLI") || ommType.Equals("CL2") || ommType.Equals("CL3"))
				{
					string videoDirPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(m_WCProject.ProjectPath, "Video", objPath));
					openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectVideo", "Select video file");
					openFileDialog.Filter = string.Format("{0}|{2}|{1} (*.*)|*.*",
						filterAllVideoFilesName, filterAllFilesName, "*" + ".mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf");

					setpath = (fn) =>
						LOGIC.ExternalAttachmentFileParentRelation.Instance.GetDBVideoPath(fn);
					openFileDialog.InitialDirectory = videoDirPath;

					if (type == typeof(JOBPOS))
					{
						openFileDialog.InitialDirectory = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstCommonString("WorkOrderExternalVideoPath", (string)null) ?? openFileDialog.InitialDirectory;
						if (!Directory.Exists(openFileDialog.InitialDirectory))
						{
							openFileDialog.InitialDirectory = videoDirPath;
						}
					}
				}
				else if (ommType.Equals("SCA"))
				{
					string scanExDirPath = System.IO.Path.Combine(m_WCProject.ProjectPath, "Module\\ScanEx");
					openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectScanEx", "Select scan file");
					// For nodes the first filter becomes
					// "header*.txt;*.ipf;*.r3d;export.x3d;*.zip"; otherwise it stays
					// "header*.txt;*.ipf;*.r3d".
					openFileDialog.Filter = string.Format(@"{0}|header*.txt;*.ipf;*.r3d{2}|{1} (*.*)|*.*",
					filterAllScanExFilesName, filterAllFilesName, (!dbObject) ? string.Empty : ";export.x3d;*.zip");
					setpath = (fn) =>
						LOGIC.ScanEx.ScanExManager.Instance.GetDBPath(fn, scanExDirPath, mainObjectKey);
				}
				else if (ommType.Equals("ESC"))
				{
					string tallaDorDirPath = System.IO.Path.Combine(m_WCProject.ProjectPath, "Module\\TallaDor");
					openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorDetailsFile", "Select tallador details file");
					openFileDialog.Filter = string.Format(@"{0}|*.csv|{1} (*.*)|*.*",
						filterAllTallaDorFilesName, filterAllFilesName);

					setpath = (fn) =>
						TallaDorManager.Instance.GetDBPath(fn, tallaDorDirPath, mainObjectKey);
				}
				else if (ommType.Equals("CSC"))
				{
					string cleverScanDirPath = System.IO.Path.Combine(m_WCProject.ProjectPath, "Module\\CleverScan");
					openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectCleverScan", "Select scan file");
					openFileDialog.Filter = string.Format(@"{0}|export.x3d;*.zip|{1} (*.*)|*.*",
						filterAllCleverScanFilesName, filterAllFilesName);

					setpath = (fn) => CleverScanManager.Instance.GetDBPath(fn, cleverScanDirPath, mainObjectKey);
				}

				// On cancel the loop is skipped, foundAttachmentFile stays "" and only the final
				// empty result is yielded.
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// This saves the chosen file's folder as the work-order start folder that the
					// photo and video branches read next time.
					if (type == typeof(JOBPOS) && ommType.StartsWith("PI"))
					{
						TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetCommon(
							"WorkOrderExternalPhotoPath",
							TORLATIX.Core.ConfigControl.Main,
							Path.GetDirectoryName(openFileDialog.FileName));
					}
					else if (type == typeof(JOBPOS) && (ommType.Equals("CLI") || ommType.Equals("CL2") || ommType.Equals("CL3")))
					{
						TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetCommon(
							"WorkOrderExternalVideoPath",
							TORLATIX.Core.ConfigControl.Main,
							Path.GetDirectoryName(openFileDialog.FileName));
					}

					// FileNames is read only when multiSelect is set; otherwise the single
					// FileName is wrapped in an array.
					string[] fileNames = (multiSelect) ? openFileDialog.FileNames : new string[] { openFileDialog.FileName };
					foreach (string sourceFile in fileNames)
					{
						// Both flags are reset for each file so that a previous file's path or
						// error does not carry over into this file's result.
						foundAttachmentFile = "";
						errorOccured = false;
						// The destination is computed before validation, so setpath also runs for
						// photos that are then rejected.
						string destinationPath = setpath(sourceFile);
						// A rejected photo only gets a warning and is not copied. The file name is
						// added when several files are selected so the user can tell which file
						// failed.
						if (ommType.StartsWith("PI") && !CoreLib.IsValidImageFile(sourceFile))
						{
							var text = TORLATIX.Core.Translation.Msg(CLASS_NAME, "SelectExternalMediaFile_PhotoFileInvalid", "This file is not a valid photo");
							if (fileNames.Length > 1)
							{
								text += "\r\n" + Path.GetFileName(sourceFile);
							}
							TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(text,
								TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title
								, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else if (File.Exists(sourceFile))
						{
							file = new FileHandler(sourceFile);

							// Each file gets a fresh progress notification.
							this.m_Progress = new ProgressNotification(0, 100);
							if (ommType.Equals("SCA") || ommType.Equals("CSC"))
							{
								var fi = new FileInfo(sourceFile);
								// The check matches "RPP" in any case anywhere in the full path,
								// including folder names. On success, the video produced by the
								// import is saved to the current object as a CLI clip.
								if (fi.FullName.ToUpperInvariant().Contains("RPP"))
								{
									var result = ImportRppScan.Import(this.ParentForm, file, destinationPath, fi, this.m_Progress, CopyProgressHandler, objPath, mainObjectKey);
									if (!result.Imported)
									{
										// errorOccured marks this file as failed, so it yields an
										// empty string and sends no viewer message.
										errorOccured = true;
									}
									else
									{
										this.m_WCProject.SaveNewVideo((EntityObject)this.CurrentObject, result.VideoPath, "CLI");
									}
								}
								else
								{
									// CleverScan files and .zip archives are yielded as their
									// source path without any copy. The iteration then ends, so
									// later selected files are never processed and no viewer
									// message is sent.
									if (CleverScanHelpers.IsCleverScanFile(sourceFile))
									{
										yield return sourceFile;
										yield break;
									}
									else if (System.IO.Path.GetExtension(sourceFile).EqualsCaseLess(".zip"))
									{
										yield return sourceFile;
										yield break;
									}
								}
								if (fi.FullName.ToUpperInvariant().Contains("RPP"))
								{
									// Already handled by the RPP importer above.
								}
								else if (fi.Extension.ContainsCaseLess("IPF"))
								{
									m_Progress.ProgressStart(0, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", file.Filename));
									if (!Directory.Exists(destinationPath))
									{
										Directory.CreateDirectory(destinationPath);
									}
									string filename = Path.Combine(destinationPath, fi.Name);
									file.CopyTo(filename, true, CopyProgressHandler);
								}
								else
								{
									// Any other scan copies the whole folder containing the chosen
									// file, recursively. The total byte count is summed first so
									// that DirectoryProgress can report progress against it.
									DirectoryInfo directory = fi.Directory;
									long length = directory.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(o => o.Length);
									m_Progress.ProgressStart(0, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyDirectoryProgress", "Import directory '{0}'", directory.Name));
									var dirProgress = new LOGIC.DirectoryProgress(m_Progress, length);
									Super.DirectoryCopy(directory.FullName, destinationPath, true, false, dirProgress.CopyProgressDirectory);

								}
								// The path is built from the destination folder plus the chosen
								// file's name. For example, folder D and header.txt give
								// "D\header.txt".
								foundAttachmentFile = destinationPath + "\\" + fi.Name;
							}
							else
							{
								m_Progress.ProgressStart(0, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", file.Filename));
								// For photos, videos and TallaDor files, destinationPath is a file
								// path and an existing file there is overwritten.
								file.CopyTo(destinationPath, true, CopyProgressHandler);
								if (ommType.Equals("CLI") || ommType.Equals("CL2") || ommType.Equals("CL3"))
								{
									FileInfo fileInfo = new FileInfo(destinationPath);
									FileInfo fileInfo2 = new FileInfo(sourceFile);
									//the header file must be where the mpg file is
									string destFileName = fileInfo.Directory?.ToString() + "\\" + Path.ChangeExtension(fileInfo.Name, ".txt");
									string sourceFileName = fileInfo2.Directory?.ToString() + "\\" + Path.ChangeExtension(fileInfo2.Name, ".txt");
									// The header is copied only if a .txt with the same base name
									// sits beside the source, for example clip.txt for clip.mpg.
									if (File.Exists(sourceFileName))
									{
										File.Copy(sourceFileName, destFileName);
									}
								}
								else if (ommType.Equals("ESC"))
								{
									// The same dialog is reused to ask for two more files. Each
									// call's returned handler replaces file, so the viewer message
									// receives the one from the defect step.
									openFileDialog.Filter = string.Format(@"{0}|*.csv|{1} (*.*)|*.*",
										filterAllTallaDorFilesName, filterAllFilesName);

									// Handle summary file
									openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorSummaryFile", "Select tallador summary file");
									file = CopyTallaDorFile(openFileDialog, uniqueFileKey + "_summary", file);

									// Handle defect file
									openFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorDefectFile", "Select tallador defect file");
									file = CopyTallaDorFile(openFileDialog, uniqueFileKey + "_defect", file);
								}
								foundAttachmentFile = destinationPath;
							}
						}
						// foundAttachmentFile is cleared for each file, so an invalid photo in a
						// multi-selection yields an empty string and sends no message.
						if (foundAttachmentFile != "" && !errorOccured)
						{
							// The viewer message is chosen by code prefix; CSC sends none here.
							if (ommType.StartsWith("PI"))
							{
								Messaging.SpreadMessage(this, Messages.FindPhotoAndShowInPictureBox, foundAttachmentFile, file);
							}
							else if (ommType.StartsWith("CLI") || ommType.StartsWith("CL2") || ommType.StartsWith("CL3"))
							{
								Messaging.SpreadMessage(this, Messages.FindVideoAndShowInVideoPlayer, foundAttachmentFile, file);
							}
							else if (ommType.StartsWith("SCA"))
							{
								Messaging.SpreadMessage(this, Messages.FindScanExAndShowInScanExPlayer, foundAttachmentFile, file);
							}
							else if (ommType.StartsWith("ESC"))
							{
								Messaging.SpreadMessage(this, Messages.FindTallaDorAndShowInDev3dVW, foundAttachmentFile, file);
							}
						}
						// An empty string is yielded for a failed RPP import, and the attached
						// path for a file that was attached.
						yield return (errorOccured) ? string.Empty : foundAttachmentFile;
					}
				}
			}

			// This sends an empty result when the last file attached nothing or the dialog was cancelled.
			// Callers can therefore always read at least one item.
			if (string.IsNullOrEmpty(foundAttachmentFile))
			{
				yield return string.Empty;
			}
		}

		#endregion
	}
}
