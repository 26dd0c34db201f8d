using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using combit.Reporting.DataProviders;
using static TORLATIX.ValvaRia.Reporting.Base.Reports.StatisticsInfiltration;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <summary>
    /// This class collects statistics about infiltration on all objects that are included in a report.
    /// We count how many objects contain infiltration and the level of infiltration - Severe/Minor/None.
    ///
    /// First <see cref="init"/> is called once per whole report.
    /// For each object and inspection <see cref="countObject"/> is called to update the infiltration of that object.
    /// A post-rehab inspection sets the level of infiltration of its object to none, and inspections
    /// before that post-rehab inspection date are ignored.
    /// </summary>
    public class StatisticsInfiltration : StatisticsReportBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.StatisticsInfiltration";

        public enum InfiltrationKind { 
            None, Minor, Severe 
        }

        private static List<InfiltrationTables> sInfiltrationTables;

        public static Dictionary<string, InfiltrationKind> sOpcodeToKind;
        public static ConcurrentDictionary<Guid, ObjectInfiltration> sObjectInfiltration;
        internal static string sSevere;
        internal static string sMinor;
        internal static string sNone;
        protected StatisticsInfiltration()
        { }

        public StatisticsInfiltration(string reportFile) : base(reportFile)
        {
            m_LLDataBindingDataMember = "StatisticsInfiltration";
        }

        /// <summary>
        /// Each object is counted once, with the kind it has after all its inspections. Counting
        /// happens at print time, after every countObject call for the report.
        /// </summary>
        protected override void PrepareDataSet()
        {
            foreach(var objectInfiltration in sObjectInfiltration)
            {
                sInfiltrationTables[0].countObject(objectInfiltration.Value);
            }
        }

        /// <summary>
        /// We need to prepare some dummy row during design
        /// </summary>
        protected override void PrepareDataForDesign()
        {
            sInfiltrationTables[0].GroupAll[0].Count = 15;
            sInfiltrationTables[0].GroupAll[1].Count = 7;
            sInfiltrationTables[0].GroupAll[2].Count = 4;
            
            sInfiltrationTables[0].GroupPerObject[0].Count = 2;
            sInfiltrationTables[0].GroupPerObject[1].Count = 4;
            sInfiltrationTables[0].GroupPerObject[2].Count = 0;

            sInfiltrationTables[0].GroupPerObject[3].Count = 8;
            sInfiltrationTables[0].GroupPerObject[4].Count = 3;
            sInfiltrationTables[0].GroupPerObject[5].Count = 3;

            sInfiltrationTables[0].GroupPerObject[6].Count = 5;
            sInfiltrationTables[0].GroupPerObject[7].Count = 0;
            sInfiltrationTables[0].GroupPerObject[8].Count = 1;
        }

        /// <summary>
        /// Removes the groups whose counts are all 0.
        /// True if the overall group still has lines.
        /// </summary>
        /// <returns></returns>
        protected override bool HasContent()
        {
            // This removes the lines in place, so it must run after PrepareDataSet. Once removed,
            // the lines are gone from the shared static table.
            sInfiltrationTables[0].removeCount0();
            return sInfiltrationTables[0].GroupAll.Count > 0;
        }

        protected override void SetDataBinding()
        {
            ObjectDataProvider summaryData = new ObjectDataProvider(sInfiltrationTables);
            summaryData.RootTableName = m_LLDataBindingDataMember;
            m_LL.DataSource = summaryData;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.None;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        /// <summary>
        /// This must run before any countObject call and before the report is prepared. It resets
        /// all static state, so calling it again in the middle of a report discards the counts made
        /// so far.
        /// </summary>
        public static void init()
        {
            
            // The translated labels must be set before InfiltrationTables is built, because
            // setupGroup copies them into its rows and countObject later matches rows by these
            // same strings.
            sSevere = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ClassSevere", "Severe");
            sMinor = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ClassMinor", "Minor");
            sNone = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ClassNone", "None");
            sObjectInfiltration = new ConcurrentDictionary<Guid, ObjectInfiltration>();
            sInfiltrationTables = new List<InfiltrationTables>();
            sInfiltrationTables.Add(new InfiltrationTables());
            // Opcodes that are not in this map are ignored. The match is ordinal and
            // case-sensitive.
            sOpcodeToKind = new Dictionary<string, InfiltrationKind>()
            {
                    {"IS" ,  InfiltrationKind.Minor },
                    {"ISJ",  InfiltrationKind.Minor },
                    {"ID" ,  InfiltrationKind.Minor },
                    {"IDJ",  InfiltrationKind.Minor },
                    {"IG" ,  InfiltrationKind.Severe },
                    {"IGJ",  InfiltrationKind.Severe },
                    {"IR" ,  InfiltrationKind.Severe },
                    {"IRJ",  InfiltrationKind.Severe }
            };
        }

        public static void countObject(ReportObjectAndInspection objectAndInspection)
        {
            // Calls made before init are ignored instead of failing.
            if (sInfiltrationTables == null)
            {
                return;
            }
            ObjectInfiltration.updateInfiltration(objectAndInspection);
        }

    }

    /// <summary>
    /// This class wrap the infiltration of one object. Mostly knowing if the object contains infiltration or not.
    /// In a Post-Rehab inspection we store the post-rehab date in an extra field <see cref="PostRehabDate"/>
    /// </summary>
    public class ObjectInfiltration
    {
        public Guid PK { get; set; }
        public string ObjectType { get; set; }
        public InfiltrationKind Kind { get; set; }

        public DateTime PostRehabDate { get; set; }
        public bool HasPostRehab { get; set; }

        public ObjectInfiltration(Guid pk, string objectType)
        {
            PK = pk;
            ObjectType = objectType;
            Kind = InfiltrationKind.None;
        }

        /// <summary>
        /// This function is called to update infiltration on a object.
        /// Helper function to read from <see cref="ReportObjectAndInspection"/> wrapper object.        
        /// </summary>
        /// <param name="objectAndInspection"></param>
        public static void updateInfiltration(ReportObjectAndInspection objectAndInspection)
        {
            // When both a node and a section are set, the node values win because they are
            // assigned last.
            string objType = null; 
            List<string> opcodes = new List<string>();
            Guid objectId = Guid.Empty;
            string insPurpose = string.Empty;
            DateTime? insStartDate = default(DateTime?);
            if (objectAndInspection.m_section != null)
            {
                objType = objectAndInspection.m_section.OBJ_Type;
                objectId = objectAndInspection.SectionID;
                insStartDate = objectAndInspection.m_sectionInspection.INS_StartDate;
                insPurpose = objectAndInspection.m_sectionInspection.INS_Purpose;

                if (objectAndInspection.m_sectionObservationList != null)
                {
                    opcodes = objectAndInspection.m_sectionObservationList
                        .Select(o => o.OBS_OpCode).ToList();
                }
            }
            if (objectAndInspection.m_node != null)
            {
                objType = "NOD";
                objectId = objectAndInspection.NodeID;
                insStartDate = objectAndInspection.m_nodeInspection.INS_StartDate;
                insPurpose = objectAndInspection.m_nodeInspection.INS_Purpose;
                if (objectAndInspection.m_nodeObservationList != null)
                {
                    opcodes = objectAndInspection.m_nodeObservationList
                        .Select(o => o.OBS_OpCode).ToList();
                }
            }
            // Inspections with no object type or an empty object id are not counted.
            if (objType == null || objectId == Guid.Empty)
            {
                return;
            }

            // The first inspection of an object creates its entry with kind None. Later
            // inspections update that same entry.
            StatisticsInfiltration.sObjectInfiltration
                .GetValueFromCache(objectId, pk => new ObjectInfiltration(pk ,objType))
                .updateInfiltration(opcodes, insStartDate, isPostRehabInspection(insPurpose));
        }

        private static bool isPostRehabInspection(string insPurpose)
        {
            return insPurpose == "C";
        }

        /// <summary>
        /// Iterate the list of opcode and set the infiltration. The opcode order is same as observation order, which is what we want.
        /// As soon as we find one opcode of severe level, we break the loop. The remaining opcodes are not needed, because the result will still be severe.
        /// We wrap post-rehab inspection and will ignore all inspection before that post-rehab inspection date.
        /// A PostRehab will set the filed value to 'None'
        /// </summary>
        /// <param name="opcodes"></param>
        /// <param name="insStartDate"></param>
        /// <param name="insIsPostRehab"></param>
        private void updateInfiltration(List<string> opcodes, DateTime? insStartDate, bool insIsPostRehab)
        {
            // A missing start date is treated as 1900-01-01. It therefore sorts before every real
            // post-rehab date and is skipped once one has been recorded.
            if (!insStartDate.HasValue)
            {
                insStartDate = new DateTime(1900, 1, 1);
            }
            // Inspections dated strictly before the latest post-rehab date are ignored. An
            // inspection on that same date is still counted.
            if (HasPostRehab && insStartDate < PostRehabDate)
            {
                return;
            }
            // A post-rehab inspection resets the kind to None. Its own opcodes are then still
            // evaluated, so infiltration found during the post-rehab inspection counts.
            if (insIsPostRehab)
            {
                HasPostRehab = true;
                PostRehabDate = insStartDate.Value;
                Kind = InfiltrationKind.None;
            }
            // Severe never goes back down except through a post-rehab reset. For example, a Minor
            // inspection after a Severe one leaves the kind Severe.
            if (Kind == InfiltrationKind.Severe)
            {
                return;
            }
            var foundMinor = false;
            var foundSevere = false;
            foreach (var opcode in opcodes)
            {
                if (StatisticsInfiltration.sOpcodeToKind.TryGetValue(opcode, out var parseKind))
                {
                    if (parseKind == InfiltrationKind.Minor)
                    {
                        foundMinor = true;
                    }
                    else
                    {
                        foundSevere = true;
                        break;
                    }
                }
            }

            // If an inspection has no infiltration opcodes, the kind is left as it was. A later
            // clean inspection does not clear an earlier Minor.
            if (foundSevere)
            {
                Kind = InfiltrationKind.Severe;
            }
            else if (foundMinor)
            {
                Kind = InfiltrationKind.Minor;
            }
            
        }

    }

    /// <summary>
    /// a Table is representing a data structure required by ListLabel.
    /// </summary>
    public class InfiltrationTables
    {
        private const string sGroupSection = "SEC";
        private const string sGroupLateral = "LAT";
        private const string sGroupNode = "NOD";
        private const string sGroupAll = "ALL";

        /// <summary>
        /// Count the total number of infiltration.
        /// The Object property is always = "ALL"
        /// </summary>
        public List<InfiltrationCount> GroupAll { get; set; }

        /// <summary>
        /// The Object property is either "SEC", "LAT" or "NOD"
        /// </summary>
        public List<InfiltrationCount> GroupPerObject { get; set; }

        /// <summary>
        /// Init the count of every table.
        /// </summary>
        public InfiltrationTables()
        {
            // Each group gets three lines in the order None, Minor, Severe. The design data and
            // removeCount0 rely on this order and count.
            GroupAll = new List<InfiltrationCount>();
            setupGroup(GroupAll, sGroupAll);
            GroupPerObject = new List<InfiltrationCount>();
            setupGroup(GroupPerObject, sGroupSection);
            setupGroup(GroupPerObject, sGroupLateral);
            setupGroup(GroupPerObject, sGroupNode);
        }

        /// <summary>
        /// Setup one table into 3 lines. One line for each kind of infiltration.
        /// We don't store the idenfification number, because, we can use in ListLabel the group&sort.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="groupName"></param>
        private void setupGroup(List<InfiltrationCount> group, string groupName)
        {
            group.Add(new InfiltrationCount() { Object = groupName, Kind = StatisticsInfiltration.sNone, Count = 0 });
            group.Add(new InfiltrationCount() { Object = groupName, Kind = StatisticsInfiltration.sMinor, Count = 0 });
            group.Add(new InfiltrationCount() { Object = groupName, Kind = StatisticsInfiltration.sSevere, Count = 0 });
        }

        /// <summary>
        /// After infiltration count we remove the lines of every group whose counts are all 0.
        /// Example with none=37, minor=0, severe=0, then we keep all three lines.
        /// </summary>
        public void removeCount0()
        {
            removeCount0(GroupAll, sGroupAll);
            removeCount0(GroupPerObject, sGroupSection);
            removeCount0(GroupPerObject, sGroupLateral);
            removeCount0(GroupPerObject, sGroupNode);
        }

        /// <summary>
        /// Remove count = 0, but only if all counts are = 0
        /// There is always 3 lines per object group - None, Minor, Severe.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="objectName"></param>
        private void removeCount0(List<InfiltrationCount> group, string objectName)
        {
            // A group's lines are removed only when all three of its lines are zero. For example,
            // None=37, Minor=0, Severe=0 keeps all three lines.
            var count0 = group.Where(r => r.Count == 0 && r.Object == objectName).ToList();
            if (count0.Count != 3)
            {
                return;
            }
            foreach(var row in count0)
            {
                group.Remove(row);
            }
        }

        /// <summary>
        /// Count the objectInfiltration 
        /// </summary>
        /// <param name="objInfiltration"></param>
        public void countObject(ObjectInfiltration objInfiltration)
        {
            string kindStr = StatisticsInfiltration.sNone;
            if (objInfiltration.Kind == InfiltrationKind.Severe)
            {
                kindStr = StatisticsInfiltration.sSevere;
            }
            else if (objInfiltration.Kind == InfiltrationKind.Minor)
            {
                kindStr = StatisticsInfiltration.sMinor;
            }
            // Rows are matched by their translated kind label, so the labels must stay the same
            // from init onward.
            incrementCount(GroupAll,r => true, r => r.Kind == kindStr );
            // An object type other than SEC, LAT or NOD matches no row in GroupPerObject and is
            // counted only in GroupAll.
            incrementCount(GroupPerObject, r => r.Object == objInfiltration.ObjectType, r => r.Kind == kindStr);
        }

        /// <summary>
        /// Search for the matching line of InfiltrationCount and predicate
        /// </summary>
        /// <param name="table"></param>
        /// <param name="predObject"></param>
        /// <param name="predKind"></param>
        private void incrementCount(List<InfiltrationCount> table, Func<InfiltrationCount, bool> predObject, Func<InfiltrationCount, bool> predKind)
        {
            // Only the first matching row is incremented. Each object/kind pair has exactly one
            // row, so this counts once.
            foreach (var row in table)
            {
                if (predObject.Invoke(row) && predKind.Invoke(row))
                {
                    row.Count++;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// objects class for listlabel report and table.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("InfiltrationCount Object={Object} Kind={Kind} Count={Count}")]
    public class InfiltrationCount
    {
        public string Object { get; set; }
        public string Kind { get; set; }
        public int Count { get; set; }
        public int Color { get; set; }
    }
}
