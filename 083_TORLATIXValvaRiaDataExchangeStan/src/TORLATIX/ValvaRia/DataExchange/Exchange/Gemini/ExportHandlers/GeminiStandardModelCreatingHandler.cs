/*
 * Builds the GEMINI standard export model from the export data held in a data-exchange context. It
 * walks the sections in sort order, and for each of a section's inspections it fills one
 * InspectionData through a chain of virtual Map methods. It then hands the finished model to
 * GeminiXmlNodeModelCreator and stores both the model and the media model back into the context.
 * The protected fields are set at the start of HandleRequestInternal and read by the Map methods,
 * so those methods depend on that run having happened first.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    public class GeminiStandardModelCreatingHandler : ModelCreatingHandler
    {
        protected DataExchangeExportConfig m_config;
        /// <summary>
        /// Collects photo media that MapObservations attaches through GeminiHelpers, and is written
        /// back to the context once every section is processed.
        /// </summary>
        protected MediaModel m_mediaModel;
        /// <summary>
        /// Read directly by MapParticipant, GetStandard, MapOperator and MapNodesFromSection
        /// instead of being passed to them.
        /// </summary>
        protected ValvariaModelExport _exportModel;

        public GeminiStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard is checked before any part of the model is read or built.
            EnsureStandardIsValid(context, "GEMINI", "GEMINI 235/2018");
            _exportModel = context.GetValvariaModel<ValvariaModelExport>();
            m_config = context.GetConfig<DataExchangeExportConfig>();
            var geminiStandardModel = new GeminiStandardModel();
            // Falls back to an empty MediaModel so photo attachment always has an instance to add
            // to.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            // Only the first project is used, and it is used for every inspection; it is null when
            // there are none, which the base MapProject ignores.
            var project = _exportModel.Projects.FirstOrDefault();
            foreach (var section in _exportModel.Sections.OrderBy(sec => sec.OBJ_SortOrder))
            {
                // Sections with no matching inspection add nothing to the model.
                var filteredSecinsps = _exportModel.SectionInspections.Where(insp =>
                    insp.INS_Section_FK == section.OBJ_PK);

                foreach (var secinsp in filteredSecinsps)
                {
                      // Only direction value 2 makes an inspection not downstream; every other
                      // value, including unexpected ones, counts as downstream, and
                      // MapNodesFromSection later reads this flag.
                      var inspection = new InspectionData
                        { IsDownstreamInspection = secinsp.INS_InspectionDir != 2 };

                    // A job is optional; without one, Workorder and OrderID are simply not
                    // written.
                    var job = GeminiHelpers.GetRelatedJob(_exportModel, secinsp);
                    if (job != null)
                    {
                        MapJob(job, inspection);
                    }

                    MapProject(inspection, project);
                    MapInspection(inspection, secinsp);
                    MapSection(section, inspection);
                    MapObservations(_exportModel, secinsp, inspection);
                    MapInspectionInclination(inspection, secinsp);
                    MapParticipant(secinsp, inspection);
                    MapOperator(secinsp, inspection);

                    geminiStandardModel.SectionInspection.Add(inspection);
                }
            }

            GeminiXmlNodeModelCreator.Create(context, geminiStandardModel);

            context.SetMediaModel(m_mediaModel);
            context.SetStandardModel(geminiStandardModel);
        }

        /// <summary>
        /// Empty hook that subclasses can override to copy project fields.
        /// </summary>
        protected virtual void MapProject(InspectionData inspection, PROJECT project)
        {
        }

        protected virtual void MapObservations(ValvariaModelExport exportModel, SECINSP secinsp,
            InspectionData inspection)
        {
            // Observations with OBS_Deleted set are skipped, and the rest keep their OBS_SortOrder
            // order.
            foreach (var observation in exportModel.SectionObservations
                .Where(f => f.OBS_Inspection_FK == secinsp.INS_PK && !f.OBS_Deleted.HasValue)
                .OrderBy(t => t.OBS_SortOrder)
                .ToList())
            {
                var gObservation = new ObservationsData();

                // Two decimals in the current culture, so 12.5 becomes "12.50".
                gObservation["Distance"] =
                    observation.OBS_Distance.ToString("0.00");
                gObservation["Observation"] = observation.OBS_OpCode;
                gObservation["Type"] = GeminiHelpers.GetContDefectValue(observation);
                gObservation["ClockPos"] = observation.OBS_ClockPos1.ToString();
                gObservation["Rank"] = observation.OBS_RateValue.ToString();
                gObservation["Photo"] = GeminiHelpers.AttachPhotoMedia(
                    m_mediaModel, exportModel, m_config, observation);
                gObservation["VideoPos"] = observation.OBS_TimeCtr;
                // The memo is appended after a space only when present, so "Crack" with memo
                // "left" gives "Crack left", and with an empty memo gives "Crack".
                gObservation["Comment"] = observation.OBS_Observation + (string.IsNullOrEmpty(observation.OBS_Memo)
                    ? string.Empty
                    : " " + observation.OBS_Memo);

                inspection.Observations.Add(gObservation);
            }
        }


        protected virtual void MapParticipant(SECINSP secinsp, InspectionData inspection)
        {
            // A missing participant or field becomes an empty string rather than null.
            inspection.Data["Employer"] = GeminiHelpers.GetParticipantField(
                _exportModel, secinsp, "CLI", p => p.P_Name1) ?? string.Empty;
            inspection.Data["EmployerComment"] = GeminiHelpers.GetParticipantField(
                _exportModel, secinsp, "CLI", p => p.P_MemoExt) ?? string.Empty;
        }

        protected virtual void MapInspection(InspectionData inspection, SECINSP secinsp)
        {
            var damageScore = GeminiHelpers.GetDamageScore(secinsp);
            inspection.Data["CodeSystem"] = GetStandard(secinsp);
            inspection.Data["Purpose"] = secinsp.INS_Purpose;
            inspection.Data["Weather"] = secinsp.INS_Weather;
            // A missing score becomes 0, and the "0" format rounds to a whole number, so 3.6 is
            // written as "4".
            inspection.Data["DamageScore"] = string.Format("{0:0}", damageScore.GetValueOrDefault());
            inspection.Data["ArchiveRef"] = secinsp.INS_OrderNumber;
            inspection.Data["Comment"] = secinsp.INS_Memo;
            // When INS_Cleaned is null, PreWashed is left out; 0 gives "N" and any other value
            // gives "J".
            if (secinsp.INS_Cleaned != null)
            {
                inspection.Data["PreWashed"] = secinsp.INS_Cleaned == 0 ? "N" : "J";
            }

            if (secinsp.INS_StartDate != null)
            {
                // Invariant culture keeps the dotted year.month.day layout the same on every
                // machine.
                inspection.Data["Date"] = secinsp.INS_StartDate.Value.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Turns the inspection's catalog into the CodeSystem text, or returns an empty string when
        /// no catalog matches INS_Catalog_REF.
        /// </summary>
        private string GetStandard(SECINSP secinsp)
        {
            var catalog = _exportModel
                .CatalogDirs.FirstOrDefault(cdir => cdir.CDIR_PK == secinsp.INS_Catalog_REF);
            if (catalog == null)
                return string.Empty;
            if (catalog.CDIR_BaseType ==
                "NORVAR")
            {
                // Keeps the text after the first hyphen, so "A-B" gives "B"; with no hyphen,
                // IndexOf returns -1, the start becomes 0 and the whole custom type is returned.
                return catalog.CDIR_CustomType.Substring(catalog.CDIR_CustomType.IndexOf("-") + 1);
            }

            // Other catalogs join base and custom type, so "ABC" and "DEF" give "ABC_DEF".
            return catalog.CDIR_BaseType + "_" + catalog.CDIR_CustomType;
        }

        public virtual void MapInspectionInclination(InspectionData inspection, SECINSP secinsp)
        {
            // A detached entity has no context to load its related measurements from, so no
            // inclination is written.
            if (secinsp.EntityState == System.Data.Entity.EntityState.Detached)
                return;
            if (!secinsp.SECMES.IsLoaded)
            {
                secinsp.SECMES.Load();
            }

            // Only the first non-deleted measurement is used.
            var mes =
                secinsp.SECMES.FirstOrDefault(t => !t.MES_Deleted.HasValue);

            if (mes == null)
                return;

            if (!mes.SECMP.IsLoaded)
            {
                mes.SECMP.Load();
            }

            // Non-deleted points in MP_SortOrder order, reduced to their X and Y values.
            var mps =
                mes.SECMP.Where(t => !t.MP_Deleted.HasValue)
                    .OrderBy(t => t.MP_SortOrder)
                    .Select(t => new {X = t.MP_X_Value, Y = t.MP_Y_Value}).ToList();

            if (mps.Count > 0)
            {
                // A header key comes first, then one key per point numbered from 1; points (0,0)
                // and (12.5,-0.3) give Profile1 "0.00;0.00" and Profile2 "12.50;-0.30".
                inspection.InclinationData["Profile"] = "Distance;RelativeHeight";

                for (var i = 1; i <= mps.Count; i++)
                {
                    inspection.InclinationData["Profile" + i] =
                        string.Format("{0:0.00};{1:0.00}", mps[i - 1].X, mps[i - 1].Y);
                }
            }
        }

        protected virtual void MapSection(SECTION section, InspectionData inspection)
        {
            inspection.Data["PipeID"] = section.OBJ_Key;
            inspection.Data["Street"] = section.OBJ_Street;
            inspection.Data["PipeFeature"] = section.OBJ_SectionType;
            inspection.Data["Material"] = section.OBJ_Material;
            inspection.Data["PipeForm"] = section.OBJ_Shape;
            MapNodesFromSection(section, inspection);
            // The "#" format drops decimals, so 300.0 gives "300", and 0 gives an empty string.
            if (section.OBJ_Size1 != null)
                inspection.Data["Dimension"] = section.OBJ_Size1.ToString("#");

            if (section.OBJ_Size2 != null)
                inspection.Data["VerticalDim"] = section.OBJ_Size2.ToString("#");

            if (section.OBJ_Length != null)
                inspection.Data["PipeLength"] = section.OBJ_Length.ToString("0.00");
        }

        protected virtual void MapOperator(SECINSP secinsp, InspectionData inspection)
        {
            var @operator = GeminiHelpers.GetRelatedOperator(_exportModel, secinsp);
            if (@operator == null)
                return;
            // Keys of three or more characters are cut to three and upper-cased ("abcd" gives
            // "ABC"); shorter keys are kept as they are, without upper-casing ("ab" stays "ab").
            inspection.Data["Signature"] = @operator.OP_Key.Length >= 3
                ? @operator.OP_Key.Substring(0, 3).ToUpper()
                : @operator.OP_Key;
        }

        protected virtual void MapNodesFromSection(SECTION section, InspectionData inspection)
        {
            // The inspection direction decides which node the helper returns as start point; a
            // null or empty key leaves the field unset.
            var fromNodeKey =
                GeminiHelpers.GetFromNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            if (!string.IsNullOrEmpty(fromNodeKey))
                inspection.Data["FromPointNo"] = fromNodeKey;

            var toNodeKey =
                GeminiHelpers.GetToNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            if (!string.IsNullOrEmpty(toNodeKey))
                inspection.Data["ToPointNo"] = toNodeKey;
        }

        /// <summary>
        /// Copies the job key and number into the inspection's order fields.
        /// </summary>
        protected virtual void MapJob(JOB job, InspectionData inspection)
        {
            inspection.Data["Workorder"] = job.JOB_Key;
            inspection.Data["OrderID"] = job.JOB_Number;
        }
    }
}
