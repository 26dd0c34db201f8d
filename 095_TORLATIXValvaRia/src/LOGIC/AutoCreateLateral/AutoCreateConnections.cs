/*
 * Finds or creates the upper ("NOD") and lower ("CON") nodes that belong to a lateral observation,
 * links them to the lateral section and sets the observation's entry reference to the lower node.
 * Node names and types come from the selected pattern in SettingsProvider.Settings and are built
 * by GetNameFromPattern, which expands placeholders and a sequence counter. A forbidden-name set
 * and the counter are carried in the model and can be shared across observations, so names
 * produced in one run do not repeat. Entry points either work on a given context or run inside
 * UserDatabase.ExecuteAction. After their changes they announce nodes through
 * Messaging.SpreadMessage and call SaveChanges(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Exceptions;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data.SpecialModules;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    /// <summary>
    /// Nearly every member is static; an instance is created only to act as the sender of
    /// Messaging.SpreadMessage calls, and ExecuteExtractConnectionFromConnectorModel is the one
    /// instance method.
    /// </summary>
    public class AutoCreateConnections
    {
        /// <summary>
        /// Scope key passed to Translation.Msg for the message box texts shown by the batch run.
        /// </summary>
        private const string CLASS_NAME = "PluginAutoCreateConnections";
        public const string Name = "AUTO_CREATE_CONNECTIONS";

        public const string ExecuteAction = "AUTO_CREATE_CONNECTIONS_EXECUTE";

        public const string SettingsAction = "AUTO_CREATE_CONNECTIONS_SETTINGS";

        /// <summary>
        /// Dialog title used by the batch run's message boxes; it is read from the model type.
        /// </summary>
        public static string Title => AutoCreateConnectionsModel.Title;

        /// <summary>
        /// Renames the model's existing upper and lower nodes from the default pattern variant; it
        /// creates nothing and does not save.
        /// </summary>
        public static void ExecuteUpdateConnectionNames(AutoCreateConnectionsModel model)
        {
            UpdateConnectionNames(model);
        }

        /// <summary>
        /// Lateral defaults are always applied first. Node creation is suppressed when
        /// TriggerAfterLateralAutocreation is off, so in that case only the lateral's length and
        /// inspection direction change.
        /// </summary>
        public static void ExecuteAutoCreateConnections(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model)
        {
            SetDefaultsLateral(model.Lateral);

            CreateConnection(currentProject, context, model, !SettingsProvider.Settings.TriggerAfterLateralAutocreation);
        }

        /// <summary>
        /// The result ends up in model.Connection, which is left unchanged when no match is found;
        /// nothing is saved here.
        /// </summary>
        public static void ExecuteExtractConnectionNodeFromConnector(UserDatabase userDataBase, AutoCreateConnectionsExtractConnectionFromConnectorModel model)
        {
            userDataBase.ExecuteAction(dbContext =>
            {
                GetConnectionNode(dbContext, model);
            });
        }

        /// <summary>
        /// Fills the extender's nodes, announces only those nodes the context still tracks as
        /// Added, then saves.
        /// </summary>
        public static void ExecuteObservationEntryExtender(PROJECT currentProject, UserDatabase userDataBase, AutoCreateConnectionsObservationEntryExtender model)
        {
            userDataBase.ExecuteAction(dbContext =>
            {
                SetObservationEntryData(currentProject, dbContext, model);

                // The instance only identifies the sender of the messages below.
                var apiControl = new AutoCreateConnections();
                    // Messages are sent before SaveChanges so the Added state can still be read.
                    // With the false argument EF does not accept the changes after saving, so
                    // tracked states are not reset by the save itself.
                    if (model.ConnectorNode != null && model.ConnectorNode.EntityState == System.Data.Entity.EntityState.Added)
                    {
                        Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectorNode, typeof(NODE));
                    }
                    if (model.ConnectionNode != null && model.ConnectionNode.EntityState == System.Data.Entity.EntityState.Added)
                    {
                        Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectionNode, typeof(NODE));
                    }
                    dbContext.SaveChanges(false);
            });
        }

        /// <summary>
        /// Same sequence as ExecuteObservationEntryExtender but sends with this instance as the
        /// sender; a null userDataBase makes the call do nothing.
        /// </summary>
        public void ExecuteExtractConnectionFromConnectorModel(PROJECT currentProject, UserDatabase userDataBase, AutoCreateConnectionsObservationEntryExtender model)
        {
            userDataBase?.ExecuteAction(dbContext =>
            {
                SetObservationEntryData(currentProject, dbContext, model);
                
                if (model.ConnectorNode != null && model.ConnectorNode.EntityState == System.Data.Entity.EntityState.Added)
                {
                    Messaging.SpreadMessage(this, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectorNode, typeof(NODE));
                }
                if (model.ConnectionNode != null && model.ConnectionNode.EntityState == System.Data.Entity.EntityState.Added)
                {
                    Messaging.SpreadMessage(this, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectionNode, typeof(NODE));
                }
                dbContext.SaveChanges(false);
            });
        }

        /// <summary>
        /// Pass-through to SettingsProvider for a named string setting.
        /// </summary>
        public static string GetStringSettingValue(string settingName)
        {
            return SettingsProvider.ReadStringSettingValue(settingName);
        }

        /// <summary>
        /// Pass-through returning the settings location held by SettingsProvider.
        /// </summary>
        public static string GetSettingsPath()
        {
            return SettingsProvider.SettingsPath;
        }

        /// <summary>
        /// Length2D wins over Length3D when both are set; with neither, OBJ_Length keeps its value.
        /// The length is computed from the lateral's WKT shape and cast through double? to
        /// decimal?.
        /// </summary>
        private static void SetDefaultsLateral(SECTION lateral)
        {
            if (SettingsProvider.Settings.Length2D)
            {
                lateral.OBJ_Length = (decimal?)(double?)ShapeWKTHelper.Get2DLength(lateral.OBJ_Shape_WKT);
            }
            else if (SettingsProvider.Settings.Length3D)
            {
                lateral.OBJ_Length = (decimal?)(double?)ShapeWKTHelper.Get3DLength(lateral.OBJ_Shape_WKT);
            }

            // Upstream wins over Downstream, giving a backward direction, and only the lateral's
            // first inspection is changed. If the lateral has no inspection, nothing is changed.
            if (SettingsProvider.Settings.Downstream || SettingsProvider.Settings.Upstream)
            {
                var inspection = lateral.Inspections.FirstOrDefault();
                if (inspection != null)
                {
                    inspection.INS_InspectionDir = (SettingsProvider.Settings.Upstream) ? (int?)InspectionConstants.DIRECTION_BACKWARD : (int?)InspectionConstants.DIRECTION_FORWARD;
                }
            }
        }

        /// <summary>
        /// The temporary model exists only to feed GetNameFromPattern and node creation; it shares
        /// the extender's observation, nodes and forbidden names, so changes made through it reach
        /// the extender.
        /// </summary>
        private static void SetObservationEntryData(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsObservationEntryExtender extender)
        {
            AutoCreateConnectionsModel model = new AutoCreateConnectionsModel
            {
                NewObjectCreatorMethod = extender.NewObjectCreatorMethod,
                Observation = extender.Observation,
                ConnectionNode = extender.ConnectionNode,
                ConnectorNode = extender.ConnectorNode,
                ForbiddenNames = extender.ForbiddenNames,
                LateralObservations = GetLateralObservations(context, extender.Observation.SECINSP, null),
                MainPipeUpperNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == extender.Observation.SECINSP.SECTION.OBJ_FromNode_REF)?.OBJ_Key,
                MainPipeLowerNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == extender.Observation.SECINSP.SECTION.OBJ_ToNode_REF)?.OBJ_Key
            };

            // When a key is given, the lower node is found or created under that key, typed by the
            // expanded LowerNodeType of the default variant. The method then returns early, so the
            // lateral lookup and the spare-field copy below are skipped.
            if (!string.IsNullOrEmpty(extender.ConnectionNodeKey))
            {
                var connectorKey = extender.ConnectionNodeKey;
                var kindOfNode = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(null).LowerNodeType;
                var connectionNamed = GetNameFromPattern(kindOfNode, model);
                extender.ConnectorNode = GetOrCreateNode(currentProject, context, model, connectorKey, "CON", connectionNamed);
                return;
            }

            // The lateral is taken as the "LAT" section that starts at the connection node;
            // without a connection node it is taken from the observation's lateral reference.
            if (extender.ConnectionNode != null)
            {
                extender.Lateral = context.SECTION.FirstOrDefault(x => x.OBJ_FromNode_REF == extender.ConnectionNode.OBJ_PK && x.OBJ_Type == "LAT");
            }
            else if (extender.Observation.OBS_LateralSection_REF.HasValue)
            {
                extender.Lateral = context.SECTION.FirstOrDefault(x => x.OBJ_PK == extender.Observation.OBS_LateralSection_REF);
            }

            // A lateral that already ends in a node has that node reused and renamed rather than
            // replaced; model.Lateral is set only on this path.
            if (extender.Lateral != null && extender.Lateral.OBJ_ToNode_REF.HasValue)
            {
                model.Lateral = extender.Lateral;
                extender.ConnectorNode = context.NODE.FirstOrDefault(x => x.OBJ_PK == extender.Lateral.OBJ_ToNode_REF);

                string connectionType = SettingsProvider.Settings.UseConnectionType ? extender.ConnectionNode?.OBJ_ConnectionType : extender.ConnectionNode?.OBJ_NodeType;

                // The count of all "CON" nodes is used as the counter start for the name, so with
                // 12 connectors a {#seq(03)} placeholder starts at "12", and the forbidden-name
                // loop moves it up from there.
                var n = context.NODE.Count(x => x.OBJ_Type == "CON");
                var pattern = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(connectionType);
                // LowerNodeType is itself a pattern: its expansion becomes the node's type and is
                // also passed as {CONTYPE} for the name.
                var connectionName = GetNameFromPattern(pattern.LowerNodeType, model);
                extender.ConnectorNode.OBJ_Key = GetNameFromPattern(pattern.LowerNodeNamePattern, model, n, connectionName);

                // The type is written to the field chosen by UseConnectionType, matching the field
                // GetOrCreateNode fills for new nodes.
                if (SettingsProvider.Settings.UseConnectionType)
                {
                    extender.ConnectorNode.OBJ_ConnectionType = connectionName;
                }
                else
                {
                    extender.ConnectorNode.OBJ_NodeType = connectionName;
                }
            }

            // Fallback when no lateral end node was found. Because model.Lateral is still null
            // here, GetOrCreateLowerNode sets the observation's entry reference but does not link
            // a lateral or add the key to the forbidden names.
            if (extender.ConnectorNode == null)
            {
                extender.ConnectorNode = GetOrCreateLowerNode(currentProject, context, model);
            }

            // Depending on a feature check on the selected pattern's name, the main section's key
            // and number are copied into two spare fields of the lower node.
            if (WrcAndDmsFeatures.AutoCreateConnections_DoSetObservationEntryData(SettingsProvider.Settings.SelectedPattern.Name))
            {
                extender.ConnectorNode.OBJ_Spare10 = extender.Observation.SECINSP.SECTION.OBJ_Key;
                extender.ConnectorNode.OBJ_Spare9 = extender.Observation.SECINSP.SECTION.OBJ_Number;
            }
        }

        /// <summary>
        /// Reverses a lower-node name: the lowered name pattern and the node key are both split on
        /// '_'. Example: pattern "{SEC}_{NOD}_{#seq(03)}" and key "S1_N5_07" both have three parts,
        /// and "{nod}" sits at index 1, so the node keyed "N5" is looked up.
        /// </summary>
        private static void GetConnectionNode(WCUSEREntities context, AutoCreateConnectionsExtractConnectionFromConnectorModel model)
        {
            if (model.Connector == null)
            {
                return;
            }
            // The type field read here follows UseConnectionType, the same choice used when nodes
            // are named.
            string connectionTtpe = SettingsProvider.Settings.UseConnectionType ? model.Connector.OBJ_ConnectionType : model.Connector.OBJ_NodeType;
            var pattern = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(connectionTtpe, true).LowerNodeNamePattern.ToLower();
            // Without an underscore in the pattern there are no parts to line up, so no lookup is
            // attempted.
            if (pattern.IndexOf('_') < 0)
            {
                return;
            }

            var connectionKeyParts = model.Connector.OBJ_Key.Split('_');
            var patternParts = pattern.Split('_');

            // Part counts must match exactly; a substituted value that itself contains '_' makes
            // the counts differ and ends the search.
            if (connectionKeyParts.Length != patternParts.Length)
            {
                return;
            }

            for (int i = 0; i < patternParts.Length; i++)
            {
                // Only a part that is exactly "{nod}" is recognised; a part with a fallback or a
                // #sub form on NOD does not match. The key part is compared as stored, without
                // lowering.
                if (patternParts[i] == "{nod}")
                {
                    var connectionKey = connectionKeyParts[i];
                    model.Connection = context.NODE.FirstOrDefault(x => x.OBJ_Key == connectionKey);
                    return;
                }
            }
        }

        /// <summary>
        /// Both nodes are named from the variant for a null type. HasNodeNameChanges is only ever
        /// set to true here, never reset.
        /// </summary>
        private static void UpdateConnectionNames(AutoCreateConnectionsModel model)
        {
            var settings = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(null);

            if (UpdateNodeName(model, model.ConnectionNode, settings.UpperNodeNamePattern))
            {
                model.HasNodeNameChanges = true;
            }

            if (UpdateNodeName(model, model.ConnectorNode, settings.LowerNodeNamePattern))
            {
                model.HasNodeNameChanges = true;
            }
        }

        /// <summary>
        /// Expands the pattern with the current counter (or 1) and the node's type as {CONTYPE}. It
        /// returns true only when the stored key actually changes.
        /// </summary>
        private static bool UpdateNodeName(AutoCreateConnectionsModel model, NODE node, string pattern)
        {
            if (node != null)
            {
                // When the pattern holds a {#seq}, this call also writes model.Counter. The lower
                // node's name therefore starts from the counter value the upper node's name left
                // behind.
                var newNodeName = GetNameFromPattern(
                                    pattern,
                                    model,
                                    GetNextSequenceNumber(model),
                                    SettingsProvider.Settings.UseConnectionType ? node.OBJ_ConnectionType : node.OBJ_NodeType);

                // The result is passed through SafeSubstringAndTrim(0, 100). If the stored key
                // then differs from the full expansion, HasNodeNamesTrimmed is raised.
                var trimmedNodeName = newNodeName.SafeSubstringAndTrim(0, 100);
                if (node.OBJ_Key != trimmedNodeName)
                {
                    node.OBJ_Key = trimmedNodeName;
                    if (node.OBJ_Key != newNodeName)
                    {
                        model.HasNodeNamesTrimmed = true;
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every exception, including the naming exceptions from GetNameFromPattern, is turned into
        /// ErrorOccured. Entity changes made before the exception stay in the context.
        /// </summary>
        private static void CreateConnection(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model, bool supressCreation = false)
        {
            try
            {
                if (supressCreation || model.Observation == null)
                {
                    return;
                }

                // The lateral comes from the observation's reference unless the caller supplied
                // one; if none is found, node lookup from the lateral ends is skipped.
                if (model.Lateral == null)
                {
                    model.Lateral = context.SECTION.FirstOrDefault(x => x.OBJ_PK == model.Observation.OBS_LateralSection_REF);
                }

                if (model.Lateral != null)
                {
                    if (model.ConnectionNode == null)
                    {
                        if (model.Lateral.OBJ_FromNode_REF.HasValue)
                        {
                            model.ConnectionNode = context.NODE.FirstOrDefault(x => x.OBJ_PK == model.Lateral.OBJ_FromNode_REF);
                        }
                    }

                    if (model.ConnectorNode == null)
                    {
                        if (model.Lateral.OBJ_ToNode_REF.HasValue)
                        {
                            model.ConnectorNode = context.NODE.FirstOrDefault(x => x.OBJ_PK == model.Lateral.OBJ_ToNode_REF);
                        }
                    }
                }

                // The lateral observation list and the main section's end-node keys must be set
                // before any naming, because GetNameFromPattern reads them for the sequence and
                // the SEC* placeholders.
                model.LateralObservations = GetLateralObservations(context, model.Observation.SECINSP, null);
                model.MainPipeUpperNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == model.Observation.SECINSP.SECTION.OBJ_FromNode_REF)?.OBJ_Key;
                model.MainPipeLowerNodeKey = context.NODE.FirstOrDefault(i => i.OBJ_PK == model.Observation.SECINSP.SECTION.OBJ_ToNode_REF)?.OBJ_Key;

                // An upper node is created only when the pattern defines one. That step writes
                // model.Lateral.OBJ_FromNode_REF, so with no lateral it throws and ends as
                // ErrorOccured.
                if (model.ConnectionNode == null)
                {
                    if (SettingsProvider.Settings.SelectedPattern?.HasUpperNodePattern() == true)
                    {
                        GetOrCreateUpperNode(currentProject, context, model);
                    }
                }

                // An existing lower node is only referenced from the observation; it is not
                // renamed.
                if (model.ConnectorNode != null)
                {
                    model.Observation.OBS_Entry_REF = model.ConnectorNode.OBJ_PK;
                }
                else if (SettingsProvider.Settings.SelectedPattern?.HasLowerNodePattern() == true)
                {
                    GetOrCreateLowerNode(currentProject, context, model); // add new connector
                }
            }
            catch
            {
                model.ErrorOccured = true;
            }
        }

        /// <summary>
        /// The variant is chosen by the connection node's type, read from the field
        /// UseConnectionType selects. The expanded LowerNodeType becomes both the node type and the
        /// {CONTYPE} value in the name.
        /// </summary>
        private static NODE GetOrCreateLowerNode(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model)
        {
            string connectionType = SettingsProvider.Settings.UseConnectionType ? model.ConnectionNode?.OBJ_ConnectionType : model.ConnectionNode?.OBJ_NodeType;
            var settings = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(connectionType);
            var connectionType2 = GetNameFromPattern(settings.LowerNodeType, model);

            var connectionName = GetNameFromPattern(
                                    settings.LowerNodeNamePattern,
                                    model,
                                    GetNextSequenceNumber(model),
                                    connectionType2);

            // A non-deleted node with the same key is reused instead of creating a duplicate.
            var connector = GetOrCreateNode(currentProject, context, model, connectionName, "CON", connectionType2);
            model.Observation.OBS_Entry_REF = connector.OBJ_PK;

            // The observation's shape is copied only when the node has none, so a reused node
            // keeps its geometry.
            if (model.Observation.OBS_Shape_WKT != null && connector.OBJ_Shape_WKT == null)
            {
                connector.OBJ_Shape_WKT = model.Observation.OBS_Shape_WKT;
            }

            if (model.Lateral != null)
            {
                // The lateral's end is set only when it is empty, and only then is the key added
                // to the forbidden names for later names in the run.
                if (!model.Lateral.OBJ_ToNode_REF.HasValue)
                {
                    model.ForbiddenNames.Add(connector.OBJ_Key);
                    model.Lateral.OBJ_ToNode_REF = connector.OBJ_PK;
                }
            }

            model.ConnectorNode = connector;

            return connector;
        }

        /// <summary>
        /// Named without a {CONTYPE} value, so that placeholder in the upper pattern needs a "??"
        /// fallback or the expansion throws. The lateral's start reference is always overwritten
        /// and the key always added to the forbidden names.
        /// </summary>
        private static NODE GetOrCreateUpperNode(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model)
        {
            var settings = SettingsProvider.Settings.SelectedPattern?.GetConnectionVariantByType(null);
            var connectionName = GetNameFromPattern(settings.UpperNodeNamePattern, model, GetNextSequenceNumber(model));

            var connection = GetOrCreateNode(currentProject, context, model, connectionName, "NOD", settings.UpperNodeNodeType);
            model.ForbiddenNames.Add(connection.OBJ_Key);

            model.Lateral.OBJ_FromNode_REF = connection.OBJ_PK;

            model.ConnectionNode = connection;

            return connection;
        }

        /// <summary>
        /// Objects come from the model's factory delegate; "as T" yields null when the factory
        /// returns another type.
        /// </summary>
        private static T CreateNewObject<T>(AutoCreateConnectionsModel model) where T : class
        {
            return model.NewObjectCreatorMethod(typeof(T)) as T;
        }

        /// <summary>
        /// Looks up a non-deleted node by key; a found node is returned unchanged, with its type
        /// fields untouched. Only new nodes receive the given OBJ_Type ("CON" or "NOD"), the type
        /// field chosen by UseConnectionType, the project key and the next sort order, and they are
        /// added to the context.
        /// </summary>
        private static NODE GetOrCreateNode(PROJECT currentProject, WCUSEREntities context, AutoCreateConnectionsModel model, string key, string type, string nodeType = "")
        {
            var retNode = context.NODE.FirstOrDefault(x => x.OBJ_Key == key && x.OBJ_Deleted == null);
            if (retNode == null)
            {
                retNode = CreateNewObject<NODE>(model);
                retNode.OBJ_Key = key;
                retNode.OBJ_Type = type;

                if (SettingsProvider.Settings.UseConnectionType)
                {
                    retNode.OBJ_ConnectionType = nodeType;
                }
                else
                {
                    retNode.OBJ_NodeType = nodeType;
                }

                retNode.OBJ_Project_FK = currentProject.PRJ_PK;
                retNode.OBJ_SortOrder = GetNewNodeSortOrder(context);

                context.NODE.AddObject(retNode);
            }
            return retNode;
        }

        /// <summary>
        /// Placeholders take the forms {KEY}, {KEY??fallback}, {#str(format):KEY},
        /// {#sub(start,length):KEY}, {#flowDirSeq(nn)}, {#counterDirSeq(nn)} and {#seq(nn)}. They
        /// are expanded in that order, and anything matching the placeholder pattern that is still
        /// left at the end raises InvalidVariablePatternException.
        /// </summary>
        private static string GetNameFromPattern(string pattern, AutoCreateConnectionsModel model, int counter = 0, string conType = "")
        {
            var resultPattern = pattern;
            // Only letters, digits and "#:(),?." are allowed inside braces, so a fallback
            // containing a space, '_' or '-' is not recognised as a placeholder. Matching ignores
            // case, but the key comparisons below do not: {sec} is found but resolves to empty.
            var regex = new Regex("{[a-z0-9#:(),?.]+}", RegexOptions.IgnoreCase);
            var match = regex.Matches(pattern);

            var secKey = model.Observation.SECINSP.SECTION.OBJ_Key;
            var latKey = model.Lateral?.OBJ_Key;
            var connKey = model.ConnectionNode?.OBJ_Key;
            var secUpperNode = model.MainPipeUpperNodeKey;
            var secLowerNode = model.MainPipeLowerNodeKey;

            // Start and end node depend on the inspection direction
            var secStartNode = model.Observation.SECINSP.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD ? secLowerNode : secUpperNode;
            var secEndNode = model.Observation.SECINSP.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD ? secUpperNode : secLowerNode;

            // Observation Keys Specials
            var observationKey = model.Observation.OBS_OpCode;
            // For a backward inspection, DIS uses the distance to go and CLK the mirrored clock
            // position; a null value counts as 0.
            var observationDistance = model.Observation.SECINSP.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD ? model.Observation.OBS_DistanceToGo ?? 0 : model.Observation.OBS_Distance ?? 0;
            var observationClockPosition = model.Observation.SECINSP.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD ? OppositeClockPosition(model.Observation.OBS_ClockPos1 ?? 0) : model.Observation.OBS_ClockPos1 ?? 0;

            // Inspection keys
            var inspectionClockPosition = model.Observation.OBS_ClockPos1 ?? 0;
            var inspectionDistance = model.Observation.OBS_Distance ?? 0;

            // Sequence forms such as "{#seq(03)}" also match here, but they start neither with
            // "#str" nor with "#sub" and pass through untouched for the steps below.
            foreach (var item in match)
            {
                var variableKey = item.ToString();
                var definedKey = variableKey.Trim(new[] { '{', '}' });
                var optionalKey = string.Empty;

                // Text after "??" is the fallback used when the value is empty; without one, an
                // empty value throws NullOrEmptyVariableException.
                if (definedKey.Contains("??"))
                {
                    optionalKey = definedKey.Split(new[] { "??" }, StringSplitOptions.None)[1];
                    definedKey = definedKey.Split(new[] { "??" }, StringSplitOptions.None)[0];
                }

                if (definedKey.StartsWith("#"))
                {
                    var definedKeys = definedKey.Split(':');
                    var definedKind = definedKeys[0];
                    var subType = (definedKeys.Length == 1) ? null : definedKeys[1];
                    // Drops the five characters before the argument and the closing parenthesis,
                    // so "#str(0.00)" gives the format "0.00" and "#sub(2,3)" gives "2,3".
                    var data = definedKind.Substring(5).TrimEnd(')');

                    if (definedKind.StartsWith("#str"))
                    {
                        // Numbers are formatted with the current culture. For example,
                        // {#str(0.0):DIS} with a distance of 12.34 gives "12.3"; an unknown
                        // sub-key gives an empty value.
                        var value = (subType == "DIS") ? observationDistance.ToString(data) :
                                    (subType == "INSDIS") ? inspectionDistance.ToString(data) :
                                    (subType == "CLK") ? observationClockPosition.ToString(data) :
                                    (subType == "INSCLK") ? inspectionClockPosition.ToString(data) :
                                    "";
                        if (string.IsNullOrEmpty(value))
                        {
                            if (string.IsNullOrEmpty(optionalKey))
                            {
                                throw new NullOrEmptyVariableException(subType);
                            }

                            value = optionalKey;
                        }

                        resultPattern = resultPattern.Replace(variableKey, value);
                    }
                    else if (definedKind.StartsWith("#sub"))
                    {
                        var sub = data.Split(',');
                        var val = subType == "NOD" ? connKey :
                                    subType == "LAT" ? latKey :
                                    subType == "SEC" ? secKey :
                                    subType == "SECUNOD" ? secUpperNode :
                                    subType == "SECDNOD" ? secLowerNode :
                                    subType == "CONTYPE" ? conType :
                                    subType == "SECSNOD" ? secStartNode :
                                    subType == "SECENOD" ? secEndNode :
                                    subType == "COD" ? observationKey :
                                    "";

                        if (string.IsNullOrEmpty(val))
                        {
                            if (string.IsNullOrEmpty(optionalKey))
                            {
                                throw new NullOrEmptyVariableException(subType);
                            }

                            val = optionalKey;
                        }

                        // Example: {#sub(0,4):SEC} with section key "AB12345" gives "AB12". With
                        // one argument the rest from that start is used, and with three or more
                        // arguments the whole value is kept.
                        int start = 0;
                        int length = val.Length;

                        if (sub.Length <= 2)
                        {
                            start = Convert.ToInt32(sub[0]);
                        }

                        if (sub.Length == 2)
                        {
                            length = Convert.ToInt32(sub[1]);
                        }

                        // The length is capped at the characters remaining after the start.
                        if (length > val.Length - start)
                        {
                            length = val.Length - start;
                        }

                        // Replace swaps every occurrence of the same placeholder text, so repeated
                        // placeholders are filled in one pass.
                        resultPattern = resultPattern.Replace(variableKey, val.Substring(start, length));
                    }
                }
                else
                {
                    // Plain keys use the same lookup table as #sub but insert the whole value.
                    var val = definedKey == "NOD" ? connKey :
                                    definedKey == "LAT" ? latKey :
                                    definedKey == "SEC" ? secKey :
                                    definedKey == "SECUNOD" ? secUpperNode :
                                    definedKey == "SECDNOD" ? secLowerNode :
                                    definedKey == "CONTYPE" ? conType :
                                    definedKey == "SECSNOD" ? secStartNode :
                                    definedKey == "SECENOD" ? secEndNode :
                                    definedKey == "COD" ? observationKey :
                                    "";

                    if (string.IsNullOrEmpty(val))
                    {
                        if (string.IsNullOrEmpty(optionalKey))
                        {
                            throw new NullOrEmptyVariableException(definedKey);
                        }

                        val = optionalKey;
                    }

                    resultPattern = resultPattern.Replace(variableKey, val);
                }
            }

            // Turns a direction-based sequence into a {#seq} whose counter is the observation's
            // 1-based position among the lateral observations. Example: laterals at 5, 12 and 30 m
            // on a forward inspection, with this observation at 12, give counter 2 for flowDirSeq.
            var subSeqRex = new Regex(@"{#(?<subpatternPlaceholder>flowDirSeq|counterDirSeq)\((?<numberPlaceholder>\d+)\)\}");
            var subSeqMatch = subSeqRex.Match(resultPattern);
            if (subSeqMatch.Success && subSeqMatch.Groups["subpatternPlaceholder"].Success)
            {
                bool isUpstream = model.Observation.SECINSP.INS_InspectionDir == InspectionConstants.DIRECTION_BACKWARD;
                bool counterDirection = subSeqMatch.Groups["subpatternPlaceholder"].Value == "counterDirSeq";
                // Either an upstream inspection or the counterDirSeq variant, but not both, orders
                // by OBS_DistanceToGo, so counterDirSeq runs against the flow; otherwise
                // OBS_Distance is used.
                List<SECOBS> laterals = model.LateralObservations.OrderBy(x => counterDirection ^ isUpstream ? x.OBS_DistanceToGo : x.OBS_Distance).ToList();
                // An observation that is not in the list leaves the counter unchanged.
                var modelIndex = laterals.IndexOf(model.Observation);
                if (modelIndex >= 0)
                {
                    counter = modelIndex + 1;
                }
                
                // Every direction placeholder is rewritten with the first match's number. It must
                // have two to five digits for the {#seq} step below to pick it up.
                resultPattern = subSeqRex.Replace(resultPattern , $"{{#seq({subSeqMatch.Groups["numberPlaceholder"]})}}");
            }

            // Only the first {#seq} is read for the format, but every {#seq} in the name receives
            // the same number.
            var subRegex = new Regex(@"{#seq\(\d{2,5}\)}");
            var subMatch = subRegex.Match(resultPattern);
            if (subMatch.Success)
            {
                // Uses the two characters after "{#seq(" as a zero-padded format, e.g. {#seq(03)}
                // gives "03" and counter 7 becomes "07"; the regex allows up to five digits but
                // only the first two are read.
                var p = Regex.Replace(subMatch.Value.Substring(6, 2), "[1-9]", "0");
                var tempPattern = subRegex.Replace(resultPattern, counter.ToString(p));
                // The counter rises until the name is not in the forbidden set. Example: with
                // "X_01" already forbidden, a start of 1 yields "X_02" and Counter 2. Names that
                // exist only in the database are not checked here; GetOrCreateNode then reuses
                // that node.
                while (!IsValidConnectionName(tempPattern, model.ForbiddenNames))
                {
                    counter++;
                    tempPattern = subRegex.Replace(resultPattern, counter.ToString(p));
                }

                resultPattern = tempPattern;
                model.Counter = counter;
            }

            // Any placeholder still present, including an unrecognised # form, is reported
            // together with the others in a single exception.
            var matches = regex.Matches(resultPattern);
            if (matches.Count > 0)
            {
                List<string> list = new List<string>();
                foreach (Match item2 in matches)
                {
                    list.Add(item2.Value);
                }

                throw new InvalidVariablePatternException(list);
            }

            return resultPattern;
        }

        /// <summary>
        /// Returns either just the given observation or every non-deleted observation of the
        /// inspection with code-type bit 8 or 16 set, in sort order; this list drives the
        /// direction-based sequence numbers.
        /// </summary>
        public static List<SECOBS> GetLateralObservations(WCUSEREntities context, SECINSP insp, SECOBS obsToAttach)
        {
            List<SECOBS> laterals;
            if (obsToAttach != null)
            {
                laterals = new List<SECOBS> { obsToAttach };
            }
            else
            {
                laterals = context.SECOBS
                    .Where(item =>
                        item.OBS_Inspection_FK == insp.INS_PK && item.OBS_Deleted == null &&
                        (item.OBS_CodeTypeFlags != null && ((item.OBS_CodeTypeFlags & 8L) == 8L ||
                        (item.OBS_CodeTypeFlags & 16L) == 16L))
                    )
                    .OrderBy(item => item.OBS_SortOrder)
                    .ToList();
            }

            return laterals;
        }

        /// <summary>
        /// Batch run over one inspection: it does nothing without a project and stops with a
        /// message if the inspection is missing, if any flagged observation lacks a lateral, or if
        /// none lacks an entry reference.
        /// </summary>
        public static void ExecuteAutoCreateConnections(PROJECT currentProject, WCUSEREntities context, Func<SECINSP> getCurrentSecInsp)
        {
            if (currentProject == null)
            {
                return;
            }

            SECINSP currentInspection = getCurrentSecInsp?.Invoke();
            if (currentInspection == null)
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "SecInspMissing", "Inspection is missing."), Title, MessageBoxButtons.OK);
                return;
            }

            // Attaching puts the inspection and its loaded observations under this context, so the
            // later saves write the changes made to them.
            context.SECINSP.Attach(currentInspection);
            var missingLaterals = GetObservationsWithMissingLaterals(currentInspection);
            if (missingLaterals.Count > 0)
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "LateralsMissing", "Some observations lack lateral references.\nPlease run \"Auto create laterals\"."), Title, MessageBoxButtons.OK);
                return;
            }
            var observations = GetObservationsWithMissingConnections(currentInspection);

            if (observations.Count == 0)
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "NoMissingConnections", "No missing connection nodes found."), AutoCreateConnectionsModel.Title, MessageBoxButtons.OK);
                return;
            }

            int createErrors = 0;
            var apiControl = new AutoCreateConnections();
            // Forbidden names and the counter are carried from one observation to the next, so
            // sequence numbers continue rather than restarting for each observation.
            var forbiddenNames = new HashSet<string>();
            int? sequenceCounter = null;
            foreach (var observation in observations)
            {
                var model = new AutoCreateConnectionsModel { Observation = observation, ForbiddenNames = forbiddenNames, Counter = sequenceCounter };
                CreateConnection(currentProject, context, model);
                // The counter is carried on even when the observation failed.
                sequenceCounter = model.Counter;

                if (model.ErrorOccured)
                {
                    createErrors++;
                }
                else
                {
                    // Unlike the extender path, nodes are announced whether they were new or
                    // already existed.
                    if (model.ConnectorNode != null)
                    {
                        Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectorNode, typeof(NODE));
                    }
                    if (model.ConnectionNode != null)
                    {
                        Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW, model.ConnectionNode, typeof(NODE));
                    }

                    Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_OBSERVATION_MISC_CHANGED, model.Observation, typeof(SECOBS));
                    Messaging.SpreadMessage(apiControl, Messages.MSG_API_LATERAL_AUTO_CREATION_OBSERVATION_MISC_CHANGED, model.Lateral, typeof(SECTION));
                    // Saving happens per successful observation. A failed observation's partial
                    // changes stay in the context and are written by the next successful save.
                    context.SaveChanges(false);
                }
            }

            if (createErrors == 0)
            {
                // The success text reports the number of observations processed, not the number of
                // nodes.
                MessageBox.Show(Translation.Msg(CLASS_NAME, "OperationSuccess", "All ({0}) missing connection nodes created successfully.", observations.Count), AutoCreateConnectionsModel.Title, MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show(AutoCreateConnectionsModel.CommonErrorMessage, AutoCreateConnectionsModel.Title, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Selects the flagged, non-deleted observations that have no entry node yet; these are the
        /// ones the batch processes.
        /// </summary>
        private static List<SECOBS> GetObservationsWithMissingConnections(SECINSP currentInspection)
        {
            return currentInspection.SECOBS.Where(x => !x.OBS_Deleted.HasValue &&
                                                       !x.OBS_Entry_REF.HasValue &&
                                                       x.OBS_CodeTypeFlags != null && (
                                                       ((x.OBS_CodeTypeFlags.Value & 8L) == 8L) ||
                                                       ((x.OBS_CodeTypeFlags.Value & 16L) == 16L)))
                                          .ToList();
        }

        /// <summary>
        /// Selects the flagged, non-deleted observations without a lateral; any hit blocks the
        /// batch run.
        /// </summary>
        private static List<SECOBS> GetObservationsWithMissingLaterals(SECINSP currentInspection)
        {
            return currentInspection.SECOBS.Where(x => !x.OBS_Deleted.HasValue &&
                                                       !x.OBS_LateralSection_REF.HasValue &&
                                                       x.OBS_CodeTypeFlags != null && (
                                                       (x.OBS_CodeTypeFlags.Value & 8L) == 8L ||
                                                        (x.OBS_CodeTypeFlags.Value & 16L) == 16L))
                                          .ToList();
        }

        /// <summary>
        /// Mirrors a clock position for the opposite viewing direction: 3 becomes 9, 6 stays 6, and
        /// 0 and 12 are kept.
        /// </summary>
        private static int OppositeClockPosition(int clockPos)
        {
            if (clockPos == 0) { return 0; }
            if (clockPos == 12) { return clockPos; }

            return (12 - clockPos);
        }

        /// <summary>
        /// The new sort order is one above the highest in the whole NODE set, not per project; with
        /// no sort orders at all it is 1.
        /// </summary>
        private static int GetNewNodeSortOrder(WCUSEREntities context)
        {
            int sortOrder = 0;

            if (sortOrder <= 0)
            {
                sortOrder = context.NODE.Max(x => x.OBJ_SortOrder) ?? 0;
            }
            return ++sortOrder;
        }

        /// <summary>
        /// Counter to start from: the model's carried value, or 1 for a fresh model.
        /// </summary>
        private static int GetNextSequenceNumber(AutoCreateConnectionsModel model)
        {
            return model.Counter ?? 1;
        }

        /// <summary>
        /// Only the run's forbidden set is checked; nodes stored in the database are not.
        /// </summary>
        private static bool IsValidConnectionName(string name, HashSet<string> forbiddenNames)
        {
            return !forbiddenNames.Contains(name);
        }
    }
}
