using System;
using System.IO;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.SHARED
{
    /// <summary>
    /// Writes a system template to an XML file (the template generation mode of the start, Shared.Start with
    /// TplGenMode): the template of that key as the template provider holds it, saved with WCTemplate.SaveAsXml.
    /// </summary>
    public class TemplateCreator : IDisposable
    {
        /// <summary>The system database the templates are listed from.</summary>
        public SystemDatabase SystemDatabase { get; set; }

        /// <summary>The parts of the template the caller asks for; the XML holds the whole template.</summary>
        public int ExportProperties { get; set; }

        /// <summary>
        /// Saves the template to the file; a template the provider does not know is not written.
        /// </summary>
        public void ExportToExternalFile(string exportFilePath, SysTemplate template, object options, bool noLegend)
        {
            // the generating run opens no main window, which sets the provider's folder on a normal start
            if (TemplateCatalogProvider.TemplateDirectory == null)
                TemplateCatalogProvider.TemplateDirectory = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Templates");
            var wcTemplate = TemplateCatalogProvider.Instance.GetWCTemplate(template.Data.TPL_PK);
            wcTemplate?.SaveAsXml(exportFilePath);
        }

        public void Dispose()
        {
            SystemDatabase = null;
        }
    }
}
