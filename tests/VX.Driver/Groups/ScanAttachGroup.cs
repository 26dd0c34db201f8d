using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// CleverScan's scans attached to the run's project's nodes. A scan attached as CleverScan hands it
    /// over (ATTACH_SCAN, in the JSON protocol CleverScan selects at its start, received where VX's message queue hands
    /// CleverScan's messages on: CleverscanInteraction.MsgFromCleverScan -> AttachScanService) on node S1, the node window
    /// open on it; then the bulk import (EXT_CS_SCANNER_BULKLOAD -> CleverScanBulkImportForm) of a folder of two scans,
    /// S2 (a node of the project) and S7 (none), once with none ticked (refused), then both ticked with new manholes not
    /// to be made (S7's row hidden and not imported, so the project keeps its nodes); opened again with the folder and
    /// the setting it was left with.
    /// The scans are made here: a folder per manhole with its export.x3d, location.txt and a photo.
    /// </summary>
    public sealed class ScanAttachGroup : DriverGroup
    {
        private const string Interaction = "TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.CleverscanInteraction, TORLATIX.App.ValvaRia.VX";
        private static readonly string Run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
        private static readonly DateTime Scanned = new DateTime(2026, 12, 1, 10, 30, 0);

        /// <summary>The node's inspections, their scan observations and media, as the project database holds them.</summary>
        internal const string Scans = "select n.OBJ_Key || ':' || i.INS_Type || ' ' || strftime('%Y-%m-%d %H:%M', i.INS_StartDate) || ' ' || ifnull(o.OBS_OpCode, '') || ' ' || ifnull(o.OBS_Control, 0) || ' ' || m.OMM_Type || ' ' || m.OMM_FileName || ' ' || substr(m.OMM_FilePath, 1, length(n.OBJ_Key) + 1)"
            + " from NODE n join NODINSP i on i.INS_Node_FK = n.OBJ_PK join NODOBS o on o.OBS_Inspection_FK = i.INS_PK join NODOBSMM m on m.OMM_Observation_FK = o.OBS_PK where n.OBJ_Key = @p0 and m.OMM_Deleted is null";

        public override IEnumerable<object> Steps()
        {
            foreach (object step in OpenProject()) yield return step;
            yield return Until("the section window", () => Window("SectionForm") != null, 30);
            string scans = Path.Combine(Run, "scans");
            MakeScan(Path.Combine(scans, "attach", "S1"), "X: 100.5 Y: 200.25 Z: 3.5");

            // the node window on S1, where CleverScan is started from; CleverScan's answer at its start selects the JSON
            // protocol; then its ATTACH_SCAN of the scan of S1
            Post(() => Call(Main, "RunFunction_NodeEditor"));
            yield return Until("the node window", () => Window("NodeForm") != null, 30);
            foreach (object step in Select(Get(Window("NodeForm"), "nodesControl"), "S1")) yield return step;
            string project = ((Guid)Project.ThisProject.PRJ_PK).ToString();
            Post(() => Call(Type.GetType(Interaction, true), "MsgFromCleverScan", project, "PROTOCOL_SELECTED;2"));
            yield return null;
            string message = "{\"type\":\"ATTACH_SCAN\",\"context\":null,\"payload\":{\"name\":\"S1\",\"path\":"
                + "\"" + Path.Combine(scans, "attach", "S1").Replace("\\", "\\\\") + "\",\"depth_in_meters\":2.75}}";
            Post(() => Call(Type.GetType(Interaction, true), "MsgFromCleverScan", project, message));
            yield return Until("the scan attached", () => ObjectDialogsGroup.Rows(Scans, "S1").Length > 0, 30);
            Note("scan attached", ObjectDialogsGroup.Rows(Scans, "S1"));
            Note("scan attached node", ObjectDialogsGroup.Rows("select OBJ_DepthToInvert || ' ' || OBJ_Shape_WKT from NODE where OBJ_Key = 'S1'"));
            Note("scan attached files", Files("S1"));

            Shot("scan-attached");
            // (the node window lies behind the main window's document tabs on this display: drawn into a picture)
            Drawn(Window("NodeForm"), "scan-attached-node");
            // the bulk import of a folder of two scans, from the section window
            Post(() => Call(Main, "RunFunction_SectionEditor"));
            yield return Until("the section window active", () => Main.ActiveMdiChild?.GetType().Name == "SectionForm", 10);
            string bulk = Path.Combine(scans, "bulk");
            MakeScan(Path.Combine(bulk, "S2"), "X: 110 Y: 210 Z: 3");
            MakeScan(Path.Combine(bulk, "S7"), "X: 150 Y: 250 Z: 2.5");
            RunTool("EXT_CS_SCANNER_BULKLOAD");
            yield return ForDialog("CleverScanBulkImportForm", 30);
            Form import = Dialog;
            Post(() => TypeInto((Control)Get(import, "tbScansPath"), bulk));
            dynamic grid = Get(import, "gridScanFiles");
            yield return Until("the scans listed", () => grid.Rows.Count == 2, 20);
            Note("bulk import listed", Listed(grid));
            Shot("scan-bulk-import");
            // (each row comes ticked) none ticked: refused
            foreach (object step in Tick(grid)) yield return step;
            Post(((Button)Get(import, "buttonOK1")).PerformClick);
            yield return ForDialog("VXMessageBox", 10);
            Note("bulk import none", string.Join(" ", All(Dialog).Where(c => c.Visible && c is Label).Select(c => c.Text)));
            Dialog.DialogResult = DialogResult.OK;
            yield return Until("the import form back", () => import.Enabled, 10);
            yield return null;
            // (under Mono the form's OK button ends the dialog even though its handler keeps it open with DialogResult
            // None: the user opens it again, on the folder it saved)
            Note("bulk import after refusal", import.Visible ? "open" : "closed");
            if (!import.Visible)
            {
                RunTool("EXT_CS_SCANNER_BULKLOAD");
                yield return ForDialog("CleverScanBulkImportForm", 30);
                import = Dialog;
                grid = Get(import, "gridScanFiles");
                yield return Until("the scans listed again", () => grid.Rows.Count == 2, 20);
            }
            // both ticked, new manholes not to be made: S7's row hidden, only S2's scan imported (the project keeps its nodes)
            foreach (object step in Tick(grid, "S2", "S7")) yield return step;
            Post(() => ((CheckBox)Get(import, "cbCreateNewManholes")).Checked = false);
            yield return null;
            Note("bulk import existing only", Listed(grid));
            Post(((Button)Get(import, "buttonOK1")).PerformClick);
            yield return Until("the scan imported", () => !import.Visible && ObjectDialogsGroup.Rows(Scans, "S2").Length > 0, 60);
            yield return null;
            Note("bulk imported S2", ObjectDialogsGroup.Rows(Scans, "S2"));
            Note("bulk imported files", Files("S2") + " " + Files("S7"));
            Note("bulk imported nodes", ObjectDialogsGroup.Rows("select OBJ_Key || ' ' || ifnull(OBJ_Shape_WKT, '') from NODE where OBJ_Deleted is null order by OBJ_Key"));
            // opened again: the last folder shown, the imported scans hidden
            RunTool("EXT_CS_SCANNER_BULKLOAD");
            yield return ForDialog("CleverScanBulkImportForm", 30);
            import = Dialog;
            grid = Get(import, "gridScanFiles");
            yield return Until("the scans listed again", () => grid.Rows.Count == 2, 20);
            Note("bulk import again", ((Control)Get(import, "tbScansPath")).Text.Replace(Run, "<run>") + " | new manholes " + ((CheckBox)Get(import, "cbCreateNewManholes")).Checked + " | " + Listed(grid));
            Shot("scan-bulk-import-again");
            Post(((Button)Get(import, "buttonCancel1")).PerformClick);
            yield return Until("the import form closed", () => !import.Visible, 10);
        }

        /// <summary>The Import box of the rows of those scans ticked, the others' not: each row's Import, as a click on its box sets it.</summary>
        private IEnumerable<object> Tick(dynamic grid, params string[] scans)
        {
            Post(() =>
            {
                foreach (dynamic row in grid.Rows)
                {
                    object scan = row.ListObject;
                    scan.GetType().GetProperty("Import").SetValue(scan, scans.Contains((string)Get(scan, "ScanName")));
                }
                grid.Refresh();
            });
            yield return null;
        }

        /// <summary>A scan as CleverScan leaves it: its folder with export.x3d, location.txt and an external photo.</summary>
        private static void MakeScan(string folder, string location)
        {
            Directory.CreateDirectory(Path.Combine(folder, "ExternalPhotos"));
            string x3d = Path.Combine(folder, "export.x3d");
            File.WriteAllText(x3d, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><X3D profile=\"Interchange\" version=\"3.3\"><Scene><Shape><Box size=\"1 1 2\"/></Shape></Scene></X3D>");
            File.SetLastWriteTime(x3d, Scanned);
            File.WriteAllText(Path.Combine(folder, "location.txt"), location);
            using (var photo = new System.Drawing.Bitmap(64, 48))
                photo.Save(Path.Combine(folder, "ExternalPhotos", "cover.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>The files copied into the project's CleverScan folder for the node (the folder's name cut to the node's key).</summary>
        private static string Files(string node)
        {
            string module = Path.Combine((string)Project.ProjectPath, "Module", "CleverScan");
            return !Directory.Exists(module) ? "(none)" : string.Join(",", Directory.GetDirectories(module, node + "_*")
                .SelectMany(d => Directory.GetFiles(d, "*", SearchOption.AllDirectories).Select(f => node + "_" + f.Substring(d.Length).Replace('\\', '/'))).OrderBy(f => f, StringComparer.Ordinal));
        }

        /// <summary>The rows the bulk import lists (scan, manhole, node there, scan there) and whether each is shown.</summary>
        private static string Listed(dynamic grid)
        {
            var rows = new List<string>();
            foreach (dynamic row in grid.Rows)
            {
                object scan = row.ListObject;
                rows.Add(string.Join(" ", new[] { "ScanName", "ManholeName", "ManholeExists", "HasScan", "Import" }.Select(p => Get(scan, p))) + ((bool)row.HiddenResolved ? " hidden" : " shown"));
            }
            return string.Join("|", rows.OrderBy(r => r, StringComparer.Ordinal));
        }
    }
}
