/*
 * Supplies the wizard's export with the key of the first project not marked deleted and with
 * template checks, then reads export settings from the form's controls through the UI thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class Wizard : WizardUI
    {
        private static string GetActiveProjectKey(WCUSEREntities context)
        {
            // With several undeleted projects, the one returned depends on the query's row order.
            PROJECT project = context.PROJECT.FirstOrDefault(t => t.PRJ_Deleted == null);
            if (project == null)
            {
                // Null means no undeleted project exists, so callers must handle it.
                return null;
            }
            return project.PRJ_PK.ToString();
        }

        private static bool IsAustrianTemplate(AssignedTemplateCatalog t)
        {
            // Uppercasing first makes the match case-insensitive, so "Austria_Valves" matches.
            return t.TemplateKey.ToUpperInvariant().Contains("AUSTRIA");
        }

        private static Guid GetTemplateId(AssignedTemplateCatalog t)
        {
            return t.TemplateId;
        }

        private void doExport()
        {
            Encoding exportFileEncoding = null;
            BefdssFileType inspectionExportType = default(BefdssFileType);
            BefdssFileType inspectionExportTypeV2 = default(BefdssFileType);

            // Invoke runs each read on the controls' thread and blocks until it finishes, so each
            // local is set before the next line.
            Invoke(new Action(() => exportFileEncoding = comboExportFileEncoding.SelectedValue as Encoding));
            Invoke(new Action(() => inspectionExportType = chooseBefdssExportFileType.SelectedItem()));
            Invoke(new Action(() => inspectionExportTypeV2 = chooseBefdssExportFileType.SelectedItem()));
        }
    }
}
