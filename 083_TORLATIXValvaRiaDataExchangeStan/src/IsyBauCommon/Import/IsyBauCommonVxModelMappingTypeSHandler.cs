/*
 * Turns a parsed S-file standard model into entries of the import model. HandleRequestInternal
 * copies the import model, the import config and the context from the exchange context into
 * fields, and it prepares the directory provider. MapStandardModelToValvariaModel then uses those
 * fields. It makes sure one project and one job exist and lets the creator fill the project from
 * the two headers. Then it walks every inspection node to build work nodes, inspections,
 * observations and photo documents. The handler step must run before the mapping, because the
 * mapping reads fields that only the handler step sets.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauCommonVxModelMappingTypeSHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Checks for and lists the photo folder during mapping; it is initialised from the context
        /// in HandleRequestInternal before any listing.
        /// </summary>
        private readonly IDirectoryProvider _directoryProvider;

        /// <summary>
        /// These three fields stay null until HandleRequestInternal has run.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;
        private DataExchangeImportConfig m_config;

        public IsyBauCommonVxModelMappingTypeSHandler(DataExchangeHandler successor, IDirectoryProvider directoryProvider)
            : base(successor)
        {
            _directoryProvider = directoryProvider;
        }

        /// <summary>
        /// Only captures context state; MapStandardModelToValvariaModel relies on these fields, so
        /// it must run after this handler has processed the request.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();

            // This must run before CreateNodeAndInspections calls DirectoryExists and
            // GetFilesNames.
            _directoryProvider.InitDirectoryProvider(context);

            m_context = context;
            EnsureValvariaModelNotNull(m_model);
        }

        public void MapStandardModelToValvariaModel(IIsyBauFromFileSCreator fileSCreator, IsyBau0196StandardModel standardModel)
        {
            // The first existing project is reused, and one is created and added only when the
            // model has none, so mapping into a model that already has a project adds no second
            // one.
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            // This runs once the model is known to hold a project, and it takes both headers of
            // the S-file.
            fileSCreator.FillProject(standardModel.FileS.HeaderA, standardModel.FileS.HeaderB);

            // Like the project, the first existing job is reused and a new one is added only when
            // the list is empty.
            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                job = CreateProjectJob(m_context, 0);
                m_model.Jobs.Add(job);
            }

            CreateNodeAndInspections(fileSCreator, standardModel);
        }

        private void CreateNodeAndInspections(IIsyBauFromFileSCreator fileSCreator, IsyBau0196StandardModel standardModel)
        {
            // Inspections whose Nodes list is null are skipped. Each node of the rest yields one
            // work node, one inspection bound to that work node, and that node's observations, in
            // this order, because each step needs the result of the one before.
            foreach (var inspection in standardModel.FileS.Inspections.Where(x => x.Nodes != null))
            {
                foreach (var node in inspection.Nodes)
                {
                    var worknode = fileSCreator.CreateNode(inspection, node);
                    var nodinsp = fileSCreator.CreateInspection(inspection, node, worknode);
                    CreateObservations(fileSCreator, node, nodinsp);

                    // The photo folder is the FOTOS subfolder beside the import file, for example
                    // C:\in\data.txt gives C:\in\FOTOS. The value is the same for every node.
                    var folder = Path.Combine(Path.GetDirectoryName(m_config.ImportFileName), "FOTOS");
                    if (_directoryProvider.DirectoryExists(folder))
                    {
                        // The pattern keeps files whose names start with the node key, for example
                        // key S001 matches S001_1.jpg. Each match becomes a document on the work
                        // node and is added to the context's media model.
                        foreach (string filename in _directoryProvider.GetFilesNames(folder, node.NodeKey + "*"))
                        {
                            var docu = fileSCreator.CreateDocu(worknode, filename);
                            AddMediaToImport(m_context.GetMediaModel<MediaImportModel>(), folder, docu);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The observations of one node are attached to the inspection created for it, and a null
        /// observation list adds nothing.
        /// </summary>
        private void CreateObservations(IIsyBauFromFileSCreator fileSCreator, Entities.FileS.FileSRecord2 record2, NODINSP inspection)
        {
            if (record2.Observations == null)
                return;

            // Observations whose ObservationValue equals "M" are not passed to the creator.
            foreach (var observation in record2.Observations.Where(x => x.ObservationValue != "M"))
                fileSCreator.CreateObservation(observation, inspection);
        }
    }
}
