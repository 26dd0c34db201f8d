/*
 * Builds the in-memory rows of a project summary report: one ProjectSummarySection per section,
 * each holding a list of ProjectSummarySectionInspection rows, all kept in a read-only bindable
 * list that can be sorted. Sections and inspections are filled by copying entity properties and
 * then adding derived values such as SPG_V, ICG, SCG and the job key. Observation counters are
 * filled later by CountObservations. It turns user variables into an op code lookup and two grade
 * ranges, then walks the inspection's observations. For each match it bumps a CNT_ property by
 * reflection, either on the inspection or, for OBS groups, on its CustomObservationGroupCounters.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using combit.Reporting;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
using System.Reflection;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using Range = TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Range;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    #region Other

    /// <summary>
    /// Binding list that exposes the rows read-only: editing, adding, removing, indexing and
    /// searching are refused, while sorting and change notification are supported. Sort state lives
    /// in the three protected fields and is reported back through IsSorted, SortDirection and
    /// SortProperty.
    /// </summary>
    public abstract class LL_List_ProjectSummarySectionBase<T> : List<T>, IBindingList where T : ProjectSummarySection
    {
        protected bool m_isSorted = false;
        protected ListSortDirection m_sortDirection = ListSortDirection.Ascending;
        protected PropertyDescriptor m_propertyDescriptor;

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public object AddNew()
        {
            throw new NotSupportedException();
        }

        public bool AllowEdit { get { return false; } }

        public bool AllowNew { get { return false; } }

        public bool AllowRemove { get { return false; } }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public bool SupportsSearching { get { return false; } }

        protected void OnListChanged(ListChangedEventArgs ev)
        {
            if (ListChanged != null)
                ListChanged(this, ev);
        }
        public event ListChangedEventHandler ListChanged;

        public bool SupportsChangeNotification { get { return true; } }

        public bool SupportsSorting { get { return true; } }

        public bool IsSorted { get { return m_isSorted; } }

        public ListSortDirection SortDirection { get { return m_sortDirection; } }

        public PropertyDescriptor SortProperty { get { return m_propertyDescriptor; } }

        /// <summary>
        /// Records the requested sort before sorting, so SortProperty reflects the request even
        /// when the name is neither OBJ_Profile nor OBJ_SortOrder; in that case the order is left
        /// as it is but a reset is still raised, so bound consumers reload.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            m_isSorted = true;
            m_sortDirection = direction;
            m_propertyDescriptor = property;

            if (property.Name == "OBJ_Profile")
            {
                SortByProfile(direction);
            }

            if (property.Name == "OBJ_SortOrder")
            {
                SortBySortOrder(direction);
            }

            OnListChanged(resetEvent);
        }

        private void SortByProfile(ListSortDirection direction)
        {
            // Null profiles sort before non-null ones in both directions, because the null checks
            // return before the direction is applied. List.Sort is not stable, so sections with
            // equal profiles may change their relative order.
            Sort((s1, s2) =>
            {
                string profile1 = (s1 as ProjectSummarySection).OBJ_Profile;
                string profile2 = (s2 as ProjectSummarySection).OBJ_Profile;
                if (profile1 == null)
                {
                    if (profile2 != null)
                        return -1;
                    else
                        return 0;
                }
                if(profile2 == null)
                    return 1;

                if (direction == ListSortDirection.Ascending)
                    return profile1.CompareTo(profile2);
                else
                    return profile2.CompareTo(profile1);
            });
        }

        private void SortBySortOrder(ListSortDirection direction)
        {
            // Same null-first rule as the profile sort. Ascending by OBJ_SortOrder reproduces the
            // numbering given when sections were added, e.g. 1, 2, 3.
            Sort((s1, s2) =>
            {
                int? value1 = (s1 as ProjectSummarySection).OBJ_SortOrder;
                int? value2 = (s2 as ProjectSummarySection).OBJ_SortOrder;
                if (value1 == null)
                {
                    if (value2 != null)
                        return -1;
                    else
                        return 0;
                }
                if (value2 == null)
                    return 1;

                if (direction == ListSortDirection.Ascending)
                    return value1.Value.CompareTo(value2.Value);
                else
                    return value2.Value.CompareTo(value1.Value);
            });
        }

        /// <summary>
        /// Unsorted means back to OBJ_SortOrder ascending, the order in which the summary numbered
        /// its sections; the stored direction and property keep their last values.
        /// </summary>
        public void RemoveSort()
        {
            m_isSorted = false;
            SortBySortOrder(ListSortDirection.Ascending);
            OnListChanged(resetEvent);
        }

        /// <summary>
        /// A single Reset event instance with index -1 is reused for every notification, telling
        /// listeners to reload the whole list.
        /// </summary>
        protected ListChangedEventArgs resetEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);
    }

    /// <summary>
    /// Closed generic form of the base list for the section row type used by the summary.
    /// </summary>
    public class LL_List_ProjectSummarySection : LL_List_ProjectSummarySectionBase<ProjectSummarySection>
    {
    }

    /// <summary>
    /// A class to represent a custom project summary section.
    /// </summary>
    public class ProjectSummarySection : TORLATIX.ValvaRia.Database.WCEntityObjectBase
    {
        public System.Guid OBJ_PK { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_AssetNumber { get; set; }
        public int OBJ_SortOrder { get; set; }
        public System.Guid? OBJ_FromNode_REF { get; set; }
        public System.Guid? OBJ_ToNode_REF { get; set; }
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public decimal? OBJ_Length { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_Profile { get; set; }
        public string OBJ_Usage { get; set; }
        public string OBJ_Shape { get; set; }
        public string OBJ_Street { get; set; }
        /// <summary>
        /// Class 0, 1 or 2 derived from the section's age and vertical datum; see calculate_SPG_V.
        /// </summary>
        public int SPG_V { get; set; }

        /// <summary>
        /// One row per distinct inspection of this section, numbered in order of addition by
        /// AddInspection.
        /// </summary>
        public List<ProjectSummarySectionInspection> Inspection { get; set; }

        public ProjectSummarySection() { }

        /// <summary>
        /// Copies the section entity's properties, then replaces OBJ_SortOrder with the caller's
        /// running number so sections keep their order of arrival. The inspection list must exist
        /// before AddInspection is called.
        /// </summary>
        public ProjectSummarySection(int sectionNum, ReportObjectAndInspection objectAndInspection)
        {
            CopyProperties(objectAndInspection.m_section);
            OBJ_SortOrder = sectionNum;

            Inspection = new List<ProjectSummarySectionInspection>();
            calculate_SPG_V(objectAndInspection);
        }

        /// <summary>
        /// Age is the difference of calendar years only. With a vertical datum, age under 30 gives
        /// 1 and otherwise 2; without one, age under 30 gives 0, 30 to 50 gives 1 and over 50 gives
        /// 2. For example age 40 gives 2 with a datum and 1 without; age 20 gives 0 without one.
        /// </summary>
        protected void calculate_SPG_V(ReportObjectAndInspection objectAndInspection)
        {
            // Reset first so a missing section leaves the value at 0.
            SPG_V = 0;
            var section = objectAndInspection.m_section;
            if (section == null)
                return;

            bool hasVerticalDatum = !string.IsNullOrWhiteSpace(CoreLib.DataField(section.OBJ_VerticalDatum));
            var age = DateTime.Today.Year - CoreLib.DataField(section.OBJ_ConstructionDate).Year;
            if (hasVerticalDatum)
            {
                SPG_V = age < 30 ? 1 : 2;
            }
            else
            {
                if (age >= 30)
                {
                    SPG_V = (age <= 50) ? 1 : 2;
                }
            }
        }

        /// <summary>
        /// Combined inspections are skipped, and an inspection already present by INS_PK is not
        /// added again. A null inspection is added once, since its PK compares as Guid.Empty.
        /// </summary>
        public virtual void AddInspection(ReportObjectAndInspection objectAndInspection, PrintSettings ps)
        {
            SECINSP sectionInspection = objectAndInspection.m_sectionInspection;
            if (sectionInspection?.V_INS_Combined != true &&
                Inspection.Exists(i => i.INS_PK == (sectionInspection?.INS_PK ?? Guid.Empty)) == false)
            {
                // The row number is the count before adding plus one, so the first inspection gets
                // 1.
                Inspection.Add(new ProjectSummarySectionInspection(Inspection.Count + 1, objectAndInspection, ps));
            }
        }
    }

    /// <summary>
    /// A class to represent a custom project summary inspection.
    /// </summary>
    public class ProjectSummarySectionInspection : TORLATIX.ValvaRia.Database.WCEntityObjectBase
    {
        /// <summary>
        /// Kept so CountObservations can later walk this inspection's observation list and so
        /// callers can fetch the source pair.
        /// </summary>
        private readonly ReportObjectAndInspection m_objectAndInspection;

        // NOTE: PascalCase members are control members not to be added to ENUM ObservationCount
        protected Dictionary<string, List<ObservationCount>> gCountLookup = null;
        /// <summary>
        /// Both ranges are built lazily from the Urgent and RateValue user variables on the first
        /// CountObservations call and reused afterwards; a missing variable yields a default Range.
        /// </summary>
        protected Range urgentRange = null;
        protected Range rateValueRange = null;

        #region CONSTRUCTORS

        public System.Guid INS_PK { get; set; }
        public int? INS_SortOrder { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public decimal? INS_InspectedLength { get; set; }
        public System.Guid? INS_Template_REF { get; set; }
        public bool V_INS_Abandoned { get; set; }
        public System.Guid? INS_Operator_REF { get; set; }
        public string INS_Memo { get; set; }
        public decimal? INS_HighestGrade { get; set; }
        public int? INS_InspectionDir { get; set; }
        public decimal? ICG { get; set; }
        public decimal? SCG { get; set; }
        public string JOB_Key { get; set; }
        public string INS_MapNumber { get; set; }
        public string INS_VideoRef { get; set; }
        public CustomObservationGroupCounters CustomGroups { get; set; } = new CustomObservationGroupCounters();

        /// <summary>
        /// ICG takes the highest structural grade and SCG the highest operational grade from the
        /// section statistics; a null inspected length becomes 0 after the copy.
        /// </summary>
        public ProjectSummarySectionInspection(int inspNum, ReportObjectAndInspection objectAndInspection, PrintSettings ps)
        {
            CopyProperties(objectAndInspection.m_sectionInspection);
            INS_SortOrder = inspNum;
            m_objectAndInspection = objectAndInspection;

            ICG = getSecStat(objectAndInspection, "STR", ps);
            SCG = getSecStat(objectAndInspection, "OPE", ps);

            JOB_Key = GetJobKey(objectAndInspection, ps);

            INS_InspectedLength = INS_InspectedLength.GetValueOrDefault();
        }

        public ReportObjectAndInspection GetObjectAndInspection()
        {
            return m_objectAndInspection;
        }

        /// <summary>
        /// Get highest section grading by section grading statistics type.
        /// </summary>
        /// <param name="objectAndInspection">The object and inspection.</param>
        /// <param name="sta_type">Highest grading type 'STR' - structure, 'OPE' - operations.</param>
        /// <returns>Highest STRUCTURE or OPERATIONS grade if exists or null.</returns>
        private decimal? getSecStat(ReportObjectAndInspection objectAndInspection, string sta_type, PrintSettings ps)
        {
            // No inspection means there is no statistics row to look up.
            if (objectAndInspection.m_sectionInspection == null) { return null; }

            var query = TORLATIX.ValvaRia.Reporting.Base.Helpers.PrintingQueriesHelper.QuerySecStatType(objectAndInspection.m_sectionInspection.INS_PK, sta_type, ps);
            // Only the first matching statistics row is used; no row gives null.
            var secstat = query.FirstOrDefault();

            return secstat == null ? null : secstat.STA_HighestGrade;
        }

        /// <summary>
        /// Gets the job key by section inspection job foreign key and print settings.
        /// </summary>
        /// <param name="objectAndInspection"></param>
        /// <param name="ps"></param>
        /// <returns>Returns job key or null if job was not found.</returns>
        private string GetJobKey(ReportObjectAndInspection objectAndInspection, PrintSettings ps)
        {
            // Null when there is no inspection or it has no job reference, so no query is run.
            if (objectAndInspection.m_sectionInspection == null ||
                !objectAndInspection.m_sectionInspection.INS_Job_FK.HasValue)
                return null;

            var query = TORLATIX.ValvaRia.Reporting.Base.Helpers.PrintingQueriesHelper.QueryJob(objectAndInspection.m_sectionInspection.INS_Job_FK.Value, ps);
            var job = query.FirstOrDefault();

            return job?.JOB_Key;
        }
        #endregion

        #region Counts

        /// <summary>
        /// The CNT_ names must stay in step with ObservationCount: IncreaseForGroup finds these
        /// properties by prefixing the enum name with CNT_, case-insensitively.
        /// </summary>
        public int CNT_RateValue { get; set; } // CNT0

        public int CNT_Urgent { get; set; } // CNT1
        public int CNT_Cracked { get; set; } // CNT2
        public int CNT_Fracktured { get; set; } // CNT3
        public int CNT_Broken { get; set; } // CNT4
        public int CNT_Deformed { get; set; } // CNT5
        public int CNT_Collapsed { get; set; } // CNT6
        public int CNT_Hole { get; set; } // CNT7
        public int CNT_SurfaceDamage { get; set; } // CNT8
        public int CNT_JointDisplaced { get; set; } // CNT9

        public int CNT_JointOpen { get; set; } // CNT10
        public int CNT_Roots { get; set; } // CNT11
        public int CNT_Infiltration { get; set; } // CNT12
        public int CNT_Encrustation { get; set; } // CNT13
        public int CNT_Silt { get; set; } // CNT14
        public int CNT_Grease { get; set; } // CNT15
        public int CNT_Obstruction { get; set; } // CNT16
        public int CNT_Waterline { get; set; } // CNT17
        public int CNT_Line { get; set; } // CNT18
        public int CNT_SurveyAbandoned { get; set; } // CNT19

        public int CNT_CameraUnderWater { get; set; } // CNT20

        /// <summary>
        /// Op code and memo of the last entry in the observation list, set only when that list is
        /// non-empty.
        /// </summary>
        public string LastObsOpcode { get; set; }
        public string LastObsRemark { get; set; }
        #endregion

        #region Observation grouping

        /// <summary>
        /// Builds the op code to group lookup once per instance. Each user variable whose name
        /// parses case-insensitively as an ObservationCount and whose value is not blank
        /// contributes its comma-separated, trimmed op codes. For example Cracked = "CC, CL%" maps
        /// CC and CL% to Cracked; an op code listed under two variables maps to both groups.
        /// </summary>
        protected void ConstructCountLookup(Dictionary<string, string> userVariables)
        {
            if (gCountLookup != null) return;

            gCountLookup = new Dictionary<string, List<ObservationCount>>();

            var validUserVariables = userVariables.Where(i => !string.IsNullOrWhiteSpace(i.Value));
            foreach (var keyValue in validUserVariables)
            {
                if (Enum.TryParse<ObservationCount>(keyValue.Key, true, out var countEnum))
                {
                    var opCodes = keyValue.Value.Split(',').Select(i => i.Trim()).ToArray();
                    opCodes.ForEach(code =>
                    {
                        if (!gCountLookup.ContainsKey(code))
                        {
                            gCountLookup[code] = new List<ObservationCount>();
                        }
                        gCountLookup[code].Add(countEnum);
                    });
                }
            }
        }

        /// <summary>
        /// Nothing is counted or set when the inspection has no observations. The lookup and ranges
        /// are built before the loop because every observation is tested against them. Counters are
        /// added onto their current values.
        /// </summary>
        public void CountObservations(Dictionary<string, string> userVariables)
        {
            if (m_objectAndInspection.m_sectionObservationList == null || m_objectAndInspection.m_sectionObservationList.Length == 0)
            {
                return;
            }

            ConstructCountLookup(userVariables);
            ParseUrgentRange(userVariables);
            ParseRateValueRange(userVariables);

            foreach (var observation in m_objectAndInspection.m_sectionObservationList)
            {
                // Each of the two grades is tested on its own, so one observation whose GradeO and
                // GradeS both fall in the urgent range adds 2 to CNT_Urgent.
                if (urgentRange.Contains(CoreLib.DataField(observation.OBS_GradeO)))
                    CNT_Urgent++;

                if (urgentRange.Contains(CoreLib.DataField(observation.OBS_GradeS)))
                    CNT_Urgent++;

                if (rateValueRange.Contains(CoreLib.DataField(observation.OBS_RateValue)))
                    CNT_RateValue++;

                List<ObservationCount> count;
                // An op code may belong to several groups; each group found is incremented once
                // per observation.
                if (observation.OBS_OpCode != null && TryGetObservationCountByOpCode(observation.OBS_OpCode, out count))
                {
                    count.ForEach(IncreaseForGroup);
                }
            }

            // Last by position in the list, not by any distance or time field.
            var lastObsrvation = m_objectAndInspection.m_sectionObservationList[m_objectAndInspection.m_sectionObservationList.Length - 1];
            LastObsOpcode = lastObsrvation.OBS_OpCode;
            LastObsRemark = lastObsrvation.OBS_Memo;
        }

        private void ParseUrgentRange(Dictionary<string, string> userVariables)
        {
            if (urgentRange != null)
                return;

            urgentRange = userVariables.TryGetValue("Urgent", out string value) ? Range.Parse(value) : new Range();
        }

        private void ParseRateValueRange(Dictionary<string, string> userVariables)
        {
            if (rateValueRange != null)
                return;

            rateValueRange = userVariables.TryGetValue("RateValue", out string value) ? Range.Parse(value) : new Range();
        }

        /// <summary>
        /// An exact key match wins and skips pattern matching. Otherwise every wildcard key that
        /// matches contributes its groups, so one op code can collect groups from several patterns.
        /// </summary>
        private bool TryGetObservationCountByOpCode(string secObsOpCode, out List<ObservationCount> count)
        {
            if (gCountLookup.TryGetValue(secObsOpCode, out count))
                return true;

            count = new List<ObservationCount>();
            bool contains = false;
            foreach (var keyValue in gCountLookup)
            {
                var patternCode = keyValue.Key;
                if (IsMatchObservationPattern(patternCode, secObsOpCode))
                {
                    count.AddRange(keyValue.Value);
                    contains = true;
                }
            }

            return contains;
        }

        /// <summary>
        /// % marks a wildcard at the start, the end or both: CC% matches CCJ by prefix, %J matches
        /// it by suffix and %C% by containment. A pattern without % never matches here, since exact
        /// codes are handled by the dictionary lookup.
        /// </summary>
        private bool IsMatchObservationPattern(string pattern, string observationOpCode)
        {
            var code = pattern.Replace("%", string.Empty);

            return
                pattern.StartsWith("%") && pattern.EndsWith("%") && observationOpCode.Contains(code) ||
                pattern.EndsWith("%") && observationOpCode.StartsWith(code) ||
                pattern.StartsWith("%") && observationOpCode.EndsWith(code);
        }

        /// <summary>
        /// Maps the enum member to a property by name, e.g. WaterLine becomes CNT_WaterLine and,
        /// through IgnoreCase, hits CNT_Waterline. Names not on this class, such as OBS3, go to
        /// CustomGroups; a name found on neither, such as CustomGroup, changes nothing.
        /// </summary>
        private void IncreaseForGroup(ObservationCount group)
        {
            var name = Enum.GetName(typeof(ObservationCount), group);
            if (!name.StartsWith("CNT_"))
            {
                name = "CNT_" + name;
            }

            var prop = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop != null)
            {
                prop.SetValue(this, (int)prop.GetValue(this) + 1);
            }
            else
            {
                CustomGroups.IncreaseForGroup(name);
            }
        }

        #endregion

        /// <summary>
        /// Names are the link to the counters: members 0 to 20 match CNT_ properties of the
        /// inspection and OBS1 to OBS25 match those of CustomObservationGroupCounters; the numbers
        /// repeat the trailing comments on those properties.
        /// </summary>
        protected enum ObservationCount : int
        {
            // Count1
            RateValue = 0,

            // Status1
            Urgent = 1,
            Cracked = 2,
            Fracktured = 3,
            Broken = 4,
            Deformed = 5,
            Collapsed = 6,
            Hole = 7,
            SurfaceDamage = 8,
            JointDisplaced = 9,

            // Status2
            JointOpen = 10,
            Roots = 11,
            Infiltration = 12,
            Encrustation = 13,
            Silt = 14,
            Grease = 15,
            Obstruction = 16,
            WaterLine = 17,
            Line = 18,
            SurveyAbandoned = 19,

            // Negative Influence
            CameraUnderWater = 20,

            CustomGroup = 21,

            // Custom
            OBS1 = 22,
            OBS2 = 23,
            OBS3 = 24,
            OBS4 = 25,
            OBS5 = 26,
            OBS6 = 27,
            OBS7 = 28,
            OBS8 = 29,
            OBS9 = 30,
            OBS10 = 31,

            // Misc
            OBS11 = 32,
            OBS12 = 33,
            OBS13 = 34,
            OBS14 = 35,
            OBS15 = 36,
            OBS16 = 37,
            OBS17 = 38,
            OBS18 = 39,
            OBS19 = 40,
            OBS20 = 41,

            // Age & location
            OBS21 = 42,
            OBS22 = 43,
            OBS23 = 44,
            OBS24 = 45,
            OBS25 = 46,
        }
    }

    /// <summary>
    /// Holds the counts for the OBS1 to OBS25 groups, kept apart from the fixed defect counters and
    /// reached through IncreaseForGroup.
    /// </summary>
    public class CustomObservationGroupCounters
    {
        public int CNT_OBS1 { get; set; } // 22
        public int CNT_OBS2 { get; set; } // 23
        public int CNT_OBS3 { get; set; } // 24
        public int CNT_OBS4 { get; set; } // 25
        public int CNT_OBS5 { get; set; } // 26
        public int CNT_OBS6 { get; set; } // 27
        public int CNT_OBS7 { get; set; } // 28
        public int CNT_OBS8 { get; set; } // 29
        public int CNT_OBS9 { get; set; } // 30
        public int CNT_OBS10 { get; set; } // 31

        public int CNT_OBS11 { get; set; } // 32
        public int CNT_OBS12 { get; set; } // 33
        public int CNT_OBS13 { get; set; } // 34
        public int CNT_OBS14 { get; set; } // 35
        public int CNT_OBS15 { get; set; } // 36
        public int CNT_OBS16 { get; set; } // 37
        public int CNT_OBS17 { get; set; } // 38
        public int CNT_OBS18 { get; set; } // 39
        public int CNT_OBS19 { get; set; } // 40
        public int CNT_OBS20 { get; set; } // 41
        public int CNT_OBS21 { get; set; } // 42
        public int CNT_OBS22 { get; set; } // 43
        public int CNT_OBS23 { get; set; } // 44
        public int CNT_OBS24 { get; set; } // 45
        public int CNT_OBS25 { get; set; } // 46

        /// <summary>
        /// Tests the name against OBS followed by optional digits, so OBS and OBS12 both qualify;
        /// null is rejected.
        /// </summary>
        public static bool IsCustomObservationGroup(string name)
        {
            if (name == null)
                return false;

            return name.IsMatch(@"^OBS\d*$", true);
        }

        /// <summary>
        /// Adds the CNT_ prefix when missing and increments the matching property
        /// case-insensitively; returns false and changes nothing when no property has that name.
        /// </summary>
        public bool IncreaseForGroup(string groupName)
        {
            if (!groupName.StartsWith("CNT_"))
            {
                groupName = "CNT_" + groupName;
            }

            var prop = GetType().GetProperty(groupName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop != null)
            {
                prop.SetValue(this, (int)prop.GetValue(this) + 1);
                return true;
            }

            return false;
        }
    }

    #endregion
}
