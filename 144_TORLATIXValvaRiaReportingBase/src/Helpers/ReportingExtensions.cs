/*
 * Extension helpers used while building reports. They memoize lookups in concurrent dictionaries,
 * give keys sequence numbers by insertion order, and return keys as MainObjectID lists in that
 * order or in MainObjectID's own sort order. Other helpers sort lists while keeping original
 * positions available, copy a project into a DataTable, and attach detached entities.
 * SectionSummaryValues adds up counts and lengths for sections and laterals, splitting each
 * object's length into inspected and not-inspected parts from its inspections.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;
using static TORLATIX.ValvaRia.Database.ValvaRiaExtensions;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    public static class ReportingExtensions
    {
        /// <summary>
        /// Returns the stored value when the key is present. On a miss, it stores and returns the
        /// factory's result, so later calls with the same key skip create.
        /// </summary>
        public static TOut GetValueFromCache<TKey,TOut>(this ConcurrentDictionary<TKey, TOut> cache, TKey key, Func<TKey, TOut> create)
        {
            if (cache.TryGetValue(key, out TOut cachedValue))
            {
                return cachedValue;
            }

            var newValue = create(key);
            cache[key] = newValue;
            return newValue;
        }

        /// <summary>
        /// The number given is the count before adding, so keys get 0, 1, 2 in the order they were
        /// first added. A repeated key keeps its first number; for example, adding A, B, A gives
        /// A=0 and B=1.
        /// </summary>
        public static void AddWithSequenceNumber<TKey>(this ConcurrentDictionary<TKey, int> cache, TKey key)
        {
            if (cache.ContainsKey(key)) return;

            int sequenceNumber = cache.Count;
            cache[key] = sequenceNumber;
        }

        public static List<MainObjectID> KeysSortBySequenceNumber(this ConcurrentDictionary<Guid, int> cache)
        {   // orders cache by sequence number, then returns keys only in order
            // For example, {X: 1, Y: 0} returns [Y, X].
            return cache.OrderBy(kvp => kvp.Value).Select(kvp => new MainObjectID() { ID = kvp.Key }).ToList();
        }

        /// <summary>
        /// The dictionary values are ignored here. The order comes from MainObjectID's default
        /// comparison.
        /// </summary>
        public static List<MainObjectID> SortBySortOrder(this ConcurrentDictionary<Guid, int> cache)
        {
            return cache.Select(kvp => new MainObjectID() { ID = kvp.Key}).ToList().SortBySortOrder();
        }

        public static List<MainObjectID> SortBySortOrder(this List<MainObjectID> idList)
        {
            // Sorts in place and returns the same list instance, not a copy.
            idList.Sort();
            return idList;
        }

        public static void Dump(this DataSet dataset, string location)
        {
            Console.WriteLine("===== DataSet ===== {0}: {1}", location, dataset.DataSetName);
            foreach (var t in dataset.Tables)
            {
                Console.WriteLine(((DataTable)t).TableName);
            }
            Console.WriteLine("=====");
        }
        
        /// <summary>
        /// Builds a fresh T, fills it from the source objects through CopyProperties, and appends
        /// it.
        /// </summary>
        public static void AddProfileEntry<T>(this List<T> profileList, params object[] sourceObjs) where T : WCEntityObjectBase, new()
        {
            var newEntry = new T();
            newEntry.CopyProperties(sourceObjs);
            profileList.Add(newEntry);
        }

        /// <summary>
        /// List.Sort is not stable. Numbering the items by their current position first lets T's
        /// comparison use stableSortNr to keep equal items in their original order.
        /// </summary>
        public static void StableSort<T>(this List<T> list) where T : IStableSort
        {
            int i = 0;
            foreach (var item in list)
            {
                item.stableSortNr = i++;
            }

            list.Sort();
        }

        public static DataTable CopyProjectToDataTable(this PROJECT proj, string tableName = "NewTable", ExportContext exportContext = ExportContext.None, params string[] prefixes)
        {
            return new List<PROJECT> { proj}.CopyEntityObjectToDataTable(tableName, exportContext, prefixes);
        }
        
        public static void AttachIfDetached(this ObjectContext ctx, EntityObject ent)
        {
            if (ent.EntityState == System.Data.Entity.EntityState.Detached)
                ctx.Attach(ent);
        }

    }
    /// <summary>
    /// An accumulator whose public fields AddSection and AddLateral keep adding to. Sections and
    /// laterals keep separate totals but share one rule for splitting length.
    /// </summary>
    public class SectionSummaryValues
    {
        public long NoOfSection;
        public long NoOfSectionAbandoned;
        public long NoOfLateral;
        public long NoOfLateralAbandoned;
        public long NoOfPhotosSection;
        public long NoOfVideosSection;
        public long NoOfScans;
        public long NoOfInclinations;
        public long NoOfPhotosLateral;
        public long NoOfVideosLateral;
        public decimal LenSectionAll;
        public decimal LenSectionInspected;
        public decimal LenSectionNotInspected;
        public decimal LenLateralAll;
        public decimal LenLateralInspected;
        public decimal LenLateralNotInspected;

        /// <summary>
        /// Only the first matching inspection counts in the first two cases. With no inspections at
        /// all, the sum below is 0: the whole length goes to not-inspected and no abandoned count
        /// is added.
        /// </summary>
        private void UpdateSummaryValues(decimal sectionLength, UseInspections useInspections, ref long noOfAbandoned, ref decimal lenInspected, ref decimal lenNotInspected)
        {
            // determine abandoned length
            var combined = useInspections.Inspections.FirstOrDefault(insp => insp.V_INS_Combined);
            // A combined inspection adds its inspected length, puts the rest of the length into
            // not-inspected, and counts 2 abandoned. For example, length 50 with 30 inspected
            // gives +30, +20 and +2.
            if (combined != null)
            {
                lenInspected += combined.inspectedLength;
                lenNotInspected += sectionLength - combined.inspectedLength;
                noOfAbandoned += 2;
            }
            else
            {
                var regularOne = useInspections.Inspections.FirstOrDefault(insp => !insp.V_INS_Abandoned && !insp.V_INS_Combined);
                // A regular inspection adds only its inspected length. Not-inspected length and
                // the abandoned count stay unchanged.
                if (regularOne != null)
                {
                    lenInspected += regularOne.inspectedLength;
                }
                else
                {
                    // Otherwise all abandoned inspections are summed. For example, lengths 10 and
                    // 15 on a 40 section give +25 inspected, +15 not inspected and +2 abandoned.
                    var abandonedRecords = useInspections.Inspections.Where(insp => insp.V_INS_Abandoned).ToList();
                    decimal abandonedInspectionDuration = abandonedRecords.Sum(insp => insp.inspectedLength);
                    lenInspected += abandonedInspectionDuration;
                    lenNotInspected += sectionLength - abandonedInspectionDuration;
                    noOfAbandoned += abandonedRecords.Count;
                }
            }
        }
        
        /// <summary>
        /// Counts the section, its length and its media. NoOfInclinations rises at most once per
        /// section, when any inspection has a measurement of type "INC". Any stops at the first
        /// match, so QuerySecMes runs once per inspection only until one matches.
        /// </summary>
        public void AddSection(SECTION section, UseInspections useInspections, int noOfPhotos, int noOfVideos, int noOfScans, PrintSettings ps)
        {
            NoOfSection++;
            var secLen = section.OBJ_Length.DataField();
            LenSectionAll += secLen;
            UpdateSummaryValues(secLen, useInspections, ref NoOfSectionAbandoned, ref LenSectionInspected, ref LenSectionNotInspected);
            NoOfPhotosSection += noOfPhotos;
            NoOfVideosSection += noOfVideos;
            NoOfScans += noOfScans;
            if (useInspections.Inspections.Any(insp => PrintingQueriesHelper.QuerySecMes(insp.INS_PK, ps).Any(mes => mes.MES_Type == "INC")))
            {
                NoOfInclinations++;
            }
        }
        
        /// <summary>
        /// Does the same as AddSection for laterals, without scans or inclinations.
        /// </summary>
        public void AddLateral(SECTION section, UseInspections useInspections, int noOfPhotos, int noOfVideos)
        {
            NoOfLateral++;
            var latLen = section.OBJ_Length.DataField();
            LenLateralAll += latLen;
            UpdateSummaryValues(latLen, useInspections, ref NoOfLateralAbandoned, ref LenLateralInspected, ref LenLateralNotInspected);
            NoOfPhotosLateral += noOfPhotos;
            NoOfVideosLateral += noOfVideos;
        }
    }
}
