/*
 * Supplies the localized labels and prompts for a drawing screen: page handling, shape and symbol
 * menus, stroke and fill styles, text, arrange and file commands, a map background dialog, colour
 * swatches and PDF background selection. Each member is a static read-only property that makes one
 * call to Txt or Msg with four arguments: a shared scope string, a lookup key, an English phrase
 * and CurrentLangId. The properties are expression-bodied, so the lookup runs again on every read
 * and nothing is cached here. A value therefore follows whatever CurrentLangId holds at the moment
 * it is read. No property reads another, so they can be used in any order.
 */
using static TORLATIX.Core.Translation;
using static Web.Translations.Helpers.LanguageHelper;

namespace Web.Translations
{
    /// <summary>
    /// A static holder with no fields other than one constant, so it keeps no per-request or
    /// per-user state; the language comes only from CurrentLangId at each read.
    /// </summary>
    public static class DrawingTranslations
    {
        /// <summary>
        /// Every member passes this literal as the first argument to Txt or Msg. Because it is a
        /// hard-coded string rather than nameof or typeof, it does not follow this class's actual
        /// namespace or name. Moving or renaming the class leaves the scope sent to the lookup
        /// unchanged.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.DrawingTranslations";
        /// <summary>
        /// The three save and delete confirmation questions go through Msg, while every other
        /// member goes through Txt. Their keys come from nameof, so renaming one of these
        /// properties also changes the key that is sent.
        /// </summary>
        public static string MessageConfirmSavingChanges => Msg(CLASS_NAME, nameof(MessageConfirmSavingChanges), "Do you want to save changes ?", CurrentLangId);
        public static string MessageConfirmDeletePage => Msg(CLASS_NAME, nameof(MessageConfirmDeletePage), "Do you want to delete current page?", CurrentLangId);
        public static string MessageConfirmSavingPage => Msg(CLASS_NAME, nameof(MessageConfirmSavingPage), "Do you want to save current page?", CurrentLangId);
        /// <summary>
        /// The key is the literal "NewPageWindowTitle", not the property name. The next property
        /// has the same English text, "Page name", but its own key, so the two can be translated
        /// independently.
        /// </summary>
        public static string PageNameTitle => Txt(CLASS_NAME, "NewPageWindowTitle", "Page name", CurrentLangId);
        public static string ProjectGroupPageNameHeader => Txt(CLASS_NAME, "NewProjectPageName", "Page name", CurrentLangId);
        /// <summary>
        /// When a member uses nameof, the key is exactly the property's name. For example, Page
        /// sends "Page". Renaming such a property silently changes the key it looks up.
        /// </summary>
        public static string Page => Txt(CLASS_NAME, nameof(Page), "Page", CurrentLangId);
        /// <summary>
        /// MenuSection and the later Section property share the English word "Section" but send
        /// different keys ("MenuSection" and "Section").
        /// </summary>
        public static string MenuSection => Txt(CLASS_NAME, nameof(MenuSection), "Section", CurrentLangId);
        public static string MenuPages => Txt(CLASS_NAME, nameof(MenuPages), "Pages", CurrentLangId);
        public static string MenuPagesNew => Txt(CLASS_NAME, nameof(MenuPagesNew), "New page", CurrentLangId);
        public static string MenuPagesRename => Txt(CLASS_NAME, nameof(MenuPagesRename), "Rename", CurrentLangId);
        /// <summary>
        /// "Delete" appears under three separate keys: MenuPagesDelete, MenuDelete and
        /// MenuSettingsBackgroundDelete. Each can carry its own translation.
        /// </summary>
        public static string MenuPagesDelete => Txt(CLASS_NAME, nameof(MenuPagesDelete), "Delete", CurrentLangId);
        public static string MenuSelect => Txt(CLASS_NAME, nameof(MenuSelect), "Select", CurrentLangId);
        public static string MenuSketch => Txt(CLASS_NAME, nameof(MenuSketch), "Sketch", CurrentLangId);
        public static string MenuShapes => Txt(CLASS_NAME, nameof(MenuShapes), "Shapes", CurrentLangId);
        public static string MenuShapesLines => Txt(CLASS_NAME, nameof(MenuShapesLines), "Lines", CurrentLangId);
        /// <summary>
        /// The key "MenuShapesMeasurement" leaves out the "Lines" part of the property name.
        /// Renaming this property does not affect the lookup, but editing the literal does.
        /// </summary>
        public static string MenuShapesLinesMeasurement => Txt(CLASS_NAME, "MenuShapesMeasurement", "Measurement", CurrentLangId);
        public static string MenuShapesLinesLine => Txt(CLASS_NAME, nameof(MenuShapesLinesLine), "Line", CurrentLangId);
        public static string MenuShapesLinesPolyline => Txt(CLASS_NAME, nameof(MenuShapesLinesPolyline), "Polyline", CurrentLangId);
        public static string MenuShapesLinesArrow => Txt(CLASS_NAME, nameof(MenuShapesLinesArrow), "Arrow", CurrentLangId);
        public static string MenuShapesLinesTwoWayArrow => Txt(CLASS_NAME, nameof(MenuShapesLinesTwoWayArrow), "Two-way arrow", CurrentLangId);
        public static string MenuShapesLinesExpandedArrow => Txt(CLASS_NAME, nameof(MenuShapesLinesExpandedArrow), "Expanded arrow", CurrentLangId);
        public static string MenuShapesGeometry => Txt(CLASS_NAME, nameof(MenuShapesGeometry), "Geometry", CurrentLangId);
        public static string MenuShapesGeometryEllipse => Txt(CLASS_NAME, nameof(MenuShapesGeometryEllipse), "Ellipse", CurrentLangId);
        public static string MenuShapesGeometryRectangle => Txt(CLASS_NAME, nameof(MenuShapesGeometryRectangle), "Rectangle", CurrentLangId);
        public static string MenuShapesGeometryPolygon => Txt(CLASS_NAME, nameof(MenuShapesGeometryPolygon), "Polygon", CurrentLangId);
        public static string MenuShapesGeometryFreehandPolygon => Txt(CLASS_NAME, nameof(MenuShapesGeometryFreehandPolygon), "Freehand polygon", CurrentLangId);
        public static string MenuShapesGeometryArc => Txt(CLASS_NAME, nameof(MenuShapesGeometryArc), "Arc", CurrentLangId);
        public static string MenuShapesGeometryChord => Txt(CLASS_NAME, nameof(MenuShapesGeometryChord), "Chord", CurrentLangId);
        public static string MenuShapesGeometrySector => Txt(CLASS_NAME, nameof(MenuShapesGeometrySector), "Sector", CurrentLangId);

