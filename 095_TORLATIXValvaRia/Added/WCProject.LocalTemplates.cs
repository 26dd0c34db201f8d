using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// Copies the project's section, lateral and node templates into its Misc\Template folder, the
        /// project-local copies the template provider loads first (VisualProject's "update local template";
        /// "remove local template" deletes them again): the user's custom file where there is one, else the
        /// catalog's standard file.
        /// </summary>
        public void CopyCustomTemplates()
        {
            foreach (var template in new[] { CurrentTemplateSection, CurrentTemplateLateral, CurrentTemplateNode }.Where(t => t != null).Distinct())
            {
                string target = template.GetLocalTemplatePath();
                var file = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(t => t.TemplateId == template.Id());
                if (target == null || file == null)
                    continue;
                string source = file.HasUserCustomTemplateFile() ? file.GetCustomTemplateFileName() : file.XmlFile;
                if (!File.Exists(source))
                    continue;
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(source, target, true);
            }
        }
    }
}
