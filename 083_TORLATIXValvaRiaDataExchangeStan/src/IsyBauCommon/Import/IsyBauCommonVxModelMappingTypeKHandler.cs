/*
 * Maps the file K part of an IsyBau0196 standard model into the import model. The first existing
 * project and job are reused, or created if missing, and the headers are passed to the creator.
 * Then all nodes and, after them, all sections are built. HandleRequestInternal must run first
 * because it stores the context and import model in fields that the mapping reads. Entity
 * construction is left to the IIsyBauFromFileKCreator, and this class only fixes the order of
 * calls.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using TORLATIX.ValvaRia.Data.EF;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauCommonVxModelMappingTypeKHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Both fields are set per request by HandleRequestInternal.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;

        public IsyBauCommonVxModelMappingTypeKHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;
            EnsureValvariaModelNotNull(m_model);
        }

        public void MapStandardModelToValvariaModel(IIsyBauFromFileKCreator fileKCreator, IsyBau0196StandardModel standardModel)
        {
            // A project is created only when the model has none; FillProject runs either way.
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            fileKCreator.FillProject(standardModel.FileK.HeaderA, standardModel.FileK.HeaderB);

            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                // create job
                job = CreateProjectJob(m_context);
                m_model.Jobs.Add(job);
            }

            CreateNodes(fileKCreator, standardModel);
            CreateSections(fileKCreator, standardModel);
        }

        private void CreateNodes(IIsyBauFromFileKCreator fileKCreator, IsyBau0196StandardModel standardModel)
        {
            // A null node list means nothing to create and is not treated as an error.
            if (standardModel.FileK.Nodes == null)
                return;

            foreach (var block in standardModel.FileK.Nodes)
            {
                // For each node block the order is: the node, then cover, shacht and channel from
                // Record2 and from Record3, and CreateAcc only from Record3.
                fileKCreator.CreateNode(block);
                fileKCreator.CreateCover(block.Record2);
                fileKCreator.CreateCover(block.Record3);
                fileKCreator.CreateShacht(block.Record2);
                fileKCreator.CreateShacht(block.Record3);
                fileKCreator.CreateChannel(block.Record2);
                fileKCreator.CreateChannel(block.Record3);
                fileKCreator.CreateAcc(block.Record3);
            }
        }

        private void CreateSections(IIsyBauFromFileKCreator fileKCreator, IsyBau0196StandardModel standardModel)
        {
            // Sections are created only after every node, and a null list is skipped.
            if (standardModel.FileK.Sections == null)
                return;

            foreach (var block in standardModel.FileK.Sections)
            {
                fileKCreator.CreateSection(block);
            }
        }
    }
}
