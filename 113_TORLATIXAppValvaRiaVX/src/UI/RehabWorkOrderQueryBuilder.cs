/*
 * Dialog that builds one rehabilitation query of the form IF conditions THEN activities ELSE
 * activities for a chosen catalog and saves it through RehabLogicQueriesProvider. Each condition
 * or activity is a user control in one of three flow panels. When one changes,
 * QueryCondition_OnConditionChanged stores it in the matching list, rewrites its line in
 * _queryLines and re-renders the whole text box, then ValidateQuery marks invalid parts in red and
 * keeps their rectangles for tooltips. Lines map to controls by position, so adding and removing
 * work on the last control of a panel and shift the line list in step. Typed characters are not
 * inserted into the text box; they are forwarded to the control under the caret word, and pasted
 * text is parsed and reloaded.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvaRia.SharedResources;
using ValvaRia.Core.Models;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.App.ValvaRia.VX.UI
{
	public partial class RehabWorkOrderQueryBuilder : TORLATIX.Core.UI.DialogBase
	{
		

		#region Properties, Variables, Constructors

        /// <summary>
        /// Scope key passed to Translation.Txt for every translated string here and to
        /// CreateException when a paste fails.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.RehabWorkOrderQueryBuilder";

        /// <summary>
        /// Word last selected by caret placement. While the caret stays inside a word this
        /// contains, SelectionChanged keeps the current choice, and KeyPress sends this word along
        /// with each forwarded character.
        /// </summary>
        private string _caretAtWord;
        /// <summary>
        /// Condition or activity control that owns the caret-selected word. It is null when the
        /// caret is not on a word that control recognizes, and typed characters then go nowhere.
        /// </summary>
        private IKeyReceiverControl _chosenByCaret;

        /// <summary>
        /// Project from which the query conditions are extracted
        /// </summary>
        private WCProject _project;
        
        /// <summary>
        /// Catalog headers for selection
        /// </summary>
        private List<RehabCatalogHeader> _catalogHeaders;

        /// <summary>
        /// Coded query type
        /// </summary>
        private SewerItemType _queryBuilderType;

        /// <summary>
        /// All conditon fields
        /// </summary>
        private QueryConditionField[] _conditionalTemplateFieldNames;

        /// <summary>
        /// All activity fields
        /// </summary>
        private QueryActivityField[] _activityFields;

        /// <summary>
        /// Query conditions to show on screen
        /// always kept in sync with the query string
        /// </summary>
        List<RehabQueryCondition> _conditions = new List<RehabQueryCondition>();

        /// <summary>
        /// Thens to show on screen
        /// always kept in sync with the query string
        /// </summary>
        List<RehabQueryActivity> _thenActivities = new List<RehabQueryActivity>();

        /// <summary>
        /// Elses to show on query
        /// always kept in sync with the query string
        /// </summary>
        List<RehabQueryActivity> _elseActivities = new List<RehabQueryActivity>();

        /// <summary>
        /// All lines read from query text box control
        /// </summary>
        List<String> _queryLines = new List<String>(RehabQueryParser.DefaultQueryLines);

        /// <summary>
        /// Contains detected validation errors from the query
        /// </summary>
        private List<RehabQueryValidationResult> _validationErrorTextLocations = new List<RehabQueryValidationResult>();

        /// <summary>
        /// Contorl to access the queried rehab configuration tables from DB
        /// </summary>
        RehabLogicQueriesProvider _rehabLogicQueriesProvider = new RehabLogicQueriesProvider();

        /// <summary>
        /// Receives the exception from a failed paste before the user is told.
        /// </summary>
        private readonly ILogger _logger = Logger.Get<RehabWorkOrderQueryBuilder>(VXComponent.VALVARIA);

        /// <summary>
        /// only sewer or manhole 
        /// </summary>
        /// <param name="type"></param>
        public RehabWorkOrderQueryBuilder(WCProject project, SewerItemType type, RehabCatalogHeader header)
        {
            _project = project;
            _queryBuilderType = type;
            // The designer controls must exist before the context menu, the tab stops and the
            // handlers touch queryTextBox and the combo.
            InitializeComponent();
            EnableContextMenu();
            // Ten tab stops, 25 pixels apart. Condition lines after the first and all activity
            // lines start with a tab, so they line up at the first stop.
            queryTextBox.SelectionTabs = new int[] { 25, 50, 75, 100, 125, 150, 175, 200, 225, 250 };
            // Handlers are attached before InitializeView because it sets the combo's
            // SelectedIndex. That raises SelectedIndexChanged, which loads the field lists and the
            // saved query; without the handler the dialog would open with none of them.
            InitializeHandlers();
            InitializeView(header);
            cmdOk.Click += CmdOk_Click;
            // OK closes the builder itself once the query is valid and saved; an invalid query keeps it open
            cmdOk.DialogResult = DialogResult.None;
            cmdCancel.Click += CmdCancel_Click;
        }

        private void InitializeHandlers()
        {
            rehabCatalogCombo.SelectedIndexChanged += RehabCatalogCombo_SelectedIndexChanged;
            queryTextBox.MouseMove += QueryTextBox_MouseMove;
            queryTextBox.KeyDown += QueryTextBox_KeyDown;
            queryTextBox.KeyPress += QueryTextBox_KeyPress;
            queryTextBox.SelectionChanged += QueryTextBox_SelectionChanged;
        }

        /// <summary>
        /// Selects the whole word under a bare caret and remembers which control owns it. The word
        /// runs from just after the last delimiter at or before the caret to the next delimiter at
        /// or after it. In "IF (Depth &gt; 2" with the caret on the e of Depth (index 5), the
        /// backward search finds '(' at 3 and the forward search finds the space at 9, giving start
        /// 4, length 5, "Depth". A caret at the very end of the text is ignored.
        /// </summary>
        private void QueryTextBox_SelectionChanged(object sender, EventArgs e)
        {
            if(queryTextBox.SelectionLength == 0 && queryTextBox.SelectionStart < queryTextBox.Text.Length)
            {
                var caretPosition = queryTextBox.SelectionStart;
                var delimeters = new char[] { ' ', ')', '(', '{', '}', '\r', '\t', '\n' };
                // If the caret sits on a delimiter, the backward search finds the caret itself, so
                // start is caret+1 and the length is -1, and the else branch clears the choice. A
                // forward search that finds no delimiter gives -1 and also clears it.
                int lineStart = queryTextBox.Text.LastIndexOfAny(delimeters, caretPosition) + 1;
                int lineEndIndex = queryTextBox.Text.IndexOfAny(delimeters, caretPosition);
                int lineLength = lineEndIndex - lineStart;
                if(lineStart > -1 && lineEndIndex > -1 && lineLength > -1)
                {
                    var word = queryTextBox.Text.Substring(lineStart, lineLength).Trim(delimeters);
                    // Keywords are skipped without touching the current choice.
                    if(new string[] { "IF", "THEN", "ELSE" }.Contains(word))
                    {
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(word)) _caretAtWord = null;
                    // Moving within the remembered word changes nothing, so the selection and
                    // target stay. The Select call below makes a non-empty selection, which the
                    // length check above ignores when it raises this event again.
                    if (_caretAtWord != null && _caretAtWord.Contains(word)) return;
                    var queryLineIndex = queryTextBox.GetLineFromCharIndex(caretPosition);
                    // Maps the caret's line to its control through GetQueryPartFromLineIndex;
                    // keyword and separator lines give null.
                    var part = (GetQueryPartFromLineIndex(queryLineIndex) as IKeyReceiverControl);
                    if (part != null && part.FindWord(word))
                    {
				        // Selects the first occurrence of the word from the start of the current
				        // line, which can be an earlier match on that line than the one under the
				        // caret.
				        queryTextBox.Select(queryTextBox.Text.IndexOf(word, queryTextBox.GetFirstCharIndexOfCurrentLine()), word.Length);
				        _caretAtWord = word;
                        _chosenByCaret = part;
                    }
                    else
                    {
                        _caretAtWord = null;
                        _chosenByCaret = null;
                    }
                }
                else
                {
                    _caretAtWord = null;
                    _chosenByCaret = null;
                }
            }
        }

        /// <summary>
        /// Letters, digits and the characters &lt;, &gt; and = go to the caret-chosen control
        /// together with the selected word. Every key press is marked handled, so the text box
        /// never inserts characters itself and its text changes only when the lines are
        /// re-rendered.
        /// </summary>
        private void QueryTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '=')
            {
                if (_chosenByCaret != null)
                {
                    _chosenByCaret.FindControlByTextAndSendChar(_caretAtWord, e.KeyChar);
                }
            }
            e.Handled = true;
        }

        private void QueryTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V goes through the query parser instead of the RichTextBox's own paste, so
            // pasted text replaces the whole query rather than being inserted.
            if (e.Control && e.KeyCode == Keys.V)
            {
                PasteToQueryTextBox();
                e.Handled = true;
                return;
            }
            // Suppressing these keys also stops their KeyPress, so deleting text or adding spaces
            // or lines cannot alter the query text.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Parses clipboard text into a query with the current condition fields, activity fields
        /// and template, then rebuilds all three panels through LoadQuery. Nothing happens when the
        /// clipboard holds no text. A failure in parsing or loading is logged, reported through
        /// ProgressNotification and shown in a message box with the exception text appended.
        /// </summary>
        private void PasteToQueryTextBox()
        {
            String pasteData = (string)Clipboard.GetData(DataFormats.Text);
            if(pasteData != null)
            {
                try
                {
                    var query = new RehabQueryParser(_conditionalTemplateFieldNames, _activityFields, GetTemplateType()).Parse(pasteData);
                    LoadQuery(query);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                    string s = Translation.Txt(CLASS_NAME, "PasteExceptionHandler", "Cannot parse the pasted text.");
                    ProgressNotification.ProgressException(this, TORLATIX.Core.ExceptionHandling.CreateException(CLASS_NAME, nameof(PasteToQueryTextBox), 0, s, ex));
                    s = s + " " + ex.Message;
                    VXMessageBox.Show(s, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        ContextMenuStrip _contextMenu;
        ToolStripMenuItem _copyToolStrip;
        ToolStripMenuItem _pasteToolStrip;

        /// <summary>
        /// Builds the text box's Copy and Paste menu; Paste takes the same parser path as Ctrl+V.
        /// </summary>
        public void EnableContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
            _contextMenu.ShowImageMargin = false;
            _copyToolStrip = new ToolStripMenuItem(Translation.Txt(CLASS_NAME, "ToolStripMenuCopy", "Copy"));
            _copyToolStrip.Click += new EventHandler(Copy_Click);
            _contextMenu.Items.Add(_copyToolStrip);
            _pasteToolStrip = new ToolStripMenuItem(Translation.Txt(CLASS_NAME, "ToolStripMenuPaste", "Paste"));
            _pasteToolStrip.Click += new EventHandler(Paste_Click);
            _contextMenu.Items.Add(_pasteToolStrip);
            _contextMenu.Opening += ContextMenu_Opening;
            queryTextBox.ContextMenuStrip = _contextMenu;
        }

        /// <summary>
        /// Copy is enabled only when there is a selection. Paste is enabled only when the box is
        /// editable and the clipboard has text.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            _copyToolStrip.Enabled = queryTextBox.SelectionLength > 0;
            _pasteToolStrip.Enabled = !queryTextBox.ReadOnly && Clipboard.ContainsText();
        }

        private void Paste_Click(object sender, EventArgs e)
        {
            PasteToQueryTextBox();
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            queryTextBox.Copy();
        }

        /// <summary>
        /// Removed handlers
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Detaches the five handlers attached in InitializeHandlers before the base class
            // closes the dialog.
            rehabCatalogCombo.SelectedIndexChanged -= RehabCatalogCombo_SelectedIndexChanged;
            queryTextBox.MouseMove -= QueryTextBox_MouseMove;
            queryTextBox.KeyPress -= QueryTextBox_KeyPress;
            queryTextBox.KeyDown -= QueryTextBox_KeyDown;
            queryTextBox.SelectionChanged -= QueryTextBox_SelectionChanged;
            base.OnClosing(e);
        }

        /// <summary>
        /// Saves only when every part validates and a catalog is selected. Otherwise the dialog
        /// stays open: invalid parts are highlighted by ValidateQuery, while a missing catalog
        /// gives no message.
        /// </summary>
        private void CmdOk_Click(object sender, EventArgs e)
        {
            if (ValidateQuery() && rehabCatalogCombo.SelectedIndex > -1)
            {
                var queryObject = new RehabWorkOrderQueries();
                queryObject.RunOnAllObjects = forAllSectionsCheckBox.Checked;
                queryObject.CatalogPk = _catalogHeaders[rehabCatalogCombo.SelectedIndex].Pk;
                // The query key is the fixed string "RehabQuery1".
                queryObject.QueryKey = "RehabQuery1";
                queryObject.QueryType = _queryBuilderType;
                // The lists themselves, not copies, are handed over, so they hold whatever the
                // controls last reported.
                queryObject.IfCondition = _conditions;
                queryObject.ThenActivities = _thenActivities;
                queryObject.ElseActivities = _elseActivities;
                _rehabLogicQueriesProvider.SaveQuery(queryObject);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Validates query validation items
        /// </summary>
        /// <returns></returns>
        private bool ValidateQuery()
        {
            bool valid = true;
            // Collects only the failing results from the conditions, then the then-activities,
            // then the else-activities. The sequence is lazy and is evaluated by the foreach
            // below. The stored locations are cleared first, so each run rebuilds the tooltip
            // rectangles from scratch.
            var queryValidationResults = _conditions.Select(q => q.ValidateQuery()).Concat(_thenActivities.Select(q => q.ValidateQuery())).Concat(_elseActivities.Select(q => q.ValidateQuery())).Where(q => !q.IsValid);
            _validationErrorTextLocations.Clear();
            // Balance is checked by counting conditions that open or close at least one bracket,
            // not bracket characters. Two conditions each opening one bracket and one condition
            // closing two count as 2 against 1 and fail.
            var openBracketQueries = _conditions.FindAll(c => c.OpenBracketCount > 0);
            var closeBracketQueries = _conditions.FindAll(c => c.CloseBracketCount > 0);
            foreach (var validationResult in queryValidationResults)
            {
                valid = false;
                int index = 0;
                int matchRowIndex = 0;
                int characterIndex = 0;
                // Starts each search at the next '\n' after the previous start and repeats until a
                // match of the error value falls on the result's LineIndex. This way an identical
                // value on an earlier line is not highlighted in its place.
                do
                {
                    index = queryTextBox.Text.IndexOf(validationResult.ErrorValue, characterIndex);
                    if(index != -1)
                    {
                        matchRowIndex = queryTextBox.GetLineFromCharIndex(index);
                    }
                    characterIndex = queryTextBox.Text.IndexOf('\n', characterIndex+1);
                } while (validationResult.LineIndex != matchRowIndex);
                if(index > -1)
                {
                    SetErrorsToQueryTextBox(validationResult, index);
                }
            }
            if(openBracketQueries.Count != closeBracketQueries.Count)
            {
                valid = false;
                if(openBracketQueries.Count > closeBracketQueries.Count)
                {
                    for (int i = 0; openBracketQueries.Count - closeBracketQueries.Count > i; i++)
                    {
                        //Set errors to if query
                        int index = queryTextBox.GetFirstCharIndexFromLine(openBracketQueries[i].SequenceNumber);
                        int bracketIndex = queryTextBox.Text.IndexOf('(', index);
                        SetErrorsToQueryTextBox(new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultBracketError", "expected bracket"), '(' + "", openBracketQueries[i].SequenceNumber, openBracketQueries[i].QueryPartType), bracketIndex);
                    }
                }
                else
                {
                    // For a surplus of closing conditions, marks the first ')' on each of those
                    // lines with a one-character error value.
                    for (int i = 0; closeBracketQueries.Count - openBracketQueries.Count > i; i++)
                    {
                        int index = queryTextBox.GetFirstCharIndexFromLine(closeBracketQueries[i].SequenceNumber);
                        int bracketIndex = queryTextBox.Text.IndexOf(')', index);
                        SetErrorsToQueryTextBox(new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultBracketError", "expected bracket"), '(' + "", closeBracketQueries[i].SequenceNumber, closeBracketQueries[i].QueryPartType), bracketIndex);
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Colors the error text red and records a rectangle built from the pixel position of its
        /// first character and the measured size of the error value in the text box font; MouseMove
        /// uses it for the tooltip. A result with the same line and value as a stored one is
        /// colored but not stored again, so the first rectangle is kept.
        /// </summary>
        private void SetErrorsToQueryTextBox(RehabQueryValidationResult validationResult, int startSelectionIndex)
        {
            ColorBackgourndOfQueryTextBox(startSelectionIndex, validationResult.ErrorValue.Length);
            Point start = queryTextBox.GetPositionFromCharIndex(startSelectionIndex);
            Size textSize = TextRenderer.MeasureText(validationResult.ErrorValue, queryTextBox.Font);
            var rectangle = new Rectangle(start.X, start.Y, textSize.Width, textSize.Height);
            if (_validationErrorTextLocations.Find(e => e.LineIndex == validationResult.LineIndex && e.ErrorValue == validationResult.ErrorValue) == null)
            {
                validationResult.SetErrorRectangle(rectangle);
                _validationErrorTextLocations.Add(validationResult);
            }
        }

        /// <summary>
        /// Works through the selection, so the error text stays selected afterwards; the resulting
        /// SelectionChanged ignores non-empty selections.
        /// </summary>
        private void ColorBackgourndOfQueryTextBox(int startSelectionIndex, int length)
        {
            queryTextBox.Select(startSelectionIndex, length);
            queryTextBox.SelectionBackColor = Color.Red;
            queryTextBox.SelectionColor = Color.White;
        }

        /// <summary>
        /// Shows the message of the first stored error whose rectangle contains the pointer, raised
        /// by that rectangle's height so it sits above the text. Passing over a non-matching entry
        /// hides the tooltip.
        /// </summary>
        private void QueryTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (var validation in _validationErrorTextLocations)
            {
                if (validation.ErrorRectangle.Contains(e.X, e.Y))
                {
                    toolTip.Show(validation.ErrorMessage, queryTextBox, e.X, e.Y - validation.ErrorRectangle.Height);
                    return;
                }
                toolTip.Hide(queryTextBox);
            }
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Set template type for query elements
        /// </summary>
        private void SetQueryObjects()
        {
            // Prepares the designer-placed condition and activities. The condition gets the
            // current template, and each Tag is the control's index in its panel, which is 0 while
            // it is the panel's only child.
            var template = GetTemplateType();
            queryCondition.SetTemplate(template);
            queryCondition.Tag = ifFLPanel.Controls.Count - 1;
            thenActivity.QueryPartType = QueryComponentType.THEN;
            thenActivity.Tag = thenFLPanel.Controls.Count - 1;
            elseActivity.QueryPartType = QueryComponentType.ELSE;
            elseActivity.Tag = elseFLPanel.Controls.Count - 1;
        }

        /// <summary>
        /// Set template by Query Type
        /// </summary>
        /// <returns></returns>
        private WCTemplate GetTemplateType()
        {
            // Sections, laterals and nodes each use their own current template; any other type
            // falls back to the section template.
            switch (_queryBuilderType)
            {
                case SewerItemType.Section:
                    return _project.CurrentTemplateSection;
                case SewerItemType.Lateral:
                    return _project.CurrentTemplateLateral;
                case SewerItemType.Node:
                    return _project.CurrentTemplateNode;
                default:
                    return _project.CurrentTemplateSection;
            }
        }

        private void InitializeView(RehabCatalogHeader header)
        {
            // Labels, checkbox text and icons are set here rather than in the designer so they
            // pass through Translation.Txt.
            this.Title = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilder_Text", "Rehabilitation Planning Query Builder");
            ifLabel.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderIfLabelText", "If");
            thenLabel.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderThenLabelText", "Then");
            elseLabel.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderElseLabelText", "Else");
            if (_queryBuilderType == SewerItemType.Section)
            {
                forAllSectionsCheckBox.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderAllSectionsCheckText", "Run for all sections");
            }
            else if (_queryBuilderType == SewerItemType.Lateral)
            {
                forAllSectionsCheckBox.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderAllLateralsCheckText", "Run for all laterals");
            }
            else
            {
                forAllSectionsCheckBox.Text = Translation.Txt(CLASS_NAME, "RehabWorkOrderQueryBuilderAllNodesCheckText", "Run for all nodes");
            }
            HideFunctionButtons(true);
            // The designer-placed controls report changes through the same handler as controls
            // added later.
            queryCondition.OnQueryChanged = QueryCondition_OnConditionChanged;
            thenActivity.OnQueryChanged = QueryCondition_OnConditionChanged;
            elseActivity.OnQueryChanged = QueryCondition_OnConditionChanged;
            Image addImage = global::ValvaRia.SharedResources.Resources.Icon16x16("general_add");
            Image deleteImage = global::ValvaRia.SharedResources.Resources.Icon16x16("general_delete");
            ifAddConditionBtn.Image = addImage;
            ifRemoveConditionBtn.Image = deleteImage;
            thenAddActivityBtn.Image = addImage;
            thenRemoveActivityBtn.Image = deleteImage;
            elseAddActivityBtn.Image = addImage;
            elseRemoveActivityBtn.Image = deleteImage;
            SetQueryObjects();
            // Starts from the parser's default lines. The offsets in GetQueryLineIndex put two
            // lines between the last IF line and the first THEN line, and three between the last
            // THEN line and the first ELSE line.
            _queryLines = RehabQueryParser.DefaultQueryLines.ToList();
            RehabCatalogProvider rehabCatalog = new RehabCatalogProvider(_project.ProjectPath);
            _catalogHeaders = rehabCatalog.GetCatalogHeaders();
            rehabCatalogCombo.ValueMember = "Pk";
            rehabCatalogCombo.DisplayMember = "Name";
            // The header objects themselves are the items, so SelectedIndex also indexes
            // _catalogHeaders.
            rehabCatalogCombo.Items.AddRange(_catalogHeaders.ToArray());
            if (header != null)
            {
                // A header not found in the list gives -1, which leaves nothing selected. Each
                // selection made here raises SelectedIndexChanged and loads that catalog's fields
                // and query.
                rehabCatalogCombo.SelectedIndex = _catalogHeaders.FindIndex(h => h.Pk == header.Pk);
            }
            else if (_catalogHeaders.Count > 0)
            {
                // Selects the first catalog when there is one.
                rehabCatalogCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns false when the provider returns no query for this catalog and item type, which
        /// makes the combo handler fall back to the default layout.
        /// </summary>
        private bool ReadQueryConfig(Guid selectedCatalog)
        {
            RehabWorkOrderQueries queryObject = _rehabLogicQueriesProvider.ReadQuery(selectedCatalog, _queryBuilderType);
            return LoadQuery(queryObject);
        }

        /// <summary>
        /// Load rehab config query to UI 
        /// </summary>
        /// <param name="query"></param>
        private bool LoadQuery(RehabWorkOrderQueries query)
        {
            if (query != null)
            {
                forAllSectionsCheckBox.Checked = query.RunOnAllObjects;
                RemoveAllControlsFromFlowPanel(ifFLPanel);
                foreach (RehabQueryCondition condition in query.IfCondition)
                {
                    AddCondition(condition);
                }
                RemoveAllControlsFromFlowPanel(thenFLPanel);
                foreach (RehabQueryActivity activity in query.ThenActivities)
                {
                    AddActivity(QueryComponentType.THEN, activity);
                }
                RemoveAllControlsFromFlowPanel(elseFLPanel);
                foreach (RehabQueryActivity activity in query.ElseActivities)
                {
                    AddActivity(QueryComponentType.ELSE, activity);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all sequence controls from a panel
        /// </summary>
        /// <param name="panel"></param>
        private void RemoveAllControlsFromFlowPanel(Panel panel)
        {
            // Removes the last control each time, so each removal updates the matching list and
            // query line exactly as a remove button click would.
            while (panel.Controls.Count > 0)
            {
                RemoveControlFromFlowPanel(panel);
            }
        }

        /// <summary>
        /// query part to text line index
        /// </summary>
        /// <param name="type"></param>
        /// <param name="controlIndex"></param>
        /// <returns></returns>
        private int GetQueryLineIndex(QueryComponentType type, int controlIndex)
        {
            switch (type)
            {
                case QueryComponentType.IF:
                    return controlIndex;
                case QueryComponentType.THEN:
                    return ifFLPanel.Controls.Count + controlIndex + 2;
                case QueryComponentType.ELSE:
                    return ifFLPanel.Controls.Count + thenFLPanel.Controls.Count + controlIndex + 5;
                default:
                    return controlIndex;
            }
        }

        private Control GetQueryPartFromLineIndex(int lineIndex)
        {
            if (lineIndex < ifFLPanel.Controls.Count)
            {
                return ifFLPanel.Controls[lineIndex];
            }
            else if (ifFLPanel.Controls.Count + thenFLPanel.Controls.Count + 2 > lineIndex)
            {
                int controlIndex = lineIndex - (ifFLPanel.Controls.Count + 2);
                if(controlIndex > -1)
                return thenFLPanel.Controls[controlIndex];
            }
            else if (ifFLPanel.Controls.Count + thenFLPanel.Controls.Count + elseFLPanel.Controls.Count + 5 > lineIndex)
            {
                int controlIndex = lineIndex - (ifFLPanel.Controls.Count + thenFLPanel.Controls.Count + 5);
                if (controlIndex > -1)
                return elseFLPanel.Controls[controlIndex];
            }
            return null;
        }

        /// <summary>
        /// Query has changed
        /// Clears errors at the query text box and revalidates all query elements
        /// </summary>
        /// <param name="args"></param>
        private void QueryCondition_OnConditionChanged(QueryArgs<IRehabQueryComponent> args)
        {
            // The line comes from the component's type and its SequenceNumber, its position within
            // its panel.
            int queryLineIndex = GetQueryLineIndex(args.RehabQueryPart.QueryPartType, args.RehabQueryPart.SequenceNumber);
            string text = args.RehabQueryPart.GetText();
            // The list is updated before the text so ValidateQuery below sees the new component.
            SetRehabQueryLists(args.RehabQueryPart);
            if (args.RehabQueryPart.QueryPartType == QueryComponentType.IF)
            {
                if (queryLineIndex < 1)
                {
                    if (ifFLPanel.Controls.Count == 1)
                    {
                        _queryLines[queryLineIndex] = "IF " + text + ')';
                    }
                    else
                    {
                        _queryLines[queryLineIndex] = "IF " + text;
                    }
                }
                else
                {
                    // A later condition takes over the closing ')': the bracket is stripped from
                    // the line above and appended here if this is the last condition. With
                    // conditions A and B, editing B turns "IF A)" into "IF A" and writes "\tB)".
                    if (queryLineIndex > 0)
                        if (_queryLines[queryLineIndex - 1][_queryLines[queryLineIndex - 1].Length - 1] == ')')
                            _queryLines[queryLineIndex - 1] = _queryLines[queryLineIndex - 1].Remove(_queryLines[queryLineIndex - 1].Length - 1);
                    if (queryLineIndex == ifFLPanel.Controls.Count - 1)
                    {
                        _queryLines[queryLineIndex] = '\t' + text + ')';
                    }
                    else
                    {
                        _queryLines[queryLineIndex] = '\t' + text;
                    }
                }

            }
            else
            {
                // Activity lines carry only a leading tab.
                _queryLines[queryLineIndex] = '\t' + text;
            }
            // Re-rendering replaces the whole text and drops the red marks, so validation runs
            // again to restore them.
            SetLinesToQueryTextBox(_queryLines);
            ValidateQuery();
        }

        /// <summary>
        /// Set query components to lists
        /// </summary>
        /// <param name="rehabQueryPart"></param>
        private void SetRehabQueryLists(IRehabQueryComponent rehabQueryPart)
        {
            // Routes the component to the list for its part type; other types are ignored.
            switch (rehabQueryPart.QueryPartType)
            {
                case QueryComponentType.IF:
                    SetRehabQuery(_conditions, rehabQueryPart);
                    break;
                case QueryComponentType.THEN:
                    SetRehabQuery(_thenActivities, rehabQueryPart);
                    break;
                case QueryComponentType.ELSE:
                    SetRehabQuery(_elseActivities, rehabQueryPart);
                    break;
            }
        }

        /// <summary>
        /// Remove query components from list
        /// </summary>
        /// <param name="queryComponentType"></param>
        /// <param name="index"></param>
        private void RenoveFromRehabQueryLists(QueryComponentType queryComponentType, int index)
        {
            switch (queryComponentType)
            {
                case QueryComponentType.IF:
                    RemoveFromQueryCompoment(_conditions, index);
                    break;
                case QueryComponentType.THEN:
                    RemoveFromQueryCompoment(_thenActivities, index);
                    break;
                case QueryComponentType.ELSE:
                    RemoveFromQueryCompoment(_elseActivities, index);
                    break;
            }
        }

        private void RemoveFromQueryCompoment<T>(List<T> list, int index)
        {
            // Removes only when the list has an entry at that index; a control that never reported
            // a change has no entry.
            if (list.Count > index)
            {
                list.RemoveAt(index);
            }
        }

        private void SetRehabQuery<T>(List<T> list, IRehabQueryComponent rehabQueryPart) where T : class
        {
            // List.Insert accepts an index of at most Count, so a new component is appended only
            // when its SequenceNumber equals the list length. Otherwise the entry at that position
            // is replaced.
            if (list.Count <= rehabQueryPart.SequenceNumber)
            {
                list.Insert(rehabQueryPart.SequenceNumber, rehabQueryPart as T);
            }
            else
            {
                list[rehabQueryPart.SequenceNumber] = rehabQueryPart as T;
            }
        }

        private void SetLinesToQueryTextBox(List<String> linesList)
        {
            StringBuilder sb = new StringBuilder();
            // Every line, the last one included, is followed by '\n'.
            linesList.ForEach(line => { sb.Append(line + '\n'); });
            // Assigning Text discards all earlier coloring.
            queryTextBox.Text = sb.ToString();
        }

        /// <summary>
        /// This method is called after each time the query changes.
        /// It clears validation errors from the line whose validation controll or errors have changed
        /// and calls ColorBackgourngOfQueryTextBox method to validation errors from rest lines
        /// </summary>
        /// <param name="lineIndex"></param>
        private void HandleErrorsAtQueryTextBoxChange(int lineIndex)
        {
            // Drops stored errors for the changed line only. The others are re-colored at the
            // character found at their stored pixel position, because the re-render cleared their
            // coloring.
            _validationErrorTextLocations.RemoveAll(e => e.LineIndex == lineIndex);
            foreach (var validationResult in _validationErrorTextLocations)
            {
                int charIndex = queryTextBox.GetCharIndexFromPosition(validationResult.ErrorRectangle.Location);
                if (charIndex > -1)
                {
                    ColorBackgourndOfQueryTextBox(charIndex, validationResult.ErrorValue.Length);
                }
            }
        }

        /// <summary>
        /// Combo box changed if catalog is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RehabCatalogCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both field arrays are filled before the saved query is read, because AddCondition
            // and AddActivity fill each new control's combos from them.
            _activityFields = GetComboFromCatalogFields().ToArray();
            _conditionalTemplateFieldNames = GetComboFieldsFromTemplate().ToArray();
            if (!ReadQueryConfig((rehabCatalogCombo.SelectedItem as RehabCatalogHeader).Pk))
            {
                // With no saved query, a panel that no longer holds its designer-placed control is
                // cleared and given that control back. A panel that still holds it keeps all its
                // controls. The lines then return to the defaults, and every condition and
                // activity gets the new field lists.
                if (!ifFLPanel.Controls.Contains(queryCondition))
                {
                    RemoveAllControlsFromFlowPanel(ifFLPanel);
                    ifFLPanel.Controls.Add(queryCondition);
                }
                if (!thenFLPanel.Controls.Contains(thenActivity))
                {
                    RemoveAllControlsFromFlowPanel(thenFLPanel);
                    thenFLPanel.Controls.Add(thenActivity);
                }
                if (!elseFLPanel.Controls.Contains(elseActivity))
                {
                    RemoveAllControlsFromFlowPanel(elseFLPanel);
                    elseFLPanel.Controls.Add(elseActivity);
                }
                _queryLines = RehabQueryParser.DefaultQueryLines.ToList();
                queryTextBox.Lines = _queryLines.Select(l => l).ToArray();
                if (ifFLPanel.Controls.Contains(queryCondition))
                {
                    queryCondition.ResetFieldComboBoxItems(_conditionalTemplateFieldNames);
                }
                ifFLPanel.Controls.OfType<QueryCondition>().ForEach(q => { q.ResetFieldComboBoxItems(_conditionalTemplateFieldNames); });
                if (thenFLPanel.Controls.Contains(thenActivity))
                {
                    thenActivity.ResetFieldComboBoxItems(_activityFields);
                }
                thenFLPanel.Controls.OfType<RehabActivity>().ForEach(q => { q.ResetFieldComboBoxItems(_activityFields); });
                if (elseFLPanel.Controls.Contains(elseActivity))
                {
                    elseActivity.ResetFieldComboBoxItems(_activityFields);
                }
                elseFLPanel.Controls.OfType<RehabActivity>().ForEach(q => { q.ResetFieldComboBoxItems(_activityFields); });
            }
        }

        private IEnumerable<QueryConditionField> GetComboFieldsFromTemplate()
        {
            var template = GetTemplateType();
            // Node queries read the node views; every other type reads the section views.
            string detailsName = (_queryBuilderType == SewerItemType.Node ? "detail_n" : "detail_s");
            string statisticsNameName = (_queryBuilderType == SewerItemType.Node ? "grid_n_statistics" : "grid_s_statistics");
            var view = template.Views.FirstOrDefault(v => v.Name == detailsName);
            // Returns no fields when the template has no detail view.
            if (view == null) return Enumerable.Empty<QueryConditionField>();
            // Each column becomes a field, captioned with the value of its first caption item, or
            // null when it has none. The sequence is lazy and is materialized by the caller's
            // ToArray.
            var detailViewQueryFields = view.Columns.Select(v => 
                new QueryConditionField
                {
                    FieldCaption = v.Caption.Items.FirstOrDefault()?.Value,
                    ValueListName = v.ValueListName,
                    FieldName = v.BoundProperty.PropertyName,
                    FieldType = v.DataType,
                    FieldRefersTo = v.BoundProperty.RefersTo
                }
            );
            view = template.Views.FirstOrDefault(v => v.Name == statisticsNameName);
            // The statistics view is optional; without it only the detail fields are returned.
            var statisticsViewQueryFields = view?.Columns.Select(v => 
                new QueryConditionField
                {
                    FieldCaption = v.Caption.Items.FirstOrDefault()?.Value,
                    ValueListName = v.ValueListName,
                    FieldName = v.BoundProperty.PropertyName,
                    FieldType = v.DataType,
                    FieldRefersTo = v.BoundProperty.RefersTo
                } 
            );
            return detailViewQueryFields.Concat(statisticsViewQueryFields ?? Enumerable.Empty<QueryConditionField>());
        }

        private IEnumerable<QueryActivityField> GetComboFromCatalogFields()
        {
            // Uses the combo's index into _catalogHeaders, so a catalog must be selected.
            DataSet m_catalogDS = RehabCatalogProvider.LoadCatalog(_catalogHeaders[rehabCatalogCombo.SelectedIndex]);
            return GetCatalogMethods(m_catalogDS).ToArray();
        }

        private IEnumerable<QueryActivityField> GetCatalogMethods(DataSet m_catalogDS)
        {
            // Yields one activity field per SINGLEMETHOD row and skips rows without SM_Key.
            // SM_WholeLength, SM_FixedPrice and SM_GoverningPosition are read as non-nullable
            // bool, so these rows need values in those columns.
            foreach (DataRow row in m_catalogDS.Tables["SINGLEMETHOD"].Rows)
            {
                if (!row.IsNull("SM_Key"))
                {
                    yield return new QueryActivityField
                    {
                        Pk = row.Field<Guid>("SM_PK"),
                        Type = row.Field<string>("SM_Type"),
                        Text1 = row.Field<string>("SM_Key"),
                        Text2 = row.Field<string>("SM_Text1"),
                        Text3 = row.Field<string>("SM_Text2"),
                        ObjectType = row.Field<long?>("SM_ObjectType"),
                        LengthType = row.Field<string>("SM_LengthType"),
                        DefaultLengthUnit = row.Field<string>("SM_DefaultLengthUnit"),
                        SortOrder = row.Field<int?>("SM_SortOrder"),
                        SysData = row.Field<decimal?>("SM_SysData"),
                        Quantity1 = row.Field<decimal?>("SM_Quantity1"),
                        WorkProc = row.Field<string>("SM_WorkProc"),
                        Position = row.Field<string>("SM_Position"),
                        Unit = row.Field<string>("SM_Unit"),
                        Price1 = row.Field<decimal?>("SM_Price1"),
                        WholeLength = row.Field<bool>("SM_WholeLength"),
                        Color = row.Field<int?>("SM_Color"),
                        FixedPrice = row.Field<bool>("SM_FixedPrice"),
                        TimeStamp = row.Field<DateTime?>("SM_TimeStamp"),
                        GoverningPosition = row.Field<bool>("SM_GoverningPosition")
                    };
                }
            }
        }

        private void ifAddConditionBtn_Click(object sender, EventArgs e)
        {
            AddCondition();
        }

        private void AddCondition(RehabQueryCondition condition = null)
        {
            var queryCondition = new QueryCondition(ifFLPanel.Controls.Count == 0);
            queryCondition.OnQueryChanged = QueryCondition_OnConditionChanged;
            queryCondition.SetTemplate(GetTemplateType());
            int index = AddUserControlAndGetIndex(ifFLPanel, queryCondition);
            if (index > 0)
            {
                _queryLines.Insert(GetQueryLineIndex(QueryComponentType.IF, index), "\t");
            }
            queryCondition.ResetFieldComboBoxItems(_conditionalTemplateFieldNames);
            if (condition != null)
            {
                queryCondition.LoadCondition(condition);
            }
        }

        private void ifRemoveConditionBtn_Click(object sender, EventArgs e)
        {
            RemoveControlFromFlowPanel(ifFLPanel);
        }

        /// <summary>
        /// Helper method for panels
        /// Sets controll index as its tag
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="userControl"></param>
        /// <returns></returns>
        private int AddUserControlAndGetIndex(Panel panel, UserControl userControl)
        {
            // The Tag records the index at insertion. Controls are removed only from the end, so
            // that index stays correct as long as the control is in the panel.
            userControl.Margin = new Padding(0);
            panel.Controls.Add(userControl);
            int index = panel.Controls.Count - 1;
            userControl.Tag = index;
            return index;
        }

        /// <summary>
        /// Removes the last control of a panel and keeps the list and the lines in step. The part
        /// type comes from the control: a QueryCondition is IF, otherwise it is the activity's own
        /// type.
        /// </summary>
        private void RemoveControlFromFlowPanel(Panel panel)
        {
            if (panel.Controls.Count > 0)
            {
                int index = panel.Controls.Count - 1;
                QueryComponentType queryComponentType = (panel.Controls[index] is QueryCondition) ? QueryComponentType.IF : (panel.Controls[index] as RehabActivity).QueryPartType;
                panel.Controls.RemoveAt(index);
                RenoveFromRehabQueryLists(queryComponentType, index);
                // The line index is computed after the control is gone. It is still correct, since
                // a control's line depends only on its own index and the counts of the panels
                // before it.
                index = GetQueryLineIndex(queryComponentType, index);
                if (index == 0 && queryComponentType == QueryComponentType.IF)
                {
                    _queryLines[index] = "IF ()";
                }
                else if (queryComponentType == QueryComponentType.IF)
                {
                    _queryLines[index - 1] += ')';
                    _queryLines.RemoveAt(index);
                }
                else
                {
                    _queryLines.RemoveAt(index);
                }
                SetLinesToQueryTextBox(_queryLines);
                // Errors stored for the removed line's index are dropped and the rest are
                // re-colored.
                HandleErrorsAtQueryTextBoxChange(index);
            }
        }

        private void thenRemoveActionBtn_Click(object sender, EventArgs e)
        {
            RemoveControlFromFlowPanel(thenFLPanel);
        }

        private void elseAddActivityBtn_Click(object sender, EventArgs e)
        {
            AddActivity(QueryComponentType.ELSE);
        }

        private void elseRemoveActionBtn_Click(object sender, EventArgs e)
        {
            RemoveControlFromFlowPanel(elseFLPanel);
        }

        private void thenAddActivityBtn_Click(object sender, EventArgs e)
        {
            AddActivity(QueryComponentType.THEN);
        }

        /// <summary>
        /// Each activity gets a new tab-only line at its computed index, which shifts later lines
        /// down, including the ELSE lines when a THEN activity is added. Field lists are filled
        /// before any stored activity is loaded.
        /// </summary>
        private void AddActivity(QueryComponentType type, RehabQueryActivity activity = null)
        {
            var queryActivity = new RehabActivity();
            queryActivity.OnQueryChanged = QueryCondition_OnConditionChanged;
            queryActivity.QueryPartType = type;
            int index = 0;
            if (type == QueryComponentType.ELSE)
            {
                index = AddUserControlAndGetIndex(elseFLPanel, queryActivity);
            }
            else if (type == QueryComponentType.THEN)
            {
                index = AddUserControlAndGetIndex(thenFLPanel, queryActivity);
            }
            _queryLines.Insert(GetQueryLineIndex(type, index), "\t");
            queryActivity.ResetFieldComboBoxItems(_activityFields);
            if (activity != null)
            {
                queryActivity.LoadActivity(activity);
            }
        }
        #endregion Properties, Variables, Constructors
        
    }
}
