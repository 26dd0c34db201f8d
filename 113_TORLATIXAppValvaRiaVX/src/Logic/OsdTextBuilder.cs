/*
 * Builds the pipe-separated text blocks that the OSD overlay shows: participant details, the
 * current observation text with an optional extra field, the object data lines and the project bar
 * lines. Object data and project bar text both look up a line layout by the active overlay
 * configuration and the upper-cased scope. Both gather template columns from up to four template
 * views and resolve each configured field by its prefix. Fields starting with PRJ_ are read from
 * the project, OBJ_ or V_OBJ_ from the main object, INS_ or V_INS_ from the inspection, and any
 * other field is shown as literal text. The project bar can also swap start and end nodes for
 * reversed section inspections. It does this with placeholders that are replaced after all lines
 * are joined.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.Data.Sign;
using ValvaRia.Core.Models.Conditions.Logic;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.Core;
using ValvaRia.Core.Models.DocumentTemplate.Nodes;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Erstellt die Datenaufbereitung für das OSD.
    /// Erstellt:
    /// - Objektdaten (unten),
    /// - Zustandsbalken (oben)
    /// - Projektbalken (links),
    /// </summary>
    internal class OsdTextBuilder
    {
        /// <summary>
        /// Context name passed to Translation.Msg for the participant labels built in
        /// BuildParticipantTextForOsd.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.OsdTextBuilder";
        /// <summary>
        /// Direction value that the project bar treats as reversed, both for INS_InspectionDir and
        /// for OBJ_FlowDir.
        /// </summary>
        private const int SectionDirectionReversed = 2;
        /// <summary>
        /// Number of field slots in each project bar line; each label's Fields is read at indexes 0
        /// to 7, and the eight values plus the alignment make nine pipe-separated parts per line.
        /// </summary>
        private const int ProjectBarColumnCount = 8;
        /// <summary>
        /// Overlay settings that supply the AdditionalObsField per project bar node; when null, no
        /// additional observation field is appended.
        /// </summary>
        private readonly SimpleXmlConfig m_currentOsdOverlaySettingFile;
        /// <summary>
        /// Field prefixes resolved against the main object passed in by the caller.
        /// </summary>
        private static readonly string[] _mainObjectFieldPrefixes = ["OBJ_", "V_OBJ_"];
        /// <summary>
        /// Field prefixes resolved against the inspection; the three V_INS_ participant names are
        /// caught before the generic lookup.
        /// </summary>
        private static readonly string[] _inspectionFieldPrefixes = ["INS_", "V_INS_"];

        /// <summary>
        /// Only the observation methods use the stored settings; the object data and project bar
        /// paths read their layout from OsdTextBuilderDataProvider instead.
        /// </summary>
        public OsdTextBuilder(SimpleXmlConfig currentOsdOverlaySettingFile)
        {
            m_currentOsdOverlaySettingFile = currentOsdOverlaySettingFile;
        }

        /// <summary>
        /// liefert den Unternehmensname des Teilnehmers mit dem für die Inspektion definierten Teilnehmertyp
        /// </summary>
        /// <param name="currentInspection"></param>
        /// <param name="participantType"></param>
        /// <returns></returns>
        public static string GetParticipantName(IObjectInspection currentInspection, string participantType)
        {
            // Returns an empty string when there is no inspection or no JOBPX link for the type,
            // but null when a link exists and its participant is missing or deleted.
            Guid? participantRef = GetParticipantRef(currentInspection, participantType);
            if (!participantRef.HasValue)
            {
                return "";
            }

            // Only participants whose P_Deleted is null match, so a link to a deleted participant
            // yields null from the conditional access.
            return WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.PARTICIPANT
                .FirstOrDefault(f => f.P_PK == participantRef.Value && f.P_Deleted == null)?.P_Name1;
        }


        /// <summary>
        /// Retrieves the text representation for a specified participant based on the type of the participant. 
        /// If no participant is found, an empty string is returned or null if participant not found
        /// </summary>
        /// <param name="currentInspection">The currently chosen inspection</param>
        /// <param name="participantType">The participant type</param>
        /// <returns>A formatted string</returns>
        public static string GetParticipantText(IObjectInspection currentInspection, string participantType)
        {
            // Same lookup as GetParticipantName: an empty string when nothing is linked, null when
            // the linked participant is missing or deleted, otherwise the full multi-line block.
            Guid? participantRef = GetParticipantRef(currentInspection, participantType);
            if (!participantRef.HasValue)
            {
                return "";
            }

            var participant = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.PARTICIPANT
                .FirstOrDefault(f => f.P_PK == participantRef.Value && f.P_Deleted == null);

            return participant == null ? null : BuildParticipantTextForOsd(participant);
        }

        /// <summary>
        /// Formats participant information into a string for OSD display
        /// </summary>
        /// <param name="participant">the participant data to format</param>
        /// <returns>A formatted string containing the participant's details.</returns>
        private static string BuildParticipantTextForOsd(PARTICIPANT participant)
        {
            // Appends six labelled lines in a fixed order: company, responsible person, phone,
            // email, street and city; each label is translated, with the English text as fallback.
            var participantText = new StringBuilder();

            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantCompany", "Company"), participant.P_Name1);
            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantResponsiblePerson", "Responsible"), participant.P_Responsible);
            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantPhone", "Phone"), participant.P_Phone);
            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantEmail", "Email"), participant.P_Email);
            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantStreet", "Street"), participant.P_Address1);
            participantText.AppendLineForOsdText(Translation.Msg(CLASS_NAME, "OSDGetDBData_ParticipantCity", "City"), participant.P_City);

            return participantText.ToString();
        }


        /// <summary>
        /// Retrieves the Guid reference of a specified participant based on the provided inspection and participant type
        /// </summary>
        /// <param name="currentInspection">The currently chosen inspection</param>
        /// <param name="participantType">The participant type</param>
        /// <returns>The GUID reference of the participant if found; otherwise null</returns>
        private static Guid? GetParticipantRef(IObjectInspection currentInspection, string participantType)
        {
            // A null inspection yields null, which the public callers turn into an empty string.
            if (currentInspection == null)
            {
                return null;
            }

            // Takes the participant reference of the first JOBPX row that joins the inspection's
            // job to the given type; with no row, FirstOrDefault over the nullable Guid gives
            // null.
            var participantRef = WCProject.CurrentProject.UserDatabase.Entity.JOBPX
                .Where(jpx => jpx.JPX_Job_FK == currentInspection.INS_Job_FK && jpx.JPX_Type == participantType)
                .Select(jpx => jpx.JPX_Participant_REF)
                .FirstOrDefault();

            return participantRef;
        }

        /// <summary>
        /// liefert den Text für die aktuelle Beobachtung
        /// </summary>
        /// <param name="currentObservation"></param>
        /// <param name="isLateralForOsd"></param>
        /// <returns></returns>
        public string GetObservationText(EntityObject currentObservation, bool isLateralForOsd)
        {
            // A null observation returns early, before the overlay settings are read.
            if (currentObservation == null)
            {
                return "";
            }

            // The base text comes from OBS_Observation, and the configured additional field is
            // then appended as a suffix.
            var text = GetObservationText(currentObservation);

            // Zusatzfeld an die Beobachtungstext anhängen
            if (currentObservation is NODOBS)
            {
                // Node observations always pass false for lateral, and the separator setting is
                // only consulted for SECOBS, so a node suffix always starts with a comma.
                text += GetAdditionalObsField<NODOBS>("ProjectbarNOD", false, currentObservation);
            }
            else
            {
                text += GetAdditionalObsField<SECOBS>("ProjectbarSEC", isLateralForOsd, currentObservation);
            }

            return text;
        }

        /// <summary>
        /// liefert den Text für die aktuelle Beobachtung
        /// </summary>
        /// <param name="currentObservation"></param>
        /// <returns></returns>
        private string GetObservationText(EntityObject currentObservation)
        {
            // Only SECOBS and NODOBS provide OBS_Observation; any other entity gives an empty base
            // text.
            if (currentObservation is SECOBS observation)
            {
                return observation.OBS_Observation;
            }

            if (currentObservation is NODOBS nodObservation)
            {
                return nodObservation.OBS_Observation;
            }

            return "";
        }

        /// <summary>
        /// hängt das als Projektbar-Zusatzfeld definierte Feld an den "aktuelle Beobachtungstext" an, falls ein Feld definiert ist
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="projectbarXmlNodeName"></param>
        /// <param name="isLateral"></param>
        /// <param name="currentObservation"></param>
        /// <returns></returns>
        private string GetAdditionalObsField<T>(string projectbarXmlNodeName, bool isLateral, EntityObject currentObservation)
        {
            // Without a settings file there is nothing to look up, so no suffix is added.
            if (m_currentOsdOverlaySettingFile == null)
            {
                return string.Empty;
            }

            // Zusatzfeld an die Beobachtungstext anhängen
            var additionalObsField = m_currentOsdOverlaySettingFile.GetValue<string>(projectbarXmlNodeName, "AdditionalObsField");

            // A missing or empty AdditionalObsField entry under the given node means no suffix.
            if (string.IsNullOrEmpty(additionalObsField))
            {
                return string.Empty;
            }

            // Zusatzfeld auslesen
            var additionalObsValue = Convert.ToString(typeof(T).GetProperty(additionalObsField).GetValue(currentObservation, null));

            // The property is read by reflection on T using the configured name, and
            // Convert.ToString turns a null value into an empty string, so an unset value adds
            // nothing. Example: a value of DN300 gives ", DN300" with the separator and " DN300"
            // without it, keeping the leading space.
            if (!string.IsNullOrEmpty(additionalObsValue))
            {
                var useSeparator = true;

                if(currentObservation is SECOBS)
                {
                    // Lateral and section observations each have their own separator setting, and
                    // both default to true.
                    useSeparator = TORLATIXCommon.Application.Configuration.GetFirstSettingBool(isLateral ? "OSDOverlaySettings_LatUseSeparator" : "OSDOverlaySettings_SecUseSeparator", true);
                }

                return $"{(useSeparator ? "," : string.Empty)} {additionalObsValue}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Prüft, ob die Spalte für einen Teilnehmer wie den Auftraggeber, Auftragnehmer oder Projektsitz steht und gibt die Daten zurück
        /// </summary>
        /// <param name="field"></param>
        /// <param name="insp"></param>
        /// <param name="participantName"></param>
        /// <returns></returns>
        private static bool CheckAndGetValuesForVirtualParticipantFields(string field, IObjectInspection insp,
            out string participantName)
        {
            // The field is upper-cased, so the match ignores case. For any other name, out is null
            // and the method returns false so that the caller falls back to the generic display
            // lookup. The three virtual names map to the participant type codes CON, MAN and CLI.
            switch (field.ToUpper())
            {
                case "V_INS_CONTRACTOR":
                    participantName = GetParticipantName(insp, "CON");
                    return true;
                case "V_INS_SITE":
                    participantName = GetParticipantName(insp, "MAN");
                    return true;
                case "V_INS_CUSTOMER":
                    participantName = GetParticipantName(insp, "CLI");
                    return true;
                default:
                    participantName = null;
                    return false;
            }
        }

        /// <summary>
        /// Chooses the node or the section view name, takes the first view with exactly that name,
        /// and returns an empty list when the view or its Columns is missing.
        /// </summary>
        private static List<TemplateColumn> GetTemplateColumns(WCTemplate template, bool isNode, string nodeViewName, string sectionViewName)
        {
            return template.Views.FirstOrDefault(view => view.Name == (isNode ? nodeViewName : sectionViewName))?.Columns ?? [];
        }

        /// <summary>
        /// liefert den Text für die Objektdaten unten (bisher nur rechts unten)
        /// </summary>
        private static string GetObjectdata(string scope, EntityObject mainObject, IObjectInspection insp)
        {
            // Object data needs an inspection with a template reference and a main object;
            // otherwise the result is an empty string.
            if (insp == null || !insp.INS_Template_REF.HasValue || mainObject == null)
            {
                return string.Empty;
            }

            // The layout is looked up by the active overlay configuration and then by the
            // upper-cased scope, so the scope passed in is case-insensitive.
            var osdTextBuilderModel = OsdTextBuilderDataProvider.Get(UISettings.Current.OSDOverlaySettings_ActiveConfig)?[scope.ToUpper()];
            if (osdTextBuilderModel == null)
            {
                return string.Empty;
            }

            // Columns are appended view by view: detail, inspection detail, grid, then the project
            // view. Because later lookups use FirstOrDefault, a column from an earlier view wins
            // when two views bind the same field. The project view is read with isNode true and
            // the same name twice, so it is used for both nodes and sections. With no template,
            // the list stays empty and a null template is passed on.
            var templateColumns = new List<TemplateColumn>();
            var template = TemplateCatalogProvider.GetWCTemplate(insp.INS_Template_REF.Value, null, null);
            if (template != null)
            {
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "detail_n", "detail_s"));
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "detail_n_inspection", "detail_s_inspection"));
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "grid_no", "grid_so"));
                templateColumns.AddRange(GetTemplateColumns(template, isNode: true, "detail_p", "detail_p"));
            }

            return GetObjectdata(mainObject, insp, template, templateColumns, osdTextBuilderModel);
        }

        private static string GetObjectdata(EntityObject mainObject, IObjectInspection insp, WCTemplate template,
            List<TemplateColumn> templateColumns, OsdTextBuilderModel osdTextBuilderModel)
        {
            var output = new string[25];

            WCProject.CurrentProject.UserDatabase.ExecuteAction((dbContext) =>
            {
                foreach (OsdTextBuilderModel.ObjectDataLine line in osdTextBuilderModel.ObjectDataLines)
                {
                    // The template column is matched by its bound column name without regard to
                    // case; when none matches, PrepareColumn builds a column from the field name
                    // itself.
                    var templateColumn = templateColumns.FirstOrDefault(col => line.Field.EqualsCaseLess(col.GetBoundColumn()));

                    string value = string.Empty;

                    // The prefix tests run in this order and are case-sensitive, so a lower-case
                    // prefix falls through to the literal branch.
                    if (line.Field.StartsWith("PRJ_"))
                    {
                        value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(line.Field), template, WCProject.CurrentProject.ThisProject, dbContext, line.ShowKey);
                    }
                    else if (_mainObjectFieldPrefixes.Any(t => line.Field.StartsWith(t)))
                    {
                        value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(line.Field), template, mainObject, dbContext, line.ShowKey);
                    }
                    else if (_inspectionFieldPrefixes.Any(t => line.Field.StartsWith(t)))
                    {
                        // Virtual participant fields are resolved first; only other inspection
                        // fields go through the template display lookup.
                        if (!CheckAndGetValuesForVirtualParticipantFields(line.Field, insp, out value))
                        {
                            value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(line.Field), template, insp as EntityObject, dbContext, line.ShowKey);
                        }
                    }
                    else
                    {
                        // A field with no known prefix is shown unchanged as its own value.
                        value = line.Field;
                    }

                    // A pipe inside a value is replaced by a broken bar so that it cannot split
                    // the label/value pair. A null value leaves just "Label|".
                    output[line.LineNo - 1] = line.Label + "|" + value?.Replace('|', '¦');
                }
            });

            // Lines that weren't set join as an empty label/value pair, and only the trailing
            // separators are trimmed, so gaps in the middle keep their positions.
            return string.Join("|", output.Select(o => o ?? "|")).TrimEnd('|');
        }

        /// <summary>
        /// Liest den Datenblock für die Objektdaten aus der XML-Datei <b>OSDOverlaySettings.xml</b> aus und baut den Text zusammen
        /// </summary>
        /// <param name="scope">DETAIL_P, DETAIL_S, DETAIL_SS, GRID_SO, DETAIL_SE</param>
        /// <param name="mainObject">Object</param>
        /// <param name="insp">der aktuelle Inspektionseintrag</param>
        /// <returns></returns>
        public string GetSectionText(string scope, EntityObject mainObject, IObjectInspection insp)
        {
            // Public entry for the object data block; it has the same guards and scope lookup as
            // the project bar.
            return GetObjectdata(scope, mainObject, insp);
        }

        /// <summary>
        /// A dotted field such as OBJ_X.Name becomes a column bound to OBJ_X that refers to Name
        /// for its display. A field without a dot binds directly. With more than one dot, only the
        /// first part is bound and no reference is set, because the split length is no longer 2.
        /// </summary>
        private static TemplateColumn PrepareColumn(string uiField)
        {
            var splitted = uiField.Split('.');
            TemplateColumn templateColumn = new()
            {
                BoundProperty = new TemplateBoundProperty { PropertyName = splitted[0] }
            };
            if (splitted.Length == 2)
            {
                templateColumn.BoundProperty.RefersTo = new TemplateBoundProperty { PropertyName = splitted[1], DisplayPropertyName = splitted[1] };
            }
            return templateColumn;
        }


        /// <summary>
        /// Liest den Datenblock für den/die Projektbalken aus der XML-Datei <b>ProjectbarSEC.xml</b>/<b>ProjectbarNOD.xml</b> aus und baut den Text zusammen
        /// </summary>
        /// <param name="scope">PROJECTBAR_SEC, PROJECTBAR_NOD_UP, PROJECTBAR_NOD_DOWN</param>
        /// <param name="mainObject">Object</param>
        /// <param name="insp">der aktuelle Inspektionseintrag</param>
        /// <param name="materialChange"></param>
        /// <param name="shapeChange"></param>
        /// <param name="dimChange"></param>
        /// <returns></returns>
        private static string GetProjectBar(string scope, EntityObject mainObject, IObjectInspection insp, string materialChange = null,
            string shapeChange = null, string dimChange = null)
        {
            // Has the same guards, layout lookup and column gathering as GetObjectdata; the change
            // values default to null so that the latest observation values can be filled in later.
            if (insp == null || !insp.INS_Template_REF.HasValue || mainObject == null)
            {
                return string.Empty;
            }

            var osdTextBuilderModel = OsdTextBuilderDataProvider.Get(UISettings.Current.OSDOverlaySettings_ActiveConfig)?[scope.ToUpper()];
            if (osdTextBuilderModel == null)
            {
                return string.Empty;
            }

            var templateColumns = new List<TemplateColumn>();
            var template = TemplateCatalogProvider.GetWCTemplate(insp.INS_Template_REF.Value, null, null);
            if (template != null)
            {
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "detail_n", "detail_s"));
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "detail_n_inspection", "detail_s_inspection"));
                templateColumns.AddRange(GetTemplateColumns(template, insp.Type == ObjectType.Node, "grid_no", "grid_so"));
                templateColumns.AddRange(GetTemplateColumns(template, isNode: true, "detail_p", "detail_p"));
            }

            return GetProjectBar(mainObject, insp, template, templateColumns, osdTextBuilderModel, materialChange, shapeChange, dimChange);
        }

        /// <summary>
        /// Dispatches on the inspection's runtime type; any type other than SECINSP or NODINSP
        /// leaves the three change values untouched.
        /// </summary>
        private static void SetLatestValues(WCUSEREntities dbContext, IObjectInspection insp, ref string currentMaterialChange, ref string currentShapeChange, ref string currentDimChange)
        {
            if (insp is SECINSP secInsp)
            {
                SetLatestValues(dbContext, secInsp, ref currentMaterialChange, ref currentShapeChange, ref currentDimChange);
            }
            else if (insp is NODINSP nodInsp)
            {
                SetLatestValues(dbContext, nodInsp, ref currentMaterialChange, ref currentShapeChange, ref currentDimChange);
            }
        }

        private static void SetLatestValues(WCUSEREntities dbContext, SECINSP insp, ref string currentMaterialChange, ref string currentShapeChange, ref string currentDimChange)
        {
            if (insp == null)
            {
                return;
            }
            // Loads the sort order and the three change columns of every observation of the
            // inspection in a single query. Each value is filled only if the caller left it empty,
            // using the non-empty entry with the highest OBS_SortOrder, where a null sort order
            // counts as 0. Example: material changes PVC at 3, empty at 7 and PE at 5 give PE.
            var qobs = dbContext.SECOBS.Where(t => t.OBS_Inspection_FK == insp.INS_PK).
                Select(t => new { t.OBS_SortOrder, t.OBS_MaterialChange, t.OBS_ShapeChange, t.OBS_DimChange }).ToArray();
            if (string.IsNullOrEmpty(currentMaterialChange))
            {
                currentMaterialChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_MaterialChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_MaterialChange;
            }

            if (string.IsNullOrEmpty(currentShapeChange))
            {
                currentShapeChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_ShapeChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_ShapeChange;
            }

            if (string.IsNullOrEmpty(currentDimChange))
            {
                currentDimChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_DimChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_DimChange;
            }
        }

        private static void SetLatestValues(WCUSEREntities dbContext, NODINSP insp, ref string currentMaterialChange, ref string currentShapeChange, ref string currentDimChange)
        {
            if (insp == null)
            {
                return;
            }

            // Same logic as the section overload, but it reads node observations.
            var qobs = dbContext.NODOBS.Where(t => t.OBS_Inspection_FK == insp.INS_PK).
                Select(t => new { t.OBS_SortOrder, t.OBS_MaterialChange, t.OBS_ShapeChange, t.OBS_DimChange }).ToArray();
            if (string.IsNullOrEmpty(currentMaterialChange))
            {
                currentMaterialChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_MaterialChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_MaterialChange;
            }

            if (string.IsNullOrEmpty(currentShapeChange))
            {
                currentShapeChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_ShapeChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_ShapeChange;
            }

            if (string.IsNullOrEmpty(currentDimChange))
            {
                currentDimChange = qobs.Where(t => !string.IsNullOrEmpty(t.OBS_DimChange)).
                    OrderByDescending(t => t.OBS_SortOrder ?? 0).FirstOrDefault()?.OBS_DimChange;
            }
        }

        private static string GetProjectBar(EntityObject mainObject, IObjectInspection insp, WCTemplate template,
            List<TemplateColumn> templateColumns, OsdTextBuilderModel osdTextBuilderModel, string materialChange = null,
            string shapeChange = null, string dimChange = null)
        {
            // Nodes are reversed only for a section inspection when the start/end node setting is
            // on and INS_InspectionDir equals the reversed value.
            var output = new string[25];
            bool reverseNodes = false;

            if (insp is SECINSP && UISettings.Current.OSDOverlaySettings_ProjectBarShowStartEndNode)
            {
                if (insp.INS_InspectionDir != null)
                {
                    if (insp.INS_InspectionDir == SectionDirectionReversed)
                    {
                        reverseNodes = true;
                    }
                }
            }
            // Filled inside the loop when nodes are reversed, and substituted into the joined text
            // after all lines exist.
            var upperNode = "";
            var lowerNode = "";
            // Highest configured line number; gaps below it are later filled with empty lines.
            var highestLineNo = 0;

            WCProject.CurrentProject.UserDatabase.ExecuteAction((dbContext) =>
            {
                // Observation change values are loaded only when a bar field is OBJ_Material,
                // OBJ_Shape or OBJ_Size1 in any case. Since SetLatestValues fills only empty
                // values, change values passed by the caller take precedence.
                string[] fields = osdTextBuilderModel.ProjectBarLabels.SelectMany(t => t.Fields).Where(t => t != null).ToArray();
                if (fields.Any(t => t.Equals("OBJ_Material", StringComparison.OrdinalIgnoreCase)) ||
                    fields.Any(t => t.Equals("OBJ_Shape", StringComparison.OrdinalIgnoreCase)) ||
                    fields.Any(t => t.Equals("OBJ_Size1", StringComparison.OrdinalIgnoreCase)))
                {
                    SetLatestValues(dbContext, insp, ref materialChange, ref shapeChange, ref dimChange);
                }


                foreach (OsdTextBuilderModel.ProjectBarLineColumn t in osdTextBuilderModel.ProjectBarLabels)
                {
                    // Slots whose field is empty stay null, and string.Join renders them as empty
                    // parts.
                    var currentLine = new string[ProjectBarColumnCount];
                    for (int i = 0; i < ProjectBarColumnCount; i++)
                    {
                        var field = t.Fields[i];
                        if (!string.IsNullOrEmpty(field))
                        {
                            // The upper-cased name drives the change-value checks and the switch
                            // below, while the prefix tests use the field as written.
                            var virtualFieldUpper = field.ToUpper();
                            var templateColumn = templateColumns.FirstOrDefault(col => field.EqualsCaseLess(col.GetBoundColumn()));

                            var value = string.Empty;
                            // PRJ_ comes first; the three change overrides come before the OBJ_
                            // branch. That way, OBJ_Material, OBJ_Shape or OBJ_Size1 show the
                            // change value when one is known, instead of the object's own value.
                            if (field.StartsWith("PRJ_"))
                            {
                                value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(field), template, WCProject.CurrentProject.ThisProject, dbContext, false);
                            }
                            else if (template != null && !string.IsNullOrEmpty(materialChange) && virtualFieldUpper == "OBJ_MATERIAL")
                            {
                                // The change value is first translated through the object's
                                // column. When the text returned equals the raw value, it is
                                // translated again through the column bound to OBS_MaterialChange.
                                value = template.GetTextForValue(templateColumn, materialChange);
                                if (value == Convert.ToString(materialChange))
                                {
                                    templateColumn = templateColumns.FirstOrDefault(col => col.GetBoundColumn().EqualsCaseLess("OBS_MaterialChange"));
                                    value = template.GetTextForValue(templateColumn, materialChange);
                                }
                            }
                            else if (template != null && !string.IsNullOrEmpty(shapeChange) && virtualFieldUpper == "OBJ_SHAPE")
                            {
                                // Same two-step translation as for material, with OBS_ShapeChange
                                // as the second column.
                                value = template.GetTextForValue(templateColumn, shapeChange);

                                if (value == Convert.ToString(shapeChange))
                                {
                                    templateColumn = templateColumns.FirstOrDefault(col => col.GetBoundColumn().EqualsCaseLess("OBS_ShapeChange"));
                                    value = template.GetTextForValue(templateColumn, shapeChange);
                                }
                            }
                            else if (template != null && !string.IsNullOrEmpty(dimChange) && (virtualFieldUpper == "OBJ_SIZE1"))
                            {
                                // Same two-step translation, with OBS_DimChange as the second
                                // column.
                                value = template.GetTextForValue(templateColumn, dimChange);
                                if (value == Convert.ToString(dimChange))
                                {
                                    templateColumn = templateColumns.FirstOrDefault(col => col.GetBoundColumn().EqualsCaseLess("OBS_DimChange"));
                                    value = template.GetTextForValue(templateColumn, dimChange);
                                }
                            }
                            else if (_mainObjectFieldPrefixes.Any(t => field.StartsWith(t)))
                            {
                                value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(field),
                                   template, mainObject, dbContext, false);
                            }
                            else if (_inspectionFieldPrefixes.Any(t => field.StartsWith(t)))
                            {
                                // The upper-cased name is passed here, and the participant check
                                // upper-cases it again, so the match is the same.
                                if (!CheckAndGetValuesForVirtualParticipantFields(virtualFieldUpper, insp, out value))
                                {
                                    value = WCProject.CurrentProject.GetDisplayValue(templateColumn ?? PrepareColumn(field),
                                        template, insp as EntityObject, dbContext, false);
                                }
                            }
                            else
                            {
                                value = field;
                            }

                            // After the generic value is found, the flow direction, the inspection
                            // direction and the node fields may replace it.
                            switch (virtualFieldUpper)
                            {
                                case "OBJ_FLOWDIR":
                                    {
                                        {
                                            // A flow direction of null or 0 is shown as "--".
                                            // Otherwise the arrow is "->" when the inspection
                                            // reversal and the flow reversal are both true or both
                                            // false, and "<-" when exactly one is true. Example:
                                            // flow reversed and nodes not reversed gives "<-";
                                            // both reversed gives "->". Equality binds tighter
                                            // than ^, so the expression is A ^ (F == false), which
                                            // yields the same result.
                                            var flowDir = ((SECTION)mainObject).OBJ_FlowDir;
                                            if (flowDir is null or 0)
                                            {
                                                value = "--";
                                            }
                                            else
                                            {
                                                var inspectionDir = ((SECINSP)insp).INS_InspectionDir;

                                                bool isFlowDirReversed = flowDir == SectionDirectionReversed;
                                                bool isInspectionDirReversed = inspectionDir is not null and SectionDirectionReversed;

                                                value = (reverseNodes && isInspectionDirReversed) ^ isFlowDirReversed == false ? "->" : "<-";
                                            }
                                            break;
                                        }
                                    }
                                case "INS_INSPECTIONDIR":
                                    // The direction is read by the field name and compared as
                                    // text. "1" gives "->", "2" gives "<-" unless nodes are
                                    // reversed, in which case it gives "->", and any other value,
                                    // including null, gives "--".
                                    object obj = (insp as EntityObject).GetValue(field);

                                    string? str = obj?.ToString();
                                    if (str == null)
                                    {
                                        str = "";
                                    }
                                    string str1 = str;

                                    var str3 = str1;
                                    switch (str3)
                                    {
                                        case "1":
                                            value = "->";
                                            break;
                                        case "2":
                                            {
                                                value = reverseNodes ? "->" : "<-";
                                                break;
                                            }
                                        default:
                                            value = "--";
                                            break;
                                    }
                                    break;
                                default:
                                    // With reversed nodes, the from-node value is stored and its
                                    // slot gets the lower-node placeholder, and the to-node is
                                    // handled the other way round. After replacement, each slot
                                    // shows the other node's value. StartsWith also matches dotted
                                    // forms such as OBJ_FromNode_REF.Name.
                                    if (reverseNodes && field.ToUpperInvariant().StartsWith("OBJ_FROMNODE_REF"))
                                    {
                                        upperNode = value;
                                        value = "$#$LowerNode$#$";
                                    }
                                    else if (reverseNodes && field.ToUpperInvariant().StartsWith("OBJ_TONODE_REF"))
                                    {
                                        lowerNode = value;
                                        value = "$#$UpperNode$#$";
                                    }
                                    break;
                            }

                            // A pipe inside a value becomes a broken bar so that it cannot shift
                            // the slots of the line.
                            value = value?.Replace('|', '¦');
                            currentLine[i] = value;
                        }
                    }

                    // Line numbers are 1-based; the highest one bounds the gap filling below.
                    if (highestLineNo < t.LineNo)
                    {
                        highestLineNo = t.LineNo;
                    }
                    // Each line becomes eight slot values followed by its alignment, for example
                    // "a|b||||||||1" for two values and alignment 1.
                    output[t.LineNo - 1] = string.Join("|", currentLine) + $"|{t.Align}";
                }
            });

            // Unset slots below the highest line become empty lines with alignment 0, so that
            // later lines keep their positions; unset slots above it stay null.
            for (int lineIndex = 0; lineIndex < highestLineNo - 1; lineIndex++)
            {
                if (output[lineIndex] == null)
                {
                    output[lineIndex] = "||||||||0";
                }
            }

            // Trailing pipes left by null slots are trimmed and one closing pipe is added back. A
            // result with no content becomes a single empty line with alignment 0.
            var ret = string.Join("|", output).TrimEnd('|') + '|';
            if (ret == "|")
            {
                ret = "||||||||0|";
            }

            // Placeholders are replaced only after joining, because a to-node on a later line is
            // only known once the loop has finished.
            if (reverseNodes)
            {
                ret = ret.Replace("$#$UpperNode$#$", upperNode).Replace("$#$LowerNode$#$", lowerNode);
            }

            // Removes trailing empty lines. The test includes the pipe ending the previous line,
            // so "…|1|||||||||0|" shrinks to "…|1|". The lone "||||||||0|" from the empty case
            // does not match and is kept.
            while (ret.EndsWith("|||||||||0|"))
            {
                ret = ret.Substring(0, ret.Length - "||||||||0|".Length);
            }
            return ret;
        }

        /// <summary>
        /// Liest den Datenblock für den/die Projektbalken aus der XML-Datei <b>ProjectbarSEC.xml</b>/<b>ProjectbarNOD.xml</b> aus und baut den Text zusammen
        /// </summary>
        /// <param name="scope">PROJECTBAR_SEC, PROJECTBAR_NOD_UP, PROJECTBAR_NOD_DOWN</param>
        /// <param name="mainObject">Object</param>
        /// <param name="insp">der aktuelle Inspektionseintrag</param>
        /// <param name="materialChange">if added, it will be used instead of INS_Material</param>
        /// <param name="shapeChange">if added, it will be used instead of INS_Shape</param>
        /// <param name="dimChange">if added, it will be used instead of INS_Size1/INS_Size2</param>
        /// <returns></returns>
        public string GetProjectBarText(string scope, EntityObject mainObject, IObjectInspection insp, string materialChange = null,
            string shapeChange = null, string dimChange = null)
        {
            // Public entry for the project bar block; passing change values skips the lookup of
            // the latest observation value for that field.
            return GetProjectBar(scope, mainObject, insp, materialChange, shapeChange, dimChange);
        }
    }
}
