/*
 * Holds the project-level values an import needs: user database, project path, section template,
 * default job and project keys, an ObjectCreator and the IsStrang flag. All are settable
 * properties, filled once by the constructor.
 */
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System;

namespace TORLATIX.ValvaRia.Drone.Helpers
{
    public class ProjectDataProvider
    {
        public CatalogHelper SectionCatalogHelper { get; set; }
        public UserDatabase UserDatabase { get; set; }
        public string ProjectPath { get; set; }
        public WCTemplate SectionTemplate { get; set; }
        public Guid DefaultJobFk { get; set; }
        public Guid ProjectPk { get; set; }
        public ObjectCreator ObjectCreator { get; set; }
        public bool IsStrang { get; set; }

        public ProjectDataProvider(Guid sectionCatalogId, UserDatabase userDatabase, string projectPath, WCTemplate sectionTemplate, Guid defaultJobFk, Guid projectPk, ObjectCreator objectCreator, bool isStrang)
        {
            // The catalog helper is looked up from the catalog ID at construction; the ID itself
            // is not kept.
            SectionCatalogHelper = CatalogHelper.GetCatalogHelper(sectionCatalogId);
            UserDatabase = userDatabase;
            ProjectPath = projectPath;
            SectionTemplate = sectionTemplate;
            DefaultJobFk = defaultJobFk;
            ProjectPk = projectPk;
            ObjectCreator = objectCreator;
            IsStrang = isStrang;
        }
    }
}
