// Stand-in for Lucene.Net.Linq (not served by any registry here): stores objects as documents
// of a Lucene.Net 4.8 index and reads them back for LINQ queries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Linq.Mapping;
using Lucene.Net.Search;
using Lucene.Net.Util;
using Directory = Lucene.Net.Store.Directory;

namespace Lucene.Net.Linq
{
    public interface ISession<T> : IDisposable
    {
        void Add(params T[] items);

        void Commit();
    }

    public class LuceneDataProvider : IDisposable
    {
        private readonly Directory _directory;

        public LuceneDataProvider(Directory directory, Util.Version version)
        {
            _directory = directory;
        }

        /// <summary>A writer for documents of T; what was added is committed when the session is disposed.</summary>
        public ISession<T> OpenSession<T>() where T : new()
        {
            return new Session<T>(_directory);
        }

        /// <summary>The documents of T the index holds now, as objects.</summary>
        public IQueryable<T> AsQueryable<T>() where T : new()
        {
            // The index is read once into a list, so the query is a snapshot that LINQ to Objects
            // runs in memory; Lucene.Net.Linq translates the query into Lucene queries and runs
            // them against the index.
            var result = new List<T>();
            if (!DirectoryReader.IndexExists(_directory))
                return result.AsQueryable();

            using (var reader = DirectoryReader.Open(_directory))
            {
                if (reader.MaxDoc == 0)
                    return result.AsQueryable();
                var searcher = new IndexSearcher(reader);
                var hits = searcher.Search(DocumentMapper<T>.TypeQuery(), reader.MaxDoc);
                // in the order the documents were added
                foreach (var hit in hits.ScoreDocs.OrderBy(h => h.Doc))
                    result.Add(DocumentMapper<T>.ToObject(searcher.Doc(hit.Doc)));
            }
            return result.AsQueryable();
        }

        /// <summary>
        /// Does nothing here; the library's provider releases the writer and readers it holds.
        /// </summary>
        public void Dispose()
        {
        }

        private class Session<T> : ISession<T> where T : new()
        {
            private IndexWriter _writer;

            public Session(Directory directory)
            {
                // merging only neighbouring segments (Lucene.Net 3's default) keeps the documents in the order they were added
                var config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new KeywordAnalyzer()) { OpenMode = OpenMode.CREATE_OR_APPEND, MergePolicy = new LogByteSizeMergePolicy() };
                _writer = new IndexWriter(directory, config);
            }

            public void Add(params T[] items)
            {
                foreach (var item in items)
                {
                    var keys = DocumentMapper<T>.KeyQuery(item);
                    if (keys != null)
                        _writer.DeleteDocuments(keys);
                    _writer.AddDocument(DocumentMapper<T>.ToDocument(item));
                }
            }

            public void Commit()
            {
                _writer.Commit();
            }

            public void Dispose()
            {
                if (_writer == null)
                    return;
                _writer.Commit();
                _writer.Dispose();
                _writer = null;
            }
        }
    }

    /// <summary>Every public read/write property of T is a stored, unanalysed field under its name (a sequence of texts: one value per item).</summary>
    internal static class DocumentMapper<T> where T : new()
    {
        private static readonly DocumentKeyAttribute[] DocumentKeys = typeof(T).GetCustomAttributes<DocumentKeyAttribute>(true).ToArray();

        private static readonly PropertyInfo[] Properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();

        public static Query TypeQuery()
        {
            if (DocumentKeys.Length == 0)
                return new MatchAllDocsQuery();
            var query = new BooleanQuery();
            foreach (var key in DocumentKeys)
                query.Add(new TermQuery(new Term(key.FieldName, key.Value)), Occur.MUST);
            return query;
        }

        /// <summary>The documents with the same document keys and the same Key properties as item; null when T has no Key property.</summary>
        public static Query KeyQuery(T item)
        {
            var keyProperties = Properties.Where(p => p.GetCustomAttribute<FieldAttribute>()?.Key == true).ToArray();
            if (keyProperties.Length == 0)
                return null;
            var query = (BooleanQuery)(DocumentKeys.Length == 0 ? new BooleanQuery() : TypeQuery());
            foreach (var p in keyProperties)
                query.Add(new TermQuery(new Term(p.Name, ToText(p, p.GetValue(item)) ?? "")), Occur.MUST);
            return query;
        }

        /// <summary>
        /// Every value goes in as one unanalysed term, so only whole values match; Lucene.Net.Linq
        /// analyses fields unless its Field attribute says otherwise.
        /// </summary>
        public static Document ToDocument(T item)
        {
            var doc = new Document();
            foreach (var key in DocumentKeys)
                doc.Add(new StringField(key.FieldName, key.Value, Field.Store.YES));
            foreach (var p in Properties)
            {
                // a sequence of texts (the bound columns and values) is one field with a value per item, in order
                if (p.GetValue(item) is IEnumerable<string> texts && p.PropertyType != typeof(string))
                {
                    foreach (var value in texts)
                        doc.Add(new StringField(p.Name, value ?? "", Field.Store.YES));
                    continue;
                }
                var text = ToText(p, p.GetValue(item));
                if (text != null)
                    doc.Add(new StringField(p.Name, text, Field.Store.YES));
            }
            return doc;
        }

        public static T ToObject(Document doc)
        {
            var item = new T();
            foreach (var p in Properties)
            {
                if (p.PropertyType == typeof(IEnumerable<string>))
                {
                    p.SetValue(item, doc.GetValues(p.Name).ToList());
                    continue;
                }
                var text = doc.Get(p.Name);
                if (text != null)
                    p.SetValue(item, FromText(p, text));
            }
            return item;
        }

        private static TypeConverter ConverterOf(PropertyInfo p)
        {
            var type = p.GetCustomAttribute<FieldAttribute>()?.Converter;
            return type != null ? (TypeConverter)Activator.CreateInstance(type) : null;
        }

        private static string ToText(PropertyInfo p, object value)
        {
            if (value == null)
                return null;
            var converter = ConverterOf(p);
            if (converter != null)
                return converter.ConvertToInvariantString(value);
            if (value is DateTime date)
                return date.ToString("o", CultureInfo.InvariantCulture);
            if (value is IFormattable formattable)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        private static object FromText(PropertyInfo p, string text)
        {
            var converter = ConverterOf(p);
            if (converter != null)
                return converter.ConvertFromInvariantString(text);
            var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (type == typeof(string))
                return text;
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
