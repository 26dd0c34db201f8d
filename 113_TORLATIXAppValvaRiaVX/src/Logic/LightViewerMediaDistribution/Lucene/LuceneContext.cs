/*
 * Wraps one file-system Lucene index folder behind a Lucene.Net.Linq data provider. The
 * constructor prepares and opens the folder before the provider is built on it. Add and AddRange
 * write documents through short-lived sessions, and the typed properties query them back. Dispose
 * releases the provider first and then the directory.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents;
using Lucene.Net.Index;
using Lucene.Net.Linq;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene
{
    /// <summary>
    /// Represents an abstraction for the Lucene index.
    /// This class provides access to all the indexes that are created for LightViewer distribution.
    /// </summary>
    internal class LuceneContext : IDisposable
    {
        private readonly string dataPath;
        private FSDirectory directory;
        /// <summary>
        /// Built once in the constructor on the directory that Init opened, using the Lucene 3.0
        /// version constant.
        /// </summary>
        public readonly LuceneDataProvider Provider;

        /// <summary>
        /// Each property access builds a fresh queryable; Project yields the first project
        /// document, or null when the index holds none.
        /// </summary>
        public ProjectDocument Project => GetDocumentContext<ProjectDocument>().FirstOrDefault();
        public IQueryable<TemplateDocument> Template => GetDocumentContext<TemplateDocument>();
        public IQueryable<ContentDataDocument> ContentData => GetDocumentContext<ContentDataDocument>();
        public IQueryable<InspectionDocument> Inspections => GetDocumentContext<InspectionDocument>();
        public IQueryable<MediaDocument> Media => GetDocumentContext<MediaDocument>();

        public LuceneContext(string dataPath)
        {
            this.dataPath = dataPath;
            Init();

            Provider = new LuceneDataProvider(directory, global::Lucene.Net.Util.Version.LUCENE_30);
        }

        public void AddRange<T>(IEnumerable<T> documentObjects) where T : new()
        {
            // All documents go through one session, so disposing it at the end commits the whole
            // batch at once; an empty sequence adds nothing.
            using (var session = Provider.OpenSession<T>())
            {
                foreach (var doc in documentObjects)
                {
                    session.Add(doc);
                }
            }
        }

        public void Add<T>(T documentObject) where T : new()
        {
            using (var session = Provider.OpenSession<T>())
            {
                session.Add(documentObject);
            }
        }

        private IQueryable<T> GetDocumentContext<T>() where T : new()
        {
            return Provider.AsQueryable<T>();
        }

        private void Init()
        {
            if (!System.IO.Directory.Exists(dataPath))
            {
                System.IO.Directory.CreateDirectory(dataPath);
            }

            directory = FSDirectory.Open(new DirectoryInfo(dataPath));

            // A write lock left on the folder would keep the provider's writer from opening, so
            // the lock is removed before the provider is created.
            if (IndexWriter.IsLocked(directory))
            {
                IndexWriter.Unlock(directory);
            }
        }

        public void Dispose()
        {
            Provider.Dispose();
            directory.Dispose();
        }
    }
}
