/*
 * Creates lateral SECTION records for the lateral observations of a mainline inspection and links
 * each observation to its lateral. AutoCreateLateralsOnInspection gathers the inspection's lateral
 * observations and re-syncs those that already reference a lateral. It then calls
 * AutoCreateLateral once for each unconnected observation. That call builds a section, resolves
 * its to and from nodes, runs an AutoCreateConnectionsModel through AutoCreateConnections,
 * connects the observation, resets the size fields and assigns a key. One
 * AutoCreateLateralProperties instance carries the running counter, sort order, error count and
 * forbidden names across that loop. Writes go both through the passed context and through separate
 * UserDatabase actions.
 */
using TORLATIX.App.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using static TORLATIX.Core.CoreLib;
using TORLATIX.Core.Exceptions;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Logs.Extensions;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Extensions;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.LOGIC.Extensions;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.ValvaRia.SDK.GIS;
using ValvaRia.API.Data.DbConProvider;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class AutoCreateLateralsService
    {
        private static readonly ILogger _logger = Logger.Get<AutoCreateLateralsService>();
        /// <summary>
        /// A computed property, so the project's autonaming format is read again on every access
        /// rather than cached.
        /// </summary>
        private static bool _isContNumberFormat => ProjectInstance.GetAutonamingFormat() == AutoNameFormat.FormatContNumber;

        /// <summary>
        /// Returns only the laterals created in this call. Already-connected observations are
        /// re-synced but not returned. If there are no lateral observations at all, the counts
        /// below are both zero and an empty list is returned without saving.
        /// </summary>
        public static List<SECTION> AutoCreateLateralsOnInspection(WCUSEREntities context, PROJECT currentProject, UserDatabase userDataBase, SECINSP insp, SECOBS obsToAttach = null)
        {
            // Null when the inspection's section is missing or deleted. It is only read later by
            // the Strang naming path.
            var parentSection = context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == insp.INS_Section_FK && sec.OBJ_Deleted == null);
            var lateralSections = new List<SECTION>();

            var lateralObservations = GetLateralObservations(context, insp, obsToAttach);

            //Handle previously connected laterals
            var allowParentConnectedLateralObservations = lateralObservations.Where(t => t.OBS_LateralSection_REF.HasValue);
            // These Where queries are deferred, so each Count() and the foreach below re-evaluate
            // the OBS_LateralSection_REF filter against the observations' current state.
            MaintainObservationLateralConnection(allowParentConnectedLateralObservations);

            // For example, with three lateral observations that all already reference a lateral, 3
            // == 3 and the method returns an empty list.
            if (allowParentConnectedLateralObservations.Count() == lateralObservations.Count)
            {
                return lateralSections;
            }

            //Start auto create for unconnected lateral observations
            var allowNotConnectedLateralObservations = lateralObservations.Where(t => !t.OBS_LateralSection_REF.HasValue);

            // Counter starts at 1. SortOrder -1 tells AutoCreateLateral to adopt the first
            // lateral's own sort order instead of assigning one.
            var autoCreateContext = new AutoCreateLateralProperties()
            {
                Counter = 1,
                ErrorCount = 0,
                SortOrder = -1,
                ForbiddenNames = AutoCreateLateralProperties.GetForbiddenNames(context)
            };

            var autonamingFormat = ProjectInstance.GetAutonamingFormat();
            var lateralFormat = ProjectInstance.GetLateralFormat();
            // Any of these four cases counts as a date-time style name: no format, DateTimeV2, an
            // empty lateral format, or a lateral format of exactly "{{DATETIME}}".
            var isDateTimeFormat = autonamingFormat == AutoNameFormat.None
                                   || autonamingFormat == AutoNameFormat.DateTimeV2
                                   || string.IsNullOrEmpty(lateralFormat)
                                   || lateralFormat == "{{DATETIME}}";
            var isTemporarilyChanged = false;
            // The swap only happens when more than one unconnected observation will be processed.
            // A single lateral keeps the DateTime default.
            if (isDateTimeFormat
                && DefaultInstance.GetDefaultIfEmptyAutonamingFormat() == AutoNameFormat.DateTime
                && allowNotConnectedLateralObservations.Count() > 1)
            {
                // In the case where we would create multiple laterals at the same time,
                // the autonaming of the new laterals would create duplicated keys, if the
                // function is triggered fast enough. Hence, in this case, we are using
                // the RandomString autonaming instead.
                _logger.Info("Autocreate laterals triggered with DateTime autonaming pattern. This may result in duplicated keys. Using RandomString instead.");
                isTemporarilyChanged = true;
                DefaultInstance.SetDefaultIfEmptyAutonamingFormat(AutoNameFormat.RandomString);
            }
            // The finally block restores the DateTime default even when creation throws, and the
            // exception is logged and rethrown unchanged.
            try
            {
                foreach (var secObs in allowNotConnectedLateralObservations)
                {
                    lateralSections.Add(AutoCreateLateral(parentSection, currentProject, userDataBase, context, secObs, autoCreateContext));
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Autocreate laterals tool failed.");
                throw;
            } finally
            {
                if (isTemporarilyChanged)
                {
                    // Reverting to default value.
                    DefaultInstance.SetDefaultIfEmptyAutonamingFormat(AutoNameFormat.DateTime);
                    _logger.Info("Autonaming set back to DateTime");
                }
            }
            

            // An error reported by a connection model does not stop creation: the message box is
            // shown once, and all created laterals are still saved and returned.
            if (lateralSections.Count > 0)
            {
                if (autoCreateContext.ErrorCount > 0)
                {
                    VXMessageBox.Show(AutoCreateConnectionsModel.CommonErrorMessage, AutoCreateConnectionsModel.Title, MessageBoxButtons.OK);
                }

                context.SaveAndSendMessages();
            }

            return lateralSections;
        }

        /// <summary>
        /// Runs only the connection-name update for an existing lateral and its given nodes, using
        /// the caller's counter. Nothing is saved here. The return value tells the caller whether
        /// any node name changed.
        /// </summary>
        public static bool UpdateConnectedLateralNodeNames(WCUSEREntities context, HashSet<string> forbiddenNames, SECOBS secobs, SECTION lateral, NODE lateralFromNode, NODE lateralToNode, int counter)
        {
            // The main pipe node keys are null when the mainline section's from or to node is not
            // in the context.
            var allowModel = new AutoCreateConnectionsModel
            {
                NewObjectCreatorMethod = type => WCProject.CurrentProject.ObjectCreator.New(type),
                Observation = secobs,
                Counter = counter,
                Lateral = lateral,
                ConnectionNode = lateralFromNode,
                ConnectorNode = lateralToNode,
                ForbiddenNames = forbiddenNames,
                LateralObservations = GetLateralObservations(context, secobs.SECINSP, null),
                MainPipeUpperNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == secobs.SECINSP.SECTION.OBJ_FromNode_REF)?.OBJ_Key,
                MainPipeLowerNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == secobs.SECINSP.SECTION.OBJ_ToNode_REF)?.OBJ_Key
            };

            AutoCreateConnections.ExecuteUpdateConnectionNames(allowModel);

            return allowModel.HasNodeNameChanges;
        }

        /// <summary>
        /// Copies a camera onto a new lateral inspection, but only when the template's inspection
        /// detail view has a column bound to a property starting with INS_Camera_REF that has
        /// ValueTransfer set.
        /// </summary>
        internal static void TransferCamera(SECINSP createdLateralInspection, IEnumerable<SECINSP> contextSecInsp, WCTemplate template)
        {
            var shouldTransferCameraFromLast = template.GetView(TemplateViewType.detail_s_inspection).Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName.StartsWith(nameof(SECINSP.INS_Camera_REF)))
                ?.ValueTransfer ?? false;

            if (shouldTransferCameraFromLast)
            {
                // Picks the camera of the newest other non-deleted inspection on a "LAT" section,
                // ordered by start date, then start time, then timestamp, all descending.
                var camerFk = contextSecInsp
                    .Where(t => t.INS_PK != createdLateralInspection.INS_PK && t.SECTION.OBJ_Type == "LAT"
                                && t.INS_Camera_REF != null && t.INS_Deleted == null)
                    .OrderByDescending(t => t.INS_StartDate)
                    .ThenByDescending(t => t.INS_StartTime)
                    .ThenByDescending(t => t.INS_TimeStamp)
                    .Select(t => t.INS_Camera_REF)
                    .FirstOrDefault();
                // If no such inspection exists, camerFk is null and any camera already on the new
                // inspection is cleared.
                createdLateralInspection.INS_Camera_REF = camerFk;
            }
        }

        private static SECTION AutoCreateLateral(SECTION parentSection, PROJECT currentProject, UserDatabase userDataBase,
            WCUSEREntities context, SECOBS mainlineObs, AutoCreateLateralProperties autoCreateContext)
        {
            var lateral = WCProject.CurrentProject.ObjectCreator.NewSection(true, true, "TVI");
            // The first lateral keeps its own sort order, or 1 when it has none, and records it.
            // Later laterals get the next value. For example, if the first has 5, the second gets
            // 6 and the third gets 7.
            if (autoCreateContext.SortOrder < 0)
            {
                autoCreateContext.SortOrder = lateral.OBJ_SortOrder ?? 1;
            }
            else
            {
                lateral.OBJ_SortOrder = ++autoCreateContext.SortOrder;
            }

            // The null-conditional skips the camera transfer when the new section has no
            // inspection collection.
            if (lateral.SECINSP?.Count > 0)
            {
                var template = WCProject.CurrentProject.CurrentTemplateLateral ?? WCProject.CurrentProject.CurrentTemplateSection;
                // should already be initialized with one default inspection
                TransferCamera(lateral.SECINSP.First(), context.SECINSP, template);
            }

            // The to node must be resolved first, because the from node lookup derives the
            // connection node from it.
            var latToNode = GetLateralToNodeEntry(context, mainlineObs, lateral);
            var latFromNode = GetLateralFromNodeEntry(userDataBase, context, mainlineObs, lateral, latToNode);
            // The lateral is drawn from its from node's point to the observation's point.
            if (latFromNode != null)
            {
                // The lateral's shape is only set when a from node was found. Otherwise it keeps
                // whatever the object creator gave it.
                var lineFromMainObs = ShapeWKTHelper.ToWKTLine(latFromNode.OBJ_Shape_WKT, mainlineObs.OBS_Shape_WKT);
                lateral.OBJ_Shape_WKT = lineFromMainObs;
            }

            var model = new AutoCreateConnectionsModel
            {
                NewObjectCreatorMethod = type => WCProject.CurrentProject.ObjectCreator.New(type),
                Observation = mainlineObs,
                Counter = autoCreateContext.Counter,
                ForbiddenNames = autoCreateContext.ForbiddenNames,
                Lateral = lateral,
                ConnectionNode = latFromNode, // set to null, if we should use the main pipe connection node
                ConnectorNode = latToNode, // set to null if we should replace this entry node with a new node
                LateralObservations = GetLateralObservations(context, mainlineObs.SECINSP, null),
                MainPipeUpperNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == mainlineObs.SECINSP.SECTION.OBJ_FromNode_REF)?.OBJ_Key,
                MainPipeLowerNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == mainlineObs.SECINSP.SECTION.OBJ_ToNode_REF)?.OBJ_Key
            };

            // The connection model may replace ConnectionNode and ConnectorNode, so the nodes are
            // read back from the model afterwards.
            ExecuteAutoCreateConnections(currentProject, context, model);

            if (model.ErrorOccured)
                autoCreateContext.ErrorCount++;

            latFromNode = model.ConnectionNode;
            latToNode = model.ConnectorNode;
            // The observation is connected after the model has run, so the link uses the lateral
            // with its final node references.
            MaintainObservationLateralConnection(mainlineObs, lateral);
            AdjustTemplateValueTransfers(lateral, mainlineObs);

            // Strang projects also copy the parent's group and node asset numbers before naming,
            // while other projects only set the key.
            if (IsStrangProject(context))
            {
                GetStrangNaming(parentSection, lateral, latFromNode, latToNode);
            }
            else
            {
                GetDefaultNaming(lateral, latFromNode, latToNode);
            }

            context.SECTION.AddObject(lateral);

            // With the cont-number format, each lateral is saved before the next one is named.
            if (_isContNumberFormat)
            {
                context.SaveAndSendMessages();
            }

            // Continues from the model's counter when it set one, otherwise from the old counter.
            // For example, if the model counter is 4, the next lateral gets 5; with no model
            // counter and a counter of 2, it gets 3.
            autoCreateContext.Counter = model.Counter != null ? model.Counter.Value + 1 : autoCreateContext.Counter + 1;

            return lateral;
        }

        /// <summary>
        /// The key is only replaced when naming returns a non-blank value. Otherwise the key given
        /// by the object creator stays.
        /// </summary>
        private static void GetDefaultNaming(SECTION lateral, NODE fromNode, NODE toNode)
        {
            var key = GetAutoNamingForSectionKey(lateral, fromNode, toNode);
            if (!string.IsNullOrWhiteSpace(key))
            {
                lateral.OBJ_Key = key;
            }
        }

        /// <summary>
        /// This changes the node entities too, setting each node's asset number to its key. A null
        /// naming result leaves the lateral's key and asset number unchanged.
        /// </summary>
        private static void GetStrangNaming(SECTION parentSection, SECTION lateral, NODE fromNode, NODE toNode)
        {
            FillStrangProperties(parentSection, lateral, fromNode, toNode);
            var autoNaming = new AutoNamingService();
            var result = autoNaming.GetName(lateral, fromNode, toNode);
            if (result != null)
            {
                lateral.OBJ_Key = result.NewKey;
                lateral.OBJ_AssetNumber = result.NewAssetNumber;
            }
        }

        /// <summary>
        /// Returns null when the observation has no entry. If the entry points to a missing or
        /// deleted node, the observation's entry reference is also cleared. Only a live node
        /// becomes the lateral's to node.
        /// </summary>
        private static NODE GetLateralToNodeEntry(WCUSEREntities context, SECOBS mainlineObs, SECTION lateral)
        {
            if (mainlineObs.OBS_Entry_REF == null)
                return null;

            var latToNode = context.NODE.FirstOrDefault(node =>
                node.OBJ_PK == mainlineObs.OBS_Entry_REF &&
                node.OBJ_Deleted == null);

            if (latToNode != null)
            {
                lateral.OBJ_ToNode_REF = mainlineObs.OBS_Entry_REF;
                return latToNode;
            }

            mainlineObs.OBS_Entry_REF = null;
            return latToNode;
        }

        /// <summary>
        /// First tries the connection node derived from the to node. Only if the lateral still has
        /// no from node does it fall back to the observation's connected node, and only when that
        /// is set, non-empty and different from the entry node.
        /// </summary>
        private static NODE GetLateralFromNodeEntry(UserDatabase userDataBase, WCUSEREntities context, SECOBS mainlineObs, SECTION lateral, NODE latToNode)
        {
            NODE latFromNode = null;
            if (latToNode != null)
            {
                latFromNode = GetLateralFromNodeEntryFromConnectionModel(userDataBase, context, lateral, latToNode);
            }

            if (lateral.OBJ_FromNode_REF == null)
            {
                if (mainlineObs.OBS_ConnectedNode_REF != null
                    && mainlineObs.OBS_ConnectedNode_REF != Guid.Empty
                    && mainlineObs.OBS_ConnectedNode_REF != mainlineObs.OBS_Entry_REF)
                {
                    var fromNodePK = mainlineObs.OBS_ConnectedNode_REF;
                    // In the fallback, the from reference is assigned before the lookup, so it
                    // stays set even if the node is deleted and latFromNode comes back null.
                    lateral.OBJ_FromNode_REF = fromNodePK;
                    latFromNode = context.NODE.FirstOrDefault(nod => nod.OBJ_Deleted == null && nod.OBJ_PK == fromNodePK);
                }
            }

            return latFromNode;
        }

        /// <summary>
        /// The lateral's from reference is only written when the extraction produced a connection
        /// node.
        /// </summary>
        private static NODE GetLateralFromNodeEntryFromConnectionModel(UserDatabase userDataBase, WCUSEREntities context, SECTION lateral, NODE latToNode)
        {
            NODE latFromNode = null;

            var modelExtractConnectionFromConnector = new AutoCreateConnectionsExtractConnectionFromConnectorModel()
            {
                Connector = latToNode
            };
            AutoCreateConnections.ExecuteExtractConnectionNodeFromConnector(userDataBase, modelExtractConnectionFromConnector);
            if (modelExtractConnectionFromConnector.Connection != null)
            {
                latFromNode = modelExtractConnectionFromConnector.Connection;
                lateral.OBJ_FromNode_REF = latFromNode?.OBJ_PK;
            }

            return latFromNode;
        }

        public static void ExecuteExtractConnectionNodeFromConnector(UserDatabase userDataBase, AutoCreateConnectionsExtractConnectionFromConnectorModel model)
        {
            AutoCreateConnections.ExecuteExtractConnectionNodeFromConnector(userDataBase, model);
        }

        public static void ExecuteObservationEntryExtender(PROJECT currentProject, UserDatabase userDataBase, AutoCreateConnectionsObservationEntryExtender model)
        {
            AutoCreateConnections.ExecuteObservationEntryExtender(currentProject, userDataBase, model);
        }

        public static void MaintainObservationLateralConnection(SECOBS mainlineObs)
        {
            MaintainObservationLateralConnection(new[] { mainlineObs });
        }

        /// <summary>
        /// Only observations that already reference a lateral are processed. A null or empty input
        /// does nothing. Laterals that are not found are skipped.
        /// </summary>
        public static void MaintainObservationLateralConnection(IEnumerable<SECOBS> mainlineObservations)
        {
            var query = mainlineObservations?.Where(t => t.OBS_LateralSection_REF.HasValue);

            if ((query?.Count() ?? 0) > 0)
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    foreach (var lateralObs in query)
                    {
                        var lateral = context.SECTION.FirstOrDefault(t => t.OBJ_PK == lateralObs.OBS_LateralSection_REF.Value);
                        if (lateral != null)
                        {
                            // The three-argument overload runs its own ExecuteAction and
                            // SaveChanges for each observation, inside this outer action.
                            MaintainObservationLateralConnection(lateralObs, lateral);
                        }
                    }

                    context.SaveChanges(false);
                });
            }
        }

        /// <summary>
        /// Links one observation to one lateral and lets ConnectToLateral copy and update the Q1/Q2
        /// values. The catalog helper can be passed in to avoid a lookup.
        /// </summary>
        public static void MaintainObservationLateralConnection(SECOBS mainlineObs, SECTION lateral, CatalogHelper catHelper = null)
        {
            // When the observation's inspection navigation is not loaded, it is read from the
            // database by OBS_Inspection_FK.
            var inspection = mainlineObs.SECINSP ?? WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(t => t.INS_PK == mainlineObs.OBS_Inspection_FK));

            // Without a passed helper and without a catalog reference on the inspection, catHelper
            // stays null. Neither the inversion nor the DanDas branch applies then.
            if (catHelper == null)
                if (inspection.INS_Catalog_REF.HasValue)
                    catHelper = CatalogHelper.LoadedCatalogs[inspection.INS_Catalog_REF.Value];

            var specialNaming = GetSpecialNaming(inspection);

            var invertTransferData = false;
            // Transfer data is only inverted for German EN13508 catalogs with an ISYBAU-2006,
            // -2013 or -2017 custom type, compared case-insensitively, and only when the
            // inspection runs backward.
            if (catHelper?.Catalog.Country == "D" && catHelper.Catalog.BaseType == "EN13508" && catHelper.Catalog.CustomType.IsOneOfCaseLess("ISYBAU-2006", "ISYBAU-2013", "ISYBAU-2017"))
            {
                invertTransferData = inspection.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD;
            }

            // Set Connection-type if CatHelper is set to DK-format
            if (specialNaming == SpecialNamingType.DanDas)
            {
                // Under DanDas naming, the connection type is the first two characters of the
                // observation's operation code.
                lateral.OBJ_ConnectionType = mainlineObs.OBS_OpCode.Substring(0, 2);
            }

            // Set Lateral entry dimension by connecting
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // The observation is attached first so that the changes made by ConnectToLateral
                // are tracked and saved by this context.
                context.AttachIfDetached(mainlineObs);
                mainlineObs.ConnectToLateral(lateral, copyAndUpdateQ1Q2: true, invertTransferData: invertTransferData);

                context.SaveChanges(false);
            });
        }

        public static string GetAutoNamingForSectionKey(SECTION section)
        {
            var autoNaming = new AutoNamingService();
            var result = autoNaming.GetName(section);
            return result?.NewKey;
        }

        /// <summary>
        /// With the cont-number format, the key is regenerated through RunForContNumber, with long
        /// paths truncated on SQLite databases. If that yields null, or the format is different,
        /// the node-based GetName result is used instead.
        /// </summary>
        public static string GetAutoNamingForSectionKey(SECTION section, NODE fromNode, NODE toNode)
        {
            var autoNaming = new AutoNamingService();

            if (_isContNumberFormat)
            {
                var renamingContext = new RegenerateAutonamingContext()
                {
                    DbContext = WCProject.CurrentProject.UserDatabase.Entity,
                    AutonamingFormat = ProjectInstance.GetAutonamingFormat(),
                    ShouldTruncateLongPaths = WCProject.CurrentProject.UserDatabase.GetDatabaseType() == DatabaseType.SQLite
                };

                var key = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                {
                    RegenerateAutonamingKeys.RunForContNumber(renamingContext, autoNaming, section, out string newKey);
                    return newKey;
                });

                if (key != null)
                {
                    return key;
                }
            }

            var result = autoNaming.GetName(section, fromNode, toNode);
            return result?.NewKey;
        }

        /// <summary>
        /// Clears size, material and shape on the lateral, then fills the two sizes from the
        /// observation's Q1 and Q2 values, parsed with the invariant culture. For example, a Q1 of
        /// "150" gives a Size1 of 150. When a conversion yields null, that size stays cleared.
        /// </summary>
        public static void AdjustTemplateValueTransfers(SECTION lateral, SECOBS mainlineObs)
        {
            lateral.OBJ_Size1 = null;
            lateral.OBJ_Size2 = null;
            lateral.OBJ_Material = null;
            lateral.OBJ_Shape = null;

            var q1Value = mainlineObs.OBS_Q1_Value.ToDecimal(System.Globalization.CultureInfo.InvariantCulture);
            if (q1Value != null)
            {
                lateral.OBJ_Size1 = q1Value;
            }

            var q2Value = mainlineObs.OBS_Q2_Value.ToDecimal(System.Globalization.CultureInfo.InvariantCulture);
            if (q2Value != null)
            {
                lateral.OBJ_Size2 = q2Value;
            }
        }

        /// <summary>
        /// Copies the parent section's group to the lateral and mirrors each given node's key into
        /// its asset number.
        /// </summary>
        private static void FillStrangProperties(SECTION parentSection, SECTION lateral, NODE fromNode, NODE toNode)
        {
            lateral.OBJ_Group = parentSection.OBJ_Group;

            if (fromNode != null)
            {
                fromNode.OBJ_AssetNumber = fromNode.OBJ_Key;
            }

            if (toNode != null)
            {
                toNode.OBJ_AssetNumber = toNode.OBJ_Key;
            }
        }

        /// <summary>
        /// Requires at least one PROJECT row, because First throws on an empty set. A project
        /// without a default template is never treated as a Strang project.
        /// </summary>
        private static bool IsStrangProject(WCUSEREntities context)
        {
            var currentProject = context.PROJECT.First();
            if (currentProject.PRJ_DefTemplate_REF == null)
            {
                return false;
            }

            var template = XmlTemplates.GetWCTemplate(currentProject.PRJ_DefTemplate_REF.Value);
            var autoNamingPresetId = template?.AutonamingPreset;
            // The template stores the preset as a string, so it must parse as an integer equal to
            // the Strang enum value.
            return autoNamingPresetId != null && int.TryParse(autoNamingPresetId, out var id) && id == (int)AutoNameFormat.Strang;
        }

        public static void ExecuteAutoCreateConnections(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model)
        {
            AutoCreateConnections.ExecuteAutoCreateConnections(currentProject, context, model);
        }

        public static void ExecuteAutoCreateConnections(PROJECT currentProject, WCUSEREntities context, Func<SECINSP> getCurrentSecInsp)
        {
            AutoCreateConnections.ExecuteAutoCreateConnections(currentProject, context, getCurrentSecInsp);
        }

        public static List<SECOBS> GetLateralObservations(WCUSEREntities context, SECINSP insp, SECOBS obsToAttach)
        {
            return AutoCreateConnections.GetLateralObservations(context, insp, obsToAttach);
        }

        /// <summary>
        /// Looks up the inspection's catalog in LoadedCatalogs by its reference. The three-argument
        /// MaintainObservationLateralConnection uses the result to decide whether to set the DanDas
        /// connection type.
        /// </summary>
        private static SpecialNamingType GetSpecialNaming(SECINSP insp)
        {
            CatalogHelper catHelper = null;
            if (insp.INS_Catalog_REF.HasValue)
                catHelper = CatalogHelper.LoadedCatalogs[insp.INS_Catalog_REF.Value];
            // German EN13508 and DIN31051 catalogs give German naming, Danish DAS catalogs give DanDas
            // naming, and everything else, including no catalog, is the default.
            if ((catHelper?.Catalog.Country == "D") && ((catHelper?.Catalog.BaseType == "EN13508") || (catHelper?.Catalog.BaseType == "DIN31051")))
                return SpecialNamingType.Germany;

            if (catHelper?.Catalog.Country == "DK" && catHelper?.Catalog.BaseType == "DAS")
                return SpecialNamingType.DanDas;

            return SpecialNamingType.Default;
        }
    }
}
