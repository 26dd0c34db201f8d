/*
 * Adds a query helper that keeps the content data documents of one content type and runs the query
 * at once, returning the matches as a list, which is empty when no document matches.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions {
    public static class LuceneExtensions {
        public static System.Collections.Generic.List<ContentDataDocument> GetSpecificContent(this IQueryable<ContentDataDocument> source, string contentType) {
            return source.Where(f => f.ContentType == contentType).ToList();
        }
    }
}
