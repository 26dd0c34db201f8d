/*
 * Carries the state every creator in the chain reads: the Lucene context, both databases, output
 * folders, template ids and a progress callback. The databases and Lucene context are fixed at
 * construction. Paths, ids and ShowProgress are settable and must be assigned before the creators
 * run.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal class CreatorContext
    {
        public readonly LuceneContext LuceneContext;
        public readonly UserDatabase UserDatabase;
        public readonly SystemDatabase SystemDatabase;

        public string DistributionPath { get; set; }
        public string PdfDistributionPath { get; set; }
        public Guid SectionTemplateId { get; set; }
        public Guid NodeTemplateId { get; set; }

        // True if any Section or Node has at least 1 Asset Number and 1 Node/Section Group
        public bool IsStrang
        {
            get
            {
                // The query runs on first access only, and the cached result holds for the life of
                // the context, so later database changes are not seen.
                if (_isStrang == null)
                {
                    _isStrang = UserDatabase.Entity.SECTION.Any(x => 
                        x.OBJ_AssetNumber != null && x.OBJ_Group != null)
                        || UserDatabase.Entity.NODE.Any(x => 
                        x.OBJ_AssetNumber != null && x.OBJ_Group != null)
                        ;
                }

                return _isStrang.Value;
            }
        }

        private bool? _isStrang = null;
        public Action<string> ShowProgress { get; set; }

        public CreatorContext(LuceneContext m_luceneContext, SystemDatabase systemDatabase, UserDatabase userDatabase)
        {
            this.SystemDatabase = systemDatabase;
            this.UserDatabase = userDatabase;
            this.LuceneContext = m_luceneContext;
        }

        public string GetProjectDirectory()
        {
            var fi = new FileInfo(UserDatabase.Connector.Information.FullName);
            return fi.Directory.Parent.Name;
        }
    }
}
