/*
 * Turns the HI inspection records of one section into SECINSP rows in the import model. A record
 * is merged into an existing inspection when the section, job, start date and start time all
 * match. Build walks the list in order and, for each record, resolves the job, picks or creates
 * the inspection and copies the non-empty fields onto it. It then hands the inspection to the
 * observation, participant, equipment and statistics builders, which add their rows to the same
 * ValvariaModelImport. GetHI005 maps a standard name to a catalog id through a static table that
 * BuildCatalogMapping fills once and that all instances share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiSecInspBuilder
    {
        /// <summary>
        /// Built per instance from the exchange context given to the constructor; the other
        /// sub-builders are created without it.
        /// </summary>
        private readonly HgHiHzSecObsBuilder m_secObsBuilder;
        /// <summary>
        /// Returns the first key, in the dictionary's enumeration order, whose value equals hi005
        /// exactly and case-sensitively. An empty, null or unlisted name gives defaultCatalog.
        /// Several keys carry the same name, and the one met first is returned.
        /// </summary>
        private Guid GetHI005(string hi005, Guid defaultCatalog)
        {
            this.BuildCatalogMapping();

            if (string.IsNullOrEmpty(hi005))
                return defaultCatalog;

            foreach (var mapping in _catalogStandardMappings)
            {
                if (mapping.Value == hi005)
                {
                    return mapping.Key;
                }
            }

            return defaultCatalog;
        }

        private readonly HgHiJobBuilder m_hgHiJobBuilder = new HgHiJobBuilder();
        private readonly HgHiParticipantBuilder m_hiParticipantBuilder = new HgHiParticipantBuilder();
        private readonly HgHiOperatorBuilder m_operatorBuilder = new HgHiOperatorBuilder();
        private readonly HgHiImportEquipmentBuilder m_equipmentBuilder = new HgHiImportEquipmentBuilder();
        public HgHiSecInspBuilder(DataExchangeContext context)
        {
            this.m_secObsBuilder = new HgHiHzSecObsBuilder(context);
        }

        public void Build(List<DATAHGHI> hiList, SECTION section, ValvariaModelImport vxModel)
        {
            // With no HI records the section still gets one inspection, keyed "1", whose job is
            // resolved from a null record and which uses the default template and catalog; the
            // loop below then runs zero times.
            if (hiList.Count == 0)
            {
                var secInspHi = new SECINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Section_FK = section.OBJ_PK,
                    INS_Job_FK = m_hgHiJobBuilder.BuildJobHi(null, vxModel),
                    INS_Key = "1",
                    INS_Type = "TVI",
                    INS_InspectionDir = 2,
                    SECTION = section,
                    INS_Template_REF = vxModel.DefaultSecTemplateId,
                    INS_Catalog_REF = vxModel.DefaultSecCatalogId
                };

                vxModel.SectionInspections.Add(secInspHi);
            }
            foreach (var hi in hiList)
            {
                // HZ entries on the record decide below whether an inspection that already holds
                // observations may be reused.
                var useCodes = hi.HZ.Count > 0;

                var jobPk = m_hgHiJobBuilder.BuildJobHi(hi, vxModel);

                DateTime? inspDate = DwaM150DateParser.ParseDateString(hi.HI104);
                DateTime? inspTime = DwaM150DateParser.ParseTimeString(hi.HI105, inspDate);

                bool dateTimeSet = inspDate.HasValue && inspTime.HasValue;

                SECINSP inspection = null;

                var inspectionList = vxModel.SectionInspections
                    .Where(t => t.INS_Section_FK == section.OBJ_PK && t.INS_Job_FK == jobPk).ToList();

                // Only a record with both a date and a time can match an existing inspection;
                // otherwise inspection stays null and a new one is created.
                if (dateTimeSet)
                    inspection = inspectionList.FirstOrDefault(t => t.INS_StartDate == inspDate && t.INS_StartTime == inspTime);
                var observationsExist = false;
                if (inspection != null)
                {
                    observationsExist = vxModel.SectionObservations.Count(t => t.OBS_Inspection_FK == inspection.INS_PK) > 0;
                }

                // Example: two records have the same job, date and time. The first creates an
                // inspection, and its HZ codes add observations. If the second record has HZ
                // codes, it gets a fresh inspection because the first one already has
                // observations. If it has no HZ codes, it is merged into the first and overwrites
                // only the fields it fills.
                if (inspection == null || (observationsExist && useCodes))
                {
                    // A null HI003 reaches ToInteger as an empty string. Template and catalog are
                    // set further down, for new and reused inspections alike.
                    inspection = new SECINSP
                    {
                        INS_PK = Guid.NewGuid(),
                        INS_Section_FK = section.OBJ_PK,
                        INS_Job_FK = jobPk,
                        INS_SortOrder = (hi.HI003 ?? "").ToInteger(),
                        INS_Type = "TVI",
                        SECTION = section
                    };

                    vxModel.SectionInspections.Add(inspection);
                }

                // Each field is copied only when the record has a value, so a merged record keeps
                // the earlier values that it leaves empty.
                if (!String.IsNullOrEmpty(hi.HI005))
                    inspection.INS_Standard = hi.HI005;

                if (!String.IsNullOrEmpty(hi.HI007))
                    inspection.INS_ProcessingState = hi.HI007;
                if (inspDate != null)
                    inspection.INS_StartDate = inspDate;
                if (inspTime != null)
                    inspection.INS_StartTime = inspTime;
                if (!String.IsNullOrEmpty(hi.HI004))
                    inspection.INS_Purpose = hi.HI004;
                // Any non-empty HI101 other than "G" gives direction 1; "G" gives 2, the same
                // value the record-less default inspection uses.
                if (!String.IsNullOrEmpty(hi.HI101))
                    inspection.INS_InspectionDir = hi.HI101 == "G" ? 2 : 1;
                if (!String.IsNullOrEmpty(hi.HI103))
                    inspection.INS_Method = hi.HI103;
                if (!String.IsNullOrEmpty(hi.HI107))
                    inspection.INS_Cleaned = hi.HI107 == "J" ? 1 : 0;
                if (!String.IsNullOrEmpty(hi.HI109))
                    inspection.INS_Drainage = hi.HI109;
                if (!String.IsNullOrEmpty(hi.HI114))
                    inspection.INS_VideoMedia = hi.HI114;
                if (!String.IsNullOrEmpty(hi.HI115))
                    inspection.INS_PhotoRef = hi.HI115;
                if (!String.IsNullOrEmpty(hi.HI115))
                    inspection.INS_VideoRef = hi.HI115;
                if (!String.IsNullOrEmpty(hi.HI102))
                    inspection.INS_AxialRef = hi.HI102;
                if (!String.IsNullOrEmpty(hi.HI117))
                    inspection.INS_PhotoMedia = hi.HI117;
                if (!String.IsNullOrEmpty(hi.HI106))
                    inspection.INS_Weather = hi.HI106;
                if (!String.IsNullOrEmpty(hi.HI108))
                    inspection.INS_Temperature = hi.HI108;
                if (!String.IsNullOrEmpty(hi.HI110))
                    inspection.INS_StatWaterLevel = hi.HI110.ToDecimal();
                if (!String.IsNullOrEmpty(hi.HI204))
                    inspection.INS_EvalDate = DwaM150DateParser.ParseDateString(hi.HI204);
                if (!String.IsNullOrEmpty(hi.HI205))
                    inspection.INS_EvalType = hi.HI205;
                if (!String.IsNullOrEmpty(hi.HI201))
                    inspection.INS_Demand = hi.HI201;
                if (!String.IsNullOrEmpty(hi.HI999))
                    inspection.INS_Memo = hi.HI999;

                inspection.INS_Template_REF = vxModel.DefaultSecTemplateId;

                // Recomputed on every record, so an empty HI005 yields the default catalog even on
                // a reused inspection.
                inspection.INS_Catalog_REF = GetHI005(hi.HI005, vxModel.DefaultSecCatalogId); ;
                // The operator is resolved once per inspection; records merged later do not
                // replace it.
                if (!inspection.INS_Operator_REF.HasValue)
                    inspection.INS_Operator_REF = m_operatorBuilder.BuildHgOperator(hi, vxModel);

                // Observations are built after the fields are set, and they are what the reuse
                // check counts for the next matching record.
                this.m_secObsBuilder.BuildSecObs(hi, inspection, vxModel);

                this.m_hiParticipantBuilder.BuildHgClient(hi, inspection, vxModel);
                this.m_hiParticipantBuilder.BuildHgContractor(hi, inspection, vxModel);
                this.m_hiParticipantBuilder.BuildHgManager(hi, inspection, vxModel);

                this.m_equipmentBuilder.BuildHgEquipment(hi, inspection, vxModel);

                // Statistic rows are appended per record, so a merged record adds its rows next to
                // the earlier ones.
                this.BuildStat(hi, inspection, vxModel);

            }
        }

        /// <summary>
        /// Static, so one mapping is shared by every builder instance; the dictionary itself also
        /// serves as the lock object.
        /// </summary>
        private static Dictionary<Guid, string> _catalogStandardMappings = new Dictionary<Guid, string>();
        /// <summary>
        /// Runs only while the static table is empty; the fill runs under a lock.
        /// </summary>
        private void BuildCatalogMapping()
        {
            // The emptiness check sits inside the lock, so concurrent first calls cannot add the
            // same keys twice, which Dictionary.Add would reject with an exception.
            lock (_catalogStandardMappings)
            {
            if (_catalogStandardMappings.Count == 0)
            {
                _catalogStandardMappings.Add(Guid.Parse("{de011f8b-2197-4342-a39f-24d86ab48b3d}"), "ATVM143");
                _catalogStandardMappings.Add(Guid.Parse("{2ca57d14-a579-4fb1-a3b3-c5799350144b}"), "ISYBAU01");
                _catalogStandardMappings.Add(Guid.Parse("{fcf596a2-c27b-404c-9a8e-afbceb31d1d8}"), "ISYBAU96");
                _catalogStandardMappings.Add(Guid.Parse("{ac2c67f0-629a-41f9-b170-023a08a17b68}"), "DWAM149-2:2006");
                _catalogStandardMappings.Add(Guid.Parse("{d6852184-e331-4b5e-b43f-52c75fa4f482}"), "DWAM149-2:2013");
                _catalogStandardMappings.Add(Guid.Parse("{f79801e1-88eb-4774-abf8-08e65a54c667}"), "DWAM149-2:2006");
                _catalogStandardMappings.Add(Guid.Parse("{c0386b9e-b768-4686-a9e5-adfafa77aa40}"), "EN13508");
                _catalogStandardMappings.Add(Guid.Parse("{51119f6c-5a53-45ef-a9aa-1d2af5f2c4b5}"), "EN13508");
                _catalogStandardMappings.Add(Guid.Parse("{87c011c1-d1aa-4b77-9a15-e831d55bc28a}"), "EN13508");
            }
            }
        }

        /// <summary>
        /// Adds up to three SECSTAT rows tagged HYD, STR and OPE, each filled from a fixed triple
        /// of fields: highest grade, defect grade and total score. A row is created when any field
        /// in its triple is non-blank, and the blank ones are still passed through ToDecimal.
        /// Example: if only HI206 is "2", one HYD row is added, with its highest grade taken from
        /// "2".
        /// </summary>
        private void BuildStat(DATAHGHI hi, SECINSP inspection, ValvariaModelImport vxModel)
        {
            if (!String.IsNullOrWhiteSpace(hi.HI206) || !String.IsNullOrWhiteSpace(hi.HI212) || !String.IsNullOrWhiteSpace(hi.HI209))
            {
                var stat = new SECSTAT
                {
                    STA_PK = Guid.NewGuid(),
                    STA_Section_REF = inspection.SECTION.OBJ_PK,
                    STA_Inspection_FK = inspection.INS_PK,
                    STA_Type = "HYD",
                    STA_DefectGrade = hi.HI212.ToDecimal(),
                    STA_HighestGrade = hi.HI206.ToDecimal(),
                    STA_TotalScore = hi.HI209.ToDecimal()
                };

                vxModel.SectionStat.Add(stat);
            }

            if (!String.IsNullOrWhiteSpace(hi.HI207) || !String.IsNullOrWhiteSpace(hi.HI213) || !String.IsNullOrWhiteSpace(hi.HI210))
            {
                var stat = new SECSTAT
                {
                    STA_PK = Guid.NewGuid(),
                    STA_Section_REF = inspection.SECTION.OBJ_PK,
                    STA_Inspection_FK = inspection.INS_PK,
                    STA_Type = "STR",
                    STA_DefectGrade = hi.HI213.ToDecimal(),
                    STA_HighestGrade = hi.HI207.ToDecimal(),
                    STA_TotalScore = hi.HI210.ToDecimal()
                };

                vxModel.SectionStat.Add(stat);
            }

            if (!String.IsNullOrWhiteSpace(hi.HI208) || !String.IsNullOrWhiteSpace(hi.HI214) || !String.IsNullOrWhiteSpace(hi.HI211))
            {
                var stat = new SECSTAT
                {
                    STA_PK = Guid.NewGuid(),
                    STA_Section_REF = inspection.SECTION.OBJ_PK,
                    STA_Inspection_FK = inspection.INS_PK,
                    STA_Type = "OPE",
                    STA_DefectGrade = hi.HI214.ToDecimal(),
                    STA_HighestGrade = hi.HI208.ToDecimal(),
                    STA_TotalScore = hi.HI211.ToDecimal()
                };

                vxModel.SectionStat.Add(stat);
            }
        }
    }
}
