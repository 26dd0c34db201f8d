/*
 * Keeps the filter state for the three sewer item tabs (section, lateral and node) and turns grid
 * row-filter changes into query conditions. The constructor reads table, relation and query
 * definitions from the XML filter configuration under V9DataStructure.RootFolder and appends any
 * user-saved queries. Each tab has an active flag plus an active, last-user, observation and
 * quick-filter slot. The "active tab" accessors pick a slot by matching
 * WCProject.CurrentProject.ActiveSecLatNod against the SEC, LAT and NOD codes, so they read
 * whichever project is current at call time. A header or observation filter change removes the
 * column's old conditions and appends a new one to the target definition. When that target is one
 * of the tab's active filters, a header query wrapping the same condition list is passed to
 * ApplyFilterToActiveTab.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using TORLATIX.App.ValvaRia.VX.Components.Grids;
using TORLATIX.App.ValvaRia.VX.Models;
using static TORLATIX.App.ValvaRia.VX.Super;
using TORLATIX.Context;
using TORLATIX.Core;
using TORLATIX.Core.DataBase;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Infrastructure.Data;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.CS.Lib;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.EF.Lib;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        #region Memeber variables

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter";
        private readonly ILogger _logger = Logger.Get<VxFilter>(VXComponent.Filter);
        /// <summary>
        /// Placeholder condition value; the constructor replaces it with the time one month before
        /// construction, written in FILTERDATEFORMAT.
        /// </summary>
        const string LASTMONTH = "LASTMONTH";
        const string FILTERDATEFORMAT = "yyyy-MM-dd HH:mm";
        const string LIKE = "like";
        const string NOT_LIKE = "not like";
        /// <summary>
        /// Operator texts are public so callers can build conditions that use the same spellings.
        /// </summary>
        public const string IS_EMPTY = "is empty";
        public const string IS_NOT_EMPTY = "is not empty";
        public const string IN = "in";
        public const string NOT_IN = "not in";
        const string VIRTUAL_DATA_SOURCE_PREFIX = "VIRTUAL_DS_";
        const string INSPECTION_CONTROL = "INS_Control";
        const string TABLE_PK_KEY_ENDING = "_PK";

        /// <summary>
        /// Codes compared with ActiveSecLatNod; the switches below react only to SEC, LAT and NOD,
        /// and any other code falls to their default arm.
        /// </summary>
        public const string SECTION = "SEC";
        public const string SURFACE = "SUR";
        public const string LATERAL = "LAT";
        public const string NODE = "NOD";
        public const string REGION = "REG";
        public const string CONNECTION = "CON";

        public const string OR = "OR";
        public const string AND = "AND";
        /// <summary>
        /// Both configuration paths are relative and are combined with V9DataStructure.RootFolder
        /// before use.
        /// </summary>
        public const string FILTER_CONFIG_PATH = "Common\\Config\\FilterConfig.conf";
        public const string FILTER_USER_SETTINGS_PATH = "Common\\Config\\FilterUserConfig.conf";
        public const string EQUAL = "=";
        public const string TRUE = "True";
        public const char ASTERISK_WILDCARD = '*';
        public List<string> REF_COLUMN_ENDINGS = new List<string> { "_REF", "_FK" };

        /// <summary>
        /// Filled from the configuration in the constructor, or left as empty lists when the
        /// configuration file is missing.
        /// </summary>
        private List<VXFilterRelation> m_Relations;
        private List<VXFilterTable> m_Tables;
        public const int _partialLoadLimit = 200;

        private static readonly Expression<Func<SECTION, bool>> _sectionPredicate = x => true;
        private static readonly Expression<Func<SECINSP, bool>> _sectionInspPredicate = x => false;
        private static readonly Expression<Func<SECTION, bool>> _lateralPredicate = x => false;
        private static readonly Expression<Func<SECINSP, bool>> _lateralInspPredicate = x => false;
        private readonly List<VXFilterColumn> m_filterDistinctSelection;
        private Guid m_CurrentTemplate = Guid.Empty;
        private Guid m_CurrentProject = Guid.Empty;
        private WCUSEREntities m_exportUserEntities;
        private WCMETAEntities m_exportMetaEntities;
        /// <summary>
        /// Built by SetColumnTableDictionaries, once per configured table, at the end of the
        /// constructor.
        /// </summary>
        private readonly Dictionary<string, List<VXFilterTableBasic>> m_columnTableDictionary;
        private readonly Dictionary<string, List<VXFilterTableBasic>> m_columnMetaTableDictionary;
        private static readonly Dictionary<string, Dictionary<string, TableEntry>> m_RefColumnMapping;
        private Action ApplyFilter;

        public Dictionary<string, Dictionary<string, VXFilterPredefinedQueryData>> m_quickFilterOptions = new Dictionary<string, Dictionary<string, VXFilterPredefinedQueryData>>();

        #endregion

        #region Init & class builder

        /// <summary>
        /// Loading runs in a fixed order: shipped queries and tables, then relation databases, then
        /// appended user queries, then LASTMONTH substitution over all of them. The user file is
        /// read only when the main configuration file exists.
        /// </summary>
        public VxFilter(Action applyFilter)
        {
            ApplyFilter = applyFilter;
            var pResult = Path.Combine(V9DataStructure.RootFolder, FILTER_CONFIG_PATH);
            var pUserSettings = Path.Combine(V9DataStructure.RootFolder, FILTER_USER_SETTINGS_PATH);

            if (File.Exists(pResult))
            {
                // The first read of FilterConfig deserializes the file and caches it in Config, so
                // later reads reuse the same object.
                var filterConfig = FilterConfig;
                Queries = filterConfig.VXQueryDefinitions ?? new List<VXFilterQueryDefinition>();
                TranslatePredefinedQueriesNames(Queries);
                m_Tables = filterConfig.VXFilterTables ?? new List<VXFilterTable>();
                m_Relations = filterConfig.VXRelations ?? new List<VXFilterRelation>();
                // Each relation's child and parent databases are resolved once here, so later
                // changes to table definitions do not update them.
                foreach (var r in m_Relations)
                {
                    r.ChildDatabase = GetTableDatabase(r.Child);
                    r.ParentDatabase = GetTableDatabase(r.Parent);
                }
                m_filterDistinctSelection = filterConfig.VXUserFilterDistinctSelection ?? new List<VXFilterColumn>();

                if (File.Exists(pUserSettings))
                {
                    // The user file is deserialized as a full VXFilterConfiguration, but only its
                    // query list is used.
                    var serializer = new XmlSerializer(typeof(VXFilterConfiguration));
                    VXFilterConfiguration fileContents;
                    using (var reader = new StreamReader(pUserSettings))
                    {
                        fileContents = (VXFilterConfiguration)serializer.Deserialize(reader);
                    }

                    // A user file without a query list adds nothing.
                    Queries.AddRange(fileContents.VXQueryDefinitions ?? new List<VXFilterQueryDefinition>());
                }

                // This runs after the user queries are appended, so a LASTMONTH value in the user
                // file is replaced too. The date is fixed at construction and does not move while
                // the instance lives.
                foreach (var vxFilterQueryDefinition in Queries)
                {
                    foreach (var filterCondition in vxFilterQueryDefinition.Conditions)
                    {
                        if (filterCondition.Value == LASTMONTH)
                        {
                            filterCondition.Value = DateTime.Now.AddMonths(-1).ToString(FILTERDATEFORMAT);
                        }
                    }
                }
            }
            else
            {
                // Without a configuration file the filter still works with no tables, relations or
                // predefined queries; the problem is only logged.
                m_Tables = new List<VXFilterTable>();
                m_Relations = new List<VXFilterRelation>();
                Queries = new List<VXFilterQueryDefinition>();
                _logger.Warning("Missing configuration file");
            }

            // Both dictionaries exist in every case; with an empty table list they stay empty.
            m_columnTableDictionary = new Dictionary<string, List<VXFilterTableBasic>>();
            m_columnMetaTableDictionary = new Dictionary<string, List<VXFilterTableBasic>>();
            foreach (var table in m_Tables)
            {
                SetColumnTableDictionaries(table);
            }
        }

        #endregion

        #region Filtering

        /// <summary>
        /// Assigning Config from outside makes FilterConfig return that object without reading the
        /// file.
        /// </summary>
        public VXFilterConfiguration Config
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the configuration file lazily on first use. StreamReader throws if the file is
        /// absent, which is why the constructor checks File.Exists first.
        /// </summary>
        public VXFilterConfiguration FilterConfig
        {
            get
            {
                if (Config == null)
                {
                    var pResult = Path.Combine(V9DataStructure.RootFolder, FILTER_CONFIG_PATH);
                    using (StreamReader reader = new StreamReader(pResult))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(VXFilterConfiguration));
                        Config = (VXFilterConfiguration)serializer.Deserialize(reader);
                    }
                }

                return Config;
            }
        }


        /// <summary>
        /// Per-tab active flags; IsFilterActive, IsTabFilterActive and IsAnyConnectedFilterActive
        /// are derived from them.
        /// </summary>
        public bool IsSectionFilterActive
        {
            get;
            private set;
        }

        public bool IsLateralFilterActive
        {
            get;
            private set;
        }

        public bool IsNodeFilterActive
        {
            get;
            private set;
        }

        /// <summary>
        /// With no current project, or an unknown tab code, the getter returns false. The setter
        /// needs a current project and ignores codes other than SEC, LAT and NOD.
        /// </summary>
        public bool IsActiveTabFilterActive
        {
            get => WCProject.CurrentProject?.ActiveSecLatNod switch
            {
                SECTION => IsSectionFilterActive,
                LATERAL => IsLateralFilterActive,
                NODE => IsNodeFilterActive,
                _ => false
            };
            set
            {
                switch (WCProject.CurrentProject.ActiveSecLatNod)
                {
                    case SECTION:
                        IsSectionFilterActive = value;
                        break;
                    case LATERAL:
                        IsLateralFilterActive = value;
                        break;
                    case NODE:
                        IsNodeFilterActive = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Per-tab active filters; AddCondition compares a target definition against these three to
        /// decide whether the change is applied.
        /// </summary>
        public VXFilterQueryDefinition SectionActiveFilter
        {
            get;
            private set;
        }

        public VXFilterQueryDefinition LateralActiveFilter
        {
            get;
            private set;
        }

        public VXFilterQueryDefinition NodeActiveFilter
        {
            get;
            private set;
        }

        /// <summary>
        /// SetTabFilter writes the same definition into the active slot and the last-user slot of a
        /// tab.
        /// </summary>
        public VXFilterQueryDefinition SectionLastUserFilter
        {
            get;
            private set;
        }

        public VXFilterQueryDefinition LateralLastUserFilter
        {
            get;
            private set;
        }

        public VXFilterQueryDefinition NodeLastUserFilter
        {
            get;
            private set;
        }

        /// <summary>
        /// Created on demand by GetOrCreateObservationsFilter and only ever replaced when null, so
        /// conditions build up in the same object across calls.
        /// </summary>
        public VXFilterQueryDefinition SectionObservationFilter
        {
            get;
            private set;
        }
        
        public VXFilterQueryDefinition LateralObservationFilter
        {
            get;
            private set;
        }
        
        public VXFilterQueryDefinition NodeObservationFilter
        {
            get;
            private set;
        }

        /// <summary>
        /// A tab counts only when its flag is set and its active filter exists with
        /// IncludeConnected true; a null filter counts as false.
        /// </summary>
        public bool IsAnyConnectedFilterActive() => (IsSectionFilterActive && (SectionActiveFilter?.IncludeConnected ?? false)) ||
                                                    (IsLateralFilterActive && (LateralActiveFilter?.IncludeConnected ?? false)) ||
                                                    (IsNodeFilterActive && (NodeActiveFilter?.IncludeConnected ?? false));

        /// <summary>
        /// Returns null for NotDefined or any other value, as well as for a tab whose filter has
        /// not been set.
        /// </summary>
        public VXFilterQueryDefinition GetTabFilter(SewerItemType tab) => tab switch
        {
            SewerItemType.Section => SectionActiveFilter,
            SewerItemType.Lateral => LateralActiveFilter,
            SewerItemType.Node => NodeActiveFilter,
            _ => null
        };

        /// <summary>
        /// Other tab values change nothing.
        /// </summary>
        public void SetTabFilter(SewerItemType tab, VXFilterQueryDefinition filter)
        {
            switch (tab)
            {
                case SewerItemType.Section:
                    SectionActiveFilter = SectionLastUserFilter = filter;
                    break;
                case SewerItemType.Lateral:
                    LateralActiveFilter = LateralLastUserFilter = filter;
                    break;
                case SewerItemType.Node:
                    NodeActiveFilter = NodeLastUserFilter = filter;
                    break;
            }
        }

        /// <summary>
        /// The getter tolerates a missing project and returns null. The private setter dereferences
        /// CurrentProject and so requires one.
        /// </summary>
        public VXFilterQueryDefinition ActiveTabQuery
        {
            get => WCProject.CurrentProject?.ActiveSecLatNod switch
            {
                SECTION => SectionActiveFilter,
                LATERAL => LateralActiveFilter,
                NODE => NodeActiveFilter,
                _ => null
            };
            private set
            {
                switch (WCProject.CurrentProject.ActiveSecLatNod)
                {
                    case SECTION:
                        SectionActiveFilter = value;
                        break;
                    case LATERAL:
                        LateralActiveFilter = value;
                        break;
                    case NODE:
                        NodeActiveFilter = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Falls back to NotDefined when there is no current project or the code is not SEC, LAT or
        /// NOD.
        /// </summary>
        public SewerItemType ActiveTab => WCProject.CurrentProject?.ActiveSecLatNod switch
        {
            SECTION => SewerItemType.Section,
            LATERAL => SewerItemType.Lateral,
            NODE => SewerItemType.Node,
            _ => SewerItemType.NotDefined
        };

        /// <summary>
        /// Unlike ActiveTabQuery, this getter does not use a null-conditional, so it requires a
        /// current project.
        /// </summary>
        public VXFilterQueryDefinition ActiveTabLastUserQuery
        {
            get => WCProject.CurrentProject.ActiveSecLatNod switch
            {
                SECTION => SectionLastUserFilter,
                LATERAL => LateralLastUserFilter,
                NODE => NodeLastUserFilter,
                _ => null
            };
            private set
            {
                switch (WCProject.CurrentProject.ActiveSecLatNod)
                {
                    case SECTION:
                        SectionLastUserFilter = value;
                        break;
                    case LATERAL:
                        LateralLastUserFilter = value;
                        break;
                    case NODE:
                        NodeLastUserFilter = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The tab code itself serves as the header query name; with no project it is an empty
        /// string.
        /// </summary>
        public string HeaderQueryName => WCProject.CurrentProject?.ActiveSecLatNod ?? string.Empty;

        public string SectionQuickFilterOption
        {
            get; private set;
        }

        public string LateralQuickFilterOption
        {
            get; private set;
        }

        public string NodeQuickFilterOption
        {
            get; private set;
        }

        /// <summary>
        /// Both getter and setter dereference CurrentProject, so a current project is required.
        /// </summary>
        public string ActiveTabQuickFilterOption
        {
            get => WCProject.CurrentProject.ActiveSecLatNod switch
            {
                SECTION => SectionQuickFilterOption,
                LATERAL => LateralQuickFilterOption,
                NODE => NodeQuickFilterOption,
                _ => null
            };
            set
            {
                switch (WCProject.CurrentProject.ActiveSecLatNod)
                {
                    case SECTION:
                        SectionQuickFilterOption = value;
                        break;
                    case LATERAL:
                        LateralQuickFilterOption = value;
                        break;
                    case NODE:
                        NodeQuickFilterOption = value;
                        break;
                }
            }
        }

        public bool IsFilterActive => IsSectionFilterActive || IsLateralFilterActive || IsNodeFilterActive;

        /// <summary>
        /// Unknown tab values report false.
        /// </summary>
        public bool IsTabFilterActive(SewerItemType tab) => tab switch
        {
            SewerItemType.Section => IsSectionFilterActive,
            SewerItemType.Lateral => IsLateralFilterActive,
            SewerItemType.Node => IsNodeFilterActive,
            _ => false
        };


        /// <summary>
        /// Returns the active filters of the sewer item types other than the provided one
        /// </summary>
        /// <param name="tab">Sewer item type whose related filters are requested</param>
        /// <returns>Collection of query definitions</returns>
        public IEnumerable<VXFilterQueryDefinition> GetRelatedFilters(SewerItemType tab) => tab switch
        {
            SewerItemType.Section => new [] { LateralActiveFilter, NodeActiveFilter },
            SewerItemType.Lateral => new [] { SectionActiveFilter, NodeActiveFilter },
            SewerItemType.Node => new [] { SectionActiveFilter, LateralActiveFilter },
            _ => null
        };

        /// <summary>
        /// Appended at runtime only; nothing in this class writes it back to the user settings
        /// file.
        /// </summary>
        public void AddCustomQueryDefinition(VXFilterQueryDefinition definition)
        {
            Queries.Add(definition);
        }

        /// <summary>
        /// Header changes act on the active tab's filter itself, so AddCondition's identity check
        /// passes and the change is applied. If ActiveTabQuery is null, AddCondition builds a new
        /// one-condition list instead.
        /// </summary>
        public void HandleHeaderFilter(AfterRowFilterChangedEventArgs columnConditions, GridColumnInfo columnInfo)
        {
            HandleObservationFilter(ActiveTabQuery, columnConditions, columnInfo);
        }

        /// <summary>
        /// NotDefined yields no observation filter, so the grid change is ignored.
        /// </summary>
        public void HandleObservationFilter(SewerItemType mainParentIemType, AfterRowFilterChangedEventArgs columnConditions, GridColumnInfo columnInfo)
        {
            var filterDefinition = GetOrCreateObservationsFilter(mainParentIemType);
            if (filterDefinition != null)
            {
                HandleObservationFilter(filterDefinition, columnConditions, columnInfo);
            }
        }

        /// <summary>
        /// The first matching case wins. An "is empty" condition is checked before "is not empty",
        /// so a set holding both is treated as empty. Only the last case reads the grid's actual
        /// compare value.
        /// </summary>
        private void HandleObservationFilter(VXFilterQueryDefinition filterDefinition, AfterRowFilterChangedEventArgs columnConditions, GridColumnInfo columnInfo)
        {
            // No filter condition was set
            if (columnConditions.NewColumnFilter.FilterConditions.Count == 0)
            {
                // Not forced: if every stored condition is on this column, RemoveColumnConditions
                // disables filters on the main form and keeps the list intact.
                RemoveColumnConditions(filterDefinition, columnInfo);
                // Header calls pass ActiveTabQuery itself, so the message is sent for them. An
                // observation filter is a separate object and does not trigger it.
                if (filterDefinition == ActiveTabQuery)
                {
                    Messaging.SpreadMessage(this, Messages.MESSAGE_OBSERVATIONS_OFF);
                }
            }
            // We were filtering "Is empty"
            else if (IsInfragisticsShowEmptyFilterConditionSet(columnConditions.NewColumnFilter.FilterConditions))
            {
                // Forced removal drops every earlier condition on this column, so the new empty
                // test replaces it rather than being combined with it.
                RemoveColumnConditions(filterDefinition, columnInfo, true);
                AddEmptyConditions(filterDefinition, columnInfo);
            }
            // We were filtering "Is not empty"
            else if (IsInfragisticsShowNotEmptyFilterConditionSet(columnConditions.NewColumnFilter.FilterConditions))
            {
                RemoveColumnConditions(filterDefinition, columnInfo, true);
                AddNotEmptyConditions(filterDefinition, columnInfo);
            }
            else
            {
                RemoveColumnConditions(filterDefinition, columnInfo, true);
                AddInfragisticCondition(filterDefinition, columnConditions, columnInfo); ;
            }
        }

        /// <summary>
        /// Uses assign-if-null, so the first call for a tab stores a new empty definition and later
        /// calls return that same instance.
        /// </summary>
        private VXFilterQueryDefinition GetOrCreateObservationsFilter(SewerItemType mainParentIemType)
        {
            return mainParentIemType switch
            {
                SewerItemType.Section => SectionObservationFilter = SectionObservationFilter ?? new VXFilterQueryDefinition(),
                SewerItemType.Lateral => LateralObservationFilter = LateralObservationFilter ?? new VXFilterQueryDefinition(),
                SewerItemType.Node => NodeObservationFilter = NodeObservationFilter ?? new VXFilterQueryDefinition(),
                _ => null
            };
        }

        private void AddInfragisticCondition(VXFilterQueryDefinition filterDefinition, AfterRowFilterChangedEventArgs columnConditions, GridColumnInfo columnInfo)
        {
            // Only the first grid condition is read, and it is always stored as an equality test
            // on its compare value's text; a null compare value stays null.
            var filter = columnConditions.NewColumnFilter.FilterConditions[0];
            AddCondition(filterDefinition, columnInfo, _ =>
                {
                    _.Operator = EQUAL;
                    _.Value = filter.CompareValue == null ? (string)null : filter.CompareValue.ToString();
                }
            );
        }

        /// <summary>
        /// An empty test is "=" with a null value. For a reference selection, the condition is also
        /// prepared with the owner type name and the reference.
        /// </summary>
        private void AddEmptyConditions(VXFilterQueryDefinition filterDefinition, GridColumnInfo columnInfo)
        {
            AddCondition(filterDefinition, columnInfo, _ =>
                {
                    _.Operator = EQUAL;
                    _.Value = null;
                    if (columnInfo.IsReferenceSelection)
                    {
                        _.PrepareReferenceEmptyCondition(columnInfo.OwnerType.Name, columnInfo.Reference);
                    }
                }
            );
        }

        /// <summary>
        /// Same as AddEmptyConditions but with "!=", so it selects rows where the column has a
        /// value.
        /// </summary>
        private void AddNotEmptyConditions(VXFilterQueryDefinition filterDefinition, GridColumnInfo columnInfo)
        {
            AddCondition(filterDefinition, columnInfo, _ =>
                {
                    _.Operator = "!=";
                    _.Value = null;
                    if (columnInfo.IsReferenceSelection)
                    {
                        _.PrepareReferenceEmptyCondition(columnInfo.OwnerType.Name, columnInfo.Reference);
                    }
                }
            );
        }

        /// <summary>
        /// The callback runs after the defaults are set, so it can override Operator, Value and
        /// other fields before the condition is stored.
        /// </summary>
        private void AddCondition(VXFilterQueryDefinition filterDefinition, GridColumnInfo columnInfo, Action<VXFilterQueryCondition> SetCondition)
        {
            // A definition without a condition list is given one, so later calls append to the
            // same list. A null definition gets a throwaway list.
            var conditions = filterDefinition?.Conditions ?? new List<VXFilterQueryCondition>();
            if (filterDefinition != null)
            {
                filterDefinition.Conditions = conditions;
            }

            // Forces an AND link between the previous last condition and the new one, so all
            // column conditions combine with AND.
            if (conditions.Count > 0)
            {
                conditions.Last().LogicOperator = AND;
            }

            // TableName prefers the reference type when one is set. A bound column such as "A|B"
            // is stored as "A.B", matching the form RemoveColumnConditions compares against.
            var condition = new VXFilterQueryCondition
            {
                TableName = columnInfo.ReferenceType != null ? columnInfo.ReferenceType.Name : columnInfo.OwnerType.Name,
                Column = columnInfo.BoundColumn.Replace("|", "."),
                ColumnType = columnInfo.DBType.Name,
                LogicOperator = AND,
                Operator = EQUAL,
                Value = null,
            };

            SetCondition.Invoke(condition);

            conditions.Add(condition);

            // The wrapper shares the conditions list rather than copying it. It requires a current
            // project, and NodeQuery is true only when the active tab code is NOD.
            var queryDefinition = new VXFilterQueryDefinition
            {
                Conditions = conditions,
                Name = HeaderQueryName,
                FilterEmptyValues = true,
                NodeQuery = WCProject.CurrentProject.ActiveSecLatNod == NODE,
                HeaderQuery = true,
                FilterType = WCProject.CurrentProject.ActiveTabSewerType
            };

            // Only a change to one of the three active tab filters is applied. A null definition
            // also passes whenever one of these slots is still null.
            if (filterDefinition == SectionActiveFilter || filterDefinition == LateralActiveFilter || filterDefinition == NodeActiveFilter)
            {
                ApplyFilterToActiveTab(queryDefinition);
            }
        }

        /// <summary>
        /// A null compare value is treated as an empty string, so both null and "" count as an "is
        /// empty" request when the operator is Equals.
        /// </summary>
        private bool IsInfragisticsShowEmptyFilterConditionSet(FilterConditionsCollection filterConditions)
        {
            return filterConditions.All.Any(x =>
                x is FilterCondition condition &&
                (condition.CompareValue ?? string.Empty).ToString() == string.Empty &&
                condition.ComparisionOperator == FilterComparisionOperator.Equals);
        }

        /// <summary>
        /// Same as the empty check but with NotEquals, matching the grid's "is not empty" choice.
        /// </summary>
        private bool IsInfragisticsShowNotEmptyFilterConditionSet(FilterConditionsCollection filterConditions)
        {
            return filterConditions.All.Any(x =>
                x is FilterCondition condition &&
                (condition.CompareValue ?? string.Empty).ToString() == string.Empty &&
                condition.ComparisionOperator == FilterComparisionOperator.NotEquals);
        }

        /// <summary>
        /// A definition or condition list that is null is left alone and triggers nothing.
        /// </summary>
        private void RemoveColumnConditions(VXFilterQueryDefinition filterQuery, GridColumnInfo columnInfo, bool forceClear = false)
        {
            if (filterQuery is null || filterQuery.Conditions is null)
            {
                return;
            }
            string column = columnInfo.BoundColumn.Replace("|", ".");
            var conditions = filterQuery.Conditions;

            // Example: with conditions on "A" and "B", clearing "A" removes only A's conditions.
            // If every condition is on "A", or the list is empty and removal is not forced,
            // nothing is removed and filters are disabled instead.
            if (forceClear || conditions.Any(x => (x.IsReferenceEmptyCondition ? x.EmptyConditionColumn : x.Column) != column))
            {
                // Iterating backwards keeps RemoveAt from shifting conditions that have not been
                // checked yet.
                for (int i = conditions.Count - 1; i >= 0; i--)
                {
                    // A reference empty condition matches on its EmptyConditionColumn, any other
                    // condition on its Column.
                    if ((conditions[i].IsReferenceEmptyCondition ? conditions[i].EmptyConditionColumn : conditions[i].Column) == column)
                    {
                        conditions.RemoveAt(i);
                    }
                }
            }
            else
            {
                TheMainForm.DisableFilters();
            }
        }

        #endregion
    }
}
