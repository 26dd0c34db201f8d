/*
 * Checks one edited record against the grid columns and the rules of its inspection template,
 * collects missing mandatory captions and rule errors in Result, and then asks the user in a
 * dialog whether to save anyway. A caller creates one instance per record, may swap the record,
 * columns or template later, and calls Validate. If that returns false, the caller calls
 * CanSaveInvalidData; ValidateList does both for several instances and shows one combined dialog.
 * Validate picks a PACP, LACP or MACP rule path by template-name prefix, and every path also runs
 * the generic mandatory-field check. All field reads go through GetValue, keyed by bound column
 * name.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation
{
    /// <summary>
    /// Holds per-record state: the template, a column lookup keyed by BoundColumn, the record, the
    /// extra required field names, and flags derived from the template name. Result collects
    /// messages from every rule method run in one Validate call and is cleared at the start of that
    /// call, so messages from an earlier run never mix with the current one.
    /// </summary>
    internal class ObjectEditValidation
    {

        #region private members

        /// <summary>
        /// Scope passed to Translation.Txt, together with a key and English text, for the five
        /// captions below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        /// <summary>
        /// Static readonly, so the captions are read once when the class is first used and are
        /// shared by all instances and by the static methods.
        /// </summary>
        private static readonly string _missingMandatoryFieldCaption =
               Translation.Txt(CLASS_NAME, "MissingMandatoryFields", "The following mandatory fields are missing:");

        private static readonly string _validationErrorMessage =
            Translation.Txt(CLASS_NAME, "ValidationError Messages", "Validation errors:");

        private static readonly string _validationFailedTitle =
            Translation.Txt(CLASS_NAME, "ValidationFailedTitle", "Invalid data");

        /// <summary>
        /// Shown with OK/Cancel buttons when saving invalid data is allowed.
        /// </summary>
        private static readonly string _validationFailedAskForSave =
            Translation.Txt(CLASS_NAME, "ValidationFailedAskForSave", "Following fields contains invalid data. Would you like to save anyway?");
        /// <summary>
        /// Shown with only an OK button when saving invalid data is refused.
        /// </summary>
        private static readonly string _validationFailedNoSave =
            Translation.Txt(CLASS_NAME, "ValidationFailedNoSave", "Please update following fields before save.");

        private WCTemplate _template;
        /// <summary>
        /// Set in Validate only when the template has a non-blank version; otherwise it keeps its
        /// earlier value.
        /// </summary>
        private bool _isTemplateVersion2;
        /// <summary>
        /// Keyed by GridColumnInfo.BoundColumn. Keys of node-reference columns take the form
        /// "&lt;reference&gt;|&lt;field&gt;", e.g. "OBJ_FromNode_REF|V_OBJ_Shape_WKT_Y", which
        /// ValidateCoordSystem and ValidateVerticalDatum build from a prefix.
        /// </summary>
        private Dictionary<string, GridColumnInfo> _columns;
        private EditModelBase _validatedObject;
        /// <summary>
        /// Names that IsObjectRequiredField treats as mandatory even when the column itself is not
        /// flagged Mandatory; filled by SetRequiredFields for the current record type.
        /// </summary>
        private List<string> _objectRequiredFields = new List<string>(0);
        /// <summary>
        /// Decides whether the dialogs offer OK/Cancel or only OK. Set in the constructor from the
        /// template name, then overwritten by Validate for PACP, LACP and MACP templates from
        /// configuration.
        /// </summary>
        private bool _canSaveWithoutMandatoryData;
        /// <summary>
        /// The four MACP flags are computed only in ValidateMacp from the template name, so they
        /// reflect the template as of the last MACP validation. The MACP rule helpers read them
        /// only within that path.
        /// </summary>
        private bool _isMACPLevel2;
        private bool _isMACPLevel1;
        private bool _isMACP6;
        private bool _isMACP7or8;

        #endregion

        #region public members

        /// <summary>
        /// Read by GetValiationResultMessage, both CanSaveInvalidData variants and ValidateList;
        /// Validate clears it before each run.
        /// </summary>
        public ValidateGridContainerModel Result { get; private set; } = new ValidateGridContainerModel();

        #endregion

        #region constructors

        /// <summary>
        /// ToDictionary throws ArgumentException when two columns share a BoundColumn, so every
        /// column passed in must have a distinct bound name.
        /// </summary>
        public ObjectEditValidation(WCTemplate template, IEnumerable<GridColumnInfo> columns, EditModelBase validatedObject)
        {
            _template = template;
            _columns = columns.ToDictionary((col) => col.BoundColumn);
            _validatedObject = validatedObject;

            // Example: a null template or a name like "LACP-7" gives true; "PACP-7" or "MACP-7
            // Level1" gives false until Validate replaces the value.
            _canSaveWithoutMandatoryData = _template == null || !(_template.Name.Contains("PACP") || _template.Name.Contains("MACP"));

            // Runs last because SetRequiredFields reads both the record and, for non-Strang
            // sections, the template.
            SetRequiredFields();
        }

        #endregion

        #region private methods

        /// <summary>
        /// The list is never cleared here; ChangeObject clears it before calling this method.
        /// A null object adds nothing.
        /// </summary>
        private void SetRequiredFields()
        {
            if (_validatedObject == null)
            {
                return;
            }
            // Matches on the record type's Name string; any other type adds no extra required
            // fields.
            switch (_validatedObject.Type.Name)
            {
                case "JOB":
                    _objectRequiredFields.Add("JOB_Key");
                    break;
                case "SECTION":
                    // In projects flagged IsStrang, OBJ_AssetNumber is required instead of
                    // OBJ_Key. For sections, the two further entries are values read from the
                    // section model rather than fixed column names.
                    if (WCProject.CurrentProject.IsStrang)
                    {
                        var section = (SectionRowModel)_validatedObject;
                        _objectRequiredFields.Add("OBJ_AssetNumber");
                        _objectRequiredFields.Add(section.ToNodeAssetNr);
                        _objectRequiredFields.Add(section.FromNodeAssetNr);
                    }
                    else
                    {
                        _objectRequiredFields.Add("OBJ_Key");
                        // Comparison is case-insensitive, so a template named "lacp-8" also skips
                        // the two node-reference requirements.
                        if (!_template.Name.ToUpperInvariant().Contains("LACP-8"))
                        {
                            _objectRequiredFields.Add("OBJ_FromNode_REF");
                            _objectRequiredFields.Add("OBJ_ToNode_REF");
                        }
                    }
                    break;
                case "NODE":
                    if (WCProject.CurrentProject.IsStrang)
                    {
                        _objectRequiredFields.Add("OBJ_AssetNumber");
                    }
                    else
                    {
                        _objectRequiredFields.Add("OBJ_Key");
                    }
                    break;
                case "SECINSP":
                case "NODINSP":
                    // Both inspection types share one rule: the inspection direction is required.
                    _objectRequiredFields.Add("INS_InspectionDir");
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region public methods


        /// <summary>
        /// Required fields from the previous object are cleared before the new ones are added.
        /// </summary>
        public void ChangeObject(EditModelBase validatedObject)
        {
            // The record is replaced before Clear and SetRequiredFields so that the new required
            // names match the new record's type rather than the old one.
            _validatedObject = validatedObject;
            _objectRequiredFields.Clear();
            SetRequiredFields();
        }

        public void ChangeColumns(IEnumerable<GridColumnInfo> columns)
        {
            // The same distinct-BoundColumn rule as in the constructor applies; the new lookup is
            // used from the next Validate on.
            _columns = columns.ToDictionary((col) => col.BoundColumn);
        }

        public void ChangeTemplate(WCTemplate template)
        {
            // Only the template reference changes here. Required fields are not recomputed, and
            // _canSaveWithoutMandatoryData keeps its value until Validate reaches a PACP, LACP or
            // MACP path.
            _template = template;
        }
        /// <summary>
        /// Builds the dialog text from Result: the missing-fields caption and list, then a blank
        /// line when both kinds exist, then the error caption and list. Returns an empty string
        /// when Result holds neither, so it reflects the last Validate call.
        /// </summary>
        public string GetValiationResultMessage()
        {
            if (!Result.HasMissingFields && !Result.HasValidationErrors)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            if (Result.HasMissingFields)
            {
                sb.AppendLine(_missingMandatoryFieldCaption);
                sb.AppendLine(Result.GetMissingMandatoryFields());
                if (Result.HasValidationErrors)
                {
                    sb.AppendLine();
                }
            }

            if (Result.HasValidationErrors)
            {
                sb.AppendLine(_validationErrorMessage);
                sb.AppendLine(Result.GetValidationErrors());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true only when saving anyway is allowed and the user presses OK. In the OK-only
        /// branch the result is never read, dialogResult stays Cancel, and the method returns
        /// false.
        /// </summary>
        public bool CanSaveInvalidData()
        {
            var message = GetValiationResultMessage();
            var dialogResult = DialogResult.Cancel;
            if (_canSaveWithoutMandatoryData)
            {
                dialogResult = TORLATIX.Core.UI.LongTextMessageBox.Show(message, _validationFailedTitle,
                    _validationFailedAskForSave,
                    MessageBoxButtons.OKCancel, null, false);
            }
            else
            {
                TORLATIX.Core.UI.LongTextMessageBox.Show(message.ToString(), _validationFailedTitle,
                    _validationFailedNoSave,
                    MessageBoxButtons.OK, null, false);
            }

            return dialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Validates several records and shows at most one dialog. An empty sequence counts as
        /// valid with no dialog.
        /// </summary>
        public static bool ValidateList(IEnumerable<ObjectEditValidation> validations)
        {
            if (validations != null && validations.Count() == 0)
            {
                return true;
            }

            bool valid = true;
            foreach (var validation in validations)
            {
                // Validate sits left of && so that every instance runs and fills its Result even
                // after an earlier one failed; the other order would stop calling Validate at the
                // first failure.
                valid = validation.Validate() && valid;
            }

            if (!valid)
            {
                // Any failure leads to one combined dialog across all instances; its answer
                // becomes the return value.
                return CanSaveInvalidData(validations);
            }

            // All instances passed, so no dialog is shown.
            return true;
        }

        public bool CanSaveWithoutMandatoryData
        {
            get
            {
                return _canSaveWithoutMandatoryData;
            }
        }

        /// <summary>
        /// Shows one dialog for all instances from their current Result contents, without running
        /// Validate again. An empty sequence returns true with no dialog.
        /// </summary>
        public  static bool CanSaveInvalidData(IEnumerable<ObjectEditValidation> validations)
        {

            if (validations != null && validations.Count() == 0)
            {
                return true;
            }

            var sb = new StringBuilder();
            // Lists the missing captions of each failing instance in sequence order under a single
            // shared caption.
            if (validations.Any((v) => v.Result.HasMissingFields))
            {
                sb.AppendLine(_missingMandatoryFieldCaption);
                foreach (var validation in validations)
                {
                    if (validation.Result.HasMissingFields)
                    {
                        sb.AppendLine(validation.Result.GetMissingMandatoryFields());
                    }
                }
            }

            if (validations.Any((v) => v.Result.HasValidationErrors))
            {
                // A blank line always comes before the error section, even when no missing-fields
                // section was written above it.
                sb.AppendLine();
                sb.AppendLine(_validationErrorMessage);
                foreach (var validation in validations)
                {
                    if (validation.Result.HasValidationErrors)
                    {
                        sb.AppendLine(validation.Result.GetValidationErrors());
                    }
                }
            }

            var dialogResult = DialogResult.Cancel;
            // OK/Cancel is offered only when every instance allows saving. A single refusing
            // instance switches to the OK-only dialog, and the method then returns false.
            if (validations.All((validatedObject) => validatedObject.CanSaveWithoutMandatoryData))
            {
                dialogResult = TORLATIX.Core.UI.LongTextMessageBox.Show(sb.ToString(), _validationFailedTitle,
                _validationFailedAskForSave,
                MessageBoxButtons.OKCancel, null, false);
            }
            else
            {
                TORLATIX.Core.UI.LongTextMessageBox.Show(sb.ToString(), _validationFailedTitle,
                    _validationFailedNoSave,
                    MessageBoxButtons.OK, null, false);
            }

            return dialogResult == DialogResult.OK;
        }

        public bool Validate()
        {
            // Clears messages from the previous run before any rule adds new ones.
            Result.Clear();

            if (!string.IsNullOrWhiteSpace(_template.Version))
            {
                // Version.Parse throws on text that is not a version of at least major.minor; for
                // example, "2.0" sets the flag and "1.3" clears it.
                _isTemplateVersion2 = Version.Parse(_template.Version).Major == 2;
            }

            bool valid;
            // Template selection uses trimmed, upper-cased prefixes, so " pacp-7" takes the PACP
            // path. Names with none of the three prefixes get only the generic check and keep the
            // save permission set in the constructor.
            if (_template.Name.Trim().ToUpper().StartsWith("PACP-"))
            {
                valid = ValidatePacp();
                // Read after the rules have run. When the setting reads true, saving invalid data
                // is refused, because the flag is its negation.
                _canSaveWithoutMandatoryData = !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ActivatePacpUSValidation", true);
            }
            else if (_template.Name.Trim().ToUpper().StartsWith("LACP-"))
            {
                valid = ValidateLacp();
                _canSaveWithoutMandatoryData = !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ActivateLacpUSValidation", true);
            }
            else if(_template.Name.Trim().ToUpper().StartsWith("MACP-"))
            {
                valid = ValidateMacp();
                _canSaveWithoutMandatoryData = !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ActivateMacpUSValidation", true);
            }
            else
            {
                valid = ValidateAllMandatoryFields();
            }
            return valid;
        }

        /// <summary>
        /// The section rule runs into sectionValid before the mandatory check, so the &amp;&amp; on
        /// the return line cannot skip it, and both add their messages to Result.
        /// </summary>
        private bool ValidatePacp()
        {
            bool sectionValid = true;

            if (_validatedObject.Type == typeof(SECTION))
            {
                sectionValid = Validate_SECTION_PACP6();
            }

            return ValidateAllMandatoryFields() && sectionValid;
        }

        /// <summary>
        /// Same order as ValidatePacp: the LACP section rule is evaluated first, then the mandatory
        /// check.
        /// </summary>
        private bool ValidateLacp()
        {
            bool sectionValid = true;

            if (_validatedObject.Type == typeof(SECTION))
            {
                sectionValid = Validate_SECTION_LACP6();
            }

            return ValidateAllMandatoryFields() && sectionValid;
        }

        private bool ValidateMacp()
        {
            bool valid = true;

            // Substring tests on the upper-cased name, so one name can set several flags; for
            // example, "MACP-7 Level2" sets _isMACP7or8 and _isMACPLevel2.
            _isMACPLevel1 = _template.Name.Trim().ToUpperInvariant().Contains("LEVEL1");
            _isMACPLevel2 = _template.Name.Trim().ToUpperInvariant().Contains("LEVEL2");
            _isMACP6 = _template.Name.Trim().ToUpperInvariant().Contains("MACP-6");
            _isMACP7or8 = _template.Name.Trim().ToUpperInvariant().Contains("MACP-7") || _template.Name.Trim().ToUpperInvariant().Contains("MACP-8");

            // Only nodes, node parts and node entries get MACP rules; any other type gets just the
            // mandatory check below.
            if (_validatedObject.Type == typeof(NODE))
            {
                valid = ValidateMACPNode();
            }
            else if (_validatedObject.Type == typeof(NODPART))
            {
                valid = ValidateMACPNodePart();
            }
            else if (_validatedObject.Type == typeof(NODENTRY))
            {
                // The node-entry check receives the level-2 flag as its isLevel2 argument.
                valid = Validate_NODENTRY_MACP6_LEVEL1(_isMACPLevel2);
            }

            return ValidateAllMandatoryFields() && valid;
        }

        private bool ValidateAllMandatoryFields()
        {
            bool valid = true;

            // Considers columns flagged Mandatory or named in _objectRequiredFields, but only when
            // visible; a hidden mandatory column is never reported.
            foreach (var column in _columns.Values.Where((col) => (col.Mandatory || IsObjectRequiredField(col)) && col.Visible))
            {
                var value = _validatedObject.GetValue(column);

                // Null, DBNull and values whose string form is empty count as missing; a single
                // space counts as present.
                if (value == null || value is DBNull || Convert.ToString(value) == string.Empty)
                {
                    valid = false;
                    // The column caption, not the bound name, is what appears in the dialog.
                    Result.AddMissingMandatoryField(column.Caption);
                }
            }

            return valid;
        }

        private bool IsObjectRequiredField(GridColumnInfo column)
        {
            // Reference-selection columns are matched by their Reference name, other columns by
            // BoundColumn, so "OBJ_FromNode_REF" in the required list matches the column whose
            // Reference is that name.
            return _objectRequiredFields.Contains(column.IsReferenceSelection ? column.Reference : column.BoundColumn);
        }

        private bool ValidateMACPNode()
        {
            // Only level-2 templates require a surface type, and any single ticked checkbox is
            // enough. GetValue returns null for absent columns, which Convert.ToBoolean turns into
            // false.
            bool surfaceTypeValid = !_isMACPLevel2 || Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeAsphalt")) ||
                Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeCCollar")) ||
                Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeCPavement")) ||
                Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeGrassDirt")) ||
                Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeGravel")) ||
                Convert.ToBoolean(GetValue("V_OBJ_SurfaceTypeOther"));
            // With no prefix, these checks use the node's own coordinate columns. Because of &&,
            // the vertical-datum check and its messages are skipped when the coordinate check
            // fails.
            bool validCoordinates = ValidateCoordSystem() && ValidateVerticalDatum();

            if (!surfaceTypeValid)
            {
                Result.AddValidationError("At least one Surface Type must be selected");
            }

            return surfaceTypeValid && validCoordinates;
        }

        /// <summary>
        /// Two rules: the first entry of a node must sit at 6 o'clock, and the width must match the
        /// shape.
        /// </summary>
        private bool Validate_NODENTRY_MACP6_LEVEL1(bool isLevel2 = false)
        {
            var clockPos = GetValue("NOE_ClockPosition");

            var valid = true;


            var shapeValue = GetValue("NOE_Shape");
            var size2Value = GetValue("NOE_Size2");
            
            // The node comes from the project model, not from the entry record; when it is null,
            // nodeId becomes Guid.Empty.
            var node = WCProject.CurrentProject.ProjectModel.GetNode();


            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var nodeId = node?.OBJ_PK ?? Guid.Empty;


                // Counts the node's saved entries whose NOE_Deleted is null; soft-deleted rows are
                // ignored.
                var entryCount = context.NODENTRY.Where(nodentry => nodentry.NOE_Node_FK == nodeId && nodentry.NOE_Deleted == null).Count();

                // With no saved entries, the entry being edited is treated as the node's first.
                if (entryCount < 1)
                {

                    // The (int) cast unboxes, so the stored clock position must be a boxed int.
                    if (clockPos == null || (int)clockPos != 6)
                    {
                        Result.AddValidationError("1st inlet has to be at 6 o'clock");
                        valid = false;
                    }
                }
            });

            // The shape rule runs when a shape is set, or always on level 2. A null shape converts
            // to "", which is not "C", so a width is then required. Example: shape "C" with size2
            // 40 gives the circular error; shape "R" with no size2 gives the width-required error.
            if (shapeValue != null || isLevel2)
            {
                if (Convert.ToString(shapeValue) == "C" && size2Value != null)
                {
                    Result.AddValidationError("For circular shapes a width is not allowed");
                    valid = false;
                }
                else if (Convert.ToString(shapeValue) != "C" && size2Value == null)
                {
                    Result.AddValidationError("For non-circular shapes a width is required");
                    valid = false;
                }
            }

            return valid;
        }

        private bool ValidateMACPNodePart()
        {
            bool valid = true;

            // Dispatches on the part-type code; unknown or empty codes leave valid true, so such
            // parts pass.
            var partType = Convert.ToString(GetValue("NOP_Type"));

            switch (partType)
            {
                case "ACC":
                    // Access parts are checked only on level 2; on other levels they pass.
                    valid = !_isMACPLevel2 || ValidateMACPAccesPart();
                    break;
                case "BEN":
                    valid = ValidateMACPBenchingPart();
                    break;
                case "COV":
                    valid = ValidateMACPCoverPart();
                    break;
                case "SHA":
                    valid = ValidateMACPShaftPart();
                    break;
                case "FRA":
                    // Frame rules run first; because of &&, the seal rules and their messages are
                    // skipped when the frame check fails.
                    valid = ValidateFrameCondition() && ValidateMACPSealCondition();
                    break;
                case "TOP":
                    valid = ValidateMACPTopRingsPart();
                    break;
                case "CHN":
                    valid = ValidateMACPChannelPart();
                    break;
                case "INS":
                    valid = ValidateMACPInsertPart();
                    break;
                case "TAP":
                    valid = ValidateMACPTaperAndCone();
                    break;
                default:
                    break;
            }

            return valid;
        }

        private bool ValidateMACPTaperAndCone()
        {
            // Level-2 templates skip the cone check entirely.
            if (_isMACPLevel2)
            {
                return true;
            }

            bool valid = true;

            var insertType = Convert.ToString(GetValue("NOP_InsertType"));

            // A blank insert type or "N" means no cone insert is present.
            var insertPresent = !string.IsNullOrWhiteSpace(insertType) && insertType != "N";

            var condition = Convert.ToString(GetValue("NOP_Condition"));

            // Any non-blank condition code satisfies the rule.
            if (insertPresent && string.IsNullOrWhiteSpace(condition))
            {
                Result.AddValidationError("Cone Condition is required if Cone Type present.");
                valid = false;
            }

            return valid;
        }

        private bool ValidateMACPInsertPart()
        {
            bool valid = true;

            var insertType = Convert.ToString(GetValue("NOP_InsertType") ?? string.Empty);
            var conditionSound = Convert.ToBoolean(GetValue("V_NOP_InsertConditionSound"));
            var conditionOther = Convert.ToBoolean(GetValue("V_NOP_InsertConditionCorroded")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionCracked")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionInsertFell")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionLeaking")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionPoorlyFitting"));
            var conditionPresent = conditionSound || conditionOther;

            // On level 2 only, Sound excludes every other insert condition; for example, Sound
            // plus Leaking fails.
            if (_isMACPLevel2 && (conditionSound && conditionOther))
            {
                Result.AddValidationError("No other Insert Condition are allowed when Condition is Sound");
                valid = false;
            }

            // Insert type "N" forbids all conditions. Types "M", "P" and "Z" need at least one;
            // other codes, including empty, are not checked here.
            if (insertType == "N" && conditionPresent)
            {
                Result.AddValidationError("No Insert Condition are allowed with no Insert Type");
                valid = false;
            }
            else if (!conditionPresent && (insertType == "M" || insertType == "P" || insertType == "Z"))
            {
                Result.AddValidationError("If Insert Type selected, at least one Insert Condition must be entered");
                valid = false;
            }

            return valid;
        }

        private bool ValidateMACPChannelPart()
        {
            bool valid = true;

            var channelInstalled = Convert.ToString(GetValue("NOP_ChannelInstalled") ?? string.Empty);
            // "N" means no channel: material and exposure must be empty, and the insert type must
            // be "N".
            if (channelInstalled == "N")
            {
                var chanelMaterial = Convert.ToString(GetValue("NOP_Material") ?? string.Empty) != string.Empty;
                var channelExposure = Convert.ToString(GetValue("NOP_Exposures") ?? string.Empty) != string.Empty;

                if (chanelMaterial || channelExposure)
                {
                    Result.AddValidationError("If no Channel Installed, Channel Material and Exposure must be empty");
                    valid = false;
                }

                var insertType = Convert.ToString(GetValue("NOP_InsertType") ?? string.Empty);
                // A blank insert type also fails here, because "" is not "N".
                if (insertType != "N")
                {
                    Result.AddValidationError("If no Channel Installed, Channel Type must be None");
                    valid = false;
                }
            }
            else
            if (_isMACPLevel1 && !string.IsNullOrEmpty(channelInstalled))
            {
                // Any other non-empty answer on level-1 templates requires a channel condition;
                // level 2 has no extra rule here.
                var conditionPresent = Convert.ToString(GetValue("NOP_Condition") ?? string.Empty) != string.Empty;
                if (!conditionPresent)
                {
                    Result.AddValidationError("If Channel Installed, Channel Condition is required.");
                    valid = false;
                }
            }

            return valid;
        }

        private bool ValidateMACPAccesPart()
        {
            bool valid = true;

            // The (int) cast unboxes, so NOP_Steps must be a boxed int; a null becomes 0, which
            // needs no material.
            var steps = (int)(GetValue("NOP_Steps") ?? 0);
            var stepMaterial = Convert.ToString(GetValue("NOP_StepsMaterial"));
            if(steps > 0 && string.IsNullOrWhiteSpace(stepMaterial))
            {
                Result.AddValidationError("A step material is required");
                valid = false;
            }

            return valid;
        }

        private bool ValidateMACPBenchingPart()
        {
            bool valid = true;

            var benchPresent = Convert.ToString(GetValue("NOP_BenchPresent"));
            var material = Convert.ToString(GetValue("NOP_Material"));
            // The (long?) cast needs a boxed long or null in NOP_Condition.
            var condition = (long?)GetValue("NOP_Condition");

            // A bench counts as present when the answer is filled and not "N".
            var valueBenchPresent = !string.IsNullOrEmpty(benchPresent) && (benchPresent != "N");
            if(valueBenchPresent && string.IsNullOrWhiteSpace(material))
            {
                Result.AddValidationError("Bench material is required");
                valid = false;
            }

            // Bench condition is required only on MACP-7/8 level-1 templates.
            if (_isMACP7or8 && _isMACPLevel1 && valueBenchPresent && !condition.HasValue)
            {
                Result.AddValidationError("Bench condition is required");
                valid = false;
            }


            return valid;
        }

        private bool ValidateMACPCoverPart()
        {
            bool valid = true;

            // Each call sits left of && valid so that all three run and report even after an
            // earlier failure.
            valid = ValidateCoverCondition() && valid;
            // On MACP-7/8, frame and seal are not checked for cover parts; they are checked
            // through the "FRA" part instead.
            if (!_isMACP7or8)
            {
                valid = ValidateFrameCondition() && valid;
                valid = ValidateMACPSealCondition() && valid;
            }  
            return valid;
        }

        private bool ValidateMACPSealCondition()
        {
            // Picks the seal rule set by template family: MACP-7/8 rules or MACP-6 rules.
            bool valid = _isMACP7or8 ? ValidateMACP7CoverSealCondition() : ValidateMACP6CoverSealCondition();

            // These two locals are true when the respective Missing box is not ticked.
            var sealCondition = !Convert.ToBoolean(GetValue("V_NOP_SealConditionMissing"));
            var frameCondition = !Convert.ToBoolean(GetValue("V_NOP_FrameConditionMissing"));
            var sealInflow = Convert.ToString(GetValue("NOP_Sealing"));
            // Seal inflow is required only when neither seal nor frame is marked missing, on
            // MACP-6 or MACP-7/8 level 2.
            if( (_isMACP6 || (_isMACP7or8 && _isMACPLevel2)) && sealCondition && frameCondition && string.IsNullOrEmpty(sealInflow))
            {
                Result.AddValidationError("Frame Seal Inflow is required");
                valid = false;
            }

            return valid;
        }

        private bool ValidateFrameCondition()
        {
            bool valid = true;

            var clearVertical = (decimal?)GetValue("NOP_Height");
            var frameMaterial = Convert.ToString(GetValue("NOP_Material2"));
            var bearingArea = (decimal?)GetValue("NOP_Entry");
            var bearingDepth = (decimal?)GetValue("NOP_DepthTo");
            var clearOpen = (decimal?)GetValue("NOP_HoleDia");

            bool frameMissing = Convert.ToBoolean(GetValue("V_NOP_FrameConditionMissing"));
            bool frameSound = Convert.ToBoolean(GetValue("V_NOP_FrameConditionSound"));
            bool frameOther = Convert.ToBoolean(GetValue("V_NOP_FrameConditionCorroded")) ||
                Convert.ToBoolean(GetValue("V_NOP_FrameConditionBroken")) ||
                Convert.ToBoolean(GetValue("V_NOP_FrameConditionCoated")) ||
                Convert.ToBoolean(GetValue("V_NOP_FrameConditionCracked"));

            // Frame measurements and material are required only when the frame is not marked
            // missing, on MACP-6 or MACP-7/8 level 2.
            if (!frameMissing)
            {
                if( (_isMACP7or8 && _isMACPLevel2) || _isMACP6)
                {
                    if (!clearVertical.HasValue)
                    {
                        Result.AddValidationError("Frame Offset distance is required");
                        valid = false;
                    }

                    if (string.IsNullOrEmpty(frameMaterial))
                    {
                        Result.AddValidationError("Frame Material is required");
                        valid = false;
                    }

                    if (!bearingArea.HasValue)
                    {
                        Result.AddValidationError("Frame Bearing Surface Width is required");
                        valid = false;
                    }

                    if (!bearingDepth.HasValue)
                    {
                        Result.AddValidationError("Frame Bearing Surface Depth is required");
                        valid = false;
                    }

                    if (!clearOpen.HasValue)
                    {
                        Result.AddValidationError("Frame Clear Open diameter is required");
                        valid = false;
                    }
                }
            }

            // The condition checkboxes form three groups: Missing, Sound, and the defect boxes. At
            // least one box is needed, and Sound and Missing must each stand alone. Example: Sound
            // plus Corroded gives only the Sound message.
            if (!frameMissing && !frameSound && !frameOther)
            {
                Result.AddValidationError("At least one Frame Condition must be entered");
                valid = false;
            }

            if (frameSound && (frameOther || frameMissing))
            {
                Result.AddValidationError("No other Frame Condition are allowed with Frame Condition Sound");
                valid = false;
            }

            if (frameMissing && (frameOther || frameSound))
            {
                Result.AddValidationError("No other Frame Condition are allowed with Frame Condition Missing");
                valid = false;
            }

            return valid;
        }

        private bool ValidateCoverCondition()
        {
            bool valid = true;

            var shape = Convert.ToString(GetValue("NOP_Shape"));
            var circular = "C".Equals(shape);
            // The (decimal) cast needs a boxed decimal; a null becomes 0, which the size check
            // below reports as missing.
            var size1 = (decimal)(GetValue("NOP_Size1") ?? 0M);
            var size2 = (decimal?)GetValue("NOP_Size2");
            var material = Convert.ToString(GetValue("NOP_Material"));
            var bearingArea = (decimal?)GetValue("NOP_BearingDia");
            var bearingWidth = (decimal?)GetValue("NOP_BearingWidth");
            var frameFit = Convert.ToString(GetValue("NOP_FrameFit"));
            var numberOfHoles = Convert.ToString(GetValue("NOP_Number"));
            var holeSize = Convert.ToString(GetValue("NOP_HoleSize"));
            var coverTypeSolid = Convert.ToBoolean(GetValue("V_NOP_CoverTypeSolid"));

            bool coverMissing = Convert.ToBoolean(GetValue("V_NOP_CoverConditionMissing"));
            bool coverSound = Convert.ToBoolean(GetValue("V_NOP_CoverConditionSound"));
            bool coverOther = Convert.ToBoolean(GetValue("V_NOP_CoverConditionBoltsMissing")) ||
                Convert.ToBoolean(GetValue("V_NOP_CoverConditionBroken")) ||
                Convert.ToBoolean(GetValue("V_NOP_CoverConditionCorroded")) ||
                Convert.ToBoolean(GetValue("V_NOP_CoverConditionCracked")) ||
                Convert.ToBoolean(GetValue("V_NOP_CoverConditionRestraintDefective")) ||
                Convert.ToBoolean(GetValue("V_NOP_CoverConditionRestraintMissing"));

            // Same exclusivity scheme as the frame: at least one condition, and Sound or Missing
            // alone.
            if (!coverMissing && !coverSound && !coverOther)
            {
                Result.AddValidationError("At least one Cover Condition must be entered");
                valid = false;
            }

            if (coverSound && (coverOther || coverMissing))
            {
                Result.AddValidationError("No other conditions are allowed with Cover Condition Sound");
                valid = false;
            }

            if (coverMissing && (coverOther || coverSound))
            {
                Result.AddValidationError("No other conditions are allowed with Cover Condition Missing");
                valid = false;
            }

            // All remaining cover checks apply only when the cover is not marked missing.
            if (!coverMissing)
            {
                if( (_isMACP7or8 && _isMACPLevel2) || _isMACP6)
                {

                    if (string.IsNullOrEmpty(shape))
                    {
                        Result.AddValidationError("Cover Shape is required");
                        valid = false;
                    }

                    // A size of 0 is treated the same as an empty size.
                    if(size1 == 0)
                    {
                        Result.AddValidationError("Cover Size is required");
                        valid = false;
                    }

                    // Width rule by shape: a circular cover forbids Size2, any other shape,
                    // including none, requires it.
                    if (circular && size2.HasValue)
                    {
                        Result.AddValidationError("For circular cover shape a width is not allowed");
                        valid = false;
                    }

                    if ( !circular && !size2.HasValue)
                    {
                        Result.AddValidationError("For non-circular cover shape a width is required");
                        valid = false;
                    }

                    if (string.IsNullOrEmpty(material))
                    {
                        Result.AddValidationError("Cover Material is required");
                        valid = false;
                    }

                    // Hole diameter and hole count are required unless the Solid cover type is
                    // ticked.
                    if (!coverTypeSolid && string.IsNullOrEmpty(holeSize))
                    {
                        Result.AddValidationError("Hole Diameter is required");
                        valid = false;
                    }

                    if (!coverTypeSolid && string.IsNullOrEmpty(numberOfHoles))
                    {
                        Result.AddValidationError("Hole Number is required");
                        valid = false;
                    }

                    if (string.IsNullOrEmpty(frameFit))
                    {
                        Result.AddValidationError("Cover Frame fit is required");
                        valid = false;
                    }
                }

                // Level-2 bearing data: the diameter is always required, the width only for
                // non-circular covers.
                if (_isMACPLevel2)
                {
                    if (!bearingArea.HasValue)
                    {
                        Result.AddValidationError("Cover Bearing surface diameter is required");
                        valid = false;
                    }

                    if (!circular && !bearingWidth.HasValue)
                    {
                        Result.AddValidationError("Cover Bearing surface width is required");
                        valid = false;
                    }
                }

                // Any one ticked cover type, Solid included, satisfies the at-least-one rule
                // below.
                var coverType = Convert.ToBoolean(GetValue("V_NOP_CoverTypeBolted")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeGasketed")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeHatchDouble")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeHatchSingle")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeInnerCover")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeLamphole")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeLocking")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeVented")) ||
                    Convert.ToBoolean(GetValue("V_NOP_CoverTypeRemovableCenter")) ||
                    coverTypeSolid;

                if( _isMACP6 || (_isMACP7or8 && _isMACPLevel2))
                {
                    if (!coverType)
                    {
                        Result.AddValidationError("At least one Cover Type must be entered");
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// MACP-6 seal rules: at least one condition, and Sound and Missing must each stand alone.
        /// </summary>
        private bool ValidateMACP6CoverSealCondition()
        {
            bool valid = true;

            var sealLoose = Convert.ToBoolean(GetValue("V_NOP_SealConditionLoose"));
            var sealOffset = Convert.ToBoolean(GetValue("V_NOP_SealConditionOffset"));
            var sealCracked = Convert.ToBoolean(GetValue("V_NOP_SealConditionCracked"));
            var sealMissing = Convert.ToBoolean(GetValue("V_NOP_SealConditionMissing"));
            var sealSound = Convert.ToBoolean(GetValue("V_NOP_SealConditionSound"));

            if (!sealLoose && !sealOffset && !sealCracked && !sealMissing && !sealSound)
            {
                Result.AddValidationError("At least one Seal Condition must be entered");
                valid = false;
            }

            if (sealSound && (sealLoose || sealOffset || sealCracked || sealMissing))
            {
                Result.AddValidationError("No other Seal Condition are allowed with Seal Condition Sound");
                valid = false;
            }

            if (sealMissing && (sealLoose || sealOffset || sealCracked || sealSound))
            {
                Result.AddValidationError("No other Seal Condition are allowed with Seal Condition Missing");
                valid = false;
            }
            return valid;
        }

        private bool ValidateMACP7CoverSealCondition()
        {
            bool valid = true;

            var sealLoose = Convert.ToBoolean(GetValue("V_NOP_SealConditionLoose"));
            var sealOffset = Convert.ToBoolean(GetValue("V_NOP_SealConditionOffset"));
            var sealCracked = Convert.ToBoolean(GetValue("V_NOP_SealConditionCracked"));
            var sealMissing = Convert.ToBoolean(GetValue("V_NOP_SealConditionMissing"));
            var sealSound = Convert.ToBoolean(GetValue("V_NOP_SealConditionSound"));

            // At every level, Missing excludes every other seal condition.
            if (sealMissing && (sealLoose || sealOffset || sealCracked || sealSound))
            {
                Result.AddValidationError("No other Seal Condition are allowed with Seal Condition Missing");
                valid = false;
            }

            if (_isMACPLevel2)
            {
                // On level 2, a seal condition is required unless the frame is marked missing.
                if (!Convert.ToBoolean(GetValue("V_NOP_FrameConditionMissing")) &&
                    (!sealLoose && !sealOffset && !sealCracked && !sealMissing && !sealSound))
                {
                    Result.AddValidationError("At least one Seal Condition must be entered");
                    valid = false;
                }

                // Sound may be combined with Loose or Offset but not with Cracked or Missing.
                // Sound plus Cracked triggers this message and the next one.
                if (sealSound && (sealCracked || sealMissing))
                {
                    Result.AddValidationError("Only Loose or Offset Seal Condition are allowed with Seal Condition Sound");
                    valid = false;
                }

                if (sealCracked && sealSound)
                {
                    Result.AddValidationError("Seal Condition Sound cannot be selected with Seal Condition Cracked");
                    valid = false;
                }
            }

            return valid;
        }

        private bool ValidateMACPShaftPart()
        {
            bool valid = true;

            // MACP-7/8 level-1 shafts use a chimney rule instead: NOP_BenchPresent is read as
            // chimney present and NOP_Condition as its condition. The method returns before the
            // insert rules.
            if(_isMACP7or8 && _isMACPLevel1)
            {
                var chimneyPresent = Convert.ToString(GetValue("NOP_BenchPresent"));
                var chimneyPresentValue = !string.IsNullOrWhiteSpace(chimneyPresent) && (chimneyPresent != "N");
                var chimneyCondition = Convert.ToString(GetValue("NOP_Condition"));
                if( chimneyPresentValue && string.IsNullOrWhiteSpace(chimneyCondition) )
                {
                    Result.AddValidationError("Chimney Condition is required if Chimney Present.");
                    valid = false;
                }
                
                return valid;
            }

            var insertType = Convert.ToString(GetValue("NOP_InsertType"));
            // An insert counts as present when the type is filled and not "N".
            bool insertPresent = !string.IsNullOrEmpty(insertType) && (insertType != "N");

            bool insertConditionSoud = Convert.ToBoolean(GetValue("V_NOP_InsertConditionSound"));
            bool insertConditionOther = Convert.ToBoolean(GetValue("V_NOP_InsertConditionCorroded")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionCracked")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionInsertFell")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionLeaking")) ||
                Convert.ToBoolean(GetValue("V_NOP_InsertConditionPoorlyFitting"));

            // A present insert needs at least one condition, Sound must stand alone, and an absent
            // insert forbids every condition.
            if (insertPresent && (!insertConditionSoud && !insertConditionOther))
            {
                Result.AddValidationError("At least one Insert Condition must be entered");
                valid = false;
            }

            if (insertConditionSoud && insertConditionOther)
            {
                Result.AddValidationError("No other conditions are allowed with Insert Condition Sound");
                valid = false;
            }

            if ( (!insertPresent) && ( insertConditionOther || insertConditionSoud) )
            {
                Result.AddValidationError("No Cover Insert Type selected. Insert Conditions are not allowed");
                valid = false;
            }

            return valid;
        }

        private bool ValidateMACPTopRingsPart()
        {
            bool valid = true;

            // The ring type is read from NOP_PartType; empty or "N" means no adjustment ring.
            var ringType = Convert.ToString(GetValue("NOP_PartType"));
            bool ringTypePresent = !string.IsNullOrEmpty(ringType) && (ringType != "N");

            var ringMaterial = Convert.ToString(GetValue("NOP_Material"));
            var ringHeight = (decimal?)GetValue("NOP_Height");

            var ringConditionSound = Convert.ToBoolean(GetValue("V_NOP_RingConditionSound"));
            var ringConditionOther = Convert.ToBoolean(GetValue("V_NOP_RingConditionBroken")) ||
                Convert.ToBoolean(GetValue("V_NOP_RingConditionCorroded")) ||
                Convert.ToBoolean(GetValue("V_NOP_RingConditionCracked")) ||
                Convert.ToBoolean(GetValue("V_NOP_RingConditionLeaking")) ||
                Convert.ToBoolean(GetValue("V_NOP_RingConditionPoorInstall"));

            if (ringTypePresent && (!ringConditionSound && !ringConditionOther))
            {
                Result.AddValidationError("At least one Ring Condition must be entered");
                valid = false;
            }

            if (ringConditionSound && ringConditionOther)
            {
                Result.AddValidationError("No other conditions are allowed with Ring Condition Sound");
                valid = false;
            }

            // Without a ring type, material, any condition and a height are forbidden. With a ring
            // type, material is required.
            if (!ringTypePresent && (!string.IsNullOrEmpty(ringMaterial) || ringConditionOther || ringConditionSound))
            {
                Result.AddValidationError("Adjustment Ring Material and any Ring Condition is not allowed with no Adjustment Ring Type");
                valid = false;
            }

            if (!ringTypePresent && ringHeight.HasValue)
            {
                Result.AddValidationError("Adjustment Ring Height is not allowed with no Adjustment Ring Type");
                valid = false;
            }

            if (ringTypePresent && string.IsNullOrEmpty(ringMaterial))
            {
                Result.AddValidationError("Adjustment Ring Material is required");
                valid = false;
            }

            return valid;
        }

        private bool Validate_SECTION_PACP6()
        {
            bool valid = true;

            var shapeValue = GetValue("OBJ_Shape");
            var size2Value = GetValue("OBJ_Size2");
            // Same width rule as node entries, but always applied. A null shape counts as
            // non-circular, so Size2 is required then.
            if (Convert.ToString(shapeValue) == "C" && size2Value != null)
            {
                Result.AddValidationError("For circular shapes a width is not allowed");
                valid = false;
            }
            else if (Convert.ToString(shapeValue) != "C" && size2Value == null)
            {
                Result.AddValidationError("For non-circular shapes a width is required");
                valid = false;
            }

            // Both node ends are checked with checkCoordSystem false, leaving a coordinate system
            // without coordinates to ValidateMHCoordinateSystemForPacp. The && chain stops at the
            // first failing check, so later checks add no messages then. valid is last, so a shape
            // error does not stop the coordinate checks.
            return ValidateCoordSystem("OBJ_FromNode_REF", false) && ValidateCoordSystem("OBJ_ToNode_REF", false)
                && ValidateMHCoordinateSystemForPacp() && ValidateUpDownVerticalDatum() && valid;
        }

        private bool Validate_SECTION_LACP6()
        {
            // LACP checks only the upstream node, and also flags a coordinate system given without
            // coordinates.
            return ValidateCoordSystem("OBJ_FromNode_REF", true) && ValidateVerticalDatum("OBJ_FromNode_REF");
        }

        private bool ValidateUpDownVerticalDatum()
        {
            bool valid = true;

            _columns.TryGetValue("OBJ_FromNode_REF|V_OBJ_Shape_WKT_Z", out GridColumnInfo column1);
            _columns.TryGetValue("OBJ_ToNode_REF|V_OBJ_Shape_WKT_Z", out GridColumnInfo column2);
            _columns.TryGetValue("OBJ_VerticalDatum", out GridColumnInfo column3);

            // If any of the three columns is not in the grid, the rule does not apply and passes.
            if (column1 == null || column2 == null || column3 == null)
            {
                return true;
            }

            var value1 = GetValue(column1.BoundColumn);
            var value2 = GetValue(column2.BoundColumn);
            var value3 = GetValue(column3.BoundColumn);

            // The datum needs at least one end elevation, and any elevation needs a datum.
            // Example: upstream elevation 101.2 with no datum gives "Vertical datum is required
            // with elevation".
            if (value3 != null && value1 == null && value2 == null)
            {
                Result.AddValidationError("Elevation is required with vertical datum");
                valid = false;
            }

            if (value3 == null && (value1 != null || value2 != null))
            {
                Result.AddValidationError("Vertical datum is required with elevation");
                valid = false;
            }

            return valid;
        }

        private bool ValidateVerticalDatum(string prefix = "")
        {
            bool valid = true;

            // An empty prefix uses the record's own elevation column; "OBJ_FromNode_REF" becomes
            // "OBJ_FromNode_REF|V_OBJ_Shape_WKT_Z". The datum column is never prefixed.
            if (!string.IsNullOrEmpty(prefix))
            {
                prefix += "|";
            }

            _columns.TryGetValue(prefix + "V_OBJ_Shape_WKT_Z", out GridColumnInfo column1);
            _columns.TryGetValue("OBJ_VerticalDatum", out GridColumnInfo column2);

            // If either column is not in the grid, the rule passes without checks.
            if (column1 == null || column2 == null)
            {
                return true;
            }

            var value1 = GetValue(column1.BoundColumn);
            var value2 = GetValue(column2.BoundColumn);

            // Elevation and datum must be given together or both left empty.
            if (value1 != null && value2 == null)
            {
                Result.AddValidationError("Vertical datum is required with elevation");
                valid = false;
            }

            if (value2 != null && value1 == null)
            {
                Result.AddValidationError("Elevation is required with vertical datum");
                valid = false;
            }

            return valid;
        }

        private bool ValidateCoordSystem(string prefix = "", bool checkCoordSystem = true)
        {
            bool valid = true;

            // The prefix selects a node-reference column set; the coordinate-system column is
            // never prefixed.
            if (!string.IsNullOrEmpty(prefix))
            {
                prefix += "|";
            }

            _columns.TryGetValue(prefix + "V_OBJ_Shape_WKT_Y", out GridColumnInfo column1);
            _columns.TryGetValue(prefix + "V_OBJ_Shape_WKT_X", out GridColumnInfo column2);
            _columns.TryGetValue("OBJ_Geo_ProcessDescription", out GridColumnInfo column3);

            if (column1 == null || column2 == null || column3 == null)
            {
                return true;
            }

            var value1 = GetValue(column1.BoundColumn);
            var value2 = GetValue(column2.BoundColumn);
            var value3 = GetValue(column3.BoundColumn);


            // Y is reported as northing and X as easting. Null counts as absent, and the
            // coordinate system is also absent when its text is empty.
            var hasY = value1 != null;
            var hasX = value2 != null;
            var hasCoordSystem = !string.IsNullOrEmpty(value3?.ToString());

            // No error when all three are set or none is. Each other combination gets its own
            // message, and a coordinate system alone is flagged only when checkCoordSystem is
            // true.
            if (hasY || hasX || hasCoordSystem)
            {
                if (hasY && !hasX && !hasCoordSystem)
                {
                    Result.AddValidationError("Easting and coordinate system are required with northing");
                    valid = false;
                }
                else if (hasY && hasX && !hasCoordSystem)
                {
                    Result.AddValidationError("Coordinate system is required with northing and easting");
                    valid = false;
                }
                else if (hasY && !hasX && hasCoordSystem)
                {
                    Result.AddValidationError("Easting is required with northing and coordinate system");
                    valid = false;
                }
                else if (!hasY && hasX && !hasCoordSystem)
                {
                    Result.AddValidationError("Northing and coordinate system are required with easting");
                    valid = false;
                }
                else if (!hasY && hasX && hasCoordSystem)
                {
                    Result.AddValidationError("Northing is required with easting and coordinate system");
                    valid = false;
                }
                else if (checkCoordSystem && hasCoordSystem && !hasY && !hasX)
                {
                    Result.AddValidationError("Northing and easting are required with coordinate system");
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// For PACP sections, a coordinate system needs at least one complete end. Example: a
        /// system set, an upstream northing only, and a downstream northing and easting passes,
        /// because the downstream end is complete.
        /// </summary>
        private bool ValidateMHCoordinateSystemForPacp()
        {
            bool valid = true;

            _columns.TryGetValue("OBJ_Geo_ProcessDescription", out GridColumnInfo processColumn);
            _columns.TryGetValue("OBJ_FromNode_REF|V_OBJ_Shape_WKT_Y", out GridColumnInfo upstreamNorthingColumn);
            _columns.TryGetValue("OBJ_FromNode_REF|V_OBJ_Shape_WKT_X", out GridColumnInfo upstreamEastingColumn);
            _columns.TryGetValue("OBJ_ToNode_REF|V_OBJ_Shape_WKT_Y", out GridColumnInfo downstreamNorthingColumn);
            _columns.TryGetValue("OBJ_ToNode_REF|V_OBJ_Shape_WKT_X", out GridColumnInfo downstreamEastingColumn);

            // The rule passes unchecked when any of the five columns is not in the grid.
            if (processColumn == null || upstreamNorthingColumn == null || upstreamEastingColumn == null ||
                downstreamNorthingColumn == null || downstreamEastingColumn == null)
            {
                return true;
            }

            var processValue = GetValue(processColumn.BoundColumn);
            var upstreamNorthingValue = GetValue(upstreamNorthingColumn.BoundColumn);
            var upstreamEastingValue = GetValue(upstreamEastingColumn.BoundColumn);
            var downstreamNorthingValue = GetValue(downstreamNorthingColumn.BoundColumn);
            var downstreamEastingValue = GetValue(downstreamEastingColumn.BoundColumn);

            var hasCoordSystem = !string.IsNullOrEmpty(processValue?.ToString());
            bool completeUpstream = upstreamNorthingValue != null && upstreamEastingValue != null;
            bool completeDownstream = downstreamNorthingValue != null && downstreamEastingValue != null;

            if (hasCoordSystem && !completeUpstream && !completeDownstream)
            {
                Result.AddValidationError("MH Coordinate System requires either complete Upstream coordinates (Northing and Easting) or complete Downstream coordinates (Northing and Easting)");
                valid = false;
            }

            return valid;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Reads a field by bound column name. It returns null when the name is not among the
        /// columns passed in or the value is DBNull, so every rule sees such fields as empty.
        /// </summary>
        private object GetValue(string fieldName)
        {
            if (_columns.TryGetValue(fieldName, out GridColumnInfo column))
            {
                var value = _validatedObject.GetValue(column);
                return value is DBNull ? null : value;
            }

            return null;
        }
        #endregion
    }
}
