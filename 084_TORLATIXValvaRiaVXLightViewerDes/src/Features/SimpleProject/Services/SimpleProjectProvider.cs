/*
 * Reads the project's document table and turns each non-deleted picture or clip entry into a media
 * model. Each model's file path sits under the program folder.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.SqliteProjectEntityModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services
{
    public class SimpleProjectProvider : ISimpleProjectProvider
    {
        /// <summary>
        /// Returns the parent of the current working directory, not of the executable. For example,
        /// a working directory of "C:\App\bin" resolves to "C:\App\".
        /// </summary>
        public string GetProgramPath()
        {
            return (new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "../"))).FullName;
        }
        public IReadOnlyList<SimpleProjectMediaModel> GetAssociatedMediaItems()
        {
            var path = this.GetProgramPath();
            var media = new List<SimpleProjectMediaModel>();
            using (var context = SqliteContext.Create())
            {
                // Only rows whose DOC_Deleted is null are taken. The key of the first project row
                // becomes a folder name in every path.
                var docItems = context.Connection.Table<DOCU>().Where(x => x.DOC_Deleted == null).ToList();
                var projectKey = context.Connection.Table<PROJECT>().FirstOrDefault().PRJ_Key;
                // Items are returned in DOC_SortOrder order. For example, file "a.jpg" in project
                // K resolves to <program>\Projects\K\Misc\Docu\a.jpg.
                foreach (var docItem in docItems.OrderBy(d => d.DOC_SortOrder))
                {
                    var fileName = Path.Combine(path,"Projects", projectKey, "Misc", "Docu", docItem.DOC_FileName);
                    var name = docItem.DOC_FileName;
                    var type = this.GetMediaType(docItem.DOC_Type);
                    // Entries whose DOC_Type is neither a picture nor a clip are skipped.
                    if (type != null)
                    {
                        var model = new SimpleProjectMediaModel(type.Value, fileName, name);
                        media.Add(model);
                    }
                }
            }
            return media;
        }

        /// <summary>
        /// Case-insensitive: "PIC" and "pic" both map to Image and "cli" maps to Video. Null or any
        /// other text yields null.
        /// </summary>
        private MediaType? GetMediaType(string mediaTypeStr)
        {
            mediaTypeStr = (mediaTypeStr ?? string.Empty).ToLower();
            switch (mediaTypeStr)
            {
                case "pic":
                    return MediaType.Image;
                case "cli":
                    return MediaType.Video;
            }
            return null;
        }
    }
}
