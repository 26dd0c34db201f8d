/*
 * Applies one of a fixed set of predefined analysis groupings to the active form's grid and can
 * also push a matching thematic map to the map viewer. RunQuery turns the query name into a
 * GroupByQueries value and looks for a "<name>.vx" definition in the ThemedMaps folder. If that
 * definition names a themedmap file, SendThemeToMap runs on a background task, reads the file and
 * sends its theme lines through MQHandler. Separately, if the active form supports custom
 * grouping, the grouping list for the form's base object type is cleared, one GroupByItem for the
 * query is added, and grouping is switched on. The special name "CLEAR" removes the grouping and
 * the active map theme instead.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.UI.Shared;
using TORLATIX.ValvaRia.Report;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace TORLATIX.App.ValvaRia.VX.Logic.Analytics
{
    internal class GroupByHandling
    {
        /// <summary>
        /// Member names double as the query strings passed to RunQuery and as the base names of the
        /// .vx definition files, so renaming a member also changes which file is looked up.
        /// </summary>
        public enum GroupByQueries
        {
            Material, Classification, Usage, ConstructionYear,
            Profile, WaterProtectionZone, InspectedUninspected
        }

        public static void RunQuery(string predefinedQuery, string caption)
        {
            // "CLEAR" is handled before the project check, so it works with no project open.
            // Clearing and then toggling leaves an empty list, which switches grouping off. The
            // map theme is cleared even when the form has no custom grouping.
            if (predefinedQuery == "CLEAR")
            {
                if (FormBase.ActiveForm.CustomGroupBy != null)
                {
                    ClearCurrentGroupBy(FormBase.ActiveForm);
                    ToggleGroupBy(FormBase.ActiveForm);
                }
                MQHandler.GetInstance().ClearActiveTheme();
                return;
            }

            // Without a current project nothing is grouped or themed; SendThemeToMap also reads
            // the current project's key.
            if (WCProject.CurrentProject == null)
                return;

            // Enum.Parse is case-sensitive here and throws ArgumentException for any name that is
            // not a member, e.g. "material", so callers must pass the exact member name.
            GroupByQueries queryType = (GroupByQueries)Enum.Parse(typeof(GroupByQueries), predefinedQuery);
            string definitionsBaseDir = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Modules", "ThemedMaps");
            // Formatting the enum yields its name, e.g. Material gives
            // "...\Common\Modules\ThemedMaps\Material.vx".
            string vxQueryFile = Path.Combine(definitionsBaseDir, string.Format("{0}.vx", queryType));

            if (File.Exists(vxQueryFile))
            {
                // Only the first "wcdataquery" child of the file's root is read; if there is none,
                // queryRoot is null and no theme is sent.
                XElement queryRoot = XElement.Load(vxQueryFile).Elements("wcdataquery").FirstOrDefault();
                string themeFile = string.Empty;
                // A missing or blank "themedmap" element skips the map step. A relative value is
                // resolved against the same ThemedMaps folder.
                if (queryRoot != null && queryRoot.Element("themedmap") != null && queryRoot.Element("themedmap").Value.Trim() != "")
                {
                    themeFile = Path.Combine(definitionsBaseDir, queryRoot.Element("themedmap").Value);
                    // The map update is started and not awaited, so the grid grouping below is
                    // applied at once while the theme is still being sent.
                    Task.Factory.StartNew(() =>
                    {
                        SendThemeToMap(themeFile, queryType);
                    });
                }
            }

            // Clearing first ensures that only the new grouping remains for the base object type,
            // rather than stacking it on an earlier query's grouping.
            if (FormBase.ActiveForm.CustomGroupBy != null)
            {
                FormBase form = FormBase.ActiveForm;
                ClearCurrentGroupBy(form);
                ApplyQuery(queryType, form, caption);
                ToggleGroupBy(form);
            }

        }

        /// <summary>
        /// Runs only when the theme file exists and the "ApplyThematicMapsOnAnalysQueries" setting
        /// is true; the setting defaults to false. If no map is connected, the map is started
        /// first.
        /// </summary>
        internal static void SendThemeToMap(string themeFile, GroupByQueries preDef)
        {
            if (!File.Exists(themeFile) || !TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ApplyThematicMapsOnAnalysQueries", false))
                return;

            if (!ValvaRiaMap.IsMapConnected())
                ValvaRiaMap.StartValvaRiaMap();

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("root");
            using (StreamReader reader = new StreamReader(themeFile))
            {
                // The first two lines of the theme file are skipped and every remaining line
                // becomes one "theme" element. The two inspection-based queries target the
                // inspections layer, which matches the inspection object type those queries use in
                // their fallback items. All other queries target the sections layer.
                reader.ReadLine();
                reader.ReadLine();
                if (preDef == GroupByQueries.InspectedUninspected || preDef == GroupByQueries.Classification)
                    Super.CreateXmlElement(root, "layer", "ValvaRia_Inspections");
                else
                    Super.CreateXmlElement(root, "layer", "ValvaRia_Sections");

                while (!reader.EndOfStream)
                    Super.CreateXmlElement(root, "theme", reader.ReadLine());

                reader.Close();
            }
            // InnerXml sends only the layer and theme elements, not the enclosing root tag, keyed
            // by the current project's primary key as text.
            MQHandler.GetInstance().ApplyTheme(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), root.InnerXml);
        }

        /// <summary>
        /// Every GroupByQueries member has a case, so the default branch is reached only for a
        /// value cast from outside the enum.
        /// </summary>
        private static void ApplyQuery(GroupByQueries query, FormBase form, string caption)
        {
            switch (query)
            {
                case GroupByQueries.Classification:
                    ApplyStatisticsQuery(form, caption);
                    break;
                case GroupByQueries.ConstructionYear:
                    ApplyYearBuildQuery(form, caption);
                    break;
                case GroupByQueries.InspectedUninspected:
                    ApplyInspectionStatusQuery(form, caption);
                    break;
                case GroupByQueries.Material:
                    ApplyMaterialQuery(form, caption);
                    break;
                case GroupByQueries.Profile:
                    ApplyProfileQuery(form, caption);
                    break;
                case GroupByQueries.Usage:
                    ApplyUsageQuery(form, caption);
                    break;
                case GroupByQueries.WaterProtectionZone:
                    ApplyProtectionZoneQuery(form, caption);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every Apply method follows the same pattern. It reuses the grid's own column definition
        /// when the bound column is present. Otherwise it builds a hidden fallback item. The
        /// caller's caption then replaces the item's caption, and the item is added to the list for
        /// the base object type. Here the highest grade comes from the inspection object type and
        /// is read by reference.
        /// </summary>
        private static void ApplyStatisticsQuery(FormBase form, string caption)
        {

            GridColumnInfo gi = GetColumnFromGrid("INS_HighestGrade");
            GroupByItem grouping;
            if (gi != null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "INS_HighestGrade",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetInspectionObjectType(form),
                    ValueFromReference = true,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);

        }

        private static void ApplyUsageQuery(FormBase form, string caption)
        {
            GridColumnInfo gi = GetColumnFromGrid("OBJ_Usage");
            GroupByItem grouping;
            if(gi!=null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "OBJ_Usage",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetBaseObjectType(form),
                    ValueFromReference = false,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }

        /// <summary>
        /// No grid column is looked up for construction year, so it always groups on the
        /// GIS_ConstructedYear_Range column of the base object type.
        /// </summary>
        private static void ApplyYearBuildQuery(FormBase form, string caption)
        {
            GroupByItem grouping = new GroupByItem()
            {
                BoundColumn = "GIS_ConstructedYear_Range",
                DataType = typeof(string),
                IsVisibleOnGrid = false,
                ObjectType = GetBaseObjectType(form),
                ValueFromReference = true,
            };
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }

        private static void ApplyProfileQuery(FormBase form, string caption)
        {
            GridColumnInfo gi = GetColumnFromGrid("OBJ_Profile");
            GroupByItem grouping;
            if(gi!=null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "OBJ_Profile",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetBaseObjectType(form),
                    ValueFromReference = false,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }

        private static void ApplyProtectionZoneQuery(FormBase form, string caption)
        {
            GridColumnInfo gi = GetColumnFromGrid("OBJ_ProtectionArea");
            GroupByItem grouping;
            if (gi != null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "OBJ_ProtectionArea",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetBaseObjectType(form),
                    ValueFromReference = false,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }

        private static void ApplyInspectionStatusQuery(FormBase form, string caption)
        {
            // The grid lookup uses GIS_INS_Control, but the fallback binds GIS_InspectionStatus,
            // so the grouped column depends on which one the grid exposes.
            GridColumnInfo gi = GetColumnFromGrid("GIS_INS_Control");

            GroupByItem grouping;
            if(gi!=null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "GIS_InspectionStatus",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetInspectionObjectType(form),
                    ValueFromReference = true,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }


        private static void ApplyMaterialQuery(FormBase form, string caption)
        {
            GridColumnInfo gi = GetColumnFromGrid("OBJ_Material");
            GroupByItem grouping;
            if(gi!=null)
            {
                grouping = new GroupByItem(gi, false, true);
            }
            else
            {
                grouping = new GroupByItem()
                {
                    BoundColumn = "OBJ_Material",
                    DataType = typeof(string),
                    IsVisibleOnGrid = false,
                    ObjectType = GetBaseObjectType(form),
                    ValueFromReference = false,
                };
            }
            grouping.Caption = caption;
            form.CustomGroupBy[form.Model.BaseObjectType].Add(grouping);
        }

        private static void ToggleGroupBy(FormBase form)
        {
            // Grouping is enabled when the base type's list has at least one item and disabled
            // when it is empty.
            form.ToggleCustomGrouping(form.CustomGroupBy[form.Model.BaseObjectType].Count > 0);
        }

        private static void ClearCurrentGroupBy(FormBase form)
        {
            form.CustomGroupBy[form.Model.BaseObjectType].Clear();
        }

        /// <summary>
        /// Node maps to "NODE"; every other base object type maps to "SECTION".
        /// </summary>
        private static string GetBaseObjectType(FormBase form)
        {
            if (form.Model.BaseObjectType == SewerItemType.Node)
                return "NODE";

            return "SECTION";
        }

        /// <summary>
        /// Same split as GetBaseObjectType, but for the inspection records that belong to nodes or
        /// sections.
        /// </summary>
        private static string GetInspectionObjectType(FormBase form)
        {
            if (form.Model.BaseObjectType == SewerItemType.Node)
                return "NODINSP";

            return "SECINSP";
        }

        /// <summary>
        /// Returns the first column whose BoundColumn equals the name exactly (case-sensitive), or
        /// null. It reads FormBase.ActiveForm, which in RunQuery is the same form the grouping is
        /// added to.
        /// </summary>
        private static GridColumnInfo GetColumnFromGrid(string columnName)
        {
            foreach (GridColumnInfo column in FormBase.ActiveForm.Model.BaseObjectColumns)
            {
                if (column.BoundColumn == columnName)
                    return column;
            }
            return null;
        }
    }
}
