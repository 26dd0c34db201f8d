/*
 * Turns the exported entity model into a GeminiStandardModel that the file export handler can
 * write. It walks sections in sort order and, for each section, every inspection linked to it.
 * Each inspection becomes one SectionInspectionData, filled with string fields from the job,
 * inspection, section, participant and operator, plus observation rows and an inclination profile.
 * Photo copies are queued in a media model as a side effect. At the end the XML model creator runs
 * over the result, and the media model and standard model are both stored back in the context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    internal class GeminiStandardModelCreatingHandler : DataExchangeHandler
    {
        #region Constants

        /// <summary>
        /// This constant is the key of the photo column in each observation row, so it also becomes
        /// the header name for that column.
        /// </summary>
        private const string PhotoSubDirectory = "Photo";

        #endregion

        #region Data Memebers

        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Collects photo copy jobs while observations are mapped. It is written back to the
        /// context once all inspections are done.
        /// </summary>
        private MediaModel m_mediaModel;

        #endregion

        protected ValvariaModelExport _exportModel;

        public GeminiStandardModelCreatingHandler(DataExchangeHandler successor) :
            base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "GEMINI", "GEMINI 235/2018");

            _exportModel = context.GetValvariaModel<ValvariaModelExport>();
            m_config = context.GetConfig<DataExchangeExportConfig>();

            var model = new GeminiStandardModel();
            // Starts from any media model already in the context, so renamings and files from
            // earlier handlers are kept and added to.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            //Get related Project of section inspections
            var project = _exportModel.Projects.FirstOrDefault();

            //Iterate all the section inspections
            foreach (var section in _exportModel.Sections.OrderBy(sec => sec.OBJ_SortOrder))
            {
                // Inspections are grouped under their section, so the output order follows section
                // sort order rather than inspection order.
                foreach (var secInspection in _exportModel.SectionInspections.Where(insp => insp.INS_Section_FK == section.OBJ_PK))
                {
                    var inspection = new SectionInspectionData
                    {
                        IsDownstreamInspection = secInspection.INS_InspectionDir !=2
                    };


                    //Get related job
                    var job = GeminiHelpers.GetRelatedJob(_exportModel, secInspection);
                    if (job != null)
                    {
                        MapJob(job, inspection);
                    }

                    //Mapping Project
                    MapProject(inspection, project);

                    //Mapping Inspection level data 
                    MapInspection(inspection, secInspection);

                    //Mapping Section data
                    MapSection(section, inspection);

                    //Mapping Observation and attached photos
                    MapObservations(_exportModel, secInspection, inspection);

                    //Mapping Inspection Inclination with microsurvey data
                    MapInspectionInclination(inspection, secInspection);

                    //Mapping Participant
                    MapParticipant(secInspection, inspection);

                    //Mapping Operator
                    MapOperator(secInspection, inspection);

                    model.SectionInspection.Add(inspection);
                }
            }

            // Runs over the finished model before it is stored in the context, so it sees every
            // mapped inspection.
            GeminiXmlModelCreator.Create(context, model);

            context.SetMediaModel(m_mediaModel);
            context.SetStandardModel(model);
        }

        /// <summary>
        /// Does nothing here. It is an override point for subclasses that need project fields.
        /// </summary>
        protected virtual void MapProject(SectionInspectionData inspection, PROJECT project)
        {
        }

        protected virtual void MapObservations(ValvariaModelExport exportModel, SECINSP secinsp, SectionInspectionData inspection)
        {
            // Deleted observations, those with OBS_Deleted set, are skipped, and the rest follow
            // OBS_SortOrder. Every row sets the same keys in the same order, which the
            // header-from-first-row logic in the writer relies on.
            foreach (var observation in exportModel.SectionObservations
                .Where(f => f.OBS_Inspection_FK == secinsp.INS_PK && !f.OBS_Deleted.HasValue)
                .OrderBy(t => t.OBS_SortOrder).ToList())
            {
                var row = new ObservationsData();
                row["Distance"] = observation.OBS_Distance.ToString("0.00");
                row["Observation"] = observation.OBS_OpCode;
                row["Type"] = GeminiHelpers.GetContDefectValue(observation);
                row["ClockPos"] = observation.OBS_ClockPos1.ToString();
                row["Rank"] = observation.OBS_RateValue.ToString();
                row[PhotoSubDirectory] = AttachPhotoMedia(exportModel, observation);
                row["VideoPos"] = observation.OBS_TimeCtr;
                // The memo is appended after a single space only when it is not empty. For
                // example, "Crack" plus memo "wide" gives "Crack wide", and with no memo it gives
                // "Crack".
                row["Comment"] = observation.OBS_Observation +
                                    (string.IsNullOrEmpty(observation.OBS_Memo) ?
                                        string.Empty : (" " + observation.OBS_Memo));
                inspection.Observations.Add(row);
            }
        }

        /// <summary>
        /// Returns the photo file name to put in the observation row and queues a copy from the
        /// project's Picture\Sec folder into a Photo folder beside the export file. It returns
        /// empty when media export is NO_DATA or the observation has no photo, and then no copy is
        /// queued.
        /// </summary>
        protected string AttachPhotoMedia(
            ValvariaModelExport exportModel,
            SECOBS observation)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.NO_DATA)
                return string.Empty;

            string fileName = GeminiHelpers.GetPhotoName(exportModel, observation.OBS_PK);
            if (string.IsNullOrEmpty(fileName))
                return string.Empty;

            //Check Media Renaming first
            string targetName = GetTargetFileName(fileName);

            string photoDirectory = Path.GetDirectoryName(m_config.ExportFileName);
            var media = new MediaFileModel
            {
                InputFile = Path.Combine(m_config.ProjectPath, "Picture\\Sec",fileName),
                OutputFile = Path.Combine(photoDirectory, "Photo", targetName),
            };

            m_mediaModel.Files.Add(media);

            return targetName;
        }

        /// <summary>
        /// Applies a media renaming that matches on the file name part only. For example, source
        /// "sub\a.jpg" with a renaming from "a.jpg" to "b.jpg" gives "sub\b.jpg". Without a match,
        /// or with an empty target, the name is returned unchanged.
        /// </summary>
        private string GetTargetFileName(string sourceName)
        {
            //Check Media Renaming first
            string oldName = Path.GetFileName(sourceName);

            var renamedFile = m_mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == oldName);
            if (renamedFile == null ||
                    string.IsNullOrEmpty(renamedFile.TargetName))
            {
                return sourceName;
            }

            return sourceName.Replace(oldName, renamedFile.TargetName);
        }

        protected virtual void MapParticipant(SECINSP secinsp, SectionInspectionData inspection)
        {
            // A missing participant value becomes an empty string, which the text writer then
            // leaves out.
            inspection.Data["Employer"] = GeminiHelpers.GetParticipantField(_exportModel, secinsp, "CLI", p => p.P_Name1) ?? string.Empty;
            inspection.Data["EmployerComment"] = GeminiHelpers.GetParticipantField(_exportModel, secinsp, "CLI", p => p.P_MemoExt) ?? string.Empty;
        }

        protected virtual void MapInspection(SectionInspectionData inspection, SECINSP secinsp)
        {
            var damageScore = GeminiHelpers.GetDamageScore(secinsp);

            inspection.Data["CodeSystem"] = GetStandard(secinsp);
            inspection.Data["Purpose"] = secinsp.INS_Purpose;
            inspection.Data["Weather"] = secinsp.INS_Weather;
            // A missing damage score is written as "0". Otherwise the value is formatted with no
            // decimal places.
            inspection.Data["DamageScore"] = string.Format("{0:0}", damageScore.GetValueOrDefault());
            inspection.Data["ArchiveRef"] = secinsp.INS_OrderNumber;
            inspection.Data["Comment"] = secinsp.INS_Memo;
            if (secinsp.INS_Cleaned != null)
            {
                // Any non-zero cleaned value maps to "J", and 0 maps to "N". If the value is null,
                // the key is not set.
                inspection.Data["PreWashed"] = secinsp.INS_Cleaned == 0 ? "N" : "J";
            }

            if (secinsp.INS_StartDate.HasValue)
            {
                // The invariant culture fixes the dots as separators, for example "2020.03.07".
                inspection.Data["Date"] = secinsp.INS_StartDate.Value.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A NORVAR catalog yields the custom type after its first "-", so "X-ABC" gives "ABC", and
        /// a value with no "-" is returned whole. Other catalogs give "BASE_CUSTOM". Without a
        /// matching catalog the result is empty.
        /// </summary>
        private string GetStandard(SECINSP secinsp)
        {
            var catalog = _exportModel.CatalogDirs.FirstOrDefault(cdir => cdir.CDIR_PK == secinsp.INS_Catalog_REF);
            if (catalog == null)
                return string.Empty;

            if(catalog.CDIR_BaseType == "NORVAR")
            {
                return catalog.CDIR_CustomType.Substring(catalog.CDIR_CustomType.IndexOf("-") + 1);
            }

            return catalog.CDIR_BaseType + "_" + catalog.CDIR_CustomType;
        }

        public virtual void MapInspectionInclination(
            SectionInspectionData inspection,
            SECINSP secinsp)
        {
            //If inspection is detached don't need to get microsurvey data
            if (secinsp.EntityState == System.Data.Entity.EntityState.Detached)
                return;

            //Check microsurvey data was loaded
            if (!secinsp.SECMES.IsLoaded)
                secinsp.SECMES.Load();

            // Only the first microsurvey that is not deleted is used.
            var secMicrosurvey = secinsp.SECMES.FirstOrDefault(t => !t.MES_Deleted.HasValue);

            if (secMicrosurvey == null)
                return;

            if (!secMicrosurvey.SECMP.IsLoaded)
                secMicrosurvey.SECMP.Load();

            List<Tuple<decimal?, decimal?>> inclinations
                = secMicrosurvey.SECMP.Where(t => !t.MP_Deleted.HasValue)
                    .OrderBy(t => t.MP_SortOrder)
                        .Select(t => new Tuple<decimal?, decimal?>(t.MP_X_Value, t.MP_Y_Value)).ToList();

            if (inclinations.Count > 0)
            {
                // The "Profile" header line is added only when at least one point exists. Points
                // are numbered from 1 in MP_SortOrder order.
                inspection.InclinationData["Profile"] = "Distance;RelativeHeight";
                for (int i = 1; i <= inclinations.Count; i++)
                {
                    // Each point is written with two decimals, so (1.5, -0.02) becomes
                    // "1.50;-0.02". A null coordinate formats as an empty field.
                    inspection.InclinationData["Profile" + i.ToString()] = string.Format("{0:0.00};{1:0.00}", inclinations[i - 1].Item1, inclinations[i - 1].Item2);
                }
            }

        }

        protected virtual void MapSection(SECTION section, SectionInspectionData inspection)
        {
            inspection.Data["PipeID"] = section.OBJ_Key;
            inspection.Data["Street"] = section.OBJ_Street;
            inspection.Data["PipeFeature"] = section.OBJ_SectionType;
            inspection.Data["Material"] = section.OBJ_Material;
            inspection.Data["PipeForm"] = section.OBJ_Shape;

            MapNodesFromSection(section, inspection);

            // When a size or length has no value, its key is never set, and Print then omits the
            // line.
            if (section.OBJ_Size1.HasValue)
            {
                inspection.Data["Dimension"] = section.OBJ_Size1.ToString("#");
            }
            if (section.OBJ_Size2.HasValue)
            {
                inspection.Data["VerticalDim"] = section.OBJ_Size2.ToString("#");
            }
            if (section.OBJ_Length.HasValue)
            {
                inspection.Data["PipeLength"] = section.OBJ_Length.ToString("0.00");
            }
        }

        protected virtual void MapOperator(SECINSP secinsp, SectionInspectionData inspection)
        {
            var relatedOperator = GeminiHelpers.GetRelatedOperator(_exportModel, secinsp);
            if (relatedOperator == null)
                return;

            // Keys of three or more characters are cut to the first three and uppercased, so
            // "abcd" becomes "ABC". Shorter keys are kept as they are, without uppercasing.
            inspection.Data["Signature"] = relatedOperator.OP_Key.Length >= 3 ? relatedOperator.OP_Key.Substring(0, 3).ToUpper() : relatedOperator.OP_Key;
        }

        protected virtual void MapNodesFromSection(SECTION section, SectionInspectionData inspection)
        {
            //Get related junction for secondary key fromto node
            string value = GeminiHelpers.GetFromNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            // Empty node keys are not stored, so the From or To line is left out of the file.
            if (!string.IsNullOrEmpty(value))
            {
                inspection.Data["FromPointNo"] = value;
            }

            value = GeminiHelpers.GetToNodeKey(_exportModel, section, inspection.IsDownstreamInspection);
            if (!string.IsNullOrEmpty(value))
            {
                inspection.Data["ToPointNo"] = value;
            }
        }

        protected virtual void MapJob(JOB job, SectionInspectionData inspection)
        {
            inspection.Data["Workorder"] = job.JOB_Key;
            // OrderID is the one field the text writer prints even when it is empty. It is set
            // only when a related job exists.
            inspection.Data["OrderID"] = job.JOB_Number;
        }
    }
}