        /// <summary>
        /// The category headers in this group use nameof keys. From
        /// MenuShapesSymbol_Air_Admitance_Valve onward, the keys are literals that drop the
        /// "MenuShapes" prefix; for example, MenuShapesSymbol_Basin sends "Symbol_Basin".
        /// </summary>
        public static string MenuShapesSymbol => Txt(CLASS_NAME, nameof(MenuShapesSymbol), "Symbols", CurrentLangId);
        public static string MenuShapesSymbol_Dirty_Water => Txt(CLASS_NAME, nameof(MenuShapesSymbol_Dirty_Water), "Dirty Water", CurrentLangId);
        public static string MenuShapesSymbol_Mixed_Water => Txt(CLASS_NAME, nameof(MenuShapesSymbol_Mixed_Water), "Mixed Water", CurrentLangId);
        /// <summary>
        /// "Other" here and "Other (Unknown)" further down are separate entries with keys
        /// "MenuShapesSymbol_Other" and "Symbol_Other_Unknown".
        /// </summary>
        public static string MenuShapesSymbol_Other => Txt(CLASS_NAME, nameof(MenuShapesSymbol_Other), "Other", CurrentLangId);
        public static string MenuShapesSymbol_Rain_Water => Txt(CLASS_NAME, nameof(MenuShapesSymbol_Rain_Water), "Rain Water", CurrentLangId);
        /// <summary>
        /// From here to the end of the symbol list, the property name and the key differ only by
        /// the "MenuShapes" prefix. A literal key must be kept character for character, because the
        /// literal, not the property name, is what Txt receives.
        /// </summary>
        public static string MenuShapesSymbol_Air_Admitance_Valve => Txt(CLASS_NAME, "Symbol_Air_Admitance_Valve", "Air Admitance Valve", CurrentLangId);
        public static string MenuShapesSymbol_Basin => Txt(CLASS_NAME, "Symbol_Basin", "Basin", CurrentLangId);
        public static string MenuShapesSymbol_Bath => Txt(CLASS_NAME, "Symbol_Bath", "Bath", CurrentLangId);
        public static string MenuShapesSymbol_Bidet => Txt(CLASS_NAME, "Symbol_Bidet", "Bidet", CurrentLangId);
        public static string MenuShapesSymbol_Dishwasher => Txt(CLASS_NAME, "Symbol_Dishwasher", "Dishwasher", CurrentLangId);
        public static string MenuShapesSymbol_Grease_Trap => Txt(CLASS_NAME, "Symbol_Grease_Trap", "Grease Trap", CurrentLangId);
        /// <summary>
        /// The same fixture can appear once per water category with a distinct key and text. For
        /// example, this gully has "Gully (Foul Water)", and Symbol_Gully_Rain_Water has "Gully
        /// (Rain Water)".
        /// </summary>
        public static string MenuShapesSymbol_Gully_Foul_Water => Txt(CLASS_NAME, "Symbol_Gully_Foul_Water", "Gully (Foul Water)", CurrentLangId);
        /// <summary>
        /// Inspection chambers and manholes each have foul water, combined and rain water variants,
        /// six keys in total across this list.
        /// </summary>
        public static string MenuShapesSymbol_Inspection_Chamber_Foul_Water => Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Foul_Water", "Inspection Chamber (Foul Water)", CurrentLangId);
        public static string MenuShapesSymbol_Manhole_Foul_Water => Txt(CLASS_NAME, "Symbol_Manhole_Foul_Water", "Manhole (Foul Water)", CurrentLangId);
        public static string MenuShapesSymbol_Oil_Interceptor => Txt(CLASS_NAME, "Symbol_Oil_Interceptor", "Oil Interceptor", CurrentLangId);
        public static string MenuShapesSymbol_Petrol_Interceptor => Txt(CLASS_NAME, "Symbol_Petrol_Interceptor", "Petrol Interceptor", CurrentLangId);
        public static string MenuShapesSymbol_Pipe_Trap => Txt(CLASS_NAME, "Symbol_Pipe_Trap", "Pipe Trap", CurrentLangId);
        public static string MenuShapesSymbol_Pumping_Chamber => Txt(CLASS_NAME, "Symbol_Pumping_Chamber", "Pumping Chamber", CurrentLangId);
        public static string MenuShapesSymbol_Septic_Tank => Txt(CLASS_NAME, "Symbol_Septic_Tank", "Septic Tank", CurrentLangId);
        public static string MenuShapesSymbol_Shower => Txt(CLASS_NAME, "Symbol_Shower", "Shower", CurrentLangId);
        public static string MenuShapesSymbol_Sink => Txt(CLASS_NAME, "Symbol_Sink", "Sink", CurrentLangId);
        /// <summary>
        /// The soakaway entry also exists in a rain water form under Symbol_Soakway_Rain_Water,
        /// with its own key and text.
        /// </summary>
        public static string MenuShapesSymbol_Soakway_Foul_Water => Txt(CLASS_NAME, "Symbol_Soakway_Foul_Water", "Soakway (Foul Water)", CurrentLangId);
        public static string MenuShapesSymbol_Soil_Vent_Pipe => Txt(CLASS_NAME, "Symbol_Soil_Vent_Pipe", "Soil & Vent Pipe", CurrentLangId);
        public static string MenuShapesSymbol_Squat_Toilet => Txt(CLASS_NAME, "Symbol_Squat_Toilet", "Squat Toilet", CurrentLangId);
        public static string MenuShapesSymbol_Sub_Stack => Txt(CLASS_NAME, "Symbol_Sub_Stack", "Sub Stack", CurrentLangId);
        public static string MenuShapesSymbol_Toilet => Txt(CLASS_NAME, "Symbol_Toilet", "Toilet", CurrentLangId);
        public static string MenuShapesSymbol_Urinal_Bowl => Txt(CLASS_NAME, "Symbol_Urinal_Bowl", "Urinal Bowl", CurrentLangId);
        public static string MenuShapesSymbol_Urinal_Tray => Txt(CLASS_NAME, "Symbol_Urinal_Tray", "Urinal Tray", CurrentLangId);
        public static string MenuShapesSymbol_Vent_Pipe => Txt(CLASS_NAME, "Symbol_Vent_Pipe", "Vent Pipe", CurrentLangId);
        public static string MenuShapesSymbol_Washing_Machine => Txt(CLASS_NAME, "Symbol_Washing_Machine", "Washing Machine", CurrentLangId);
        /// <summary>
        /// The entries from here through Symbol_Sampling_Point follow the same Symbol_ key pattern
        /// as the foul water fixtures above.
        /// </summary>
        public static string MenuShapesSymbol_Collapse => Txt(CLASS_NAME, "Symbol_Collapse", "Collapse", CurrentLangId);
        public static string MenuShapesSymbol_Connector_Node => Txt(CLASS_NAME, "Symbol_Connector_Node", "Connector Node", CurrentLangId);
        public static string MenuShapesSymbol_Inspection_Chamber_Combined => Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Combined", "Inspection Chamber (Combined)", CurrentLangId);
        public static string MenuShapesSymbol_Lamphole => Txt(CLASS_NAME, "Symbol_Lamphole", "Lamphole", CurrentLangId);
        public static string MenuShapesSymbol_Manhole_Combined => Txt(CLASS_NAME, "Symbol_Manhole_Combined", "Manhole (Combined)", CurrentLangId);
        public static string MenuShapesSymbol_Non_Return_Valve => Txt(CLASS_NAME, "Symbol_Non_Return_Valve", "Non Return Valve", CurrentLangId);
        public static string MenuShapesSymbol_Rodding_Eye => Txt(CLASS_NAME, "Symbol_Rodding_Eye", "Rodding Eye", CurrentLangId);
        public static string MenuShapesSymbol_Sampling_Point => Txt(CLASS_NAME, "Symbol_Sampling_Point", "Sampling Point", CurrentLangId);
        /// <summary>
        /// The landscape-style entries in this run (pit, flowers, grass, unknown, trees) use
        /// Symbol_ literal keys in the same way. The two tree variants differ only by their
        /// parenthesised view.
        /// </summary>
        public static string MenuShapesSymbol_Excavation_Pit => Txt(CLASS_NAME, "Symbol_Excavation_Pit", "Excavation Pit", CurrentLangId);
        public static string MenuShapesSymbol_Flowers => Txt(CLASS_NAME, "Symbol_Flowers", "Flowers", CurrentLangId);
        public static string MenuShapesSymbol_Grass => Txt(CLASS_NAME, "Symbol_Grass", "Grass", CurrentLangId);
        public static string MenuShapesSymbol_Other_Unknown => Txt(CLASS_NAME, "Symbol_Other_Unknown", "Other (Unknown)", CurrentLangId);
        public static string MenuShapesSymbol_Tree_Side => Txt(CLASS_NAME, "Symbol_Tree_Side", "Tree (Side)", CurrentLangId);
        public static string MenuShapesSymbol_Tree_Top => Txt(CLASS_NAME, "Symbol_Tree_Top", "Tree (Top)", CurrentLangId);
        /// <summary>
        /// The remaining rain water fixtures use the same Symbol_ literal key pattern.
        /// </summary>
        public static string MenuShapesSymbol_Catchpit => Txt(CLASS_NAME, "Symbol_Catchpit", "Catchpit", CurrentLangId);
        public static string MenuShapesSymbol_Gully_Rain_Water => Txt(CLASS_NAME, "Symbol_Gully_Rain_Water", "Gully (Rain Water)", CurrentLangId);
        public static string MenuShapesSymbol_Inlet => Txt(CLASS_NAME, "Symbol_Inlet", "Inlet", CurrentLangId);
        public static string MenuShapesSymbol_Inspection_Chamber_Rain_Water => Txt(CLASS_NAME, "Symbol_Inspection_Chamber_Rain_Water", "Inspection Chamber (Rain Water)", CurrentLangId);
        public static string MenuShapesSymbol_Manhole_Rain_Water => Txt(CLASS_NAME, "Symbol_Manhole_Rain_Water", "Manhole (Rain Water)", CurrentLangId);
        public static string MenuShapesSymbol_Outlet => Txt(CLASS_NAME, "Symbol_Outlet", "Outlet", CurrentLangId);
        public static string MenuShapesSymbol_Rainwater_Downpipe => Txt(CLASS_NAME, "Symbol_Rainwater_Downpipe", "Rainwater Downpipe", CurrentLangId);
        public static string MenuShapesSymbol_Roadside_Gully => Txt(CLASS_NAME, "Symbol_Roadside_Gully", "Roadside Gully", CurrentLangId);
        public static string MenuShapesSymbol_Soakway_Rain_Water => Txt(CLASS_NAME, "Symbol_Soakway_Rain_Water", "Soakway (Rain Water)", CurrentLangId);

