/*
 * Builds node inspections for one node from its KI records. Each record either reuses or creates
 * an inspection, fills it, and then attaches the operator, observations, participants and per-type
 * statistics through the helper builders. Inspections are matched by node, job, start date and
 * start time. A match that already has observations is not reused when the new record brings its
 * own. With no KI records at all, one default inspection under the default job is still created.
 * The catalog reference is resolved from KI005 through a static table of catalog IDs and standard
 * names, with the model's default node catalog as fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import;

// Reference CatalogId                       Standard
// 739b63db-daa4-47ba-b35e-bfc3744f5ba7	ATV - M 143
// 2b2229a7-8159-4d19-a634-cffaadf43740	ISYBAU01
// 9ff0e936-66f1-4f81-8cf2-cd5fd450161b	ISYBAU96
// f337916a-9777-4c41-b15d-76ce1cb8efaf	DWA-M 149-2:2006
// 2db02fd2-726b-47d1-9254-a84b30f36bc8	DWA-M 149-2:2013
// 648a09bf-7e22-4c38-8cd6-d616a60ba8af	EN 13508-2
// 00b2142d-3a96-4a1d-957f-9e04820b1e42	EN 13508-2
// a5577b1c-2298-41df-97e7-01f5ad3c8eac EN 13508-2      


internal class KgKiNodInspBuilder
{
    private readonly KgKiOperatorBuilder m_operatorBuilder = new();
    private readonly KgKiParticipantBuilder m_participantBuilder = new();
    private readonly KgKiKzNodObsBuilder m_obsBuilder = new();
    private readonly KgKiJobBuilder m_jobBuilder = new();
    
    /// <summary>
    /// Static and filled lazily on first use, so the table is shared by all instances; the fill
    /// runs under a lock against concurrent first calls.
    /// </summary>
    private static Dictionary<Guid,string> _catalogStandardMappings = new();

    /// <summary>
    /// A reverse lookup that returns the first catalog ID whose standard name equals KI005 exactly,
    /// such as "ISYBAU01". Three IDs share "EN13508", so that name resolves to whichever of them
    /// the loop reaches first.
    /// </summary>
    private Guid GetKI005(string hi005, Guid defaultCatalog)
    {
        lock (_catalogStandardMappings)
        {
        // The table is filled only while it is empty, so the fill happens once for all instances.
        if (_catalogStandardMappings.Count==0)
        {
            _catalogStandardMappings.Add(Guid.Parse("739b63db-daa4-47ba-b35e-bfc3744f5ba7"), "ATVM143");
            _catalogStandardMappings.Add(Guid.Parse("2b2229a7-8159-4d19-a634-cffaadf43740"), "ISYBAU01");
            _catalogStandardMappings.Add(Guid.Parse("9ff0e936-66f1-4f81-8cf2-cd5fd450161b"), "ISYBAU96");
            _catalogStandardMappings.Add(Guid.Parse("f337916a-9777-4c41-b15d-76ce1cb8efaf"), "DWAM149-2:2006");
            _catalogStandardMappings.Add(Guid.Parse("2db02fd2-726b-47d1-9254-a84b30f36bc8"), "DWAM149-2:2013");
            _catalogStandardMappings.Add(Guid.Parse("648a09bf-7e22-4c38-8cd6-d616a60ba8af"), "EN13508");
            _catalogStandardMappings.Add(Guid.Parse("00b2142d-3a96-4a1d-957f-9e04820b1e42"), "EN13508");
            _catalogStandardMappings.Add(Guid.Parse("a5577b1c-2298-41df-97e7-01f5ad3c8eac"), "EN13508");
        }
        }

       // A null or empty KI005 gives the default catalog, and so does a name that is not in the
       // table. The table names contain no spaces and are compared case-sensitively.
       if (string.IsNullOrEmpty(hi005) )
       {
           return defaultCatalog;
       }

       foreach (var item in _catalogStandardMappings)
       {
           if (item.Value == hi005) return item.Key;
       }
        return defaultCatalog;
    }

    public void Build(List<DATAKGKI> kiList, NODE node, ValvariaModelImport importModel)
    {
        //There should always be at least one inspection
        if (kiList.Count == 0)
        {
            // The default inspection has key "1", type TVI and direction 2, with the default
            // template and catalog. BuildJobHi(null) ties it to the model's shared default job.
            var insp = new NODINSP();
            insp.INS_PK = Guid.NewGuid();
            insp.INS_Node_FK = node.OBJ_PK;
            insp.INS_Job_FK = m_jobBuilder.BuildJobHi(null, importModel);
            insp.INS_Key = "1";

            insp.INS_Type = "TVI";
            insp.INS_InspectionDir = 2;
            insp.NODE = node;
            insp.INS_Template_REF = importModel.DefaultNodTemplateId;
            insp.INS_Catalog_REF =importModel.DefaultNodCatalogId;
            importModel.NodeInspections.Add(insp);
        }

        foreach (var ki in kiList)
        {
            // Decides below whether an already occupied matching inspection may still be reused.
            var hasObs = ki.KZ.Count > 0;

            // The job is resolved first because inspections are matched within both node and job.
            var jobPk = m_jobBuilder.BuildJobHi(ki, importModel);
            var inspDate = DwaM150DateParser.ParseDateString(ki.KI104);
            var inspTime = DwaM150DateParser.ParseTimeString(ki.KI105, inspDate);

            // Matching happens only when both date and time parse. Otherwise insp stays null and a
            // new inspection is created.
            var wasDateAvailable = inspDate != null && inspTime != null;
            NODINSP insp = null;
            var inspections =
                importModel.NodeInspections.Where(t => t.INS_Node_FK == node.OBJ_PK && t.INS_Job_FK == jobPk)
                    .ToList();
                
            if (wasDateAvailable)
            {
                // Matches the first inspection of this node and job with equal start date and
                // time, including one that an earlier record of this import created.
                insp = inspections.FirstOrDefault(t => t.INS_StartDate == inspDate && t.INS_StartTime == inspTime);
            }

            
            var isExistingLocked = false;
            if (insp != null)
            {
                // Checks node observations to decide whether the
                // matched inspection is already occupied.
                isExistingLocked = importModel.NodeObservations.Count(t => t.OBS_Inspection_FK == insp.INS_PK) > 0;
            }

            // Example: two records with the same job, date and time that both carry KZ data give
            // two inspections. A second record without KZ data merges into the first.
            if (insp == null || (isExistingLocked && hasObs != false))
            {
                insp = new NODINSP();
                insp.INS_PK = Guid.NewGuid();
                insp.INS_Node_FK = node.OBJ_PK;
                insp.INS_Job_FK = jobPk;
                insp.INS_Key = ki.KI003;

                insp.INS_Type = "TVI";
                insp.INS_InspectionDir = 2;
                insp.NODE = node;
                importModel.NodeInspections.Add(insp);
            }

            // Each step below writes only non-empty record values, so a merged record does not
            // clear fields that an earlier record set.
            if (!string.IsNullOrEmpty(ki.KI005))
            {
                insp.INS_Standard = ki.KI005;
            }

            if (inspDate != null)
            {
                insp.INS_StartDate = inspDate;
            }

            if (inspTime != null)
            {
                insp.INS_StartTime = inspTime;
            }

            if (!string.IsNullOrEmpty(ki.KI007))
            {
                insp.INS_ProcessingState = ki.KI007;
            }

            if (!string.IsNullOrEmpty(ki.KI008))
            {
                insp.INS_ProcessingMemo = ki.KI008;
            }

            if (!string.IsNullOrEmpty(ki.KI119))
            {
                insp.INS_Operating = ki.KI119;
            }

            if (!string.IsNullOrEmpty(ki.KI103))
            {
                insp.INS_Method = ki.KI103;
            }

            if (!string.IsNullOrEmpty(ki.KI004))
            {
                insp.INS_Purpose = ki.KI004;
            }

            if (!string.IsNullOrEmpty(ki.KI109))
            {
                insp.INS_Drainage = ki.KI109;
            }

            if (!string.IsNullOrEmpty(ki.KI106))
            {
                insp.INS_Weather = ki.KI106;
            }

            if (!string.IsNullOrEmpty(ki.KI108))
            {
                insp.INS_Temperature = ki.KI108;
            }

            if (!string.IsNullOrEmpty(ki.KI205))
            {
                insp.INS_EvalType = ki.KI205;
            }

            if (!string.IsNullOrEmpty(ki.KI204))
            {
                insp.INS_EvalDate = DwaM150DateParser.ParseDateString(ki.KI204);
            }

            if (!string.IsNullOrEmpty(ki.KI107))
            {
                // "J" gives 1, while "N" and any other non-empty value give 0.
                insp.INS_Cleaned = GetInspCleaned(ki.KI107);
            }

            if (!string.IsNullOrEmpty(ki.KI217))
            {
                insp.INS_Priority = ki.KI217;
            }

            if (!string.IsNullOrEmpty(ki.KI201))
            {
                insp.INS_Demand = ki.KI201;
            }

            if (!string.IsNullOrEmpty(ki.KI202))
            {
                insp.INS_DemandDate = DwaM150DateParser.ParseDateString(ki.KI202);
            }

            if (!string.IsNullOrEmpty(ki.KI203))
            {
                insp.INS_Observer = ki.KI203;
            }

            if (!string.IsNullOrEmpty(ki.KI121))
            {
                insp.INS_Pressure = ki.KI121.ToInteger();
            }

            if (!string.IsNullOrEmpty(ki.KI110))
            {
                insp.INS_StatWaterLevel = ki.KI110.ToDecimal();
            }

            if (!string.IsNullOrEmpty(ki.KI117))
            {
                insp.INS_PhotoMedia = ki.KI117;
            }

            if (!string.IsNullOrEmpty(ki.KI114))
            {
                insp.INS_VideoMedia = ki.KI114;
            }

            if (!string.IsNullOrEmpty(ki.KI115))
            {
                insp.INS_PhotoRef = ki.KI115;
            }

            if (!string.IsNullOrEmpty(ki.KI115))
            {
                insp.INS_VideoRef = ki.KI115;
            }

            if (!string.IsNullOrEmpty(ki.KI116))
            {
                insp.INS_VideoType = ki.KI116;
            }

            if (!string.IsNullOrEmpty(ki.KI102))
            {
                insp.INS_RadialRef = ki.KI102;
            }

            if (!string.IsNullOrEmpty(ki.KI101))
            {
                insp.INS_AxialRef = ki.KI101;
            }

            if (!string.IsNullOrEmpty(ki.KI999))
            {
                insp.INS_Memo = ki.KI999;
            }


            // The template is always the default. The catalog is recomputed from KI005 for every
            // record, so the last merged record decides it.
            insp.INS_Template_REF = importModel.DefaultNodTemplateId; 

            insp.INS_Catalog_REF = GetKI005(ki.KI005,importModel.DefaultNodCatalogId);
            // The operator is set only once, so a reused inspection keeps the operator of its
            // first record.
            if (insp.INS_Operator_REF == null)
            {
                insp.INS_Operator_REF = m_operatorBuilder.Build(ki, importModel);
            }

            // Runs after the inspection exists because each observation links to INS_PK. Added
            // observations also mark this inspection as occupied for later records.
            m_obsBuilder.BuildNodObs(ki, node, insp, importModel);

            m_participantBuilder.BuildHgClient(ki, insp, importModel);
            m_participantBuilder.BuildHgContractor(ki, insp, importModel);
            m_participantBuilder.BuildHgManager(ki, insp, importModel);
            
            // Statistics are added for each record, so a merged inspection can hold several rows
            // of the same type.
            BuildStat(ki, insp, importModel);
        }
    }

    /// <summary>
    /// Adds up to three statistics rows: HYD from KI206, KI212 and KI209; STR from KI207, KI213 and
    /// KI210; OPE from KI208, KI214 and KI211. A row is created when any of its three fields is
    /// non-blank, and each value is then parsed on its own and may be null.
    /// </summary>
    private void BuildStat(DATAKGKI ki, NODINSP inspection, ValvariaModelImport vxModel)
    {
        if (!string.IsNullOrWhiteSpace(ki.KI206) ||
            !string.IsNullOrWhiteSpace(ki.KI212) ||
            !string.IsNullOrWhiteSpace(ki.KI209))
        {
            var sectStat = new NODSTAT();
            sectStat.STA_PK = Guid.NewGuid();
            // Reads the node key through inspection.NODE, which Build sets on every inspection it
            // creates.
            sectStat.STA_Node_REF = inspection.NODE.OBJ_PK;
            sectStat.STA_Inspection_FK = inspection.INS_PK;
            sectStat.STA_Type = "HYD";
            sectStat.STA_DefectGrade = ki.KI212.ToDecimal();
            sectStat.STA_HighestGrade = ki.KI206.ToDecimal();
            sectStat.STA_TotalScore = ki.KI209.ToDecimal();
            vxModel.NodeStat.Add(sectStat);
        }

        if (!string.IsNullOrWhiteSpace(ki.KI207) ||
            !string.IsNullOrWhiteSpace(ki.KI213) ||
            !string.IsNullOrWhiteSpace(ki.KI210))
        {
            var sectStat = new NODSTAT();
            sectStat.STA_PK = Guid.NewGuid();
            sectStat.STA_Node_REF = inspection.NODE.OBJ_PK;
            sectStat.STA_Inspection_FK = inspection.INS_PK;
            sectStat.STA_Type = "STR";
            sectStat.STA_DefectGrade = ki.KI213.ToDecimal();
            sectStat.STA_HighestGrade = ki.KI207.ToDecimal();
            sectStat.STA_TotalScore = ki.KI210.ToDecimal();
            vxModel.NodeStat.Add(sectStat);
        }

        if (!string.IsNullOrWhiteSpace(ki.KI208) ||
            !string.IsNullOrWhiteSpace(ki.KI214) ||
            !string.IsNullOrWhiteSpace(ki.KI211))
        {
            var sectStat = new NODSTAT();
            sectStat.STA_PK = Guid.NewGuid();
            sectStat.STA_Node_REF = inspection.NODE.OBJ_PK;
            sectStat.STA_Inspection_FK = inspection.INS_PK;
            sectStat.STA_Type = "OPE";
            sectStat.STA_DefectGrade = ki.KI214.ToDecimal();
            sectStat.STA_HighestGrade = ki.KI208.ToDecimal();
            sectStat.STA_TotalScore = ki.KI211.ToDecimal();
            vxModel.NodeStat.Add(sectStat);
        }
    }

    /// <summary>
    /// Any value other than "J" maps to 0, not null.
    /// </summary>
    private int? GetInspCleaned(string ki107)
    {
        switch (ki107)
        {
            case "J":
                return 1;
            case "N":
                return 0;
            default:
                return 0;
        }
    }
}
