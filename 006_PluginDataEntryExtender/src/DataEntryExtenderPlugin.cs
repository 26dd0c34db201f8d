/*
 * Applies grid settings from an XML config file when a template data view is reloaded. Run checks
 * the execution type and fetches the model, then RunDataEntryExtension loads the config file from
 * the model's config folder and picks the first config element matching the model's template and
 * view. RunWithConfig builds named value lists from that element and attaches them to the grid
 * columns that reference them. Lookup columns get the list through their own lookup object, while
 * plain columns get a new grid-level list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Plugin;
using System.Xml;
using System.IO;

namespace PluginDataEntryExtender
{
    public class DataEntryExtenderPlugin : BasePlugin
    {
        private string name = "DataEntryExtender";
        private string title = "Extends data entry based on a ValvaRia VX template view";

        public override string Name
        {
            get { return name; }
        }

        public override string Title
        {
            get { return title; }
        }

        public override string GetStringSetting(string settingName) => null;

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            // Every other execution type makes Run return without doing anything.
            return pluginType == PluginExecutionType.RELOAD_TEMPLATE_DATA_VIEW;
        }

        public override void Run(PluginContext context)
        {
            if (!ShouldRun(context.CurrentExecutionType))
                return;

            PluginModelDataEntryExtender model = context.GetCurrentExecutionModel<PluginModelDataEntryExtender>();
            // A missing or mismatched execution model ends the run with no changes.
            if (model == null) return;

            try
            {
                RunDataEntryExtension(model);
            }
            catch (Exception)
            {
            }
        }

        private void WriteLog(string message)
        {
            StreamWriter sw = new StreamWriter(@"C:\plugin_log.txt", true);
            sw.WriteLine(string.Format("{0:dd.MM.yyyy HH:mm:ss}\t{1}", DateTime.Now, message));
            sw.Close();
            sw.Dispose();
        }

        private void RunDataEntryExtension(PluginModelDataEntryExtender model)
        {
            string filename = "DataEntryExtension.xml";
            // The config file lives in the model's config folder; if it is absent, the grid is
            // left as it is.
            string file = Path.Combine(model.ConfigFolder, filename);

            if(!File.Exists(file))
                return;

            XmlDocument extPluginDoc = new XmlDocument();
            extPluginDoc.Load(file);

            XmlNodeList configs = extPluginDoc.DocumentElement.ChildNodes;

            foreach (XmlElement config in configs.OfType<XmlElement>())
            {
                // Template and view names match case-insensitively; a config is skipped only when
                // "active" is literally "false", so a missing attribute counts as active. Children
                // of the root that are not elements, such as comments, are passed over.
                if (config.GetAttribute("template").ToLower() == model.TemplateKey.ToLower() &&
                    config.GetAttribute("view").ToLower() == model.ViewName.ToLower() &&
                    config.GetAttribute("active").ToLower() != "false")
                {
                    RunWithConfig(model, config);
                    // Only the first matching config is applied; later matches are never read.
                    return;
                }
            }
        }

        private void RunWithConfig(PluginModelDataEntryExtender model, XmlElement config)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid gridMain = (Infragistics.Win.UltraWinGrid.UltraGrid)model.GridInstance;
            List<GridColumn> templateColumns = model.GridTemplateColumns.Cast<GridColumn>().ToList();

            //create local value lists
            Dictionary<string, Dictionary<object, string>> localValueLists = new Dictionary<string, Dictionary<object, string>>();
            // GetElementsByTagName searches all descendants, so valuelist elements nested at any
            // depth inside the config are collected.
            foreach (XmlElement valueList in config.GetElementsByTagName("valuelist"))
            {
                Dictionary<object, string> dict = new Dictionary<object, string>();
                foreach (XmlElement item in valueList.GetElementsByTagName("item"))
                {
                    string itemVal = item.InnerText;
                    // Each item's text serves as both key and display text, and a repeated text is
                    // stored once, keeping the first.
                    object itemKey = itemVal;
                    if (!dict.ContainsKey(itemKey)) dict.Add(itemKey, itemVal);
                }
                // A second value list with the same name makes Dictionary.Add throw, which ends
                // this method.
                localValueLists.Add(valueList.GetAttribute("name"), dict);
            }

            //apply column settings
            foreach (XmlElement column in config.GetElementsByTagName("column"))
            {
                string field = column.GetAttribute("field");
                // Field names match grid column keys case-sensitively, unlike the template and
                // view match. Columns with no matching template column are skipped.
                GridColumn gridColumn = templateColumns.Where(t => t.GridCol.Key == field).FirstOrDefault();
                if (gridColumn == null) continue;

                string valueList = column.GetAttribute("valuelist");
                // A column is changed only when it names a value list that was defined in this
                // same config.
                if (valueList != "" && localValueLists.ContainsKey(valueList))
                {
                    if (gridColumn.GridColLookUp != null)
                    {
                        // Lookup columns receive the dictionary directly instead of a grid
                        // ValueList.
                        gridColumn.GridColLookUp.SetSpecialValuelist(localValueLists[valueList]);
                    }
                    else
                    {
                        if (gridColumn.GridCol.ValueList != null) gridColumn.GridCol.ValueList = null;

                        // The new list is created in the grid layout's ValueLists collection and
                        // filled with one item per dictionary entry, key as data value and text as
                        // display.
                        Infragistics.Win.ValueList list = gridMain.DisplayLayout.ValueLists.Add();
                        foreach (KeyValuePair<object, string> kvp in localValueLists[valueList])
                        {
                            list.ValueListItems.Add(kvp.Key, kvp.Value);
                        }
                        gridColumn.GridCol.ValueList = list;
                    }
                }
            }
        }
    }
}
