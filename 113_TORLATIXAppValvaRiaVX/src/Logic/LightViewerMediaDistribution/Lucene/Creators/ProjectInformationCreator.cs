/*
 * Adds at most one project entry to the shared Lucene context as one step in a chain of creators.
 * Execute reports progress, reads the first PROJECT row and, if there is one, builds a
 * ProjectDocument whose Id is the running index. It then hands the index, possibly advanced, to
 * the next creator that the caller's delegate supplies.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    class ProjectInformationCreator : BaseCreator
    {
        private const string CLASS_NAME =
            "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ProjectInformationCreator";

        public const string ProjectContentType = "PROJECT";

        private readonly CreatorContext Context;
        private int m_currentIndex;

        public ProjectInformationCreator(CreatorContext _context, int currentIndex)
        {
            Context = _context;
            m_currentIndex = currentIndex;
        }

        public override BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            Context.ShowProgress("ExecuteMessage".Txt("Collecting information about the project"));
            var project = Context.UserDatabase.Entity.PROJECT.FirstOrDefault();

            PrepareProject(project);

            return nextCreatorToExecute != null ? nextCreatorToExecute(m_currentIndex) : null;
        }

        private void PrepareProject(TORLATIX.ValvaRia.Data.EF.PROJECT project)
        {
            if (project != null)
            {
                ProjectDocument doc = new ProjectDocument()
                {
                    ContentType = ProjectContentType, 
                    Id = m_currentIndex,
                    Name = project.PRJ_Key,
                    Path = this.Context.GetProjectDirectory()
                };

                // The index grows only when a document is added, so ids stay contiguous. Starting
                // at 5 with a project, the document gets 5 and the next creator starts at 6; with
                // no project the next creator starts at 5.
                m_currentIndex++;
                this.Context.LuceneContext.Add(doc);
            }
        }
    }
}