        /// <summary>
        /// The stroke and fill labels go back to nameof keys, so here the property names are the
        /// lookup keys.
        /// </summary>
        public static string MenuShapesColorStroke => Txt(CLASS_NAME, nameof(MenuShapesColorStroke), "Stroke color", CurrentLangId);
        public static string MenuShapesColorFill => Txt(CLASS_NAME, nameof(MenuShapesColorFill), "Fill color", CurrentLangId);
        public static string MenuShapesStroke => Txt(CLASS_NAME, nameof(MenuShapesStroke), "Stroke", CurrentLangId);
        public static string MenuShapesStrokeWidth => Txt(CLASS_NAME, nameof(MenuShapesStrokeWidth), "Width", CurrentLangId);
        public static string MenuShapesFill => Txt(CLASS_NAME, nameof(MenuShapesFill), "Fill", CurrentLangId);
        /// <summary>
        /// The fill style options use literal keys with a "FillStyle" prefix instead of the
        /// "MenuShapes" property prefix. For example, MenuShapesFillStyleNone sends
        /// "FillStyleNone".
        /// </summary>
        public static string MenuShapesFillStyleNone => Txt(CLASS_NAME, "FillStyleNone", "None", CurrentLangId);
        public static string MenuShapesFillStyleCompleteFill => Txt(CLASS_NAME, "FillStyleCompleteFill", "Complete fill", CurrentLangId);
        public static string MenuShapesFillStyleHorizontalLines => Txt(CLASS_NAME, "FillStyleHorizontalLines", "Horizontal", CurrentLangId);
        public static string MenuShapesFillStyleHorizontalDotted => Txt(CLASS_NAME, "FillStyleHorizontalDotted", "Horizontal dotted", CurrentLangId);
        /// <summary>
        /// These two vertical options use "FillBrushCreator"-style names instead of "FillStyle".
        /// Their keys are the literals exactly as written, so any edit to either literal changes
        /// the key looked up.
        /// </summary>
        public static string MenuShapesFillBrushCreatorVerticalLines => Txt(CLASS_NAME, "FillBrushCreatoVerticalLines", "Vertical", CurrentLangId);
        public static string MenuShapesFillBrushCreatorVerticalDotted => Txt(CLASS_NAME, "FillBrushCreatorVerticalDotted", "Vertical dotted", CurrentLangId);
        public static string MenuShapesFillStyleForwardDiagonal => Txt(CLASS_NAME, "FillStyleForwardDiagonal", "Forward diagonal", CurrentLangId);
        public static string MenuShapesFillStyleBackwardDiagonal => Txt(CLASS_NAME, "FillStyleBackwardDiagonal", "Backward diagonal", CurrentLangId);
        public static string MenuShapesFillStyleDiagonalCross => Txt(CLASS_NAME, "FillStyleDiagonalCross", "Diagonal cross", CurrentLangId);
        public static string MenuShapesFillStyleLargeGrid => Txt(CLASS_NAME, "FillStyleLargeGrid", "Large grid", CurrentLangId);
        /// <summary>
        /// MenuText and the later Text property both carry "Text" but send different keys. The same
        /// holds for MenuSection and Section.
        /// </summary>
        public static string MenuText => Txt(CLASS_NAME, nameof(MenuText), "Text", CurrentLangId);
        public static string MenuTextFont => Txt(CLASS_NAME, nameof(MenuTextFont), "Font", CurrentLangId);
        public static string MenuTextWeight => Txt(CLASS_NAME, nameof(MenuTextWeight), "Weight", CurrentLangId);
        /// <summary>
        /// The two weight options are ordinary nameof entries with no shared key between them.
        /// </summary>
        public static string MenuTextWeightNormal => Txt(CLASS_NAME, nameof(MenuTextWeightNormal), "Normal", CurrentLangId);
        public static string MenuTextWeightBold => Txt(CLASS_NAME, nameof(MenuTextWeightBold), "Bold", CurrentLangId);
        public static string MenuTextSize => Txt(CLASS_NAME, nameof(MenuTextSize), "Size", CurrentLangId);
        public static string MenuGroup => Txt(CLASS_NAME, nameof(MenuGroup), "Group", CurrentLangId);
        public static string MenuUngroup => Txt(CLASS_NAME, nameof(MenuUngroup), "Ungroup", CurrentLangId);
        public static string MenuDelete => Txt(CLASS_NAME, nameof(MenuDelete), "Delete", CurrentLangId);
        public static string MenuSettings => Txt(CLASS_NAME, nameof(MenuSettings), "Settings", CurrentLangId);
        /// <summary>
        /// The background settings entries, including their own "Delete", each use nameof keys.
        /// </summary>
        public static string MenuSettingsBackground => Txt(CLASS_NAME, nameof(MenuSettingsBackground), "Background", CurrentLangId);
        public static string MenuSettingsBackgroundChoose => Txt(CLASS_NAME, nameof(MenuSettingsBackgroundChoose), "Choose background", CurrentLangId);
        public static string MenuSettingsBackgroundDelete => Txt(CLASS_NAME, nameof(MenuSettingsBackgroundDelete), "Delete", CurrentLangId);
        public static string MenuSettingsBackgroundMap => Txt(CLASS_NAME, nameof(MenuSettingsBackgroundMap), "Map", CurrentLangId);
        /// <summary>
        /// The grid toggles are separate entries. Show grid and snap to grid are never combined
        /// into one key.
        /// </summary>
        public static string MenuSettingsShowGrid => Txt(CLASS_NAME, nameof(MenuSettingsShowGrid), "Show grid", CurrentLangId);
        public static string MenuSettingsSnapToGrid => Txt(CLASS_NAME, nameof(MenuSettingsSnapToGrid), "Snap to grid", CurrentLangId);
        public static string MenuOther => Txt(CLASS_NAME, nameof(MenuOther), "Other", CurrentLangId);
        /// <summary>
        /// The edit commands from here through Redo each send their own property name as the key.
        /// </summary>
        public static string MenuSelectAll => Txt(CLASS_NAME, nameof(MenuSelectAll), "Select all", CurrentLangId);
        public static string MenuCopy => Txt(CLASS_NAME, nameof(MenuCopy), "Copy", CurrentLangId);
        public static string MenuPaste => Txt(CLASS_NAME, nameof(MenuPaste), "Paste", CurrentLangId);
        public static string MenuUndo => Txt(CLASS_NAME, nameof(MenuUndo), "Undo", CurrentLangId);
        public static string MenuRedo => Txt(CLASS_NAME, nameof(MenuRedo), "Redo", CurrentLangId);
        /// <summary>
        /// The layer ordering commands all use nameof keys under the arrange heading.
        /// </summary>
        public static string MenuArrange => Txt(CLASS_NAME, nameof(MenuArrange), "Arrange", CurrentLangId);
        public static string MenuSendBackward => Txt(CLASS_NAME, nameof(MenuSendBackward), "Send backward", CurrentLangId);
        public static string MenuSendToBack => Txt(CLASS_NAME, nameof(MenuSendToBack), "Send to back", CurrentLangId);
        public static string MenuBringForward => Txt(CLASS_NAME, nameof(MenuBringForward), "Bring forward", CurrentLangId);
        public static string MenuBringToFront => Txt(CLASS_NAME, nameof(MenuBringToFront), "Bring to front", CurrentLangId);
        /// <summary>
        /// The file menu has three entries, each keyed by its property name.
        /// </summary>
        public static string MenuFile => Txt(CLASS_NAME, nameof(MenuFile), "File", CurrentLangId);
        public static string MenuFileOpen => Txt(CLASS_NAME, nameof(MenuFileOpen), "Open", CurrentLangId);
        public static string MenuFileDownload => Txt(CLASS_NAME, nameof(MenuFileDownload), "Download", CurrentLangId);

