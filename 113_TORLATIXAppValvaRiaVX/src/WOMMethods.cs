/*
 * Turns chosen single methods and inspection observations into job position entities for a job
 * variant. Method rows come in through ToSingleMethod. Section and node observations come in
 * through GetObsDataForJobPos, which flattens each one into a JobPosObservationData together with
 * its inspection and object. DoMassplanning groups these pairs per object in ObjectView, trims
 * each object down to the inspections worth planning, and calls CreateJobPos for each remaining
 * pair. It adds every result to the context, saves once at the end, and reports integer progress.
 * CreateJobPos takes quantity, distance and length from the method's length type, its unit
 * (through GetQuantity) and the job's standard.
 */
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core;
using TORLATIX.Core.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using TORLATIX.ValvaRia.Database;
using RestSharp;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Holds the transfer types plus stateless helpers, so every call works only on the arguments
    /// passed in and on the current project and user it reads.
    /// </summary>
    public static class WOMMethods
    {
        #region DTOs

        /// <summary>
        /// SectionGeneral makes CreateJobPos set V_POS_Type, and JobGeneral leaves out the
        /// inspection and object references when building from an observation; SectionPosition
        /// changes neither.
        /// </summary>
        public enum WOMMethodType
        {
            SectionPosition,
            SectionGeneral,
            JobGeneral
        }

        /// <summary>
        /// Used as a dictionary key in ObjectView and DoMassplanning. No Equals or GetHashCode is
        /// declared, so keys match by instance: one DTO placed in several method lists shares one
        /// entry, while two instances with the same SM_PK stay separate.
        /// </summary>
        public class SingleMethodDTO
        {
            public Guid SM_PK { get; set; }
            public string SM_LengthType { get; set; }

            /// <summary>
            /// Length types that make a method count once per object rather than once per
            /// observation.
            /// </summary>
            private static string[] _wholeLengthTypes = new string[] { "WL", "PL", "JR", "SR" };

            /// <summary>
            /// False for a null length type, so such methods are handled per observation.
            /// </summary>
            public bool IsWholeObjectMethod
            {
                get { return SM_LengthType != null && _wholeLengthTypes.Contains(SM_LengthType); }
            }

            public string SM_Key { get; set; }
            public string SM_Text1 { get; set; }
            public string SM_Unit { get; set; }
            public int? SM_Color { get; set; }
            public decimal? SM_Price1 { get; set; }
            public Guid? SM_WorkProc_REF { get; set; }
            public Guid? SM_WorkGroup_REF { get; set; }
            public string SM_ItemNo { get; set; }
            public string SM_Position { get; set; }
            public decimal? SM_DefaultLength { get; set; }
            public bool SM_WholeLength { get; set; }
            public bool? SM_GoverningPosition { get; set; }
        }

        /// <summary>
        /// One observation flattened together with its inspection and object, so grouping and job
        /// position creation need no further entity loads.
        /// </summary>
        public class JobPosObservationData
        {
            public Guid OBJ_PK { get; set; }
            public Guid INS_PK { get; set; }

            public DateTime INS_Date { get; set; }
            public decimal INS_InspectedLength { get; set; }
            /// <summary>
            /// Copied from the inspection; the object view cleanup uses these flags to decide which
            /// inspections are kept.
            /// </summary>
            public bool IsAbandonedInspection { get; set; }
            public bool IsCombinedInspection { get; set; }
            public bool IsDownstreamInspection { get; set; }

            public Guid OBS_PK { get; set; }

            public string OBJ_Key { get; set; }
            public string OBJ_Type { get; set; }
            public decimal? OBJ_Length { get; set; }

            public string OBS_OpCode { get; set; }
            public decimal? OBS_Distance { get; set; }
            public int? OBS_ClockPos1 { get; set; }
            public int? OBS_ClockPos2 { get; set; }
            public string OBS_Observation { get; set; }
            public string OBS_CD_Code1 { get; set; }
            public string OBS_CD_Code2 { get; set; }
        }

        /// <summary>
        /// Per-object grouping of method/observation pairs, with point and whole-object methods
        /// kept in separate dictionaries so they can be counted and created differently.
        /// </summary>
        public class ObjectView
        {
            public class Inspection
            {
                public Guid INS_PK { get; set; }
                public DateTime INS_Date { get; set; }
                public decimal INS_InspectedLength { get; set; }
                public bool IsAbandonedInspection { get; set; }
                public bool IsCombinedInspection { get; set; }
                public bool IsDownstreamInspection { get; set; }
            }

            public Guid OBJ_PK { get; set; }
            public string OBJ_Key { get; set; }
            public string OBJ_Type { get; set; }

            /// <summary>
            /// Both dictionaries start empty and are filled by MassplanningCreateObjectView; a DTO
            /// goes into only one of them, chosen by IsWholeObjectMethod.
            /// </summary>
            public Dictionary<SingleMethodDTO, List<JobPosObservationData>> PointMethodsAssignedObs { get; set; } = new Dictionary<SingleMethodDTO, List<JobPosObservationData>>();
            public Dictionary<SingleMethodDTO, List<JobPosObservationData>> ObjectMethodsAssignedObs { get; set; } = new Dictionary<SingleMethodDTO, List<JobPosObservationData>>();

            // combining object/end-point methods (for massplanning grouping)
            public Dictionary<SingleMethodDTO, List<JobPosObservationData>> AllMethodsAssignedObs
            {
                get
                {
                    // Builds a new dictionary on every read but reuses the same lists, so removals
                    // through RemoveInspection show up here. Add cannot collide, because a given
                    // DTO sits in only one source dictionary.
                    var ret = new Dictionary<SingleMethodDTO, List<JobPosObservationData>>();
                    PointMethodsAssignedObs.ForEach(t => ret.Add(t.Key, t.Value));
                    ObjectMethodsAssignedObs.ForEach(t => ret.Add(t.Key, t.Value));
                    return ret;
                }
            }

            /// <summary>
            /// Yields each inspection once, keyed by INS_PK and built from the first observation
            /// met for it; an object with no observations gives an empty list.
            /// </summary>
            public List<Inspection> GetInspections()
            {
                var inspDict = new Dictionary<Guid, Inspection>();

                foreach (var methodAssignedObsKvp in AllMethodsAssignedObs)
                {
                    foreach (var obsData in methodAssignedObsKvp.Value)
                    {
                        Inspection insp;
                        if (!inspDict.TryGetValue(obsData.INS_PK, out insp))
                        {
                            insp = new Inspection()
                            {
                                INS_PK = obsData.INS_PK,
                                INS_Date = obsData.INS_Date,
                                INS_InspectedLength = obsData.INS_InspectedLength,
                                IsAbandonedInspection = obsData.IsAbandonedInspection,
                                IsCombinedInspection = obsData.IsCombinedInspection,
                                IsDownstreamInspection = obsData.IsDownstreamInspection
                            };

                            inspDict.Add(obsData.INS_PK, insp);
                        }
                    }
                }

                return inspDict.Values.ToList();
            }

            /// <summary>
            /// Drops every observation of the given inspection from both point and whole-object
            /// lists. Emptied lists stay in the dictionaries and simply produce no job positions.
            /// </summary>
            public void RemoveInspection(Inspection insp)
            {
                foreach (var methodAssignedObsKvp in PointMethodsAssignedObs)
                {
                    // Walks backwards so that RemoveAt does not shift an unvisited item into the
                    // index just checked.
                    for (int i = methodAssignedObsKvp.Value.Count - 1; i >= 0; i--)
                    {
                        if (methodAssignedObsKvp.Value[i].INS_PK == insp.INS_PK)
                        {
                            methodAssignedObsKvp.Value.RemoveAt(i);
                        }
                    }
                }

                foreach (var methodAssignedObsKvp in ObjectMethodsAssignedObs)
                {
                    for (int i = methodAssignedObsKvp.Value.Count - 1; i >= 0; i--)
                    {
                        if (methodAssignedObsKvp.Value[i].INS_PK == insp.INS_PK)
                        {
                            methodAssignedObsKvp.Value.RemoveAt(i);
                        }
                    }
                }
            }
        }
        #endregion

        #region Method extensions

        /// <summary>
        /// Maps a method row onto a new DTO by column name. The row must have SM_WorkProc and
        /// SM_WorkGroup columns, and any non-empty value there must be Guid text, or the parse
        /// throws.
        /// </summary>
        public static SingleMethodDTO ToSingleMethod(this DataRow singleMethodRow)
        {
            List<string> columnNames = new List<string>();
            for (int i = 0; i < singleMethodRow.Table.Columns.Count; i++)
            {
                columnNames.Add(singleMethodRow.Table.Columns[i].ColumnName);
            }

            var ret = new SingleMethodDTO();

            // These two columns hold references as text, so they are parsed into the _REF
            // properties here rather than in the generic copy below.
            if (!string.IsNullOrEmpty(Convert.ToString(singleMethodRow["SM_WorkProc"])))
            {
                ret.SM_WorkProc_REF = Guid.Parse(singleMethodRow.Field<string>("SM_WorkProc"));
            }

            if (!string.IsNullOrEmpty(Convert.ToString(singleMethodRow["SM_WorkGroup"])))
            {
                ret.SM_WorkGroup_REF = Guid.Parse(singleMethodRow.Field<string>("SM_WorkGroup"));
            }

            // Each column is copied into the property of the same name through the cached adapter.
            // Columns with no matching property get no setter and are ignored.
            columnNames.ForEach((t) =>
            {
                var value = singleMethodRow[t];
                var setter = PropertyCallAdapterProvider<SingleMethodDTO>.GetInstance(t);
                if (setter != null)
                {
                    // DBNull becomes null so nullable properties stay empty; the return only ends
                    // this column's lambda.
                    if (value == DBNull.Value)
                    {
                        setter.InvokeSet(ret, null);
                        return;
                    }
                    else
                    {
                        setter.InvokeSet(ret, value);
                    }
                }
            });

            return ret;
        }
        #endregion 

        #region Observation extensions
        /// <summary>
        /// Loads the inspection and section through the entity's references, so the observation
        /// must be attached to a context; the same holds for the node overload below.
        /// </summary>
        public static JobPosObservationData ToJobPosObservationData(this SECOBS obs)
        {
            return GetObsDataForJobPos(obs);
        }

        public static JobPosObservationData ToJobPosObservationData(this NODOBS obs)
        {
            return GetObsDataForJobPos(obs);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Percent lies in 0..100 and is raised only when its integer value changes.
        /// </summary>
        public delegate void WOMActionProgressHandler(WOMActionTypes womActionType, int percent, bool finished);

        public enum WOMActionTypes
        {
            Unknown,
            Massplanning
        }

        #region Massplanning
        

        /// <summary>
        /// Each key list of methods is applied to every observation in its value list. Nothing is
        /// written until the single save after all job positions have been added.
        /// </summary>
        public static void DoMassplanning(WCUSEREntities ent, JOB job, Guid jobVarPk, 
            Dictionary<List<SingleMethodDTO>, List<JobPosObservationData>> methodObservations, 
            WOMActionProgressHandler progressHandler = null)
        {
            // all observations need to go through all methods to assign proper jobpos data to them

            // create an object-based view of selected methods + observations 
            // to distinct between end-point and object methods and to eliminate unnecessary inspection assignments
            var objectsView = MassplanningCreateObjectView(methodObservations);

            // Counts one unit per observation per method per object, including whole-object
            // methods, which later advance the counter by their full list at once.
            double totalJobPosCreationCount = objectsView.Sum(t => t.AllMethodsAssignedObs.Sum(m => m.Value.Count));
            int jobPosCreationCount = 0;
            int percent = 0;
            int oldPercent = 0;

            foreach (var objView in objectsView)
            {
                foreach (var methodAssignedObsKvp in objView.AllMethodsAssignedObs)
                {
                    var singleMethod = methodAssignedObsKvp.Key;

                    foreach (var obsData in methodAssignedObsKvp.Value)
                    {
                        // Example: a whole-object method with 3 observations and a point method
                        // with 3 observations give a total of 6. The whole-object method moves the
                        // counter to 3 (50%) and stops. The point method then steps through 4, 5
                        // and 6, reporting 66, 83 and 100 with finished true. Skipped observations
                        // still count, so the percent still reaches 100.
                        jobPosCreationCount += singleMethod.IsWholeObjectMethod ? methodAssignedObsKvp.Value.Count : 1;

                        //skip observation 
                        if (obsData.OBS_CD_Code2 == "9")
                        { }
                        else
                        {
                            var jobPos = CreateJobPos(job, jobVarPk, singleMethod, obsData);
                            if (jobPos != null)
                            {
                                ent.JOBPOS.AddObject(jobPos);
                            }
                        }


                        // The total is a double, so this is a floating division; with a total of 0
                        // the loops never run, so no division by zero happens.
                        percent = (int)((jobPosCreationCount * 100) / totalJobPosCreationCount);
                        if (percent > 100)
                            percent = 100;

                        if (percent < 0)
                            percent = 0;

                        if (percent != oldPercent)
                        {
                            if (progressHandler != null)
                            {
                                // The finished flag compares the pair counter with the total pair
                                // count, so it is true only once every pair has been handled.
                                progressHandler(WOMActionTypes.Massplanning, percent, jobPosCreationCount == totalJobPosCreationCount);
                            }
                            oldPercent = percent;
                        }

                        // Whole-object methods create at most one job position per object, from
                        // the first observation left after cleanup. The break comes after the skip
                        // check, so if that first observation is skipped, the method yields no
                        // position for that object.
                        if (singleMethod.IsWholeObjectMethod)
                        {
                            break;
                        }
                    }
                }
            }

            // One save for all added job positions.
            ent.SaveChanges(false);
        }

        /// <summary>
        /// Groups the pairs by OBJ_PK, then keeps per object only the inspections chosen below. The
        /// same observation can be listed under several methods of one key list.
        /// </summary>
        private static List<ObjectView> MassplanningCreateObjectView(Dictionary<List<SingleMethodDTO>, List<JobPosObservationData>> methodObservations)
        {
            var objectDict = new Dictionary<Guid, ObjectView>();

            foreach (var kvp in methodObservations)
            {
                foreach (var obsData in kvp.Value)
                {
                    ObjectView objView;
                    if (!objectDict.TryGetValue(obsData.OBJ_PK, out objView))
                    {
                        objView = new ObjectView()
                        {
                            OBJ_PK = obsData.OBJ_PK,
                            OBJ_Key = obsData.OBJ_Key,
                            OBJ_Type = obsData.OBJ_Type
                        };

                        objectDict.Add(obsData.OBJ_PK, objView);
                    }

                    foreach (var singleMethod in kvp.Key)
                    {
                        // Routes by IsWholeObjectMethod; the list for a method is created the
                        // first time that method is seen for this object.
                        var methodAssignedObs = singleMethod.IsWholeObjectMethod ? objView.ObjectMethodsAssignedObs : objView.PointMethodsAssignedObs;
                        List<JobPosObservationData> dataList;
                        if (!methodAssignedObs.TryGetValue(singleMethod, out dataList))
                        {
                            dataList = new List<JobPosObservationData>();
                            methodAssignedObs.Add(singleMethod, dataList);
                        }

                        dataList.Add(obsData);
                    }
                }
            }

            var objs = objectDict.Values.ToList();

            // do cleanup - for end-point methods we'll pick only the unique/latest/cleanest inspections
            foreach (var obj in objs)
            {
                // Newest first; inspections without any date carry DateTime.MinValue from
                // GetObsDataForJobPos and so sort last.
                var objInspections = obj.GetInspections().OrderByDescending(t => t.INS_Date).ToList();

                if (objInspections.Count > 1)
                {
                    var inspectionsForRemoval = new List<ObjectView.Inspection>();

                    // When the newest inspection is not abandoned, only it is kept and all older
                    // ones are removed.
                    if (!objInspections[0].IsAbandonedInspection)
                    {
                        for (int i = objInspections.Count - 1; i > 0; i--)
                        {
                            inspectionsForRemoval.Add(objInspections[i]);
                        }
                    }
                    else if (objInspections[0].IsAbandonedInspection
                        && objInspections[1].IsAbandonedInspection
                        && objInspections[0].IsDownstreamInspection != objInspections[1].IsDownstreamInspection)
                    {
                        // Two newest inspections, both abandoned and run in opposite directions,
                        // are kept as a pair; everything from index 2 on is removed.
                        for (int i = 2; i < objInspections.Count; i++)
                        {
                            inspectionsForRemoval.Add(objInspections[i]);
                        }
                    }
                    else
                    { // great edge case :) There is no one non-abandoned in the list but there are pairs of abandoned USDS
                        // Otherwise the choice is by inspected length, not date. The longest
                        // non-abandoned inspection wins if there is one; failing that, the longest
                        // abandoned downstream and the longest abandoned upstream are kept.
                        var inspNonAbandoned = objInspections.Where(t => !t.IsAbandonedInspection).OrderByDescending(t => t.INS_InspectedLength).FirstOrDefault();
                        var inspDs = objInspections.Where(t => t.IsDownstreamInspection && t.IsAbandonedInspection).OrderByDescending(t => t.INS_InspectedLength).FirstOrDefault();
                        var inspUs = objInspections.Where(t => !t.IsDownstreamInspection && t.IsAbandonedInspection).OrderByDescending(t => t.INS_InspectedLength).FirstOrDefault();
                        
                        if(inspNonAbandoned != null)
                        {
                            inspectionsForRemoval = objInspections.Where(t=>t.INS_PK != inspNonAbandoned.INS_PK).ToList();
                        }
                        else
                        {
                            // Example: abandoned downstream runs of 20 and 35 and an abandoned
                            // upstream run of 10 keep the 35 and the 10.
                            inspectionsForRemoval = objInspections.Where(t => !((inspDs != null && t.INS_PK == inspDs.INS_PK) || (inspUs != null && t.INS_PK == inspUs.INS_PK))).ToList();
                        }

                    }

                    foreach (var inspToRemove in inspectionsForRemoval)
                    {
                        obj.RemoveInspection(inspToRemove);
                    }
                }
            }

            return objs;
        }

        /// <summary>
        /// A missing length gives quantity 1, matching the value used for non-positive lengths.
        /// </summary>
        public static decimal GetQuantity(decimal? lengthVal, string unit)
        {
            if (lengthVal == null)
            {
                return 1m;
            }

            return GetQuantity(lengthVal.Value, unit);
        }

        /// <summary>
        /// Quantity for a length in the given unit, rounded to two places; the unit is matched
        /// case-insensitively and null counts as empty.
        /// </summary>
        public static decimal GetQuantity(decimal length, string unit)
        {
            decimal qty = 1.0m;

            // Zero, negative or unknown-unit lengths keep the default 1. Example: length 2.5 gives
            // 2.5 for "m" or "ft", 30 for "in", 25 for "dm", 250 for "cm", 2500 for "mm", and 1
            // for "km".
            if (length > 0)
            { //internally we don't allow negative lengths but lets play it safe and let these eventually to go into the default value (1)
                switch (unit == null ? string.Empty : unit.ToLowerInvariant())
                {
                    case "m":
                    case "ft":
                    case "feet":
                        qty = (decimal)Math.Round((double)length, 2);
                        break;
                    case "in":
                    case "inch":
                        qty = (decimal)Math.Round(((double)length * 12), 2);
                        break;
                    case "dm":
                        qty = (decimal)Math.Round(((double)length * 10), 2);
                        break;
                    case "cm":
                        qty = (decimal)Math.Round(((double)length * 100), 2);
                        break;
                    case "mm":
                        qty = (decimal)Math.Round(((double)length * 1000), 2);
                        break;
                }
            }

            return qty;
        }

        /// <summary>
        /// Builds an unsaved job position from a method. A distance or length of -1 means none was
        /// given; a length of 0 or less leaves the quantity at 1.
        /// </summary>
        public static JOBPOS CreateJobPos(JOB job, Guid jobVarPk, SingleMethodDTO singleMethod,
            decimal distance = -1, decimal length = -1, WOMMethodType methodType = WOMMethodType.SectionPosition, bool isFromMassplanning = true)
        {
            decimal quantity = length > 0 ? GetQuantity(length, singleMethod.SM_Unit) : 1;

            var jobPos = WCProject.CurrentProject.ObjectCreator.New<TORLATIX.ValvaRia.Data.EF.JOBPOS>(!isFromMassplanning);
            jobPos.POS_PK = Guid.NewGuid();
            jobPos.V_POS_IsFromMassplanning = isFromMassplanning;
            // A null length type yields just "REH", which the next check may turn into "REHAL".
            jobPos.POS_Type = "REH" + singleMethod.SM_LengthType;
            if (jobPos.POS_Type == "REH" && singleMethod.SM_WholeLength) // for backward compat with the method window
            {
                jobPos.POS_Type = "REHAL";
            }
            jobPos.POS_Job_FK = job.JOB_PK;
            jobPos.POS_JobVariant_FK = jobVarPk;
            jobPos.POS_Text1 = singleMethod.SM_Key;
            jobPos.POS_Text3 = singleMethod.SM_Text1;
            jobPos.POS_Unit = singleMethod.SM_Unit;
            jobPos.POS_Color = singleMethod.SM_Color;
            jobPos.POS_Price1 = singleMethod.SM_Price1;
            jobPos.POS_WorkProc_REF = singleMethod.SM_WorkProc_REF;
            jobPos.POS_WorkGroup_REF = singleMethod.SM_WorkGroup_REF;
            jobPos.POS_Quantity1 = quantity;
            jobPos.POS_SingleMethod_REF = singleMethod.SM_PK;
            jobPos.POS_ItemNo = singleMethod.SM_ItemNo;
            jobPos.POS_Position = singleMethod.SM_Position;
            jobPos.V_POS_IsInstallProtocolRequested = singleMethod.SM_GoverningPosition ?? false;

            #region X0 mod, set the JobPos into 2: processed status
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserLevel == 4)
            {
                jobPos.POS_WorkStatus = "2";
            }
            #endregion
           

            // PL and WL start at distance 0 and take their length from the caller. WL adds 1, so
            // an object length of 40 gives 41, and a missing length (-1) gives 0.
            switch (singleMethod.SM_LengthType)
            {
                case "PL":
                    jobPos.POS_Distance = 0;
                    jobPos.POS_Length = length;
                    break;
                case "WL":
                    jobPos.POS_Distance = 0;
                    jobPos.POS_Length = length + 1m;
                    break;
                default:
                    // Other types center the method's default length on the observation. Example:
                    // distance 5 and default length 2 give distance 4, while distance -1 or 0.5
                    // would go below 0 and are clamped to 0. Without a default length, the
                    // distance stays as passed.
                    jobPos.POS_Distance = distance;
                    jobPos.POS_Length = singleMethod.SM_DefaultLength;
                    if (jobPos.POS_Length.HasValue)
                    {
                        decimal newDistance = Math.Round((jobPos.POS_Distance.Value - jobPos.POS_Length.Value / 2), 2);

                        if (newDistance < 0)
                        {
                            newDistance = 0;
                        }

                        jobPos.POS_Distance = newDistance;
                    }

                    break;
            }

            jobPos.POS_Quantity1 = quantity;
            // Runs after the switch and before the total, so the GAEB quantity and length replace
            // the values above and are the ones priced.
            SetGaebQuantityAndLength(jobPos, job, singleMethod);

            // Total is quantity times price rounded to two places, for example 2.5 × 10 = 25.
            // Without a price, no total is set.
            if (jobPos.POS_Price1 != null)
            {
                jobPos.POS_Total1 = jobPos.POS_Quantity1 != null ?
                    Math.Round(jobPos.POS_Quantity1.Value * jobPos.POS_Price1.Value, 2) : jobPos.POS_Price1;
            }

            if (methodType == WOMMethodType.SectionGeneral)
            {
                jobPos.V_POS_Type = true;
            }

            jobPos.POS_TimeStamp = DateTime.Now;


            return jobPos;
        }

        /// <summary>
        /// Applies only to jobs whose standard starts with "GAEB", to methods without a length
        /// type, and only when the method has a default length.
        /// </summary>
        private static void SetGaebQuantityAndLength(JOBPOS jobPos, JOB job, SingleMethodDTO singleMethod)
        {
            var defQty = 1;

            // for gaeb, set the jobpos/single method's quantity to default
            var jobProfile = job.JOB_DefStandard;
            if (!string.IsNullOrEmpty(jobProfile) && jobProfile.StartsWith("GAEB") && singleMethod.SM_LengthType == null)
            {
                if (singleMethod.SM_DefaultLength.HasValue)
                {
                    var defLength = singleMethod.SM_DefaultLength.Value;
                    // The default length becomes the quantity and the position length is zeroed; a
                    // default length of 0 falls back to quantity 1.
                    jobPos.POS_Quantity1 = defLength;
                    jobPos.POS_Length = 0;

                    if (jobPos.POS_Quantity1 == 0)
                    {
                        jobPos.POS_Quantity1 = defQty;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a job position from one observation, then copies the observation details and,
        /// except for JobGeneral, the inspection and object references.
        /// </summary>
        public static JOBPOS CreateJobPos(JOB job, Guid jobVarPk, SingleMethodDTO singleMethod, JobPosObservationData obs,
            WOMMethodType methodType = WOMMethodType.SectionPosition, bool isFromMassplanning = true)
        {
            // Only PL and WL take the object length as their length and quantity source; every
            // other type passes -1 and so keeps quantity 1.
            decimal observationLength = singleMethod.SM_LengthType == "PL" || singleMethod.SM_LengthType == "WL" ?
                obs.OBJ_Length ?? -1 :
                -1;

            var jobPos = CreateJobPos(job, jobVarPk, singleMethod, obs.OBS_Distance ?? -1, observationLength, methodType, isFromMassplanning);
            jobPos.POS_Defect_REF = obs.OBS_PK;
            jobPos.POS_DefectCode = obs.OBS_OpCode;
            jobPos.POS_ClockPos1 = obs.OBS_ClockPos1;
            jobPos.POS_ClockPos2 = obs.OBS_ClockPos2;
            jobPos.POS_Defect = obs.OBS_Observation;

            if (methodType != WOMMethodType.JobGeneral)
            {
                jobPos.POS_Inspection_REF = obs.INS_PK;
                jobPos.POS_ObjectType = obs.OBJ_Type;
                jobPos.POS_Object_REF = obs.OBJ_PK;
                jobPos.POS_ObjectLength = obs.OBJ_Length;
            }

            jobPos.POS_TimeStamp = DateTime.Now;

            return jobPos;
        }

        #endregion
        #endregion

        #region DB query helpers

        /// <summary>
        /// Missing inspection or section arguments are loaded through the entity references, which
        /// needs an attached entity; a detached one throws instead.
        /// </summary>
        public static JobPosObservationData GetObsDataForJobPos(SECOBS obs, SECINSP insp = null, SECTION obj = null)
        {
            if (insp == null)
            {
                if (obs.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    throw new Exception("Observation not attached to context and inspection/object data not passed-in");
                }

                if (!obs.SECINSPReference.IsLoaded)
                {
                    obs.SECINSPReference.Load();
                }

                insp = obs.SECINSP;
            }

            if (obj == null)
            {
                if (insp.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    throw new Exception("Inspection not attached to context and object data not passed-in");
                }

                if (!insp.SECTIONReference.IsLoaded)
                {
                    insp.SECTIONReference.Load();
                }

                obj = insp.SECTION;
            }

            // Date fallback order: start date, end date, start time, end time (each time only when
            // its year is after 1930), then timestamp. With none of these the date stays
            // DateTime.MinValue.
            var insDate = DateTime.MinValue;
            if (insp.INS_StartDate.HasValue)
            {
                insDate = insp.INS_StartDate.Value;
            }
            else if (insp.INS_EndDate.HasValue)
            {
                insDate = insp.INS_EndDate.Value;
            }
            else if (insp.INS_StartTime.HasValue && insp.INS_StartTime.Value.Year > 1930)
            {
                insDate = insp.INS_StartTime.Value;
            }
            else if (insp.INS_EndTime.HasValue && insp.INS_EndTime.Value.Year > 1930)
            {
                insDate = insp.INS_EndTime.Value;
            }
            else if (insp.INS_TimeStamp.HasValue)
            {
                insDate = insp.INS_TimeStamp.Value;
            }

            // Falls back to the object length, then 0, when the inspection has no inspected
            // length.
            decimal insLength = 0;
            if (insp.INS_InspectedLength.HasValue)
            {
                insLength = insp.INS_InspectedLength.Value;
            }
            else if (obj.OBJ_Length.HasValue)
            {
                insLength = obj.OBJ_Length.Value;
            }

            // IsDownstreamInspection is true for every direction value other than 2.
            var data = new JobPosObservationData()
            {
                OBJ_PK = obj.OBJ_PK,
                OBJ_Key = obj.OBJ_Key,
                OBJ_Type = obj.OBJ_Type,
                OBJ_Length = obj.OBJ_Length,

                INS_PK = insp.INS_PK,
                INS_Date = insDate,
                INS_InspectedLength = insLength,
                IsAbandonedInspection = insp.V_INS_Abandoned,
                IsCombinedInspection = insp.V_INS_Combined,
                IsDownstreamInspection = insp.INS_InspectionDir != 2 ? true : false,

                OBS_PK = obs.OBS_PK,
                OBS_OpCode = obs.OBS_OpCode,
                OBS_Distance = obs.OBS_Distance,
                OBS_ClockPos1 = obs.OBS_ClockPos1,
                OBS_ClockPos2 = obs.OBS_ClockPos2,
                OBS_Observation = obs.OBS_Observation,
                OBS_CD_Code1 =obs.OBS_CD_Code1,
                OBS_CD_Code2 = obs.OBS_CD_Code2
            };

            return data;
        }

        /// <summary>
        /// Same flattening for node observations. The depth to invert stands in for object length
        /// and the observation depth for distance.
        /// </summary>
        public static JobPosObservationData GetObsDataForJobPos(NODOBS obs, NODINSP insp = null, NODE obj = null)
        {
            if (insp == null)
            {
                if (obs.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    throw new Exception("Observation not attached to context and inspection/object data not passed-in");
                }

                if (!obs.NODINSPReference.IsLoaded)
                {
                    obs.NODINSPReference.Load();
                }

                insp = obs.NODINSP;
            }

            if (obj == null)
            {
                if (insp.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    throw new Exception("Inspection not attached to context and object data not passed-in");
                }

                if (!insp.NODEReference.IsLoaded)
                {
                    insp.NODEReference.Load();
                }

                obj = insp.NODE;
            }

            var insDate = DateTime.MinValue;
            if (insp.INS_StartDate.HasValue)
            {
                insDate = insp.INS_StartDate.Value;
            }
            else if (insp.INS_EndDate.HasValue)
            {
                insDate = insp.INS_EndDate.Value;
            }
            else if (insp.INS_StartTime.HasValue && insp.INS_StartTime.Value.Year > 1930)
            {
                insDate = insp.INS_StartTime.Value;
            }
            else if (insp.INS_EndTime.HasValue && insp.INS_EndTime.Value.Year > 1930)
            {
                insDate = insp.INS_EndTime.Value;
            }
            else if (insp.INS_TimeStamp.HasValue)
            {
                insDate = insp.INS_TimeStamp.Value;
            }

            // Node data always has inspected length 0 and counts as downstream. Two node
            // inspections therefore never form the opposite-direction pair in the object view
            // cleanup, and their choice comes down to the other rules.
            decimal insLength = 0;

            var data = new JobPosObservationData()
            {
                OBJ_PK = obj.OBJ_PK,
                OBJ_Key = obj.OBJ_Key,
                OBJ_Type = obj.OBJ_Type,
                OBJ_Length = obj.OBJ_DepthToInvert,

                INS_PK = insp.INS_PK,
                INS_Date = insDate,
                INS_InspectedLength = insLength,
                IsAbandonedInspection = insp.V_INS_Abandoned,
                IsCombinedInspection = insp.V_INS_Combined,
                IsDownstreamInspection = true,

                OBS_PK = obs.OBS_PK,
                OBS_OpCode = obs.OBS_OpCode,
                OBS_Distance = obs.OBS_Depth,
                OBS_ClockPos1 = obs.OBS_ClockPos1,
                OBS_ClockPos2 = obs.OBS_ClockPos2,
                OBS_Observation = obs.OBS_Observation,
                OBS_CD_Code1 = obs.OBS_CD_Code1,
                OBS_CD_Code2 = obs.OBS_CD_Code2
            };

            return data;
        }
        #endregion
    }
}
