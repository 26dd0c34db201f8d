/*
 * Routes each ribbon and toolbar click on the main scan view to its action. It does this by
 * comparing the clicked tool's key, case-sensitively, against the form's key constants in one long
 * if/else chain. Most branches call a form method or open a dialog after passing it through the
 * shared SE object's Translator. Many then call SE.SyncForms so the other open views follow the
 * changed position, direction or settings. Branches that change the scan direction or reset a
 * shift set a flag. After the chain, that flag replays the same event on the second main form,
 * FrmM2, when this form has a slave window.
 */
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ToolBase = Infragistics.Win.UltraWinToolbars.ToolBase;
using VB = Microsoft.VisualBasic;

namespace TORLATIX.ScanExplorer
{
	internal partial class frmMain : frmBase
	{
		
		/// <summary>
		/// At most one branch runs per click. A key that matches no constant does nothing, and it
		/// is not forwarded at the end because renavigateSlave stays false.
		/// </summary>
		internal void CheckRibbonMenuEvent(object sender, ToolClickEventArgs e)
		{
			// Both positions start as default structs, and only DistMM and ClockH are set before
			// they are assigned, so any other fields keep their default values.
			TORLATIX.ScanEx.Base.VB.sSSPos startPos = default, endPos = default;
			// Declared at method scope so the finally blocks of the two layout branches can
			// dispose them. Each is assigned only inside its own branch.
			IEnumerator enumerator = default, enumerator2 = default;
			// Set only by the direction and reset branches. It decides whether the click is
			// replayed on the second form at the end.
			bool renavigateSlave = false;
			
			// StrCmp with TextCompare set to false compares binary, so a tool key must match its
			// constant exactly, including case.
			if (StringType.StrCmp(e.Tool.Key, OPEN_KEY_BTN, false) == 0)
			{
				OpenWithOpenFileDialog();
			}
			else if (StringType.StrCmp(e.Tool.Key, OPEN_SECOND_KEY_BTN, false) == 0)
			{
				OpenSecondWithOpenFileDialog();
			}
			else if (StringType.StrCmp(e.Tool.Key, CLOSE_KEY_BTN, false) == 0)
			{
				CloseProject();
			}
			else if (StringType.StrCmp(e.Tool.Key, PRINT_KEY_BTN, false) == 0)
			{
				ActionPrint();
			}
			else
			{
				// Starts as null and is assigned only in the preferences branch.
				dlgPref dlgPref = null;
				
				// PREFERENCES
				if (StringType.StrCmp(e.Tool.Key, PREFERENCE_KEY_BTN, false) == 0)
				{
					var clsSE = frmBase.SE;
					TORLATIX.ScanEx.Base.VB.clsPrefs prefs = clsSE.Prefs;
					// Prefs is passed by ref to the dialog constructor and written back to
					// SE.Prefs, so an object the constructor substitutes becomes the shared
					// settings.
					var newDlgPref = new dlgPref(ref prefs);
					clsSE.Prefs = prefs;
					dlgPref = newDlgPref;
					frmBase.SE.Translator.Translate(dlgPref);
					// Views are resynchronised only when the user confirms with OK.
					if (dlgPref.ShowDialog(this) == DialogResult.OK)
					{
						frmBase.SE.SyncForms(this, true, true);
					}
				}
				// EXIT
				else if (StringType.StrCmp(e.Tool.Key, EXIT_KEY_BTN, false) == 0)
				{
					Close();
				}
				else if (StringType.StrCmp(e.Tool.Key, START_SCAN_ANALYSER_KEY_BTN, false) == 0)
				{
					StartScanAnalyser();
				}
				else if (StringType.StrCmp(e.Tool.Key, LOAD_ANALYSER_OBJECT_KEY_BTN, false) == 0)
				{
					LoadAnalyserPipeObjects();
				}
				else if (StringType.StrCmp(e.Tool.Key, INSPECTION_INFO_KEY_BTN, false) == 0)
				{
					// Without a loaded inspection the button disables itself instead of opening
					// the dialog.
					if (m_oInsp.IsLoaded)
					{
						var dlgInsp = new dlgInsp(ref m_oInsp, this);
						frmBase.SE.Translator.Translate(dlgInsp);
						dlgInsp.ShowDialog(this);
					}
					else
					{
						e.Tool.SharedProps.Enabled = false;
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, START_POSTPROCESS_KEY_BTN, false) == 0)
				{
					DS_StartPostProcess(true);
				}
				else if (StringType.StrCmp(e.Tool.Key, DELETE_OLD_SIDE_SCAN_KEY_BTN, false) == 0)
				{
					DS_DeleteOldSideScansAndSamples();
				}
				else if (StringType.StrCmp(e.Tool.Key, RECOVER_ORIGINAL_SIDESCAN_KEY_BTN, false) == 0)
				{
					DS_RecoverOldDigiSewerSideScans();
				}
				else if (StringType.StrCmp(e.Tool.Key, EXPORT_PANORAMO_IMAGES_KEY_BTN, false) == 0)
				{
					ActionExportIPFImages();
				}
				else if (StringType.StrCmp(e.Tool.Key, SAVE_AS_STREAM_KEY_BTN, false) == 0)
				{
					clsInspection inspection = m_oInsp;
					// The progress bar goes by ref, so the field is reassigned from the local
					// afterwards in case the call replaced it.
					ProgressBar progressBar = ProgBar;
					inspection.SaveSSStreamFiles(ref progressBar);
					ProgBar = progressBar;
				}
				else if (StringType.StrCmp(e.Tool.Key, DEL_SELECTED_GRAPHIC_KEY_BTN, false) == 0)
				{
					// The non-short-circuit & evaluates all three tests. Deleting needs a selected
					// graphic, an app not started as ScanAnalyser, and MyMain being the same
					// object as SE.FrmM1.
					if (m_oInsp.SelectedGraphic != null & !(frmBase.SE.AppStarter == TORLATIX.ScanEx.Base.VB.enmAppStarter.ScanAnalyser) & ((object)MyMain == (object)frmBase.SE.FrmM1))
					{
						DeleteSelectedGraphic();
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, DEL_MULTIPLE_GRAPHICS_KEY_BTN, false) == 0)
				{
					frmMain mainForm = this;
					var dlgDelete = new dlgDelete(ref mainForm, ref m_oInsp);
					frmBase.SE.Translator.Translate(dlgDelete);
					dlgDelete.ShowDialog(this);
				}
				else if (StringType.StrCmp(e.Tool.Key, CHANGE_PEN_KEY_BTN, false) == 0)
				{
					Pen pen = frmBase.SE.PenGraphics;
					var clsSE5 = frmBase.SE;
					// FrameSize is copied out, passed by ref and stored back, so a change made by
					// SetGraphicPen reaches SE.
					clsGraphic.eFrameSize frameSize = clsSE5.FrameSize;
					SetGraphicPen(pen, ref frameSize);
					clsSE5.FrameSize = frameSize;
				}
				else if (StringType.StrCmp(e.Tool.Key, CHANGE_FONT_KEY_BTN, false) == 0)
				{
					SetGraphicFont();
				}
				else if (StringType.StrCmp(e.Tool.Key, HIDE_ALL_GRAPHICS_KEY_BTN, false) == 0)
				{
					HideAllGraphics();
				}
				else if (StringType.StrCmp(e.Tool.Key, METRIC_KEY_BTN, false) == 0)
				{
					SetUnit(TORLATIX.Core.clsUC.enmMeasureUnit.Metric);
				}
				else if (StringType.StrCmp(e.Tool.Key, IMPERIAL_KEY_BTN, false) == 0)
				{
					SetUnit(TORLATIX.Core.clsUC.enmMeasureUnit.Imperial);
				}
				else if (StringType.StrCmp(e.Tool.Key, LEFT_TO_RIGHT_KEY_BTN, false) == 0)
				{
					// Each direction branch stores the new direction, marks the project as changed
					// and resyncs the views. The flag then replays the click so the second form
					// takes the same direction.
					SSDir = TORLATIX.ScanEx.Base.VB.enmSSDir.LeftToRight;
					SaveEnabled = true;
					frmBase.SE.SyncForms(this, false, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, TOP_TO_BOTTOM_KEY_BTN, false) == 0)
				{
					SSDir = TORLATIX.ScanEx.Base.VB.enmSSDir.TopToBottom;
					SaveEnabled = true;
					frmBase.SE.SyncForms(this, false, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, RIGHT_TO_LEFT_KEY_BTN, false) == 0)
				{
					SSDir = TORLATIX.ScanEx.Base.VB.enmSSDir.RightToLeft;
					SaveEnabled = true;
					frmBase.SE.SyncForms(this, false, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, BOTTOM_TO_TOP_KEY_BTN, false) == 0)
				{
					SSDir = TORLATIX.ScanEx.Base.VB.enmSSDir.BottomToTop;
					SaveEnabled = true;
					frmBase.SE.SyncForms(this, false, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, RESET_DISTANCE_SCALE_SHIFT_KEY_BTN, false) == 0)
				{
					//Modify DistanceScaleShift by original value
					m_oInsp.IncrementDistanceShift(checked(0 - m_oInsp.OffsetDistMM));
					// Adding the negated current offset brings the distance shift back to zero: an
					// OffsetDistMM of 120 gives an increment of -120. The reset button is then
					// disabled.
					e.Tool.SharedProps.Enabled = false;
					frmBase.SE.SyncForms(this, true, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, RESET_CLOCK_SCALE_SHIFT_KEY_BTN, false) == 0)
				{
					//Modify ClockScaleShift to orignal value
					m_oInsp.IncrementClockShift(checked(0 - m_oInsp.OffsetClockMM));
					// Same pattern as the distance reset: an OffsetClockMM of 30 is undone by an
					// increment of -30.
					e.Tool.SharedProps.Enabled = false;
					frmBase.SE.SyncForms(this, true, true);
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, RESET_CLOCK_SHIFT_SCROLL_KEY_BTN, false) == 0)
				{
					// For horizontal directions the vertical scrollbar carries the clock shift,
					// otherwise the horizontal one. The matching bar is zeroed before
					// UnfoldShiftMM is cleared.
					if (m_oInsp.SSDir == TORLATIX.ScanEx.Base.VB.enmSSDir.LeftToRight | m_oInsp.SSDir == TORLATIX.ScanEx.Base.VB.enmSSDir.RightToLeft)
					{
						VSBarMM.Value = 0;
					}
					else
					{
						HSBarMM.Value = 0;
					}
					
					//Modify ClockScaleShift
					m_oInsp.UnfoldShiftMM = 0;
					frmBase.SE.SyncForms(this, true, true);
					e.Tool.SharedProps.Enabled = false;
					renavigateSlave = true;
				}
				else if (StringType.StrCmp(e.Tool.Key, INVERT_DISTANCE_KEY_BTN, false) == 0)
				{
					if (m_oInsp.IsLoaded)
					{
						// The second form's inspection gets the checkbox state first, so both
						// views show the same distance orientation. This branch syncs directly and
						// does not set renavigateSlave.
						if (HasSlaveWindow)
						{
							frmBase.SE.FrmM2.m_oInsp.ShowDistInverted = m_invertDistance.Checked;
						}
						m_oInsp.ShowDistInverted = m_invertDistance.Checked;
						frmBase.SE.SyncForms(this, false, true);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, SHOW_COLOR_MAP_SETTING_KEY_BTN, false) == 0)
				{
					// Only ScanNet2 inspections open the colour map dialog; for other scan apps
					// the click does nothing.
					if (m_oInsp.ScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanNet2)
					{
						// The dialog is created and its config loaded on the first click only,
						// then reused. Its unit is refreshed on each click, and it is shown
						// modeless.
						if (m_oColorMapDlg == null)
						{
							m_oColorMapDlg = new TORLATIX.ScanEx.Base.CS.dlgColorMap(m_oInsp.HeaderFile.FullName, frmBase.SE.AppStarter == TORLATIX.ScanEx.Base.VB.enmAppStarter.ScanAnalyser, true);
							m_oColorMapDlg.LoadConfig();
						}
						m_oColorMapDlg.Unit = clsGraphic.eUnit;
						frmBase.SE.Translator.Translate(m_oColorMapDlg);
						m_oColorMapDlg.Show(this);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, GO_TO_START_KEY_BTN, false) == 0)
				{
					//Set Pos to minimum distance, 0.00 o ´clock
					startPos.DistMM = m_oInsp.MinDistMM;
					// Both the start and end jumps keep the clock at sSSPos.startH and change only
					// the distance, to the inspection's MinDistMM or MaxDistMM.
					startPos.ClockH = TORLATIX.ScanEx.Base.VB.sSSPos.startH;
					m_oInsp.Pos = startPos;
					frmBase.SE.SyncForms(this, true, true);
				}
				else if (StringType.StrCmp(e.Tool.Key, GO_TO_END_KEY_BTN, false) == 0)
				{
					//Set Pos to maximum distance, 0.00 o ´clock
					endPos.DistMM = m_oInsp.MaxDistMM;
					endPos.ClockH = TORLATIX.ScanEx.Base.VB.sSSPos.startH;
					m_oInsp.Pos = endPos;
					frmBase.SE.SyncForms(this, true, true);
				}
				else if (StringType.StrCmp(e.Tool.Key, GO_TO_DISTANCE_KEY_BTN, false) == 0)
				{
					Form form = this;
					ActionGoToDialog(ref form);
				}
				else if (StringType.StrCmp(e.Tool.Key, SECTION_KEY_BTN, false) == 0)
				{
					ShowPanel(m_oFrmSection.PanelKey);
				}
				else if (StringType.StrCmp(e.Tool.Key, FRONTVIEW_KEY_BTN, false) == 0)
				{
					ShowPanel(m_oFrmFront.PanelKey);
				}
				else if (StringType.StrCmp(e.Tool.Key, OVERVIEW_KEY_BTN, false) == 0)
				{
					ShowPanel(m_oFrmOverview.PanelKey);
				}
				else if (StringType.StrCmp(e.Tool.Key, WINDOW_3D_KEY_BTN, false) == 0)
				{
					Load3DWindow();
				}
				else if (StringType.StrCmp(e.Tool.Key, IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN, false) == 0)
				{
					// Only ScanNet3 inspections use the internal viewer. The viewer on the other
					// main form is closed first, whichever of FrmM1 or FrmM2 this form is.
					if (m_oInsp.ScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanNet3)
					{
						if (this == frmBase.SE.FrmM2)
						{
							if (frmBase.SE.FrmM1.FrmPanoramo != null)
							{
								frmBase.SE.FrmM1.FrmPanoramo.Close();
							}
						}
						else
						{
							if ((frmBase.SE.FrmM2 != null) && (frmBase.SE.FrmM2.FrmPanoramo != null))
							{
								frmBase.SE.FrmM2.FrmPanoramo.Close();
							}
						}
						
						// The viewer is shown only if m_oFrmPanoramo already exists on this form.
						if (m_oFrmPanoramo != null)
						{
							CreateAndShowPanoViewer();
						}
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN, false) == 0)
				{
					// Because & binds tighter than &&, nothing more is tested when IsLoaded is
					// false. Once it is true, both the ScanNet3 test and the File.Exists check on
					// the IPF file are evaluated.
					if (m_oInsp.IsLoaded && m_oInsp.ScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanNet3 & File.Exists(m_oInsp.IPFFileInfo.FullName))
					{
						LaunchPanoramoExe("PanoramoViewer.exe", true);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, APPLY_WND_LAYOUT_KEY_BTN, false) == 0)
				{
					// The layout names are copied into an ArrayList and sorted for the picker. The
					// finally block disposes the enumerator if it implements IDisposable.
					ArrayList arr = new ArrayList();
					try
					{
						enumerator = m_oWndLayouts.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string current = Conversions.ToString(enumerator.Current);
							arr.Add(current);
						}
					}
					finally
					{
						if (enumerator is IDisposable)
						{
							(enumerator as IDisposable).Dispose();
						}
					}
					arr.Sort();
					dlgList dlgList = new dlgList(arr);
					frmBase.SE.Translator.Translate(dlgList);
					// The title is strListWindow.Text followed by the current layout name and a
					// closing "):".
					dlgList.Text = strListWindow.Text + " " + frmBase.SE.CurrentWndLayout + "):";
					if (dlgList.ShowDialog() == DialogResult.OK)
					{
						frmBase.SE.ApplyWindowLayout(dlgList.SelectedString);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, CHANGE_WND_LAYOUT_KEY_BTN, false) == 0)
				{
					dlgMsg dlgMsg = new dlgMsg(strMsgChangeLayout.Text + frmBase.SE.CurrentWndLayout + ")", frmBase.SE.AppTitle, false, true);
					if (dlgMsg.ShowDialog() == DialogResult.OK)
					{
						// ChangeWindowLayout is called with the current layout's own name, and
						// SaveIniFile then writes the settings out.
						frmBase.SE.ChangeWindowLayout(frmBase.SE.CurrentWndLayout);
						frmBase.SE.SaveIniFile();
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, DELETE_WND_LAYOUT_KEY_BTN, false) == 0)
				{
					ArrayList arr2 = new ArrayList();
					try
					{
						enumerator2 = m_oWndLayouts.GetEnumerator();
						while (enumerator2.MoveNext())
						{
							string current2 = Conversions.ToString(enumerator2.Current);
							arr2.Add(current2);
						}
					}
					finally
					{
						if (enumerator2 is IDisposable)
						{
							(enumerator2 as IDisposable).Dispose();
						}
					}
					arr2.Sort();
					dlgList dlgList2 = new dlgList(arr2);
					frmBase.SE.Translator.Translate(dlgList2);
					dlgList2.Text = strListWindow.Text + " " + frmBase.SE.CurrentWndLayout + "):";
					// Deleting needs two OKs, first the list pick and then a confirmation naming
					// the chosen layout. Cancelling the list skips the confirmation because of &&.
					if ((dlgList2.ShowDialog() == DialogResult.OK) && (new dlgMsg(strMsgDeleteLayout.Text + dlgList2.SelectedString + ")", frmBase.SE.AppTitle, false, true).ShowDialog() == DialogResult.OK))
					{
						frmBase.SE.DeleteWindowLayout(dlgList2.SelectedString);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, SAVE_WND_LAYOUT_KEY_BTN, false) == 0)
				{
					// The dialog title reuses the save button's caption, and the prompt comes from
					// strLayoutName. The entered text becomes the layout name on OK.
					dlgEnterText dlgEnterText = new dlgEnterText(UltraToolbarsManager1.Tools[SAVE_WND_LAYOUT_KEY_BTN].SharedProps.Caption, strLayoutName.Text, 50);
					frmBase.SE.Translator.Translate(dlgEnterText);
					if (dlgEnterText.ShowDialog() == DialogResult.OK)
					{
						frmBase.SE.ChangeWindowLayout(dlgEnterText.enteredText);
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, SHOW_HIDE_TOOLBAR_KEY_BTN, false) == 0)
				{
					// Toolbar visibility follows the check state of m_toolbar.
					UltraToolbarsManager1.Toolbars["TOOLS"].Visible = m_toolbar.Checked;
					frmBase.SE.SyncForms(this, true, true);
				}
				else if (StringType.StrCmp(e.Tool.Key, SET_LANGUAGE_KEY_BTN, false) == 0)
				{
					ArrayList arr = new ArrayList();
					TORLATIX.Core.clsTranslation.strISOLanguage[] languages = frmBase.SE.Translator.GetAvailableLanguages();
					// Each available language's ValvaRiaName is listed, then sorted alphabetically
					// for the picker.
					for (int i = 0; i < languages.Length; i = checked(i + 1))
					{
						arr.Add(languages[i].ValvaRiaName);
					}
					arr.Sort();
					dlgList languageList = new dlgList(arr);
					frmBase.SE.Translator.Translate(languageList);
					languageList.Text = strListLanguages.Text + " " + frmBase.SE.Language.ToString() + "):";
					if (languageList.ShowDialog() == DialogResult.OK)
					{
						// An empty selection leaves the language unchanged.
						if (Operators.CompareString(languageList.SelectedString, "", false) != 0)
						{
							string[] array = languageList.SelectedString.Split(new char[]
							{
								'('
							});
							// Only the text before the first '(' is used, trimmed, to look up the
							// language by its ValvaRiaName.
							frmBase.SE.Language = frmBase.SE.Translator.ValvaRiaName2EnmLanguages(array[0].Trim());
							ApplyLanguage();
						}
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, ABOUT_VALVARIA_KEY_BTN, false) == 0)
				{
					// The wait cursor covers building the about dialog and is restored to the
					// arrow after the dialog closes.
					Cursor = Cursors.WaitCursor;
					dlgAbout dlgAbout = new dlgAbout(this);
					frmBase.SE.Translator.Translate(dlgAbout);
					dlgAbout.ShowDialog(this);
					Cursor = Cursors.Arrow;
				}
				else if (StringType.StrCmp(e.Tool.Key, VERSION_KEY_BTN, false) == 0)
				{
					string text;
					// The four German-speaking language values pick the _DE history file; every
					// other language gets the default file.
					switch (frmBase.SE.Language)
					{
						case TORLATIX.Core.clsTranslation.enmLanguages.GERMANY:
						case TORLATIX.Core.clsTranslation.enmLanguages.BELGIUM_GE:
						case TORLATIX.Core.clsTranslation.enmLanguages.SUISSE_GE:
						case TORLATIX.Core.clsTranslation.enmLanguages.AUSTRIA:
							text = frmBase.SE.AppPathSE + "\\ValvaRiaScanExplorerHistory_DE.txt";
							break;
						default:
							text = frmBase.SE.AppPathSE + "\\ValvaRiaScanExplorerHistory.txt";
							break;
					}
					
					FileInfo fileInfo = new FileInfo(text);
					if (fileInfo.Exists)
					{
						try
						{
							// Process.Start opens the file with its associated program. A failure
							// is shown in a message box rather than thrown.
							Process.Start(fileInfo.FullName);
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							MessageBox.Show("Starting the file: " + fileInfo.FullName + " failed.");
							ProjectData.ClearProjectError();
						}
					}
					else
					{
						MessageBox.Show("File: " + fileInfo.FullName + " does not exist.");
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, SHOW_QUICK_HELP_KEY_BTN, false) == 0)
				{
					ShowHelpDialog();
				}
				else if (StringType.StrCmp(e.Tool.Key, SCANEXPLORER_DOCUMENTATION_KEY_BTN, false) == 0)
				{
					string pdfFileName;
					// The same four German-speaking languages select the German PDF; all others
					// get the English one.
					switch (frmBase.SE.Language)
					{
						case TORLATIX.Core.clsTranslation.enmLanguages.GERMANY:
						case TORLATIX.Core.clsTranslation.enmLanguages.BELGIUM_GE:
						case TORLATIX.Core.clsTranslation.enmLanguages.SUISSE_GE:
						case TORLATIX.Core.clsTranslation.enmLanguages.AUSTRIA:
							pdfFileName = "\\ValvaRiaScanExplorer_de.pdf";
							break;
						default:
							pdfFileName = "\\ValvaRiaScanExplorer_en.pdf";
							break;
					}
					
					FileInfo fileInfo = new FileInfo(frmBase.SE.AppPathSE + pdfFileName);
					if (fileInfo.Exists)
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(frmBase.SE.AppPathSE);
						// The bundled PDF reader is looked for in a ValvaRiaPDFReader folder next to
						// the application folder, inside its parent directory.
						string pdfReaderPath = directoryInfo.Parent.FullName + "\\ValvaRiaPDFReader\\ValvaRiaPDFReader.exe";
						if (File.Exists(pdfReaderPath))
						{
							ProcessStartInfo processStartInfo = new ProcessStartInfo(pdfReaderPath);
							// The language is passed as its integer enum value together with the
							// PDF path, both quoted, and the reader starts maximised through the
							// shell.
							processStartInfo.Arguments = "|PDFVIEWER| LANGUAGE=\"" + Conversions.ToString((int)frmBase.SE.Language) + "\"  PATH=\"" + fileInfo.FullName + "\"";
							processStartInfo.WindowStyle = ProcessWindowStyle.Maximized;
							processStartInfo.UseShellExecute = true;
							Process.Start(processStartInfo);
						}
						else
						{
							try
							{
								Process.Start(fileInfo.FullName);
							}
							catch (Exception ex3)
							{
								ProjectData.SetProjectError(ex3);
								// A failed launch is reported in a message box instead of
								// propagating.
								MessageBox.Show("Starting the file: " + fileInfo.FullName + " failed.\r\nMaybe there is no PDF-reader installed on your system.");
								ProjectData.ClearProjectError();
							}
						}
					}
					else
					{
						MessageBox.Show("File: " + fileInfo.FullName + " does not exist.");
					}
				}
				else if (StringType.StrCmp(e.Tool.Key, PANORAMO_VIEWER_SETTINGS_KEY_BTN, false) == 0)
				{
					if (m_oFrmPanoramo != null)
					{
						m_oFrmPanoramo.ShowSettingsDialog();
					}
				}
				// Show 3D
				else if (StringType.StrCmp(e.Tool.Key, SHOW_3D_MEASUREMENTS_KEY_BTN, false) == 0)
				{
					// The show, edit and open point cloud tools all pass the clicked key to
					// CheckPanoramoLicenseAndPointCloud and act only when it returns true.
					if (CheckPanoramoLicenseAndPointCloud(e.Tool.Key))
					{
						m_oFrmPanoramo.Show3D(m_panoramoShow3DBtn.Checked);
						frmBase.SE.Prefs.bShowPano3D = m_panoramoShow3DBtn.Checked;
					}
				}
				// Edit 3D
				else if (StringType.StrCmp(e.Tool.Key, EDIT_3D_MEASUREMENTS_KEY_BTN, false) == 0)
				{
					if (CheckPanoramoLicenseAndPointCloud(e.Tool.Key))
					{
						// Turning edit on also forces show on and records that in prefs. Turning
						// edit off leaves the show state as it is.
						if (m_panoramoEdit3DBtn.Checked == true)
						{
							m_panoramoShow3DBtn.Checked = true;
							frmBase.SE.Prefs.bShowPano3D = m_panoramoShow3DBtn.Checked;
						}
						m_oFrmPanoramo.Edit3D(m_panoramoEdit3DBtn.Checked);
					}
				}
				// Open point cloud
				else if (StringType.StrCmp(e.Tool.Key, OPEN_POINT_CLOUD_KEY_BTN, false) == 0)
				{
					if (CheckPanoramoLicenseAndPointCloud(e.Tool.Key) && File.Exists(m_oInsp.IPFFileInfo.FullName))
					{
						LaunchPanoramoExe("PWVermessung.exe", false);
					}
				}
				// Show Help File
				else if (StringType.StrCmp(e.Tool.Key, PANORAMO_VIEWER_HELP_KEY_BTN, false) == 0)
				{
					// A missing help file is reported through SE.Msg with the path that was tried.
					if (File.Exists(m_sPanoViewHelpFile))
					{
						Process.Start(m_sPanoViewHelpFile);
					}
					else
					{
						frmBase.SE.Msg(this, "Panoramo Viewer help file not found: " + m_sPanoViewHelpFile);
					}
				}
			}

			// The & reads both flags. The same sender and event go to FrmM2, which runs the
			// matching branch against its own inspection. That call forwards again only if FrmM2's
			// own m_hasSlaveWindow is set.
			if (m_hasSlaveWindow & renavigateSlave)		// simultaneosly renavigate the second dialog
			{
				// GetObjectValue returns a reference-type sender unchanged, so FrmM2 receives the
				// original sender object.
				frmBase.SE.FrmM2.CheckRibbonMenuEvent(RuntimeHelpers.GetObjectValue(sender), e);
			}
		}
	}
}
