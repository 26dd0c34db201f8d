/*
 * Links the films listed in a parsed ZF file to observations already in the import model, as media
 * records. Each request first caches the context, the models, the configuration and a ZF creator
 * in fields, and the private methods read them from there. A project and a job are ensured before
 * any film is handled. Each film entry then looks up its section or node by key, takes the
 * earliest inspection, and attaches the media to the first observation of that inspection. Any
 * missing link along that chain skips the entry silently.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers
{
    public class IsyBau2001VxModelMappingTypeZfHandler : VxModelMappingHandler
    {
        /// <summary>
        /// These fields are filled at the start of every request and read by the private methods,
        /// so those methods are only valid after HandleRequestInternal has set them.
        /// </summary>
        private DataExchangeContext m_context;
        private IsyBau2001StandardModel m_standardModel;
        private ValvariaModelImport m_model;
        private MediaImportModel m_mediaModel;
        private DataExchangeImportConfig m_config;
        private IsyBau2001FromFileZfCreator m_fileZfCreator;

        public IsyBau2001VxModelMappingTypeZfHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, "ISYBAU 0601");
            m_context = context;
            m_standardModel = context.GetStandardModel<IsyBau2001StandardModel>();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_mediaModel = context.GetMediaModel<MediaImportModel>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_fileZfCreator = new IsyBau2001FromFileZfCreator(context);
            // The creator is already built when this check returns early. With no ZF file or no
            // Untersuchung list, no project, job or media is created.
            if (m_standardModel.FileZf == null || m_standardModel.FileZf.Untersuchung == null)
            {
                return;
            }

            this.CreateProjectAndJobIfNecessary();

            // Inspections without films are skipped, and so are films whose AbwassertechnischeAnlage
            // list is null.
            var films = m_standardModel.FileZf.Untersuchung.Where(f => f.Film != null)
                .SelectMany(f => f.Film).Where(film => film.AbwassertechnischeAnlage != null);
            foreach (var film in films)
            {
                foreach (var item in film.AbwassertechnischeAnlage)
                {
                    // Type codes "1" and "2" both map to sections and "3" maps to nodes. Any other
                    // code logs an error with the film name and moves on to the next entry.
                    switch (item.Typ)
                    {
                        case "2":
                        case "1":
                            this.CreateMediaForSection(item, film);
                            break;
                        case "3":
                            this.CreateMediaForNode(item, film);
                            break;
                        default:
                            m_context.LogError(String.Format("Film {0} type {1} is not valid", film.Filmname, item.Typ));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The first existing project is reused, or a new one is added. FillProject then runs with
        /// the ZF data in both cases. A job is created only when the model has none;
        /// CreateProjectJob is called with 0 as its second argument.
        /// </summary>
        private void CreateProjectAndJobIfNecessary()
        {
            var project = m_model.Projects.FirstOrDefault();
            if (project == null)
            {
                project = CreateProject(m_context);
                m_model.Projects.Add(project);
            }

            m_fileZfCreator.FillProject(m_standardModel.FileZf);

            var job = m_model.Jobs.FirstOrDefault();
            if (job == null)
            {
                job = CreateProjectJob(m_context, 0);
                m_model.Jobs.Add(job);
            }
        }

        /// <summary>
        /// Finds the node whose OBJ_Key equals the trimmed entry name, then that node's earliest
        /// inspection. For example, of two inspections on one date at 08:00 and 10:00, the 08:00
        /// one wins. The media goes to the first observation found for that inspection, not to a
        /// chosen one.
        /// </summary>
        private void CreateMediaForNode(AbwassertechnischeAnlageType item, FilmType film)
        {
            // The node key is compared after TrimSafe, as is the section key in the lookup below.
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == item.Name.TrimSafe());
            if (node == null)
            {
                return;
            }

            var inspection = m_model.NodeInspections
                .Where(f => f.INS_Node_FK == node.OBJ_PK).OrderBy(f => f.INS_StartDate).ThenBy(f => f.INS_StartTime)
                .FirstOrDefault();
            if (inspection == null)
            {
                return;
            }

            var observation = m_model.NodeObservations.FirstOrDefault(f => f.OBS_Inspection_FK == inspection.INS_PK);
            if (observation == null)
            {
                return;
            }

            // A new GUID keys the media row. The film name is stored as the media reference, and
            // the row is registered for the folder that holds the configured import file.
            var nodevideo = NODOBSMM.CreateNODOBSMM(
                Guid.NewGuid(), observation.OBS_PK, "CLI", film.Filmname);
            this.AddMediaToImport(
                m_mediaModel, Path.GetDirectoryName(m_config.ImportFileName), nodevideo);

            m_model.NodeObservationMedias.Add(nodevideo);
        }

        /// <summary>
        /// Follows the same lookup chain as CreateMediaForNode, but over sections and their
        /// inspections and observations. It also sets the observation's time frame when the film
        /// has a Frame.
        /// </summary>
        private void CreateMediaForSection(AbwassertechnischeAnlageType item, FilmType film)
        {
            var section = m_model.Sections.FirstOrDefault(
                f => f.OBJ_Key == item.Name.TrimSafe());
            if (section == null)
            {
                return;
            }

            var inspection = m_model.SectionInspections
                .Where(f => f.INS_Section_FK == section.OBJ_PK).OrderBy(f => f.INS_StartDate).ThenBy(f => f.INS_StartTime)
                .FirstOrDefault();
            if (inspection == null)
            {
                return;
            }

            var observation = m_model.SectionObservations.FirstOrDefault(f => f.OBS_Inspection_FK == inspection.INS_PK);
            if (observation == null)
            {
                return;
            }

            var sectionvideo = SECOBSMM.CreateSECOBSMM(
                Guid.NewGuid(), observation.OBS_PK, "CLI", film.Filmname);
            this.AddMediaToImport(
                m_context, Path.GetDirectoryName(m_config.ImportFileName), sectionvideo);

            if (film.Frame != null)
            {
                // Frame.Start is trimmed and converted to an integer, and the result overwrites
                // OBS_TimeFrame on the observation the media was attached to.
                observation.OBS_TimeFrame = film.Frame.Start.TrimSafe().ToInteger();
            }
            m_model.SectionMedias.Add(sectionvideo);
        }
    }
}
