/*
 * Each test writes DataEntryExtension.xml into the plug-in's config folder under PluginHost.Root,
 * builds record grid columns the way the grid does, and runs every loaded plug-in for
 * TemplateViewBuilt. The value lists are then read back from the grid columns. Both tests
 * overwrite the same file, so each writes it immediately before running the plug-ins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Plugin;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// 006's plug-in as VX's record grid runs it when a template view is built: the value lists its
    /// DataEntryExtension.xml (in the plug-in's config folder) names for the template and view go on the view's columns.
    /// </summary>
    public class DataEntryExtenderTests
    {
        /// <summary>A record grid column as VX's grid builds it (internal there): the template column and its grid column.</summary>
        private static GridColumn Column(UltraGrid grid, string field, string dataSource)
        {
            // GridColumn has only a nonpublic constructor, so it is built by reflection from a
            // template column with a new key, SECTION and null. Its GridCol is then set to a new
            // column named after the field in band 0.
            var templateCol = new USRCOL { COL_PK = Guid.NewGuid(), COL_Bound_Column = field, COL_DataSource = dataSource };
            var column = (GridColumn)Activator.CreateInstance(typeof(GridColumn), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { templateCol, typeof(SECTION), null }, null);
            typeof(GridColumn).GetProperty("GridCol").SetValue(column, grid.DisplayLayout.Bands[0].Columns.Add(field));
            return column;
        }

        private static string[] Picks(UltraGridColumn column)
        {
            // The cast assumes the column's ValueList is a ValueList and fails for any other kind.
            return ((ValueList)column.ValueList).ValueListItems.Cast<ValueListItem>().Select(i => i.DisplayText).ToArray();
        }

        [Fact]
        public void The_configured_value_lists_go_on_the_columns_of_the_matching_template_view_only()
        {
            // Reading PluginHost.Root runs PluginHost's static constructor, so the plug-ins are
            // already loaded when this file is written.
            string config = Directory.CreateDirectory(Path.Combine(PluginHost.Root, "Config", "DataEntryExtender")).FullName;
            // The OTHER config must be ignored. The DWA config's view is "sectionedit" while the
            // model uses "SectionEdit", and the model's template key is "dwa". "materials" repeats
            // PVC, and OBJ_Key names a list, "none", that is not defined.
            File.WriteAllText(Path.Combine(config, "DataEntryExtension.xml"),
                "<extensions>" +
                "<config template=\"OTHER\" view=\"SectionEdit\"><valuelist name=\"m\"><item>X</item></valuelist><column field=\"OBJ_Material\" valuelist=\"m\"/></config>" +
                "<config template=\"DWA\" view=\"sectionedit\">" +
                "<valuelist name=\"materials\"><item>PVC</item><item>STZ</item><item>PVC</item></valuelist>" +
                "<valuelist name=\"shapes\"><item>KREIS</item><item>EI</item></valuelist>" +
                "<column field=\"OBJ_Material\" valuelist=\"materials\"/><column field=\"OBJ_Shape\" valuelist=\"shapes\"/><column field=\"OBJ_Key\" valuelist=\"none\"/>" +
                "</config></extensions>");

            var grid = new UltraGrid();
            GridColumn material = Column(grid, "OBJ_Material", null);
            GridColumn shape = Column(grid, "OBJ_Shape", "SHAPES");
            GridColumn key = Column(grid, "OBJ_Key", null);
            // The template key and view name differ in case from the file, so matching them is
            // expected to ignore case.
            var model = new PluginModelDataEntryExtender { TemplateKey = "dwa", ViewName = "SectionEdit", GridInstance = grid, GridTemplateColumns = new List<object> { material, shape, key } };
            PluginRunner.RunPlugins(new PluginContext(model, PluginExecutionType.TemplateViewBuilt));

            // a plain column gets a grid value list, a lookup column its own special list; repeated items collapse
            Assert.Equal(new[] { "PVC", "STZ" }, Picks(material.GridCol));
            Assert.Equal(new[] { "KREIS", "EI" }, Picks(shape.GridCol));
            // A column whose valuelist name matches no defined list is left without a value list.
            Assert.Null(key.GridCol.ValueList);
        }

        [Fact]
        public void A_comment_in_the_extension_file_leaves_its_configs_applied()
        {
            string config = Directory.CreateDirectory(Path.Combine(PluginHost.Root, "Config", "DataEntryExtender")).FullName;
            // An XML comment comes before the config element, and the config must still be found.
            File.WriteAllText(Path.Combine(config, "DataEntryExtension.xml"),
                "<extensions><!-- materials of the DWA sections -->" +
                "<config template=\"DWA\" view=\"SectionEdit\"><valuelist name=\"m\"><item>PVC</item></valuelist><column field=\"OBJ_Material\" valuelist=\"m\"/></config>" +
                "</extensions>");

            var grid = new UltraGrid();
            GridColumn material = Column(grid, "OBJ_Material", null);
            var model = new PluginModelDataEntryExtender { TemplateKey = "DWA", ViewName = "SectionEdit", GridInstance = grid, GridTemplateColumns = new List<object> { material } };
            PluginRunner.RunPlugins(new PluginContext(model, PluginExecutionType.TemplateViewBuilt));

            Assert.Equal(new[] { "PVC" }, Picks(material.GridCol));
        }
    }
}
