using System;
using System.IO;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Where an external file attached to a work order position is copied in the current project:
    /// the project's document folder (Misc\Docu), under the file's own name.
    /// </summary>
    public class ExternalAttachmentFileRelation
    {
        public static ExternalAttachmentFileRelation Instance { get; } = new ExternalAttachmentFileRelation();

        public string GetDBPicturePath(string sourceFile) => ExternalAttachmentPath.InProject(sourceFile, "Misc", "Docu");
    }

    /// <summary>
    /// Where an external photo or video attached to an observation is copied in the current
    /// project: its Picture or Video folder, under the file's own name.
    /// </summary>
    public class ExternalAttachmentFileParentRelation
    {
        public static ExternalAttachmentFileParentRelation Instance { get; } = new ExternalAttachmentFileParentRelation();

        public string GetDBPicturePath(string sourceFile) => ExternalAttachmentPath.InProject(sourceFile, "Picture");

        public string GetDBVideoPath(string sourceFile) => ExternalAttachmentPath.InProject(sourceFile, "Video");
    }

    internal static class ExternalAttachmentPath
    {
        /// <summary>
        /// The target path of sourceFile in the project folder's subfolder; a file of that name
        /// there already gets a GUID behind its name, so no earlier media is overwritten.
        /// </summary>
        public static string InProject(string sourceFile, params string[] subFolder)
        {
            string folder = Path.Combine(WCProject.CurrentProject.ProjectPath, Path.Combine(subFolder));
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, Path.GetFileName(sourceFile));
            if (File.Exists(target))
                target = Path.Combine(folder, Path.GetFileNameWithoutExtension(sourceFile) + "_" + Guid.NewGuid().ToString("N").ToUpper() + Path.GetExtension(sourceFile));
            return target;
        }
    }
}
