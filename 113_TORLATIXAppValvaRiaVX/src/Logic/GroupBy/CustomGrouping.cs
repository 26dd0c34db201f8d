/*
 * Stores user-chosen grouping columns for laterals, sections and nodes as XML in the configuration
 * folder, and turns them into data-loading strategies. Read deserializes the file, or returns an
 * empty instance when the file does not exist. It then fills in any missing column types by
 * reflection over the entity assembly and writes the file back unless the viewer mode is on. The
 * type indexer routes to one of three lists. GetDataLoadingStrategies groups the items whose value
 * comes from a reference by owning object type and builds one strategy per recognised type.
 * GroupByItem describes one column, with its Type carried as a string in the XML.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.CommonBase.Helper;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    public class CustomGrouping
    {
        /// <summary>
        /// Built once when the type is initialised; Read and Save both use this one path.
        /// </summary>
        private static readonly string _customGroupingFile = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "CustomGrouping.xml");

        /// <summary>
        /// Any type other than Lateral, Section or Node reads as null and is ignored on write.
        /// GetDataLoadingStrategies and HasRehabGrouping call Any on the result, so they need one
        /// of the three types.
        /// </summary>
        public List<GroupByItem> this[SewerItemType type]
        {
            get
            {
                switch (type)
                {
                    case SewerItemType.Lateral:
                        return LateralsGrouping;                        
                    case SewerItemType.Section:
                        return SectionsGrouping;                        
                    case SewerItemType.Node:
                        return NodesGrouping;                        
                    default:
                        return null;                        
                }
            }
            set
            {
                switch (type)
                {
                    case SewerItemType.Lateral:
                        LateralsGrouping = value;
                        break;
                    case SewerItemType.Section:
                        SectionsGrouping = value;
                        break;
                    case SewerItemType.Node:
                        NodesGrouping = value;
                        break;
                    default:
                        break;
                }
            }
        }

        public List<GroupByItem> LateralsGrouping { get; set; } = new List<GroupByItem>();

        public List<GroupByItem> SectionsGrouping { get; set; } = new List<GroupByItem>();

        public List<GroupByItem> NodesGrouping { get; set; } = new List<GroupByItem>();

        public static CustomGrouping Read()
        {
            if (!File.Exists(_customGroupingFile))
            {
                return new CustomGrouping();
            }

            CustomGrouping customGrouping = null;

            var serializer = new XmlSerializer(typeof(CustomGrouping));

            using (var fs = new FileStream(_customGroupingFile, FileMode.Open, FileAccess.Read))
            {
                customGrouping = (CustomGrouping)serializer.Deserialize(fs);
            }

            // Types are filled in before saving so the rewritten file carries DataType. In viewer
            // mode nothing is written, but the items in memory still get their types.
            if (UpdateNewPropertyDataType(customGrouping) && !VX.Super.ViewerMode)
            {
                Save(customGrouping);
            }

            return customGrouping ?? new CustomGrouping();
        }

        /// <summary>
        /// Union drops repeated references, so an item shared between lists is handled once. For
        /// each item without a DataType, the entity type is looked up as
        /// "TORLATIX.ValvaRia.Data.EF." plus ObjectType in the assembly of SECTION, and the type is
        /// read from its property named BoundColumn. For example, ObjectType "JOBPOS" with
        /// BoundColumn "POS_ItemNo" gets JOBPOS.POS_ItemNo's property type. Returns true if any
        /// item was filled.
        /// </summary>
        private static bool UpdateNewPropertyDataType(CustomGrouping customGrouping)
        {
            var hasDataTypeUpdates = false;

            var assembly = Assembly.GetAssembly(typeof(SECTION));

            customGrouping.SectionsGrouping.Union(customGrouping.LateralsGrouping)
                                           .Union(customGrouping.NodesGrouping)
                                           .ForEach(t =>
                                                    {
                                                        if (t.DataType == null)
                                                        {
                                                            hasDataTypeUpdates = true;

                                                            var type = assembly.GetType("TORLATIX.ValvaRia.Data.EF." + t.ObjectType);
                                                            var property = type.GetProperty(t.BoundColumn);
                                                            t.DataType = property.PropertyType;
                                                        }
                                                    });

            return hasDataTypeUpdates;
        }

        public static void Save(CustomGrouping grouping)
        {
            var serializer = new XmlSerializer(typeof(CustomGrouping));

            // FileMode.Create truncates an existing file, so the XML is replaced as a whole.
            using (var fs = new FileStream(_customGroupingFile, FileMode.Create))
            {
                serializer.Serialize(fs, grouping);
            }
        }

        /// <summary>
        /// Returns the JobPosDataStrategy built from the JOBPOS reference items, or null when there
        /// are none. Each call builds new strategy objects.
        /// </summary>
        public IGroupByDataStrategy GetRehabStrategy(SewerItemType type)
        {
            var strategy = GetDataLoadingStrategies(type).FirstOrDefault(strategy => (strategy is JobPosDataStrategy));
            return strategy;
        }

        /// <summary>
        /// Only items with ValueFromReference take part, grouped by ObjectType. For example,
        /// referenced SECINSP a, SECINSP b and JOBPOS c, plus a non-referenced SECTION d, give two
        /// strategies: InspectionDataStrategy with a and b, and JobPosDataStrategy with c. Object
        /// types not named in the switch produce no strategy.
        /// </summary>
        public List<IGroupByDataStrategy> GetDataLoadingStrategies(SewerItemType type)
        {
            var grouping = this[type];
            var strategies = new List<IGroupByDataStrategy>();

            if (!grouping.Any(item => item.ValueFromReference))
            {
                return strategies;
            }

            foreach (var group in grouping.Where(item => item.ValueFromReference).GroupBy(item => item.ObjectType))
            {
                switch (group.Key)
                {
                    case "SECINSP":
                    case "NODINSP":
                        strategies.Add(new InspectionDataStrategy(type) { GroupingItems = group.ToList() });
                        break;

                    case "SECTION":
                    case "NODE":
                        strategies.Add(new ConstructedYearGroupingStrategy(type) { GroupingItems = group.ToList() });
                        break;

                    case "JOBPOS":
                        strategies.Add(new JobPosDataStrategy(type) { GroupingItems = group.ToList() });
                        break;
                }
            }

            return strategies;
        }

        /// <summary>
        /// Checks for JOBPOS items whether or not they are marked ValueFromReference, unlike
        /// GetRehabStrategy.
        /// </summary>
        public bool HasRehabGrouping(SewerItemType type)
        {
            var grouping = this[type];
            return grouping.Any(groupingItem => groupingItem.ObjectType == "JOBPOS");
        }
    }

    /// <summary>
    /// Maps a row or grouping id to a column-to-value dictionary. Dictionary.Add throws on a key
    /// that is already present, and ToDictionary throws if two items share a BoundColumn.
    /// </summary>
    public class CustomGroupByData : Dictionary<Guid, Dictionary<string, object>>
    {
        public void Add(Guid key, List<GroupByItem> groupingItems)
        {
            // Seeds the entry with every BoundColumn mapped to null.
            this.Add(key, groupingItems.ToDictionary(item => item.BoundColumn, item => (object)null));
        }
    }

    public class GroupByItem
    {
        public string ObjectType { get; set; }

        public string Caption { get; set; }

        public string BoundColumn { get; set; }

        public bool ValueFromReference { get; set; }

        public bool IsVisibleOnGrid { get; set; }

        /// <summary>
        /// Excluded from XML; Xml_DataType carries it as text instead.
        /// </summary>
        [XmlIgnore]
        public Type DataType { get; set; }

        /// <summary>
        /// Only for serialization/deserialization (needed because type cannot be serialized properly).
        /// </summary>
        [XmlElement(nameof(DataType))]
        public string Xml_DataType
        {
            // Written as the type's full name. A name that Type.GetType cannot resolve leaves
            // DataType null, and Read then fills it again by reflection.
            get => DataType?.ToString();
            set
            {
                if (value == null)
                {
                    DataType = null;
                }
                else
                {
                    DataType = Type.GetType(value);
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public GroupByItem()
        { }

        public GroupByItem(GridColumnInfo column, bool fromReference, bool visibleOnGrid)
        {
            // The owner type's short name matches the keys used in GetDataLoadingStrategies and
            // the reflection lookup in Read.
            ObjectType = column.OwnerType.Name;
            Caption = column.Caption;
            BoundColumn = column.BoundColumn;
            ValueFromReference = fromReference;
            IsVisibleOnGrid = visibleOnGrid;
            // Reference-selection columns are typed as string instead of the column's database
            // type.
            DataType = column.IsReferenceSelection ? typeof(string) : column.DBType;
        }
    }
}
