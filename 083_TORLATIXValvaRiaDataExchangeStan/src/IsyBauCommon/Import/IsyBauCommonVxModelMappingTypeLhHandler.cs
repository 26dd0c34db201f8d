/*
 * Turns the file Lh part of an IsyBau0196 standard model into import entities. The first project
 * and job are reused, or created if missing, and the headers go to the creator. Then each lateral
 * of each inspection becomes a SECTION via CreateLateral, a SECINSP bound to it, and its
 * observations with pictures. HandleRequestInternal must run before
 * MapStandardModelToValvariaModel, because the mapping reads the context, model and config from
 * fields it sets. Entity construction is left to the IIsyBauFromFileLhCreator, and this class
 * decides the order and which observation each remark or picture attaches to.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauCommonVxModelMappingTypeLhHandler : VxModelMappingHandler
    {
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;
        private DataExchangeImportConfig m_config;

        public IsyBauCommonVxModelMappingTypeLhHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            EnsureValvariaModelNotNull(m_model);
            // The context is stored only after the model check has returned.
            m_context = context;
        }

        public void MapStandardModelToValvariaModel(IIsyBauFromFileLhCreator fileLhCreator, IsyBau0196StandardModel standardModel)
        {
            // A project is created only if the model holds none; otherwise the first is reused,
            // and FillProject runs in both cases.
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            fileLhCreator.FillProject(standardModel.FileLh.HeaderA, standardModel.FileLh.HeaderB);

            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                // create job
                job = CreateProjectJob(m_context);
                m_model.Jobs.Add(job);
            }

            CreateLateralAndInspection(fileLhCreator, standardModel);
        }

        private void CreateLateralAndInspection(IIsyBauFromFileLhCreator fileLhCreator, IsyBau0196StandardModel standardModel)
        {
            // Inspections whose Laterals list is null are skipped.
            foreach (var record1 in standardModel.FileLh.Inspections.Where(x => x.Laterals != null))
            {
                // Create sections

                foreach (var record2 in record1.Laterals)
                {
                    SECTION section = fileLhCreator.CreateLateral(record1, record2);
                    SECINSP inspection = fileLhCreator.CreateInspection(record1, record2, section);

                    // Create all observations assigned to this section

                    CreateObservations(fileLhCreator, record2, inspection);
                }
            }
        }

        private void CreateObservations(IIsyBauFromFileLhCreator fileLhCreator, FileLhRecord2 record2, SECINSP inspection)
        {
            // Observation
            if (record2.Observations == null)
                return;

            SECOBS prevObservation = null;
            // Photos are looked up in FOTOLH next to the import file, so data\in.txt gives
            // data\FOTOLH.
            var sourceFolder = Path.Combine(Path.GetDirectoryName(m_config.ImportFileName), "FOTOLH");
            foreach (var record4 in record2.Observations)
            {
                // Remark records (II) overwrite the memo of the most recent observation, so of two
                // in a row the last wins, and they create no picture.
                if (record4.OpCode == "II" && prevObservation != null)
                {
                    // Remark 
                    prevObservation.OBS_Memo = record4.Remarks;
                    continue;
                }

                // FOTO records only add a picture to the previous observation, which is null when
                // FOTO comes first. Every other code starts a new observation.
                if (record4.OpCode != "FOTO")
                    prevObservation = fileLhCreator.CreateObservation(record4, inspection);

                // Picture
                SECOBSMM picture = fileLhCreator.CreatePicture(record4, prevObservation);
                AddMediaToImport(m_context, sourceFolder, picture);
            }
        }
    }
}
