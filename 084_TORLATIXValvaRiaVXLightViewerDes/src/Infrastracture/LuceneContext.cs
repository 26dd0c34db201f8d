/*
 * Wraps a Lucene.Net file-system index at a given path and exposes each document type as an
 * IQueryable through Lucene.Net.Linq's LuceneDataProvider. The constructor opens the directory
 * without a lock factory, clears any leftover write lock, and only then builds the provider. Reads
 * go through AsQueryable on each property access. Writes open a provider session for each Add or
 * AddRange call. Dispose releases the provider before the directory it reads from.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using Lucene.Net.Index;
using Lucene.Net.Linq;
using Lucene.Net.Store;
using LuceneDirectory = Lucene.Net.Store.Directory;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    public sealed class LuceneContext : IDisposable
    {
        private readonly string dataPath;
        public readonly LuceneDataProvider Provider;

        private FSDirectory directory;

        public ProjectDocument Project
        {
            // Returns the first ProjectDocument in the index, or null if there is none.
            get { return GetDocumentContext<ProjectDocument>().FirstOrDefault(); }
        }
        public IQueryable<TemplateDocument> Template
        {
            get { return GetDocumentContext<TemplateDocument>(); }
        }

        public IQueryable<ContentDataDocument> ContentData
        {
            get { return GetDocumentContext<ContentDataDocument>(); }
        }
        public IQueryable<ContentDetailsDataDocument> ContentDetailsData
        {
            get { return GetDocumentContext<ContentDetailsDataDocument>(); }
        }
        public IQueryable<InspectionDocument> Inspections
        {
            get { return GetDocumentContext<InspectionDocument>(); }
        }
        public IQueryable<ObservationDocument> Observations
        {
            get { return GetDocumentContext<ObservationDocument>(); }
        }
        public IQueryable<MediaDocument> Media
        {
            get { return GetDocumentContext<MediaDocument>(); }
        }

        /// <summary>
        /// The path comes from Settings.LuceneDataPath, which is an empty string when the key is
        /// missing from the config.
        /// </summary>
        public static LuceneContext Create() => new LuceneContext(Settings.Instance.LuceneDataPath);

        public LuceneContext(string dataPath)
        {
            this.dataPath = dataPath;
            // Init must run first, because the provider is built on the directory that Init opens.
            Init();
            Provider = new LuceneDataProvider(directory, Lucene.Net.Util.Version.LUCENE_30);
        }

        /// <summary>
        /// The whole batch shares one session, whereas Add opens a separate session for each
        /// document.
        /// </summary>
        public void AddRange<T>(System.Collections.Generic.IEnumerable<T> documentObjects) where T : new()
        {
            using (var session = Provider.OpenSession<T>())
            {
                foreach (var item in documentObjects)
                {
                    session.Add(item);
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

        private IQueryable<T> GetDocumentContext<T>() where T : new() => Provider.AsQueryable<T>();

        private void Init()
        {
            // NoLockFactory means Lucene creates no lock files for this directory. Any write lock
            // still reported on it is then removed explicitly.
            directory = FSDirectory.Open(new DirectoryInfo(dataPath), NoLockFactory.GetNoLockFactory());
            if (IndexWriter.IsLocked(directory))
                IndexWriter.Unlock(directory);
        }
        public void Dispose()
        {
            Provider.Dispose();
            directory.Dispose();
        }
    }
}
