/*
 * Runs a modal editor for one node record, shown as a tree of the node, its inspections, its parts
 * and its connections, next to an edit grid and dockable 2D and 3D previews. The static ShowDialog
 * builds the form, attaches the NodeWizardModel and, for a new node, asks for a preset.
 * PrepareViews then builds the section nodes, fills them from the preset and the model, and
 * validates. Each tree row wraps a model row in a NodeWizardRowModel whose RowChanged event
 * triggers revalidation, tree icon and text refreshes and preview updates. The template, the
 * cached column sets, the validator and the _initializing flag are shared by all of these steps.
 * OK runs the validity, duplicate and save steps before the dialog closes.
 */
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Extensions;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using ValvaRia.SharedResources;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation;
using static TORLATIX.Core.Messaging;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.App.ValvaRia.VX.ManholeControls;
using ValvaRia.Core.Models;
using ValvaRia.Core.Models.Extensions;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// Node Editor/Creator
    /// </summary>
    public class NodeWizard : Form
    {
        #region Fields

        /// <summary>
        /// Scope passed to every Translation.Txt and Translation.Msg call in this form, so all
        /// captions and messages are looked up under this one name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ManholeWizardDialog";

        /// <summary>
        /// Appended to the "NODINSP" key when an inspection's INS_Type is "CLN", so GetColumns
        /// caches and looks up the cleaning column set separately from the normal inspection
        /// columns.
        /// </summary>
        private const string cleaningSuffix = "_cln";
        //Toggled to false if anything is not valid
        private bool _treeValid;
        /// <summary>
        /// Assigned only through the Model setter, which also subscribes the node, part and entry
        /// change events; everything else reads this field.
        /// </summary>
        private NodeWizardModel _model;
        /// <summary>
        /// True while the tree is being built or rebuilt; AddTreeNode then neither appends the
        /// "(new)" suffix nor selects the node it adds.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Set when the template name contains "MACP" (case-sensitive); MACP templates get
        /// predefined parts, no part placeholder, no part deletion and stricter save validation.
        /// </summary>
        private bool _isMACP;
        /// <summary>
        /// Set from the trimmed, upper-cased template name containing "MACP-7"; only
        /// InitializeProperties sets it, and it makes InitNodePartsNodes add missing FRA and INS
        /// parts.
        /// </summary>
        private bool _isMACP7;
        /// <summary>
        /// Tree icons: every row and section node carries one of these two as its first left image,
        /// set through SetImage according to IsValid.
        /// </summary>
        private readonly Image _invalidImage = global::ValvaRia.SharedResources.Resources.Icon16x16("node_data_red_cross");
        private readonly Image _validImage = global::ValvaRia.SharedResources.Resources.Icon16x16("node_data_green_tick");
        /// <summary>
        /// Icon of the empty "add" placeholder child that InsertObjectAddingTreeNode puts at the
        /// end of a section.
        /// </summary>
        private readonly Image _newImage = global::ValvaRia.SharedResources.Resources.Icon16x16("general_add");
        /// <summary>
        /// Shown in the preset status picture box after a preset save succeeds or is cancelled.
        /// </summary>
        private readonly Image _presetOK = global::ValvaRia.SharedResources.Resources.Icon16x16("node_data_save_ok");
        private readonly Image _presetInvalid = global::ValvaRia.SharedResources.Resources.Icon16x16("exclamation_mark_grey");
        /// <summary>
        /// A single validator shared by all rows; callers set the columns with ChangeColumns and
        /// the row with ChangeObject before each Validate, so the order of those three calls
        /// matters.
        /// </summary>
        private ObjectEditValidation _objectValidation;
        /// <summary>
        /// Id and key pairs of the caller's grid rows with a non-empty key; the navigation combo
        /// box shows Item2 and is refiltered from this array while typing.
        /// </summary>
        private Tuple<Guid, string>[] _nodeKeys;
        /// <summary>
        /// Value list of NOP_Type; items are matched by Key or InternalKey, and the text of the
        /// first value item is what the tree shows for a part.
        /// </summary>
        private TemplateValueList _partTypeList;
        private readonly string _selectPartTypeMsg = Translation.Txt("TORLATIX.App.ValvaRia.VX.ManholeWizardDialog", "SelectPartType", "Select part type:");
        /// <summary>
        /// Mouse position recorded on left mouse down; OnTreeDataViewMouseMove starts a drag only
        /// once the pointer leaves a small box around it.
        /// </summary>
        private Point _dragStartMousePosition;
        /// <summary>
        /// The caller's node grid; navigation moves its active row, SetUpControls reads its row
        /// keys, and Save refreshes the validation cell of its active row.
        /// </summary>
        private UltraGrid _nodesGrid;
        /// <summary>
        /// The "NODPART" section node; its Enabled flag follows the node type, and
        /// DeleteAllNodeParts and CanChangeNodeType count its children.
        /// </summary>
        private UltraTreeNode _nodePartNode;
        private readonly string HIDE_3DPREVIEW_SETTING = "HIDE_3DPREVIEW_SETTING";
        /// <summary>
        /// Suffix of the placeholder child key, which has the form "SECTIONKEY|ADD_NODE"; code that
        /// walks section children skips nodes whose key ends with it, and AddTreeNode inserts rows
        /// before it.
        /// </summary>
        private readonly string ADD_NODE = "ADD_NODE";
        /// <summary>
        /// Created lazily by UpdatePresetStatus and reused to hide the preset status after a delay.
        /// </summary>
        private Timer _timerPresetStatus;
        /// <summary>
        /// Preset picked in the preset dialog for a new node; SavePreset replaces it with a new
        /// preset built from the current data.
        /// </summary>
        private ManholePreset _currentPreset;
        /// <summary>
        /// When false, only the parts and connections a preset defines are created, with no preset
        /// values copied into header, inspection, part or entry fields.
        /// </summary>
        private bool _loadFullPreset;
        /// <summary>
        /// Presets loaded in the constructor, then replaced by the list the preset dialog returns;
        /// SavePreset edits this list and writes all of it back.
        /// </summary>
        private List<ManholePreset> _allPresets;
        /// <summary>
        /// Every NodeWizardRowModel wrapper currently attached to the tree; ClearTree and Dispose
        /// detach their TemplateChanged handlers, and EvaluateTemplateConditions searches it for
        /// condition values.
        /// </summary>
        private List<NodeWizardRowModel> _allWizardRowModels = new List<NodeWizardRowModel>();

        /// <summary>
        /// Field names copied from an existing "COV" part into a frame part ("FRA") that
        /// AddMissingPredefiniedNodeParts creates.
        /// </summary>
        private List<string> _frameFieldNamesToCopy = new List<string>
        {
            "V_NOP_FrameConditionBroken", "V_NOP_FrameConditionCoated", "V_NOP_FrameConditionCorroded", "V_NOP_FrameConditionCracked", "V_NOP_FrameConditionMissing", "V_NOP_FrameConditionSound",
            "V_NOP_SealConditionCracked", "V_NOP_SealConditionLoose", "V_NOP_SealConditionMissing", "V_NOP_SealConditionOffset", "V_NOP_SealConditionSound",
            "NOP_Material2", "NOP_DepthTo", "NOP_Entry", "NOP_HoleDia", "NOP_HoleWidth", "NOP_Height", "NOP_InvertLevel", "NOP_Sealing"
        };

        /// <summary>
        /// Field names copied from an existing "COV" part into an insert part ("INS") that
        /// AddMissingPredefiniedNodeParts creates.
        /// </summary>
        private List<string> _insertFieldNamesToCopy = new List<string>
        {
            "NOP_InsertType", "V_NOP_InsertConditionCorroded", "V_NOP_InsertConditionCracked", "V_NOP_InsertConditionInsertFell", "V_NOP_InsertConditionLeaking", "V_NOP_InsertConditionPoorlyFitting",
            "V_NOP_InsertConditionSound"
        };

        /// <summary>
        /// Holds designer components created with it, such as the dock manager and context menu,
        /// and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutContent;
        private FlowLayoutPanel flowLayoutBottomButtons;
        private FlowLayoutPanel flowLayoutProfileButtons;
        private TableLayoutPanel tableLayoutBottomButtons;
        private TORLATIX.Core.UI.ButtonBase buttonOK;
        private TORLATIX.Core.UI.ButtonBase buttonCancel;
        private SplitContainer splitContainer3dDetails;
        private GroupBox groupBox3dPreview;
        /// <summary>
        /// 2D preview; PrepareViews gives it a GraphDataProvider and the model, and UpdatePreview
        /// asks it to redraw or mark itself pending.
        /// </summary>
        private Manhole2DControl manhole2DControl;
        /// <summary>
        /// 3D preview; besides redraws it highlights the selected row's entity and is told to zoom
        /// to fit after the tree is rebuilt.
        /// </summary>
        private Manhole3DControl manhole3DControl;
        private SplitContainer splitContainerDetails;
        /// <summary>
        /// Tree of the node (key "NODE") with sections "NODINSP", "NODPART" and "NODENTRY"; row
        /// node keys are the row id strings and their Tag is the NodeWizardRowModel.
        /// </summary>
        private UltraTree treeDataView;
        /// <summary>
        /// Grid editor for the row selected in the tree; its data source and conditional actions
        /// are rebuilt from the template view of that row's type.
        /// </summary>
        private NodeWizardObjectEditDesignerControl editControl;
        private TableLayoutPanel tableLayoutBottomPanel;
        private FlowLayoutPanel flowLayoutBottomSavePreset;
        /// <summary>
        /// Preset name used by SavePreset; PrepareViews fills it with the chosen preset's name for
        /// a new node.
        /// </summary>
        private TextBox txtPresetName;
        protected Button btnSavePreset;
        private ContextMenuStrip contextMenuTree;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private TableLayoutPanel tableLayoutPresets;
        private FlowLayoutPanel flowLayoutBottomPresetStatus;
        private PictureBox picPresetStatus;
        public Label lblPresetStatus;
        /// <summary>
        /// Holds the First, Previous, Next and Last buttons added in InitializeCommands and enabled
        /// or disabled by UpdateNavigationCommands.
        /// </summary>
        private ActionButtonsControl navigationPanel;
        private Panel navigationBoxPanel;
        /// <summary>
        /// Combo box for jumping to another node by key; its items are the tuples in _nodeKeys.
        /// </summary>
        private ComboBox navigationBox;
        /// <summary>
        /// Docks the 2D and 3D preview panes; its layout is applied from the layout profile on load
        /// and saved on closing.
        /// </summary>
        private UltraDockManager dockManager;
        private DockableWindow manhole3DDockableWindow;
        private DockableWindow manhole2DDockableWindow;
        private AutoHideControl _NodeWizardAutoHideControl;
        private UnpinnedTabArea _NodeWizardUnpinnedTabAreaTop;
        private UnpinnedTabArea _NodeWizardUnpinnedTabAreaBottom;
        private UnpinnedTabArea _NodeWizardUnpinnedTabAreaLeft;
        private UnpinnedTabArea _NodeWizardUnpinnedTabAreaRight;
        /// <summary>
        /// Left docking area that holds both preview windows; its size is copied onto the dockable
        /// windows and their controls on load.
        /// </summary>
        private WindowDockingArea windowDockingArea3;
        private ButtonSaveLayout buttonShowHiddenWindows;

        #endregion

        #region Properties

        /// <summary>
        /// Cache of column sets keyed by "NODPART" plus the part type, the entity type name, or
        /// "NODINSP_cln"; ChangeWizardTemplate clears it because the sets come from the template.
        /// </summary>
        private Dictionary<string, IEnumerable<GridColumnInfo>> _columns = new Dictionary<string, IEnumerable<GridColumnInfo>>();

        /// <summary>
        /// Write-only; ShowDialog sets it once per form, and Dispose releases the model's handlers
        /// through DetachEventHandlers.
        /// </summary>
        private NodeWizardModel Model
        {
            set
            {
                _model = value;
                _model.NodePartChanged += OnSelectedChanged;
                _model.NodeEntryChanged += OnSelectedChanged;
                _model.NodeChanged += OnNodeChanged;

                // update font
                editControl.UpdateFont(_model.GridEditFont);
                // Keeps the tree text the same point size as the edit grid font given by the
                // model.
                treeDataView.Override.NodeAppearance.FontData.SizeInPoints = _model.GridEditFont.SizeInPoints;
            }
        }

        /// <summary>
        /// Decides whether add placeholders are created: false in viewer mode, and otherwise true
        /// only if license feature 1002 reports Valid.
        /// </summary>
        private bool CanAddNewRecords => !Super.ViewerMode && TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1002).Value == TORLATIX.Net.Enums.LicResult.Valid;

        /// <summary>
        /// Raised by the model when another node becomes current; the model loads that node's data
        /// and the whole tree, validation and preview are rebuilt before the combo box shows the
        /// new key.
        /// </summary>
        private void OnNodeChanged(object sender, Guid e)
        {
            _model.SetNodeData();
            ReinitializeView();
            navigationBox.Text = _model.CurrentNode.OBJ_Key;
        }

        /// <summary>
        /// Looked up by key on each access, so it exists only after CreateTreeStructure has added
        /// the "NODE" node.
        /// </summary>
        private UltraTreeNode RootNode => treeDataView.Nodes["NODE"];

        #region Template & property restrictions

        /// <summary>
        /// Starts as the template of the current project's template node; ChangeWizardTemplate
        /// replaces it when a row switches to another template.
        /// </summary>
        public WCTemplate Template { get; private set; } = TemplateCatalogProvider.GetWCTemplate(TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateNode.Id());
        private bool _canAddEntries = true;

        /// <summary>
        /// A flag is true only when its view exists and has at least one column; a missing view or
        /// column list yields null, and null &gt; 0 is false.
        /// </summary>
        private void SetModuleRestrictionsFromTemplate()
        {
            _canAddParts = Template.Views.FirstOrDefault(t => t.Name == "detail_n_part_ukn")?.Columns?.Count > 0;
            _canAddEntries = Template.Views.FirstOrDefault(t => t.Name == "detail_n_entry")?.Columns?.Count > 0;
        }

        /// <summary>
        /// Starts from the template flags and leaves the parts flag as it is. For entries it scans
        /// every column action that sets a connection option; a condition counts only when a loaded
        /// row of the named object type exists. The first fulfilled condition of an action copies
        /// that action's Connections value, and a later action overrides an earlier one. Example: a
        /// NODE row's value fulfils a condition whose action has Connections false, so entries
        /// cannot be added.
        /// </summary>
        private void EvaluateTemplateConditions(out bool addPartsAllowed, out bool addEntriesAllowed)
        {
            addPartsAllowed = CanAddParts;
            addEntriesAllowed = CanAddEntries;

            if (!addPartsAllowed && !addEntriesAllowed)
            {
                return;
            }

            if (addEntriesAllowed)
            {
                // Flattens all views' columns into their action groups and keeps only the groups
                // whose actions specify a connection setting.
                List<TemplateColumnAction> entryConditionActions = Template.Views.SelectMany(view => view.Columns.Select(column => column.ColumnActions)).SelectMany(t => t.Actions).Where(t => t.Actions.Any(action => action.IsConnectionsSpecified)).ToList();
                bool enableConnections = true;

                foreach (TemplateColumnAction columnAction in entryConditionActions)
                {
                    foreach (global::ValvaRia.Core.Models.Conditions.PropertyCondition cond in columnAction.Conditions)
                    {
                        // Matches the row by type name, for example a condition bound to NODE
                        // reads the node row; with several rows of the same type only the first is
                        // tested.
                        NodeWizardRowModel rowModel = _allWizardRowModels.FirstOrDefault(t => t.Type.Name == cond.BoundProperty.ObjectName);

                        if (rowModel == null)
                        {
                            continue;
                        }

                        object value = rowModel.GetValue(cond.BoundProperty.PropertyName);

                        if (cond.IsFulfilled(value))
                        {
                            // The break leaves only the condition loop, so the outer loop goes on
                            // and the last action with a fulfilled condition decides the result.
                            enableConnections = columnAction.Actions.First(t => t.IsConnectionsSpecified).Connections;

                            break;
                        }
                    }
                }

                addEntriesAllowed = enableConnections;
            }
        }

        /// <summary>
        /// Reads the template on each access, so the value follows template switches made by
        /// ChangeWizardTemplate.
        /// </summary>
        public bool CanAddEntries
        {
            get
            {
                SetModuleRestrictionsFromTemplate();
                return _canAddEntries;
            }
        }

        private bool _canAddParts = true;

        public bool CanAddParts
        {
            get
            {
                SetModuleRestrictionsFromTemplate();
                return _canAddParts;
            }
        }

        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Private; only ShowDialog creates the form. Loading the presets starts first so it can
        /// run while the controls are built; InitializeComponent must come before the other steps
        /// because they use its controls.
        /// </summary>
        private NodeWizard(UltraGrid nodesGrid)
        {
            StartPosition = FormStartPosition.CenterParent;

            //load node presets from xml file
            System.Threading.Tasks.Task<List<ManholePreset>> presetLoadTask = ManholePreset.LoadPresetsAsync();

            _nodesGrid = nodesGrid;

            this.Icon = VxIconProvider.GetIcon();

            InitializeComponent();

            InitializeCommands();

            InitTranslations();

            InitializeProperties();

            AttachEventHandlers();

            SetUpControls();

            LoadFormSettings();

            // Waits for the preset load; Task.Result blocks the UI thread until it ends and
            // rethrows a load failure wrapped in an AggregateException.
            _allPresets = presetLoadTask.Result;
        }

        /// <summary>
        /// Sets the tree draw filter, hides the editor's action panel, disables OK in viewer mode
        /// and fills the navigation combo box from the caller's grid.
        /// </summary>
        private void SetUpControls()
        {
            treeDataView.DrawFilter = new NodeWizardDrawFilter();
            editControl.ActionPanel.Visible = false;
            buttonOK.Enabled = !Super.ViewerMode;

            // Casts each row's ListObject to NodeRowModel and leaves out rows whose key is null or
            // empty.
            _nodeKeys = _nodesGrid.Rows.Where(r => !string.IsNullOrEmpty(((NodeRowModel)r.ListObject).Key))
                .Select(r =>
                {
                    NodeRowModel row = (NodeRowModel)r.ListObject;
                    return new Tuple<Guid, string>(row.Id, row.Key);
                }).ToArray();

            navigationBox.Items.AddRange(_nodeKeys);

            // The combo box shows the key (Item2) and carries the row id (Item1) as its value.
            navigationBox.DisplayMember = "Item2";
            navigationBox.ValueMember = "Item1";
        }

        private void LoadFormSettings()
        {
            LayoutProfile.ApplySettingsToForm(this, dockManager);
            LoadDockableWindowSize(manhole2DDockableWindow);
            LoadDockableWindowSize(manhole3DDockableWindow);
        }

        /// <summary>
        /// Makes a dockable window and each of its direct child controls as large as the docking
        /// area, so both previews fill it on load.
        /// </summary>
        private void LoadDockableWindowSize(DockableWindow dockableWindow)
        {
            IEnumerable<Control> dockableWindowControls = dockableWindow.Controls.Cast<Control>();

            dockableWindow.Size = windowDockingArea3.Size;

            dockableWindowControls.ForEach(c => c.Size = windowDockingArea3.Size);
        }

        /// <summary>
        /// The validator starts with an empty column list because every validation call sets its
        /// own columns first.
        /// </summary>
        private void InitializeProperties()
        {
            _objectValidation = new ObjectEditValidation(Template, new List<GridColumnInfo>(), null);
            _partTypeList = Template.GetValueList("NODPART", "NOP_Type", "detail_n_part_ukn");
            _isMACP = Template.Name.Contains("MACP");
            // Only the "MACP-7" check trims and upper-cases the name; the "MACP" check above is
            // case-sensitive.
            _isMACP7 = Template.Name.Trim().ToUpperInvariant().Contains("MACP-7");
        }

        /// <summary>
        /// Entry point for callers. For a new node the preset dialog is shown first, and if it does
        /// not return OK the wizard is disposed without being shown and Cancel is returned.
        /// </summary>
        internal static DialogResult ShowDialog(Form parent, NodeWizardModel wizardModel, UltraGrid nodesGrid, Guid? selectedRowId = null)
        {
            using (NodeWizard form = new NodeWizard(nodesGrid))
            {
                form.Owner = parent;
                // Set before the preset check because IsNewNode is read from the model and
                // PrepareViews needs it.
                form.Model = wizardModel;
                // If a new node was created by the user, a preset needs to be chosen
                if (wizardModel.IsNewNode && form.SelectPreset() != DialogResult.OK)
                {
                    return DialogResult.Cancel;
                }

                form.PrepareViews();

                if (selectedRowId != null)
                {
                    // Runs after PrepareViews because tree nodes keyed by row id exist only then;
                    // if no node matches, the selection stays on the root.
                    form.TrySelectRow(selectedRowId.Value);
                }

                DialogResult result;
                try
                {
                    // The finally block sends the restart message even when ShowDialog throws, so
                    // preview updating elsewhere is resumed.
                    Messaging.SpreadMessage(form, Messages.StartUpdatingPreview);
                    result = form.ShowDialog();
                }
                finally
                {
                    Messaging.SpreadMessage(form, Messages.RestartUpdatingPreview);
                }

                return result;
            }
        }

        #endregion

        #region ButtonMethods

        /// <summary>
        /// Adds four navigation buttons sharing one ItemOptions, in the order Last, Next, Previous,
        /// First; each forwards a grid action to NavigateTo.
        /// </summary>
        private void InitializeCommands()
        {
            ItemOptions opt = new ItemOptions
            {
                Align = Alignment.Left,
                Size = new Size(24, 24),
                AcceptFocus = false,
                Margin = new Padding(0, 0, 6, 0)
            };

            ActionItem actionLastItem = ActionItem.MoveToLastItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Last", "Last"),
                 () =>
                 {
                     NavigateTo(UltraGridAction.LastRowInBand);
                 });
            actionLastItem.Options = opt;
            navigationPanel.Add(actionLastItem);

            ActionItem actionNextItem = ActionItem.MoveToNextItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Next", "Next"),
                 () =>
                 {
                     NavigateTo(UltraGridAction.NextRow);
                 });
            actionNextItem.Options = opt;
            navigationPanel.Add(actionNextItem);

            ActionItem actionPreviousItem = ActionItem.MoveToPreviousItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_Previous", "Previous"),
                 () =>
                 {
                     NavigateTo(UltraGridAction.PrevRow);
                 });
            actionPreviousItem.Options = opt;
            navigationPanel.Add(actionPreviousItem);

            ActionItem actionFirstItem = ActionItem.MoveToFirstItem(Translation.Txt(CLASS_NAME, "ButtonNavigation_First", "First"),
             () =>
             {
                 NavigateTo(UltraGridAction.FirstRowInBand);
             });
            actionFirstItem.Options = opt;
            navigationPanel.Add(actionFirstItem);
        }

        /// <summary>
        /// Enables buttons by the position of the grid's active row among the filtered non-group-by
        /// rows: with a single row all four are off, on the first row First and Previous are off,
        /// on the last row Last and Next are off, and otherwise all are on.
        /// </summary>
        protected void UpdateNavigationCommands()
        {
            if (_nodesGrid.Rows.GetFilteredInNonGroupByRows().Count() == 1)
            {
                navigationPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;
            }
            else if (_nodesGrid.ActiveRow == _nodesGrid.Rows.GetFilteredInNonGroupByRows().First())
            {
                navigationPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_LAST").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_NEXT").Enabled = true;
            }
            else if (_nodesGrid.ActiveRow == _nodesGrid.Rows.GetFilteredInNonGroupByRows().Last())
            {
                navigationPanel.GetItem("ACTION_GOTO_FIRST").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
                navigationPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;
            }
            else
            {
                navigationPanel.GetItem("ACTION_GOTO_FIRST").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_LAST").Enabled = true;
                navigationPanel.GetItem("ACTION_GOTO_NEXT").Enabled = true;
            }
        }

        /// <summary>
        /// Called by PrepareViews for a new node, which turns all four navigation buttons off.
        /// </summary>
        protected void DisableNavigationCommands()
        {
            navigationPanel.GetItem("ACTION_GOTO_FIRST").Enabled = false;
            navigationPanel.GetItem("ACTION_GOTO_PREVIOUS").Enabled = false;
            navigationPanel.GetItem("ACTION_GOTO_LAST").Enabled = false;
            navigationPanel.GetItem("ACTION_GOTO_NEXT").Enabled = false;
        }

        /// <summary>
        /// Commits the edit grid first so that HasChanges sees a pending cell, then lets
        /// HandleChanges ask about saving; a true result stops the navigation. First and Last
        /// select and activate a row directly, while Next and Previous go through the grid's
        /// PerformAction.
        /// </summary>
        protected void NavigateTo(UltraGridAction navigationAction)
        {
            editControl.Grid.UpdateData();

            //delete empty node if changes are made
            if (_model.HasChanges())
            {
                if (HandleChanges()) return;
            }

            if (navigationAction == UltraGridAction.LastRowInBand || navigationAction == UltraGridAction.FirstRowInBand)
            {
                UltraGridRow row = navigationAction == UltraGridAction.LastRowInBand ? _nodesGrid.Rows.GetFilteredInNonGroupByRows().Last() : _nodesGrid.Rows.GetFilteredInNonGroupByRows().First();
                row.Selected = true;
                row.Activate();
            }
            else
            {
                _nodesGrid.PerformAction(navigationAction);
            }
        }

        /// <summary>
        /// Rebuilds the tree after a node switch. _initializing suppresses "(new)" suffixes and
        /// auto-selection while rows are added, and BeginUpdate and EndUpdate batch the redraw;
        /// navigation buttons are updated only for an existing node.
        /// </summary>
        private void ReinitializeView()
        {
            _initializing = true;

            treeDataView.BeginUpdate();
            RootNode.Text = _model.CurrentNode.OBJ_Key;
            ClearTree();
            PopulateTree();
            ValidateTree();
            if (!_model.IsNewNode)
            {
                UpdateNavigationCommands();
            }

            _initializing = false;
            treeDataView.EndUpdate();

            manhole3DControl.SetToZoomToFitOnRedraw();

            // Shows the node row in the editor directly instead of relying on a selection event.
            ShowRowDetails((NodeWizardRowModel)RootNode.Tag);

            UpdatePreview();
        }

        /// <summary>
        /// Removes row nodes but keeps the section nodes and their add placeholders, so
        /// CreateTreeStructure is not needed again; wrappers are detached first so they stop
        /// raising TemplateChanged into this form.
        /// </summary>
        private void ClearTree()
        {
            foreach (NodeWizardRowModel rowModel in _allWizardRowModels)
            {
                rowModel.DetachTemplateChanged();
            }

            _allWizardRowModels.Clear();

            RemoveChildren(treeDataView.GetNodeByKey("NODINSP"));
            RemoveChildren(treeDataView.GetNodeByKey("NODPART"));
            RemoveChildren(treeDataView.GetNodeByKey("NODENTRY"));
        }

        /// <summary>
        /// Walks backwards so removing a child does not shift the indexes still to be visited;
        /// children whose key ends with ADD_NODE stay.
        /// </summary>
        private void RemoveChildren(UltraTreeNode node)
        {
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
            {
                UltraTreeNode child = node.Nodes[i];
                if (child.Key.EndsWith(ADD_NODE) != true)
                {
                    child.Remove();
                }
            }
        }

        #endregion

        #region OtherEventMethods

        /// <summary>
        /// Sets the title, the delete menu text and the tooltip of the show-hidden-windows button
        /// from translations.
        /// </summary>
        private void InitTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "NodeWizardTitle", "ValvaRia VX Node Wizard");
            deleteToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "DeleteMenuItem", "Delete");

            TORLATIX.Net.UI.ToolTipManager toolTipManager = new TORLATIX.Net.UI.ToolTipManager();
            toolTipManager.Set(buttonShowHiddenWindows, Translation.Txt(CLASS_NAME, "ShowHiddenWindows", "Show Hidden Windows"));
        }

        /// <summary>
        /// Called once from the constructor, so each handler is attached exactly once per form.
        /// </summary>
        private void AttachEventHandlers()
        {
            btnSavePreset.Click += OnSavePresetClick;
            buttonOK.Click += OnOKClick;
            buttonCancel.Click += OnCancelClick;
            deleteToolStripMenuItem.Click += OnDeleteToolStripMenuItemClick;
            treeDataView.MouseDown += OnTreeDataViewMouseDown;
            treeDataView.MouseMove += OnTreeDataViewMouseMove;
            treeDataView.DragDrop += OnTreeDataViewDragDrop;
            treeDataView.DragOver += OnTreeDataViewDragOver;
            treeDataView.AfterSelect += OnTreeViewAfterSelect;
            treeDataView.MouseDoubleClick += OnTreeViewDoubleClick;
            treeDataView.MouseClick += OnTreeDataViewMouseClick;
            treeDataView.KeyDown += OnTreeDataViewKeyDown;
            Shown += OnNodeWizardShown;
            FormClosing += OnNodeWizardClosing;
            editControl.Grid.BeforeCellUpdate += Grid_BeforeCellUpdate;
            editControl.Grid.AfterCellUpdate += Grid_AfterCellUpdate;
            editControl.Grid.DoubleClickCell += OnDoubleClickCell;
            navigationBox.SelectedIndexChanged += NavigationBoxSelectedIndexChanged;
            navigationBox.TextUpdate += NavigationBoxTextUpdate;
            buttonShowHiddenWindows.Click += buttonShowHiddenWindows_Click;
        }

        /// <summary>
        /// Asks before a node type change that would delete node parts and cancels the cell update
        /// if the user declines; other columns pass unchanged.
        /// </summary>
        private void Grid_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            // The basic rule is:
            // If we want to convert a node that has node parts from manhole to chamber, we should first ask the user if he really wants to do this because deleting all node parts is irreversible

            if (e.Cell.Column.Key == "OBJ_Type" && !CanChangeNodeType(e.NewValue as string))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs after the new OBJ_Type value is stored, deleting parts and disabling the parts
        /// section when the new type has no parts.
        /// </summary>
        private void Grid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "OBJ_Type")
            {
                HandleNodeTypeChange(e.Cell.Value as string);
            }
        }

        /// <summary>
        /// Selecting a key in the combo box selects and activates the matching row in the caller's
        /// grid.
        /// </summary>
        private void NavigationBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that is not one of the tuples, or no selection, gives null and does
            // nothing.
            Guid? selectedPk = (navigationBox.SelectedItem as Tuple<Guid, string>)?.Item1;

            if (selectedPk != null)
            {
                UltraGridRow selectedRow = _nodesGrid.Rows.FirstOrDefault(r => ((NodeRowModel)r.ListObject).Id == selectedPk);

                if (selectedRow != null)
                {
                    selectedRow.Selected = true;
                    selectedRow.Activate();
                }
            }
        }

        /// <summary>
        /// A null type counts as a type without parts, so the parts are deleted and the section is
        /// disabled.
        /// </summary>
        private void HandleNodeTypeChange(string value)
        {
            bool hasNodeParts = value != null && !ObjectCreator.NodeTypesWithoutNodeParts.Contains(value);

            if (!hasNodeParts)
            {
                DeleteAllNodeParts();
            }

            _nodePartNode.Enabled = hasNodeParts;
        }

        /// <summary>
        /// Allows the change without asking when the new value is null, when the new type still has
        /// parts, or when the parts section has at most countDefaultParts children. Otherwise the
        /// user confirms. Example: the section holds two parts and the add placeholder (three
        /// children), and the new type is in NodeTypesWithoutNodeParts, so the OK/Cancel question
        /// is shown.
        /// </summary>
        private bool CanChangeNodeType(string newValue)
        {
            const int countDefaultParts = 1;

            if (newValue == null || !ObjectCreator.NodeTypesWithoutNodeParts.Contains(newValue) || _nodePartNode.Nodes.Count <= countDefaultParts)
            {
                //the change of node type is allowed
                return true;
            }

            string mssg = Translation.Txt(CLASS_NAME, "ConfirmDeleteNodePartsOnNoteTypeChange", "Changing manhole type will delete all parts of the node.\nDo you want to continue?");
            return VXMessageBox.Show(this, mssg, Text, MessageBoxButtons.OKCancel) == DialogResult.OK;
        }

        /// <summary>
        /// Yes saves and cancels navigation only if saving fails; No returns false, so navigation
        /// goes on without saving; Cancel, the default button, returns true.
        /// </summary>
        private bool HandleChanges()
        {
            //Data was modified, ask user what to do
            bool cancelNavigation = false;

            switch (VXMessageBox.Show(
                Translation.Msg(CLASS_NAME, "NodeWizardDataModified",
                    "Data was modified.\r\nDo you wish to save changes?"), TORLATIXCommon.Application.Title,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3))
            {
                case DialogResult.Cancel:
                    cancelNavigation = true;
                    break;
                case DialogResult.Yes:
                    cancelNavigation = !Save();
                    break;
            }

            return cancelNavigation;
        }

        /// <summary>
        /// The selected preset, the full-load flag and the dialog's preset list are read even when
        /// the dialog is cancelled, though ShowDialog returns before using them in that case.
        /// </summary>
        private DialogResult SelectPreset()
        {
            DialogResult dialogResult;
            using (NodePresetDialog frmLdPreset = new NodePresetDialog(_allPresets))
            {
                dialogResult = frmLdPreset.ShowDialog();
                _currentPreset = frmLdPreset.SelectedPreset;
                _loadFullPreset = frmLdPreset.LoadFullPreset;
                _allPresets = frmLdPreset.Presets;
            }
            return dialogResult;
        }

        /// <summary>
        /// Prepares a freshly shown wizard. The order matters: previews get their providers and
        /// model before the tree exists, the section nodes are created before preset rows are
        /// added, and PopulateTree and ValidateTree run while _initializing is still true.
        /// </summary>
        private void PrepareViews()
        {
            _initializing = true;

            if (_model.IsNewNode)
            {
                DisableNavigationCommands();
                txtPresetName.Text = _currentPreset.Name;
            }
            else
            {
                UpdateNavigationCommands();
            }

            // select current Node in combobox
            navigationBox.SelectedItem = _nodeKeys?.FirstOrDefault(nodeKey => nodeKey.Item1 == _model.CurrentNode.OBJ_PK);

            buttonOK.Enabled = !Super.ViewerMode;

            //initialize 3d view and reset camera position
            manhole3DControl.DataProvider = new Node3DDataProvider(_model, TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase, TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateNode.Id(), TORLATIX.ValvaRia.WCProject.CurrentProject.HasGroup, TORLATIX.ValvaRia.WCProject.CurrentProject.IsStrang);
            manhole3DControl.SetModel(_model);

            //initialize 2d view
            manhole2DControl.DataProvider = new GraphDataProvider(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase, TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateNode.Id(), TORLATIX.ValvaRia.WCProject.CurrentProject.HasGroup, TORLATIX.ValvaRia.WCProject.CurrentProject.IsStrang);
            manhole2DControl.SetModel(_model);
            UpdatePreview();

            CreateTreeStructure();

            //Insert preset objects
            if (_model.IsNewNode)
            {
                // Preset rows are added to the model collections here and get their tree nodes
                // later in PopulateTree.
                LoadDataFromPreset();
            }

            PopulateTree();
            ValidateTree();
            _initializing = false;

            // MACP templates show the current inspection in the node form's window text.
            if (_isMACP)
            {
                ((NodeForm)TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm).UpdateWindowText(_model.CurrentInspection as NODINSP);
            }
        }

        /// <summary>
        /// Each preview either redraws now or marks itself pending, so calling this often is
        /// expected.
        /// </summary>
        private void UpdatePreview()
        {
            manhole2DControl.UpdateOrSetPending();
            manhole3DControl.UpdateOrSetPending();
        }

        /// <summary>
        /// Creates the root and the three section nodes once per form; add placeholders appear only
        /// when new records may be added, for parts only when the model allows them and the
        /// template is not MACP, and for connections only when the model allows entries.
        /// </summary>
        private void CreateTreeStructure()
        {
            // NODE
            treeDataView.Nodes.Add("NODE", _model.CurrentNode.OBJ_Key).Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            //NODINSP
            bool canAddNewRecords = CanAddNewRecords;
            UltraTreeNode inspections = RootNode.Nodes.Add("NODINSP", Translation.Txt(CLASS_NAME, "InspNode", "Inspections"));
            inspections.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            if (canAddNewRecords)
            {
                InsertObjectAddingTreeNode(inspections);
            }

            //NODPART
            _nodePartNode = RootNode.Nodes.Add("NODPART", Translation.Txt(CLASS_NAME, "PartNode", "Node Parts"));
            _nodePartNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            if (canAddNewRecords && _model.CanAddParts && !_isMACP)
            {
                InsertObjectAddingTreeNode(_nodePartNode);
            }

            //NODENTRY
            UltraTreeNode connections = RootNode.Nodes.Add("NODENTRY", Translation.Txt(CLASS_NAME, "EntryNode", "Connections"));
            connections.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            if (canAddNewRecords && _model.CanAddEntries)
            {
                InsertObjectAddingTreeNode(connections);
            }
        }

        /// <summary>
        /// Copies header values only for a full preset load; MACP templates create one part per
        /// part type instead of the preset's part list, and connections are always taken from the
        /// preset.
        /// </summary>
        private void LoadDataFromPreset()
        {
            if (_loadFullPreset)
            {
                SetHeaderData();
            }

            // For MACP templates, node parts are predefined
            if (_isMACP)
            {
                AddBRAREZAPredefinedParts();
            }
            else
            {
                LoadNodePartsFromPreset();
            }

            LoadNodeEntriesFromPreset();
        }

        /// <summary>
        /// Creates one part for each item of the part type value list with sort orders 1, 2, 3 in
        /// list order. With a full load, values come from the first preset part with the same
        /// TypePart; a type with no preset part keeps its defaults.
        /// </summary>
        private void AddBRAREZAPredefinedParts()
        {
            int i = 0;

            foreach (TemplateValueListItem brarezaPart in _partTypeList.Items)
            {
                NodePartRowModel partModel = _model.CreateNewNodePart(brarezaPart.Key, ++i);
                _model.NodeParts.Add(partModel);

                if (_loadFullPreset)
                {
                    ManholePresetPart presetPart = _currentPreset.GetAllParts().FirstOrDefault(part => part.TypePart == brarezaPart.Key);

                    if (presetPart == null)
                    {
                        continue;
                    }

                    foreach (GridColumnInfo column in GetColumns(partModel))
                    {
                        // Reference columns are keyed by their reference name and other columns by
                        // the bound column, matching the keys stored in preset values.
                        string columnKey = column.RefersTo != null ? column.Reference : column.BoundColumn;

                        if (!presetPart.Values.TryGetValue(columnKey, out string value))
                            continue;

                        SetPresetValue(partModel, column, value);
                    }
                }
            }
        }

        /// <summary>
        /// Creates each preset part with the preset's own type and sort order, then copies matching
        /// values when the full preset is loaded.
        /// </summary>
        private void LoadNodePartsFromPreset()
        {
            IEnumerable<ManholePresetPart> allNodeParts = _currentPreset.GetAllParts();

            foreach (ManholePresetPart presetPart in allNodeParts)
            {
                NodePartRowModel createNewNodePart = _model.CreateNewNodePart(presetPart.TypePart, presetPart.SortOrder);
                _model.NodeParts.Add(createNewNodePart);

                if (_loadFullPreset)
                {
                    foreach (GridColumnInfo column in GetColumns(createNewNodePart))
                    {
                        string columnKey = column.RefersTo != null ? column.Reference : column.BoundColumn;

                        if (!presetPart.Values.TryGetValue(columnKey, out string value))
                            continue;

                        SetPresetValue(createNewNodePart, column, value);
                    }
                }
            }
        }

        /// <summary>
        /// A TypeEntry of "INL" creates an inlet row and any other value an outlet row, with the
        /// preset's sort order.
        /// </summary>
        private void LoadNodeEntriesFromPreset()
        {
            IEnumerable<ManholePresetEntry> allEntriesInManhole = _currentPreset.GetAllEntries(ManholePreset.EntryType.All);

            foreach (var presetEntry in allEntriesInManhole)
            {
                NodeEntryRowModel nodeEntryModel = presetEntry.TypeEntry == "INL" ? _model.CreateNewInletRowModel(presetEntry.SortOrder) : _model.CreateNewOutletRowModel(presetEntry.SortOrder);
                _model.NodeEntries.Add(nodeEntryModel);

                if (_loadFullPreset)
                {
                    foreach (GridColumnInfo column in GetColumns(nodeEntryModel))
                    {
                        string columnKey = column.RefersTo != null ? column.Reference : column.BoundColumn;

                        if (!presetEntry.Values.TryGetValue(columnKey, out string value))
                            continue;

                        SetPresetValue(nodeEntryModel, column, value);
                    }
                }
            }
        }

        /// <summary>
        /// Copies HeaderValues into the first node row and InspectionValues into the first
        /// inspection row; a missing node row stops before the inspection, and a missing inspection
        /// skips only that part.
        /// </summary>
        private void SetHeaderData()
        {
            // Set Node and Inspection Header Data //
            NodeRowModel nodeRowModel = _model.Nodes.FirstOrDefault();

            if (nodeRowModel == null)
            {
                return;
            }

            foreach (GridColumnInfo column in GetColumns(nodeRowModel))
            {
                string columnKey = column.RefersTo != null ? column.Reference : column.BoundColumn;

                if (!_currentPreset.HeaderValues.TryGetValue(columnKey, out string value))
                    continue;

                SetPresetValue(nodeRowModel, column, value);
            }

            NodInspRowModel nodInspRowModel = _model.Inspections.FirstOrDefault();

            if (nodInspRowModel == null)
            {
                return;
            }

            foreach (GridColumnInfo column in GetColumns(nodInspRowModel))
            {
                string columnKey = column.RefersTo != null ? column.Reference : column.BoundColumn;

                if (!_currentPreset.InspectionValues.TryGetValue(columnKey, out string value))
                    continue;

                SetPresetValue(nodInspRowModel, column, value);
            }
        }

        /// <summary>
        /// Non-string columns are converted with the column type's converter using the invariant
        /// culture, so the stored text "1.5" becomes 1.5 whatever the UI culture; text the
        /// converter cannot parse makes it throw.
        /// </summary>
        private static void SetPresetValue(EditModelBase rowModel, GridColumnInfo column, string value)
        {
            //numeric or dates
            if (column.DBType != typeof(string))
            {
                TypeConverter converter = TypeDescriptor.GetConverter(column.DBType);
                rowModel.SetValue(column.RefersTo != null ? column.Reference : column.BoundColumn, converter.ConvertFromInvariantString(value));
                return;
            }

            rowModel.SetValue(column.RefersTo != null ? column.Reference : column.BoundColumn, value);
        }

        /// <summary>
        /// Wraps the first node row as the root's Tag and registers it. Without a node row nothing
        /// is added and the sections stay empty. Selecting the root at the end raises AfterSelect,
        /// which shows the node in the editor.
        /// </summary>
        private void PopulateTree()
        {
            NodeWizardRowModel nodeRow = _model.Nodes.FirstOrDefault()?.ToNodeWizardModel();

            if (nodeRow == null)
            {
                return;
            }
            nodeRow.RowChanged += OnWizardRowModelChanged;

            RootNode.Tag = nodeRow;
            _allWizardRowModels.Add(nodeRow);

            InitInspectionsNodes();

            InitNodePartsNodes();

            InitNodeEntriesNodes();

            treeDataView.ExpandAll();
            RootNode.Selected = true;
        }

        /// <summary>
        /// Inspections whose INS_Control is 0 get SetDefaultDateTime before being shown; each tree
        /// node is labelled with INS_Key.
        /// </summary>
        private void InitInspectionsNodes()
        {
            UltraTreeNode inspectionsNode = treeDataView.GetNodeByKey("NODINSP");

            // Inspections
            if (_model.Inspections.Count > 0)
            {
                foreach (NodInspRowModel nodInspRowModel in _model.Inspections)
                {
                    if (((NODINSP)nodInspRowModel.DataObject).INS_Control == 0)
                    {
                        nodInspRowModel.SetDefaultDateTime();
                    }

                    AddTreeNode(inspectionsNode, nodInspRowModel, ((NODINSP)nodInspRowModel.DataObject).INS_Key, null);
                }
            }
        }

        /// <summary>
        /// Labels each part with the value list text for its type, falling back to the raw type
        /// when no item matches; MACP-7 templates then get missing frame and insert parts. A null
        /// OBJ_Type is checked as "CON" when deciding whether the parts section is disabled.
        /// </summary>
        private void InitNodePartsNodes()
        {
            UltraTreeNode npNode = treeDataView.GetNodeByKey("NODPART");

            // NodeParts
            if (_model.NodeParts.Count > 0)
            {
                foreach (NodePartRowModel nodePartRowModel in _model.NodeParts)
                {
                    string partType = ((NODPART)nodePartRowModel.DataObject).NOP_Type;
                    string nodeKey = GetPartTreeNodeKey(partType);
                    AddTreeNode(npNode, nodePartRowModel, nodeKey ?? partType);
                }

                if (_isMACP7)
                {
                    AddMissingPredefiniedNodeParts();
                }
            }

            // If node types are one of the NodeTypesWithoutNodeParts, then node parts shoud be disabled
            NODE nod = _model.CurrentNode;

            if (ObjectCreator.NodeTypesWithoutNodeParts.Contains(nod.OBJ_Type ?? "CON"))
            {
                _nodePartNode.Enabled = false;
                _nodePartNode.Expanded = false;
            }
            else
            {
                _nodePartNode.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a frame part if none has type "FRA" and an insert part if none has type "INS". When
        /// anything was added, every part in tree order is renumbered from 1 so NOP_SortOrder
        /// matches the tree, and the model list is sorted to match.
        /// </summary>
        private void AddMissingPredefiniedNodeParts()
        {
            UltraTreeNode npNode = treeDataView.GetNodeByKey("NODPART");

            // Frame
            bool frameFound = _model.NodeParts.Any(part => ((NODPART)part.DataObject).NOP_Type == "FRA");
            if (!frameFound)
            {
                AddMissingPredefiniedNodeParts_AddNodePart(npNode, "FRA", _frameFieldNamesToCopy);
            }

            // Insert
            bool insertFound = _model.NodeParts.Any(part => ((NODPART)part.DataObject).NOP_Type == "INS");
            if (!insertFound)
            {
                AddMissingPredefiniedNodeParts_AddNodePart(npNode, "INS", _insertFieldNamesToCopy);
            }

            if (!(frameFound && insertFound))
            {
                // re-sort since new nodeparts are always sorted to first position
                int i = 0;
                foreach (UltraTreeNode n in npNode.Nodes)
                {
                    var nodePartRowModel = n.Tag as NodeWizardRowModel;
                    // The placeholder and other nodes without a NODPART row are skipped, so
                    // numbering counts real parts only.
                    var nodePart = nodePartRowModel?.DataObject as NODPART;
                    if (nodePart != null)
                    {
                        nodePart.SetValue("NOP_SortOrder", ++i);
                    }
                }

                _model.NodeParts.Sort();
            }
        }

        /// <summary>
        /// The new part's sort order is the value list OrdinalIndex of its type, or 0 if the type
        /// is missing. Listed fields are copied from the first "COV" part when one exists. Example:
        /// an OrdinalIndex of 3 moves the new tree node to index 2, the third place; an index of 0
        /// leaves it where AddTreeNode put it.
        /// </summary>
        private void AddMissingPredefiniedNodeParts_AddNodePart(UltraTreeNode partsTreeNode, string npType, IEnumerable<string> fieldsToCopy)
        {
            // default sort position
            int insertSortPos = _partTypeList.Items.FirstOrDefault(i => i.Key == npType)?.OrdinalIndex ?? 0;

            NodePartRowModel nodePartRowModel = _model.CreateNewNodePart(npType, insertSortPos);

            string partType = ((NODPART)nodePartRowModel.DataObject).NOP_Type;
            string nodeKey = GetPartTreeNodeKey(partType);

            NodePartRowModel frameModel = _model.NodeParts.FirstOrDefault(p => ((NODPART)p.DataObject).NOP_Type == "COV");
            if (frameModel != null)
            {
                foreach (string fieldName in fieldsToCopy)
                {
                    nodePartRowModel.SetValue(fieldName, frameModel.GetValue(fieldName));
                }
            }

            _model.NodeParts.Add(nodePartRowModel);
            UltraTreeNode added = AddTreeNode(partsTreeNode, nodePartRowModel, nodeKey ?? partType);

            // move added frame at sort position
            if (insertSortPos > 0)
            {
                added.Reposition(partsTreeNode.Nodes, insertSortPos - 1);
            }
        }

        /// <summary>
        /// Returns the text of the first value item for a type matched by InternalKey or Key, or
        /// null when the type is not in the list.
        /// </summary>
        private string GetPartTreeNodeKey(string partType)
        {
            return _partTypeList.Items.FirstOrDefault(item => item.InternalKey == partType || item.Key == partType)?.Value.Items[0].Value;
        }

        /// <summary>
        /// Adds one tree node per connection, labelled with sort order and clock position and
        /// coloured by entry type.
        /// </summary>
        private void InitNodeEntriesNodes()
        {
            UltraTreeNode nodeEntryNode = treeDataView.GetNodeByKey("NODENTRY");

            //NodeEntries
            if (_model.NodeEntries.Count > 0)
            {
                foreach (NodeEntryRowModel nodeEntryRowModel in _model.NodeEntries)
                {
                    {
                        UltraTreeNode treeNode = AddTreeNode(nodeEntryNode, nodeEntryRowModel, GetNodEntryTreeKey(nodeEntryRowModel));
                        SetNodeEntryColor(treeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the label from sort order and clock position, e.g. 2 and 10 give "2  Clock: 10";
        /// a null value leaves its part empty.
        /// </summary>
        private static string GetNodEntryTreeKey(EditModelBase nodEntryModel)
        {
            return $"{nodEntryModel.GetValue("NOE_SortOrder")}  Clock: {nodEntryModel.GetValue("NOE_ClockPosition")}";
        }

        /// <summary>
        /// Inlets ("INL") are drawn in tomato and outlets ("OUL") in royal blue; any other or
        /// missing type is gray, each with a lighter colour when selected.
        /// </summary>
        private static void SetNodeEntryColor(UltraTreeNode treeNode)
        {
            switch ((treeNode.Tag as EditModelBase).GetValue("NOE_Type") as string)
            {
                case "INL":
                    treeNode.Override.NodeAppearance.ForeColor = Color.Tomato;
                    treeNode.Override.SelectedNodeAppearance.ForeColor = Color.DarkSalmon; ;
                    break;

                case "OUL":
                    treeNode.Override.NodeAppearance.ForeColor = Color.RoyalBlue;
                    treeNode.Override.SelectedNodeAppearance.ForeColor = Color.SkyBlue; ;
                    break;

                default:
                    treeNode.Override.NodeAppearance.ForeColor = Color.Gray;
                    treeNode.Override.SelectedNodeAppearance.ForeColor = Color.LightGray; ;
                    break;
            }
        }

        /// <summary>
        /// Adds an empty-text child keyed "SECTIONKEY|ADD_NODE", e.g. "NODPART|ADD_NODE";
        /// double-clicking it creates a record and CreateNewObject reads the section from the part
        /// before the bar.
        /// </summary>
        private UltraTreeNode InsertObjectAddingTreeNode(UltraTreeNode parentNode)
        {
            UltraTreeNode newNode = parentNode.Nodes.Add(parentNode.Key + "|" + ADD_NODE, string.Empty);
            newNode.Override.NodeAppearance.Image = _newImage;

            return newNode;
        }

        /// <summary>
        /// When editing an existing node, a row added after initialization gets the "(new)" suffix.
        /// The row id string becomes the tree key that TrySelectRow looks up. The row is wrapped,
        /// its RowChanged routed to this form and the wrapper registered; outside initialization it
        /// is also selected, which shows it in the editor.
        /// </summary>
        private UltraTreeNode AddTreeNode(UltraTreeNode parentNode, EditModelBase rowModel, string text, Color? color = null)
        {
            if (!_model.IsNewNode && !_initializing)
            {
                // node is going to be newly saved and didn't exist before. Append a suffix.
                text += " " + Translation.Txt(CLASS_NAME, "TreeNodeNewSuffix", "(new)");
            }

            // Bugfix, changes to the MACP-templates permit additions or deletions of objects.
            // Removal was already mentioned in the handler. (Bugfix 192602)
            // Expansion of inspections and entries was blocked from MACP and is now no longer done by means of the is lines.
            int insertPos;
            // Keeps the placeholder last: with children [A, B, placeholder] the count is 3 and the
            // row goes to index 2; with no placeholder at the end it is appended.
            if (parentNode.Nodes.Count == 0 || !parentNode.Nodes[parentNode.Nodes.Count - 1].Key.EndsWith(ADD_NODE))
            {
                insertPos = parentNode.Nodes.Count;
            }
            else
            {
                insertPos = parentNode.Nodes.Count - 1;
            }
            UltraTreeNode treeNode = parentNode.Nodes.Insert(insertPos, rowModel.Id.ToString(), text);

            NodeWizardRowModel nodeWizardModel = rowModel.ToNodeWizardModel();
            nodeWizardModel.RowChanged += OnWizardRowModelChanged;

            treeNode.Tag = nodeWizardModel;

            if (!_initializing)
            {
                treeNode.Selected = true;
            }

            _allWizardRowModels.Add(nodeWizardModel);

            return treeNode;
        }

        /// <summary>
        /// Revalidates the changed row first, then updates by type: connections and parts refresh
        /// their tree node and the previews, and a node change only renames the root.
        /// </summary>
        private void OnWizardRowModelChanged(object sender, EventArgs e)
        {
            NodeWizardRowModel nodeWizardModel = sender as NodeWizardRowModel;
            ValidateChangedAndRefreshTreeStatus(nodeWizardModel);
            if (nodeWizardModel.Type == typeof(NODENTRY))
            {
                UpdateEntryTreeNodeAfterChange(nodeWizardModel);
                UpdatePreview();
            }
            else if (nodeWizardModel.Type == typeof(NODPART))
            {
                UpdatePartTreeNodeAfterChange(nodeWizardModel);
                UpdatePreview();
            }
            else if(nodeWizardModel.Type == typeof(NODE))
            {
                RootNode.Text = nodeWizardModel.GetValue("OBJ_Key")?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Refills the list with keys containing the typed text (case-sensitive), puts the caret
        /// back at the end of the text and opens the drop-down so matches are visible while typing.
        /// </summary>
        private void NavigationBoxTextUpdate(object sender, EventArgs e)
        {
            if (sender is ComboBox navBox)
            {
                navBox.Items.Clear();
                var shownTextInCombobox = _nodeKeys.Where(n => n.Item2.Contains(navBox.Text)).ToArray();
                navBox.Items.AddRange(shownTextInCombobox);
                navBox.SelectionStart = navBox.Text.Length;
                Cursor = Cursors.Default;
                navBox.DroppedDown = true;
            }
        }

        /// <summary>
        /// Works on the selected tree node, which is the row shown in the editor. When
        /// NOE_SortOrder changed, the node moves before the first sibling whose sort order is at
        /// least the new value, or to the last index if none is. Example: entries 1, 2, 3 and the
        /// third set to 2 gives index 1, the second place.
        /// </summary>
        private void UpdateEntryTreeNodeAfterChange(NodeWizardRowModel rowModel)
        {
            // If the sort order has changed, restore the list order
            if (rowModel.IsFieldChanged("NOE_SortOrder"))
            {
                UltraTreeNode node = treeDataView.SelectedNodes[0];
                UltraTreeNode nodEntryTreeNode = treeDataView.GetNodeByKey("NODENTRY");

                int newIndex = Convert.ToInt32(rowModel.GetValue("NOE_SortOrder"));

                int index = nodEntryTreeNode.Nodes.Count - 1;

                foreach (UltraTreeNode childNode in nodEntryTreeNode.Nodes)
                {
                    NodeWizardRowModel childNodeRowModel = childNode.Tag as NodeWizardRowModel;

                    if (childNodeRowModel != null)
                    {
                        int childNodeValue = Convert.ToInt32(childNodeRowModel.GetValue("NOE_SortOrder"));

                        if (newIndex <= childNodeValue)
                        {
                            index = childNode.Index;
                            break;
                        }
                    }
                }

                node.Reposition(nodEntryTreeNode.Nodes, index);

                node.Selected = true;
            }
            else
            {
                treeDataView.SelectedNodes[0].Text = GetNodEntryTreeKey(rowModel); ;
            }

            // Node Text is always updated if sorting changes because it contains the sort order information
            UltraTreeNode treeNode = treeDataView.SelectedNodes[0];
            treeNode.Text = GetNodEntryTreeKey(rowModel);
            SetNodeEntryColor(treeNode);
        }

        /// <summary>
        /// Does nothing unless NOP_Type changed. A new type has its own template view, so the label
        /// is taken from the value list and the editor is rebound to the new type's columns and
        /// started again on the same row.
        /// </summary>
        private void UpdatePartTreeNodeAfterChange(NodeWizardRowModel rowModel)
        {
            if (!rowModel.IsFieldChanged("NOP_Type"))
            {
                return;
            }

            TemplateValueListItem partTemplItem = _partTypeList.Items.FirstOrDefault(item => item.Key.Equals(rowModel.GetValue("NOP_Type")));
            treeDataView.SelectedNodes[0].Text = partTemplItem.Value.Items.FirstOrDefault().Value;

            // If we change a node part (select a different type), the templates of the EditGrid must also be changed
            editControl.Grid.DataSource = new GridModelBindingList<NodeWizardRowModel>(GetColumns(rowModel));
            editControl.CanEdit = rowModel.CanEdit;
            editControl.UpdateEditColumns();
            editControl.Edit(rowModel);
        }

        /// <summary>
        /// Double-clicking an empty editable date cell fills in the current date and time; other
        /// cells and filled dates are left as they are.
        /// </summary>
        protected void OnDoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (e.Cell.Activation == Activation.AllowEdit)
            {
                if (e.Cell.Column.DataType == typeof(DateTime) || e.Cell.Column.DataType == typeof(DateTime?))
                {
                    if (e.Cell.Value == null || e.Cell.Value == DBNull.Value)
                    {
                        e.Cell.Value = DateTime.Now;
                    }
                }
            }
        }

        #endregion

        #region TreeViewMethods

        /// <summary>
        /// Checks if node is valid and updates its own and all of its children node images.
        /// </summary>
        /// <param name="changedRowModel"></param>
        private void ValidateChangedAndRefreshTreeStatus(NodeWizardRowModel changedRowModel)
        {
            // Revalidates only the changed row, plus the root when the root itself changed; every
            // other row keeps its stored IsValid, and the icons and _treeValid are rebuilt from
            // those stored results.
            if (RootNode.Tag == changedRowModel)
                ValidateNode();

            NodeWizardRowModel rootRowModel = RootNode.Tag as NodeWizardRowModel;
            // The overall flag starts from the root's validity and is then ANDed with the validity
            // of each row.
            _treeValid = rootRowModel?.IsValid ?? true;
            //update root node image
            SetImage(RootNode, _treeValid);

            //update other nodes icon image
            foreach (UltraTreeNode node in RootNode.Nodes)
            {
                bool sectionNodeValid = true;
                // set parent tree node image to valid, so it would be easier to update it in a cycle
                SetImage(node, _validImage);

                //update child nodes.
                foreach (UltraTreeNode childNode in node.Nodes)
                {
                    // Placeholders carry no row model and are skipped.
                    if (!childNode.Key.EndsWith(ADD_NODE))
                    {
                        NodeWizardRowModel rowModel = childNode.Tag as NodeWizardRowModel;
                        if (rowModel == changedRowModel)
                        {
                            // Columns depend on the row type (parts even on NOP_Type), so they are
                            // set before the row is handed to the validator.
                            _objectValidation.ChangeColumns(GetColumns(rowModel));
                            _objectValidation.ChangeObject(rowModel);
                            rowModel.IsValid = _objectValidation.Validate();
                            rowModel.ValidationMessage = _objectValidation.GetValiationResultMessage();
                        }

                        if (sectionNodeValid && !rowModel.IsValid)
                        {
                            // set section node icon to invalid if at least 1 child node is invalid.
                            SetImage(node, _invalidImage);
                        }

                        SetImage(childNode, rowModel.IsValid);
                        _treeValid = _treeValid && rowModel.IsValid;
                    }
                }
            }
        }

        /// <summary>
        /// Revalidates every row. ValidateNode sets _treeValid from the root's result. A section is
        /// walked only when it has more than one child, and the first child's columns are used for
        /// the whole section, except that NODPART rows switch columns per row.
        /// </summary>
        private void ValidateTree()
        {
            _treeValid = true;

            ValidateNode();

            foreach (UltraTreeNode node in RootNode.Nodes)
            {
                bool nodeValid = true;
                SetImage(node, _validImage);

                if (node.Nodes.Count > 1)
                {
                    _objectValidation.ChangeColumns(GetColumns((NodeWizardRowModel)node.Nodes[0].Tag));
                    foreach (UltraTreeNode childNode in node.Nodes)
                    {
                        if (!childNode.Key.EndsWith(ADD_NODE))
                        {
                            NodeWizardRowModel rowModel = childNode.Tag as NodeWizardRowModel;
                            if (node.Key == "NODPART")
                            {
                                _objectValidation.ChangeColumns(GetColumns(rowModel));
                            }
                            _objectValidation.ChangeObject(rowModel);
                            rowModel.IsValid = _objectValidation.Validate();
                            rowModel.ValidationMessage = _objectValidation.GetValiationResultMessage();

                            if (nodeValid && !rowModel.IsValid)
                            {
                                SetImage(node, _invalidImage);
                            }

                            SetImage(childNode, rowModel.IsValid);
                            _treeValid = _treeValid && rowModel.IsValid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the root row against the node edit view and writes the result to the row, the
        /// root icon and _treeValid together.
        /// </summary>
        private void ValidateNode()
        {
            NodeWizardRowModel rowModel = RootNode.Tag as NodeWizardRowModel;
            _objectValidation.ChangeColumns(GetNodeColumnsInfo(true));
            _objectValidation.ChangeObject(rowModel);
            rowModel.IsValid = _treeValid = _objectValidation.Validate();
            rowModel.ValidationMessage = _objectValidation.GetValiationResultMessage();
            SetImage(RootNode, rowModel.IsValid);
        }

        /// <summary>
        /// Returns NOP_Type as text for a part row and an empty string for any other row or a null
        /// model.
        /// </summary>
        private string GetNodePartViewType(EditModelBase rowModel)
        {
            if (rowModel?.DataObject is NODPART nodePart)
            {
                return rowModel.GetValue("NOP_Type")?.ToString() ?? "";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the cached column set for a row, building it on first use. Parts are keyed by
        /// "NODPART" plus their type, e.g. "NODPARTFRA" loads view "detail_n_part_fra". Other rows
        /// are keyed by entity type name. A null row or one whose data object is not an
        /// EntityObject gets an empty list and nothing is cached.
        /// </summary>
        private IEnumerable<GridColumnInfo> GetColumns(EditModelBase rowModel)
        {
            if (!(rowModel?.DataObject is EntityObject entityObject))
            {
                return new List<GridColumnInfo>(0);
            }

            //NODPART special handling
            if (entityObject is NODPART)
            {
                //see which view need to be fetched (frame/insert/pens...)
                string viewType = GetNodePartViewType(rowModel);
                //"NODPART" is here special since it does not have an entry in  EF type to C# config translation
                string key = $"NODPART{viewType}";
                if (!_columns.TryGetValue(key, out IEnumerable<GridColumnInfo> columnInfos))
                {
                    columnInfos = GetNodePartColumnsInfo(true, viewType);
                    _columns[key] = columnInfos;
                }

                return columnInfos;
            }

            else
            {
                string key = entityObject.GetType().Name;

                // Example: a NODINSP with INS_Type "CLN" uses key "NODINSP_cln", which selects the
                // cleaning inspection columns.
                if (entityObject is NODINSP nodInspection && nodInspection.INS_Type == "CLN")
                {
                    key += cleaningSuffix;
                }

                if (!_columns.TryGetValue(key, out IEnumerable<GridColumnInfo> columnInfos))
                {
                    columnInfos = GetColumns(key);
                    _columns[key] = columnInfos;
                }

                return columnInfos;
            }
        }

        /// <summary>
        /// Maps a cache key to its column source; "NODE" and any unlisted key fall through to the
        /// node edit columns.
        /// </summary>
        private IEnumerable<GridColumnInfo> GetColumns(string key)
        {
            switch (key)
            {
                case "NODINSP": return GetNodInspColumnsInfo(true, false);
                case "NODINSP_cln": return GetNodInspColumnsInfo(true, true);
                case "NODENTRY": return GetNodeEntryColumnsInfo(true);
                default: return GetNodeColumnsInfo(true);
            }
        }

        /// <summary>
        /// Chooses the valid or invalid icon for a tree node.
        /// </summary>
        private void SetImage(UltraTreeNode treeNode, bool isValid)
        {
            var image = isValid ? _validImage : _invalidImage;
            SetImage(treeNode, image);
        }

        /// <summary>
        /// Replaces the first left image so repeated validation does not stack icons; a node
        /// without images gets one added.
        /// </summary>
        private static void SetImage(UltraTreeNode treeNode, Image image)
        {
            if (treeNode.LeftImages.Count == 0)
            {
                treeNode.LeftImages.Add(image);
            }
            else
            {
                treeNode.LeftImages[0] = image;
            }
        }

        #endregion

        #region EventsMethods

        /// <summary>
        /// Redraws the previews once the form is shown and laid out, since earlier updates may only
        /// have been marked pending.
        /// </summary>
        private void OnNodeWizardShown(object sender, EventArgs e)
        {
            //redraw the controls after the form is properly loaded
            UpdatePreview();
        }

        /// <summary>
        /// Stores the dock layout and form sizes in the current profile so LoadFormSettings can
        /// restore them next time.
        /// </summary>
        private void OnNodeWizardClosing(object sender, FormClosingEventArgs e)
        {
            // form sizes
            Super.SaveDockManagerSettings(this, Super.CurrentProfile, dockManager);
        }

        /// <summary>
        /// Displays all hidden windows.
        /// </summary>
        private void buttonShowHiddenWindows_Click(object sender, EventArgs e)
        {
            Super.DockmanagerShowHiddenWindows(dockManager);
        }

        #endregion

        #region PresetLoadingSaving
        /// <summary>
        /// Hides the preset status label and picture, as the timer tick does.
        /// </summary>
        private void HideIntermediateStatus()
        {
            lblPresetStatus.Visible = false;
            picPresetStatus.Visible = false;
        }

        /// <summary>
        /// Shows the success or cancelled status and starts the timer again, so the message stays
        /// visible for a full interval after the latest save attempt.
        /// </summary>
        private void UpdatePresetStatus(bool success)
        {
            if (success)
            {
                picPresetStatus.Image = _presetOK;
                lblPresetStatus.Text = Translation.Msg(CLASS_NAME, "MsgPresetSaveSuccess", "Preset saved successfully");
            }
            else
            {
                picPresetStatus.Image = _presetInvalid;
                lblPresetStatus.Text = Translation.Msg(CLASS_NAME, "MsgPresetSaveCancel", "Save preset cancelled");
            }

            lblPresetStatus.Visible = true;
            picPresetStatus.Visible = true;

            if (_timerPresetStatus == null)
            {
                _timerPresetStatus = new Timer();
                _timerPresetStatus.Tick += OnPresetStatusTick;
                // Interval in milliseconds: the status disappears 5 seconds after it is shown.
                _timerPresetStatus.Interval = 5000;
            }

            if (_timerPresetStatus.Enabled)
            {
                _timerPresetStatus.Stop();
            }

            _timerPresetStatus.Start();
        }

        /// <summary>
        /// Stops the timer on the first tick, so each status display is hidden once.
        /// </summary>
        private void OnPresetStatusTick(object sender, EventArgs e)
        {
            _timerPresetStatus.Stop();
            lblPresetStatus.Visible = false;
            picPresetStatus.Visible = false;
        }

        /// <summary>
        /// Rejects an empty name and any name that BLANK_PRESET_NAME ends with. Otherwise a new
        /// preset is built from the current data; an existing preset with the same name (compared
        /// case-sensitively) is replaced only after the user confirms. The new preset is added, the
        /// status shows success, and the whole list is written to the presets file.
        /// </summary>
        private void SavePreset()
        {
            if (string.IsNullOrEmpty(txtPresetName.Text))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "EmptyPresetNameMsg", "Please enter preset name."), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (ManholePreset.BLANK_PRESET_NAME.EndsWith(txtPresetName.Text))
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "BlankCantOverwriteMsg", "Cannot overwrite blank preset, please enter preset name"), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdatePresetStatus(false);
                return;
            }

            FillInPreset();

            foreach (ManholePreset preset in _allPresets)
            {
                if (preset.Name == _currentPreset.Name)
                {
                    DialogResult result = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgPresetOverwrite", "Preset '{0}' already exists!\nDo you want to replace the existing preset?", _currentPreset.Name), TORLATIXCommon.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (result != DialogResult.Yes)
                    {
                        UpdatePresetStatus(false);
                        return;
                    }
                    // The loop stops right after the removal, so the list is not enumerated after
                    // it changes.
                    _allPresets.Remove(preset);
                    break;
                }
            }

            _allPresets.Add(_currentPreset);
            UpdatePresetStatus(true);

            ManholePreset.WriteToPresetsFile(_allPresets);
        }

        /// <summary>
        /// Replaces _currentPreset with a new preset named from the text box: header from the first
        /// node row, inspection from the first inspection, each part with its own type's columns.
        /// All connections use the first connection's columns; with no connections GetColumns(null)
        /// gives an empty list and the loop adds nothing.
        /// </summary>
        private void FillInPreset()
        {
            _currentPreset = new ManholePreset
            {
                Name = txtPresetName.Text
            };

            NodeRowModel nodeRowModel = _model.Nodes.FirstOrDefault();
            _currentPreset.FillInPreset_NodeHeader(nodeRowModel, GetColumns(nodeRowModel));

            NodInspRowModel nodInspRowModel = _model.Inspections.FirstOrDefault();
            _currentPreset.FillInPreset_NodeInspection(nodInspRowModel, GetColumns(nodInspRowModel));

            foreach (NodePartRowModel nodePartRowModel in _model.NodeParts)
            {
                _currentPreset.InsertPart(nodePartRowModel, GetColumns(nodePartRowModel));
            }

            IEnumerable<GridColumnInfo> columns = GetColumns(_model.NodeEntries.FirstOrDefault());

            foreach (NodeEntryRowModel nodeEntryRowModel in _model.NodeEntries)
            {
                _currentPreset.InsertEntry(nodeEntryRowModel, columns);
            }
        }
        #endregion

        #region ReceivingMessages

        /// <summary>
        /// Sets nav grid row in focus and SubSections tree node to focus.
        /// </summary>
        /// <param name="rowId">Object Pk that should be in focus/selected</param>
        private void OnSelectedChanged(object sender, Guid rowId)
        {
            // Raised by the model when a part or connection becomes current; the id is the tree
            // key of that row.
            TrySelectRow(rowId);
        }

        /// <summary>
        /// Selects the tree node keyed by the row id; returns false and changes nothing when no
        /// node has that key.
        /// </summary>
        private bool TrySelectRow(Guid rowId)
        {
            UltraTreeNode node = treeDataView.GetNodeByKey(rowId.ToString());

            if (node != null)
            {
                node.Selected = true;
                return true;
            }

            return false;
        }

        #endregion

        #region TreeMethods

        /// <summary>
        /// Sections and placeholders carry no row model; selecting one only detaches the template
        /// handler and leaves the editor unchanged.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, SelectEventArgs e)
        {
            UltraTreeNode selectedNode = e.NewSelections.All.FirstOrDefault() as UltraTreeNode;
            if (selectedNode == null || !(selectedNode.Tag is NodeWizardRowModel))
            {
                DetachTemplateChangedHandler();
                return;
            }

            NodeWizardRowModel rowModel = selectedNode.Tag as NodeWizardRowModel;
            manhole3DControl.SelectEntity(rowModel.Id);

            ShowRowDetails(rowModel);
        }

        /// <summary>
        /// Detaches before and attaches after, so TemplateChanged is bound only to the row being
        /// edited. For MACP inspections the window text is updated and the wizard switches to the
        /// inspection's template, or to Guid.Empty when it has none, before the editor is rebuilt.
        /// </summary>
        private void ShowRowDetails(NodeWizardRowModel rowModel)
        {
            DetachTemplateChangedHandler();

            if (rowModel.Type == typeof(NODINSP) && _isMACP)
            {
                NODINSP dataObj = rowModel.DataObject as NODINSP;
                ((NodeForm)TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm).UpdateWindowText(dataObj);
                ChangeWizardTemplate(dataObj?.INS_Template_REF ?? Guid.Empty);
            }

            UpdateEditControl(rowModel);

            AttachTemplateChangedHandler();
        }

        /// <summary>
        /// Rebinds the editor to the row's column set, applies the row's edit permission and loads
        /// the conditional actions of the matching detail view; a row of any other type gets no
        /// conditional actions.
        /// </summary>
        private void UpdateEditControl(NodeWizardRowModel rowModel)
        {
            editControl.Grid.DataSource = new GridModelBindingList<NodeWizardRowModel>(GetColumns(rowModel));
            editControl.CanEdit = rowModel.CanEdit;
            editControl.UpdateEditColumns();

            //set templates for grid conditional actions
            if (rowModel.Type == typeof(NODE))
            {
                editControl.SetOrAddConditionalActions(Template.Views.FirstOrDefault(t => t.Name == "detail_n"));
            }
            else if (rowModel.Type == typeof(NODINSP))
            {
                editControl.SetOrAddConditionalActions(Template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection"));
            }
            else if (rowModel.Type == typeof(NODPART))
            {
                editControl.SetOrAddConditionalActions(GetNodePartView(true, GetNodePartViewType(rowModel)));
            }
            else if (rowModel.Type == typeof(NODENTRY))
            {
                editControl.SetOrAddConditionalActions(GetNodeEntryView(true));
            }

            editControl.Edit(rowModel);
        }

        /// <summary>
        /// Only when the editor has a row, since GetObject then returns the row model that was
        /// subscribed.
        /// </summary>
        internal void DetachTemplateChangedHandler()
        {
            if (editControl.Grid.Rows.Count > 0)
            {
                (editControl.GetObject() as EditModelBase).TemplateChanged -= OnTemplateChanged;
            }
        }

        /// <summary>
        /// Subscribes the row now shown in the editor, so a template change on it reaches
        /// OnTemplateChanged.
        /// </summary>
        private void AttachTemplateChangedHandler()
        {
            if (editControl.Grid.Rows.Count > 0)
            {
                EditModelBase rowModel = editControl.GetObject();
                rowModel.TemplateChanged += OnTemplateChanged;
            }
        }
        /// <summary>
        /// Inspects possible node duplicates that would occur when saving a node
        /// Can be disabled by settings, the advanced algorithm mode is used automatically for a necessary subset of duplicate checks and the output is merged
        /// </summary>
        /// <returns>If we accept duplicates to be generated by performing the requested save</returns>
        private bool HandleNodeDuplicates()
        {
            // Returns true without asking when no other node shares the key; otherwise the user
            // decides through ProceedWithDuplicates.
            if (NodeDuplicatesExist(out List<int> duplicatesSortOrder))
            {
                string duplicatesExistsMsg = GetDuplicateNodeMessage(duplicatesSortOrder);
                return ProceedWithDuplicates(SewerItemType.Node, duplicatesExistsMsg);
            }
            return true;
        }
        /// <summary>
        /// Inspects possible section duplicates that would occur when saving a node
        /// Can be disabled by settings, the advanced algorithm mode is used automatically for a necessary subset of duplicate checks and the output is merged
        /// </summary>
        /// <returns>If we accept duplicates to be generated by performing the requested save</returns>
        private bool HandleSectionDuplicates()
        {
            if (SectionDuplicateExists(out var duplicatesSortOrder))
            {
                string duplicatesExistsMsg = GetDuplicateSectionMessage(duplicatesSortOrder);
                return ProceedWithDuplicates(SewerItemType.Section, duplicatesExistsMsg);
            }
            return true;
        }
        /// <summary>
        /// Determines if the completed save operation would result in node duplicates
        /// </summary>
        /// <param name="duplicatesSortOrder">List of possible duplicate sort orders</param>
        /// <returns></returns>
        private bool NodeDuplicatesExist(out List<int> duplicatesSortOrder)
        {
            // Looks for other non-deleted nodes with the same key; under the GDMS strang concept
            // OBJ_Number must match too, where an empty number matches only nodes whose number is
            // null. An empty key returns false. The sort orders found, with null read as 0, are
            // returned for the message.
            NodeRowModel nodeRow = _model.Nodes[0];
            duplicatesSortOrder = new List<int>();
            //In the node wizard if these fields are empty in an existing node
            //The ones we are going to check for duplicates are also empty, thus it will yield positive
            //E.g. widget data widget found two nodes with empty node name/node kind if this is not excluded
            if (string.IsNullOrEmpty(nodeRow.GetValue("OBJ_Key")?.ToString()))
            {
                return false;
            }
            duplicatesSortOrder = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase
                .ExecuteFunc(context =>
                 {
                     string editedNodeKey = nodeRow.GetValue("OBJ_Key")?.ToString() ?? "";
                     var baseQuery = context.NODE
                         .Where(nod => nod.OBJ_Deleted == null && nod.OBJ_PK != nodeRow.Id && nod.OBJ_Key == editedNodeKey);

                     //additional filter
                     if (WrcAndDmsFeatures.IsGDMSStrangConcept())
                     {
                         string editedNodeNumber = nodeRow.GetValue("OBJ_Number")?.ToString();

                         baseQuery = string.IsNullOrEmpty(editedNodeNumber) ? baseQuery.Where(nod => nod.OBJ_Number == null) : baseQuery.Where(nod => nod.OBJ_Number == editedNodeNumber);
                     }

                     return baseQuery.Select(nod => nod.OBJ_SortOrder ?? 0).ToList();
                 });

            return duplicatesSortOrder.Count > 0;
        }
        /// <summary>
        /// Determines if the completed save operation would result in section duplicates
        /// </summary>
        /// <param name="duplicatesSortOrder">List of possible duplicate sort orders</param>
        /// <returns></returns>
        protected bool SectionDuplicateExists(out Dictionary<string, List<int>> duplicatesSortOrder)
        {
            // Looks for other sections with the same key as a section referenced by a connection.
            // Example: a connection references section id A with key "S1", and the database has
            // another non-deleted section "S1" with sort order 4, so the result is {"S1": [4]}. No
            // section reference column shown by key means no check.
            duplicatesSortOrder = new Dictionary<string, List<int>>();

            //check if the nodEntry reference column is relevant
            IEnumerable<GridColumnInfo> curModelColumns = GetNodeEntryColumnsInfo(false);
            var sectionRefColumn = curModelColumns.FirstOrDefault(c => c.Reference == "NOE_Section_REF" && c.RefDisplayPropertyName == "OBJ_Key");
            if (sectionRefColumn == null)
            {
                return false;
            }

            //extract relevant refKeys and id's
            var sectDuplicNeedCheck = _model.NodeEntries.Select(n => new { Id = n.GetValue("NOE_Section_REF") as Guid?, Key = n.GetValue(sectionRefColumn)?.ToString() }).Where(s => s.Id != null && s.Key != null);
            var sectionDbRefKeys = sectDuplicNeedCheck.Select(s => s.Key);
            var idsEdited = sectDuplicNeedCheck.Select(s => s.Id.Value);

            // Both sequences come from the same filtered list, so this returns false when no
            // connection references a section.
            if (sectionDbRefKeys.Count() < 1 && idsEdited.Count() < 1)
            {
                return false; //no need to check for section key duplicates
            }

            //check the key values for possible duplicates
            var sectionsWithPossibDuplicates = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase
                .ExecuteFunc(context =>
                    {
                        return context.SECTION
                            .Where(s => s.OBJ_Deleted == null && sectionDbRefKeys.Contains(s.OBJ_Key) && !idsEdited.Contains(s.OBJ_PK));
                    });

            // Groups the found sections by key, reading a null sort order as 0.
            duplicatesSortOrder = sectionsWithPossibDuplicates.GroupBy(s => s.OBJ_Key)
                                    .ToDictionary(g => g.Key, g => g.Select(s => s.OBJ_SortOrder ?? 0).ToList());

            return duplicatesSortOrder.Count > 0;
        }
        /// <summary>
        /// Displays a message to the user and determines his decision regarding the proceedings of the saving process.
        /// </summary>
        /// <param name="itemType">The item type (SEC,NOD...)</param>
        /// <param name="duplicatesExistsMsg">The duplicate message text</param>
        /// <returns>If we proceed with saving dupliates or not</returns>
        protected bool ProceedWithDuplicates(SewerItemType itemType, string duplicatesExistsMsg)
        {
            // The setting Duplicates_DisableSecondConfirmation skips both questions, and an empty
            // message also proceeds; otherwise two Yes/No questions with No as default must both
            // be answered Yes.
            if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("Duplicates_DisableSecondConfirmation", false))
            {
                return true;
            }

            if (string.IsNullOrEmpty(duplicatesExistsMsg))
            {
                return true;
            }

            bool proceed = VXMessageBox.Show(duplicatesExistsMsg, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            if (proceed)
            {
                proceed = VXMessageBox.Show(TranslationsFromDataUpdateHandler.DuplicatesConfirmationMessage(itemType), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            return proceed;
        }
        /// <summary>
        /// Gets the translation for a node duplicate request based on the list of duplicate sort orders
        /// </summary>
        /// <param name="duplicatesSortOrders">List of possible duplicate sort orders</param>
        /// <returns>the translated message</returns>
        private string GetDuplicateNodeMessage(List<int> duplicatesSortOrders)
        {
            // The translated text is formatted with the node key, the number of duplicates and
            // their sort orders joined by ", ", e.g. [3, 7] gives 2 and "3, 7".
            return string.Format(TranslationsFromDataUpdateHandler.DuplicatesMessage(SewerItemType.Node), _model.Nodes[0].GetValue("OBJ_Key"), duplicatesSortOrders.Count, string.Join(", ", duplicatesSortOrders));
        }
        /// <summary>
        /// Gets the translation for a section duplicate request based on the list of duplicate sort orders
        /// </summary>
        /// <param name="duplicatesSortOrders">List of possible duplicate sort orders</param>
        /// <returns>the translated message</returns>
        private string GetDuplicateSectionMessage(Dictionary<string, List<int>> duplicatesSortOrders)
        {
            // Writes one formatted line per duplicated section key.
            StringBuilder sb = new StringBuilder();
            duplicatesSortOrders.ForEach(s => sb.AppendLine(string.Format(TranslationsFromDataUpdateHandler.DuplicatesMessage(SewerItemType.Section), s.Key, s.Value.Count, string.Join(", ", s.Value))));
            return sb.ToString();
        }

        #endregion

        #region Templates

        /// <summary>
        /// Ignores senders that are not wizard rows and templates that are already current;
        /// otherwise rebinds the editor, updates the MACP window text and revalidates everything,
        /// because validation rules come from the new template.
        /// </summary>
        private void OnTemplateChanged(object sender, Guid templateId)
        {
            NodeWizardRowModel rowModel = sender as NodeWizardRowModel;

            if (rowModel == null || !ChangeWizardTemplate(templateId)) return;

            UpdateEditControl(rowModel);

            if (_isMACP)
            {
                ((NodeForm)TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm).UpdateWindowText(Template);
            }

            ValidateTree();
        }

        /// <summary>
        /// A template whose first supported identifier equals the id is treated as current and
        /// nothing is reloaded. Otherwise the template, the MACP flag, the validator and the part
        /// type list are switched; the part type list is now read with an empty view name.
        /// </summary>
        private bool ChangeWizardTemplate(Guid templateId)
        {
            if (Template.SupportedIdentifiers[0].Id == templateId)
            {
                return false;
            }

            Template = TemplateCatalogProvider.GetWCTemplate(templateId);
            _isMACP = Template.Name.Contains("MACP");
            // Cached column sets belong to the previous template and must be rebuilt.
            _columns.Clear();
            _objectValidation.ChangeTemplate(Template);
            _partTypeList = Template.GetValueList("NODPART", "NOP_Type", "");

            return true;
        }

        #endregion

        #region ButtonClickHandlers

        /// <summary>
        /// Save everything
        /// </summary>
        private void OnOKClick(object sender, EventArgs e)
        {
            //if node didn't change, close without saving
            if (!_model.IsNewNode && !_model.HasChanges())
            {
                // With nothing to save for an existing node, the button's OK result closes the
                // dialog without saving.
                return;
            }

            if (!Save())
            {
                // Resetting DialogResult keeps the dialog open after a failed or declined save.
                DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Saves object data into database and updates source grid row.
        /// </summary>
        /// <returns>True if saving was successful</returns>
        private bool Save()
        {
            // With an invalid tree, non-MACP templates and MACP templates with
            // ActivateMacpUSValidation off let the user save anyway after confirming; MACP
            // templates with the setting on refuse to save.
            if (!_treeValid)
            {
                bool validationIsMacpDisabled = !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ActivateMacpUSValidation", true);
                if (!_isMACP || validationIsMacpDisabled)
                {
                    if (VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ValidationSaveInvalidMsg", "Are you sure you want to save invalid data?"), TORLATIXCommon.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                else
                {
                    string mssg = Translation.Txt(CLASS_NAME, "ValidationFailedMsg", "Cannot save invalid data.");
                    VXMessageBox.Show(mssg, TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Perform BRAREZA Certified Assessor autonaming if applicable
            _model.Nodes[0].PerformAutonaming();

            // Template-specific update of the node row, done before the duplicate checks and the
            // model save.
            WrcAndDmsFeatures.NodeWizard_OnSaveTemplateSpecificUpdate(Template.Name, _model.Nodes[0]);

            if (!HandleNodeDuplicates()) return false;

            if (!HandleSectionDuplicates()) return false;

            // Shown only after every question is answered, since it stays up while the model saves
            // and is closed at the end.
            LoadingBoxGateway.Show(this, Translation.Txt(CLASS_NAME, "SavingMsg", "Saving data"));
            _model.Save();

            // BRAREZA data auto scoring for MACP-7 template when data is saved
            if (_isMACP && _model.Nodes[0].PerformAutoScoring())
            {
                (TORLATIX.ValvaRia.WCProject.MainForm as MainForm)?.RunFunction_ProjectRefresh();
            }

            // revalidate row
            if (_nodesGrid.ActiveRow.Band.Columns.Exists("Validation"))
            {
                // Marks the caller's active row for revalidation and refreshes its Validation
                // cell, provided the band has that column.
                EditModelBase objectEditData = _nodesGrid.ActiveRow.ListObject as EditModelBase;
                if (objectEditData != null)
                {
                    ValidationHelper.MarkToRevalidate(objectEditData);
                    ValidationHelper.ShowValidationOrAddToQueue(objectEditData, _nodesGrid.ActiveRow.Cells["Validation"]);
                }
            }

            LoadingBoxGateway.Close(false);

            return true;
        }

        /// <summary>
        /// Closes the form without saving and discards all changes
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            // Discards pending model changes; the button's Cancel result then closes the dialog.
            _model.ClearChanges();
        }

        /// <summary>
        /// Saves all current data as a preset
        /// </summary>
        private void OnSavePresetClick(object sender, EventArgs e)
        {
            SavePreset();
        }

        #endregion

        #region Deleting & Dragging in TreeView

        private void OnDeleteToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The right-click handler selected the node under the mouse before opening the menu,
            // so the selected node is the one to delete.
            DeleteTreeNode(treeDataView.SelectedNodes[0]);
        }

        /// <summary>
        /// A section with two children holds one inspection and the placeholder, so that inspection
        /// is kept. The last old inspection is kept too. New rows are removed from the model, while
        /// existing rows are flagged for deletion with Delete; afterwards the previews update and a
        /// neighbouring node is selected.
        /// </summary>
        private void DeleteTreeNode(UltraTreeNode treeNode)
        {
            NodeWizardRowModel nodeRowModel = (NodeWizardRowModel)treeNode.Tag;
            UltraTreeNode parentNode = treeNode.Parent;

            if (nodeRowModel.Type == typeof(NODINSP) && treeDataView.GetNodeByKey("NODINSP").Nodes.Count == 2)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "DisallowDeleteLastInspection", "Deleting last inspection is not allowed."), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (nodeRowModel.Type == typeof(NODINSP) && ((NODINSP)nodeRowModel.DataObject).V_INS_Old)
            {
                // at least 1 old inspection needs to remain, otherwise exporting the node will fail since we have no old/new difference
                if (_model.Inspections.Count(t => t.IsOld) == 1)
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "DisallowDeleteLastOldInspection", "It is not allowed to delete the last read only inspection"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            treeNode.Remove();

            if (nodeRowModel.IsNew)
            {
                _model.Remove(nodeRowModel);
            }
            else
            {
                nodeRowModel.Delete();
            }

            UpdatePreview();

            // Selects the second-to-last child, the last row before the placeholder; with one
            // child or none left the root is selected.
            if (parentNode.Nodes.Count > 1)
            {
                parentNode.Nodes[parentNode.Nodes.Count - 2].Selected = true;
            }
            else
            {
                RootNode.Selected = true;
            }
        }

        /// <summary>
        /// Right clicks prepare the context menu instead of recording a drag start.
        /// </summary>
        private void OnTreeDataViewMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                HandleRightClick(e);
                return;
            }
            _dragStartMousePosition = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Drags only row nodes of the parts or connections sections. The box is centered on the
        /// press point, e.g. a 4×4 drag size and a press at (100, 50) give the box (98, 48, 4, 4);
        /// moving outside it starts the move.
        /// </summary>
        private void OnTreeDataViewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && treeDataView.ActiveNode != null && treeDataView.ActiveNode.Tag is NodeWizardRowModel && (treeDataView.ActiveNode.Parent?.Key == "NODPART" || treeDataView.ActiveNode.Parent?.Key == "NODENTRY"))
            {
                Rectangle dragBox = new Rectangle(_dragStartMousePosition, SystemInformation.DragSize);
                dragBox.X -= (SystemInformation.DragSize.Width / 2);
                dragBox.Y -= (SystemInformation.DragSize.Height / 2);
                // Only drag when mouse is moved outside the drag box
                if (!dragBox.Contains(e.Location))
                {
                    treeDataView.DoDragDrop(treeDataView.ActiveNode, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Allows a drop onto a sibling or onto the own section node; dropping onto the node itself
        /// or onto the section's add placeholder is refused.
        /// </summary>
        private void OnTreeDataViewDragOver(object sender, DragEventArgs e)
        {
            Point targetPoint = treeDataView.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode droppedNode = treeDataView.GetNodeFromPoint(targetPoint);
            if (droppedNode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            UltraTreeNode inMoveNode = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
            if (droppedNode.Parent != inMoveNode.Parent && droppedNode != inMoveNode.Parent || droppedNode == inMoveNode || droppedNode.Key == inMoveNode.Parent.Key + "|" + ADD_NODE)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Repeats the parent and placeholder checks, then moves the node to the top when dropped
        /// on its section or to the target's index otherwise, and renumbers the section so sort
        /// orders follow the new tree order.
        /// </summary>
        private void OnTreeDataViewDragDrop(object sender, DragEventArgs e)
        {
            Point targetPoint = treeDataView.PointToClient(new Point(e.X, e.Y));
            UltraTreeNode droppedNode = treeDataView.GetNodeFromPoint(targetPoint);
            if (droppedNode == null)
            {
                return;
            }
            UltraTreeNode inMoveNode = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
            if (droppedNode.Parent != inMoveNode.Parent && droppedNode != inMoveNode.Parent || droppedNode.Key == inMoveNode.Parent.Key + "|" + ADD_NODE)
            {
                return;
            }

            if (droppedNode == inMoveNode.Parent)
            {
                inMoveNode.Reposition(inMoveNode.Parent.Nodes, 0);
            }
            else
            {
                inMoveNode.Reposition(inMoveNode.Parent.Nodes, droppedNode.Index);
            }

            switch (inMoveNode.Parent.Key)
            {
                case "NODPART":
                    ReorderNodeParts(inMoveNode.Parent.Nodes);
                    break;

                case "NODENTRY":
                    ReorderNodeEntry(inMoveNode.Parent.Nodes);
                    break;
            }

            inMoveNode.Selected = true;
        }

        /// <summary>
        /// Numbers parts 1, 2, 3 in tree order, skipping nodes without a row model, then sorts the
        /// model list and redraws the previews because the drawing follows sort order.
        /// </summary>
        private void ReorderNodeParts(TreeNodesCollection nodes)
        {
            int i = 1;
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Tag is NodeWizardRowModel nodeInfo) nodeInfo.SetValue("NOP_SortOrder", i++);
            }

            _model.NodeParts.Sort();

            UpdatePreview();
        }

        /// <summary>
        /// Renumbers connections in tree order and rewrites each label, since the label contains
        /// the sort order.
        /// </summary>
        private void ReorderNodeEntry(TreeNodesCollection nodes)
        {
            int i = 1;

            foreach (UltraTreeNode node in nodes)
            {
                if (!(node.Tag is NodeWizardRowModel nodeInfo))
                {
                    continue;
                }

                nodeInfo.SetValue("NOE_SortOrder", i++);
                node.Text = GetNodEntryTreeKey(nodeInfo);
            }

            _model.NodeEntries.Sort();
        }

        #endregion

        #region Double clicking
        /// <summary>
        /// Only a left double-click on an enabled add placeholder creates a record; placeholders
        /// under a disabled parts section are ignored.
        /// </summary>
        private void OnTreeViewDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            UltraTreeNode node = treeDataView.GetNodeFromPoint(e.Location);
            if (node == null || !node.EnabledResolved || !(node.Key.EndsWith(ADD_NODE)))
            {
                return;
            }

            CreateNewObject(node.Key, node.Parent);
        }

        #endregion

        #region ImageClickHandling

        /// <summary>
        /// Clicks on an icon show validation messages; clicks elsewhere are ignored.
        /// </summary>
        private void OnTreeDataViewMouseClick(object sender, MouseEventArgs e)
        {
            UIElement uiElement = treeDataView.UIElement.ElementFromPoint(e.Location);
            if (uiElement == null)
            {
                return;
            }

            ImageUIElement imageElement = uiElement as ImageUIElement;
            if (imageElement == null)
            {
                return;
            }

            HandleImageClick(imageElement);
        }

        /// <summary>
        /// The Delete key removes the selected node under the same rules as the context menu.
        /// </summary>
        private void OnTreeDataViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            UltraTreeNode treeNode = treeDataView.SelectedNodes.Count > 0 ? treeDataView.SelectedNodes[0] : null;

            if (CanDeleteNode(treeNode))
            {
                DeleteTreeNode(treeNode);
            }
        }

        /// <summary>
        /// Without a deletable node the tree gets no context menu; otherwise the menu is attached
        /// and the node selected so the delete item acts on it.
        /// </summary>
        private void HandleRightClick(MouseEventArgs e)
        {
            UltraTreeNode treeNode = treeDataView.GetNodeFromPoint(e.Location);
            if (!CanDeleteNode(treeNode))
            {
                treeDataView.ContextMenuStrip = null;
                return;
            }

            treeDataView.ContextMenuStrip = contextMenuTree;
            treeNode.Selected = true;
        }

        /// <summary>
        /// The root, section nodes and placeholders have no deletable row model; in MACP templates
        /// part rows cannot be deleted either.
        /// </summary>
        private bool CanDeleteNode(UltraTreeNode treeNode)
        {
            if (treeNode == null || treeNode == RootNode)
            {
                return false;
            }

            NodeWizardRowModel rowModel = treeNode.Tag as NodeWizardRowModel;
            if (rowModel == null)
            {
                return false;
            }

            return !_isMACP || _isMACP && rowModel.Type != typeof(NODPART);
        }

        /// <summary>
        /// Does nothing when the parts section is disabled. Walks backwards from the second-to-last
        /// child so the last child, the placeholder when present, stays and removals do not shift
        /// unvisited indexes.
        /// </summary>
        private void DeleteAllNodeParts()
        {
            if (!_nodePartNode.EnabledResolved)
            {
                return;
            }

            for (int i = _nodePartNode.Nodes.Count - 2; i >= 0; i--)
            {
                DeleteTreeNode(_nodePartNode.Nodes[i]);
            }
        }

        /// <summary>
        /// An invalid row shows its own message; a section or a valid row lists the invalid direct
        /// children, each with its label and message, and shows nothing when there are none.
        /// </summary>
        private void HandleImageClick(ImageUIElement imageUiElement)
        {
            UltraTreeNode treeNode = (UltraTreeNode)imageUiElement.GetContext(typeof(UltraTreeNode));
            if (treeNode == null)
            {
                return;
            }

            //Show messages
            NodeWizardRowModel nodeWizardModel = treeNode.Tag as NodeWizardRowModel;
            if (nodeWizardModel != null && !nodeWizardModel.IsValid)
            {
                LongTextMessageBox.Show(nodeWizardModel.ValidationMessage, TORLATIXCommon.Application.Name, ""
                    , MessageBoxButtons.OK);
            }
            else
            {
                StringBuilder containerMessage = new StringBuilder();

                foreach (UltraTreeNode nodeChild in treeNode.Nodes)
                {
                    NodeWizardRowModel nodeChildModel = nodeChild.Tag as NodeWizardRowModel;
                    if (nodeChildModel != null && !nodeChildModel.IsValid)
                    {
                        containerMessage.Append(nodeChild.Text).AppendLine().Append(nodeChildModel.ValidationMessage);
                        containerMessage.AppendLine();
                    }
                }

                if (containerMessage.Length > 0)
                {
                    LongTextMessageBox.Show(containerMessage.ToString(), TORLATIXCommon.Application.Name, ""
                   , MessageBoxButtons.OK);
                }
            }
        }

        #endregion

        #region AddNew

        /// <summary>
        /// Takes the section key before the bar, e.g. "NODPART|ADD_NODE" gives "NODPART"; parts and
        /// connections are checked against the template conditions first.
        /// </summary>
        private void CreateNewObject(string addNodeKey, UltraTreeNode parentNode)
        {
            string nodeKey = addNodeKey.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

            switch (nodeKey)
            {
                case "NODINSP":
                    CreateInspection(parentNode);
                    break;

                case "NODPART":
                    EvaluateTemplateConditions(out bool addPartsAllowed, out bool _);
                    if (addPartsAllowed)
                        CreateNodePart(parentNode);
                    else
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CreateNewObject_NODPART", "Its forbidden to add new node parts under current condition"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;

                case "NODENTRY":
                    EvaluateTemplateConditions(out _, out bool addEntriesAllowed);
                    if (addEntriesAllowed)
                        CreateNodeEntry(parentNode);
                    else
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CreateNewObject_NODENTRY", "Its forbidden to add new node entries under current condition"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        /// <summary>
        /// Adds a new inspection to the model and the tree, then validates it so its icon and the
        /// section icon are correct at once.
        /// </summary>
        private void CreateInspection(UltraTreeNode inspectionsTreeNode)
        {
            NodInspRowModel inspectionModel = _model.CreateNewInspectionRowModel(true);
            _model.Inspections.Add(inspectionModel);
            UltraTreeNode node = AddTreeNode(inspectionsTreeNode, inspectionModel, ((NODINSP)inspectionModel.DataObject).INS_Key);

            ValidateChangedAndRefreshTreeStatus(node.Tag as NodeWizardRowModel);
        }

        /// <summary>
        /// Continues numbering after the highest current NOP_Sort order, using 0 when there are no
        /// parts: with parts 1, 2, 3 and two checked types the new parts get 4 and 5. A cancelled
        /// or empty choice adds nothing.
        /// </summary>
        private void CreateNodePart(UltraTreeNode partsTreeNode)
        {
            List<ListBoxItem> nodeParts = SelectPartType();
            if (nodeParts == null || nodeParts.Count == 0)
            {
                return;
            }

            var sortOrder = _model.NodeParts.Max(partRowModel => (int?)partRowModel.GetValue("NOP_SortOrder")) ?? 0;

            foreach (ListBoxItem nodePart in nodeParts)
            {
                NodePartRowModel partRowModel = _model.CreateNewNodePart(nodePart.Value.ToString(), ++sortOrder);
                _model.NodeParts.Add(partRowModel);
                UltraTreeNode treeNode = AddTreeNode(partsTreeNode, partRowModel, nodePart.Text);

                ValidateChangedAndRefreshTreeStatus(treeNode.Tag as NodeWizardRowModel);
            }

            UpdatePreview();
        }

        /// <summary>
        /// Offers every part type as a checkable item labelled with its first value text; returns
        /// null when the dialog is not confirmed with OK.
        /// </summary>
        private List<ListBoxItem> SelectPartType()
        {
            List<ListBoxItem> partTypes = _partTypeList.Items.Select(item => new ListBoxItem(item.Key, item.Value.Items.FirstOrDefault()?.Value)).ToList();
            using (QuestionDialog frmPartTypes = new QuestionDialog(_selectPartTypeMsg, TORLATIXCommon.Application.Name, true, partTypes))
            {
                frmPartTypes.UseCheckList = true;
                return frmPartTypes.ShowDialog() == DialogResult.OK ? frmPartTypes.CheckedItems : null;
            }
        }

        /// <summary>
        /// Gives the new connection the highest NOE_SortOrder plus one, e.g. 1 after none or 4
        /// after 1, 2, 3, and colours and validates its tree node.
        /// </summary>
        private void CreateNodeEntry(UltraTreeNode entriesTreeNode)
        {
            int sortOrder = (_model.NodeEntries.Max(entryRowModel => (int?)entryRowModel.GetValue("NOE_SortOrder")) ?? 0) + 1;
            NodeEntryRowModel entryRowModel = _model.CreateNewEntryRowModel(sortOrder);
            _model.NodeEntries.Add(entryRowModel);
            UltraTreeNode treeNode = AddTreeNode(entriesTreeNode, entryRowModel, GetNodEntryTreeKey(entryRowModel));
            SetNodeEntryColor(treeNode);

            ValidateChangedAndRefreshTreeStatus(treeNode.Tag as NodeWizardRowModel);
            UpdatePreview();
        }

        #endregion

        #region GetColumn/Views

        /// <summary>
        /// The edit view is "detail_n_entry" and the list view "grid_n_entry"; null is returned
        /// when the template lacks it.
        /// </summary>
        protected TemplateView GetNodeEntryView(bool edit)
        {
            return Template.Views.FirstOrDefault(view => edit ? view.Name == "detail_n_entry" : view.Name == "grid_n_entry");
        }

        /// <summary>
        /// When the edit view yields no columns, the list view's columns are used, so the editor
        /// still has fields.
        /// </summary>
        public IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit)
        {
            // Fall back to grid_n_entry if the edit view has no columns
            List<GridColumnInfo> list = GetNodeEntryView(edit).ToColumnInfo(Template);

            if (list.Count > 0 || !edit)
            {
                return list;
            }

            return Template.Views.FirstOrDefault(view => view.Name == "grid_n_entry").ToColumnInfo(Template);
        }

        /// <summary>
        /// The edit view name follows the part type, e.g. "FRA" gives "detail_n_part_fra" and no
        /// type gives "detail_n_part"; the list view is "grid_n_part" for any type.
        /// </summary>
        protected TemplateView GetNodePartView(bool edit, string viewType = "")
        {
            string editViewName = string.IsNullOrEmpty(viewType) ? "detail_n_part" : "detail_n_part_" + viewType.ToLower();

            Func<TemplateView, bool> viewSelector = view =>
                 edit ? view.Name == editViewName : view.Name == "grid_n_part";

            TemplateView columnInfos = Template.Views.FirstOrDefault(viewSelector);

            return columnInfos;
        }

        /// <summary>
        /// When a part type's edit view yields no columns, the generic "grid_n_part" columns are
        /// used.
        /// </summary>
        public IEnumerable<GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "")
        {
            // Fall back to grid_n_part if the edit view has no columns
            List<GridColumnInfo> list = GetNodePartView(edit, viewType).ToColumnInfo(Template);
            if (list.Count > 0 || !edit)
            {
                return list;
            }

            return Template.Views.FirstOrDefault(view => view.Name == "grid_n_part").ToColumnInfo(Template);
        }
        /// <summary>
        /// Uses First, so a template without "grid_no" makes this throw InvalidOperationException.
        /// </summary>
        public IEnumerable<GridColumnInfo> GetObservationColumnsInfo()
        {
            return Template.Views.First(view => view.Name == "grid_no").ToColumnInfo(Template);
        }

        /// <summary>
        /// Also uses First, so the template must contain "detail_n" or "grid_n".
        /// </summary>
        public IEnumerable<GridColumnInfo> GetNodeColumnsInfo(bool edit)
        {
            return Template.Views.First(view => view.Name == (edit ? "detail_n" : "grid_n")).ToColumnInfo(Template);
        }

        /// <summary>
        /// A cleaning edit view that yields no columns falls back to the normal inspection columns;
        /// e.g. an empty "detail_n_inspection_cln" gives "detail_n_inspection".
        /// </summary>
        public IEnumerable<GridColumnInfo> GetNodInspColumnsInfo(bool edit, bool cleaning = false)
        {
            var list = Template.Views.First(view => view.Name == (edit ? (cleaning ? "detail_n_inspection_cln" : "detail_n_inspection") : "grid_n_inspection")).ToColumnInfo(Template);

            return (list == null || !list.Any()) && cleaning ? GetNodInspColumnsInfo(edit, false) : list;
        }

        #endregion

        /// <summary>
        /// Besides the designer components, removes the handlers the model and the row wrappers
        /// hold for this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            _model?.DetachEventHandlers();

            foreach (NodeWizardRowModel rowModel in _allWizardRowModels)
            {
                rowModel.DetachTemplateChanged();
            }

            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout: the content table has a filling row for the tree and editor split and a
        /// 120-pixel bottom row for presets and buttons. The dock manager holds one left dock area
        /// with the 2D and 3D panes as tabs, the 3D tab selected. OK and Cancel carry dialog
        /// results that close the form unless a handler resets DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NodeWizard));
            Infragistics.Win.Appearance cancelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance okAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance activeCaptionAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance paneAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance captionAppearance = new Infragistics.Win.Appearance();
            DockAreaPane previewDockArea = new DockAreaPane(DockedLocation.DockedLeft, new Guid("2e4bb444-02d4-4fbc-ac2a-df59a0ae5281"));
            DockableControlPane manhole2DDockPane = new DockableControlPane(new Guid("2947f9b6-c236-4d9f-a1e9-f5a4dfe7e443"), new Guid("2e4bb444-02d4-4fbc-ac2a-df59a0ae5281"), 0, new Guid("2e4bb444-02d4-4fbc-ac2a-df59a0ae5281"), 0);
            DockableControlPane manhole3DDockPane = new DockableControlPane(new Guid("1f7b70b6-efae-489f-922c-b963d0ff174e"), new Guid("2e4bb444-02d4-4fbc-ac2a-df59a0ae5281"), 1, new Guid("2e4bb444-02d4-4fbc-ac2a-df59a0ae5281"), 1);
            manhole2DControl = new Manhole2DControl();
            manhole3DControl = new Manhole3DControl();
            tableLayoutContent = new TableLayoutPanel();
            tableLayoutBottomPanel = new TableLayoutPanel();
            tableLayoutPresets = new TableLayoutPanel();
            flowLayoutBottomSavePreset = new FlowLayoutPanel();
            txtPresetName = new TextBox();
            btnSavePreset = new Button();
            flowLayoutBottomPresetStatus = new FlowLayoutPanel();
            picPresetStatus = new PictureBox();
            lblPresetStatus = new Label();
            flowLayoutBottomButtons = new FlowLayoutPanel();
            buttonCancel = new TORLATIX.Core.UI.ButtonBase();
            buttonOK = new TORLATIX.Core.UI.ButtonBase();
            splitContainerDetails = new SplitContainer();
            treeDataView = new UltraTree();
            contextMenuTree = new ContextMenuStrip(components);
            deleteToolStripMenuItem = new ToolStripMenuItem();
            navigationBoxPanel = new Panel();
            navigationBox = new ComboBox();
            navigationPanel = new ActionButtonsControl();
            editControl = new NodeWizardObjectEditDesignerControl();
            splitContainer3dDetails = new SplitContainer();
            dockManager = new UltraDockManager(components);
            manhole2DDockableWindow = new DockableWindow();
            manhole3DDockableWindow = new DockableWindow();
            buttonShowHiddenWindows = new ButtonSaveLayout();
            groupBox3dPreview = new GroupBox();
            _NodeWizardUnpinnedTabAreaLeft = new UnpinnedTabArea();
            _NodeWizardUnpinnedTabAreaRight = new UnpinnedTabArea();
            _NodeWizardUnpinnedTabAreaTop = new UnpinnedTabArea();
            _NodeWizardUnpinnedTabAreaBottom = new UnpinnedTabArea();
            _NodeWizardAutoHideControl = new AutoHideControl();
            windowDockingArea3 = new WindowDockingArea();
            flowLayoutProfileButtons = new FlowLayoutPanel();
            tableLayoutBottomButtons = new TableLayoutPanel();
            tableLayoutContent.SuspendLayout();
            tableLayoutBottomPanel.SuspendLayout();
            tableLayoutPresets.SuspendLayout();
            flowLayoutBottomSavePreset.SuspendLayout();
            flowLayoutBottomPresetStatus.SuspendLayout();
            ((ISupportInitialize)picPresetStatus).BeginInit();
            flowLayoutBottomButtons.SuspendLayout();
            ((ISupportInitialize)splitContainerDetails).BeginInit();
            splitContainerDetails.Panel1.SuspendLayout();
            splitContainerDetails.Panel2.SuspendLayout();
            splitContainerDetails.SuspendLayout();
            ((ISupportInitialize)treeDataView).BeginInit();
            contextMenuTree.SuspendLayout();
            navigationBoxPanel.SuspendLayout();
            ((ISupportInitialize)splitContainer3dDetails).BeginInit();
            splitContainer3dDetails.SuspendLayout();
            ((ISupportInitialize)dockManager).BeginInit();
            manhole2DDockableWindow.SuspendLayout();
            manhole3DDockableWindow.SuspendLayout();
            windowDockingArea3.SuspendLayout();
            SuspendLayout();
            //
            // manhole2DControl
            //
            manhole2DControl.AllowDrop = true;
            manhole2DControl.DataProvider = null;
            manhole2DControl.Dock = DockStyle.Fill;
            manhole2DControl.Location = new Point(0, 19);
            manhole2DControl.Name = "manhole2DControl";
            manhole2DControl.Size = new Size(245, 762);
            manhole2DControl.TabIndex = 0;
            manhole2DControl.WorkOrderPanel = null;
            //
            // manhole3DControl
            //
            manhole3DControl.DataProvider = null;
            manhole3DControl.Dock = DockStyle.Fill;
            manhole3DControl.Location = new Point(0, 19);
            manhole3DControl.Name = "manhole3DControl";
            manhole3DControl.Size = new Size(245, 762);
            manhole3DControl.TabIndex = 0;
            manhole3DControl.Text = "manhole3DControl1";
            //
            // tableLayoutContent
            //
            tableLayoutContent.ColumnCount = 1;
            tableLayoutContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100F));
            tableLayoutContent.Controls.Add(tableLayoutBottomPanel, 0, 1);
            tableLayoutContent.Controls.Add(splitContainerDetails, 0, 0);
            tableLayoutContent.Dock = DockStyle.Fill;
            tableLayoutContent.Location = new Point(250, 0);
            tableLayoutContent.Name = "tableLayoutContent";
            tableLayoutContent.RowCount = 2;
            tableLayoutContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            tableLayoutContent.Size = new Size(903, 805);
            tableLayoutContent.TabIndex = 0;
            //
            // tableLayoutBottomPanel
            //
            tableLayoutBottomPanel.ColumnCount = 1;
            tableLayoutBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutBottomPanel.Controls.Add(tableLayoutPresets, 0, 0);
            tableLayoutBottomPanel.Controls.Add(tableLayoutBottomButtons, 1, 0);
            tableLayoutBottomPanel.Dock = DockStyle.Fill;
            tableLayoutBottomPanel.Location = new Point(3, 706);
            tableLayoutBottomPanel.Name = "tableLayoutBottomPanel";
            tableLayoutBottomPanel.RowCount = 2;
            tableLayoutBottomPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 46.42857F));
            tableLayoutBottomPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 53.57143F));
            tableLayoutBottomPanel.Size = new Size(897, 56);
            tableLayoutBottomPanel.TabIndex = 0;
            //
            // tableLayoutPresets
            //
            tableLayoutPresets.ColumnCount = 1;
            tableLayoutPresets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 60F));
            tableLayoutPresets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 40F));
            tableLayoutPresets.Controls.Add(flowLayoutBottomSavePreset, 0, 0);
            tableLayoutPresets.Controls.Add(flowLayoutBottomPresetStatus, 0, 1);
            tableLayoutPresets.Dock = DockStyle.Fill;
            tableLayoutPresets.Location = new Point(0, 0);
            tableLayoutPresets.Margin = new Padding(0);
            tableLayoutPresets.Name = "tableLayoutPresets";
            tableLayoutPresets.RowCount = 2;
            tableLayoutPresets.RowStyles.Add(new RowStyle(SizeType.Percent, 53.57143F));
            tableLayoutPresets.RowStyles.Add(new RowStyle(SizeType.Percent, 46.42857F));
            tableLayoutPresets.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPresets.Size = new Size(897, 20);
            tableLayoutPresets.TabIndex = 24;
            //
            // flowLayoutBottomSavePreset
            //
            flowLayoutBottomSavePreset.Controls.Add(txtPresetName);
            flowLayoutBottomSavePreset.Controls.Add(btnSavePreset);
            flowLayoutBottomSavePreset.Dock = DockStyle.Fill;
            flowLayoutBottomSavePreset.Location = new Point(0, 0);
            flowLayoutBottomSavePreset.Margin = new Padding(0);
            flowLayoutBottomSavePreset.Name = "flowLayoutBottomSavePreset";
            flowLayoutBottomSavePreset.Size = new Size(897, 10);
            flowLayoutBottomSavePreset.TabIndex = 0;
            //
            // txtPresetName
            //
            txtPresetName.Anchor = AnchorStyles.Left;
            txtPresetName.Location = new Point(2, 5);
            txtPresetName.Margin = new Padding(2);
            txtPresetName.Name = "txtPresetName";
            txtPresetName.Size = new Size(300, 20);
            txtPresetName.TabIndex = 22;
            //
            // btnSavePreset
            //
            btnSavePreset.Image = TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_5_speichern;
            btnSavePreset.ImageAlign = ContentAlignment.MiddleLeft;
            btnSavePreset.Location = new Point(306, 3);
            btnSavePreset.Margin = new Padding(2);
            btnSavePreset.Name = "btnSavePreset";
            btnSavePreset.Size = new Size(104, 22);
            btnSavePreset.TabIndex = 23;
            btnSavePreset.Text = "Save preset";
            btnSavePreset.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSavePreset.UseVisualStyleBackColor = true;
            //
            // flowLayoutBottomPresetStatus
            //
            flowLayoutBottomPresetStatus.Controls.Add(picPresetStatus);
            flowLayoutBottomPresetStatus.Controls.Add(lblPresetStatus);
            flowLayoutBottomPresetStatus.Dock = DockStyle.Fill;
            flowLayoutBottomPresetStatus.Location = new Point(0, 10);
            flowLayoutBottomPresetStatus.Margin = new Padding(0);
            flowLayoutBottomPresetStatus.Name = "flowLayoutBottomPresetStatus";
            flowLayoutBottomPresetStatus.Size = new Size(897, 10);
            flowLayoutBottomPresetStatus.TabIndex = 1;
            //
            // picPresetStatus
            //
            picPresetStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            picPresetStatus.BackgroundImageLayout = ImageLayout.None;
            picPresetStatus.Image = (Image)resources.GetObject("picPresetStatus.Image");
            picPresetStatus.Location = new Point(2, 2);
            picPresetStatus.Margin = new Padding(2);
            picPresetStatus.Name = "picPresetStatus";
            picPresetStatus.Size = new Size(32, 22);
            picPresetStatus.SizeMode = PictureBoxSizeMode.CenterImage;
            picPresetStatus.TabIndex = 21;
            picPresetStatus.TabStop = false;
            picPresetStatus.Visible = false;
            //
            // lblPresetStatus
            //
            lblPresetStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblPresetStatus.Location = new Point(36, 4);
            lblPresetStatus.Margin = new Padding(0);
            lblPresetStatus.Name = "lblPresetStatus";
            lblPresetStatus.Size = new Size(370, 22);
            lblPresetStatus.TabIndex = 22;
            lblPresetStatus.Text = "Intermediate Status";
            lblPresetStatus.TextAlign = ContentAlignment.MiddleLeft;
            lblPresetStatus.Visible = false;
            //
            // flowLayoutBottomButtons
            //
            flowLayoutBottomButtons.Controls.Add(buttonCancel);
            flowLayoutBottomButtons.Controls.Add(buttonOK);
            flowLayoutBottomButtons.Dock = DockStyle.Fill;
            flowLayoutBottomButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutBottomButtons.Location = new Point(3, 23);
            flowLayoutBottomButtons.Name = "flowLayoutBottomButtons";
            flowLayoutBottomButtons.Size = new Size(445, 34);
            flowLayoutBottomButtons.TabIndex = 1;
            //
            // flowLayoutProfileButtons
            //
            flowLayoutProfileButtons.Controls.Add(buttonShowHiddenWindows);
            flowLayoutProfileButtons.Dock = DockStyle.Fill;
            flowLayoutProfileButtons.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            flowLayoutProfileButtons.Location = new Point(3, 23);
            flowLayoutProfileButtons.Name = "flowLayoutProfileButtons";
            flowLayoutProfileButtons.Size = new Size(445, 34);
            flowLayoutProfileButtons.TabIndex = 0;
            //
            // tableLayoutBottomButtons
            //
            tableLayoutBottomButtons.ColumnCount = 2;
            tableLayoutBottomButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));
            tableLayoutBottomButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));
            tableLayoutBottomButtons.RowCount = 1;
            tableLayoutBottomButtons.Controls.Add(flowLayoutProfileButtons, 0, 0);
            tableLayoutBottomButtons.Controls.Add(flowLayoutBottomButtons, 1, 0);
            tableLayoutBottomButtons.Dock = DockStyle.Fill;
            tableLayoutBottomButtons.Name = "tableLayoutBottomButtons";
            tableLayoutBottomButtons.Size = new Size(891, 34);
            tableLayoutBottomButtons.TabIndex = 0;
            //
            // buttonCancel
            //
            cancelAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
            cancelAppearance.ImageHAlign = HAlign.Center;
            cancelAppearance.ImageVAlign = VAlign.Middle;
            buttonCancel.ImageSize = new Size(32, 32);
            buttonCancel.Appearance = cancelAppearance;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.CancelButton;
            buttonCancel.Location = new Point(788, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 44);
            buttonCancel.TabIndex = 1;
            buttonCancel.TooltipText = "Cancel";
            buttonCancel.TooltipTitle = null;
            //
            // buttonOK
            //
            okAppearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
            okAppearance.ImageHAlign = HAlign.Center;
            okAppearance.ImageVAlign = VAlign.Middle;
            buttonOK.ImageSize = new Size(32, 32);
            buttonOK.Appearance = okAppearance;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.OkButton;
            buttonOK.Location = new Point(682, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(100, 44);
            buttonOK.TabIndex = 0;
            buttonOK.TooltipText = "OK/Yes";
            buttonOK.TooltipTitle = null;
            //
            // buttonShowHiddenWindows
            //
            buttonShowHiddenWindows.Image = (Image)resources.GetObject("buttonShowHiddenWindows.Image");
            buttonShowHiddenWindows.Location = new Point(76, 6);
            buttonShowHiddenWindows.Name = "buttonShowHiddenWindows";
            buttonShowHiddenWindows.Size = new Size(66, 40);
            buttonShowHiddenWindows.TabIndex = 9;
            buttonShowHiddenWindows.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonShowHiddenWindows.UseVisualStyleBackColor = true;
            //
            // splitContainerDetails
            //
            splitContainerDetails.Dock = DockStyle.Fill;
            splitContainerDetails.Location = new Point(3, 3);
            splitContainerDetails.Name = "splitContainerDetails";
            splitContainerDetails.Panel1.Controls.Add(treeDataView);
            splitContainerDetails.Panel1.Controls.Add(navigationBoxPanel);
            splitContainerDetails.Panel1.Controls.Add(navigationPanel);
            splitContainerDetails.Panel2.Controls.Add(editControl);
            splitContainerDetails.Size = new Size(897, 607);
            splitContainerDetails.SplitterDistance = 314;
            splitContainerDetails.TabIndex = 0;
            //
            // treeDataView
            //
            treeDataView.AllowDrop = true;
            treeDataView.ContextMenuStrip = contextMenuTree;
            treeDataView.Dock = DockStyle.Fill;
            treeDataView.HideSelection = false;
            treeDataView.Location = new Point(0, 0);
            treeDataView.Name = "treeDataView";
            treeDataView.Size = new Size(314, 607);
            treeDataView.TabIndex = 0;
            //
            // contextMenuTree
            //
            contextMenuTree.Items.AddRange(new ToolStripItem[] { deleteToolStripMenuItem });
            contextMenuTree.Name = "contextMenuTree";
            contextMenuTree.Size = new Size(108, 26);
            //
            // deleteToolStripMenuItem
            //
            deleteToolStripMenuItem.Image = TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_delete_rubbish_x16;
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new Size(107, 22);
            deleteToolStripMenuItem.Text = "Delete";
            //
            // navigationBoxPanel
            //
            navigationBoxPanel.Controls.Add(navigationBox);
            navigationBoxPanel.Dock = DockStyle.Bottom;
            navigationBoxPanel.Location = new Point(0, 677);
            navigationBoxPanel.Name = "navigationBoxPanel";
            navigationBoxPanel.Size = new Size(314, 30);
            navigationBoxPanel.TabIndex = 1;
            //
            // navigationBox
            //
            navigationBox.Dock = DockStyle.Bottom;
            navigationBox.Location = new Point(0, 9);
            navigationBox.Name = "navigationBox";
            navigationBox.Size = new Size(314, 21);
            navigationBox.TabIndex = 1;
            navigationBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            //
            // navigationPanel
            //
            navigationPanel.AutoSize = true;
            navigationPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            navigationPanel.Dock = DockStyle.Bottom;
            navigationPanel.Location = new Point(0, 707);
            navigationPanel.MaximumSize = new Size(0, 30);
            navigationPanel.MinimumSize = new Size(60, 30);
            navigationPanel.Name = "navigationPanel";
            navigationPanel.Size = new Size(314, 30);
            navigationPanel.TabIndex = 2;
            //
            // editControl
            //
            editControl.Dock = DockStyle.Fill;
            editControl.IsObjectEditSource = false;
            editControl.Location = new Point(0, 0);
            editControl.Name = "editControl";
            editControl.Size = new Size(579, 607);
            editControl.TabIndex = 0;
            //
            // splitContainer3dDetails
            //
            splitContainer3dDetails.Location = new Point(0, 0);
            splitContainer3dDetails.Name = "splitContainer3dDetails";
            splitContainer3dDetails.Size = new Size(150, 100);
            splitContainer3dDetails.TabIndex = 0;
            //
            // dockManager
            //
            dockManager.CompressUnpinnedTabs = false;
            dockManager.DefaultPaneSettings.AllowDragging = DefaultableBoolean.False;
            activeCaptionAppearance.BackColor = Color.LightSteelBlue;
            activeCaptionAppearance.BackColor2 = SystemColors.Control;
            activeCaptionAppearance.FontData.SizeInPoints = 10F;
            activeCaptionAppearance.ForeColor = Color.Black;
            dockManager.DefaultPaneSettings.ActiveCaptionAppearance = activeCaptionAppearance;
            dockManager.DefaultPaneSettings.AllowFloating = DefaultableBoolean.True;
            paneAppearance.BackColor = SystemColors.Control;
            paneAppearance.BackColor2 = SystemColors.Control;
            paneAppearance.ForeColor = Color.FromArgb(64, 64, 64);
            paneAppearance.ForeColorDisabled = Color.FromArgb(64, 64, 64);
            dockManager.DefaultPaneSettings.Appearance = paneAppearance;
            captionAppearance.FontData.SizeInPoints = 10F;
            captionAppearance.ForeColor = Color.Black;
            dockManager.DefaultPaneSettings.CaptionAppearance = captionAppearance;
            previewDockArea.ChildPaneStyle = ChildPaneStyle.TabGroup;
            previewDockArea.FloatingLocation = new Point(220, 163);
            manhole2DDockPane.Control = manhole2DControl;
            manhole2DDockPane.Key = "manhole2DDockPane";
            manhole2DDockPane.OriginalControlBounds = new Rectangle(296, 0, 200, 80);
            manhole2DDockPane.Size = new Size(100, 100);
            manhole2DDockPane.Text = "Node Graph";
            manhole3DDockPane.Control = manhole3DControl;
            manhole3DDockPane.Key = "manhole3DDockPane";
            manhole3DDockPane.OriginalControlBounds = new Rectangle(496, 0, 244, 296);
            manhole3DDockPane.Size = new Size(84, 100);
            manhole3DDockPane.Text = "Preview 3D";
            previewDockArea.Panes.AddRange(new DockablePaneBase[] { manhole2DDockPane, manhole3DDockPane });
            previewDockArea.SelectedTabIndex = 1;
            previewDockArea.Size = new Size(245, 530);
            dockManager.DockAreas.AddRange(new DockAreaPane[] { previewDockArea });
            dockManager.DragIndicatorStyle = DragIndicatorStyle.VisualStudio2008;
            dockManager.DragWindowStyle = DragWindowStyle.LayeredIfSupported;
            dockManager.HostControl = this;
            dockManager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
            dockManager.WindowStyle = WindowStyle.VisualStudio2008;
            //
            // manhole2DDockableWindow
            //
            manhole2DDockableWindow.Controls.Add(manhole2DControl);
            manhole2DDockableWindow.Location = new Point(0, 0);
            manhole2DDockableWindow.Margin = new Padding(2);
            manhole2DDockableWindow.Name = "manhole2DDockableWindow";
            manhole2DDockableWindow.Owner = dockManager;
            manhole2DDockableWindow.Size = new Size(245, 783);
            manhole2DDockableWindow.TabIndex = 6;
            //
            // manhole3DDockableWindow
            //
            manhole3DDockableWindow.Controls.Add(manhole3DControl);
            manhole3DDockableWindow.Location = new Point(-10000, 0);
            manhole3DDockableWindow.Margin = new Padding(2);
            manhole3DDockableWindow.Name = "manhole3DDockableWindow";
            manhole3DDockableWindow.Owner = dockManager;
            manhole3DDockableWindow.Size = new Size(245, 783);
            manhole3DDockableWindow.TabIndex = 7;
            //
            // groupBox3dPreview
            //
            groupBox3dPreview.Location = new Point(0, 0);
            groupBox3dPreview.Name = "groupBox3dPreview";
            groupBox3dPreview.Size = new Size(200, 100);
            groupBox3dPreview.TabIndex = 0;
            groupBox3dPreview.TabStop = false;
            //
            // _NodeWizardUnpinnedTabAreaLeft
            //
            _NodeWizardUnpinnedTabAreaLeft.Dock = DockStyle.Left;
            _NodeWizardUnpinnedTabAreaLeft.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _NodeWizardUnpinnedTabAreaLeft.Location = new Point(0, 0);
            _NodeWizardUnpinnedTabAreaLeft.Name = "_NodeWizardUnpinnedTabAreaLeft";
            _NodeWizardUnpinnedTabAreaLeft.Owner = dockManager;
            _NodeWizardUnpinnedTabAreaLeft.RightToLeft = RightToLeft.No;
            _NodeWizardUnpinnedTabAreaLeft.Size = new Size(0, 805);
            _NodeWizardUnpinnedTabAreaLeft.TabIndex = 1;
            //
            // _NodeWizardUnpinnedTabAreaRight
            //
            _NodeWizardUnpinnedTabAreaRight.Dock = DockStyle.Right;
            _NodeWizardUnpinnedTabAreaRight.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _NodeWizardUnpinnedTabAreaRight.Location = new Point(1153, 0);
            _NodeWizardUnpinnedTabAreaRight.Name = "_NodeWizardUnpinnedTabAreaRight";
            _NodeWizardUnpinnedTabAreaRight.Owner = dockManager;
            _NodeWizardUnpinnedTabAreaRight.RightToLeft = RightToLeft.No;
            _NodeWizardUnpinnedTabAreaRight.Size = new Size(0, 805);
            _NodeWizardUnpinnedTabAreaRight.TabIndex = 2;
            //
            // _NodeWizardUnpinnedTabAreaTop
            //
            _NodeWizardUnpinnedTabAreaTop.Dock = DockStyle.Top;
            _NodeWizardUnpinnedTabAreaTop.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _NodeWizardUnpinnedTabAreaTop.Location = new Point(0, 0);
            _NodeWizardUnpinnedTabAreaTop.Name = "_NodeWizardUnpinnedTabAreaTop";
            _NodeWizardUnpinnedTabAreaTop.Owner = dockManager;
            _NodeWizardUnpinnedTabAreaTop.RightToLeft = RightToLeft.No;
            _NodeWizardUnpinnedTabAreaTop.Size = new Size(1153, 0);
            _NodeWizardUnpinnedTabAreaTop.TabIndex = 3;
            //
            // _NodeWizardUnpinnedTabAreaBottom
            //
            _NodeWizardUnpinnedTabAreaBottom.Dock = DockStyle.Bottom;
            _NodeWizardUnpinnedTabAreaBottom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _NodeWizardUnpinnedTabAreaBottom.Location = new Point(0, 805);
            _NodeWizardUnpinnedTabAreaBottom.Name = "_NodeWizardUnpinnedTabAreaBottom";
            _NodeWizardUnpinnedTabAreaBottom.Owner = dockManager;
            _NodeWizardUnpinnedTabAreaBottom.RightToLeft = RightToLeft.No;
            _NodeWizardUnpinnedTabAreaBottom.Size = new Size(1153, 0);
            _NodeWizardUnpinnedTabAreaBottom.TabIndex = 4;
            //
            // _NodeWizardAutoHideControl
            //
            _NodeWizardAutoHideControl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _NodeWizardAutoHideControl.Location = new Point(0, 0);
            _NodeWizardAutoHideControl.Name = "_NodeWizardAutoHideControl";
            _NodeWizardAutoHideControl.Owner = dockManager;
            _NodeWizardAutoHideControl.RightToLeft = RightToLeft.No;
            _NodeWizardAutoHideControl.Size = new Size(0, 0);
            _NodeWizardAutoHideControl.TabIndex = 5;
            //
            // windowDockingArea3
            //
            windowDockingArea3.Controls.Add(manhole3DDockableWindow);
            windowDockingArea3.Controls.Add(manhole2DDockableWindow);
            windowDockingArea3.Dock = DockStyle.Left;
            windowDockingArea3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            windowDockingArea3.Location = new Point(0, 0);
            windowDockingArea3.Name = "windowDockingArea3";
            windowDockingArea3.Owner = dockManager;
            windowDockingArea3.RightToLeft = RightToLeft.No;
            windowDockingArea3.Size = new Size(250, 805);
            windowDockingArea3.TabIndex = 0;
            //
            // NodeWizard
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1153, 805);
            Controls.Add(_NodeWizardAutoHideControl);
            Controls.Add(tableLayoutContent);
            Controls.Add(windowDockingArea3);
            Controls.Add(_NodeWizardUnpinnedTabAreaTop);
            Controls.Add(_NodeWizardUnpinnedTabAreaBottom);
            Controls.Add(_NodeWizardUnpinnedTabAreaLeft);
            Controls.Add(_NodeWizardUnpinnedTabAreaRight);
            MinimumSize = new Size(830, 39);
            Name = "NodeWizard";
            tableLayoutContent.ResumeLayout(false);
            tableLayoutBottomPanel.ResumeLayout(false);
            tableLayoutPresets.ResumeLayout(false);
            flowLayoutBottomSavePreset.ResumeLayout(false);
            flowLayoutBottomSavePreset.PerformLayout();
            flowLayoutBottomPresetStatus.ResumeLayout(false);
            ((ISupportInitialize)picPresetStatus).EndInit();
            flowLayoutBottomButtons.ResumeLayout(false);
            splitContainerDetails.Panel1.ResumeLayout(false);
            splitContainerDetails.Panel1.PerformLayout();
            splitContainerDetails.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerDetails).EndInit();
            splitContainerDetails.ResumeLayout(false);
            ((ISupportInitialize)treeDataView).EndInit();
            contextMenuTree.ResumeLayout(false);
            navigationBoxPanel.ResumeLayout(false);
            ((ISupportInitialize)splitContainer3dDetails).EndInit();
            splitContainer3dDetails.ResumeLayout(false);
            ((ISupportInitialize)dockManager).EndInit();
            manhole2DDockableWindow.ResumeLayout(false);
            manhole3DDockableWindow.ResumeLayout(false);
            windowDockingArea3.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
