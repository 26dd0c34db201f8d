using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetTopologySuite.IO.Esri;

namespace VX.Tests
{
    /// <summary>
    /// Shape file import as a new project (DATAEXCHANGE_IMPORT_SHAPE's case: NewProjectFromShapeFilesWizard): a
    /// shape file of two pipes and a mapping of its PIPE_REF field to the section key, the settings page (UK, the
    /// installed standard), the mapping page (the file, its mapping, the project name), the target and the summary.
    /// </summary>
    public sealed class ShapeGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string shapes = Path.Combine(run, "shapes");
            Directory.CreateDirectory(shapes);
            var options = new NetTopologySuite.IO.Esri.Shapefiles.Writers.ShapefileWriterOptions(ShapeType.PolyLine, new NetTopologySuite.IO.Esri.Dbf.Fields.DbfCharacterField("PIPE_REF", 10));
            using (var writer = Shapefile.OpenWrite(Path.Combine(shapes, "pipes.shp"), options))
                foreach (var (key, line) in new[] { ("SH1", "0 0, 25 0"), ("SH2", "25 0, 25 40") })
                {
                    writer.Geometry = new NetTopologySuite.IO.WKTReader().Read("LINESTRING (" + line + ")");
                    writer.Fields["PIPE_REF"].Value = key;
                    writer.Write();
                }
            // the mapping, where the wizard lists the saved mappings (the data exchange folder's ShapeMappings)
            Assembly standards = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "TORLATIX.ValvaRia.DataExchange.Standards");
            const string ns = "TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.";
            dynamic mapping = Activator.CreateInstance(standards.GetType(ns + "MappingFileModel", true));
            mapping.FileMappingContext = (dynamic)Enum.Parse(standards.GetType(ns + "GISMappingContext", true), "Section");
            dynamic table = Activator.CreateInstance(standards.GetType(ns + "MappedTable", true));
            table.TablePk = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");
            table.TableName = "SECTION";
            dynamic field = Activator.CreateInstance(standards.GetType(ns + "MappedField", true));
            field.VxColumnName = "OBJ_Key";
            field.MapColumnName = "PIPE_REF";
            table.MappedFieldItems.Add(field);
            mapping.MappedTableItems.Add(table);
            string mappings = Path.Combine(run, "docs", "Common", "DataExchange", "ShapeMappings");
            Directory.CreateDirectory(mappings);
            standards.GetType(ns + "MappingFileModel").GetMethod("SaveMappingFile").Invoke(null, new object[] { Path.Combine(mappings, "pipes.xml"), mapping });

            foreach (object wait in Settings("DATAEXCHANGE_IMPORT_SHAPE")) yield return wait;
            Form wizard = Dialog;
            dynamic model = Get(wizard, "_viewModel");

            // the mapping page: the source folder, the file with its mapping, the project's name
            dynamic step = model.ImportShapeModel;
            Post(() =>
            {
                step.SourceDirectory = shapes;
                foreach (dynamic relation in step.MappingRelations)
                {
                    relation.IsSelectedToImport = relation.FileName == "pipes.shp";
                    relation.SelectedMapping = relation.FileName == "pipes.shp" ? "pipes" : null;
                }
                step.ProjectName = "SHP1";
                Call(wizard, "UpdateNextButton");
            });
            yield return null;
            Shot("shape-mapping");
            Note("shape mapping", (string)Get(wizard, "m_currentPanel") + " " + string.Join(",", ((IEnumerable<object>)step.MappingRelations).Select(r => ((dynamic)r).FileName)) + " next=" + ((Button)Get(wizard, "btnNext")).Enabled
                + " " + Find(wizard, "lblMessage").Text);
            Post(((Button)Get(wizard, "btnNext")).PerformClick);
            yield return null;

            Control target = All(wizard).First(c => c.GetType().Name == "TargetDatabaseSettings");
            Post(() =>
            {
                TypeInto((Control)Get(target, "txtProjectPath"), Path.Combine(run, "projects", "SHP1"));
                TypeInto((Control)Get(target, "txtDatabaseName"), "SHP1");
            });
            yield return null;
            Note("shape target", (string)Get(wizard, "m_currentPanel") + " next=" + ((Button)Get(wizard, "btnNext")).Enabled);
            Post(((Button)Get(wizard, "btnNext")).PerformClick);
            yield return null;
            Shot("shape-summary");
            Note("shape summary", (string)Get(wizard, "m_currentPanel"));
            Post(((Button)Get(wizard, "btnNext")).PerformClick);
            yield return Until("the shape import", () => (bool)Get(wizard, "importCompleted"), 30);
            yield return null;
            Shot("shape-done");
            Note("shape finish", (string)Get(wizard, "m_finishText"));
            Post(((Button)Get(wizard, "btnFinish")).PerformClick);
            yield return Until("the shape wizard closed", () => !wizard.Visible, 10);

            // geodatabase import (DATAEXCHANGE_IMPORT_FROM_GDB's case): a folder as a file geodatabase holds it, chosen as
            // the source (as the wizard's folder dialog sets it); the File Geodatabase API's stand-in refuses to open it
            string gdb = Path.Combine(run, "pipes.gdb");
            Directory.CreateDirectory(gdb);
            File.WriteAllText(Path.Combine(gdb, "a00000001.gdbtable"), "");
            foreach (object wait in Settings("DATAEXCHANGE_IMPORT_FROM_GDB")) yield return wait;
            Form geo = Dialog;
            dynamic source = ((dynamic)Get(geo, "_viewModel")).ImportShapeModel;
            Post(() => source.SourceDirectory = gdb);
            yield return ForDialog("VXMessageBox", 10);
            Form refusal = Dialog;
            Shot("gdb-refused");
            Note("gdb refused", string.Join(" ", All(refusal).Where(c => c is Label || c is TextBoxBase).Select(c => c.Text)));
            Post(() => refusal.DialogResult = DialogResult.OK);
            yield return Until("the refusal closed", () => !refusal.Visible, 10);
            Note("gdb source", (string)Get(geo, "m_currentPanel") + " " + (bool)source.LoadShapesFromDb + " tables=" + source.GeoTableMappingRelations.Count);
            Post(((Button)Get(geo, "btnCancel")).PerformClick);
            yield return Until("the geodatabase wizard closed", () => !geo.Visible, 10);
        }

        /// <summary>The wizard of the tool opened, its settings page filled (UK, the installed standard) and left with Next.</summary>
        private IEnumerable<object> Settings(string tool)
        {
            Post(() => Call(Main, "ExecuteTool", Tool(tool)));
            yield return ForDialog("NewProjectFromShapeFilesWizard", 20);
            Form wizard = Dialog;
            // the user clicks into the window (the wizard checks its pages from its first activation on)
            Post(() => Call(wizard, "OnActivated", EventArgs.Empty));
            yield return null;
            dynamic model = Get(wizard, "_viewModel");
            Post(() =>
            {
                var country = (ComboBox)Find(wizard, "comboProjectCountry");
                country.SelectedIndex = country.Items.Cast<object>().ToList().FindIndex(i => ((dynamic)i).Value.ToString() == "UK");
            });
            yield return Until("the standard's catalog", () => model.ProjectModel.TemplateModel.SectionCatalog != null, 10);
            // the section template the list shows, passed on as the combo box's binding passes it on Windows
            Post(() => model.ProjectModel.TemplateModel.SectionTemplate = Find(wizard, "comboSectionTemplate").Text);
            yield return null;
            Shot(tool == "DATAEXCHANGE_IMPORT_SHAPE" ? "shape-settings" : "gdb-settings");
            Note(tool == "DATAEXCHANGE_IMPORT_SHAPE" ? "shape settings" : "gdb settings", (string)Get(wizard, "m_currentPanel") + " next=" + ((Button)Get(wizard, "btnNext")).Enabled);
            Post(((Button)Get(wizard, "btnNext")).PerformClick);
            yield return null;
        }
    }
}
