/*
 * Holds the user interface settings as typed properties, together with the keys bound to the
 * program's key actions. ReadFromConfiguration fills each writable property whose name has an
 * underscore from the setting of the same name, converting by the property's type. It then builds
 * m_actionKeys from the KeyboardEntryMapping_* settings listed in KeyMappingSettings. It keeps the
 * configuration, so that SaveSetting, Presets_ClearUserFilters and GetNasSyncDrives can use it
 * later. The key-action methods look up m_actionKeys, while SetKeyEventAsHandled and SkipShortcut
 * share the static s_handledKey to pass one handled key from one window to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// VX's user interface settings: the [Setting] keys of the program configuration that the
    /// settings dialog edits in its set&lt;Key&gt; fields, read by ReadFromConfiguration under the same
    /// names, and the keys the KeyboardEntryMapping_* settings give the program's key actions.
    /// </summary>
    public class UISettings
    {
        /// <summary>The actions a key can start in VX's windows.</summary>
        public enum RegisteredKeyActions
        {
            /// <summary>
            /// None is what CheckKeyboardEntryMapping returns for an unbound key. The other members
            /// take their numbers from declaration order, so a member added at the end leaves the
            /// existing values unchanged.
            /// </summary>
            None = 0,
            Add, AddHouseConnection, AddInLetOrOutLet, AddObservation, AddObservationWithNavigation, BezierApply, Close, CopyData,
            Delete, Edit, EditNode, EditObservation, EventCatalogue, ExecuteTransferData, ImageIndicatorMovie, ImageIndicatorPhoto,
            ImageIndicatorSketch, LiveVideo_Playback_FastForward, LiveVideo_Playback_FastRewind, LiveVideo_Playback_Pause,
            LiveVideo_Playback_Play, LiveVideo_Playback_StepBack, LiveVideo_Recording_Pause, LiveVideo_Recording_Photo,
            LiveVideo_Recording_Start, LiveVideo_Recording_Stop, New, NewMainObject, NewObservation, NewRevertDirection, Observation,
            PausePlayback, PauseVideo, PlayVideo, PrintForm, QuickFacto, RecObsPause, RecObsPlay, RecordVideo, RecordVideoFake,
            RelayShortcut, RunFunctionCatalogEditor, RunFunctionHelpSheet, RunFunctionLeave, RunFunctionLogin, RunFunctionMiraculixEditor,
            RunFunctionRehabCatalogEditor, RunFunctionShowServiceHost, RunFunctionTemplateEditor, SWeepBlockageStatus, SWeepCleanStatus,
            SWeepDamagedStatus, Save, SaveDataForEdit, ShortcutCorrections, ShortcutCreateObservation, ShortcutEditSection,
            ShortcutModuleSwitch, ShortcutMonitoring, ShortcutRatingsCoding, ShortcutSettings, ShortcutUsers, StopVideo, TakePhoto,
            TransferData, Undo, AddNoteSection, AddNanotechRate, AddAnnotationSection,
        }

        /// <summary>The key settings and the actions their key starts.</summary>
        private static readonly Dictionary<string, RegisteredKeyActions[]> KeyMappingSettings = new Dictionary<string, RegisteredKeyActions[]>
        {
            { "KeyboardEntryMapping_PlayVideo", new[] { RegisteredKeyActions.PlayVideo, RegisteredKeyActions.LiveVideo_Playback_Play, RegisteredKeyActions.RecObsPlay } },
            { "KeyboardEntryMapping_PauseVideo", new[] { RegisteredKeyActions.PausePlayback, RegisteredKeyActions.LiveVideo_Playback_Pause, RegisteredKeyActions.RecObsPause } },
            { "KeyboardEntryMapping_StartRec", new[] { RegisteredKeyActions.RecordVideo, RegisteredKeyActions.LiveVideo_Recording_Start } },
            { "KeyboardEntryMapping_PauseRec", new[] { RegisteredKeyActions.PauseVideo, RegisteredKeyActions.LiveVideo_Recording_Pause } },
            { "KeyboardEntryMapping_StopRec", new[] { RegisteredKeyActions.StopVideo, RegisteredKeyActions.LiveVideo_Recording_Stop } },
            { "KeyboardEntryMapping_Photo", new[] { RegisteredKeyActions.TakePhoto, RegisteredKeyActions.LiveVideo_Recording_Photo } },
            { "KeyboardEntryMapping_NewRecord", new[] { RegisteredKeyActions.New, RegisteredKeyActions.NewMainObject, RegisteredKeyActions.NewObservation } },
            { "KeyboardEntryMapping_NewRevertInspection", new[] { RegisteredKeyActions.NewRevertDirection } },
            { "KeyboardEntryMapping_DeleteRecord", new[] { RegisteredKeyActions.Delete } },
            { "KeyboardEntryMapping_EditData", new[] { RegisteredKeyActions.Edit, RegisteredKeyActions.SaveDataForEdit } },
            { "KeyboardEntryMapping_SaveData", new[] { RegisteredKeyActions.Save } },
            { "KeyboardEntryMapping_Cancel", new[] { RegisteredKeyActions.Close } },
            { "KeyboardEntryMapping_TransferData", new[] { RegisteredKeyActions.TransferData, RegisteredKeyActions.ExecuteTransferData } },
            { "KeyboardEntryMapping_QuickAddObs", new[] { RegisteredKeyActions.AddObservation } },
            { "KeyboardEntryMapping_QuickEditObs", new[] { RegisteredKeyActions.EditObservation } },
            { "KeyboardEntryMapping_OpenReportCenter", new[] { RegisteredKeyActions.PrintForm } },
        };

        /// <summary>
        /// The last key marked handled, shared by every instance and window; Keys.None means no
        /// handled key is pending.
        /// </summary>
        private static Keys s_handledKey = Keys.None;

        /// <summary>
        /// Each action has at most one key, while one key may serve several actions. Only
        /// ReadFromConfiguration fills it.
        /// </summary>
        private readonly Dictionary<RegisteredKeyActions, Keys> m_actionKeys = new Dictionary<RegisteredKeyActions, Keys>();
        /// <summary>
        /// Null until ReadFromConfiguration runs; until then the methods that use it skip the
        /// configuration or return an empty result.
        /// </summary>
        private BaseConfig m_configuration;

        /// <summary>The settings VX reads at start (Initialize, then ReadFromConfiguration).</summary>
        public static UISettings Current { get; private set; } = new UISettings();

        /// <summary>
        /// Replaces Current with a blank instance. ReadFromConfiguration must follow, because no
        /// values or keys carry over.
        /// </summary>
        public static void Initialize()
        {
            Current = new UISettings();
        }

        #region Settings

        /// <summary>
        /// The property name is the setting key. ReadFromConfiguration reads only writable
        /// properties whose names contain an underscore, so renaming one changes the setting it
        /// reads, and a name without an underscore, like Current, is never read.
        /// </summary>
        public string Presets_ProjectsRoot { get; set; }
        public string Presets_Database { get; set; }
        public string Presets_MetaDatabase { get; set; }
        public string Presets_UserFilter { get; set; }
        public string OSDOverlaySettings_ActiveConfig { get; set; }
        public bool OSDOverlaySettings_ProjectBarShowStartEndNode { get; set; }
        public string LiveVideo_UseDevice { get; set; }
        public bool LiveVideo_Autostart { get; set; }
        public bool LiveVideo_LiveAudioMeter { get; set; }
        public bool LiveVideo_ShowVideoPrompts { get; set; }
        public bool Speech_Activate { get; set; }
        public bool CloseModuleNavigationOnProjectOpen { get; set; }
        /// <summary>
        /// Read with GetFirstSettingInt, which falls back to 0 when the setting is missing.
        /// </summary>
        public int AnnotationSettings_Depth_DecimalPlaces { get; set; }
        public bool Measurement3DSettings_PipeSmoothingAfterMeasurement { get; set; }
        public string GeneralSettings_ReportGeneratorDataPath { get; set; }
        public bool GeneralSettings_AddCurrDateToProjName { get; set; }
        public bool GeneralSettings_ProtectImportedNodeGeometry { get; set; }
        public bool GeneralSettings_AlwaysUpdateSectionLength { get; set; }
        public bool GeneralSettings_AutoAddCsPhotosForStartEndObservations { get; set; }
        public bool GeneralSettings_DisconnectNodeFromSectionForAbandonedInspection { get; set; }
        public bool GeneralSettings_DoNotModifyZWhenRecalculating { get; set; }
        public bool GeneralSettings_GridEnterDontMoveToNextField { get; set; }
        public bool GeneralSettings_GridShowRowNumbers { get; set; }
        public bool GeneralSettings_KeepObsDialogOpenOnSave { get; set; }
        public bool GeneralSettings_LateralSelectionFilterByParentSectionName { get; set; }
        public bool GeneralSettings_ObsEnableWOMMethodSelection { get; set; }
        public bool GeneralSettings_ObsSaveOSDFirst { get; set; }
        public bool GeneralSettings_OpenLastProject { get; set; }
        public bool GeneralSettings_PauseRec2PointLaser { get; set; }
        public bool GeneralSettings_PauseRecObsEntry { get; set; }
        public bool GeneralSettings_SendToMap3dOnlyVisibleSections { get; set; }
        public bool GeneralSettings_WarnOnCancel { get; set; }
        public bool GeneralSettings_WorkOrderEditAfterDragDrop { get; set; }
        /// <summary>
        /// Colors are read as text and parsed by ToColor, so a missing or unparseable value gives
        /// Color.Empty.
        /// </summary>
        public Color GeneralColors_ActiveFilterInformation { get; set; }
        public Color GeneralColors_DefaultRecord { get; set; }
        public Color GeneralColors_InspectedManholes { get; set; }
        public Color GeneralColors_Laterals { get; set; }
        public Color GeneralColors_Nodes { get; set; }
        public Color GeneralColors_NotInspectedSections { get; set; }
        public Color GeneralColors_Observations { get; set; }
        public Color GeneralColors_OpenContDefect { get; set; }
        public Color GeneralColors_Sections { get; set; }
        public Color GeneralColors_SelectedRecord { get; set; }

        /// <summary>
        /// Reads every setting under its own name; a setting the configuration does not hold keeps
        /// its empty value (no text, false, 0, Color.Empty). The key settings give the actions their keys.
        /// </summary>
        public void ReadFromConfiguration(BaseConfig configuration)
        {
            // Kept for the later saves and for the NAS drive lookup.
            m_configuration = configuration;
            foreach (var property in GetType().GetProperties().Where(p => p.CanWrite && p.Name.Contains("_")))
            {
                // The text is read for every property, but used only for string and Color. Bool
                // and int are read again with their typed getters, and properties of any other
                // type are left unchanged.
                string text = configuration.GetFirstSettingString(property.Name, "");
                if (property.PropertyType == typeof(string))
                    property.SetValue(this, text);
                else if (property.PropertyType == typeof(bool))
                    property.SetValue(this, configuration.GetFirstSettingBool(property.Name, false));
                else if (property.PropertyType == typeof(int))
                    property.SetValue(this, configuration.GetFirstSettingInt(property.Name, 0));
                else if (property.PropertyType == typeof(Color))
                    property.SetValue(this, ToColor(text));
            }
            // Cleared so that a second read drops bindings whose settings were removed.
            m_actionKeys.Clear();
            foreach (var mapping in KeyMappingSettings)
            {
                // For example, the setting "F5" under KeyboardEntryMapping_PlayVideo binds Keys.F5
                // to PlayVideo, LiveVideo_Playback_Play and RecObsPlay.
                Keys key = ToKeys(configuration.GetFirstSettingString(mapping.Key, ""));
                // A missing or unparseable key leaves all of that setting's actions unbound.
                if (key == Keys.None)
                    continue;
                // Each action appears under only one setting in KeyMappingSettings, so no binding
                // overwrites another.
                foreach (var action in mapping.Value)
                    m_actionKeys[action] = key;
            }
        }

        /// <summary>Keeps a setting's new value under its name in the settings and in the program configuration.</summary>
        public void SaveSetting<T>(string name, T value)
        {
            // A name with no matching property changes only the configuration. The value must
            // match the property's type, or SetValue throws.
            GetType().GetProperty(name)?.SetValue(this, value, null);
            // Before ReadFromConfiguration this writes nothing, and the value lives only in the
            // property.
            m_configuration?.SetSetting(name, ConfigControl.None, value);
        }

        /// <summary>Drops the user filter chosen at start (Presets_UserFilter) from the settings.</summary>
        public void Presets_ClearUserFilters()
        {
            Presets_UserFilter = string.Empty;
            // The setting is written empty rather than removed, so the next read also gives an
            // empty filter.
            m_configuration?.SetSetting("Presets_UserFilter", ConfigControl.None, string.Empty);
        }

        /// <summary>The drive letters the NAS synchronisation works on (setting NasSyncDrives, comma separated).</summary>
        public List<string> GetNasSyncDrives()
        {
            // With no configuration, or no setting, the result is an empty list.
            string drives = m_configuration?.GetFirstSettingString("NasSyncDrives", "") ?? "";
            // For example, "N, X,,Y " gives N, X and Y: empty entries are dropped and spaces
            // trimmed.
            return drives.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(d => d.Trim()).ToList();
        }

        public bool IsNasSyncNetworkDrive(string driveLetter)
        {
            // The comparison is exact apart from case: "n" matches "N", but "N:" does not.
            return GetNasSyncDrives().Any(d => string.Equals(d, driveLetter, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An integer is read as ARGB, so "-16777216" is opaque black. Any other text goes through
        /// ColorTranslator, as in "#FF0000" or "Red", and anything it rejects gives Color.Empty.
        /// </summary>
        private static Color ToColor(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Color.Empty;
            int argb;
            if (int.TryParse(text, out argb))
                return Color.FromArgb(argb);
            try
            {
                return ColorTranslator.FromHtml(text);
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Text the KeysConverter rejects counts as no key, so one bad setting cannot stop the
        /// read.
        /// </summary>
        private static Keys ToKeys(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Keys.None;
            try
            {
                return (Keys)new KeysConverter().ConvertFromInvariantString(text);
            }
            catch (Exception)
            {
                return Keys.None;
            }
        }

        #endregion

        #region Key actions

        /// <summary>The action the pressed key (with its modifiers) is set for; None when it starts none.</summary>
        public RegisteredKeyActions CheckKeyboardEntryMapping(KeyEventArgs e)
        {
            // KeyData includes the modifiers, so Ctrl+P does not match a binding of P. For a key
            // bound to several actions, the result is whichever one the dictionary yields first.
            foreach (var actionKey in m_actionKeys)
            {
                if (actionKey.Value == e.KeyData)
                    return actionKey.Key;
            }
            return RegisteredKeyActions.None;
        }

        /// <summary>True when both actions are on the same key (one key then toggles between them).</summary>
        public bool CompareKeyActions(RegisteredKeyActions first, RegisteredKeyActions second)
        {
            Keys firstKey, secondKey;
            // Both actions need a key, so two unbound actions compare false. PlayVideo and
            // RecObsPlay compare true once KeyboardEntryMapping_PlayVideo has a key.
            return m_actionKeys.TryGetValue(first, out firstKey) && m_actionKeys.TryGetValue(second, out secondKey) && firstKey == secondKey;
        }

        /// <summary>The menu shortcut of the action's key; Shortcut.None when it has none or a menu cannot show it.</summary>
        public Shortcut CheckShortcutFromRegisteredKeyAction(RegisteredKeyActions action)
        {
            Keys key;
            // Only key combinations that are also Shortcut members convert. For example,
            // Keys.Control|Keys.P equals Shortcut.CtrlP, while a combination with no Shortcut
            // member gives None.
            if (!m_actionKeys.TryGetValue(action, out key) || !Enum.IsDefined(typeof(Shortcut), (int)key))
                return Shortcut.None;
            return (Shortcut)(int)key;
        }

        /// <summary>
        /// Marks the key event as handled (or not); a handled key is not handled again by the
        /// windows it reaches next (SkipShortcut).
        /// </summary>
        public static void SetKeyEventAsHandled(KeyEventArgs e, bool handled = true)
        {
            e.Handled = handled;
            // SuppressKeyPress also stops the KeyPress that would follow. Passing false clears
            // both flags and the pending key.
            e.SuppressKeyPress = handled;
            s_handledKey = handled ? e.KeyData : Keys.None;
        }

        /// <summary>True once after a window has handled the current key event, so that the next one leaves it.</summary>
        public static bool SkipShortcut()
        {
            // Reads the pending key and resets it, so a handled key is skipped once only.
            bool skip = s_handledKey != Keys.None;
            s_handledKey = Keys.None;
            return skip;
        }

        #endregion
    }
}
