/*
 * Maps the file Lk part of an IsyBau0196 standard model into the import model. The first project
 * and job are reused, or created when missing, and the headers are handed to the creator. Then all
 * access points are built, followed by all laterals. HandleRequestInternal has to run first, since
 * the mapping reads the context and model from the fields it sets. Each entity is built by the
 * IIsyBauFromFileLkCreator.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauCommonVxModelMappingTypeLkHandler : VxModelMappingHandler
    {
        /// <summary>
        /// These fields are valid only after HandleRequestInternal has stored them for the current
        /// request.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;

        public IsyBauCommonVxModelMappingTypeLkHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;
            EnsureValvariaModelNotNull(m_model);
        }

        public void MapStandardModelToValvariaModel(IIsyBauFromFileLkCreator fileLkCreator, IsyBau0196StandardModel standardModel)
        {
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            fileLkCreator.FillProject(standardModel.FileLk.HeaderA, standardModel.FileLk.HeaderB);

            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                // create job
                job = CreateProjectJob(m_context);
                m_model.Jobs.Add(job);
            }

            CreateAccessPoints(fileLkCreator, standardModel);
            CreateSections(fileLkCreator, standardModel);
        }

        private void CreateAccessPoints(IIsyBauFromFileLkCreator fileLkCreator, IsyBau0196StandardModel standardModel)
        {
            // A null access point list is skipped without error.
            if (standardModel.FileLk.AccessPoints == null)
                return;

            foreach (var block in standardModel.FileLk.AccessPoints)
            {
                fileLkCreator.CreateAccessPoint(block);
            }
        }

        private void CreateSections(IIsyBauFromFileLkCreator fileLkCreator, IsyBau0196StandardModel standardModel)
        {
            // Despite the method name, this walks the laterals of FileLk and passes each to
            // CreateLateral, after all access points exist.
            if (standardModel.FileLk.Laterals == null)
                return;

            foreach (var block in standardModel.FileLk.Laterals)
            {
                fileLkCreator.CreateLateral(block);
            }
        }
    }
}
