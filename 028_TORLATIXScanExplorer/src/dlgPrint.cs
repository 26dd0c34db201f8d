/*
 * Lays out an inspection's scan graphics as a printable report, shows it in an embedded preview
 * and can then send it to a printer. Each page gets a header block of inspection and contractor
 * data and a page-number footer. The graphics that pass the distance and label filter are drawn as
 * scaled bitmaps with a dimension line and a caption, placed side by side in strips. The
 * PrintDocument drives the layout: BeginPrint resets a cursor into the graphic list, PrintPage
 * draws one page and keeps the cursor for the next, and EndPrint fills the start-page list. The
 * option controls write into the shared print settings and invalidate the preview, which re-runs
 * that whole sequence; window bounds are saved to the preferences on Cancel and Print and restored
 * on Load.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// The print run keeps its position in fields between PrintPage calls: m_oCurG and m_iCurGIndex
    /// point at the next graphic to place, m_iCurPage counts pages, and _printDoc_BeginPrint resets
    /// them. The preview control runs the whole document again each time it is invalidated, so the
    /// handlers that change a setting end with InvalidatePreview, and each run rebuilds the page
    /// list in cboStartPage.
    /// </summary>
    internal class dlgPrint : Form
    {
        /// <summary>
        /// Owner window, used as the parent of the error messages shown by the Apply button.
        /// </summary>
        private frmMain m_oMain;
        /// <summary>
        /// Inspection whose graphics, header data and distance bounds are printed; taken from
        /// main.Insp in the constructor.
        /// </summary>
        private clsInspection m_oInsp;
        /// <summary>
        /// Page counter for the current run: set to 1 in BeginPrint, raised after each page that
        /// needs a successor, and read by EndPrint to list the pages. It is 0 until the first run,
        /// which cboStartPage_SelectedIndexChanged checks.
        /// </summary>
        private int m_iCurPage;
        /// <summary>
        /// Header and footer cells for one page; cleared and refilled at the start of every
        /// PrintPage call before they are drawn.
        /// </summary>
        private ArrayList m_oCells;
        /// <summary>
        /// Next graphic to consider; null means the run has no graphics left. It survives between
        /// PrintPage calls, so a new page resumes with the graphic that did not fit on the last
        /// one.
        /// </summary>
        private clsGraphic m_oCurG;
        /// <summary>
        /// Index of m_oCurG in m_oInsp.GraphicList, advanced together with it.
        /// </summary>
        private int m_iCurGIndex;
        /// <summary>
        /// Fixed print scale as a fraction (0.2 for "1:5"), or -1 for "Automatic"; it stays 0 until
        /// cboScale first raises its event. Only values above 0 switch PrintPage into fixed-scale
        /// layout.
        /// </summary>
        private double m_fScale;
        /// <summary>
        /// Settings shared with the caller; the dialog writes the paper format, label filter, scale
        /// index and draw flag into it as the user changes them.
        /// </summary>
        private clsPrintSettings m_oPS;

        // Ränder
        private int m_iMarginG;     // Graphik
        /// <summary>
        /// Offset of a graphic's frame from the edge of its strip; m_iMarginG is the further inset
        /// of the image inside the frame. All these sizes are hundredths of an inch, the unit of
        /// the print page coordinates.
        /// </summary>
        private int m_iMarginF;     // Format
        /// <summary>
        /// Height of the caption band reserved under each image.
        /// </summary>
        private int m_iHeightL;     // Label
        /// <summary>
        /// Vertical room between the image bottom and the line of measure text.
        /// </summary>
        private int m_iHeightM;     // Messung
        /// <summary>
        /// These sums are used repeatedly by the layout arithmetic in PrintPage.
        /// </summary>
        private int m_iMargin2G;    // Graphik * 2
        private int m_iMargin2F;    // Format * 2
        private int m_iMarginGF;    // Graphik + Format
        /// <summary>
        /// Gap kept on each side of the measure text so the dotted dimension lines stop short of
        /// it.
        /// </summary>
        private int m_i1mm;

        private ComboBox _cboStartPage;
        private Button _btnApplyFormat;
        private Label _strErrInvalidDistance;
        private Button _btnCancel;
        private Label _lblDistRange;
        private TextBox _txtFrom;
        private TextBox _txtTo;
        private Label _lblTo;
        private TextBox _txtLabel;
        private Label _lblLabelBeginWith;
        private PrintDialog _dlgPrintDialog;
        private GroupBox _grpFilter;
        private GroupBox _grpFormat;
        private Label _lblFormat;
        private RadioButton _RadioA4;
        private RadioButton _RadioLetter;
        private Label _lblGraphicScale;
        private GroupBox _grpStr;
        private Label _strReportTitle;
        private Label _strReportDate;
        private Label _strOperator;
        private Label _strInspName;
        private Label _strInspDateTime;
        private Label _strWeather;
        private Label _strSectName;
        private Label _strStartDist;
        private Label _strEndDist;
        private Label _strLength;
        private Label _strPage;
        private ComboBox _cboScale;
        private Label _strPosition;
        private Label _strScale;
        private Label _strClock;
        private Label _lblDrawGraphics;
        private CheckBox _chkDrawGraphics;
        private Label _strMeassure;
        private PrintPreviewControl _PrintPreview;
        private GroupBox _grpPreview;
        private Label _lblZoom;
        private Label _lblColumns;
        private ComboBox _cboZoom;
        private ComboBox _cboColumns;
        private Label _lblStartPage;
        private ComboBox _cboRows;
        private Button _btnOK;
        private Button _btnNext;
        private Button _btnPrev;

        /// <summary>
        /// The setter moves the BeginPrint and EndPrint handlers from the old document to the new
        /// one, so replacing the document in CreateNewPrintDocument neither leaves them on the
        /// disposed instance nor subscribes the new one twice. PrintPage is not wired here;
        /// CreateNewPrintDocument attaches it itself.
        /// </summary>
        internal virtual PrintDocument _printDoc
        {
            get
            {
                return __printDoc;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                PrintEventHandler value2 = _printDoc_BeginPrint;
                PrintEventHandler value3 = _printDoc_EndPrint;
                PrintDocument printDocument = __printDoc;
                if (printDocument != null)
                {
                    printDocument.BeginPrint -= value2;
                    printDocument.EndPrint -= value3;
                }

                __printDoc = value;
                printDocument = __printDoc;
                if (printDocument != null)
                {
                    printDocument.BeginPrint += value2;
                    printDocument.EndPrint += value3;
                }
            }
        }

        /// <summary>
        /// Backing field; assign through _printDoc so the event wiring stays in step.
        /// </summary>
        private PrintDocument __printDoc;
        /// <summary>
        /// Fonts for the header cells, captions and measure text; created in the constructor and
        /// released in Dispose.
        /// </summary>
        private Font m_oFontSmall, m_oFontSmallB;

        /// <summary>
        /// Same swap pattern as _printDoc: assigning a new ComboBox moves the SelectedIndexChanged
        /// handler to it. InitializeComponent assigns every control through these properties, which
        /// is how all handlers get attached.
        /// </summary>
        internal virtual ComboBox cboStartPage
        {
            get
            {
                return _cboStartPage;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = cboStartPage_SelectedIndexChanged;
                ComboBox comboBox = _cboStartPage;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }

                _cboStartPage = value;
                comboBox = _cboStartPage;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        /// <summary>
        /// Wires Apply to btnApplyFormat_Click, which checks the distance range and stores the
        /// label filter.
        /// </summary>
        internal virtual Button btnApplyFormat
        {
            get
            {
                return _btnApplyFormat;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnApplyFormat_Click;
                Button button = _btnApplyFormat;
                if (button != null)
                {
                    button.Click -= value2;
                }

                _btnApplyFormat = value;
                button = _btnApplyFormat;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        /// <summary>
        /// Hidden label whose text is the error message for a bad distance range; the str-prefixed
        /// labels all sit in the invisible grpStr and only supply text for the report and messages.
        /// </summary>
        internal virtual Label strErrInvalidDistance
        {
            get
            {
                return _strErrInvalidDistance;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strErrInvalidDistance = value;
            }
        }

        /// <summary>
        /// Large bold font used for the report title cell.
        /// </summary>
        private Font m_oFontLargeB;

        /// <summary>
        /// Releases the designer components and, on explicit disposal, the three fonts the
        /// constructor created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                m_oFontSmall?.Dispose();
                m_oFontSmallB?.Dispose();
                m_oFontLargeB?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Cancel to btnCancel_Click, which stores the window bounds before closing.
        /// </summary>
        internal virtual Button btnCancel
        {
            get
            {
                return _btnCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnCancel_Click;
                Button button = _btnCancel;
                if (button != null)
                {
                    button.Click -= value2;
                }

                _btnCancel = value;
                button = _btnCancel;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        internal virtual Label lblDistRange
        {
            get
            {
                return _lblDistRange;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDistRange = value;
            }
        }

        internal virtual TextBox txtFrom
        {
            get
            {
                return _txtFrom;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtFrom = value;
            }
        }

        internal virtual TextBox txtTo
        {
            get
            {
                return _txtTo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtTo = value;
            }
        }

        internal virtual Label lblTo
        {
            get
            {
                return _lblTo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTo = value;
            }
        }

        internal virtual TextBox txtLabel
        {
            get
            {
                return _txtLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtLabel = value;
            }
        }

        internal virtual Label lblLabelBeginWith
        {
            get
            {
                return _lblLabelBeginWith;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLabelBeginWith = value;
            }
        }

        internal virtual PrintDialog dlgPrintDialog
        {
            get
            {
                return _dlgPrintDialog;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgPrintDialog = value;
            }
        }

        private IContainer components;

        internal virtual GroupBox grpFilter
        {
            get
            {
                return _grpFilter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpFilter = value;
            }
        }

        internal virtual GroupBox grpFormat
        {
            get
            {
                return _grpFormat;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpFormat = value;
            }
        }

        internal virtual Label lblFormat
        {
            get
            {
                return _lblFormat;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblFormat = value;
            }
        }

        /// <summary>
        /// Both paper radio buttons call SetFormat through their CheckedChanged handlers.
        /// </summary>
        internal virtual RadioButton RadioA4
        {
            get
            {
                return _RadioA4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = RadioA4_CheckedChanged;
                RadioButton radioButton = _RadioA4;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged -= value2;
                }

                _RadioA4 = value;
                radioButton = _RadioA4;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged += value2;
                }
            }
        }

        internal virtual RadioButton RadioLetter
        {
            get
            {
                return _RadioLetter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = RadioLetter_CheckedChanged;
                RadioButton radioButton = _RadioLetter;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged -= value2;
                }

                _RadioLetter = value;
                radioButton = _RadioLetter;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged += value2;
                }
            }
        }

        internal virtual Label lblGraphicScale
        {
            get
            {
                return _lblGraphicScale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblGraphicScale = value;
            }
        }

        internal virtual GroupBox grpStr
        {
            get
            {
                return _grpStr;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpStr = value;
            }
        }

        internal virtual Label strReportTitle
        {
            get
            {
                return _strReportTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strReportTitle = value;
            }
        }

        internal virtual Label strReportDate
        {
            get
            {
                return _strReportDate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strReportDate = value;
            }
        }

        internal virtual Label strOperator
        {
            get
            {
                return _strOperator;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strOperator = value;
            }
        }

        internal virtual Label strInspName
        {
            get
            {
                return _strInspName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strInspName = value;
            }
        }

        internal virtual Label strInspDateTime
        {
            get
            {
                return _strInspDateTime;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strInspDateTime = value;
            }
        }

        internal virtual Label strWeather
        {
            get
            {
                return _strWeather;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strWeather = value;
            }
        }

        internal virtual Label strSectName
        {
            get
            {
                return _strSectName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strSectName = value;
            }
        }

        internal virtual Label strStartDist
        {
            get
            {
                return _strStartDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strStartDist = value;
            }
        }

        internal virtual Label strEndDist
        {
            get
            {
                return _strEndDist;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strEndDist = value;
            }
        }

        internal virtual Label strLength
        {
            get
            {
                return _strLength;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strLength = value;
            }
        }

        internal virtual Label strPage
        {
            get
            {
                return _strPage;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strPage = value;
            }
        }

        /// <summary>
        /// Wires the scale list to cboScale_SelectedIndexChanged, which derives m_fScale from the
        /// chosen item.
        /// </summary>
        internal virtual ComboBox cboScale
        {
            get
            {
                return _cboScale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = cboScale_SelectedIndexChanged;
                ComboBox comboBox = _cboScale;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }

                _cboScale = value;
                comboBox = _cboScale;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        internal virtual Label strPosition
        {
            get
            {
                return _strPosition;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strPosition = value;
            }
        }

        internal virtual Label strScale
        {
            get
            {
                return _strScale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strScale = value;
            }
        }

        internal virtual Label strClock
        {
            get
            {
                return _strClock;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strClock = value;
            }
        }

        internal virtual Label lblDrawGraphics
        {
            get
            {
                return _lblDrawGraphics;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDrawGraphics = value;
            }
        }

        /// <summary>
        /// The draw flag is passed to CreateBMPFromSS for every graphic, and toggling it re-renders
        /// the preview.
        /// </summary>
        internal virtual CheckBox chkDrawGraphics
        {
            get
            {
                return _chkDrawGraphics;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = chkDrawGraphics_CheckedChanged;
                CheckBox checkBox = _chkDrawGraphics;
                if (checkBox != null)
                {
                    checkBox.CheckedChanged -= value2;
                }

                _chkDrawGraphics = value;
                checkBox = _chkDrawGraphics;
                if (checkBox != null)
                {
                    checkBox.CheckedChanged += value2;
                }
            }
        }

        internal virtual Label strMeassure
        {
            get
            {
                return _strMeassure;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strMeassure = value;
            }
        }

        /// <summary>
        /// Preview control that shows _printDoc; its Zoom, Columns, Rows and StartPage follow the
        /// combo boxes of the Preview group.
        /// </summary>
        internal virtual PrintPreviewControl PrintPreview
        {
            get
            {
                return _PrintPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PrintPreview = value;
            }
        }

        internal virtual GroupBox grpPreview
        {
            get
            {
                return _grpPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpPreview = value;
            }
        }

        internal virtual Label lblZoom
        {
            get
            {
                return _lblZoom;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblZoom = value;
            }
        }

        internal virtual Label lblColumns
        {
            get
            {
                return _lblColumns;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblColumns = value;
            }
        }

        /// <summary>
        /// Wires the zoom list to cboZoom_SelectedIndexChanged_1.
        /// </summary>
        internal virtual ComboBox cboZoom
        {
            get
            {
                return _cboZoom;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = cboZoom_SelectedIndexChanged_1;
                ComboBox comboBox = _cboZoom;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }

                _cboZoom = value;
                comboBox = _cboZoom;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        /// <summary>
        /// Columns and rows together set how many pages the preview shows at once, which is also
        /// the step size of btnPrev and btnNext.
        /// </summary>
        internal virtual ComboBox cboColumns
        {
            get
            {
                return _cboColumns;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = cboColumns_SelectedIndexChanged;
                ComboBox comboBox = _cboColumns;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }

                _cboColumns = value;
                comboBox = _cboColumns;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        internal virtual Label lblStartPage
        {
            get
            {
                return _lblStartPage;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblStartPage = value;
            }
        }

        internal virtual ComboBox cboRows
        {
            get
            {
                return _cboRows;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = cboRows_SelectedIndexChanged;
                ComboBox comboBox = _cboRows;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }

                _cboRows = value;
                comboBox = _cboRows;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        /// <summary>
        /// The OK button prints: it is wired to btnPrint_Click, which does not close the form.
        /// </summary>
        internal virtual Button btnOK
        {
            get
            {
                return _btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnPrint_Click;
                Button button = _btnOK;
                if (button != null)
                {
                    button.Click -= value2;
                }

                _btnOK = value;
                button = _btnOK;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        /// <summary>
        /// Prev and Next page through the preview by changing the selection in cboStartPage, whose
        /// handler sets PrintPreview.StartPage.
        /// </summary>
        internal virtual Button btnNext
        {
            get
            {
                return _btnNext;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnNext_Click;
                Button button = _btnNext;
                if (button != null)
                {
                    button.Click -= value2;
                }

                _btnNext = value;
                button = _btnNext;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        internal virtual Button btnPrev
        {
            get
            {
                return _btnPrev;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnPrev_Click;
                Button button = _btnPrev;
                if (button != null)
                {
                    button.Click -= value2;
                }

                _btnPrev = value;
                button = _btnPrev;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        /// <summary>
        /// Assigns every control through its property, so the event handlers are attached as each
        /// control is created. Property sets that follow can therefore fire handlers already;
        /// setting chkDrawGraphics.Checked does, before the constructor has assigned m_oPS. The
        /// cboStartPage items set here are replaced by page numbers in _printDoc_EndPrint.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            grpFilter = new GroupBox();
            btnApplyFormat = new Button();
            txtLabel = new TextBox();
            lblLabelBeginWith = new Label();
            lblTo = new Label();
            txtTo = new TextBox();
            txtFrom = new TextBox();
            lblDistRange = new Label();
            dlgPrintDialog = new PrintDialog();
            grpFormat = new GroupBox();
            chkDrawGraphics = new CheckBox();
            lblDrawGraphics = new Label();
            cboScale = new ComboBox();
            lblGraphicScale = new Label();
            RadioLetter = new RadioButton();
            RadioA4 = new RadioButton();
            lblFormat = new Label();
            grpStr = new GroupBox();
            strErrInvalidDistance = new Label();
            strMeassure = new Label();
            strClock = new Label();
            strScale = new Label();
            strPosition = new Label();
            strPage = new Label();
            strLength = new Label();
            strEndDist = new Label();
            strStartDist = new Label();
            strWeather = new Label();
            strInspDateTime = new Label();
            strInspName = new Label();
            strSectName = new Label();
            strOperator = new Label();
            strReportDate = new Label();
            strReportTitle = new Label();
            PrintPreview = new PrintPreviewControl();
            grpPreview = new GroupBox();
            btnPrev = new Button();
            btnNext = new Button();
            cboStartPage = new ComboBox();
            lblStartPage = new Label();
            lblZoom = new Label();
            lblColumns = new Label();
            cboRows = new ComboBox();
            cboZoom = new ComboBox();
            cboColumns = new ComboBox();
            grpFilter.SuspendLayout();
            grpFormat.SuspendLayout();
            grpStr.SuspendLayout();
            grpPreview.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            btnCancel.Image = My.Resources.Resources.not_ok;
            btnCancel.Location = new Point(776, 58);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(56, 44);
            btnCancel.TabIndex = 9;
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            btnOK.Image = My.Resources.Resources.print;
            btnOK.Location = new Point(776, 11);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(56, 44);
            btnOK.TabIndex = 10;
            // 
            // grpFilter
            // 
            grpFilter.Controls.Add(btnApplyFormat);
            grpFilter.Controls.Add(txtLabel);
            grpFilter.Controls.Add(lblLabelBeginWith);
            grpFilter.Controls.Add(lblTo);
            grpFilter.Controls.Add(txtTo);
            grpFilter.Controls.Add(txtFrom);
            grpFilter.Controls.Add(lblDistRange);
            grpFilter.Location = new Point(8, 6);
            grpFilter.Name = "grpFilter";
            grpFilter.Size = new Size(304, 96);
            grpFilter.TabIndex = 14;
            grpFilter.TabStop = false;
            grpFilter.Text = "Filter Graphics";
            // 
            // btnApplyFormat
            // 
            btnApplyFormat.Location = new Point(184, 66);
            btnApplyFormat.Name = "btnApplyFormat";
            btnApplyFormat.Size = new Size(112, 22);
            btnApplyFormat.TabIndex = 23;
            btnApplyFormat.Text = "Apply";
            // 
            // txtLabel
            // 
            txtLabel.Location = new Point(184, 40);
            txtLabel.Name = "txtLabel";
            txtLabel.Size = new Size(112, 20);
            txtLabel.TabIndex = 22;
            // 
            // lblLabelBeginWith
            // 
            lblLabelBeginWith.Location = new Point(16, 42);
            lblLabelBeginWith.Name = "lblLabelBeginWith";
            lblLabelBeginWith.Size = new Size(160, 16);
            lblLabelBeginWith.TabIndex = 21;
            lblLabelBeginWith.Text = "Label begin with:";
            lblLabelBeginWith.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTo
            // 
            lblTo.Location = new Point(232, 19);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(24, 16);
            lblTo.TabIndex = 19;
            lblTo.Text = "To:";
            lblTo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtTo
            // 
            txtTo.Location = new Point(264, 16);
            txtTo.Name = "txtTo";
            txtTo.Size = new Size(32, 20);
            txtTo.TabIndex = 17;
            // 
            // txtFrom
            // 
            txtFrom.Location = new Point(184, 16);
            txtFrom.Name = "txtFrom";
            txtFrom.Size = new Size(32, 20);
            txtFrom.TabIndex = 16;
            // 
            // lblDistRange
            // 
            lblDistRange.Location = new Point(16, 18);
            lblDistRange.Name = "lblDistRange";
            lblDistRange.Size = new Size(160, 16);
            lblDistRange.TabIndex = 14;
            lblDistRange.Text = "Distance from (m):";
            lblDistRange.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dlgPrintDialog
            // 
            dlgPrintDialog.AllowCurrentPage = true;
            dlgPrintDialog.AllowSelection = true;
            dlgPrintDialog.AllowSomePages = true;
            // 
            // grpFormat
            // 
            grpFormat.Controls.Add(chkDrawGraphics);
            grpFormat.Controls.Add(lblDrawGraphics);
            grpFormat.Controls.Add(cboScale);
            grpFormat.Controls.Add(lblGraphicScale);
            grpFormat.Controls.Add(RadioLetter);
            grpFormat.Controls.Add(RadioA4);
            grpFormat.Controls.Add(lblFormat);
            grpFormat.Location = new Point(320, 6);
            grpFormat.Name = "grpFormat";
            grpFormat.Size = new Size(224, 96);
            grpFormat.TabIndex = 15;
            grpFormat.TabStop = false;
            grpFormat.Text = "Format";
            // 
            // chkDrawGraphics
            // 
            chkDrawGraphics.Checked = true;
            chkDrawGraphics.CheckState = CheckState.Checked;
            chkDrawGraphics.Location = new Point(123, 66);
            chkDrawGraphics.Name = "chkDrawGraphics";
            chkDrawGraphics.Size = new Size(32, 16);
            chkDrawGraphics.TabIndex = 20;
            // 
            // lblDrawGraphics
            // 
            lblDrawGraphics.Location = new Point(6, 64);
            lblDrawGraphics.Name = "lblDrawGraphics";
            lblDrawGraphics.Size = new Size(116, 16);
            lblDrawGraphics.TabIndex = 19;
            lblDrawGraphics.Text = "Draw Graphics:";
            lblDrawGraphics.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cboScale
            // 
            cboScale.DropDownStyle = ComboBoxStyle.DropDownList;
            object[] objArray1 = new object[] { "Automatic", "1:1", "1:2", "1:5", "1:10", "1:20", "1:50" };
            cboScale.Items.AddRange(objArray1);
            cboScale.Location = new Point(123, 38);
            cboScale.Name = "cboScale";
            cboScale.Size = new Size(92, 21);
            cboScale.TabIndex = 18;
            // 
            // lblGraphicScale
            // 
            lblGraphicScale.Location = new Point(5, 40);
            lblGraphicScale.Name = "lblGraphicScale";
            lblGraphicScale.Size = new Size(114, 16);
            lblGraphicScale.TabIndex = 17;
            lblGraphicScale.Text = "Graphic scale:";
            lblGraphicScale.TextAlign = ContentAlignment.MiddleRight;
            // 
            // RadioLetter
            // 
            RadioLetter.Location = new Point(162, 16);
            RadioLetter.Name = "RadioLetter";
            RadioLetter.Size = new Size(57, 16);
            RadioLetter.TabIndex = 16;
            RadioLetter.Text = "Letter";
            // 
            // RadioA4
            // 
            RadioA4.Location = new Point(123, 16);
            RadioA4.Name = "RadioA4";
            RadioA4.Size = new Size(40, 16);
            RadioA4.TabIndex = 15;
            RadioA4.Text = "A4";
            // 
            // lblFormat
            // 
            lblFormat.Location = new Point(5, 16);
            lblFormat.Name = "lblFormat";
            lblFormat.Size = new Size(118, 16);
            lblFormat.TabIndex = 14;
            lblFormat.Text = "Format:";
            lblFormat.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpStr
            // 
            grpStr.Controls.Add(strErrInvalidDistance);
            grpStr.Controls.Add(strMeassure);
            grpStr.Controls.Add(strClock);
            grpStr.Controls.Add(strScale);
            grpStr.Controls.Add(strPosition);
            grpStr.Controls.Add(strPage);
            grpStr.Controls.Add(strLength);
            grpStr.Controls.Add(strEndDist);
            grpStr.Controls.Add(strStartDist);
            grpStr.Controls.Add(strWeather);
            grpStr.Controls.Add(strInspDateTime);
            grpStr.Controls.Add(strInspName);
            grpStr.Controls.Add(strSectName);
            grpStr.Controls.Add(strOperator);
            grpStr.Controls.Add(strReportDate);
            grpStr.Controls.Add(strReportTitle);
            grpStr.Location = new Point(656, 112);
            grpStr.Name = "grpStr";
            grpStr.Size = new Size(176, 400);
            grpStr.TabIndex = 17;
            grpStr.TabStop = false;
            grpStr.Text = "Invisible labels for translation";
            grpStr.Visible = false;
            // 
            // strErrInvalidDistance
            // 
            strErrInvalidDistance.Location = new Point(8, 168);
            strErrInvalidDistance.Name = "strErrInvalidDistance";
            strErrInvalidDistance.Size = new Size(112, 16);
            strErrInvalidDistance.TabIndex = 15;
            strErrInvalidDistance.Text = "Invalid distance range.";
            // 
            // strMeassure
            // 
            strMeassure.Location = new Point(8, 272);
            strMeassure.Name = "strMeassure";
            strMeassure.Size = new Size(72, 16);
            strMeassure.TabIndex = 14;
            strMeassure.Text = "Meassure:";
            // 
            // strClock
            // 
            strClock.Location = new Point(8, 256);
            strClock.Name = "strClock";
            strClock.Size = new Size(72, 16);
            strClock.TabIndex = 13;
            strClock.Text = "o\'clock";
            // 
            // strScale
            // 
            strScale.Location = new Point(8, 240);
            strScale.Name = "strScale";
            strScale.Size = new Size(72, 16);
            strScale.TabIndex = 12;
            strScale.Text = "Scale:";
            // 
            // strPosition
            // 
            strPosition.Location = new Point(8, 224);
            strPosition.Name = "strPosition";
            strPosition.Size = new Size(72, 16);
            strPosition.TabIndex = 11;
            strPosition.Text = "Pos.:";
            // 
            // strPage
            // 
            strPage.Location = new Point(8, 208);
            strPage.Name = "strPage";
            strPage.Size = new Size(72, 16);
            strPage.TabIndex = 10;
            strPage.Text = "Page";
            // 
            // strLength
            // 
            strLength.Location = new Point(8, 192);
            strLength.Name = "strLength";
            strLength.Size = new Size(72, 16);
            strLength.TabIndex = 9;
            strLength.Text = "Lenght:";
            // 
            // strEndDist
            // 
            strEndDist.Location = new Point(8, 152);
            strEndDist.Name = "strEndDist";
            strEndDist.Size = new Size(112, 16);
            strEndDist.TabIndex = 8;
            strEndDist.Text = "End Distance:";
            // 
            // strStartDist
            // 
            strStartDist.Location = new Point(8, 136);
            strStartDist.Name = "strStartDist";
            strStartDist.Size = new Size(112, 16);
            strStartDist.TabIndex = 7;
            strStartDist.Text = "Start Distance:";
            // 
            // strWeather
            // 
            strWeather.Location = new Point(8, 120);
            strWeather.Name = "strWeather";
            strWeather.Size = new Size(112, 16);
            strWeather.TabIndex = 6;
            strWeather.Text = "InspWeather:";
            // 
            // strInspDateTime
            // 
            strInspDateTime.Location = new Point(8, 104);
            strInspDateTime.Name = "strInspDateTime";
            strInspDateTime.Size = new Size(120, 16);
            strInspDateTime.TabIndex = 5;
            strInspDateTime.Text = "Inspection Date/Time:";
            // 
            // strInspName
            // 
            strInspName.Location = new Point(8, 88);
            strInspName.Name = "strInspName";
            strInspName.Size = new Size(112, 16);
            strInspName.TabIndex = 4;
            strInspName.Text = "Inspection Name:";
            // 
            // strSectName
            // 
            strSectName.Location = new Point(8, 72);
            strSectName.Name = "strSectName";
            strSectName.Size = new Size(112, 16);
            strSectName.TabIndex = 3;
            strSectName.Text = "Section Name:";
            // 
            // strOperator
            // 
            strOperator.Location = new Point(8, 56);
            strOperator.Name = "strOperator";
            strOperator.Size = new Size(112, 16);
            strOperator.TabIndex = 2;
            strOperator.Text = "InspOperator:";
            // 
            // strReportDate
            // 
            strReportDate.Location = new Point(8, 40);
            strReportDate.Name = "strReportDate";
            strReportDate.Size = new Size(112, 16);
            strReportDate.TabIndex = 1;
            strReportDate.Text = "Report Date/Time:";
            // 
            // strReportTitle
            // 
            strReportTitle.Location = new Point(8, 24);
            strReportTitle.Name = "strReportTitle";
            strReportTitle.Size = new Size(160, 16);
            strReportTitle.TabIndex = 0;
            strReportTitle.Text = "ScanExplorer Observation Report";
            // 
            // PrintPreview
            // 
            PrintPreview.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            PrintPreview.AutoZoom = false;
            PrintPreview.Location = new Point(8, 112);
            PrintPreview.Name = "PrintPreview";
            PrintPreview.Size = new Size(639, 400);
            PrintPreview.TabIndex = 18;
            PrintPreview.UseAntiAlias = true;
            PrintPreview.Zoom = 0.42429426860564584d;
            // 
            // grpPreview
            // 
            grpPreview.Controls.Add(btnPrev);
            grpPreview.Controls.Add(btnNext);
            grpPreview.Controls.Add(cboStartPage);
            grpPreview.Controls.Add(lblStartPage);
            grpPreview.Controls.Add(lblZoom);
            grpPreview.Controls.Add(lblColumns);
            grpPreview.Controls.Add(cboRows);
            grpPreview.Controls.Add(cboZoom);
            grpPreview.Controls.Add(cboColumns);
            grpPreview.Location = new Point(552, 6);
            grpPreview.Name = "grpPreview";
            grpPreview.Size = new Size(216, 96);
            grpPreview.TabIndex = 25;
            grpPreview.TabStop = false;
            grpPreview.Text = "Preview";
            // 
            // btnPrev
            // 
            btnPrev.Image = My.Resources.Resources.go_to_start;
            btnPrev.Location = new Point(6, 66);
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new Size(25, 25);
            btnPrev.TabIndex = 34;
            // 
            // btnNext
            // 
            btnNext.Image = My.Resources.Resources.go_to_end;
            btnNext.Location = new Point(33, 66);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(25, 25);
            btnNext.TabIndex = 33;
            // 
            // cboStartPage
            // 
            cboStartPage.DropDownStyle = ComboBoxStyle.DropDownList;
            object[] objArray2 = new object[] { "Auto", "500%", "200%", "150%", "100%", "75%", "50%", "25%", "10%" };
            cboStartPage.Items.AddRange(objArray2);
            cboStartPage.Location = new Point(144, 67);
            cboStartPage.Name = "cboStartPage";
            cboStartPage.Size = new Size(64, 21);
            cboStartPage.TabIndex = 31;
            // 
            // lblStartPage
            // 
            lblStartPage.Location = new Point(72, 69);
            lblStartPage.Name = "lblStartPage";
            lblStartPage.Size = new Size(64, 16);
            lblStartPage.TabIndex = 30;
            lblStartPage.Text = "Start Page:";
            lblStartPage.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblZoom
            // 
            lblZoom.Location = new Point(8, 18);
            lblZoom.Name = "lblZoom";
            lblZoom.Size = new Size(128, 16);
            lblZoom.TabIndex = 26;
            lblZoom.Text = "Zoom:";
            lblZoom.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblColumns
            // 
            lblColumns.Location = new Point(8, 43);
            lblColumns.Name = "lblColumns";
            lblColumns.Size = new Size(128, 16);
            lblColumns.TabIndex = 28;
            lblColumns.Text = "Columns/Rows:";
            lblColumns.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cboRows
            // 
            cboRows.DropDownStyle = ComboBoxStyle.DropDownList;
            object[] objArray3 = new object[] { "1", "2", "3", "4", "5", "6" };
            cboRows.Items.AddRange(objArray3);
            cboRows.Location = new Point(176, 41);
            cboRows.Name = "cboRows";
            cboRows.Size = new Size(32, 21);
            cboRows.TabIndex = 29;
            // 
            // cboZoom
            // 
            cboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            object[] objArray4 = new object[] { "Auto", "500%", "200%", "150%", "100%", "75%", "50%", "25%", "10%" };
            cboZoom.Items.AddRange(objArray4);
            cboZoom.Location = new Point(144, 16);
            cboZoom.Name = "cboZoom";
            cboZoom.Size = new Size(64, 21);
            cboZoom.TabIndex = 25;
            // 
            // cboColumns
            // 
            cboColumns.DropDownStyle = ComboBoxStyle.DropDownList;
            object[] objArray5 = new object[] { "1", "2", "3", "4", "5", "6" };
            cboColumns.Items.AddRange(objArray5);
            cboColumns.Location = new Point(144, 41);
            cboColumns.Name = "cboColumns";
            cboColumns.Size = new Size(32, 21);
            cboColumns.TabIndex = 27;
            // 
            // dlgPrint
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(839, 525);
            Controls.Add(grpPreview);
            Controls.Add(PrintPreview);
            Controls.Add(grpStr);
            Controls.Add(grpFormat);
            Controls.Add(grpFilter);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimumSize = new Size(847, 552);
            Name = "dlgPrint";
            ShowInTaskbar = false;
            Text = "Print Graphics";
            grpFilter.ResumeLayout(false);
            grpFilter.PerformLayout();
            grpFormat.ResumeLayout(false);
            grpStr.ResumeLayout(false);
            grpPreview.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Fonts are created before InitializeComponent and m_oPS is assigned after it, so handlers
        /// fired while the designer sets initial values see a null m_oPS and skip writing the
        /// settings.
        /// </summary>
        internal dlgPrint(frmMain main, ref clsPrintSettings ps)
        {
            // Most setup waits for Load, where the stored window bounds and saved settings are
            // applied.
            Load += dlgPrintGraphics_Load;

            m_oCells = new ArrayList();

            // Ränder
            m_i1mm = clsUC.mmToInch100(1);
            // 6-point and 13-point Arial; PrintPage measures and draws text with them on the page
            // Graphics.
            m_oFontSmall = new Font("Arial", 6, FontStyle.Regular);
            m_oFontSmallB = new Font("Arial", 6, FontStyle.Bold);
            m_oFontLargeB = new Font("Arial", 13, FontStyle.Bold);
            InitializeComponent();
            Icon = My.Resources.Resources.ScanEx;
            m_oMain = main;
            m_oInsp = main.Insp;
            m_oPS = ps;

            // Overwritten in dlgPrintGraphics_Load by the stored window bounds.
            Width = 304;

            // Ränder
            m_iMarginG = clsUC.mmToInch100(2);
            m_iMarginF = clsUC.mmToInch100(2);
            m_iHeightM = clsUC.mmToInch100(2);
            // The caption band is five small-font line heights tall.
            m_iHeightL = m_oFontSmall.Height * 5;
            // With 2 mm for each margin, m_iMarginGF is the 4 mm inset of an image from the edge
            // of its strip.
            m_iMargin2G = m_iMarginG + m_iMarginG;
            m_iMargin2F = m_iMarginF + m_iMarginF;
            m_iMarginGF = m_iMarginG + m_iMarginF;
        }

        /// <summary>
        /// Restores the bounds saved by Cancel or Print, creates the document, then pushes the
        /// saved settings into the controls. Each assignment that changes a control fires its
        /// handler, so cboScale sets m_fScale here. SetFormat runs last so paper size and margins
        /// are applied even when neither radio button changed.
        /// </summary>
        private void dlgPrintGraphics_Load(object sender, EventArgs e)
        {
            Left = frmBase.SE.Prefs.oPrintDlgRect.X;
            Top = frmBase.SE.Prefs.oPrintDlgRect.Y;
            Width = frmBase.SE.Prefs.oPrintDlgRect.Width;
            Height = frmBase.SE.Prefs.oPrintDlgRect.Height;
            // Must come before the settings below, because SetFormat and the preview invalidations
            // act on _printDoc.
            CreateNewPrintDocument();
            PrintPreview.UseAntiAlias = true;
            // Stretches the preview so its right edge lines up with the right edge of the Cancel
            // button.
            PrintPreview.Width = btnCancel.Left + btnCancel.Width - PrintPreview.Left;
            PrintPreview.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Auto zoom fits the pages to the control until cboZoom picks a fixed zoom.
            PrintPreview.AutoZoom = true;
            InitFromToTextBoxes();
            txtLabel.Text = m_oPS.filterLabel;
            // Exact, case-sensitive match. A stored format other than these two leaves both radios
            // unchecked, and SetFormat below then applies it with the Letter paper size.
            RadioA4.Checked = Operators.CompareString(m_oPS.format, "A4", false) == 0;
            RadioLetter.Checked = Operators.CompareString(m_oPS.format, "Letter", false) == 0;
            chkDrawGraphics.Checked = m_oPS.drawGraphics;
            // Fires cboScale_SelectedIndexChanged, which derives m_fScale from the saved index.
            cboScale.SelectedIndex = m_oPS.scaleIndex;
            cboZoom.SelectedIndex = 0;
            // Index 1 is "2" and rows index 0 is "1", so the preview starts with two pages side by
            // side.
            cboColumns.SelectedIndex = 1;
            cboRows.SelectedIndex = 0;
            SetFormat(m_oPS.format);
        }

        /// <summary>
        /// Replaces _printDoc with a fresh document. The old one is disposed and set to null first,
        /// so the property setter detaches its handlers; the new one gets BeginPrint and EndPrint
        /// from the setter and PrintPage here, and is handed to the preview.
        /// </summary>
        private void CreateNewPrintDocument()
        {
            if (_printDoc != null)
            {
                _printDoc.Dispose();
                _printDoc = null;
            }

            _printDoc = new PrintDocument();
            _printDoc.PrintPage += PrintPage;
            PrintPreview.Document = _printDoc;
        }

        /// <summary>
        /// Saves the window bounds into the preferences so the next Load reopens at the same place
        /// and size, then closes with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            frmBase.SE.Prefs.oPrintDlgRect.X = Left;
            frmBase.SE.Prefs.oPrintDlgRect.Y = Top;
            frmBase.SE.Prefs.oPrintDlgRect.Width = Width;
            frmBase.SE.Prefs.oPrintDlgRect.Height = Height;
            Close();
        }

        /// <summary>
        /// Sends the whole document to a printer chosen in the standard PrintDialog. Selection,
        /// current-page and page-range options are turned off, so a run always goes from the first
        /// graphic. The dialog stays open afterwards, and the window bounds are saved whether or
        /// not printing went ahead.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The dialog gets the same document the preview shows, so the printed pages follow the
            // current settings.
            dlgPrintDialog.Document = _printDoc;
            dlgPrintDialog.AllowSelection = false;
            dlgPrintDialog.AllowCurrentPage = false;
            dlgPrintDialog.AllowSomePages = false;
            if (dlgPrintDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Runs BeginPrint, PrintPage once per page and EndPrint again, this time for the
                // printer.
                _printDoc.Print();
            }

            frmBase.SE.Prefs.oPrintDlgRect.X = Left;
            frmBase.SE.Prefs.oPrintDlgRect.Y = Top;
            frmBase.SE.Prefs.oPrintDlgRect.Width = Width;
            frmBase.SE.Prefs.oPrintDlgRect.Height = Height;
        }

        /// <summary>
        /// Checks the typed distance range against the inspection bounds in millimetres. Values
        /// outside them, or text that fails to convert, show the error and reset both boxes. The
        /// range is not stored here: PrintPage reads txtFrom and txtTo on every page. The label
        /// filter is stored in either case and the preview rebuilt.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            try
            {
                int iMinDist, iMaxDist;
                if (clsGraphic.eUnit == clsUC.enmMeasureUnit.Metric)
                {
                    // Metric boxes hold metres: 12.5 becomes 12500 mm.
                    iMinDist = (int)Math.Round(clsNum.ToDbl(txtFrom.Text) * 1000);
                    iMaxDist = (int)Math.Round(clsNum.ToDbl(txtTo.Text) * 1000);
                }
                else
                {
                    // Imperial boxes hold feet, converted to millimetres by clsUC.ftTomm and
                    // truncated by the int cast.
                    iMinDist = (int)clsUC.ftTomm(clsNum.ToDbl(txtFrom.Text));
                    iMaxDist = (int)clsUC.ftTomm(clsNum.ToDbl(txtTo.Text));
                }

                // The non-short-circuit Or tests both bounds. With bounds 0 to 50000 mm, From 0
                // and To 60 give 60000 > 50000, so the boxes are reset to 0 and 50.
                if (iMinDist < m_oInsp.MinDistMM | iMaxDist > m_oInsp.MaxDistMM)
                {
                    frmBase.SE.Msg(m_oMain, strErrInvalidDistance.Text);
                    InitFromToTextBoxes();
                }
            }
            catch (Exception ex)
            {
                // Conversion errors end up here and are handled like an out-of-range value.
                ProjectData.SetProjectError(ex);
                var e1 = ex;
                frmBase.SE.Msg(m_oMain, strErrInvalidDistance.Text);
                InitFromToTextBoxes();
                ProjectData.ClearProjectError();
            }

            m_oPS.filterLabel = txtLabel.Text;
            PrintPreview.InvalidatePreview();
        }

        /// <summary>
        /// Resets the run state at the start of every run, whether for the preview or the printer:
        /// page 1 and the first graphic. With a list that holds no graphics, m_oCurG becomes null
        /// and the first PrintPage draws only the header and footer.
        /// </summary>
        private void _printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            m_iCurPage = 1;
            if (m_oInsp.GraphicList != null)
            {
                m_iCurGIndex = 0;
                if (m_oInsp.GraphicList.Count > 0)
                {
                    m_oCurG = (clsGraphic)m_oInsp.GraphicList[0];
                }
                else
                {
                    m_oCurG = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the start-page list with one entry per page of the finished run, 1 to
        /// m_iCurPage, replacing what it held. Selecting index 0 fires
        /// cboStartPage_SelectedIndexChanged, which moves the preview back to the first page.
        /// </summary>
        private void _printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            cboStartPage.Items.Clear();
            if (m_iCurPage > 0)
            {
                int iMaxPage = m_iCurPage;
                for (int iPage = 1, loopTo = iMaxPage; iPage <= loopTo; iPage++)
                    cboStartPage.Items.Add(iPage.ToString());
                cboStartPage.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Draws one page: a header block of label/value cells, a footer with the page number, then
        /// as many filtered graphics as fit, placed left to right in strips. A graphic that does
        /// not fit ends the page with HasMorePages set and stays in m_oCurG, so the next call
        /// starts with it. m_iCurPage rises only when the loop stops for a new page or finds no
        /// graphic; the return after the last graphic leaves it at the final page number for
        /// EndPrint.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Declared outside the try so finally can dispose whatever was created before a
            // failure.
            Pen oPenDot = null, oPenThin = null, oPenThick = null, oPenRed = null, oPenGreen = null;
            StringFormat oStrFmtC = null, oStrFmtL = null;
            try
            {
                Graphics oGrfx = e.Graphics;
                int[] iColumn, iRow;
                // Lowest frame bottom placed on this page; starting at int.MinValue lets the first
                // Math.Max take the first frame's bottom.
                int iY = int.MinValue;
                oPenDot = new Pen(Color.Black, 0f);
                oPenThin = new Pen(Color.Black, 1f);
                oPenThick = new Pen(Color.Black, 2f);
                oPenRed = new Pen(Color.Red, 1f);
                oPenGreen = new Pen(Color.Green, 1f);
                oStrFmtC = new StringFormat();
                oStrFmtL = new StringFormat();
                // The scan direction decides whether a graphic's X extent maps to page width
                // (Forward or Reverse) or the two axes swap.
                var eSSDir = frmBase.SE.FrmM1.SSDir;

                // Debug
                oPenRed.DashStyle = DashStyle.Dash;
                oPenGreen.DashStyle = DashStyle.Dash;
                oStrFmtC.Alignment = StringAlignment.Center;

                // Die Blockmaße festlegen ...
                const int mH1 = 16;
                const int mH2 = 8;
                const int mH3 = 8;
                const int mH4 = 8;
                const int mW = 6;
                const int mSpace = 2;

                // Kopfzeiler der Seite 
                Rectangle oHeader;
                // Page coordinates are hundredths of an inch, so each millimetre size goes through
                // clsUC.mmToInch100.
                oHeader = e.MarginBounds;
                oHeader.Height = clsUC.mmToInch100(mH1 + mH2 + mH3 + mH4);

                // Die Seite für die Graphiken betragen im Prinzip die Ränder der Seite
                Rectangle oArea, oGrfxN, oGrfxO, oFooter;
                // The graphics area runs from 2 mm below the header down to 4 mm above the bottom
                // margin; that 4 mm band becomes the footer.
                oArea = e.MarginBounds;
                oArea.Y = oHeader.Bottom + clsUC.mmToInch100(mSpace);
                oArea.Height = e.MarginBounds.Bottom - oArea.Y - clsUC.mmToInch100(4);
                // oGrfxO keeps the untouched area for comparison; oGrfxN will hold the free band
                // below the lowest frame placed so far.
                oGrfxN = oArea;
                oGrfxO = oArea;

                // Fußzeile der Seite
                oFooter = new Rectangle(oArea.X, oArea.Bottom, oArea.Width, e.MarginBounds.Bottom - oArea.Bottom);

                // Kopfzeilenaufbau berechnen
                iColumn = new int[7];
                iRow = new int[5];
                int iWidth;
                // Column width is a sixth of the margin width, reduced by 0.5 and rounded: a
                // 627-wide margin gives 104.5 - 0.5 = 104.
                iWidth = (int)Math.Round(e.MarginBounds.Width / (double)mW - 0.5);
                iColumn[0] = oHeader.X;
                iColumn[1] = iColumn[0] + iWidth;
                iColumn[2] = iColumn[1] + iWidth;
                iColumn[3] = iColumn[2] + iWidth;
                iColumn[4] = iColumn[3] + iWidth;
                iColumn[5] = iColumn[4] + iWidth;
                iRow[0] = oHeader.Y;
                iRow[1] = iRow[0] + clsUC.mmToInch100(mH1);
                iRow[2] = iRow[1] + clsUC.mmToInch100(mH2);
                iRow[3] = iRow[2] + clsUC.mmToInch100(mH3);
                // Contractor address block, one item per line, shown in the top-right cell.
                string strAuflStreet = m_oInsp.ContractorName + "\r\n" + m_oInsp.ContractorStreet + "\r\n" + m_oInsp.ContractorCity + "\r\n" + m_oInsp.ContractorTel + "\r\n" + m_oInsp.ContractorFax + "\r\n" + m_oInsp.ContractorEmail;
                m_oCells.Clear();
                // Top row: three cells, each two columns wide; only the right one has text.
                m_oCells.Add(new clsPrintCell("", "", ref m_oFontSmall, ref m_oFontSmall, new Rectangle(iColumn[0], iRow[0], 2 * iWidth, iRow[1] - iRow[0]), 0, 0, false));
                m_oCells.Add(new clsPrintCell("", "", ref m_oFontSmall, ref m_oFontSmall, new Rectangle(iColumn[2], iRow[0], 2 * iWidth, iRow[1] - iRow[0]), 0, 0, false));
                m_oCells.Add(new clsPrintCell(strAuflStreet, "", ref m_oFontSmall, ref m_oFontSmall, new Rectangle(iColumn[4], iRow[0], 2 * iWidth, iRow[1] - iRow[0]), mW, 0, false));
                // The title row spans all six columns in the large bold font.
                m_oCells.Add(new clsPrintCell(strReportTitle.Text, "", ref m_oFontLargeB, ref m_oFontSmall, new Rectangle(iColumn[0], iRow[1], 6 * iWidth, iRow[2] - iRow[1]), 1, 0, false));
                // Third row: six label/value pairs, label in the small font and value in small
                // bold. The cell height reuses the previous band's height, which is also 8 mm.
                m_oCells.Add(new clsPrintCell(strReportDate.Text, DateAndTime.Now.ToString(), ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[0], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strInspDateTime.Text, m_oInsp.ObsDateTime.ToString(), ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[1], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strSectName.Text, m_oInsp.SectName, ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[2], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strInspName.Text, m_oInsp.InspName, ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[3], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strOperator.Text, m_oInsp.InspOperator, ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[4], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strWeather.Text, m_oInsp.InspWeather, ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[5], iRow[2], iWidth, iRow[2] - iRow[1]), 1, 1, false));

                // Kopfzeile hinzufügen
                m_oCells.Add(new clsPrintCell(strStartDist.Text, clsUC.LenStr(m_oInsp.MinDistMM, clsGraphic.eUnit), ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[0], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strEndDist.Text, clsUC.LenStr(m_oInsp.MaxDistMM, clsGraphic.eUnit), ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[1], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, true));
                m_oCells.Add(new clsPrintCell(strLength.Text, clsUC.LenStr(m_oInsp.MaxDistMM - m_oInsp.MinDistMM, clsGraphic.eUnit), ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[2], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, true));
                m_oCells.Add(new clsPrintCell("", "", ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[3], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, true));
                m_oCells.Add(new clsPrintCell("", "", ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[4], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, true));
                m_oCells.Add(new clsPrintCell("", "", ref m_oFontSmall, ref m_oFontSmallB, new Rectangle(iColumn[5], iRow[3], iWidth, iRow[3] - iRow[2]), 1, 1, false));

                // Fußzeille für die Seite
                m_oCells.Add(new clsPrintCell(strPage.Text + " " + m_iCurPage.ToString(), "", ref m_oFontSmallB, ref m_oFontSmallB, new Rectangle(oFooter.X, oFooter.Y, oFooter.Width, oFooter.Height), 1, 0, false));

                // Rahmen für den Kopfzeilenblock und die horizontalen Linien 
                oGrfx.DrawRectangle(oPenThick, oHeader);
                oGrfx.DrawLine(oPenThin, oHeader.X, iRow[1], oHeader.Right, iRow[1]);
                oGrfx.DrawLine(oPenThin, oHeader.X, iRow[2], oHeader.Right, iRow[2]);
                oGrfx.DrawLine(oPenThin, oHeader.X, iRow[3], oHeader.Right, iRow[3]);

                // Alle Cellen des Blocks zeichnen 
                foreach (clsPrintCell oCell in m_oCells)
                    oCell.Draw(ref oGrfx);

                // Rahmen für den Seitenzeilen
                oGrfx.DrawRectangle(oPenThick, oGrfxN);
                int iDistFrom, iDistTo;
                // The effective range is the typed range clipped to the inspection bounds; a
                // conversion failure here goes to the catch at the end of the method.
                if (clsGraphic.eUnit == clsUC.enmMeasureUnit.Metric)
                {
                    iDistFrom = Math.Max((int)Math.Round(clsNum.ToDbl(txtFrom.Text) * 1000), m_oInsp.MinDistMM);
                    iDistTo = Math.Min((int)Math.Round(clsNum.ToDbl(txtTo.Text) * 1000), m_oInsp.MaxDistMM);
                }
                else
                {
                    iDistFrom = Math.Max((int)clsUC.ftTomm(clsNum.ToDbl(txtFrom.Text)), m_oInsp.MinDistMM);
                    iDistTo = Math.Min((int)clsUC.ftTomm(clsNum.ToDbl(txtTo.Text)), m_oInsp.MaxDistMM);
                }

                // so lange bis alle Graphiken gedruckt wurden oder e.HasMorePages true ist
                while (m_oCurG != null)
                {
                    // Graphik berechnen und ausgeben
                    if (m_oCurG.MinP.X >= iDistFrom & m_oCurG.MaxP.X <= iDistTo & (Operators.CompareString(m_oPS.filterLabel, "", false) == 0 | Operators.CompareString(m_oPS.filterLabel, m_oCurG.Label.Substring(0, Math.Min(m_oPS.filterLabel.Length, m_oCurG.Label.Length)), false) == 0))
                    {
                        // Zoomgrad
                        int iWidthGrfx2, iHeightGrfx2;
                        // Sizes in hundredths of an inch; for the other scan directions the image
                        // is rotated on the page, so width and height swap.
                        if (eSSDir == enmSSDir.Forward || eSSDir == enmSSDir.Reverse)
                        {
                            iWidthGrfx2 = clsUC.mmToInch100(m_oCurG.Max.X - m_oCurG.Min.X);
                            iHeightGrfx2 = clsUC.mmToInch100(m_oCurG.Max.Y - m_oCurG.Min.Y);
                        }
                        else
                        {
                            iHeightGrfx2 = clsUC.mmToInch100(m_oCurG.Max.X - m_oCurG.Min.X);
                            iWidthGrfx2 = clsUC.mmToInch100(m_oCurG.Max.Y - m_oCurG.Min.Y);
                        }

                        // Largest scale at which the graphic fits the strip: the width less the
                        // inset on both sides, the height less the insets and the caption band. If
                        // the strip is 627 wide, m_iMarginGF is 16 and the graphic 787 wide, that
                        // is 595 / 787, about 0.756; when the height ratio is larger, 0.756 is
                        // used and the caption reads 1:1.3.
                        double fScaleFrame = (double)(oArea.Width - 2 * m_iMarginGF) / iWidthGrfx2;
                        double fScaleLabel = (double)(oArea.Height - 2 * m_iMarginGF - m_iHeightL) / iHeightGrfx2;
                        double fScale = Math.Min(fScaleFrame, fScaleLabel);

                        // Graframe oder Stationsdält einlagern oder neue Seite
                        if (m_fScale > 0d)
                        {
                            if (m_fScale < fScale)
                            {
                                fScale = m_fScale;
                            }
                            else if (oGrfxO.Width != oArea.Width)
                            {
                                // Same fit as above, measured against the full-width band under
                                // the lowest frame.
                                fScaleFrame = (double)(oGrfxN.Width - 2 * m_iMarginGF) / iWidthGrfx2;
                                fScaleLabel = (double)(oGrfxN.Height - 2 * m_iMarginGF - m_iHeightL) / iHeightGrfx2;
                                fScale = Math.Min(fScaleFrame, fScaleLabel);
                                if (m_fScale < fScale)
                                {
                                    fScale = m_fScale;
                                    oArea = oGrfxN;
                                    // The thin line marks the top of the new band.
                                    oGrfx.DrawLine(oPenThin, oGrfxN.X, oGrfxN.Y, oGrfxN.Right, oGrfxN.Y);
                                }
                                else
                                {
                                    // m_oCurG is left as it is, so the next page starts with this
                                    // graphic.
                                    e.HasMorePages = true;
                                    break;
                                }
                            }
                        }
                        else if (fScale == fScaleFrame)
                        {
                            if (oArea.Height == oGrfxO.Height & oArea.Width < oGrfxO.Width)
                            {
                                e.HasMorePages = true;
                                break;
                            }
                        }
                        else if (oArea.Width == oGrfxO.Width & oArea.Height < oGrfxO.Height)
                        {
                            e.HasMorePages = true;
                            break;
                        }

                        // The frame sits m_iMarginF into the strip and encloses the scaled image
                        // with m_iMarginG on each side, plus the caption band below it.
                        Rectangle oFrame = new Rectangle(oArea.X + m_iMarginF, oArea.Y + m_iMarginF, (int)Math.Round(iWidthGrfx2 * fScale) + m_iMargin2G, (int)Math.Round(iHeightGrfx2 * fScale) + m_iMargin2G + m_iHeightL);
                        // The image is inset by both margins from the strip corner.
                        Rectangle oImageRect = new Rectangle(oArea.X + m_iMarginGF, oArea.Y + m_iMarginGF, (int)Math.Round(iWidthGrfx2 * fScale), (int)Math.Round(iHeightGrfx2 * fScale));
                        // The caption box starts m_iMarginG plus m_iHeightM below the image
                        // bottom, under the measure line, and is m_iHeightL less m_iMarginG tall.
                        RectangleF oDist = new RectangleF(oArea.X + m_iMarginGF, oArea.Y + (int)Math.Round(iHeightGrfx2 * fScale) + m_iMarginGF + m_iMarginG + m_iHeightM, (int)Math.Round(iWidthGrfx2 * fScale), m_iHeightL - m_iMarginG);
                        // Keeps the lowest frame bottom on the page, from which the next band is
                        // computed.
                        iY = Math.Max(oFrame.Bottom, iY);

                        // Bitmap anlegen
                        clsBMP oBMP = m_oInsp.CreateBMPFromSS(ref m_oCurG, chkDrawGraphics.Checked);
                        oGrfx.DrawImage(oBMP.bitmap, oImageRect);
                        oBMP.Dispose();
                        // The measure text shows the graphic's X extent in the current unit.
                        string strMsrDist = clsUC.LenStr(m_oCurG.Max.X - m_oCurG.Min.X, clsGraphic.eUnit);
                        // Half the text width, used to centre the text under the image and to end
                        // the dimension lines beside it.
                        float fImageHalf = oGrfx.MeasureString(strMsrDist, m_oFontSmall).Width / 2f;

                        // Halbe Höhe der Labelschrift
                        int iFontsizeHalf2 = (int)Math.Round(m_oFontSmall.Height * 0.5);

                        // y-Position der Maßlinie
                        int iDist2Y = (int)Math.Round(oImageRect.Bottom + m_iHeightM * 0.5) + iFontsizeHalf2;

                        // Graphikmaß ausgeben
                        oGrfx.DrawString(strMsrDist, m_oFontSmall, Brushes.Black, (float)(oImageRect.X + oImageRect.Width * 0.5 - fImageHalf), (float)(oImageRect.Bottom + m_iHeightM * 0.5));
                        // Abstandslinie vom Lsbel
                        oGrfx.DrawLine(oPenDot, oImageRect.X, iDist2Y, oImageRect.X + (int)Math.Round(oImageRect.Width * 0.5) - fImageHalf - m_i1mm, iDist2Y);
                        oGrfx.DrawLine(oPenDot, oImageRect.X + (int)Math.Round(oImageRect.Width * 0.5) + fImageHalf + m_i1mm, iDist2Y, oImageRect.Right, iDist2Y);
                        oGrfx.DrawLine(oPenDot, oImageRect.X, iDist2Y - iFontsizeHalf2, oImageRect.X, iDist2Y + iFontsizeHalf2);
                        oGrfx.DrawLine(oPenDot, oImageRect.Right, iDist2Y - iFontsizeHalf2, oImageRect.Right, iDist2Y + iFontsizeHalf2);

                        // Graphikdaten ausgeben
                        string strLab = "";
                        // Caption: the label on its own line when it has one, then position, the
                        // o'clock text, the scale and, for graphics with ShowMeasureSS, the
                        // measure string. The scale shown is the one actually used: 0.2 prints as
                        // 1:5.0 and 0.756 as 1:1.3.
                        if (Operators.CompareString(m_oCurG.Label, "", false) != 0)
                        {
                            strLab += m_oCurG.Label;
                            strLab += "\r\n";
                        }

                        strLab += strPosition.Text;
                        strLab += " ";
                        strLab += m_oCurG[clsGraphic.eUnit];
                        strLab += " ";
                        strLab += strClock.Text;
                        strLab += ", ";
                        strLab += strScale.Text;
                        strLab += " 1:";
                        strLab += (1d / fScale).ToString("0.0");
                        if (m_oCurG.ShowMeasureSS)
                        {
                            strLab += ", ";
                            strLab += strMeassure.Text;
                            strLab += " ";
                            strLab += m_oCurG.MeasureString();
                        }

                        // Drawing into the oDist rectangle wraps long captions within the image
                        // width.
                        oGrfx.DrawString(strLab, m_oFontSmall, Brushes.Black, oDist, oStrFmtL);

                        // Reststreifen neu berechnen
                        oArea = new Rectangle(oFrame.Right, oArea.Y, oArea.Right - oFrame.Right, oArea.Bottom - oArea.Y);
                        // Together with the strip narrowed to the right of this frame, the next
                        // band is recomputed: full margin width, from m_iMarginF below the lowest
                        // frame on the page down to the strip bottom.
                        oGrfxN = new Rectangle(e.MarginBounds.X, iY + m_iMarginF, e.MarginBounds.Width, oArea.Bottom - iY - m_iMarginF);

                        // Listeposition weitersetzen
                        if (m_iCurGIndex < m_oInsp.GraphicList.Count - 1)
                        {
                            m_oCurG = (clsGraphic)m_oInsp.GraphicList[++m_iCurGIndex];
                        }
                        else
                        {
                            m_oCurG = null;
                            e.HasMorePages = false;
                            return;
                        }
                    }
                    else if (m_iCurGIndex < m_oInsp.GraphicList.Count - 1)
                    {
                        m_oCurG = (clsGraphic)m_oInsp.GraphicList[++m_iCurGIndex];
                    }
                    else
                    {
                        m_oCurG = null;
                        e.HasMorePages = false;
                        return;
                    }
                }

                // Reached when the loop breaks for a new page, or when no graphic was left at
                // entry.
                m_iCurPage++;
            }
            catch (Exception ex)
            {
                // A failure while drawing shows the exception text in a message box; HasMorePages
                // is still false then, so the run ends with what this page had drawn.
                ProjectData.SetProjectError(ex);
                var e1 = ex;
                MessageBox.Show(e1.ToString());
                ProjectData.ClearProjectError();
            }
            finally
            {
                // The pens and string formats are created per page and released here in every
                // case.
                oPenDot?.Dispose();
                oPenThin?.Dispose();
                oPenThick?.Dispose();
                oPenRed?.Dispose();
                oPenGreen?.Dispose();
                oStrFmtC?.Dispose();
                oStrFmtL?.Dispose();
            }
        }

        /// <summary>
        /// Applies a paper format: stores it, sets portrait orientation, takes the margins from the
        /// settings and sets the paper size in hundredths of an inch (A4 as 8.27 by 11.69 inches,
        /// any other name as Letter, 8.5 by 11), then rebuilds the preview. An empty name changes
        /// nothing.
        /// </summary>
        private void SetFormat(string printFormat)
        {
            if (Operators.CompareString(printFormat, "", false) != 0)
            {
                m_oPS.format = printFormat;
                _printDoc.DefaultPageSettings.Landscape = false;
                _printDoc.DefaultPageSettings.Margins = m_oPS.margins;
                if (Operators.CompareString(printFormat, "A4", false) == 0)
                {
                    _printDoc.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
                }
                else
                {
                    _printDoc.DefaultPageSettings.PaperSize = new PaperSize("Letter", 850, 1100);
                }

                PrintPreview.InvalidatePreview();
            }
        }

        /// <summary>
        /// Only the newly checked button acts; the button that loses its check raises
        /// CheckedChanged as well.
        /// </summary>
        private void RadioA4_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioA4.Checked)
            {
                SetFormat("A4");
            }
        }

        private void RadioLetter_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioLetter.Checked)
            {
                SetFormat("Letter");
            }
        }

        /// <summary>
        /// Stores the flag once settings exist; while InitializeComponent checks the box, m_oPS is
        /// still null.
        /// </summary>
        private void chkDrawGraphics_CheckedChanged(object sender, EventArgs e)
        {
            if (m_oPS != null)
            {
                m_oPS.drawGraphics = chkDrawGraphics.Checked;
            }

            PrintPreview.InvalidatePreview();
        }

        /// <summary>
        /// Index 0 is Automatic and gives -1; other items read "1:n", so the text after "1:" gives
        /// n, and "1:20" yields 1/20 = 0.05.
        /// </summary>
        private void cboScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboScale.SelectedIndex > 0)
            {
                m_fScale = 1d / clsNum.ToDbl(cboScale.Text.Substring(2));
            }
            else
            {
                m_fScale = -1d;
            }

            if (m_oPS != null)
            {
                m_oPS.scaleIndex = cboScale.SelectedIndex;
            }

            PrintPreview.InvalidatePreview();
        }

        /// <summary>
        /// Auto hands zoom back to the control; other items drop the percent sign, so "150%"
        /// becomes 1.5.
        /// </summary>
        private void cboZoom_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (cboZoom.SelectedIndex > 0)
            {
                PrintPreview.AutoZoom = false;
                PrintPreview.Zoom = clsNum.ToDbl(cboZoom.Text.Replace("%", "")) / 100d;
            }
            else
            {
                PrintPreview.AutoZoom = true;
            }
        }

        /// <summary>
        /// Pages shown across; with the row count it also sets the jump size of btnPrev and
        /// btnNext.
        /// </summary>
        private void cboColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrintPreview.Columns = Conversions.ToInteger(cboColumns.Text);
        }

        private void cboRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrintPreview.Rows = Conversions.ToInteger(cboRows.Text);
        }

        /// <summary>
        /// StartPage is zero-based, so index 0, page "1", shows the first page. The guard skips
        /// selections made before any run has counted pages.
        /// </summary>
        private void cboStartPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_iCurPage > 0)
            {
                PrintPreview.StartPage = cboStartPage.SelectedIndex;
            }
        }

        /// <summary>
        /// Shows the inspection's full distance range in the boxes, in metres for metric units
        /// (12500 mm shows as 12.5) and in feet otherwise, formatted with the current culture.
        /// </summary>
        private void InitFromToTextBoxes()
        {
            if (clsGraphic.eUnit == clsUC.enmMeasureUnit.Metric)
            {
                txtFrom.Text = (m_oInsp.MinDistMM / 1000d).ToString();
                txtTo.Text = (m_oInsp.MaxDistMM / 1000d).ToString();
            }
            else
            {
                txtFrom.Text = clsUC.mmToft(m_oInsp.MinDistMM).ToString();
                txtTo.Text = clsUC.mmToft(m_oInsp.MaxDistMM).ToString();
            }
        }

        /// <summary>
        /// After the form paints, the group boxes and both buttons are repainted at once.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            grpFilter.Refresh();
            grpFormat.Refresh();
            grpPreview.Refresh();
            btnCancel.Refresh();
            btnOK.Refresh();
        }

        /// <summary>
        /// Moves the preview back by one screen of pages (columns times rows) when that many pages
        /// lie before it, otherwise by one page. With 2 by 1 pages, index 3 goes to 1, then index 1
        /// goes to 0.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            int iPages = PrintPreview.Columns * PrintPreview.Rows;
            if (cboStartPage.SelectedIndex + 1 - iPages > 0)
            {
                cboStartPage.SelectedIndex -= iPages;
            }
            else if (cboStartPage.SelectedIndex > 0)
            {
                cboStartPage.SelectedIndex -= 1;
            }
        }

        /// <summary>
        /// Moves forward by one screen while that keeps the index below the last entry, otherwise
        /// by one page until the last. With 5 pages and 2 per screen, index 0 goes to 2, then 3,
        /// then 4.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            int iPages = PrintPreview.Columns * PrintPreview.Rows;
            if (cboStartPage.SelectedIndex + iPages < cboStartPage.Items.Count - 1)
            {
                cboStartPage.SelectedIndex += iPages;
            }
            else if (cboStartPage.SelectedIndex < cboStartPage.Items.Count - 1)
            {
                cboStartPage.SelectedIndex += 1;
            }
        }
    }
}
