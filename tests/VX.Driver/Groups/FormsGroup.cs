/*
 * Opens the project, waits up to 30 seconds for the section window, and notes whether its pipe
 * graph exists. Then it builds each listed form by reflection, shows it, notes its captions and
 * disposes it. Both creation and disposal are posted to the UI thread. The enumerator yields a
 * wait between them, so the driver reads `form` and `made` only after the posted work has set
 * them. A control that is not itself a `Form` is shown inside a new host form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// The forms whose designer resources were written for this version that need a running VX with
    /// an open project: each made as its callers make it, shown, and closed.
    /// </summary>
    public sealed class FormsGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Main.MdiChildren.Any(f => f.GetType().Name == "SectionForm"), 30);
            // the section window's pipe graph (VisualPipe) is made with the window
            var pipe = (Control)Get(Main.MdiChildren.First(f => f.GetType().Name == "SectionForm"), "visualPipeNetwork");
            // The note pairs the pipe graph's type name with whether its `cmdBack` button carries
            // an image.
            Note("form VisualPipe", pipe == null ? "none" : "opened: " + pipe.GetType().Name + "|" + (((Button)Get(pipe, "cmdBack")).Image != null));
            // Each entry pairs an assembly-qualified type name with a factory for its constructor
            // arguments. The factory runs inside the posted action, so values such as `Project`
            // are read at creation time; `CopyProjectWizard`, for example, gets the open project's
            // `PRJ_PK` as a `Guid`.
            var forms = new (string type, Func<object[]> args)[]
            {
                ("TORLATIX.ValvaRia.DataExchange.UI.Forms.CopyProjectWizard, TORLATIX.ValvaRia.DataExchange.UI", () => new object[] { (Guid)Project.ThisProject.PRJ_PK }),
                ("TORLATIX.ValvaRia.Reporting.UI.Controls.InclinationClassDialog, TORLATIX.ValvaRia.Reporting.UI", () => new object[0]),
                ("TORLATIX.ValvaRia.UI.ColorListItemSettingsDialog, TORLATIX.ValvaRia", () => new object[] { Enum.Parse(Type.GetType("TORLATIX.ValvaRia.Data.Interfaces.MainObjectType, TORLATIX.ValvaRia.Data"), "Section"), "OBJ_SectionType" }),
                ("TORLATIX.App.ValvaRia.VX.DIALOGS.VXFilterDialog, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.DIALOGS.WorkOrderBasicsDialog, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.DIALOGS.ReportGeneratorDialog, TORLATIX.App.ValvaRia.VX", () => new object[] { Project }),
                ("TORLATIX.App.ValvaRia.VX.NewCatalogEditor, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.WorkOrderInvoiceManagementDialog, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.WorkOrderMethodTreeSelectionDialog, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.WorkOrderWorkgroupSelectionDialog, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral.SettingsForm, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral.SettingsPanelView, TORLATIX.App.ValvaRia.VX", () => new object[0]),
                ("TORLATIX.ValvaRia.APPS.GAEB.WorkOrderMiniEditor, TORLATIX.ValvaRia", () => new object[0]),
            };
            foreach (var (type, args) in forms)
            {
                // Takes the last dotted part before the comma, e.g.
                // `"TORLATIX.App.ValvaRia.VX.NewCatalogEditor, TORLATIX.App.ValvaRia.VX"` gives
                // `NewCatalogEditor`.
                string name = type.Split(',')[0].Split('.').Last();
                Form form = null;
                bool made = false;
                Post(() =>
                {
                    try
                    {
                        // With `true`, `Type.GetType` throws on an unknown type, so a missing type
                        // is noted as thrown, like a failing constructor.
                        var control = (Control)Activator.CreateInstance(Type.GetType(type, true), args());
                        form = control as Form ?? new Form { Controls = { control } };
                        form.Show();
                    }
                    catch (Exception e)
                    {
                        // A constructor's exception arrives wrapped by `Activator`, so the inner
                        // one is reported when present.
                        Note("form " + name, "thrown: " + (e.InnerException ?? e).ToString().Replace("\n", " | "));
                    }
                    // Set outside the try so the wait below ends whether or not creation
                    // succeeded.
                    made = true;
                });
                yield return Until("form " + name, () => made, 30);
                // Nothing to note or dispose when creation failed before a form existed.
                if (form == null) continue;
                Post(() =>
                {
                    // Up to six non-blank control texts, in the order `All` returns them.
                    Note("form " + name, "opened: " + string.Join("|", All(form).Select(c => c.Text).Where(t => !string.IsNullOrWhiteSpace(t)).Take(6)));
                    // (disposed without its close: the catalog editor's close asks first, and the dialog's answer, OK, kept it open)
                    form.Dispose();
                });
                yield return null;
            }
        }
    }
}
