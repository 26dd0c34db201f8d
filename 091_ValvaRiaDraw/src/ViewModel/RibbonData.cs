/*
 * Builds the whole view-model behind a ribbon toolbar: three tabs, the groups inside them, the
 * font size and font family lists, and one object per ribbon action with its translated label,
 * tooltip, icons, command and keyboard shortcuts. The constructor stores three caller-supplied
 * delegates and then creates every item in one pass. Most commands take a DrawingCanvas as their
 * parameter, forward the click to a canvas method and are enabled by a matching canvas predicate.
 * The two toggle commands also copy the new flag into the shared settings object. CurrentPage
 * announces its changes through NotifyBase, and AllDataItems gathers every action object by
 * reflection and keeps the result.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Ribbons = ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Binding;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.Interfaces;


namespace ValvaRia.Draw.ViewModel
{
    using Core = TORLATIX.Core;

    /// <summary>
    /// Ribbon view-model built once by its constructor; it inherits NotifyBase, whose
    /// OnPropertyChanged the CurrentPage setter uses to tell bindings when the current page
    /// changes.
    /// </summary>
    public class RibbonData : NotifyBase
    {
        #region ATTRIBUTES


        /// <summary>
        /// Passed as the first argument of every Core.Translation.Txt call in this class, together
        /// with a per-item key and an English text, so all of this class's strings share one
        /// translation scope.
        /// </summary>
        private const String CLASS_NAME = "ValvaRia.Draw.ViewModel.RibbonData";


        /// <summary>
        /// Confirmation delegate taking two strings and returning a bool. The constructor rejects
        /// null, so the field is never null after construction.
        /// </summary>
        private readonly Func<string, string, bool> m_confirmFunc;
        /// <summary>
        /// File-selection delegate returning a string. CreateControlDatas hands it to
        /// NewImageFromFileData, so it must be set before that method runs.
        /// </summary>
        private readonly Func<string> m_fileOpenFunc;
        /// <summary>
        /// Input delegate with three string arguments that may return null. It is passed to the
        /// symbol-from-selection action and to both SavePropertiesData actions.
        /// </summary>
        private readonly Func<string, string, string, string?> m_getInputFunc;

        /// <summary>
        /// Backing field for CurrentPage. The constructor never sets it, so it stays null until
        /// something assigns CurrentPage.
        /// </summary>
        private DrawPage _currentPage;

        /// <summary>
        /// Cache for AllDataItems. It is null until that property is first read and holds the
        /// collected list from then on.
        /// </summary>
        private IEnumerable<ControlData>? m_allCommands;

        #endregion

        #region CTOR

        /// <summary>
        /// Takes the three host delegates; any null argument throws ArgumentNullException before
        /// any ribbon item is created.
        /// </summary>
        public RibbonData(
            Func<String, String, bool> confirmFunc,
            Func<String> fileOpenFunc,
            Func<String, String, String, String?> getInputFunc
        )
        {
            // The ?? throw form assigns the field and checks it in one expression, so a null
            // argument stops construction at once and leaves no half-built ribbon.
            this.m_confirmFunc = confirmFunc ?? throw new ArgumentNullException(nameof(confirmFunc));
            this.m_fileOpenFunc = fileOpenFunc ?? throw new ArgumentNullException(nameof(fileOpenFunc));
            this.m_getInputFunc = getInputFunc ?? throw new ArgumentNullException(nameof(getInputFunc));

            // Runs after the three assignments above on purpose: CreateControlDatas passes
            // m_fileOpenFunc and m_getInputFunc into action constructors, and calling it first
            // would hand those actions null delegates.
            this.CreateControlDatas();
            return;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Fills every tab, group, list and action property in a fixed order. The private setters
        /// are assigned only here, so after construction these properties never change unless a
        /// public setter is used.
        /// </summary>
        private void CreateControlDatas()
        {
            // Each tab gets only a header, built by Translation.Txt from CLASS_NAME, a key such as
            // "TabHome" and an English text.
            this.TabHome = new TabData(Core.Translation.Txt(CLASS_NAME, "TabHome", "Home"));
            this.TabView = new TabData(Core.Translation.Txt(CLASS_NAME, "TabView", "View"));
            this.TabStyles = new TabData(Core.Translation.Txt(CLASS_NAME, "TabStyles", "Styles"));


            #region COMBOBOXES

            // Fixed list of 16 point sizes for the font size box, from 8 up to 72, with 36, 48 and
            // 72 as the top steps.
            this.BoxSizes = new List<double> { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };


            // Takes the Source name of every font family installed on the system and sorts it with
            // the default string comparer, so the list follows the machine's fonts and the current
            // culture's ordering. With no fonts found it is simply empty.
            this.BoxFamily = Fonts.SystemFontFamilies
                .Select(f => f.Source)
                .OrderBy(f => f)
                .ToList();

            #endregion

            #region GROUPS

            // Each group gets a translated header plus a tooltip title and description. Groups
            // built with an image get a small and a large icon from Images.Buttons.
            this.GroupClipboard = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupClipboardHeader", "Clipboard"))
            {
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupClipboardToolTipTitle", "Clipboard"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupClipboardToolTipDescription", "Clipboard"),
                SmallImage = Images.Buttons.GroupClipboardSmall,
                LargeImage = Images.Buttons.GroupClipboardLarge
            };
            // Built the same way as the clipboard group, with header, tooltip texts and both icon
            // sizes.
            this.GroupBackground 
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupBackgroundHeader", "Background"))
            {
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupBackgroundToolTipTitle", "Background"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupBackgroundToolTipDescription", "Background"),
                SmallImage = Images.Buttons.GroupBackgroundSmall,
                LargeImage = Images.Buttons.GroupBackgroundLarge
            };
            this.GroupTools
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupToolsHeader", "Tools"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupToolsToolTipTitle", "Tools"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupToolsToolTipDescription", "Tools"),
                    SmallImage = Images.Buttons.GroupToolsSmall,
                    LargeImage = Images.Buttons.GroupToolsLarge
                };
            this.GroupSymbols = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupSymbolsHeader", "Symbols"))
            {
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupSymbolsToolTipTitle", "Symbols"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupSymbolsToolTipDescription", "Symbols"),
                SmallImage = Images.Buttons.GroupSymbolsSmall,
                LargeImage = Images.Buttons.GroupSymbolsLarge
            };
            this.GroupArrange
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupArrangeHeader", "Arrange"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupArrangeToolTipTitle", "Show Grid"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupArrangeToolTipDescription", "Show Grid"),
                    SmallImage = Images.Buttons.GroupArrangeSmall,
                    LargeImage = Images.Buttons.GroupArrangeLarge
                };
            this.GroupEditing 
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupEditingHeader", "Editing"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupEditingToolTipTitle", "Editing"), 
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupEditingToolTipDescription", "Editing"), 
                    SmallImage = Images.Buttons.GroupEditingSmall,
                    LargeImage = Images.Buttons.GroupEditingLarge
                };
            this.GroupZoom
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupZoomHeader", "Zoom"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupZoomToolTipTitle", "Zoom"), 
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupZoomToolTipDescription", "Zoom"), 
                    SmallImage = Images.Buttons.GroupZoomSmall,
                    LargeImage = Images.Buttons.GroupZoomLarge
                };

            this.GroupFont
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupFontHeader", "Font"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupFontToolTipTitle", "Font"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupFontToolTipDescription", "Font"),
                    SmallImage = Images.Buttons.GroupFontSmall,
                    LargeImage = Images.Buttons.GroupFontLarge
                };
            // The styles, fill, arrowheads, orientation and pages groups get text only; their
            // SmallImage and LargeImage are left at whatever default GroupData has.
            this.GroupStyles
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupStylesHeader", "Styles"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupStylesToolTipTitle", "Styles"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupStylesToolTipDescription", "Styles")                    
                };
            this.GroupFill
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupFillHeader", "Fill"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupFillToolTipTitle", "Fill"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupFillToolTipDescription", "Fill")
                };
            this.GroupArrowheads
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupArrowheadsHeader", "Arrowheads"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupArrowheadsToolTipTitle", "Arrowheads"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupArrowheadsToolTipDescription", "Arrowheads")
                };

            // Unlike the other group properties, GroupProperties has a public setter, so code
            // outside this class can replace this object after construction.
            this.GroupProperties
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupPropertiesHeader", "Properties"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupPropertiesToolTipTitle", "Properties"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupPropertiesToolTipDescription", "Properties"),
                    SmallImage = Images.Buttons.GroupPropertiesSmall,
                    LargeImage = Images.Buttons.GroupPropertiesLarge
                };
            // Text-only group, like GroupStyles; no icons are assigned.
            this.GroupOrientation
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupOrientationHeader", "Orientation"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupOrientationToolTipTitle", "Orientation"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupOrientationToolTipDescription", "Orientation")
                };
            this.GroupPages
                = new GroupData(Core.Translation.Txt(CLASS_NAME, "GroupPagesHeader", "Pages"))
                {
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "GroupPagesToolTipTitle", "Pages"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "GroupPagesToolTipDescription", "Pages")
                };

            #endregion

            #region PAGE-GROUP PROPERTIES -- Background-Group -- View-Group -- Arrange-Group -- Styles-Group

            // GridLinesData gets no Command here, so whatever toggling the grid does comes from
            // that type itself.
            this.ActionShowGrid = new GridLinesData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ShowGridLabel", "Show Grid"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ShowGridToolTipTitle", "Show Grid"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ShowGridToolTipDescription", "Show Grid"),
                SmallImage = Images.Buttons.ActionShowGridSmall,
                LargeImage = Images.Buttons.ActionShowGridLarge
            };

            // Toggle button whose command takes the DrawingCanvas as its parameter. No enabling
            // predicate is supplied, so the click is always forwarded to the given canvas.
            this.ActionSnapToGridData = new ToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SnapToGridLabel", "Snap To Grid"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SnapToGridToolTipTitle", "Snap To Grid"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SnapToGridToolTipDescription", "Snap To Grid"),
                SmallImage = Images.Buttons.ActionSnapToGridDataSmall,
                LargeImage = Images.Buttons.ActionSnapToGridDataLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas =>
                {
                    // Inverts the canvas flag, so each click alternates: false becomes true, true
                    // becomes false.
                    canvas.SnapToGrid = !canvas.SnapToGrid;
                    // Marks the canvas as changed, since the snap setting is part of what the
                    // canvas holds.
                    canvas.IsDirty = true;

                    // Reads the flag back after it was inverted, so the settings object always
                    // gets the new value, not the old one.
                    ViewModelData.SettingsProjectSettings.SnapToGrid = canvas.SnapToGrid;       // update value in settings model
                })
            };

            // NewProjectData supplies its own behaviour; this block adds only texts, icons and the
            // Ctrl+N shortcut.
            this.ActionNewProject = new NewProjectData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "NewProjectLabel", "New Project"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "NewProjectToolTipTitle", "New Project"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "NewProjectToolTipDescription", "New Project"),
                SmallImage = Images.Buttons.ActionNewProjectSmall,
                LargeImage = Images.Buttons.ActionNewProjectLarge,
                CommandInputGestures = new KeyGesture[] {
                   new KeyGesture(Key.N, ModifierKeys.Control)
                }
            };
            // Same pattern as the new-project action, with Ctrl+O as the shortcut.
            this.ActionOpenProject 
                = new OpenProjectData
                {
                    Label = Core.Translation.Txt(CLASS_NAME, "OpenProjectLabel", "Open Project"),
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "OpenProjectToolTipTitle", "Open Project"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "OpenProjectToolTipDescription", "Open Project"),
                    SmallImage = Images.Buttons.ActionOpenProjectSmall,
                    LargeImage = Images.Buttons.ActionOpenProjectLarge,
                    CommandInputGestures = new KeyGesture[] {
                        new KeyGesture(Key.O, ModifierKeys.Control)
                    }
                };

            // Save action with Ctrl+S. The save-as action below gets no shortcut.
            this.ActionSaveProject = new SaveProjectData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SaveProjectLabel", "Save Project"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SaveProjectToolTipTitle", "Save Project"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SaveProjectToolTipDescription", "Save Project"),
                SmallImage = Images.Buttons.ActionSaveProjectSmall,
                LargeImage = Images.Buttons.ActionSaveProjectLarge,
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.S, ModifierKeys.Control)
                }
            };
            // No CommandInputGestures are set, so this action can be reached only through its
            // ribbon button.
            this.ActionSaveProjectAs 
                = new SaveProjectAsData
                {
                    Label = Core.Translation.Txt(CLASS_NAME, "SaveProjectAsLabel", "Save Project as"),
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SaveProjectAsToolTipTitle", "Save Project as"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SaveProjectAsToolTipDescription", "Save Project as"),
                    SmallImage = Images.Buttons.ActionSaveProjectAsSmall,
                    LargeImage = Images.Buttons.ActionSaveProjectAsLarge
                };
            // Delete-project action built only from texts and icons; the deleting itself is in
            // DeleteProjectData.
            this.ActionDeleteProject
                = new DeleteProjectData
                {
                    Label = Core.Translation.Txt(CLASS_NAME, "DeleteProjectLabel", "Delete Project"),
                    ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "DeleteProjectToolTipTitle", "Delete Project"),
                    ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "DeleteProjectToolTipDescription", "Delete Project"),
                    SmallImage = Images.Buttons.ActionDeleteProjectSmall,
                    LargeImage = Images.Buttons.ActionDeleteProjectLarge
                };
            // Bound to Ctrl+Shift+N. It differs from the new-project shortcut (Ctrl+N) only by the
            // Shift modifier.
            this.ActionSaveAsImage = new SaveImageData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SaveImageLabel", "Save As Image"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SaveImageToolTipTitle", "Save As Image"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SaveImageToolTipDescription", "Save As Image"),
                SmallImage = Images.Buttons.ActionSaveAsImageSmall,
                LargeImage = Images.Buttons.ActionSaveAsImageLarge,
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.N, ModifierKeys.Control | ModifierKeys.Shift)
                }
            };
            // Print action with Ctrl+P; the printing work is in PrintProjectData.
            this.ActionPrintProject = new PrintProjectData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "PrintProjectLabel", "Print"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "PrintProjectToolTipTitle", "Print"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "PrintProjectToolTipDescription", "Print"),
                SmallImage = Images.Buttons.ActionPrintProjectSmall,
                LargeImage = Images.Buttons.ActionPrintProjectLarge,
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.P, ModifierKeys.Control)
                }
            };

            // Uses the parameterless DelegateCommand, so it needs no canvas and simply asks the
            // WPF application to shut down.
            this.ActionExit = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ExitLabel", "Exit"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ExitToolTipTitle", "Exit"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ExitToolTipDescription", "Exit"),
                SmallImage = Images.Buttons.ActionExitSmall,
                LargeImage = Images.Buttons.ActionExitLarge,
                Command = new DelegateCommand(() => Application.Current.Shutdown())
            };
            // Background-image actions get their behaviour from their own types. This block only
            // sets texts and icons.
            this.ActionChangeImage = new ChangeImageData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ChangeBackgroundLabel", "Change Background"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ChangeBackgroundToolTipTitle", "Change Background"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ChangeBackgroundToolTipDescription", "Change Background"),
                SmallImage = Images.Buttons.ActionChangeImageSmall,
                LargeImage = Images.Buttons.ActionChangeImageLarge,
            };
            // Map-background action; like the block above, only texts and icons are set here.
            this.ActionChangeMapImage = new ChangeImageMapData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SetBackgroundMapLabel", "Map Background"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SetBackgroundMapToolTipTitle", "Map Background"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SetBackgroundMapToolTipDescription", "Map Background"),
                SmallImage = Images.Buttons.ActionBackgroundMapSmall,
                LargeImage = Images.Buttons.ActionBackgroundMapLarge,
                
            };

            // Reuses the delete tool icons instead of a dedicated background icon.
            this.ActionDeleteImage = new DeleteImageData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "DeleteBackgroundLabel", "Delete Background"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "DeleteBackgroundToolTipTitle", "Delete Background"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "DeleteBackgroundToolTipDescription", "Delete Background"),
                SmallImage = Images.Buttons.ActionToolDeleteSmall,
                LargeImage = Images.Buttons.ActionToolDeleteLarge
            };
            // Background visibility toggle. Like snap-to-grid it has no enabling predicate and
            // copies its result into the settings object.
            this.ActionShowBackground = new ToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ShowBackgroundLabel", "Show Background"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ShowBackgroundToolTipTitle", "Show Background"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ShowBackgroundToolTipDescription", "Show Background"),
                SmallImage = Images.Buttons.ActionShowBackgroundSmall,
                LargeImage = Images.Buttons.ActionShowBackgroundLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas =>
                {
                    // Turning on needs both the flag to be off and the current page to have a
                    // background; turning off always succeeds. Example: flag false and
                    // HasBackground false gives false, so the click changes nothing. Flag false
                    // and HasBackground true gives true. Flag true gives false either way. The
                    // page is read through ViewModelData.RibbonData, not through this instance.
                    canvas.ShowBackground = !canvas.ShowBackground && ViewModelData.RibbonData.CurrentPage.HasBackground;
                    // Marks the canvas changed even when the flag ended up unchanged, as in the
                    // first case above.
                    canvas.IsDirty = true;

                    // Uses the value computed above, so a blocked attempt stores false.
                    ViewModelData.SettingsProjectSettings.ShowBackground = canvas.ShowBackground;       // update value in settings model
                })
            };

            // Clipboard commands share one shape: the action method and a predicate that first
            // checks the parameter for null, so the button is disabled whenever no canvas is
            // passed or the canvas reports it cannot paste.
            this.ActionPaste = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "PasteLabel", "Paste"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "PasteToolTipTitle", "Paste"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "PasteToolTipDescription", "Paste"),
                SmallImage = Images.Buttons.ActionPasteSmall,
                LargeImage = Images.Buttons.ActionPasteLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Paste(), canvas => (canvas != null) && canvas.CanPaste()),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.V, ModifierKeys.Control)
                }
            };
            // Copy follows the paste pattern: disabled unless a canvas is given and CanCopy
            // returns true; bound to Ctrl+C.
            this.ActionCopy = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "CopyLabel", "Copy"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "CopyToolTipTitle", "Copy"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "CopyToolTipDescription", "Copy"),
                SmallImage = Images.Buttons.ActionCopySmall,
                LargeImage = Images.Buttons.ActionCopyLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Copy(), canvas => (canvas != null) && canvas.CanCopy()),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.C, ModifierKeys.Control)
                }
            };
            // Cut follows the paste pattern with CanCut, bound to Ctrl+X.
            this.ActionCut = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "CutLabel", "Cut"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "CutToolTipTitle", "Cut"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "CutToolTipDescription", "Cut"),
                SmallImage = Images.Buttons.ActionCutSmall,
                LargeImage = Images.Buttons.ActionCutLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Cut(), canvas => (canvas != null) && canvas.CanCut()),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.X, ModifierKeys.Control)
                }
            };
            // Reuses the text tool icons and has no keyboard shortcut. The button is enabled only
            // when the canvas reports it can change the font.
            this.ActionFontChange = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "FontChangeLabel", "Change Font"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "FontChangeToolTipTitle", "Change Font"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "FontChangeToolTipDescription", "Change Font"),
                SmallImage = Images.Buttons.ActionToolTextSmall,
                LargeImage = Images.Buttons.ActionToolTextLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.ChangeFont(), canvas => (canvas != null) && canvas.CanChangeFont()),
            };
            // Gets no icons at all, only texts and a canvas command guarded by CanShowDirection.
            this.ActionShowDirection = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ShowDirectionLabel", "Show Direction"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ShowDirectionToolTipTitle", "Show Direction"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ShowDirectionToolTipDescription", "Show Direction"),
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.ShowDirection(), canvas => (canvas != null) && canvas.CanShowDirection()),
            };

            // Drawing-tool buttons carry a ToolType value and no Command. Each one differs from
            // the others only in its texts, icons and ToolType; the effect of choosing one comes
            // from ToolToggleButtonData.
            this.ActionToolPointer = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolPointerLabel", "Select"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolPointerToolTipTitle", "Select"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolPointerToolTipDescription", "Select"),
                SmallImage = Images.Buttons.ActionToolPointerSmall,
                LargeImage = Images.Buttons.ActionToolPointerLarge,
                ToolType = ToolType.ToolPointer
            };
            // Same shape as the pointer tool, with ToolType.ToolLine.
            this.ActionToolLine = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolLineLabel", "Line"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolLineToolTipTitle", "Line"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolLineToolTipDescription", "Line"),
                SmallImage = Images.Buttons.ActionToolLineSmall,
                LargeImage = Images.Buttons.ActionToolLineLarge,
                ToolType = ToolType.ToolLine
            };
            // Same shape, with ToolType.ToolMeasurement.
            this.ActionToolMeasurement = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolMeasurementLabel", "Measurement"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolMeasurementToolTipTitle", "Measurement"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolMeasurementToolTipDescription", "Measurement"),
                SmallImage = Images.Buttons.ActionToolMeasurementSmall,
                LargeImage = Images.Buttons.ActionToolMeasurementLarge,
                ToolType = ToolType.ToolMeasurement
            };
            this.ActionToolEllipse = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolEllipseLabel", "Ellipse"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolEllipseToolTipTitle", "Ellipse"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolEllipseToolTipDescription", "Ellipse"),
                SmallImage = Images.Buttons.ActionToolEllipseSmall,
                LargeImage = Images.Buttons.ActionToolEllipseLarge,
                ToolType = ToolType.ToolEllipse
            };
            this.ActionToolRectangle = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolRectangleLabel", "Rectangle"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolRectangleToolTipTitle", "Rectangle"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolRectangleToolTipDescription", "Rectangle"),
                SmallImage = Images.Buttons.ActionToolRectangleSmall,
                LargeImage = Images.Buttons.ActionToolRectangleLarge,
                ToolType = ToolType.ToolRectangle
            };
            this.ActionToolPencil = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolPencilLabel", "Pencil"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolPencilToolTipTitle", "Pencil"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolPencilToolTipDescription", "Pencil"),
                SmallImage = Images.Buttons.ActionToolPencilSmall,
                LargeImage = Images.Buttons.ActionToolPencilLarge,
                ToolType = ToolType.ToolPencil
            };
            this.ActionToolPolygon = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolPolygonLabel", "Polygon"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolPolygonToolTipTitle", "Polygon"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolPolygonToolTipDescription", "Polygon"),
                SmallImage = Images.Buttons.ActionToolPolygonSmall,
                LargeImage = Images.Buttons.ActionToolPolygonLarge,
                ToolType = ToolType.ToolPolygon
            };
            this.ActionToolPolyline = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolPolylineLabel", "Polyline"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolPolylineToolTipTitle", "Polyline"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolPolylineToolTipDescription", "Polyline"),
                SmallImage = Images.Buttons.ActionToolPolylineSmall,
                LargeImage = Images.Buttons.ActionToolPolylineLarge,
                ToolType = ToolType.ToolPolyline
            };
            // The dropper tool is labelled as a color picker and set up like the other tool
            // toggles.
            this.ActionToolDropper = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolDropperLabel", "Color Picker"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolDropperToolTipTitle", "Color Picker"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolDropperToolTipDescription", "Color Picker"),
                SmallImage = Images.Buttons.ActionToolDropperSmall,
                LargeImage = Images.Buttons.ActionToolDropperLarge,
                ToolType = ToolType.ToolDropper
            };
            this.ActionToolArc = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolArcLabel", "Arc"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolArcToolTipTitle", "Arc"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolArcToolTipDescription", "Arc"),
                SmallImage = Images.Buttons.ActionToolArcSmall,
                LargeImage = Images.Buttons.ActionToolArcLarge,
                ToolType = ToolType.ToolArc
            };
            this.ActionToolSector = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolSectorLabel", "Sector"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolSectorToolTipTitle", "Sector"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolSectorToolTipDescription", "Sector"),
                SmallImage = Images.Buttons.ActionToolSectorSmall,
                LargeImage = Images.Buttons.ActionToolSectorLarge,
                ToolType = ToolType.ToolSector
            };
            this.ActionToolChord = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolChordLabel", "Chord"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolChordToolTipTitle", "Chord"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolChordToolTipDescription", "Chord"),
                SmallImage = Images.Buttons.ActionToolChordSmall,
                LargeImage = Images.Buttons.ActionToolChordLarge,
                ToolType = ToolType.ToolChord
            };
            // Same shape as the other tools, with ToolType.ToolFreehandPolygon.
            this.ActionToolFreehandPolygon = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolFreehandPolygonLabel", "Freehand Polygon"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolFreehandPolygonToolTipTitle", "Freehand Polygon"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolFreehandPolygonToolTipDescription", "Freehand Polygon"),
                SmallImage = Images.Buttons.ActionToolFreehandPolygonSmall,
                LargeImage = Images.Buttons.ActionToolFreehandPolygonLarge,
                ToolType = ToolType.ToolFreehandPolygon
            };

            // Uses the same text icons that ActionFontChange reuses above.
            this.ActionToolText = new ToolToggleButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolTextLabel", "Text"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolTextToolTipTitle", "Text"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolTextToolTipDescription", "Text"),
                SmallImage = Images.Buttons.ActionToolTextSmall,
                LargeImage = Images.Buttons.ActionToolTextLarge,
                ToolType = ToolType.ToolText
            };
            // Not a tool toggle: NewImageFromFileData gets the host's file-open delegate, which is
            // why the constructor stores that delegate before this method runs.
            this.ActionToolImage = new NewImageFromFileData(this.m_fileOpenFunc)
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolImageFromFileLabel", "Image"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolImageFromFileToolTipTitle", "Image"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolImageFromFileToolTipDescription", "Image"),
                SmallImage = Images.Buttons.ActionToolImageSmall,
                LargeImage = Images.Buttons.ActionToolImageLarge
            };
            // Grouping and ordering commands follow the clipboard pattern. The group and ungroup
            // checks are methods, while the ordering checks below are read as properties.
            this.ActionToolGroup = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolGroupLabel", "Group"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolGroupToolTipTitle", "Group"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolGroupToolTipDescription", "Group"),
                SmallImage = Images.Buttons.ActionToolGroupSmall,
                LargeImage = Images.Buttons.ActionToolGroupLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.GroupSelection(),
                    canvas => (canvas != null) && canvas.CanGroupSelection()
                )
            };
            // Enabled only when a canvas is passed and CanUngroupSelection returns true.
            this.ActionToolUngroup = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolUngroupLabel", "Ungroup"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolUngroupToolTipTitle", "Ungroup"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolUngroupToolTipDescription", "Ungroup"),
                SmallImage = Images.Buttons.ActionToolUngroupSmall,
                LargeImage = Images.Buttons.ActionToolUngroupLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.UngroupSelection(),
                    canvas => (canvas != null) && canvas.CanUngroupSelection()
                )
            };
            // Move-to-front; CanMoveToFront is read as a property, not called.
            this.ActionToolBringToFront = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolBringToFrontLabel", "Bring To Front"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolBringToFrontToolTipTitle", "Bring To Front"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolBringToFrontToolTipDescription", "Bring To Front"),
                SmallImage = Images.Buttons.ActionToolBringToFrontSmall,
                LargeImage = Images.Buttons.ActionToolBringToFrontLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.MoveToFront(),
                    canvas => (canvas != null) && canvas.CanMoveToFront
                )
            };
            // Move-to-back, enabled by the CanMoveToBack property.
            this.ActionToolSendToBack = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolSendToBackLabel", "Send To Back"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolSendToBackToolTipTitle", "Send To Back"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolSendToBackToolTipDescription", "Send To Back"),
                SmallImage = Images.Buttons.ActionToolSendToBackSmall,
                LargeImage = Images.Buttons.ActionToolSendToBackLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.MoveToBack(),
                    canvas => (canvas != null) && canvas.CanMoveToBack
                )
            };

            // Moves the selection up one step, enabled by the CanMoveOneLevelUp property.
            this.ActionToolOneLevelUp = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelUpLabel", "One Level Up"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelUpToolTipTitle", "One Level Up"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelUpToolTipDescription", "One Level Up"),
                SmallImage = Images.Buttons.ActionToolOneLevelUpSmall,
                LargeImage = Images.Buttons.ActionToolOneLevelUpLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.MoveOneLevelUp(),
                    canvas => (canvas != null) && canvas.CanMoveOneLevelUp
                )
            };

            // Moves the selection down one step, enabled by the CanMoveOneLevelDown property.
            this.ActionToolOneLevelDown = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelDownLabel", "One Level Down"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelDownToolTipTitle", "One Level Down"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolOneLevelDownToolTipDescription", "One Level Down"),
                SmallImage = Images.Buttons.ActionToolOneLevelDownSmall,
                LargeImage = Images.Buttons.ActionToolOneLevelDownLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.MoveOneLevelDown(),
                    canvas => (canvas != null) && canvas.CanMoveOneLevelDown
                )
            };

            // Receives the three-string input delegate, the same one both save-properties actions
            // get.
            this.ActionToolSymbolFromSelection = new NewStoredSymbolFromSelectionData(m_getInputFunc)
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ToolSymbolFromSelectionLabel", "From Selection"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ToolSymbolFromSelectionToolTipTitle", "From Selection"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ToolSymbolFromSelectionToolTipDescription", "From Selection"),
                SmallImage = Images.Buttons.ActionToolSymbolFromSelectionSmall,
                LargeImage = Images.Buttons.ActionToolSymbolFromSelectionLarge
            };

            // Ctrl+A selects everything on the canvas, enabled by the CanSelectAll property.
            this.ActionToolSelectAll = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SelectAllLabel", "Select All"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SelectAllToolTipTitle", "Select All"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SelectAllToolTipDescription", "Select All"),
                SmallImage = Images.Buttons.ActionToolSelectAllSmall,
                LargeImage = Images.Buttons.ActionToolSelectAllLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.SelectAll(), canvas => (canvas != null) && canvas.CanSelectAll),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.A, ModifierKeys.Control)
                }
            };
            // No shortcut, unlike select-all.
            this.ActionToolUnselectAll = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "UnselectAllLabel", "Unselect All"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "UnselectAllToolTipTitle", "Unselect All"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "UnselectAllToolTipDescription", "Unselect All"),
                SmallImage = Images.Buttons.ActionToolUnselectAllSmall,
                LargeImage = Images.Buttons.ActionToolUnselectAllLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.UnselectAll(), canvas => (canvas != null) && canvas.CanUnselectAll)
            };
            // Delete-all has no shortcut; only the single delete below is bound to a key.
            this.ActionToolDeleteAll = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "DeleteAllLabel", "Delete All"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "DeleteAllToolTipTitle", "Delete All"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "DeleteAllToolTipDescription", "Delete All"),
                SmallImage = Images.Buttons.ActionToolDeleteAllSmall,
                LargeImage = Images.Buttons.ActionToolDeleteAllLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.DeleteAll(), canvas => (canvas != null) && canvas.CanDeleteAll)
            };
            // Bound to the Delete key with no modifier, and enabled only when CanDelete is true.
            this.ActionToolDelete = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "DeleteLabel", "Delete"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "DeleteToolTipTitle", "Delete"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "DeleteToolTipDescription", "Delete"),
                SmallImage = Images.Buttons.ActionToolDeleteSmall,
                LargeImage = Images.Buttons.ActionToolDeleteLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Delete(), canvas => (canvas != null) && canvas.CanDelete),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.Delete)
                }
            };
            // Ctrl+Z, enabled only while the canvas reports CanUndo.
            this.ActionToolUndo = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "UndoLabel", "Undo"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "UndoToolTipTitle", "Undo"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "UndoToolTipDescription", "Undo"),
                SmallImage = Images.Buttons.ActionToolUndoSmall,
                LargeImage = Images.Buttons.ActionToolUndoLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Undo(), canvas => (canvas != null) && canvas.CanUndo),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.Z, ModifierKeys.Control)
                }
            };
            // Ctrl+Y, enabled only while the canvas reports CanRedo.
            this.ActionToolRedo = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "RedoLabel", "Redo"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "RedoToolTipTitle", "Redo"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "RedoToolTipDescription", "Redo"),
                SmallImage = Images.Buttons.ActionToolRedoSmall,
                LargeImage = Images.Buttons.ActionToolRedoLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.Redo(), canvas => (canvas != null) && canvas.CanRedo),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.Y, ModifierKeys.Control)
                }
            };
            // Adds 0.1 per click with no enabling predicate, so the button stays enabled at any
            // scale. Example: ActualScale 1.0 becomes 1.1, then 1.2. Any limit has to come from
            // the canvas setter.
            this.ActionZoomIn = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ZoomInLabel", "Zoom In"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ZoomInToolTipTitle", "Zoom In"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ZoomInToolTipDescription", "Zoom In"),
                SmallImage = Images.Buttons.ActionZoomInSmall,
                LargeImage = Images.Buttons.ActionZoomInLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.ActualScale += 0.1),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.OemPlus, ModifierKeys.Control),
                    new KeyGesture(Key.OemPlus, ModifierKeys.Control | ModifierKeys.Shift),
                    new KeyGesture(Key.Add, ModifierKeys.Control),
                    new KeyGesture(Key.Add, ModifierKeys.Control | ModifierKeys.Shift)
                }
            };
            // Mirror of zoom in: subtracts 0.1 per click, e.g. 1.0 becomes 0.9. No predicate is
            // supplied, so the lower bound is also left to the canvas.
            this.ActionZoomOut = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ZoomOutLabel", "Zoom Out"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ZoomOutToolTipTitleToolTipTitle", "Zoom Out"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ZoomOutToolTipDescription", "Zoom Out"),
                SmallImage = Images.Buttons.ActionZoomOutSmall,
                LargeImage = Images.Buttons.ActionZoomOutLarge,
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.ActualScale -= 0.1),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.OemMinus, ModifierKeys.Control),
                    new KeyGesture(Key.OemMinus, ModifierKeys.Control | ModifierKeys.Shift),
                    new KeyGesture(Key.Subtract, ModifierKeys.Control),
                    new KeyGesture(Key.Subtract, ModifierKeys.Control | ModifierKeys.Shift)
                }
            };
            // Sets the scale back to exactly 1. The predicate disables the button while the scale
            // already equals 1, and also when no canvas is passed.
            this.ActionZoomReset = new ButtonData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ZoomResetLabel", "Reset Zoom"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ZoomResetToolTipTitle", "Reset Zoom"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "ZoomResetToolTipDescription", "Reset Zoom"),
                SmallImage = Images.Buttons.ActionZoomResetSmall,
                LargeImage = Images.Buttons.ActionZoomResetLarge,
                Command = new DelegateCommand<DrawingCanvas>(
                    canvas => canvas.ActualScale = 1,
                    canvas => canvas != null && canvas.ActualScale != 1),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.D0, ModifierKeys.Control)
                }
            };

            // Orientation actions get their behaviour from their own types; this block sets texts
            // and icons only.
            this.ActionPortrait = new PortraitOrientationData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "PortraitLabel", "Portrait"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "PortraitToolTipTitle", "Portrait"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "PortraitToolTipDescription", "Portrait"),
                SmallImage = Images.Buttons.ActionPortraitSmall,
                LargeImage = Images.Buttons.ActionPortraitLarge
            };
            // Landscape action, built like portrait with its own icons.
            this.ActionLandscape = new LandscapeOrientationData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "LandscapeLabel", "Landscape"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "LandscapeToolTipTitle", "Landscape"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "LandscapeToolTipDescription", "Landscape"),
                SmallImage = Images.Buttons.ActionLandscapeSmall,
                LargeImage = Images.Buttons.ActionLandscapeLarge,
            };
            
            // Page actions are labelled just "New" and "Delete". The pages group header around
            // them gives the context.
            this.ActionNewPage = new NewPageData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "NewPageLabel", "New"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "NewPageToolTipTitle", "New"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "NewPageToolTipDescription", "New"),
                SmallImage = Images.Buttons.ActionNewPageSmall,
                LargeImage = Images.Buttons.ActionNewPageLarge,
            };
            // Page deletion; the work is done in DeletePageData.
            this.ActionDeletePage = new DeletePageData
            {
                Label = Core.Translation.Txt(CLASS_NAME, "DeletePageLabel", "Delete"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "DeletePageToolTipTitle", "Delete"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "DeletePageToolTipDescription", "Delete"),
                SmallImage = Images.Buttons.ActionDeletePageSmall,
                LargeImage = Images.Buttons.ActionDeletePageLarge,
            };


            // No label, tooltip or icons: this entry exists only to bind the Escape key to the
            // canvas's cancel method. It has no enabling predicate.
            this.ActionCancel = new ButtonData
            {
                Command = new DelegateCommand<DrawingCanvas>(canvas => canvas.CancelCurrentOperationIfNeeded()),
                CommandInputGestures = new KeyGesture[] {
                    new KeyGesture(Key.Escape)
                }
            };

            // The second constructor argument is false here and true for the save-as variant
            // below; that flag is the only difference between the two commands.
            this.ActionSaveProperties = new SavePropertiesData(m_getInputFunc, false)
            {
                Label = Core.Translation.Txt(CLASS_NAME, "SavePropertiesLabel", "Save"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "SavePropertiesToolTipTitle", "Save"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SavePropertiesToolTipDescription", "Save properties"),
                SmallImage = Images.Buttons.ActionSaveProjectSmall,
            };

            // Same delegate as the save action above, with the flag true; it reuses the save
            // action's tooltip description key.
            this.ActionSaveAsProperties = new SavePropertiesData(m_getInputFunc, true)
            {
                Label = Core.Translation.Txt(CLASS_NAME, "ActionSaveAsPropertiesLabel", "Save As"),
                ToolTipTitle = Core.Translation.Txt(CLASS_NAME, "ActionSaveAsPropertiesToolTipTitle", "Save As"),
                ToolTipDescription = Core.Translation.Txt(CLASS_NAME, "SavePropertiesToolTipDescription", "Save properties"),
                SmallImage = Images.Buttons.ActionSaveProjectAsSmall,
            };

            #endregion

            // All properties are assigned by this point, which AllDataItems depends on: it
            // collects whatever values the properties hold when it is first read.
            return;
        }

        #endregion

        #region PROPERTIES

        #region Group (Tab) Properties - General

        /// <summary>
        /// Tabs; set only in CreateControlDatas.
        /// </summary>
        public TabData TabHome { get; private set; }
        public TabData TabView { get; private set; }
        public TabData TabStyles { get; private set; }

        #endregion

        #region Group Properties - Home

        /// <summary>
        /// Groups shown on the home tab; set only in CreateControlDatas.
        /// </summary>
        public GroupData GroupClipboard { get; private set; }
        public GroupData GroupBackground { get; private set; }
        public GroupData GroupTools { get; private set; }
        public GroupData GroupSymbols { get; private set; }

        #endregion

        #region Group Properties - View

        /// <summary>
        /// Groups shown on the view tab.
        /// </summary>
        public GroupData GroupArrange { get; private set; }
        public GroupData GroupEditing { get; private set; }
        public GroupData GroupZoom { get; private set; }

        #endregion

        #region Group Properties - Styles

        /// <summary>
        /// Groups shown on the styles tab.
        /// </summary>
        public GroupData GroupFont { get; private set; }
        public GroupData GroupStyles { get; private set; }
        public GroupData GroupFill { get; private set; }
        public GroupData GroupArrowheads { get; private set; }

        #endregion

        #region Group Properties - Page

        /// <summary>
        /// The only group property with a public setter.
        /// </summary>
        public GroupData GroupProperties { get; set; }
        public GroupData GroupOrientation { get; private set; }
        public GroupData GroupPages { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - HOME - PROJECT

        /// <summary>
        /// Typed as ControlData, so callers see only the base members even though each value is a
        /// more specific type.
        /// </summary>
        public ControlData ActionNewProject { get; private set; }
        public ControlData ActionOpenProject { get; private set; }
        public ControlData ActionSaveProject { get; private set; }
        public ControlData ActionSaveProjectAs { get; private set; }
        public ControlData ActionDeleteProject { get; private set; }
        public ControlData ActionSaveAsImage { get; private set; }
        public ControlData ActionPrintProject { get; private set; }

        /// <summary>
        /// Typed as ButtonData, unlike the project actions above it, so callers can reach
        /// ButtonData members such as its Command directly.
        /// </summary>
        public ButtonData ActionExit { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - HOME - CLIPBOARD

        /// <summary>
        /// The clipboard and font commands are all ButtonData instances whose commands take a
        /// DrawingCanvas.
        /// </summary>
        public ButtonData ActionPaste { get; private set; }
        public ButtonData ActionCopy { get; private set; }
        public ButtonData ActionCut { get; private set; }
        public ButtonData ActionFontChange { get; private set; }
        public ButtonData ActionShowDirection { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - HOME - Background

        /// <summary>
        /// Background actions; ActionShowBackground holds a ToggleButtonData.
        /// </summary>
        public ControlData ActionChangeImage { get; private set; }
        public ControlData ActionChangeMapImage { get; private set; }
        public ControlData ActionDeleteImage { get; private set; }
        public ControlData ActionShowBackground { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - HOME - TOOLS

        #region COMMAND PROPERTIES - HOME - TOOLS - Geometries

        /// <summary>
        /// The pointer tool is the selection tool, labelled "Select".
        /// </summary>
        public ControlData ActionToolPointer { get; private set; }

        public ControlData ActionToolLine { get; private set; }
        public ControlData ActionToolMeasurement { get; private set; }

        public ControlData ActionToolEllipse { get; private set; }
        public ControlData ActionToolRectangle { get; private set; }

        public ControlData ActionToolPencil { get; private set; }
        public ControlData ActionToolText { get; private set; }

        /// <summary>
        /// Holds a NewImageFromFileData, not a tool toggle, although it sits among the tools.
        /// </summary>
        public ControlData ActionToolImage { get; private set; }

        /// <summary>
        /// Holds the NewStoredSymbolFromSelectionData built with the input delegate.
        /// </summary>
        public ControlData ActionToolSymbolFromSelection { get; private set; }

        #endregion

            #region COMMAND PROPERTIES - HOME - TOOLS - Special Geometries

        /// <summary>
        /// Special geometry tools, all ToolToggleButtonData with their own ToolType.
        /// </summary>
        public ControlData ActionToolPolygon { get; private set; }
        public ControlData ActionToolPolyline { get; private set; }
        public ControlData ActionToolFreehandPolygon { get; private set; }
        public ControlData ActionToolArc { get; private set; }
        public ControlData ActionToolChord { get; private set; }
        public ControlData ActionToolSector { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - HOME - TOOLS - Other Tools

        /// <summary>
        /// Mixed list: the dropper is a tool toggle, the group and order entries are ButtonData,
        /// and the last two are toggle and grid objects.
        /// </summary>
        public ControlData ActionToolDropper { get; private set; }
        public ControlData ActionToolGroup { get; private set; }
        public ControlData ActionToolUngroup { get; private set; }
        public ControlData ActionToolBringToFront { get; private set; }
        public ControlData ActionToolOneLevelUp { get; private set; }
        public ControlData ActionToolSendToBack { get; private set; }
        public ControlData ActionToolOneLevelDown { get; private set; }
        /// <summary>
        /// Holds the snap-to-grid toggle whose command also writes the settings object.
        /// </summary>
        public ControlData ActionSnapToGridData { get; private set; }
        public ControlData ActionShowGrid { get; private set; }

        #endregion
        /// <summary>
        /// Selection, deletion, history and zoom buttons, all exposed as ButtonData.
        /// </summary>
        public ButtonData ActionToolSelectAll { get; private set; }
        public ButtonData ActionToolUnselectAll { get; private set; }

        public ButtonData ActionToolDelete { get; private set; }
        public ButtonData ActionToolDeleteAll { get; private set; }

        public ButtonData ActionToolUndo { get; private set; }
        public ButtonData ActionToolRedo { get; private set; }

        /// <summary>
        /// Zoom buttons; in and out change ActualScale by 0.1 per click.
        /// </summary>
        public ButtonData ActionZoomIn { get; private set; }
        public ButtonData ActionZoomOut { get; private set; }
        public ButtonData ActionZoomReset { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - VIEW

        #region COMMAND PROPERTIES - VIEW - PAGE-GROUP-PROPERTIES

        /// <summary>
        /// Page orientation actions.
        /// </summary>
        public ControlData ActionLandscape { get; private set; }
        public ControlData ActionPortrait { get; private set; }

        #endregion

        #region COMMAND PROPERTIES - VIEW - PAGE-GROUP-PROPERTIES

        /// <summary>
        /// Page add and remove actions.
        /// </summary>
        public ControlData ActionNewPage { get; private set; }
        public ControlData ActionDeletePage { get; private set; }

        #endregion

        #endregion 

        #region COMMAND PROPERTIES - STYLES

        /// <summary>
        /// Save properties action, built with the flag false.
        /// </summary>
        public ControlData ActionSaveProperties { get; private set; }
        /// <summary>
        /// Public setter: replacing this after AllDataItems was first read leaves the old instance
        /// in that cached list.
        /// </summary>
        public ControlData ActionSaveAsProperties { get; set; }
        /// <summary>
        /// Escape-key cancel action; it also has a public setter, so the same caching caveat
        /// applies.
        /// </summary>
        public ControlData ActionCancel { get; set; }

        #endregion
        #region OTHER PROPERTIES
        /// <summary>
        /// Font sizes for the size combobox; public setter, so the list can be replaced.
        /// </summary>
        public ICollection<double> BoxSizes { get; set; }

        /// <summary>
        /// Sorted system font family names for the family combobox.
        /// </summary>
        public ICollection<string> BoxFamily { get; set; }
        /// <summary>
        /// Each read builds a new BitmapImage from the large portrait icon, so repeated reads give
        /// different objects showing the same image.
        /// </summary>
        public ImageSource PageIcon { get => new BitmapImage(Images.Buttons.ActionPortraitLarge); }
        /// <summary>
        /// Fixed value of 130, returned on every read.
        /// </summary>
        public int PagesListWidth { get => 130; }

        /// <summary>
        /// Fixed value of 150, returned on every read.
        /// </summary>
        public int ThumbnailHeight { get => 150; }
        /// <summary>
        /// The page the ribbon works on. The show-background command reads it through
        /// ViewModelData.RibbonData.
        /// </summary>
        public DrawPage CurrentPage
        {
            // Returns null until a page has been assigned, because the constructor never sets the
            // field.
            get => _currentPage;
            set
            {
                // Stores the value with no equality check, so assigning the same page again still
                // raises the notification.
                _currentPage = value;
                // Lets WPF bindings on CurrentPage refresh.
                OnPropertyChanged(nameof(CurrentPage));
            }
        }

        // Performance: retrieve static list of all data items
        public IEnumerable<ControlData> AllDataItems
        {
            // Built on the first read and returned from the cache after that. Values assigned to
            // the properties later are not reflected.
            get
            {
                // Scans public instance properties whose declared type is ControlData or derives
                // from it, so the ButtonData-typed properties are included. Tab and group
                // properties are included only if their types derive from ControlData.
                // AllDataItems itself is an IEnumerable, so it is skipped and the scan cannot
                // recurse. Null values are dropped, and ToList keeps the items in the order
                // reflection returns the properties.
                this.m_allCommands ??= GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                    .Where(p => typeof(ControlData).IsAssignableFrom(p.PropertyType))
                                                    .Select(p => (ControlData?)p.GetValue(this, null))
                                                    .Where(p => p != null)
                                                    .ToList();
                // Returns the same list instance on every call after the first, so callers share
                // it.
                return this.m_allCommands;
            }
        }
        #endregion
        #endregion
    }

}
