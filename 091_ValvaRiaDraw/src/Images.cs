/*
 * Holds pack URIs for images built into the application as resources, grouped into nested static
 * classes: top-level rotation and compass images, the Buttons icons, and the Maps preview images.
 * Every field is a static readonly Uri created when its class is first used. A malformed string
 * would therefore throw during type initialization, not at the point of use. In Buttons each group
 * or command has a Small and a Large field. Most pairs name the same 32px file, so both sizes show
 * one bitmap. Only the arc, sector and chord tools have a separate 64px Large image.
 */
using System;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Top-level fields cover rotation icons and the compass. The two nested classes each run their
    /// own static initialization on first access.
    /// </summary>
    public static class Images
    {
        /// <summary>
        /// The pack scheme with the application authority, written with commas in place of slashes,
        /// resolves against resources in the application's own assembly. The path after it follows
        /// the image's folder in the project.
        /// </summary>
        public readonly static Uri Rotate = new Uri("pack://application:,,,/images/buttons/32px/icon-85-rotate.png");
        public readonly static Uri RotateLeft = new Uri("pack://application:,,,/images/buttons/32px/icon-85-rotate-left.png");
        /// <summary>
        /// The three rotate entries differ only by file-name suffix in the shared 32px buttons
        /// folder.
        /// </summary>
        public readonly static Uri RotateCustom = new Uri("pack://application:,,,/images/buttons/32px/icon-85-rotate-custom.png");

        /// <summary>
        /// Compass sits directly under the images folder rather than under buttons.
        /// </summary>
        public readonly static Uri Compass = new Uri("pack://application:,,,/images/compass_128.png");
        

        /// <summary>
        /// Keeps one Small and one Large field per group or command, so callers can ask for either
        /// size whether or not a separate file exists. Today most pairs are identical.
        /// </summary>
        public static class Buttons
        {            
            /// <summary>
            /// Group entries reuse a command's file. Clipboard uses the paste icon, tools the
            /// pointer, background the change-background icon, symbols the symbol-from-selection
            /// icon, arrange bring-to-front, editing select-all and zoom the zoom-in icon. Changing
            /// one of these files changes both the group and the command.
            /// </summary>
            public readonly static Uri GroupClipboardSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-68-paste.png");
            public readonly static Uri GroupClipboardLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-68-paste.png");
            public readonly static Uri GroupToolsSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-pointer.png");
            public readonly static Uri GroupToolsLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-pointer.png");
            public readonly static Uri GroupBackgroundSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-82-change-background.png");
            public readonly static Uri GroupBackgroundLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-82-change-background.png");
            public readonly static Uri GroupSymbolsSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-84-create-symbol-_from-selection.png");
            public readonly static Uri GroupSymbolsLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-84-create-symbol-_from-selection.png");
            public readonly static Uri GroupArrangeSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-73-move-to-front.png");
            public readonly static Uri GroupArrangeLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-73-move-to-front.png");
            public readonly static Uri GroupEditingSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-71-select-all.png");
            public readonly static Uri GroupEditingLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-71-select-all.png");
            public readonly static Uri GroupZoomSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-10-zoom.png");
            public readonly static Uri GroupZoomLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-10-zoom.png");
            /// <summary>
            /// Properties is the only group whose file is not also used by a command field.
            /// </summary>
            public readonly static Uri GroupPropertiesSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-properties.png");
            public readonly static Uri GroupPropertiesLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-properties.png");

            /// <summary>
            /// Font shares icon-22-change-font1.png with ActionToolText below.
            /// </summary>
            public readonly static Uri GroupFontSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-22-change-font1.png");
            public readonly static Uri GroupFontLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-22-change-font1.png");

            /// <summary>
            /// Project commands each map to one 32px file. These file names are kept exactly as
            /// stored, since the URI must match the resource path.
            /// </summary>
            public readonly static Uri ActionNewProjectSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-new-project.png");
            public readonly static Uri ActionNewProjectLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-new-project.png");
            public readonly static Uri ActionOpenProjectSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-2-projekt-eoffnen.png");
            public readonly static Uri ActionOpenProjectLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-2-projekt-eoffnen.png");
            public readonly static Uri ActionPrintProjectSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-printing.png");
            public readonly static Uri ActionPrintProjectLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-printing.png");
            /// <summary>
            /// Save and Save As point to the same file, so both commands show identical icons in
            /// both sizes.
            /// </summary>
            public readonly static Uri ActionSaveProjectSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-5-speichern.png");
            public readonly static Uri ActionSaveProjectLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-5-speichern.png");
            public readonly static Uri ActionSaveProjectAsSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-5-speichern.png");
            public readonly static Uri ActionSaveProjectAsLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-5-speichern.png");
            /// <summary>
            /// Delete project uses icon-delete_rubbish.png, a different file from the drawing
            /// delete and delete-all icons further down.
            /// </summary>
            public readonly static Uri ActionDeleteProjectSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-delete_rubbish.png");
            public readonly static Uri ActionDeleteProjectLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-delete_rubbish.png");
            public readonly static Uri ActionSaveAsImageSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-23-foto-kamera.png");
            public readonly static Uri ActionSaveAsImageLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-23-foto-kamera.png");
            public readonly static Uri ActionExitSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-81-exit.png");
            public readonly static Uri ActionExitLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-81-exit.png");
            /// <summary>
            /// Change image shares the change-background file with GroupBackground.
            /// </summary>
            public readonly static Uri ActionChangeImageSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-82-change-background.png");
            public readonly static Uri ActionChangeImageLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-82-change-background.png");

            /// <summary>
            /// Paste, copy and cut use consecutive numbered files; paste is also the clipboard
            /// group icon.
            /// </summary>
            public readonly static Uri ActionPasteSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-68-paste.png");
            public readonly static Uri ActionPasteLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-68-paste.png");
            public readonly static Uri ActionCopySmall = new Uri("pack://application:,,,/images/buttons/32px/icon-66-copy.png");
            public readonly static Uri ActionCopyLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-66-copy.png");
            public readonly static Uri ActionCutSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-67-cut.png");
            public readonly static Uri ActionCutLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-67-cut.png");

            /// <summary>
            /// Pointer is also the tools group icon.
            /// </summary>
            public readonly static Uri ActionToolPointerSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-pointer.png");
            public readonly static Uri ActionToolPointerLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-pointer.png");
            public readonly static Uri ActionToolLineSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-27-linie-zeichnen.png");
            public readonly static Uri ActionToolLineLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-27-linie-zeichnen.png");
            /// <summary>
            /// Measurement reuses the line-drawing file, so the line and measurement tools look the
            /// same.
            /// </summary>
            public readonly static Uri ActionToolMeasurementSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-27-linie-zeichnen.png");
            public readonly static Uri ActionToolMeasurementLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-27-linie-zeichnen.png");
            public readonly static Uri ActionToolEllipseSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-11-draw-ellipse.png");
            public readonly static Uri ActionToolEllipseLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-11-draw-ellipse.png");
            public readonly static Uri ActionToolRectangleSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-rectangle.png");
            public readonly static Uri ActionToolRectangleLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-rectangle.png");
            /// <summary>
            /// Pencil and rectangle use unnumbered file names, unlike most neighbouring entries.
            /// </summary>
            public readonly static Uri ActionToolPencilSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-pencil.png");
            public readonly static Uri ActionToolPencilLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-pencil.png");
            public readonly static Uri ActionToolPolygonSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polygon.png");
            public readonly static Uri ActionToolPolygonLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polygon.png");
            /// <summary>
            /// Freehand polygon shares the polygon file, while polyline has its own file that
            /// differs only in its last word.
            /// </summary>
            public readonly static Uri ActionToolFreehandPolygonSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polygon.png");
            public readonly static Uri ActionToolFreehandPolygonLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polygon.png");
            public readonly static Uri ActionToolPolylineSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polyline.png");
            public readonly static Uri ActionToolPolylineLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-8-draw-polyline.png");
            /// <summary>
            /// The text tool shares the change-font file with GroupFont.
            /// </summary>
            public readonly static Uri ActionToolTextSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-22-change-font1.png");
            public readonly static Uri ActionToolTextLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-22-change-font1.png");
            public readonly static Uri ActionToolImageSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-83-insert-image.png");
            public readonly static Uri ActionToolImageLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-83-insert-image.png");

            /// <summary>
            /// Group and ungroup are a numbered pair of files.
            /// </summary>
            public readonly static Uri ActionToolGroupSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-77-group.png");
            public readonly static Uri ActionToolGroupLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-77-group.png");
            public readonly static Uri ActionToolUngroupSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-78-ungroup.png");
            public readonly static Uri ActionToolUngroupLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-78-ungroup.png");

            /// <summary>
            /// The four arrange commands use files numbered 73 to 76. Bring-to-front doubles as the
            /// arrange group icon.
            /// </summary>
            public readonly static Uri ActionToolBringToFrontSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-73-move-to-front.png");
            public readonly static Uri ActionToolBringToFrontLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-73-move-to-front.png");
            public readonly static Uri ActionToolSendToBackSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-74-move-to-back.png");
            public readonly static Uri ActionToolSendToBackLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-74-move-to-back.png");
            public readonly static Uri ActionToolOneLevelUpSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-76-move-one-level-up.png");
            public readonly static Uri ActionToolOneLevelUpLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-76-move-one-level-up.png");
            /// <summary>
            /// The file name contains "-_level", and the URI must keep it exactly, since any
            /// mismatch only surfaces when the image is loaded.
            /// </summary>
            public readonly static Uri ActionToolOneLevelDownSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-75-move-one-_level-down.png");
            public readonly static Uri ActionToolOneLevelDownLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-75-move-one-_level-down.png");

            /// <summary>
            /// Symbol from selection doubles as the symbols group icon, and its file name holds the
            /// same "-_from" pattern.
            /// </summary>
            public readonly static Uri ActionToolSymbolFromSelectionSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-84-create-symbol-_from-selection.png");
            public readonly static Uri ActionToolSymbolFromSelectionLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-84-create-symbol-_from-selection.png");

            /// <summary>
            /// Select all doubles as the editing group icon, and unselect all is the next numbered
            /// file.
            /// </summary>
            public readonly static Uri ActionToolSelectAllSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-71-select-all.png");
            public readonly static Uri ActionToolSelectAllLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-71-select-all.png");
            public readonly static Uri ActionToolUnselectAllSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-72-unselect-all.png");
            public readonly static Uri ActionToolUnselectAllLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-72-unselect-all.png");

            /// <summary>
            /// Delete-all and delete use unnumbered files; undo and redo follow as numbers 69 and
            /// 70.
            /// </summary>
            public readonly static Uri ActionToolDeleteAllSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-delete-all.png");
            public readonly static Uri ActionToolDeleteAllLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-delete-all.png");
            public readonly static Uri ActionToolDeleteSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-delete.png");
            public readonly static Uri ActionToolDeleteLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-delete.png");
            public readonly static Uri ActionToolUndoSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-69-undo.png");
            public readonly static Uri ActionToolUndoLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-69-undo.png");
            public readonly static Uri ActionToolRedoSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-70-redo.png");
            public readonly static Uri ActionToolRedoLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-70-redo.png");

            /// <summary>
            /// The dropper has one file serving both sizes.
            /// </summary>
            public readonly static Uri ActionToolDropperSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-dropper.png");
            public readonly static Uri ActionToolDropperLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-dropper.png");

            /// <summary>
            /// Arc, sector and chord are the only entries whose Large field names another file,
            /// taken from the 64px folder with a 64x64 suffix. The Small field uses the 32x32
            /// version in the 32px folder.
            /// </summary>
            public readonly static Uri ActionToolArcSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-draw-arc-32x32.png");
            public readonly static Uri ActionToolArcLarge = new Uri("pack://application:,,,/images/buttons/64px/icon-draw-arc-64x64.png");
            public readonly static Uri ActionToolSectorSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-draw-sector-32x32.png");
            public readonly static Uri ActionToolSectorLarge = new Uri("pack://application:,,,/images/buttons/64px/icon-draw-sector-64x64.png");
            public readonly static Uri ActionToolChordSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-draw-chord-32x32.png");
            public readonly static Uri ActionToolChordLarge = new Uri("pack://application:,,,/images/buttons/64px/icon-draw-chord-64x64.png");

            /// <summary>
            /// Show grid and snap to grid use consecutive numbered files, 79 and 80.
            /// </summary>
            public readonly static Uri ActionShowGridSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-79-show-grid.png");
            public readonly static Uri ActionShowGridLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-79-show-grid.png");
            public readonly static Uri ActionSnapToGridDataSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-80-snap-to-grid.png");
            public readonly static Uri ActionSnapToGridDataLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-80-snap-to-grid.png");

            /// <summary>
            /// Zoom in doubles as the zoom group icon. Zoom reset uses the output-extent file.
            /// </summary>
            public readonly static Uri ActionZoomInSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-10-zoom.png");
            public readonly static Uri ActionZoomInLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-10-zoom.png");
            public readonly static Uri ActionZoomOutSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-65-zoom-out.png");
            public readonly static Uri ActionZoomOutLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-65-zoom-out.png");
            public readonly static Uri ActionZoomResetSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-zoom-output-extent2.png");
            public readonly static Uri ActionZoomResetLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-zoom-output-extent2.png");

            /// <summary>
            /// Show background has its own unnumbered file.
            /// </summary>
            public readonly static Uri ActionShowBackgroundSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-show-background.png");
            public readonly static Uri ActionShowBackgroundLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-show-background.png");

            /// <summary>
            /// The two page orientations each use their own file in both sizes.
            /// </summary>
            public readonly static Uri ActionLandscapeSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-page-orientation-landscape.png");
            public readonly static Uri ActionLandscapeLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-page-orientation-landscape.png");
            public readonly static Uri ActionPortraitSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-page-orientation-portrait.png");
            public readonly static Uri ActionPortraitLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-page-orientation-portrait.png");

            /// <summary>
            /// The file name uses underscores, unlike the hyphenated names around it. The string
            /// must match the stored resource name, since the Uri constructor does not check that
            /// the file exists.
            /// </summary>
            public readonly static Uri ActionBackgroundMapSmall = new Uri("pack://application:,,,/images/buttons/32px/icon_map_background.png");
            public readonly static Uri ActionBackgroundMapLarge = new Uri("pack://application:,,,/images/buttons/32px/icon_map_background.png");

            // Page commands
            public readonly static Uri ActionNewPageSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-page-add.png");
            /// <summary>
            /// Both page commands use one 32px file for each size.
            /// </summary>
            public readonly static Uri ActionNewPageLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-page-add.png");
            public readonly static Uri ActionDeletePageSmall = new Uri("pack://application:,,,/images/buttons/32px/icon-page-delete.png");
            public readonly static Uri ActionDeletePageLarge = new Uri("pack://application:,,,/images/buttons/32px/icon-page-delete.png");

        }

        /// <summary>
        /// Preview images for four background map styles, kept in images/Map apart from the button
        /// icons.
        /// </summary>
        public static class Maps
        {
            /// <summary>
            /// The field names follow the file names, including the spelling bing_satelite.
            /// </summary>
            public readonly static Uri BingSatelite = new Uri("pack://application:,,,/images/Map/bing_satelite.png");
            public readonly static Uri BingHybrid = new Uri("pack://application:,,,/images/Map/bing_hybrid.png");
            public readonly static Uri BingMap = new Uri("pack://application:,,,/images/Map/bing_map.png");
            public readonly static Uri BingOs = new Uri("pack://application:,,,/images/Map/bing_os.png");
        }
    }
}
