/*
 * Renames lateral nodes and lateral sections connected to a section after that section's name
 * changes. ShouldUpdate needs a valid licence feature, a selected auto-naming pattern for created
 * connections, and at least one non-deleted observation that references a lateral section. That
 * observation must belong to a non-deleted inspection of the section. UpdateWithNewName runs
 * RunUpdate inside one database action and saves once at the end. RunUpdate lets
 * AutoCreateLateralsService rename each lateral's nodes and, when that reports a change, rebuilds
 * the lateral's key and repeats for that lateral's own connections.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules;

public class UpdateObjectNamingOnSectionNameChange
{
    /// <summary>
    /// The query is shared by ShouldUpdate and RunUpdate; because it returns an IQueryable,
    /// ShouldUpdate sends only an Any() check to the database.
    /// </summary>
    private static readonly Func<WCUSEREntities, Guid, IQueryable<SECOBS>> _queryLateralConnections = (ctx, sectionId) =>
        (from secinsp in ctx.SECINSP
            join secobs in ctx.SECOBS on secinsp.INS_PK equals secobs.OBS_Inspection_FK
            where secinsp.INS_Deleted == null && secinsp.INS_Section_FK == sectionId && secobs.OBS_Deleted == null &&
                  secobs.OBS_LateralSection_REF != null
            select secobs);

    public static bool ShouldUpdate(Guid sectionId)
    {
        if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1514)
                .Value != LicResult.Valid)
        {
            return false;
        }
        // The short-circuit skips the database query when no naming pattern is selected.
        return IsAutoCreateConnectionsNamingSetup() &&
               WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => _queryLateralConnections(ctx, sectionId).Any());
    }

    private static bool IsAutoCreateConnectionsNamingSetup()
    {
        const string patternNameKey = "SelectedPatternName";
        return !string.IsNullOrEmpty(AutoCreateConnections.GetStringSettingValue(patternNameKey));
    }

    public static void UpdateWithNewName(Guid sectionId)
    {
        WCProject.CurrentProject.UserDatabase.ExecuteAction(ctx =>
        {
            RunUpdate(ctx, sectionId);
            // Saving happens once, after the whole recursive update has run in the same context.
            ctx.SaveAndSendMessages();
        });
    }

    private static void RunUpdate(WCUSEREntities ctx, Guid sectionId)
    {
        // Ordering by inspection keeps each inspection's observations together, which the index
        // reset in the loop relies on.
        SECOBS[] observationsQueryData =
            _queryLateralConnections(ctx, sectionId).OrderBy(t => t.OBS_Inspection_FK).ThenBy(t => t.OBS_SortOrder)
                .ToArray();
        // Value cannot fail here because the query excludes observations with no lateral
        // reference.
        Guid[] lateralSectionIds = observationsQueryData.Select(t => t.OBS_LateralSection_REF.Value).Distinct()
            .ToArray();
        SECTION[] lateralSectionsQueryData =
            ctx.SECTION.Where(t => lateralSectionIds.Contains(t.OBJ_PK) && t.OBJ_Deleted == null).ToArray();
        // Missing node references are dropped; a lateral whose node is absent or deleted gets null
        // for that node below.
        Guid?[] lateralNodeIds = lateralSectionsQueryData.SelectMany(t => new Guid?[] { t.OBJ_FromNode_REF, t.OBJ_ToNode_REF }).Where(t => t.HasValue).Distinct().ToArray();
        NODE[] lateralNodesQueryData = ctx.NODE.Where(t => lateralNodeIds.Contains(t.OBJ_PK) && t.OBJ_Deleted == null).ToArray();
        
        // The index counts laterals within one inspection starting at 1: three observations in
        // inspection A get 1, 2 and 3, and the next inspection starts again at 1. Skipped
        // observations do not consume a number.
        var updateIterationIndex = 0;
        var mainRecId = Guid.Empty;
        foreach (SECOBS observation in observationsQueryData)
        {
            if (observation.OBS_Inspection_FK != mainRecId)
            {
                updateIterationIndex = 0;
                mainRecId = observation.OBS_Inspection_FK;
            }

            SECTION lateral = lateralSectionsQueryData.FirstOrDefault(t => t.OBJ_PK == observation.OBS_LateralSection_REF.Value);
            if (lateral == null)
            {
                continue;
            }
            NODE? lateralFromNode = lateral.OBJ_FromNode_REF.HasValue ? lateralNodesQueryData.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_FromNode_REF.Value) : null;
            NODE? lateralToNode = lateral.OBJ_ToNode_REF.HasValue ? lateralNodesQueryData.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_ToNode_REF.Value) : null;
            var existingKeys = new HashSet<string>();
            bool shouldUpdateSectionName = AutoCreateLateralsService.UpdateConnectedLateralNodeNames(ctx, existingKeys,
                observation, lateral, lateralFromNode, lateralToNode, ++updateIterationIndex);
            if (shouldUpdateSectionName)
            {
                UpdateLateralName(lateral, lateralFromNode, lateralToNode);
                // The renamed lateral is treated as a section in turn, so laterals connected to it
                // are renamed through the same context.
                RunUpdate(ctx, lateral.OBJ_PK);
            }
        }
    }

    /// <summary>
    /// Only OBJ_Key changes, and only when the naming service returns a non-null key that differs
    /// from the current one.
    /// </summary>
    private static bool UpdateLateralName(SECTION lateral, NODE lateralFromNode, NODE lateralToNode)
    {
        var nameParams = new SectionAutoNamingParameters()
        {
            SectionPk = lateral.OBJ_PK,
            IsLateral = true,
            FromNodeKey = lateralFromNode.OBJ_Key,
            ToNodeKey = lateralToNode.OBJ_Key,
            FromNodeAssetNumber = lateralFromNode.OBJ_AssetNumber,
            ToNodeAssetNumber = lateralToNode.OBJ_AssetNumber,
            SectionPlrSuffix = lateral.OBJ_PLRSuffix,
            SectionObjGroup = lateral.OBJ_Group,
            SectionAssetNumber = lateral.OBJ_AssetNumber,
        };

        AutoNamingService autoNamingService = new AutoNamingService();
        ObjectAutoNamingResult namingResult = autoNamingService.GetName(nameParams);
        if (namingResult.NewKey != null && namingResult.NewKey != lateral.OBJ_Key)
        {
            lateral.OBJ_Key = namingResult.NewKey;
            return true;
        }

        return false;
    }
}
