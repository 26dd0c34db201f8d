/*
 * Turns the file H part of an IsyBau0196 standard model into import entities. The first project
 * and job are reused, or created if missing, and the headers go to the creator. Then every section
 * of every inspection becomes a SECTION, a SECINSP and its observations with pictures.
 * HandleRequestInternal must run first, since it stores the context, model and config that the
 * mapping reads from fields. The IIsyBauFromFileHCreator builds each entity, while this class
 * fixes the order and decides which observation a remark or picture belongs to.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauCommonVxModelMappingTypeHHandler : VxModelMappingHandler
    {
        /// <summary>
        /// These fields are filled per request by HandleRequestInternal, so calling the mapping
        /// before it leaves m_model null and fails on its first access.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;
        private DataExchangeImportConfig m_config;

        public IsyBauCommonVxModelMappingTypeHHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            EnsureValvariaModelNotNull(m_model);
        }

        public void MapStandardModelToValvariaModel(IIsyBauFromFileHCreator fileHCreator, IsyBau0196StandardModel standardModel)
        {
            // Only the first project counts, and one is created only when the model has none.
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            fileHCreator.FillProject(standardModel.FileH.HeaderA, standardModel.FileH.HeaderB);

            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                // create job
                job = CreateProjectJob(m_context);
                m_model.Jobs.Add(job);
            }

            CreateSectionAndInspection(fileHCreator, standardModel);
        }

        internal void CreateSectionAndInspection(IIsyBauFromFileHCreator fileHCreator, IsyBau0196StandardModel standardModel)
        {
            // Inspections with a null Sections list are skipped.
            foreach (var record1 in standardModel.FileH.Inspections.Where(x => x.Sections != null))
            {
                // Create sections

                foreach (var record2 in record1.Sections)
                {
                    SECTION section = fileHCreator.CreateSection(record1, record2);
                    SECINSP inspection = fileHCreator.CreateInspection(record1, record2, section);

                    // Create all observations assigned to this section

                    CreateObservations(fileHCreator, record2, inspection);
                }
            }
        }

        private void CreateObservations(IIsyBauFromFileHCreator fileHCreator, FileHRecord2 record2, SECINSP inspection)
        {
            // Observation
            if (record2.Observations == null)
                return;

            SECOBS prevObservation = null;
            // Pictures are read from FOTOH beside the import file, so data\in.txt gives
            // data\FOTOH.
            var sourceFolder = Path.Combine(Path.GetDirectoryName(m_config.ImportFileName), "FOTOH");
            foreach (var record4 in record2.Observations)
            {
                // II is a remark: it overwrites the memo of the last observation and makes no
                // picture. With no observation yet, it is treated as an ordinary record.
                if (record4.OpCode == "II" && prevObservation != null)
                {
                    // Remark 
                    prevObservation.OBS_Memo = record4.Remarks;
                    continue;
                }

                // FOTO adds only a picture to the last observation. For example, codes A, II,
                // FOTO, B give observation A with its memo and two pictures, then B with one.
                if (record4.OpCode != "FOTO")
                    prevObservation = fileHCreator.CreateObservation(record4, inspection);

                // Picture
                SECOBSMM picture = fileHCreator.CreatePicture(record4, prevObservation);
                AddMediaToImport(m_context, sourceFolder, picture);
            }
        }
    }
}
