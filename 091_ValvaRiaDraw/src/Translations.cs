namespace ValvaRia.Draw;

/// <summary>
/// Translations
/// </summary>
public static class Translations
{
    /// <summary>
    /// Every key below is looked up under this literal string, not under the type's name, so
    /// renaming or moving the class keeps the same translations, while editing this value changes
    /// them all. Each field is read once when the type is first initialized, so later language
    /// changes are not picked up.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Draw.Translations";

    /// <summary>
    /// Gets the Print Preview title.
    /// </summary>
    /// <value>
    /// The Print Preview title.
    /// </value>
    public static readonly string PrintPreviewTitle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PrintPreviewTitle", "Print Preview");

    /// <summary>
    /// Gets the Scale.
    /// </summary>
    /// <value>
    /// The Scale.
    /// </value>
    public static readonly string Scale = TORLATIX.Core.Translation.Txt(CLASS_NAME, "WorkingAreaScale", "Scale");

    /// <summary>
    /// Gets the AvailableColorsText.
    /// </summary>
    /// <value>
    /// The AvailableColorsText.
    /// </value>
    public static readonly string AvailableColorsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "AvailableColorsText", "Available colors");

    /// <summary>
    /// Gets the RecentColorsText.
    /// </summary>
    /// <value>
    /// The RecentColorsText.
    /// </value>
    public static readonly string RecentColorsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "RecentColorsText", "Recent colors");

    /// <summary>
    /// Gets the LineColorText.
    /// </summary>
    /// <value>
    /// The LineColorText.
    /// </value>
    public static readonly string LineColorText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LineColorText", "Color");

    /// <summary>
    /// Gets the LineThicknessText.
    /// </summary>
    /// <value>
    /// The LineThicknessText.
    /// </value>
    public static readonly string LineThicknessText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LineThicknessText", "Thickness");

    /// <summary>
    /// Gets the LineStyleText.
    /// </summary>
    /// <value>
    /// The LineStyleText.
    /// </value>
    public static readonly string LineStyleText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LineStyleText", "Style");

    /// <summary>
    /// Gets the FillStyleText.
    /// </summary>
    /// <value>
    /// The FillStyleText.
    /// </value>
    public static readonly string FillStyleText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "FillStyleText", "Fill style");

    /// <summary>
    /// Gets the FillColorText.
    /// </summary>
    /// <value>
    /// The FillColorText.
    /// </value>
    public static readonly string FillColorText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "FillColorText", "Fill color");

    /// <summary>
    /// Gets the ContextMenuSymbolRename.
    /// </summary>
    /// <value>
    /// The ContextMenuSymbolRename.
    /// </value>
    public static readonly string ContextMenuSymbolRename = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuSymbolRename", "Rename");

    /// <summary>
    /// Gets the ContextMenuSymbolRemove.
    /// </summary>
    /// <value>
    /// The ContextMenuSymbolRemove.
    /// </value>
    public static readonly string ContextMenuSymbolRemove = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuSymbolRemove", "Remove");

    /// <summary>
    /// Gets the question before symbol deletion.
    /// </summary>
    public static readonly string MessageConfirmDeletingSymbol = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageConfirmDeletingSymbol", "Are you sure you want to delete the symbol?");

    /// <summary>
    /// Gets the caption of the confirmation message before symbol deletion.
    /// </summary>
    public static readonly string CaptionConfirmDeletingSymbol = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CaptionConfirmDeletingSymbol", "Confirm deleting the symbol");

    /// <summary>
    /// Gets the message to provide new symbol name.
    /// </summary>
    public static readonly string MessageProvideNewSymbolName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageProvideNewSymbolName", "Please enter the name for a new symbol");

    /// <summary>
    /// Gets the caption of the message to provide new symbol name.
    /// </summary>
    public static readonly string CaptionProvideNewSymbolName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CaptionProvideNewSymbolName", "New symbol name");

    /// <summary>
    /// Gets the new symbol name.
    /// </summary>
    public static readonly string NewSymbolName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewSymbol", "New Symbol");

    /// <summary>
    /// The key differs from the field name. The value is a file dialog filter: description and
    /// pattern come in pairs split by '|', and patterns within a pair are split by ';'. A
    /// translation must keep the same number of '|' separators, and image files must stay first and
    /// PDF second.
    /// </summary>
    public static readonly string ImageAndPdfFileDialogFilter = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImageAndPdfOpenFileDialogFilter", "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png, *.bmp, *.tiff)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png;*.bmp;*.tiff|PDF files (*.pdf)|*.pdf");

    /// <summary>
    /// Gets the ImageSaveFileDialogFilter.
    /// </summary>
    /// <value>
    /// The ImageSaveFileDialogFilter.
    /// </value>
    public static readonly string ImageSaveFileDialogFilter = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImageSaveFileDialogFilter", "PNG Files (*.png) | *.png |JPG Files (*.jpg) | *.jpg");

    /// <summary>
    /// Gets the ShowBackground text.
    /// </summary>
    public static readonly string ShowBackground = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ShowBackground", "Show Background");

    /// <summary>
    /// Gets the question before save.
    /// </summary>
    public static readonly string MessageConfirmSavingChanges = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MessageConfirmSavingChanges", "Do you want to save changes ?");

    /// <summary>
    /// Gets the confirmation before page deletion.
    /// </summary>
    public static readonly string MessageConfirmDeletePage = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MessageConfirmDeletePage", "Do you want to delete current page?");

    /// <summary>
    /// answer properties
    /// </summary>
    public static readonly string MessagePropertiesName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessagePropertiesName", "Please enter the name for new properties set");

    /// <summary>
    /// caption properties 
    /// </summary>
    public static readonly string CaptionPropertiesName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CaptionPropertiesName", "Save properties");

    /// <summary>
    /// Name Combo Box Label
    /// </summary>
    public static readonly string PropertiesName = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PropertiesName", "Name"); 

    /// <summary>
    /// Cancel text
    /// </summary>
    public static readonly string Cancel = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CancelText", "Cancel"); 

    /// <summary>
    /// caption of Workspace resize
    /// </summary>
    public static readonly string CaptionWorkspaceResize = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CaptionWorkspaceResize", "Workspace resize");

    /// <summary>
    /// message for Workspace resize
    /// </summary>
    public static readonly string MessageWorkspaceResize = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageWorkspaceResize", "Resize workspace to match new background image?");

    /// <summary>
    /// Gets the Begin Style.
    /// </summary>
    public static readonly string BeginStyle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginStyle", "Begin Style");

    /// <summary>
    /// Gets the Begin Width.
    /// </summary>
    public static readonly string BeginWidth = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginWidth", "Begin Width");

    /// <summary>
    /// Gets the Begin Length.
    /// </summary>
    public static readonly string BeginLength = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginLength", "Begin Length");

    /// <summary>
    /// Gets the Begin Colour.
    /// </summary>
    public static readonly string BeginColour = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BeginColour", "Begin Colour");

    /// <summary>
    /// Gets the End Style.
    /// </summary>
    public static readonly string EndStyle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "EndStyle", "End Style");

    /// <summary>
    /// Gets the End Width.
    /// </summary>
    public static readonly string EndWidth = TORLATIX.Core.Translation.Txt(CLASS_NAME, "EndWidth", "End Width");

    /// <summary>
    /// Gets the End Length.
    /// </summary>
    public static readonly string EndLength = TORLATIX.Core.Translation.Txt(CLASS_NAME, "EndLength", "End Length");

    /// <summary>
    /// Gets the End Colour.
    /// </summary>
    public static readonly string EndColour = TORLATIX.Core.Translation.Txt(CLASS_NAME, "EndColour", "End Colour");

    /// <summary>
    /// Gets the ProjectSettings window title.
    /// </summary>
    public static readonly string ProjectSettings = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewProjectWindowTitle", "New project");

    /// <summary>
    /// Gets the ProjectGroupImageHeader.
    /// </summary>
    public static readonly string ProjectGroupImageHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewProjectImage", "Image");

    /// <summary>
    /// Gets the ProjectGroupPageNameHeader.
    /// </summary>
    public static readonly string ProjectGroupPageNameHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewProjectPageName", "Page name");

    /// <summary>
    /// Gets the ProjectBlankDrawing.
    /// </summary>
    public static readonly string ProjectBlankDrawing = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectBlankDrawing", "Blank drawing");

    /// <summary>
    /// Gets the ProjectBackgroundImage.
    /// </summary>
    public static readonly string ProjectBackgroundImage = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectBackgroundImage", "Background image");

    /// <summary>
    /// Gets the ProjectGridHeader.
    /// </summary>
    public static readonly string ProjectGridHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGridHeader", "Grid");

    /// <summary>
    /// Gets the ProjectShowGrid.
    /// </summary>
    public static readonly string ProjectShowGrid = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectShowGrid", "Show Grid");

    /// <summary>
    /// Gets the ProjectSnapToGrid.
    /// </summary> 
    public static readonly string ProjectSnapToGrid = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectSnapToGrid", "Snap To Grid");   

    /// <summary>
    /// Gets the MessageWarningPortrait.
    /// </summary>
    public static readonly string MessageWarningPortrait = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MessageWarningPortrait", "In portrait mode the height must be bigger than width.");

    /// <summary>
    /// Gets the MessageWarningLandscape.
    /// </summary>
    public static readonly string MessageWarningLandscape = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MessageWarningLandscape", "In landscape mode the width must be bigger than height.");

    /// <summary>
    /// Gets the ImageProcessing
    /// </summary>
    public static readonly string ImageProcessing = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImageProcessing", "Image Processing");

    /// <summary>
    /// Gets the ImageProcessingCancelled
    /// </summary>
    public static readonly string ImageProcessingCancelled = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImageProcessingCancelled", "Image Processing Cancelled");

    /// <summary>
    /// Gets the ImageProcessingErrorMessage
    /// </summary>
    public static readonly string ImageProcessingErrorMessage = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ImageProcessingErrorMessage", "Error Processing Image");

    /// <summary>
    /// Gets the ProjectSizeHeader.
    /// </summary>
    public static readonly string ProjectSizeHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectSizeHeader", "Size");

    /// <summary>
    /// Gets the ProjectSizeHeight.
    /// </summary>
    public static readonly string ProjectSizeHeight = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectSizeHeight", "Height");

    /// <summary>
    /// Gets the ProjectSizeWidth.
    /// </summary>
    public static readonly string ProjectSizeWidth = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectSizeWidth", "Width");

    /// <summary>
    /// Gets the text label for "pixels".
    /// </summary>
    public static readonly string ProjectPixelsLabel = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectPixelsLabel", "pixels");

    /// <summary>
    /// Gets the ProjectDistanceCalibrationHeader.
    /// </summary>
    public static readonly string ProjectDistanceCalibrationHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDistanceCalibrationHeader", "Distance calibration");

    /// <summary>
    /// Gets the ProjectCalibrationUnit.
    /// </summary>
    public static readonly string ProjectCalibrationUnit = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectCalibrationUnit", "Unit");

    /// <summary>
    /// Gets the meter unit text label.
    /// </summary>
    public static readonly string ProjectDistanceUnitM = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDistanceUnitM", "m");

    /// <summary>
    /// Gets the inch unit text label.
    /// </summary>
    public static readonly string ProjectDistanceUnitInch = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectDistanceUnitInch", "inch");

    /// <summary>
    /// Gets the ProjectLayoutHeader.
    /// </summary>
    public static readonly string ProjectLayoutHeader = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLayoutHeader", "Layout");

    /// <summary>
    /// Gets the landscape text label.
    /// </summary>
    public static readonly string ProjectLayoutLandscape = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLayoutLandscape", "Landscape");

    /// <summary>
    /// Gets the portrait text label.
    /// </summary>
    public static readonly string ProjectLayoutPortrait = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLayoutPortrait", "Portrait");

    /// <summary>
    /// Gets the Preset label text.
    /// </summary>
    public static readonly string PresetLabelText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PresetLabelText", "Preset");

    /// <summary>
    /// Gets the text for the statusbar "snap to grid modifier" tooltip.
    /// </summary>
    public static readonly string SnapToGridModifier = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SnapToGridModifier", "<Ctrl>: Snap to grid; ");

    /// <summary>
    /// Gets the text for the statusbar "aspect ratio modifier" tooltip.
    /// </summary>
    public static readonly string AspectRatioModifier = TORLATIX.Core.Translation.Txt(CLASS_NAME, "AspectRatioModifier", "<Shift>: Preserve aspect ratio; ");

    /// <summary>
    /// Gets the status bar hint for ending a drawing by double click. Like the modifier hints
    /// above, it ends with "; " so the hints can be joined one after another, and translations
    /// should keep that ending.
    /// </summary>
    public static readonly string DoubleClickAction = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DoubleClickAction", "Double Click to end drawing; ");

    /// <summary>
    /// Gets the BackgroundMapWindow.
    /// </summary>
    public static readonly string BackgroundMapWindow = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackgroundMapWindow", "Select background map area");

    /// <summary>
    /// Gets the Location.
    /// </summary>
    public static readonly string Location = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Location", "Location");

    /// <summary>
    /// Gets the Latitude.
    /// </summary>
    public static readonly string Latitude = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Latitude", "Latitude");

    /// <summary>
    /// Gets the Longitude.
    /// </summary>
    public static readonly string Longitude = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Longitude", "Longitude");

    /// <summary>
    /// Gets the Search on location.
    /// </summary>
    public static readonly string SearchLocation = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SearchLocation", "Search");

    /// <summary>
    /// Gets the Map Settings.
    /// </summary>
    public static readonly string MapSettings = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MapSettings", "Map settings");

    /// <summary>
    /// Gets the MapProvider.
    /// </summary>
    public static readonly string MapProvider = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MapProvider", "Map provider");

    /// <summary>
    /// Gets the BtnGoToAdress text.
    /// </summary>
    public static readonly string BtnGoToAdress = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnGoToAdress", "Go");

    /// <summary>
    /// Gets the BtnSetBackground text.
    /// </summary>
    public static readonly string BtnSetBackground = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnSetBackground", "Set background");

    /// <summary>
    /// Gets the BckgMapLicenseRequired text.
    /// </summary>
    public static readonly string BckgMapLicenseRequired = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BckgMapLicenseRequired", "This feature requires 2019 (or newer) maintenance subscription");

    /// <summary>
    /// Gets the Angle.
    /// </summary>
    public static readonly string Angle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Angle", "Angle");

    /// <summary>
    /// Gets the BtnRotate text.
    /// </summary>
    public static readonly string BtnRotate = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnRotate", "Rotate");

    /// <summary>
    /// Gets the BtnRotateRight text.
    /// </summary>
    public static readonly string BtnRotateRight = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnRotateRight", "Rotate 90° clockwise");

    /// <summary>
    /// Gets the BtnRotateLeft text.
    /// </summary>
    public static readonly string BtnRotateLeft = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnRotateLeft", "Rotate 90° counterclockwise");

    /// <summary>
    /// Gets the BtnRotateReset text.
    /// </summary>
    public static readonly string BtnRotateReset = TORLATIX.Core.Translation.Txt(CLASS_NAME, "BtnRotateReset", "Reset rotation");

    /// <summary>
    /// Gets the Adjustments text.
    /// </summary>
    public static readonly string Adjustments = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Adjustments", "Adjustments");

    /// <summary>
    /// Gets the Rotation.
    /// </summary>
    public static readonly string Rotation = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Rotation", "Rotation");

    /// <summary>
    /// Gets the ChkShowCompass. 
    /// </summary>
    public static readonly string ChkShowCompass = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChkShowCompass", "Show compass");

    /// <summary>
    /// Gets the CompassColor Text.
    /// </summary>
    public static readonly string CompassColor = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CompassColor", "Compass color");

    /// <summary>
    /// Gets the SelectCompassColor Text.
    /// </summary>
    public static readonly string SelectCompassColor = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectCompassColor", "Select compass color");

    /// <summary>
    /// Gets the SetMapBackground Text.
    /// </summary>
    public static readonly string SetMapBackground = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SetMapBackground", "Set map background");

    /// <summary>
    /// Gets the PageNameTitle.
    /// </summary>
    public static readonly string PageNameTitle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewPageWindowTitle", "Page name");

    /// <summary>
    /// Gets the EmptyPageNameError.
    /// </summary>
    public static readonly string EmptyPageNameError = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewPageWindowErrEmpty", "Page name cannot be empty");

    /// <summary>
    /// Gets the PageNameExistsError.
    /// </summary>
    public static readonly string PageNameExistsError = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewPageWindowErrExists", "Page with given name already exists");

    /// <summary>
    /// Gets PageNameContainsSpecialCharactersError.
    /// </summary>
    public static readonly string PageNameContainsSpecialCharactersError = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewPageWindowErrInvalidName", "Page name cannot end with ' ' and '.'. Page name cannot contain following characters: \\\"<>|:*?/@#$,");

    /// <summary>
    /// Gets PageTooLargeError.
    /// </summary>
    public static readonly string PageTooLargeError = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PageTooLargeErr", "Page size cannot exceed 15 Mpix");

    /// <summary>
    /// Gets the Rename item label from the Pages context menu.
    /// </summary>
    public static readonly string RenamePageMenuItem = TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenamePageMenuItem", "Rename");
    /// <summary>
    /// Gets the Move Top item label from the Pages context menu.
    /// </summary>
    public static readonly string MovePageTopMenuItem = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MovePageTopMenuItem", "Move Top");
    /// <summary>
    /// Gets the Move Up item label from the Pages context menu.
    /// </summary>
    public static readonly string MovePageUpMenuItem = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MovePageUpMenuItem", "Move Up");
    /// <summary>
    /// Gets the Move Down item label from the Pages context menu.
    /// </summary>
    public static readonly string MovePageDownMenuItem = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MovePageDownMenuItem", "Move Down");
    /// <summary>
    /// Gets the Move Bottom item label from the Pages context menu.
    /// </summary>
    public static readonly string MovePageBottomMenuItem = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MovePageBottomMenuItem", "Move Bottom");
}
