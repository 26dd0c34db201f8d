/*
 * Edits a clsPrefs object in a modal dialog and writes to it only when the user confirms. The
 * constructor keeps the caller's object in m_prefsOld, builds a second clsPrefs from it in
 * m_prefsNew, and loads the color swatches, font previews, number boxes and DPI text from that
 * working object. The color and font click handlers open the shared ColorDialog1 or FontDialog1
 * and store each pick only in m_prefsNew and on the matching button. btnOK_Click copies the
 * m_prefsNew colors and fonts plus the current numeric control values into m_prefsOld and closes
 * with DialogResult.OK, while btnCancel_Click closes with DialogResult.Cancel. Manhole and camera
 * colors get an alpha derived from their transparency percentage, both on screen and when saved.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.AlnoLor
{
	/// <summary>
	/// The form has no control box, so the two image buttons are its visible way out. The caller
	/// tells them apart by the DialogResult each one sets.
	/// </summary>
	internal class dlgPrefs : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// The caller's preferences object, received by ref in the constructor. btnOK_Click is the
		/// only method here that assigns to its fields, so the cancel path leaves them as they
		/// were.
		/// </summary>
		private clsPrefs m_prefsOld;
		/// <summary>
		/// Working object built from the caller's one. Color and font picks are stored here, but
		/// the numeric settings are not: btnOK_Click reads those straight from the controls.
		/// </summary>
		private clsPrefs m_prefsNew;
		private System.Windows.Forms.GroupBox _grpC;
		
		internal virtual System.Windows.Forms.GroupBox grpC
		{
			get
			{
				return _grpC;
			}

			set
			{
				_grpC = value;
			}
		}

		private System.Windows.Forms.Label _lblColPipeCurrent;
		
		internal virtual System.Windows.Forms.Label lblColPipeCurrent
		{
			get
			{
				return _lblColPipeCurrent;
			}

			set
			{
				_lblColPipeCurrent = value;
			}
		}

		private System.Windows.Forms.Button _btnColPipe;
		
		internal virtual System.Windows.Forms.Button btnColPipe
		{
			get
			{
				return _btnColPipe;
			}

			// Every control property that has a handler follows this pattern. The handler is
			// detached from the old control and attached to the new one, so InitializeComponent
			// assigning through the property is what wires the event, and replacing a control
			// never leaves it bound twice. Removing a freshly created delegate works because
			// delegates to the same method on the same instance compare equal.
			set
			{
				EventHandler evArgsbtnColPipe_Click = new EventHandler(btnColPipe_Click);
				if (_btnColPipe != null)
				{
					_btnColPipe.Click -= evArgsbtnColPipe_Click;
				}

				_btnColPipe = value;
				if (_btnColPipe != null)
				{
					_btnColPipe.Click += evArgsbtnColPipe_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblColPipe;
		
		internal virtual System.Windows.Forms.Label lblColPipe
		{
			get
			{
				return _lblColPipe;
			}

			set
			{
				_lblColPipe = value;
			}
		}

		private System.Windows.Forms.Button _btnCancel;
		
		internal virtual System.Windows.Forms.Button btnCancel
		{
			get
			{
				return _btnCancel;
			}

			set
			{
				// Wires btnCancel_Click, which closes without writing anything to m_prefsOld.
				EventHandler evArgsbtnCancel_Click = new EventHandler(btnCancel_Click);
				if (_btnCancel != null)
				{
					_btnCancel.Click -= evArgsbtnCancel_Click;
				}

				_btnCancel = value;
				if (_btnCancel != null)
				{
					_btnCancel.Click += evArgsbtnCancel_Click;
				}
			}
		}

		private System.Windows.Forms.Button _btnOK;
		
		internal virtual System.Windows.Forms.Button btnOK
		{
			get
			{
				return _btnOK;
			}

			set
			{
				// Wires btnOK_Click, the only path by which edited values reach the caller's
				// object.
				EventHandler evArgsbtnOK_Click = new EventHandler(btnOK_Click);
				if (_btnOK != null)
				{
					_btnOK.Click -= evArgsbtnOK_Click;
				}

				_btnOK = value;
				if (_btnOK != null)
				{
					_btnOK.Click += evArgsbtnOK_Click;
				}
			}
		}

		private System.Windows.Forms.ColorDialog _ColorDialog1;
		
		internal virtual System.Windows.Forms.ColorDialog ColorDialog1
		{
			get
			{
				return _ColorDialog1;
			}

			set
			{
				_ColorDialog1 = value;
			}
		}

		private System.Windows.Forms.Button _btnColObsCode;
		
		internal virtual System.Windows.Forms.Button btnColObsCode
		{
			get
			{
				return _btnColObsCode;
			}

			set
			{
				// Wires btnColObsCode_Click, which also recolors the observation font preview.
				EventHandler evArgsbtnColObsCode_Click = new EventHandler(btnColObsCode_Click);
				if (_btnColObsCode != null)
				{
					_btnColObsCode.Click -= evArgsbtnColObsCode_Click;
				}

				_btnColObsCode = value;
				if (_btnColObsCode != null)
				{
					_btnColObsCode.Click += evArgsbtnColObsCode_Click;
				}
			}
		}

		private System.Windows.Forms.Button _btnColObsText;
		
		internal virtual System.Windows.Forms.Button btnColObsText
		{
			get
			{
				return _btnColObsText;
			}

			set
			{
				EventHandler evArgsbtnColObsText_Click = new EventHandler(btnColObsText_Click);
				if (_btnColObsText != null)
				{
					_btnColObsText.Click -= evArgsbtnColObsText_Click;
				}

				_btnColObsText = value;
				if (_btnColObsText != null)
				{
					_btnColObsText.Click += evArgsbtnColObsText_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblColObsCode;
		
		internal virtual System.Windows.Forms.Label lblColObsCode
		{
			get
			{
				return _lblColObsCode;
			}

			set
			{
				_lblColObsCode = value;
			}
		}

		private System.Windows.Forms.Label _lblColObsText;
		
		internal virtual System.Windows.Forms.Label lblColObsText
		{
			get
			{
				return _lblColObsText;
			}

			set
			{
				_lblColObsText = value;
			}
		}

		private System.Windows.Forms.Button _btnColPipeCurrent;
		
		internal virtual System.Windows.Forms.Button btnColPipeCurrent
		{
			get
			{
				return _btnColPipeCurrent;
			}

			set
			{
				// Wires btnColPipeCurrent_Click to the current-pipe swatch.
				EventHandler evArgsbtnColPipeCurrent_Click = new EventHandler(btnColPipeCurrent_Click);
				if (_btnColPipeCurrent != null)
				{
					_btnColPipeCurrent.Click -= evArgsbtnColPipeCurrent_Click;
				}

				_btnColPipeCurrent = value;
				if (_btnColPipeCurrent != null)
				{
					_btnColPipeCurrent.Click += evArgsbtnColPipeCurrent_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblColPipeName;
		
		internal virtual System.Windows.Forms.Label lblColPipeName
		{
			get
			{
				return _lblColPipeName;
			}

			set
			{
				_lblColPipeName = value;
			}
		}

		private System.Windows.Forms.Button _btnColPipeName;
		
		internal virtual System.Windows.Forms.Button btnColPipeName
		{
			get
			{
				return _btnColPipeName;
			}

			set
			{
				// Wires btnColPipeName_Click, which also recolors the section-info font preview.
				EventHandler evArgsbtnColPipeName_Click = new EventHandler(btnColPipeName_Click);
				if (_btnColPipeName != null)
				{
					_btnColPipeName.Click -= evArgsbtnColPipeName_Click;
				}

				_btnColPipeName = value;
				if (_btnColPipeName != null)
				{
					_btnColPipeName.Click += evArgsbtnColPipeName_Click;
				}
			}
		}

		private System.Windows.Forms.GroupBox _grpF;
		
		internal virtual System.Windows.Forms.GroupBox grpF
		{
			get
			{
				return _grpF;
			}

			set
			{
				_grpF = value;
			}
		}

		private System.Windows.Forms.Label _lblFontPipe;
		
		internal virtual System.Windows.Forms.Label lblFontPipe
		{
			get
			{
				return _lblFontPipe;
			}

			set
			{
				_lblFontPipe = value;
			}
		}

		private System.Windows.Forms.Label _lblFontObs;
		
		internal virtual System.Windows.Forms.Label lblFontObs
		{
			get
			{
				return _lblFontObs;
			}

			set
			{
				_lblFontObs = value;
			}
		}

		private System.Windows.Forms.Button _btnFontPipe;
		
		internal virtual System.Windows.Forms.Button btnFontPipe
		{
			get
			{
				return _btnFontPipe;
			}

			set
			{
				// Wires btnFontPipe_Click, which sends the chosen font to m_prefsNew.fontPipe and
				// to this button.
				EventHandler evArgsbtnFontPipe_Click = new EventHandler(btnFontPipe_Click);
				if (_btnFontPipe != null)
				{
					_btnFontPipe.Click -= evArgsbtnFontPipe_Click;
				}

				_btnFontPipe = value;
				if (_btnFontPipe != null)
				{
					_btnFontPipe.Click += evArgsbtnFontPipe_Click;
				}
			}
		}

		private System.Windows.Forms.FontDialog _FontDialog1;
		
		internal virtual System.Windows.Forms.FontDialog FontDialog1
		{
			get
			{
				return _FontDialog1;
			}

			set
			{
				_FontDialog1 = value;
			}
		}

		private System.Windows.Forms.Button _btnColCamera;
		
		internal virtual System.Windows.Forms.Button btnColCamera
		{
			get
			{
				return _btnColCamera;
			}

			set
			{
				// Wires btnColCamera_Click. The camera swatch shows its color with the alpha taken
				// from numTranspCrawler.
				EventHandler evArgsbtnColCamera_Click = new EventHandler(btnColCamera_Click);
				if (_btnColCamera != null)
				{
					_btnColCamera.Click -= evArgsbtnColCamera_Click;
				}

				_btnColCamera = value;
				if (_btnColCamera != null)
				{
					_btnColCamera.Click += evArgsbtnColCamera_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblColCamera;
		
		internal virtual System.Windows.Forms.Label lblColCamera
		{
			get
			{
				return _lblColCamera;
			}

			set
			{
				_lblColCamera = value;
			}
		}

		private System.Windows.Forms.CheckBox _chkSaveStandard;
		
		internal virtual System.Windows.Forms.CheckBox chkSaveStandard
		{
			get
			{
				return _chkSaveStandard;
			}

			set
			{
				_chkSaveStandard = value;
			}
		}

		private System.Windows.Forms.Label _lblColBackTop;
		
		internal virtual System.Windows.Forms.Label lblColBackTop
		{
			get
			{
				return _lblColBackTop;
			}

			set
			{
				_lblColBackTop = value;
			}
		}

		private System.Windows.Forms.Button _btnColBackBot;
		
		internal virtual System.Windows.Forms.Button btnColBackBot
		{
			get
			{
				return _btnColBackBot;
			}

			set
			{
				// Wires btnColBackBot_Click for the bottom background color.
				EventHandler evArgsbtnColBackBot_Click = new EventHandler(btnColBackBot_Click);
				if (_btnColBackBot != null)
				{
					_btnColBackBot.Click -= evArgsbtnColBackBot_Click;
				}

				_btnColBackBot = value;
				if (_btnColBackBot != null)
				{
					_btnColBackBot.Click += evArgsbtnColBackBot_Click;
				}
			}
		}

		private System.Windows.Forms.Button _btnColBackTop;
		
		internal virtual System.Windows.Forms.Button btnColBackTop
		{
			get
			{
				return _btnColBackTop;
			}

			set
			{
				// Wires btnColBackTop_Click for the top background color.
				EventHandler evArgsbtnColBackTop_Click = new EventHandler(btnColBackTop_Click);
				if (_btnColBackTop != null)
				{
					_btnColBackTop.Click -= evArgsbtnColBackTop_Click;
				}

				_btnColBackTop = value;
				if (_btnColBackTop != null)
				{
					_btnColBackTop.Click += evArgsbtnColBackTop_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblColBackBot;
		
		internal virtual System.Windows.Forms.Label lblColBackBot
		{
			get
			{
				return _lblColBackBot;
			}

			set
			{
				_lblColBackBot = value;
			}
		}

		private System.Windows.Forms.Label _lblColManhole;
		
		internal virtual System.Windows.Forms.Label lblColManhole
		{
			get
			{
				return _lblColManhole;
			}

			set
			{
				_lblColManhole = value;
			}
		}

		private System.Windows.Forms.Button _btnColManhole;
		
		internal virtual System.Windows.Forms.Button btnColManhole
		{
			get
			{
				return _btnColManhole;
			}

			set
			{
				// Wires btnColManhole_Click. The manhole swatch shows its color with the alpha
				// taken from numTranspMH.
				EventHandler evArgsbtnColManhole_Click = new EventHandler(btnColManhole_Click);
				if (_btnColManhole != null)
				{
					_btnColManhole.Click -= evArgsbtnColManhole_Click;
				}

				_btnColManhole = value;
				if (_btnColManhole != null)
				{
					_btnColManhole.Click += evArgsbtnColManhole_Click;
				}
			}
		}

		private System.Windows.Forms.NumericUpDown _numTranspCrawler;
		
		internal virtual System.Windows.Forms.NumericUpDown numTranspCrawler
		{
			get
			{
				return _numTranspCrawler;
			}

			set
			{
				// Hooking ValueChanged makes each change of the crawler transparency repaint the
				// camera swatch at once, instead of only when OK is pressed.
				EventHandler evArgsnumTranspCrawler_ValueChanged = new EventHandler(numTranspCrawler_ValueChanged);
				if (_numTranspCrawler != null)
				{
					_numTranspCrawler.ValueChanged -= evArgsnumTranspCrawler_ValueChanged;
				}

				_numTranspCrawler = value;
				if (_numTranspCrawler != null)
				{
					_numTranspCrawler.ValueChanged += evArgsnumTranspCrawler_ValueChanged;
				}
			}
		}

		private System.Windows.Forms.NumericUpDown _numTranspMH;
		
		internal virtual System.Windows.Forms.NumericUpDown numTranspMH
		{
			get
			{
				return _numTranspMH;
			}

			set
			{
				// Hooking ValueChanged keeps the manhole swatch's alpha in step with this spinner.
				EventHandler evArgsnumTranspMH_ValueChanged = new EventHandler(numTranspMH_ValueChanged);
				if (_numTranspMH != null)
				{
					_numTranspMH.ValueChanged -= evArgsnumTranspMH_ValueChanged;
				}

				_numTranspMH = value;
				if (_numTranspMH != null)
				{
					_numTranspMH.ValueChanged += evArgsnumTranspMH_ValueChanged;
				}
			}
		}

		private System.Windows.Forms.Label _lblColPipeLine;
		
		internal virtual System.Windows.Forms.Label lblColPipeLine
		{
			get
			{
				return _lblColPipeLine;
			}

			set
			{
				_lblColPipeLine = value;
			}
		}

		private System.Windows.Forms.Button _btnColPipeLine;
		
		internal virtual System.Windows.Forms.Button btnColPipeLine
		{
			get
			{
				return _btnColPipeLine;
			}

			set
			{
				// Wires btnColPipeLine_Click, which edits colDXFLines.
				EventHandler evArgsbtnColPipeLine_Click = new EventHandler(btnColPipeLine_Click);
				if (_btnColPipeLine != null)
				{
					_btnColPipeLine.Click -= evArgsbtnColPipeLine_Click;
				}

				_btnColPipeLine = value;
				if (_btnColPipeLine != null)
				{
					_btnColPipeLine.Click += evArgsbtnColPipeLine_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblTranspMH;
		
		internal virtual System.Windows.Forms.Label lblTranspMH
		{
			get
			{
				return _lblTranspMH;
			}

			set
			{
				_lblTranspMH = value;
			}
		}

		private System.Windows.Forms.Label _lblTranspCam;
		
		internal virtual System.Windows.Forms.Label lblTranspCam
		{
			get
			{
				return _lblTranspCam;
			}

			set
			{
				_lblTranspCam = value;
			}
		}

		private System.Windows.Forms.NumericUpDown _numWeightShadowLine;
		
		internal virtual System.Windows.Forms.NumericUpDown numWeightShadowLine
		{
			get
			{
				return _numWeightShadowLine;
			}

			set
			{
				_numWeightShadowLine = value;
			}
		}

		private System.Windows.Forms.Label _lblColShadowLine;
		
		internal virtual System.Windows.Forms.Label lblColShadowLine
		{
			get
			{
				return _lblColShadowLine;
			}

			set
			{
				_lblColShadowLine = value;
			}
		}

		private System.Windows.Forms.Button _btnColShadowLine;
		
		internal virtual System.Windows.Forms.Button btnColShadowLine
		{
			get
			{
				return _btnColShadowLine;
			}

			set
			{
				// Wires btnColShadowLine_Click, which edits colShadowLines.
				EventHandler evArgsbtnColShadowLine_Click = new EventHandler(btnColShadowLine_Click);
				if (_btnColShadowLine != null)
				{
					_btnColShadowLine.Click -= evArgsbtnColShadowLine_Click;
				}

				_btnColShadowLine = value;
				if (_btnColShadowLine != null)
				{
					_btnColShadowLine.Click += evArgsbtnColShadowLine_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblWeightDXF;
		
		internal virtual System.Windows.Forms.Label lblWeightDXF
		{
			get
			{
				return _lblWeightDXF;
			}

			set
			{
				_lblWeightDXF = value;
			}
		}

		private System.Windows.Forms.NumericUpDown _numWeightDXFLine;
		
		internal virtual System.Windows.Forms.NumericUpDown numWeightDXFLine
		{
			get
			{
				return _numWeightDXFLine;
			}

			set
			{
				_numWeightDXFLine = value;
			}
		}

		private System.Windows.Forms.Label _lblWeightShadow;
		
		internal virtual System.Windows.Forms.Label lblWeightShadow
		{
			get
			{
				return _lblWeightShadow;
			}

			set
			{
				_lblWeightShadow = value;
			}
		}

		private System.Windows.Forms.CheckBox _chkApplyToAll;
		
		internal virtual System.Windows.Forms.CheckBox chkApplyToAll
		{
			get
			{
				return _chkApplyToAll;
			}

			set
			{
				_chkApplyToAll = value;
			}
		}

		private System.Windows.Forms.Label _lblColMHInfo;
		
		internal virtual System.Windows.Forms.Label lblColMHInfo
		{
			get
			{
				return _lblColMHInfo;
			}

			set
			{
				_lblColMHInfo = value;
			}
		}

		private System.Windows.Forms.Button _btnColMHInfo;
		
		internal virtual System.Windows.Forms.Button btnColMHInfo
		{
			get
			{
				return _btnColMHInfo;
			}

			set
			{
				// Wires btnColMHInfo_Click, which also recolors the manhole-info font preview.
				EventHandler evArgsbtnColMHInfo_Click = new EventHandler(btnColMHInfo_Click);
				if (_btnColMHInfo != null)
				{
					_btnColMHInfo.Click -= evArgsbtnColMHInfo_Click;
				}

				_btnColMHInfo = value;
				if (_btnColMHInfo != null)
				{
					_btnColMHInfo.Click += evArgsbtnColMHInfo_Click;
				}
			}
		}

		private System.Windows.Forms.Label _lblFontMH;
		
		internal virtual System.Windows.Forms.Label lblFontMH
		{
			get
			{
				return _lblFontMH;
			}

			set
			{
				_lblFontMH = value;
			}
		}

		private System.Windows.Forms.Button _btnFontMH;
		
		internal virtual System.Windows.Forms.Button btnFontMH
		{
			get
			{
				return _btnFontMH;
			}

			set
			{
				// Wires btnFontMH_Click for the manhole-info font.
				EventHandler evArgsbtnFontMH_Click = new EventHandler(btnFontMH_Click);
				if (_btnFontMH != null)
				{
					_btnFontMH.Click -= evArgsbtnFontMH_Click;
				}

				_btnFontMH = value;
				if (_btnFontMH != null)
				{
					_btnFontMH.Click += evArgsbtnFontMH_Click;
				}
			}
		}

		private System.Windows.Forms.Button _btnFontObs;
		
		internal virtual System.Windows.Forms.Button btnFontObs
		{
			get
			{
				return _btnFontObs;
			}

			set
			{
				// Wires btnFontObs_Click for the observation font.
				EventHandler evArgsbtnFontObs_Click = new EventHandler(btnFontObs_Click);
				if (_btnFontObs != null)
				{
					_btnFontObs.Click -= evArgsbtnFontObs_Click;
				}

				_btnFontObs = value;
				if (_btnFontObs != null)
				{
					_btnFontObs.Click += evArgsbtnFontObs_Click;
				}
			}
		}

		private System.Windows.Forms.GroupBox _grp3D;
		
		internal virtual System.Windows.Forms.GroupBox grp3D
		{
			get
			{
				return _grp3D;
			}

			set
			{
				_grp3D = value;
			}
		}

		private System.Windows.Forms.NumericUpDown _numText3DHeight;
		
		internal virtual System.Windows.Forms.NumericUpDown numText3DHeight
		{
			get
			{
				return _numText3DHeight;
			}

			set
			{
				_numText3DHeight = value;
			}
		}

		private System.Windows.Forms.Label _lblText3DHeight;
		
		internal virtual System.Windows.Forms.Label lblText3DHeight
		{
			get
			{
				return _lblText3DHeight;
			}

			set
			{
				_lblText3DHeight = value;
			}
		}

		private System.Windows.Forms.Label _Label1;
		
		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}

			set
			{
				_Label1 = value;
			}
		}

		private System.Windows.Forms.Button _Button1;
		
		internal virtual System.Windows.Forms.Button Button1
		{
			get
			{
				return _Button1;
			}

			set
			{
				_Button1 = value;
			}
		}

		private System.Windows.Forms.GroupBox _grpCam;
		
		internal virtual System.Windows.Forms.GroupBox grpCam
		{
			get
			{
				return _grpCam;
			}

			set
			{
				_grpCam = value;
			}
		}

		private System.Windows.Forms.Label _lblSizeFactor;
		
		internal virtual System.Windows.Forms.Label lblSizeFactor
		{
			get
			{
				return _lblSizeFactor;
			}

			set
			{
				_lblSizeFactor = value;
			}
		}

		private System.Windows.Forms.NumericUpDown _numSizeFactor;
		
		internal virtual System.Windows.Forms.NumericUpDown numSizeFactor
		{
			get
			{
				return _numSizeFactor;
			}

			set
			{
				// Wires numSizeFactor_ValueChanged, which pushes values below 2 back up to 2.
				EventHandler evArgsnumSizeFactor_ValueChanged = new EventHandler(numSizeFactor_ValueChanged);
				if (_numSizeFactor != null)
				{
					_numSizeFactor.ValueChanged -= evArgsnumSizeFactor_ValueChanged;
				}

				_numSizeFactor = value;
				if (_numSizeFactor != null)
				{
					_numSizeFactor.ValueChanged += evArgsnumSizeFactor_ValueChanged;
				}
			}
		}

		private System.Windows.Forms.GroupBox _grpP;
		
		internal virtual System.Windows.Forms.GroupBox grpP
		{
			get
			{
				return _grpP;
			}

			set
			{
				_grpP = value;
			}
		}

		private System.Windows.Forms.Label _lblDPI;
		
		internal virtual System.Windows.Forms.Label lblDPI
		{
			get
			{
				return _lblDPI;
			}

			set
			{
				_lblDPI = value;
			}
		}

		private System.Windows.Forms.TextBox _txtDPI;
		
		internal virtual System.Windows.Forms.TextBox txtDPI
		{
			get
			{
				return _txtDPI;
			}

			set
			{
				// Wires txtDPI_TextChanged so it runs on every edit of the resolution text.
				EventHandler evArgstxtDPI_TextChanged = new EventHandler(txtDPI_TextChanged);
				if (_txtDPI != null)
				{
					_txtDPI.TextChanged -= evArgstxtDPI_TextChanged;
				}

				_txtDPI = value;
				if (_txtDPI != null)
				{
					_txtDPI.TextChanged += evArgstxtDPI_TextChanged;
				}
			}
		}

		private frmMain m_oMain;
		
		
		private System.Windows.Forms.Label _lblDXFBrightness;
		
		internal virtual System.Windows.Forms.Label lblDXFBrightness
		{
			get
			{
				return _lblDXFBrightness;
			}

			set
			{
				_lblDXFBrightness = value;
			}
		}

		private System.Windows.Forms.NumericUpDown _numDXFBrightness;
		
		internal virtual System.Windows.Forms.NumericUpDown numDXFBrightness
		{
			get
			{
				return _numDXFBrightness;
			}

			set
			{
				_numDXFBrightness = value;
			}
		}

		private System.Windows.Forms.Label _lblDXFBright;
		
		internal virtual System.Windows.Forms.Label lblDXFBright
		{
			get
			{
				return _lblDXFBright;
			}

			set
			{
				_lblDXFBright = value;
			}
		}

		private System.Windows.Forms.Button _btnColDXFBright;
		
		internal virtual System.Windows.Forms.Button btnColDXFBright
		{
			get
			{
				return _btnColDXFBright;
			}

			set
			{
				// Wires btnColDXFBright_Click for the bright DXF line color.
				EventHandler evArgsbtnColDXFBright_Click = new EventHandler(btnColDXFBright_Click);
				if (_btnColDXFBright != null)
				{
					_btnColDXFBright.Click -= evArgsbtnColDXFBright_Click;
				}

				_btnColDXFBright = value;
				if (_btnColDXFBright != null)
				{
					_btnColDXFBright.Click += evArgsbtnColDXFBright_Click;
				}
			}
		}
		
		
		/// <summary>
		/// Takes the preferences by ref but only stores the reference. InitializeComponent must run
		/// first, so the control properties exist and their handlers are wired before any value is
		/// loaded.
		/// </summary>
		internal dlgPrefs(ref clsPrefs oldPrefs)
		{
			InitializeComponent();
			
			m_prefsOld = oldPrefs;
			// m_prefsNew must exist before any numeric Value below is set. Setting numTranspMH and
			// numTranspCrawler fires their ValueChanged handlers, and those read
			// m_prefsNew.colManhole and colCamera.
			m_prefsNew = new clsPrefs(oldPrefs);
			
			// Set Controls
			btnColPipeCurrent.BackColor = m_prefsNew.colPipeCurrent;
			btnColPipe.BackColor = m_prefsNew.colPipe;
			// Alpha is 255 minus the rounded transparency share of 255. For example, 40 percent
			// gives 0.4 * 255 = 102, so alpha 153, and 100 percent gives alpha 0. FromArgb keeps
			// the RGB of colManhole and replaces only its alpha.
			btnColManhole.BackColor = System.Drawing.Color.FromArgb(255 - (int) Math.Round(m_prefsNew.transpManholesPC / 100.0d * 255.0d), m_prefsNew.colManhole);
			// The camera uses the same rule. At 50 percent, 127.5 is rounded half to even by
			// Math.Round, giving 128 and alpha 127. The decimal code in the handlers and in
			// btnOK_Click uses Convert.ToInt32, which also rounds half to even, so both paths give
			// the same alpha.
			btnColCamera.BackColor = System.Drawing.Color.FromArgb(255 - (int) Math.Round(m_prefsNew.transpCrawlerPC / 100.0d * 255.0d), m_prefsNew.colCamera);
			btnColObsCode.BackColor = m_prefsNew.colObsCode;
			btnColObsText.BackColor = m_prefsNew.colObsText;
			btnColPipeName.BackColor = m_prefsNew.colPipeName;
			btnColBackTop.BackColor = m_prefsNew.colBackTop;
			btnColBackBot.BackColor = m_prefsNew.colBackBot;
			btnColPipeLine.BackColor = m_prefsNew.colDXFLines;
			btnColShadowLine.BackColor = m_prefsNew.colShadowLines;
			btnColMHInfo.BackColor = m_prefsNew.colMHInfo;
			btnColDXFBright.BackColor = m_prefsNew.colDXFBright;
			
			// Setting Value throws ArgumentOutOfRangeException when the stored percentage lies
			// outside the control's range of 5 to 100, since Maximum keeps its default of 100. The
			// resulting ValueChanged repaints btnColCamera with the alpha computed above.
			numTranspCrawler.Value = m_prefsNew.transpCrawlerPC;
			numTranspMH.Value = m_prefsNew.transpManholesPC;
			// Both line weights must lie between 1 and 10, the limits set in InitializeComponent,
			// or the assignment throws.
			numWeightDXFLine.Value = m_prefsNew.weightDXFLines;
			numWeightShadowLine.Value = m_prefsNew.weightShadowLines;
			// The stored height is scaled by 100 for display, so 0.2 becomes 20. The control
			// allows 1 to 200, which means text3DHeight must round to between 0.01 and 2.0.
			// btnOK_Click divides by 100 to reverse this.
			numText3DHeight.Value = (decimal) (Math.Round(m_prefsNew.text3DHeight * 100.0d));
			// camSizeFactor must be within the control's 1 to 10 range. A stored 1 differs from
			// the designer value of 3, so it triggers numSizeFactor_ValueChanged, which raises it
			// to 2.
			numSizeFactor.Value = m_prefsNew.camSizeFactor;
			// The checkbox state is read back into applyToAll in btnOK_Click.
			chkApplyToAll.Checked = m_prefsNew.applyToAll;
			// Assigning the text fires txtDPI_TextChanged. The value is parsed again only in
			// btnOK_Click.
			txtDPI.Text = Conversions.ToString(m_prefsNew.printDPI);
			// dxfBrightness is shown in tenths, so 0.5 becomes 5. Because the control allows 0 to
			// 10, the stored value times 10 must round into that range, matching the label's 0 =
			// black, 10 = white scale.
			numDXFBrightness.Value = (decimal) (int) Math.Round(m_prefsNew.dxfBrightness * 10f);
			
			//Fonts
			btnFontObs.Font = m_prefsNew.fontObs;
			// Each font preview button is drawn in the color of its matching text. For that reason
			// the colObsCode, colPipeName and colMHInfo pickers also update these ForeColors.
			btnFontObs.ForeColor = m_prefsNew.colObsCode;
			btnFontPipe.Font = m_prefsNew.fontPipe;
			btnFontPipe.ForeColor = m_prefsNew.colPipeName;
			btnFontMH.Font = m_prefsNew.fontMH;
			btnFontMH.ForeColor = m_prefsNew.colMHInfo;
			
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose. When disposing is
			// false, only the base Form cleanup runs.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Container for non-control components. Dispose releases it when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgPrefs));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.ColorDialog1 = new System.Windows.Forms.ColorDialog();
			this.grpC = new System.Windows.Forms.GroupBox();
			this.lblDXFBrightness = new System.Windows.Forms.Label();
			this.numDXFBrightness = new System.Windows.Forms.NumericUpDown();
			this.lblDXFBright = new System.Windows.Forms.Label();
			this.btnColDXFBright = new System.Windows.Forms.Button();
			this.lblColMHInfo = new System.Windows.Forms.Label();
			this.btnColMHInfo = new System.Windows.Forms.Button();
			this.lblWeightShadow = new System.Windows.Forms.Label();
			this.numWeightShadowLine = new System.Windows.Forms.NumericUpDown();
			this.lblColShadowLine = new System.Windows.Forms.Label();
			this.btnColShadowLine = new System.Windows.Forms.Button();
			this.lblWeightDXF = new System.Windows.Forms.Label();
			this.numWeightDXFLine = new System.Windows.Forms.NumericUpDown();
			this.lblColPipeLine = new System.Windows.Forms.Label();
			this.btnColPipeLine = new System.Windows.Forms.Button();
			this.lblTranspMH = new System.Windows.Forms.Label();
			this.lblTranspCam = new System.Windows.Forms.Label();
			this.numTranspCrawler = new System.Windows.Forms.NumericUpDown();
			this.numTranspMH = new System.Windows.Forms.NumericUpDown();
			this.lblColManhole = new System.Windows.Forms.Label();
			this.btnColManhole = new System.Windows.Forms.Button();
			this.lblColBackBot = new System.Windows.Forms.Label();
			this.lblColBackTop = new System.Windows.Forms.Label();
			this.btnColBackBot = new System.Windows.Forms.Button();
			this.btnColBackTop = new System.Windows.Forms.Button();
			this.btnColCamera = new System.Windows.Forms.Button();
			this.lblColCamera = new System.Windows.Forms.Label();
			this.lblColPipeName = new System.Windows.Forms.Label();
			this.btnColPipeName = new System.Windows.Forms.Button();
			this.lblColObsText = new System.Windows.Forms.Label();
			this.btnColPipeCurrent = new System.Windows.Forms.Button();
			this.btnColObsCode = new System.Windows.Forms.Button();
			this.btnColPipe = new System.Windows.Forms.Button();
			this.btnColObsText = new System.Windows.Forms.Button();
			this.lblColObsCode = new System.Windows.Forms.Label();
			this.lblColPipe = new System.Windows.Forms.Label();
			this.lblColPipeCurrent = new System.Windows.Forms.Label();
			this.grpF = new System.Windows.Forms.GroupBox();
			this.lblFontMH = new System.Windows.Forms.Label();
			this.btnFontMH = new System.Windows.Forms.Button();
			this.lblFontPipe = new System.Windows.Forms.Label();
			this.btnFontPipe = new System.Windows.Forms.Button();
			this.lblFontObs = new System.Windows.Forms.Label();
			this.btnFontObs = new System.Windows.Forms.Button();
			this.FontDialog1 = new System.Windows.Forms.FontDialog();
			this.chkSaveStandard = new System.Windows.Forms.CheckBox();
			this.chkApplyToAll = new System.Windows.Forms.CheckBox();
			this.grp3D = new System.Windows.Forms.GroupBox();
			this.numText3DHeight = new System.Windows.Forms.NumericUpDown();
			this.lblText3DHeight = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Button1 = new System.Windows.Forms.Button();
			this.grpCam = new System.Windows.Forms.GroupBox();
			this.numSizeFactor = new System.Windows.Forms.NumericUpDown();
			this.lblSizeFactor = new System.Windows.Forms.Label();
			this.grpP = new System.Windows.Forms.GroupBox();
			this.txtDPI = new System.Windows.Forms.TextBox();
			this.lblDPI = new System.Windows.Forms.Label();
			this.grpC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.numDXFBrightness).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.numWeightShadowLine).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.numWeightDXFLine).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.numTranspCrawler).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.numTranspMH).BeginInit();
			this.grpF.SuspendLayout();
			this.grp3D.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.numText3DHeight).BeginInit();
			this.grpCam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.numSizeFactor).BeginInit();
			this.grpP.SuspendLayout();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.BackgroundImage = (System.Drawing.Image) (resources.GetObject("btnCancel.BackgroundImage"));
			this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Image = (System.Drawing.Image) (resources.GetObject("btnCancel.Image"));
			this.btnCancel.Location = new System.Drawing.Point(486, 385);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(52, 38);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.UseVisualStyleBackColor = false;
			//
			//btnOK
			//
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.BackColor = System.Drawing.Color.White;
			this.btnOK.BackgroundImage = (System.Drawing.Image) (resources.GetObject("btnOK.BackgroundImage"));
			this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Image = (System.Drawing.Image) (resources.GetObject("btnOK.Image"));
			this.btnOK.Location = new System.Drawing.Point(545, 385);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(51, 38);
			this.btnOK.TabIndex = 3;
			this.btnOK.UseVisualStyleBackColor = false;
			//
			//grpC
			//
			this.grpC.Controls.Add(this.lblDXFBrightness);
			this.grpC.Controls.Add(this.numDXFBrightness);
			this.grpC.Controls.Add(this.lblDXFBright);
			this.grpC.Controls.Add(this.btnColDXFBright);
			this.grpC.Controls.Add(this.lblColMHInfo);
			this.grpC.Controls.Add(this.btnColMHInfo);
			this.grpC.Controls.Add(this.lblWeightShadow);
			this.grpC.Controls.Add(this.numWeightShadowLine);
			this.grpC.Controls.Add(this.lblColShadowLine);
			this.grpC.Controls.Add(this.btnColShadowLine);
			this.grpC.Controls.Add(this.lblWeightDXF);
			this.grpC.Controls.Add(this.numWeightDXFLine);
			this.grpC.Controls.Add(this.lblColPipeLine);
			this.grpC.Controls.Add(this.btnColPipeLine);
			this.grpC.Controls.Add(this.lblTranspMH);
			this.grpC.Controls.Add(this.lblTranspCam);
			this.grpC.Controls.Add(this.numTranspCrawler);
			this.grpC.Controls.Add(this.numTranspMH);
			this.grpC.Controls.Add(this.lblColManhole);
			this.grpC.Controls.Add(this.btnColManhole);
			this.grpC.Controls.Add(this.lblColBackBot);
			this.grpC.Controls.Add(this.lblColBackTop);
			this.grpC.Controls.Add(this.btnColBackBot);
			this.grpC.Controls.Add(this.btnColBackTop);
			this.grpC.Controls.Add(this.btnColCamera);
			this.grpC.Controls.Add(this.lblColCamera);
			this.grpC.Controls.Add(this.lblColPipeName);
			this.grpC.Controls.Add(this.btnColPipeName);
			this.grpC.Controls.Add(this.lblColObsText);
			this.grpC.Controls.Add(this.btnColPipeCurrent);
			this.grpC.Controls.Add(this.btnColObsCode);
			this.grpC.Controls.Add(this.btnColPipe);
			this.grpC.Controls.Add(this.btnColObsText);
			this.grpC.Controls.Add(this.lblColObsCode);
			this.grpC.Controls.Add(this.lblColPipe);
			this.grpC.Controls.Add(this.lblColPipeCurrent);
			this.grpC.Location = new System.Drawing.Point(6, 8);
			this.grpC.Name = "grpC";
			this.grpC.Size = new System.Drawing.Size(534, 181);
			this.grpC.TabIndex = 2;
			this.grpC.TabStop = false;
			this.grpC.Text = "Colors";
			//
			//lblDXFBrightness
			//
			this.lblDXFBrightness.Location = new System.Drawing.Point(218, 153);
			this.lblDXFBrightness.Name = "lblDXFBrightness";
			this.lblDXFBrightness.Size = new System.Drawing.Size(309, 17);
			this.lblDXFBrightness.TabIndex = 41;
			this.lblDXFBrightness.Text = "Apply if brightness is above (0=black, 10=white)";
			this.lblDXFBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//numDXFBrightness
			//
			this.numDXFBrightness.Location = new System.Drawing.Point(173, 153);
			this.numDXFBrightness.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numDXFBrightness.Name = "numDXFBrightness";
			this.numDXFBrightness.Size = new System.Drawing.Size(43, 20);
			this.numDXFBrightness.TabIndex = 40;
			this.numDXFBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numDXFBrightness.Value = new decimal(new int[] {1, 0, 0, 0});
			//
			//lblDXFBright
			//
			this.lblDXFBright.Location = new System.Drawing.Point(10, 155);
			this.lblDXFBright.Name = "lblDXFBright";
			this.lblDXFBright.Size = new System.Drawing.Size(123, 17);
			this.lblDXFBright.TabIndex = 39;
			this.lblDXFBright.Text = "Bright DXF Lines:";
			this.lblDXFBright.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColDXFBright
			//
			this.btnColDXFBright.Location = new System.Drawing.Point(135, 153);
			this.btnColDXFBright.Name = "btnColDXFBright";
			this.btnColDXFBright.Size = new System.Drawing.Size(33, 19);
			this.btnColDXFBright.TabIndex = 38;
			//
			//lblColMHInfo
			//
			this.lblColMHInfo.Location = new System.Drawing.Point(365, 86);
			this.lblColMHInfo.Name = "lblColMHInfo";
			this.lblColMHInfo.Size = new System.Drawing.Size(123, 16);
			this.lblColMHInfo.TabIndex = 37;
			this.lblColMHInfo.Text = "Manhole Info:";
			this.lblColMHInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColMHInfo
			//
			this.btnColMHInfo.Location = new System.Drawing.Point(494, 82);
			this.btnColMHInfo.Name = "btnColMHInfo";
			this.btnColMHInfo.Size = new System.Drawing.Size(33, 20);
			this.btnColMHInfo.TabIndex = 36;
			//
			//lblWeightShadow
			//
			this.lblWeightShadow.Location = new System.Drawing.Point(218, 127);
			this.lblWeightShadow.Name = "lblWeightShadow";
			this.lblWeightShadow.Size = new System.Drawing.Size(112, 18);
			this.lblWeightShadow.TabIndex = 35;
			this.lblWeightShadow.Text = "Line weight in pixel";
			this.lblWeightShadow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//numWeightShadowLine
			//
			this.numWeightShadowLine.Location = new System.Drawing.Point(174, 127);
			this.numWeightShadowLine.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numWeightShadowLine.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numWeightShadowLine.Name = "numWeightShadowLine";
			this.numWeightShadowLine.Size = new System.Drawing.Size(43, 20);
			this.numWeightShadowLine.TabIndex = 34;
			this.numWeightShadowLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numWeightShadowLine.Value = new decimal(new int[] {2, 0, 0, 0});
			//
			//lblColShadowLine
			//
			this.lblColShadowLine.Location = new System.Drawing.Point(10, 131);
			this.lblColShadowLine.Name = "lblColShadowLine";
			this.lblColShadowLine.Size = new System.Drawing.Size(123, 16);
			this.lblColShadowLine.TabIndex = 33;
			this.lblColShadowLine.Text = "Ground Line:";
			this.lblColShadowLine.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColShadowLine
			//
			this.btnColShadowLine.Location = new System.Drawing.Point(135, 127);
			this.btnColShadowLine.Name = "btnColShadowLine";
			this.btnColShadowLine.Size = new System.Drawing.Size(33, 20);
			this.btnColShadowLine.TabIndex = 32;
			//
			//lblWeightDXF
			//
			this.lblWeightDXF.Location = new System.Drawing.Point(218, 104);
			this.lblWeightDXF.Name = "lblWeightDXF";
			this.lblWeightDXF.Size = new System.Drawing.Size(112, 18);
			this.lblWeightDXF.TabIndex = 31;
			this.lblWeightDXF.Text = "Line weight in pixel";
			this.lblWeightDXF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//numWeightDXFLine
			//
			this.numWeightDXFLine.Location = new System.Drawing.Point(174, 104);
			this.numWeightDXFLine.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numWeightDXFLine.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numWeightDXFLine.Name = "numWeightDXFLine";
			this.numWeightDXFLine.Size = new System.Drawing.Size(43, 20);
			this.numWeightDXFLine.TabIndex = 30;
			this.numWeightDXFLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numWeightDXFLine.Value = new decimal(new int[] {3, 0, 0, 0});
			//
			//lblColPipeLine
			//
			this.lblColPipeLine.Location = new System.Drawing.Point(10, 108);
			this.lblColPipeLine.Name = "lblColPipeLine";
			this.lblColPipeLine.Size = new System.Drawing.Size(123, 16);
			this.lblColPipeLine.TabIndex = 29;
			this.lblColPipeLine.Text = "Pipe Line:";
			this.lblColPipeLine.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColPipeLine
			//
			this.btnColPipeLine.Location = new System.Drawing.Point(135, 104);
			this.btnColPipeLine.Name = "btnColPipeLine";
			this.btnColPipeLine.Size = new System.Drawing.Size(33, 20);
			this.btnColPipeLine.TabIndex = 28;
			//
			//lblTranspMH
			//
			this.lblTranspMH.Location = new System.Drawing.Point(218, 59);
			this.lblTranspMH.Name = "lblTranspMH";
			this.lblTranspMH.Size = new System.Drawing.Size(91, 18);
			this.lblTranspMH.TabIndex = 27;
			this.lblTranspMH.Text = "% transparent";
			this.lblTranspMH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblTranspCam
			//
			this.lblTranspCam.Location = new System.Drawing.Point(218, 82);
			this.lblTranspCam.Name = "lblTranspCam";
			this.lblTranspCam.Size = new System.Drawing.Size(91, 18);
			this.lblTranspCam.TabIndex = 26;
			this.lblTranspCam.Text = "% transparent";
			this.lblTranspCam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//numTranspCrawler
			//
			this.numTranspCrawler.Increment = new decimal(new int[] {5, 0, 0, 0});
			this.numTranspCrawler.Location = new System.Drawing.Point(174, 81);
			this.numTranspCrawler.Minimum = new decimal(new int[] {5, 0, 0, 0});
			this.numTranspCrawler.Name = "numTranspCrawler";
			this.numTranspCrawler.Size = new System.Drawing.Size(43, 20);
			this.numTranspCrawler.TabIndex = 25;
			this.numTranspCrawler.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTranspCrawler.Value = new decimal(new int[] {50, 0, 0, 0});
			//
			//numTranspMH
			//
			this.numTranspMH.Increment = new decimal(new int[] {5, 0, 0, 0});
			this.numTranspMH.Location = new System.Drawing.Point(174, 58);
			this.numTranspMH.Minimum = new decimal(new int[] {5, 0, 0, 0});
			this.numTranspMH.Name = "numTranspMH";
			this.numTranspMH.Size = new System.Drawing.Size(43, 20);
			this.numTranspMH.TabIndex = 24;
			this.numTranspMH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTranspMH.Value = new decimal(new int[] {40, 0, 0, 0});
			//
			//lblColManhole
			//
			this.lblColManhole.Location = new System.Drawing.Point(10, 62);
			this.lblColManhole.Name = "lblColManhole";
			this.lblColManhole.Size = new System.Drawing.Size(123, 16);
			this.lblColManhole.TabIndex = 23;
			this.lblColManhole.Text = "Manhole:";
			this.lblColManhole.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColManhole
			//
			this.btnColManhole.Location = new System.Drawing.Point(135, 58);
			this.btnColManhole.Name = "btnColManhole";
			this.btnColManhole.Size = new System.Drawing.Size(33, 20);
			this.btnColManhole.TabIndex = 22;
			//
			//lblColBackBot
			//
			this.lblColBackBot.Location = new System.Drawing.Point(369, 130);
			this.lblColBackBot.Name = "lblColBackBot";
			this.lblColBackBot.Size = new System.Drawing.Size(123, 16);
			this.lblColBackBot.TabIndex = 21;
			this.lblColBackBot.Text = "Background Bottom:";
			this.lblColBackBot.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblColBackTop
			//
			this.lblColBackTop.Location = new System.Drawing.Point(369, 109);
			this.lblColBackTop.Name = "lblColBackTop";
			this.lblColBackTop.Size = new System.Drawing.Size(123, 16);
			this.lblColBackTop.TabIndex = 20;
			this.lblColBackTop.Text = "Background Top:";
			this.lblColBackTop.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColBackBot
			//
			this.btnColBackBot.Location = new System.Drawing.Point(494, 128);
			this.btnColBackBot.Name = "btnColBackBot";
			this.btnColBackBot.Size = new System.Drawing.Size(33, 20);
			this.btnColBackBot.TabIndex = 19;
			//
			//btnColBackTop
			//
			this.btnColBackTop.Location = new System.Drawing.Point(494, 105);
			this.btnColBackTop.Name = "btnColBackTop";
			this.btnColBackTop.Size = new System.Drawing.Size(33, 20);
			this.btnColBackTop.TabIndex = 18;
			//
			//btnColCamera
			//
			this.btnColCamera.Location = new System.Drawing.Point(135, 81);
			this.btnColCamera.Name = "btnColCamera";
			this.btnColCamera.Size = new System.Drawing.Size(33, 20);
			this.btnColCamera.TabIndex = 16;
			//
			//lblColCamera
			//
			this.lblColCamera.Location = new System.Drawing.Point(10, 85);
			this.lblColCamera.Name = "lblColCamera";
			this.lblColCamera.Size = new System.Drawing.Size(123, 16);
			this.lblColCamera.TabIndex = 17;
			this.lblColCamera.Text = "Camera:";
			this.lblColCamera.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblColPipeName
			//
			this.lblColPipeName.Location = new System.Drawing.Point(369, 63);
			this.lblColPipeName.Name = "lblColPipeName";
			this.lblColPipeName.Size = new System.Drawing.Size(123, 16);
			this.lblColPipeName.TabIndex = 15;
			this.lblColPipeName.Text = "Section Infos:";
			this.lblColPipeName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColPipeName
			//
			this.btnColPipeName.Location = new System.Drawing.Point(494, 59);
			this.btnColPipeName.Name = "btnColPipeName";
			this.btnColPipeName.Size = new System.Drawing.Size(33, 20);
			this.btnColPipeName.TabIndex = 14;
			//
			//lblColObsText
			//
			this.lblColObsText.Location = new System.Drawing.Point(369, 40);
			this.lblColObsText.Name = "lblColObsText";
			this.lblColObsText.Size = new System.Drawing.Size(123, 16);
			this.lblColObsText.TabIndex = 13;
			this.lblColObsText.Text = "Observation text:";
			this.lblColObsText.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnColPipeCurrent
			//
			this.btnColPipeCurrent.Location = new System.Drawing.Point(135, 12);
			this.btnColPipeCurrent.Name = "btnColPipeCurrent";
			this.btnColPipeCurrent.Size = new System.Drawing.Size(33, 20);
			this.btnColPipeCurrent.TabIndex = 12;
			//
			//btnColObsCode
			//
			this.btnColObsCode.Location = new System.Drawing.Point(494, 13);
			this.btnColObsCode.Name = "btnColObsCode";
			this.btnColObsCode.Size = new System.Drawing.Size(33, 20);
			this.btnColObsCode.TabIndex = 8;
			//
			//btnColPipe
			//
			this.btnColPipe.Location = new System.Drawing.Point(135, 35);
			this.btnColPipe.Name = "btnColPipe";
			this.btnColPipe.Size = new System.Drawing.Size(33, 20);
			this.btnColPipe.TabIndex = 6;
			//
			//btnColObsText
			//
			this.btnColObsText.Location = new System.Drawing.Point(494, 36);
			this.btnColObsText.Name = "btnColObsText";
			this.btnColObsText.Size = new System.Drawing.Size(33, 20);
			this.btnColObsText.TabIndex = 11;
			//
			//lblColObsCode
			//
			this.lblColObsCode.Location = new System.Drawing.Point(369, 17);
			this.lblColObsCode.Name = "lblColObsCode";
			this.lblColObsCode.Size = new System.Drawing.Size(123, 16);
			this.lblColObsCode.TabIndex = 10;
			this.lblColObsCode.Text = "Observation Codes:";
			this.lblColObsCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblColPipe
			//
			this.lblColPipe.Location = new System.Drawing.Point(10, 39);
			this.lblColPipe.Name = "lblColPipe";
			this.lblColPipe.Size = new System.Drawing.Size(123, 16);
			this.lblColPipe.TabIndex = 9;
			this.lblColPipe.Text = "Other Pipes:";
			this.lblColPipe.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblColPipeCurrent
			//
			this.lblColPipeCurrent.Location = new System.Drawing.Point(10, 16);
			this.lblColPipeCurrent.Name = "lblColPipeCurrent";
			this.lblColPipeCurrent.Size = new System.Drawing.Size(123, 16);
			this.lblColPipeCurrent.TabIndex = 7;
			this.lblColPipeCurrent.Text = "Current Pipe:";
			this.lblColPipeCurrent.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//grpF
			//
			this.grpF.Controls.Add(this.lblFontMH);
			this.grpF.Controls.Add(this.btnFontMH);
			this.grpF.Controls.Add(this.lblFontPipe);
			this.grpF.Controls.Add(this.btnFontPipe);
			this.grpF.Controls.Add(this.lblFontObs);
			this.grpF.Controls.Add(this.btnFontObs);
			this.grpF.Location = new System.Drawing.Point(6, 194);
			this.grpF.Name = "grpF";
			this.grpF.Size = new System.Drawing.Size(198, 118);
			this.grpF.TabIndex = 5;
			this.grpF.TabStop = false;
			this.grpF.Text = "Label Fonts";
			//
			//lblFontMH
			//
			this.lblFontMH.Location = new System.Drawing.Point(8, 89);
			this.lblFontMH.Name = "lblFontMH";
			this.lblFontMH.Size = new System.Drawing.Size(123, 16);
			this.lblFontMH.TabIndex = 38;
			this.lblFontMH.Text = "Manhole Infos:";
			this.lblFontMH.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnFontMH
			//
			this.btnFontMH.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
			this.btnFontMH.Location = new System.Drawing.Point(135, 80);
			this.btnFontMH.Name = "btnFontMH";
			this.btnFontMH.Size = new System.Drawing.Size(56, 31);
			this.btnFontMH.TabIndex = 37;
			this.btnFontMH.Text = "Abc";
			//
			//lblFontPipe
			//
			this.lblFontPipe.Location = new System.Drawing.Point(8, 54);
			this.lblFontPipe.Name = "lblFontPipe";
			this.lblFontPipe.Size = new System.Drawing.Size(123, 16);
			this.lblFontPipe.TabIndex = 9;
			this.lblFontPipe.Text = "Section Infos:";
			this.lblFontPipe.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnFontPipe
			//
			this.btnFontPipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
			this.btnFontPipe.Location = new System.Drawing.Point(135, 46);
			this.btnFontPipe.Name = "btnFontPipe";
			this.btnFontPipe.Size = new System.Drawing.Size(56, 31);
			this.btnFontPipe.TabIndex = 8;
			this.btnFontPipe.Text = "Abc";
			//
			//lblFontObs
			//
			this.lblFontObs.Location = new System.Drawing.Point(8, 22);
			this.lblFontObs.Name = "lblFontObs";
			this.lblFontObs.Size = new System.Drawing.Size(123, 16);
			this.lblFontObs.TabIndex = 7;
			this.lblFontObs.Text = "Observations:";
			this.lblFontObs.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnFontObs
			//
			this.btnFontObs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
			this.btnFontObs.Location = new System.Drawing.Point(135, 12);
			this.btnFontObs.Name = "btnFontObs";
			this.btnFontObs.Size = new System.Drawing.Size(56, 31);
			this.btnFontObs.TabIndex = 6;
			this.btnFontObs.Text = "Abc";
			//
			//chkSaveStandard
			//
			this.chkSaveStandard.AutoSize = true;
			this.chkSaveStandard.Location = new System.Drawing.Point(214, 324);
			this.chkSaveStandard.Name = "chkSaveStandard";
			this.chkSaveStandard.Size = new System.Drawing.Size(168, 17);
			this.chkSaveStandard.TabIndex = 6;
			this.chkSaveStandard.Text = "Save as standard preferences";
			this.chkSaveStandard.UseVisualStyleBackColor = true;
			//
			//chkApplyToAll
			//
			this.chkApplyToAll.AutoSize = true;
			this.chkApplyToAll.Location = new System.Drawing.Point(214, 343);
			this.chkApplyToAll.Name = "chkApplyToAll";
			this.chkApplyToAll.Size = new System.Drawing.Size(144, 17);
			this.chkApplyToAll.TabIndex = 7;
			this.chkApplyToAll.Text = "Apply settings to all pipes";
			this.chkApplyToAll.UseVisualStyleBackColor = true;
			//
			//grp3D
			//
			this.grp3D.Controls.Add(this.numText3DHeight);
			this.grp3D.Controls.Add(this.lblText3DHeight);
			this.grp3D.Controls.Add(this.Label1);
			this.grp3D.Controls.Add(this.Button1);
			this.grp3D.Location = new System.Drawing.Point(6, 318);
			this.grp3D.Name = "grp3D";
			this.grp3D.Size = new System.Drawing.Size(198, 43);
			this.grp3D.TabIndex = 39;
			this.grp3D.TabStop = false;
			this.grp3D.Text = "3D Text";
			//
			//numText3DHeight
			//
			this.numText3DHeight.Increment = new decimal(new int[] {5, 0, 0, 0});
			this.numText3DHeight.Location = new System.Drawing.Point(135, 14);
			this.numText3DHeight.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numText3DHeight.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numText3DHeight.Name = "numText3DHeight";
			this.numText3DHeight.Size = new System.Drawing.Size(56, 20);
			this.numText3DHeight.TabIndex = 40;
			this.numText3DHeight.Value = new decimal(new int[] {20, 0, 0, 0});
			//
			//lblText3DHeight
			//
			this.lblText3DHeight.Location = new System.Drawing.Point(8, 18);
			this.lblText3DHeight.Name = "lblText3DHeight";
			this.lblText3DHeight.Size = new System.Drawing.Size(123, 16);
			this.lblText3DHeight.TabIndex = 39;
			this.lblText3DHeight.Text = "3D Text Height:";
			this.lblText3DHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(8, 89);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(123, 16);
			this.Label1.TabIndex = 38;
			this.Label1.Text = "Manhole Infos:";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//Button1
			//
			this.Button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
			this.Button1.Location = new System.Drawing.Point(135, 80);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(56, 31);
			this.Button1.TabIndex = 37;
			this.Button1.Text = "Abc";
			//
			//grpCam
			//
			this.grpCam.Controls.Add(this.numSizeFactor);
			this.grpCam.Controls.Add(this.lblSizeFactor);
			this.grpCam.Location = new System.Drawing.Point(210, 194);
			this.grpCam.Name = "grpCam";
			this.grpCam.Size = new System.Drawing.Size(330, 43);
			this.grpCam.TabIndex = 40;
			this.grpCam.TabStop = false;
			this.grpCam.Text = "Camera";
			//
			//numSizeFactor
			//
			this.numSizeFactor.Location = new System.Drawing.Point(282, 14);
			this.numSizeFactor.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numSizeFactor.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numSizeFactor.Name = "numSizeFactor";
			this.numSizeFactor.Size = new System.Drawing.Size(41, 20);
			this.numSizeFactor.TabIndex = 38;
			this.numSizeFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numSizeFactor.Value = new decimal(new int[] {3, 0, 0, 0});
			//
			//lblSizeFactor
			//
			this.lblSizeFactor.Location = new System.Drawing.Point(9, 17);
			this.lblSizeFactor.Name = "lblSizeFactor";
			this.lblSizeFactor.Size = new System.Drawing.Size(270, 17);
			this.lblSizeFactor.TabIndex = 7;
			this.lblSizeFactor.Text = "Camera size factor:";
			this.lblSizeFactor.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//grpP
			//
			this.grpP.Controls.Add(this.txtDPI);
			this.grpP.Controls.Add(this.lblDPI);
			this.grpP.Location = new System.Drawing.Point(210, 240);
			this.grpP.Name = "grpP";
			this.grpP.Size = new System.Drawing.Size(330, 72);
			this.grpP.TabIndex = 41;
			this.grpP.TabStop = false;
			this.grpP.Text = "Printing";
			//
			//txtDPI
			//
			this.txtDPI.Location = new System.Drawing.Point(282, 13);
			this.txtDPI.Name = "txtDPI";
			this.txtDPI.Size = new System.Drawing.Size(41, 20);
			this.txtDPI.TabIndex = 8;
			this.txtDPI.Text = "600";
			this.txtDPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			//lblDPI
			//
			this.lblDPI.Location = new System.Drawing.Point(6, 16);
			this.lblDPI.Name = "lblDPI";
			this.lblDPI.Size = new System.Drawing.Size(270, 17);
			this.lblDPI.TabIndex = 7;
			this.lblDPI.Text = "Print Resolution (dots per inch):";
			this.lblDPI.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//dlgPrefs
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(659, 430);
			this.ControlBox = false;
			this.Controls.Add(this.grpP);
			this.Controls.Add(this.grpCam);
			this.Controls.Add(this.grp3D);
			this.Controls.Add(this.chkApplyToAll);
			this.Controls.Add(this.chkSaveStandard);
			this.Controls.Add(this.grpF);
			this.Controls.Add(this.grpC);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = (System.Drawing.Icon) (resources.GetObject("$this.Icon"));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgPrefs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AlnoLor Preferences";
			this.TopMost = true;
			this.grpC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.numDXFBrightness).EndInit();
			((System.ComponentModel.ISupportInitialize) this.numWeightShadowLine).EndInit();
			((System.ComponentModel.ISupportInitialize) this.numWeightDXFLine).EndInit();
			((System.ComponentModel.ISupportInitialize) this.numTranspCrawler).EndInit();
			((System.ComponentModel.ISupportInitialize) this.numTranspMH).EndInit();
			this.grpF.ResumeLayout(false);
			this.grp3D.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.numText3DHeight).EndInit();
			this.grpCam.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.numSizeFactor).EndInit();
			this.grpP.ResumeLayout(false);
			this.grpP.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		/// <summary>
		/// Copies the edited state into m_prefsOld. Colors and fonts come from m_prefsNew, while
		/// numeric settings come from the controls and must undo the constructor's scaling:
		/// percentages and weights as they are, 3D height divided by 100, brightness divided by 10.
		/// </summary>
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			// Save Colors
			m_prefsOld.colPipeCurrent = m_prefsNew.colPipeCurrent;
			m_prefsOld.colPipe = m_prefsNew.colPipe;
			// The saved manhole color carries the alpha from the spinner's current value. For
			// example, 40 percent stores alpha 153 with the RGB of m_prefsNew.colManhole.
			// transpManholesPC is saved separately below.
			m_prefsOld.colManhole = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspMH.Value / 100.0m) * 255.0m))), m_prefsNew.colManhole);
			// Same alpha rule for the camera color, taken from numTranspCrawler.
			m_prefsOld.colCamera = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspCrawler.Value / 100.0m) * 255.0m))), m_prefsNew.colCamera);
			m_prefsOld.colObsCode = m_prefsNew.colObsCode;
			m_prefsOld.colObsText = m_prefsNew.colObsText;
			m_prefsOld.colPipeName = m_prefsNew.colPipeName;
			m_prefsOld.colBackTop = m_prefsNew.colBackTop;
			m_prefsOld.colBackBot = m_prefsNew.colBackBot;
			m_prefsOld.colDXFLines = m_prefsNew.colDXFLines;
			m_prefsOld.colShadowLines = m_prefsNew.colShadowLines;
			m_prefsOld.colMHInfo = m_prefsNew.colMHInfo;
			m_prefsOld.colDXFBright = m_prefsNew.colDXFBright;
			
			// Spinner values are whole numbers, since none of these controls sets DecimalPlaces,
			// so the conversion to int loses nothing.
			m_prefsOld.transpCrawlerPC = Convert.ToInt32(numTranspCrawler.Value);
			m_prefsOld.transpManholesPC = Convert.ToInt32(numTranspMH.Value);
			m_prefsOld.weightDXFLines = Convert.ToInt32(numWeightDXFLine.Value);
			m_prefsOld.weightShadowLines = Convert.ToInt32(numWeightShadowLine.Value);
			// Reverses the constructor's scaling: a spinner value of 20 stores 0.2.
			m_prefsOld.text3DHeight = Convert.ToDouble(numText3DHeight.Value / 100.0m);
			m_prefsOld.camSizeFactor = Convert.ToInt32(numSizeFactor.Value);
			m_prefsOld.applyToAll = chkApplyToAll.Checked;
			// Only numeric text is converted. Otherwise the stored resolution keeps its value.
			if (clsNum.IsNumeric(txtDPI.Text))
			{
				m_prefsOld.printDPI = Conversions.ToInteger(txtDPI.Text);
			}
			// A spinner value of 5 stores 0.5f, the inverse of the constructor's times-ten
			// display.
			m_prefsOld.dxfBrightness = Convert.ToSingle(numDXFBrightness.Value / 10.0m);
			
			m_prefsOld.fontObs = m_prefsNew.fontObs;
			m_prefsOld.fontPipe = m_prefsNew.fontPipe;
			m_prefsOld.fontMH = m_prefsNew.fontMH;
			// A ShowDialog caller gets OK back and can then read the updated object it passed by
			// ref.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// No field of m_prefsOld is written on this path, so every pick held in m_prefsNew is
			// dropped along with the form.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Every color picker follows one pattern. It seeds ColorDialog1 with the working value,
		/// then on OK stores the result in m_prefsNew and on the swatch, so a cancelled pick
		/// changes nothing. ColorDialog1 is shared, so flags set by an earlier picker, such as
		/// AnyColor or FullOpen, remain set for later ones.
		/// </summary>
		private void btnColPipeCurrent_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colPipeCurrent;
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colPipeCurrent = ColorDialog1.Color;
				btnColPipeCurrent.BackColor = m_prefsNew.colPipeCurrent;
			}
			// Repaints the form after the modal picker closes, whether or not a color was chosen.
			this.Invalidate();
		}
		
		/// <summary>
		/// Edits colPipe, the color for the other pipes, with the custom-color panel opened.
		/// </summary>
		private void btnColPipe_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colPipe;
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colPipe = ColorDialog1.Color;
				btnColPipe.BackColor = m_prefsNew.colPipe;
			}
			this.Invalidate();
		}
		private void btnColManhole_Click(System.Object sender, System.EventArgs e)
		{
			// The dialog is seeded with the swatch color including its current alpha, but the
			// picked color is stored unchanged in colManhole. The alpha is reapplied only for
			// display here and when OK builds the saved color.
			ColorDialog1.Color = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspMH.Value / 100.0m) * 255.0m))), m_prefsNew.colManhole);
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.AnyColor = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colManhole = ColorDialog1.Color;
				// Shows the new RGB under the current transparency, so the swatch matches what OK
				// would save.
				btnColManhole.BackColor = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspMH.Value / 100.0m) * 255.0m))), m_prefsNew.colManhole);
			}
			
			this.Invalidate();
		}
		
		/// <summary>
		/// Recomputes the manhole swatch alpha from the spinner. The null check makes the handler
		/// do nothing if it runs before the constructor has created m_prefsNew.
		/// </summary>
		private void numTranspMH_ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (m_prefsNew != null)
			{
				btnColManhole.BackColor = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspMH.Value / 100.0m) * 255.0m))), m_prefsNew.colManhole);
			}
		}
		/// <summary>
		/// Works like the manhole picker but does not set AnyColor, so that flag keeps whatever
		/// state the manhole picker left.
		/// </summary>
		private void btnColCamera_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspCrawler.Value / 100.0m) * 255.0m))), m_prefsNew.colCamera);
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colCamera = ColorDialog1.Color;
				btnColCamera.BackColor = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspCrawler.Value / 100.0m) * 255.0m))), m_prefsNew.colCamera);
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// Applies the same repaint to the camera swatch. For example, moving from 50 to 55 percent
		/// gives 0.55 * 255 = 140.25, rounded to 140, so alpha drops from 127 to 115.
		/// </summary>
		private void numTranspCrawler_ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (m_prefsNew != null)
			{
				btnColCamera.BackColor = System.Drawing.Color.FromArgb((int) (255 - (Convert.ToInt32((numTranspCrawler.Value / 100.0m) * 255.0m))), m_prefsNew.colCamera);
			}
		}
		/// <summary>
		/// The swatch labelled Pipe Line edits colDXFLines.
		/// </summary>
		private void btnColPipeLine_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colDXFLines;
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colDXFLines = ColorDialog1.Color;
				btnColPipeLine.BackColor = m_prefsNew.colDXFLines;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// The swatch labelled Ground Line edits colShadowLines.
		/// </summary>
		private void btnColShadowLine_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colShadowLines;
			ColorDialog1.AllowFullOpen = true;
			ColorDialog1.FullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colShadowLines = ColorDialog1.Color;
				btnColShadowLine.BackColor = m_prefsNew.colShadowLines;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// FullOpen is not set here, so the dialog opens in whatever FullOpen state an earlier
		/// picker left.
		/// </summary>
		private void btnColObsCode_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colObsCode;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colObsCode = ColorDialog1.Color;
				btnColObsCode.BackColor = m_prefsNew.colObsCode;
				// Also recolors the observation font preview, so it shows the label as it will
				// look.
				btnFontObs.ForeColor = m_prefsNew.colObsCode;
			}
			this.Invalidate();
		}
		
		private void btnColObsText_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colObsText;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colObsText = ColorDialog1.Color;
				btnColObsText.BackColor = m_prefsNew.colObsText;
			}
			this.Invalidate();
		}
		
		private void btnColPipeName_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colPipeName;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colPipeName = ColorDialog1.Color;
				btnColPipeName.BackColor = m_prefsNew.colPipeName;
				// Keeps the section-info font preview in the newly chosen color.
				btnFontPipe.ForeColor = m_prefsNew.colPipeName;
			}
			this.Invalidate();
		}
		
		private void btnColMHInfo_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colMHInfo;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colMHInfo = ColorDialog1.Color;
				btnColMHInfo.BackColor = m_prefsNew.colMHInfo;
				// Keeps the manhole-info font preview in the newly chosen color.
				btnFontMH.ForeColor = m_prefsNew.colMHInfo;
			}
			this.Invalidate();
		}
		
		private void btnColBackTop_Click(System.Object sender, System.EventArgs e)
		{
			// Seeds the picker with the top background color. It is stored independently of the
			// bottom one.
			ColorDialog1.Color = m_prefsNew.colBackTop;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colBackTop = ColorDialog1.Color;
				btnColBackTop.BackColor = m_prefsNew.colBackTop;
			}
			this.Invalidate();
		}
		
		private void btnColBackBot_Click(System.Object sender, System.EventArgs e)
		{
			// Seeds the picker with the bottom background color. It is stored independently of the
			// top one.
			ColorDialog1.Color = m_prefsNew.colBackBot;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colBackBot = ColorDialog1.Color;
				btnColBackBot.BackColor = m_prefsNew.colBackBot;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// Edits colDXFBright, the color paired with the numDXFBrightness threshold shown beside
		/// it.
		/// </summary>
		private void btnColDXFBright_Click(System.Object sender, System.EventArgs e)
		{
			ColorDialog1.Color = m_prefsNew.colDXFBright;
			ColorDialog1.AllowFullOpen = true;
			if (ColorDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.colDXFBright = ColorDialog1.Color;
				btnColDXFBright.BackColor = m_prefsNew.colDXFBright;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// Every font picker seeds FontDialog1 with the working font, and on OK stores the choice
		/// in m_prefsNew and shows it on the preview button. FontMustExist makes the dialog refuse
		/// names of fonts that are not installed.
		/// </summary>
		private void btnFontObs_Click(System.Object sender, System.EventArgs e)
		{
			FontDialog1.Font = m_prefsNew.fontObs;
			FontDialog1.FontMustExist = true;
			if (FontDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.fontObs = FontDialog1.Font;
				btnFontObs.Font = m_prefsNew.fontObs;
			}
		}
		
		private void btnFontPipe_Click(System.Object sender, System.EventArgs e)
		{
			// Same flow for the section-info font. Its preview color comes from colPipeName.
			FontDialog1.Font = m_prefsNew.fontPipe;
			FontDialog1.FontMustExist = true;
			if (FontDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.fontPipe = FontDialog1.Font;
				btnFontPipe.Font = m_prefsNew.fontPipe;
			}
		}
		
		private void btnFontMH_Click(System.Object sender, System.EventArgs e)
		{
			// Same flow for the manhole-info font. Its preview color comes from colMHInfo.
			FontDialog1.Font = m_prefsNew.fontMH;
			FontDialog1.FontMustExist = true;
			if (FontDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_prefsNew.fontMH = FontDialog1.Font;
				btnFontMH.Font = m_prefsNew.fontMH;
			}
		}
		
		private void numSizeFactor_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// Writing Value here raises ValueChanged again. The second run sees 2 and changes
			// nothing, so the recursion stops after one step. With the designer minimum of 1,
			// choosing 1 lands on 2.
			if (numSizeFactor.Value < 2.0m)
			{
				numSizeFactor.Value = 2.0m;
			}
			if (numSizeFactor.Value > 20.0m)
			{
				numSizeFactor.Value = 20.0m;
			}
		}
		
		private void txtDPI_TextChanged(System.Object sender, System.EventArgs e)
		{
			// IsNumeric is tested first so Conversions.ToInteger only receives text that passed
			// clsNum.IsNumeric.
			bool numberOk = clsNum.IsNumeric(txtDPI.Text);
			if (numberOk)
			{
				int xx = Conversions.ToInteger(txtDPI.Text);
				if (xx < 100)
				{
					xx = 100;
				}
			}
		}
	}
	
}