        /// <summary>
        /// The map dialog labels all use nameof keys, so each key begins with "Map".
        /// </summary>
        public static string MapSearch => Txt(CLASS_NAME, nameof(MapSearch), "Search", CurrentLangId);
        public static string MapLatitude => Txt(CLASS_NAME, nameof(MapLatitude), "Latitude", CurrentLangId);
        public static string MapLongitude => Txt(CLASS_NAME, nameof(MapLongitude), "Longitude", CurrentLangId);
        public static string MapSetBackground => Txt(CLASS_NAME, nameof(MapSetBackground), "Set background", CurrentLangId);
        public static string MapClose => Txt(CLASS_NAME, nameof(MapClose), "Close", CurrentLangId);
        public static string MapConfig => Txt(CLASS_NAME, nameof(MapConfig), "Configuration", CurrentLangId);
        public static string MapConfigLayout => Txt(CLASS_NAME, nameof(MapConfigLayout), "Layout", CurrentLangId);
        public static string MapConfigLayoutLandscape => Txt(CLASS_NAME, nameof(MapConfigLayoutLandscape), "Landscape", CurrentLangId);
        public static string MapConfigLayoutPortrait => Txt(CLASS_NAME, nameof(MapConfigLayoutPortrait), "Portrait", CurrentLangId);
        public static string MapConfigWidth => Txt(CLASS_NAME, nameof(MapConfigWidth), "Width", CurrentLangId);
        public static string MapConfigHeight => Txt(CLASS_NAME, nameof(MapConfigHeight), "Height", CurrentLangId);
        /// <summary>
        /// The calibration unit names are lowercase English words, unlike most labels here, and are
        /// keyed by nameof.
        /// </summary>
        public static string MapConfigCalibrationUnit => Txt(CLASS_NAME, nameof(MapConfigCalibrationUnit), "Calibration unit", CurrentLangId);
        public static string MapConfigCalibrationUnitMeter => Txt(CLASS_NAME, nameof(MapConfigCalibrationUnitMeter), "meter", CurrentLangId);
        public static string MapConfigCalibrationUnitInch => Txt(CLASS_NAME, nameof(MapConfigCalibrationUnitInch), "inch", CurrentLangId);
        public static string MapConfigCalibrationWidth => Txt(CLASS_NAME, nameof(MapConfigCalibrationWidth), "Calibration Width", CurrentLangId);
        /// <summary>
        /// The four colour swatch tooltips are full phrases, each with its own nameof key.
        /// </summary>
        public static string ColorAdd => Txt(CLASS_NAME, nameof(ColorAdd), "Add color to swatches", CurrentLangId);
        public static string ColorRemove => Txt(CLASS_NAME, nameof(ColorRemove), "Remove color from swatches", CurrentLangId);
        public static string ColorReset => Txt(CLASS_NAME, nameof(ColorReset), "Reset to default swatches", CurrentLangId);
        public static string ColorProbe => Txt(CLASS_NAME, nameof(ColorProbe), "Probe color from drawing", CurrentLangId);
        /// <summary>
        /// ResetZoom sends its own name as the key.
        /// </summary>
        public static string ResetZoom => Txt(CLASS_NAME, nameof(ResetZoom), "Reset zoom", CurrentLangId);
        /// <summary>
        /// The three PDF members drop "Map" from their property names, but their literal keys keep
        /// it. For example, PdfFiles sends "MapPdfFiles".
        /// </summary>
        public static string PdfChooseBackground => Txt(CLASS_NAME, "MapPdfChooseBackground", "Choose background", CurrentLangId);
        public static string PdfFiles => Txt(CLASS_NAME, "MapPdfFiles", "Files", CurrentLangId);
        /// <summary>
        /// The only Txt entry here whose English text is a full instruction sentence rather than a
        /// short label.
        /// </summary>
        public static string PdfPassword => Txt(CLASS_NAME, "MapPdfPassword", "Enter the password to unlock document", CurrentLangId);
        /// <summary>
        /// DrawSection, Draw, Section and Text are standalone labels, each with its own nameof key,
        /// separate from the Menu entries of similar wording.
        /// </summary>
        public static string DrawSection => Txt(CLASS_NAME, nameof(DrawSection), "Draw section", CurrentLangId);
        public static string Customization => Txt(CLASS_NAME, nameof(Customization), "Customization", CurrentLangId);
        public static string Draw => Txt(CLASS_NAME, nameof(Draw), "Draw", CurrentLangId);
        public static string Section => Txt(CLASS_NAME, nameof(Section), "Section", CurrentLangId);
        public static string Text => Txt(CLASS_NAME, nameof(Text), "Text", CurrentLangId);
        /// <summary>
        /// The key is the lowercase literal "drawn", unrelated to the property name, and the
        /// English text is the same single lowercase word. Renaming the property leaves the lookup
        /// as it is.
        /// </summary>
        public static string SectionDrawn => Txt(CLASS_NAME, "drawn", "drawn", CurrentLangId);
    }
}
