/*
 * Builds one combined inspection from two inspections of the same section that were run from
 * opposite ends, and reverses the observations of a single inspection. CombineAbandonedInspections
 * first creates the new inspection with CopyInspection, which copies the header of the
 * with-direction inspection and may change the section length. It then copies observations from
 * both sources: with-direction ones keep their distances, and against-direction ones are mirrored
 * along the section and have clock positions, op codes and continuous defect codes reversed. The
 * inspection that started earlier is cut short, duplicates at the seam are merged, sort order is
 * renumbered, and measurements and auto scoring run last. Object creation and property copying go
 * through the shared _project, while the static reversal and media helpers use
 * WCProject.CurrentProject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.SummaryEditor.Business;
using TORLATIX.ValvaRia.Template.Conversion.Business.TemplateUpdates.CeosUpdates.C2;
using WCF.CodecatalogDatabase.Entity;

namespace TORLATIX.ValvaRia.LOGIC.InspectionOperations
{
    public class InspectionService
    {
        /// <summary>
        /// Scope key passed to Translation.Msg and ExceptionHandling so that every message text
        /// from this class is looked up under one name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.InspectionService.CombineInspectionService";
        /// <summary>
        /// Supplies ObjectCreator, CopyObjectProperties and ProjectUnit to every instance method;
        /// it is set only in the constructor.
        /// </summary>
        private WCProject _project;

        public InspectionService(WCProject project)
        {
            _project = project;
        }

        /// <summary>
        /// Combines 2 inspection into one new one
        /// </summary>
        /// <param name="inspWithTargetDirection">Inspection with the same direction as inspected object</param>
        /// <param name="inspAgainstTargetDirection">Inspection against target direction</param>
        /// <remarks>The 2 inspections need to be from the same object</remarks>
        public SECINSP CombineAbandonedInspections(SECINSP inspWithTargetDirection, SECINSP inspAgainstTargetDirection, WCUSEREntities dbContext, decimal newSectionLength = 0, bool unknownNotinspectedLength = false)
        {
            CatalogHelper catHelper = null;
            SECINSP retVal;

            try
            {
                // The catalog comes from the with-direction inspection and is used to reverse the
                // op codes of both inspections. A missing catalog reference makes .Value throw,
                // which the catch below reports.
                catHelper = CatalogHelper.GetCatalogHelper(inspWithTargetDirection.INS_Catalog_REF.Value);
                if(catHelper == null)
                {
                    // Nothing has been created yet at this point, so returning null leaves the
                    // project unchanged.
                    ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "CombineAbandonedInspectionsEx1", "Could not load the catalog assigned with the inspection to be combined."));
                    return null;
                }
            }
            catch(Exception ex)
            {
                // Any failure while loading the catalog is wrapped, reported through the progress
                // channel and turned into a null result rather than rethrown.
                var cdlex = ExceptionHandling.CreateException(CLASS_NAME, "CombineAbandonedInspectionsEx2", 0, "Can't get the catalog assigned with the inspection. Check inner exception for details", ex);
                ProgressNotification.ProgressException(this, cdlex);
                return null;
            }

            // Must run before the observations are copied, because they are attached to retVal and
            // the section length may be changed inside CopyInspection.
            retVal = CopyInspection(inspWithTargetDirection, inspAgainstTargetDirection, newSectionLength, unknownNotinspectedLength);
            // The section length is read only after CopyInspection, so a length it extended is the
            // one used. Example: section 40 with inspected lengths 25 and 20 grows to 45, and
            // observations are placed against 45.
            if (newSectionLength <= 0)
                newSectionLength = ((decimal?)inspWithTargetDirection.SECTION.OBJ_Length).GetValueOrDefault();
            CopyObservations(inspWithTargetDirection, inspAgainstTargetDirection, newSectionLength, catHelper, retVal, dbContext);
            // Measurements are combined after the observations, using the section length as it
            // stands after CopyInspection.
            UpdateMeasurements(inspWithTargetDirection, inspAgainstTargetDirection, retVal, dbContext);
            
            // Stays abandoned only while more than one abandonment observation survives the
            // merge.
            retVal.V_INS_Abandoned = retVal.SECOBS.Count(x => x.OBS_CodeTypeFlags.HasValue && ((CodeTypeFlag)x.OBS_CodeTypeFlags.Value).HasFlag(CodeTypeFlag.AbandonedType)) > 1;
            // A combined inspection is marked completed exactly when it is not abandoned, so the
            // two flags never disagree.
            retVal.V_INS_Completed = !retVal.V_INS_Abandoned;
           
            // Scoring runs last so it sees the final merged, renumbered and reversed observations.
            AutoScoringCommon.DoAutoScoring(retVal,false);
            
            return retVal;
        }

        private void CopyObservations(SECINSP inspWithTargetDirection, SECINSP inspAgainstTargetDirection, decimal sectionLength, CatalogHelper catHelper, SECINSP newInspection, WCUSEREntities dbContext)
        {
            decimal copyDistanceWithTargetDirection, copyDistanceAgainstTargetDirection;
            // Only one of the two limits is finite. The inspection that started earlier is cut;
            // the other keeps decimal.MaxValue.
            GetObservationsCopyDistances(sectionLength, inspWithTargetDirection, inspAgainstTargetDirection, out copyDistanceWithTargetDirection, out copyDistanceAgainstTargetDirection);

            decimal newLength_DistToGo;
            // The with-direction copy has to come first: it adds its observations to
            // newInspection, so GetLastCDNumber in the against-direction copy continues numbering
            // after them. It also yields the distance-to-go base that the against-direction copy
            // reuses.
            var inspWithTargetDirectionObservations = CopyWithTargetDirectionObservations(inspWithTargetDirection, newInspection, sectionLength, copyDistanceWithTargetDirection, out newLength_DistToGo);
            var inspAgainstTargetDirectionObservations = CopyAgainstTargetDirectionObservations(inspAgainstTargetDirection, newInspection, sectionLength, copyDistanceAgainstTargetDirection, newLength_DistToGo, catHelper);

            // Arguments are passed as (with, against) into (newInsp, oldInsp), so any change is
            // recorded on the first against-direction observation in its copied order.
            HandleChangedData(inspWithTargetDirection, inspAgainstTargetDirection, inspAgainstTargetDirectionObservations);

            // The flag is true when the against-direction inspection is older. In that case the
            // newer with-direction observation wins any duplicate at the seam.
            var mergedObservations = MergeObservations(dbContext, newInspection, inspWithTargetDirectionObservations, inspAgainstTargetDirectionObservations, inspAgainstTargetDirection.INS_StartDate < inspWithTargetDirection.INS_StartDate);

            // The numbering follows the merged list: with-direction observations in their order,
            // then against-direction ones in their reversed order. Replacements are appended at
            // the end of that list.
            UpdateSortOrder(mergedObservations);
        }

        /// <summary>
        /// Update observation for the changed data
        /// </summary>
        /// <param name="newInsp">New inspection</param>
        /// <param name="oldInsp">Old inspection</param>
        /// <param name="observations">List of observation from the old inspection which used to create new one with changed data</param>
        private void HandleChangedData(SECINSP newInsp, SECINSP oldInsp, List<SECOBS> observations)
        {
            // Each change is written to the first observation only, holding the old inspection's
            // value, and nothing is written when the list is null or empty. The size is stored as
            // its string form.
            bool materialChanged = newInsp.INS_Material != oldInsp.INS_Material;
            var shapeChanged = newInsp.INS_Shape != oldInsp.INS_Shape;
            var dimChanged = newInsp.INS_Size1 != oldInsp.INS_Size1;

            if (materialChanged && observations?.Count > 0)
            {
                observations.First().OBS_MaterialChange = oldInsp.INS_Material;
            }

            if (shapeChanged && observations?.Count > 0)
            {
                observations.First().OBS_ShapeChange =
                    oldInsp.INS_Shape;
            }

            if (dimChanged && observations?.Count > 0)
            {
                observations.First().OBS_DimChange = oldInsp.INS_Size1.ToString();
            }
        }
        private List<SECOBS> MergeObservations(WCUSEREntities dbContext, SECINSP inspection, List<SECOBS> withTargetDirectionObservations, List<SECOBS> againstTargetDirectionObservations, bool whenDuplicatedKeepWithTargetDirection)
        {
            // This is a new list, so the removals below do not touch the caller's with-direction
            // list.
            var observations = new List<SECOBS>(withTargetDirectionObservations);
            // The seam is the furthest with-direction distance. Only against-direction
            // observations at exactly this distance can be duplicates.
            var abandoneDistance = withTargetDirectionObservations.Max(x => x.V_OBS_Distance);

            List<SECOBS> withReverseObservationsWithSameDistance = null;

            foreach (var obs in againstTargetDirectionObservations)
            {
                // Against-direction observations anywhere else are kept as they are.
                if (obs.V_OBS_Distance != abandoneDistance)
                {
                    observations.Add(obs);
                    continue;
                }

                if (withReverseObservationsWithSameDistance == null)
                {
                    // The seam observations are collected once, on the first candidate that needs
                    // them, and reused for later candidates.
                    withReverseObservationsWithSameDistance = withTargetDirectionObservations
                        .Where(x => x.V_OBS_Distance == abandoneDistance).ToList();
                }
                var obsTypeFlags = (CodeTypeFlag) (obs.OBS_CodeTypeFlags ?? 0);
                // Two observations count as a duplicate when both clock positions and the op code
                // match. They also count when both carry the abandonment type flag, whatever their
                // positions; for example, two abandonment codes meeting at the seam collapse into
                // one.
                var duplicated = withReverseObservationsWithSameDistance.FirstOrDefault(o =>
                {
                    if (o.OBS_ClockPos1 == obs.OBS_ClockPos1 && o.OBS_ClockPos2 == obs.OBS_ClockPos2 && o.OBS_OpCode == obs.OBS_OpCode)
                        return true;
                    return obsTypeFlags.HasFlag(CodeTypeFlag.AbandonedType) &&
                           ((CodeTypeFlag) (o.OBS_CodeTypeFlags ?? 0)).HasFlag(CodeTypeFlag.AbandonedType);
                });

                if (duplicated == null)
                {
                    observations.Add(obs);
                }
                else if (whenDuplicatedKeepWithTargetDirection)
                {
                    // The with-direction observation stays; it takes over pictures and time
                    // counter where it lacks them, and the against-direction copy is removed from
                    // the inspection and detached from the context.
                    MergeObservationMedia(duplicated, obs);
                    inspection.SECOBS.Remove(obs);
                    dbContext.Detach(obs);
                }
                else
                {
                    // Here the roles are swapped: the against-direction observation takes the
                    // other's media, replaces it in the list and is appended at the end.
                    MergeObservationMedia(obs, duplicated);
                    inspection.SECOBS.Remove(duplicated);
                    observations.Remove(duplicated);
                    dbContext.Detach(duplicated);
                    observations.Add(obs);
                }
            }

            return observations;
        }

        private void MergeObservationMedia(SECOBS mergeToObservation, SECOBS mergeFromObservation)
        {
            // Pictures move only when the target has neither picture, so an existing picture is
            // never mixed with one from the other observation. The media entity itself is added to
            // the target, found by its "PI1" or "PI2" type.
            if (!mergeToObservation.V_OBS_Picture1 && !mergeToObservation.V_OBS_Picture2)
            {
                if (mergeFromObservation.V_OBS_Picture1)
                {
                    mergeToObservation.SECOBSMM.Add(mergeFromObservation.SECOBSMM.First(m => m.OMM_Type == "PI1"));
                    mergeToObservation.V_OBS_Picture1 = true;
                }
                if (mergeFromObservation.V_OBS_Picture2)
                {
                    mergeToObservation.SECOBSMM.Add(mergeFromObservation.SECOBSMM.First(m => m.OMM_Type == "PI2"));
                    mergeToObservation.V_OBS_Picture2 = true;
                }
            }

            // A time counter is copied only when the target has none of its own.
            if (string.IsNullOrEmpty(mergeToObservation.OBS_TimeCtr))
            {
                mergeToObservation.OBS_TimeCtr = mergeFromObservation.OBS_TimeCtr;
            }
        }

        public static void CheckInspectedLength(Form parent, SECINSP inspection)
        {
            // Without an inspected length there is nothing to compare, so the user is not asked.
            if (inspection.INS_InspectedLength == null)
                return;

            // When no observation has a distance, GetValueOrDefault gives 0, so the prompt is
            // never shown. Example: inspected length 30 with the furthest observation at 32.5 asks
            // to change 30.00 to 32.50.
            var maxDistance = inspection.Observations.Max(x => x.OBS_Distance).GetValueOrDefault();
            if (maxDistance > inspection.INS_InspectedLength)
            {
                var unit = WCProject.CurrentProject.ProjectUnit();
                var old = string.Format("{0:0.00}", inspection.INS_InspectedLength);
                var newV = string.Format("{0:0.00}", maxDistance);
                var message = Translation.Msg(CLASS_NAME, "InspectedLengthOverwrite", "Inspected length {0}{1} is shorter than furthest observation distance {2}{3} for inspection {4}. Update inspected length?", old, unit, newV, unit, inspection.INS_Key);
                // The length changes only when the user answers Yes; any other answer leaves it as
                // it was.
                if (VXMessageBox.Show(parent, message, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    inspection.INS_InspectedLength = maxDistance;
                }
            }
        }

        /// <summary>
        /// Only the inspection that started earlier is truncated. It keeps observations up to the
        /// section length minus what the later inspection covered. Example: section 50, later
        /// inspection inspected 20, so the earlier one is copied up to 30. If the later inspection
        /// has no inspected length, its furthest observation distance is used instead. The other
        /// inspection is copied whole (no limit).
        /// </summary>
        private static void GetObservationsCopyDistances(decimal sectionLength, SECINSP inspWithTargetDirection, SECINSP inspAgainstTargetDirection, out decimal copyDistanceWithTargetDirection, out decimal copyDistanceAgainstTargetDirection)
        {
            // decimal.MaxValue means no limit, since every distance compares as less than or equal
            // to it.
            copyDistanceWithTargetDirection = decimal.MaxValue;
            copyDistanceAgainstTargetDirection = decimal.MaxValue;

            // If either start date is null this comparison is false, so the else branch runs and
            // the with-direction inspection is the one that gets cut.
            if (inspAgainstTargetDirection.INS_StartDate < inspWithTargetDirection.INS_StartDate)
            {
                //calculate the length to be reused for the observations from the inspection with the target direction
                //the other obs are copied until this length
                if (inspWithTargetDirection.INS_InspectedLength != null)
                    copyDistanceAgainstTargetDirection = sectionLength - inspWithTargetDirection.INS_InspectedLength.Value;
                else
                    copyDistanceAgainstTargetDirection = sectionLength - (inspWithTargetDirection.Observations.Max(x => x.OBS_Distance) ?? 0);
            }
            else
            {
                //calculate the length to be reused for the observations from the inspection against the target direction
                //the other obs from the other inspection are copied until this length
                if (inspAgainstTargetDirection.INS_InspectedLength != null)
                    copyDistanceWithTargetDirection = sectionLength - inspAgainstTargetDirection.INS_InspectedLength.Value;
                else
                    copyDistanceWithTargetDirection = sectionLength - (inspAgainstTargetDirection.Observations.Max(x => x.OBS_Distance) ?? 0);
            }
        }

        private void UpdateMeasurements(SECINSP insp1, SECINSP insp2, SECINSP ret, WCUSEREntities dbContext)
        {
            // Both measurement kinds are combined against the same section length and project unit
            // and written into ret.
            var sectionLength = insp1.SECTION.OBJ_Length;
            ValvaRiaInclination.CombineAbandonedInspections(insp1, insp2, sectionLength, dbContext, _project.ProjectUnit(), ret);
            ValvaRiaTemperature.CombineAbandonedInspections(insp1, insp2, sectionLength, dbContext, _project.ProjectUnit(), ret);
        }

        private SECINSP CopyInspection(SECINSP inspWithTargetDirection, SECINSP inspAgainstTargetDirection, decimal newSectionLength, bool unknownNotinspectedLength)
        {
            SECTION sec = inspWithTargetDirection.SECTION;
            // The new inspection belongs to the same section as the with-direction source.
            SECINSP retVal = _project.ObjectCreator.NewInspection(sec, true, true);
            // The sort order from the new inspection is kept, because copying every INS_ field
            // would otherwise overwrite it with the source's value.
            var sortOrder = retVal.INS_SortOrder;
            _project.CopyObjectProperties(inspWithTargetDirection, retVal, "INS_");
            retVal.INS_SortOrder = sortOrder;
            retVal.V_INS_UnknownLength = unknownNotinspectedLength;

            // A missing inspected length counts as 0 for the with-direction inspection and is
            // skipped for the other. Example: 25 + 20 gives 45.
            decimal inspLength = inspWithTargetDirection.INS_InspectedLength.GetValueOrDefault();
            if (inspAgainstTargetDirection.INS_InspectedLength != null)
                inspLength += inspAgainstTargetDirection.INS_InspectedLength.Value;

            // When a new section length is given, it replaces the section length and also caps the
            // sum. Example: new length 40 caps 45 to 40. Otherwise the section only grows to fit
            // the sum and is never shortened.
            if (newSectionLength > 0)
            {
                sec.OBJ_Length = newSectionLength;
                if (inspLength > newSectionLength)
                    inspLength = newSectionLength;
            }
            else
            {
                if(inspLength > sec.OBJ_Length)
                    sec.OBJ_Length = inspLength;
            }

            retVal.INS_InspectedLength = inspLength;
            retVal.V_INS_Combined = true;

            DateTime dt = inspWithTargetDirection.INS_StartDate ?? DateTime.MinValue;
            DateTime tm = inspWithTargetDirection.INS_StartTime ?? DateTime.MinValue;

            // Takes the later of the two starts, comparing date first and time second. A null
            // against-direction date makes the test false, so the with-direction start is kept.
            if (dt < inspAgainstTargetDirection.INS_StartDate ||
                dt == inspAgainstTargetDirection.INS_StartDate &&
                tm < (inspAgainstTargetDirection.INS_StartTime ?? DateTime.MinValue))
            {
                dt = inspAgainstTargetDirection.INS_StartDate.Value;
                tm = inspAgainstTargetDirection.INS_StartTime ?? DateTime.MinValue;
            }

            // When neither inspection has a date, the combined inspection is dated now.
            if (dt == DateTime.MinValue)
            {
                retVal.INS_StartDate = retVal.INS_StartTime = DateTime.Now;
            }
            else
            {
                //prevent the case to use an inspection with the same time being used for the single inspection
                retVal.INS_StartDate = dt.AddSeconds(1);
                // A time of DateTime.MinValue means no time was known, so none is stored.
                retVal.INS_StartTime = tm == DateTime.MinValue ? (DateTime?) null : tm;
            }

            retVal.INS_TimeStamp = DateTime.Now;

            return retVal;
        }

        //Create new Observations for the first inspection. Should be the same except first obs are removed.
        //observations from newLength up to maxLength will be copied to the new inspection
        private List<SECOBS> CopyWithTargetDirectionObservations(SECINSP oldInsp, SECINSP newInsp, decimal newLength, decimal maxLength, out decimal newLength_DistToGo)
        {
            // Deleted observations are ignored, and the order follows the source's sort order.
            var observations = oldInsp.SECOBS.Where(obs => obs.OBS_Deleted == null).OrderBy(obs => obs.OBS_SortOrder).ToList();
            
            // An observation is kept if it lies within the limit or has any continuous defect
            // code, so defect runs survive the cut. Those past the limit are clamped to it below.
            var filtered = observations.Where(obs => obs.OBS_Distance <= maxLength || !string.IsNullOrEmpty(obs.OBS_CD_Code1));
            var retVal = new List<SECOBS>();

            // The distance-to-go base is the section length plus the value CoreLib.DataField gives
            // for the first observation's distance. If that value is 0 in a section of 50, an
            // observation at 12 gets 38 to go.
            newLength_DistToGo = newLength;
            if (observations.Count > 0)
                newLength_DistToGo += CoreLib.DataField(observations[0].OBS_Distance);

            foreach (var src in filtered)
            {
                var obs = _project.ObjectCreator.NewObservation(newInsp, true);
                _project.CopyObjectProperties(src, obs, "OBS_");
                if (obs.OBS_Distance > maxLength)
                {
                    obs.OBS_Distance = maxLength;
                }
                obs.OBS_DistanceToGo = newLength_DistToGo - obs.OBS_Distance;
                // The copied properties include the old inspection key, so the foreign key is
                // pointed at the new inspection.
                obs.OBS_Inspection_FK = newInsp.INS_PK;
                newInsp.SECOBS.Add(obs);
                
                // Media are copied, not moved, so the source inspection keeps its own media.
                CopyObsMedia(src, obs);

                retVal.Add(obs);
            }

            // The unfiltered list is passed so that any observations dropped by the cut can be
            // checked for a video clip.
            PreserveVideoIfOverlapped(retVal, observations);

            return retVal;
        }
        /// <summary>
        /// Returns the last used continuous defect number or 0
        /// </summary>
        private static int GetLastCDNumber(SECINSP insp)
        {
            // Only live observations are counted.
            return GetLastCDNumber(insp.SECOBS.Where(t => t.OBS_Deleted == null));
        }
        private static int GetLastCDNumber(IEnumerable<SECOBS> observations)
        {
            // The number is everything after the first character of a code longer than one
            // character. Example: "A03" gives 3. Convert.ToInt32 throws on a suffix that is not
            // numeric.
            var allCodes = observations?.Where(t => t.OBS_Deleted == null && !string.IsNullOrEmpty(t.OBS_CD_Code1) && t.OBS_CD_Code1.Length > 1).Select(t => Convert.ToInt32(t.OBS_CD_Code1.Substring(1)));
            
            // With no codes, or a highest number below 1, the result is 0, so new numbering starts
            // at 1.
            if (allCodes == null || allCodes.Count() == 0) return 0;

            var max = allCodes.Max();
            if (max < 1)
            {
                max = 0;
            }
            return max;            
        }

        //Create new Observations for the second inspection. Should be the same except first obs. are removed and has different direction.
        //observations from newLength up to maxLength will be copied to the new inspection
        private List<SECOBS> CopyAgainstTargetDirectionObservations(SECINSP oldInsp, SECINSP newInsp, decimal newLength, decimal maxLength, decimal newLength_DistToGo, CatalogHelper catHelper)
        {
            var retVal = new List<SECOBS>();

            // Descending sort order starts from this inspection's far end, which in the combined
            // inspection is nearest the with-direction start.
            var observations = oldInsp.SECOBS.Where(t => t.OBS_Deleted == null).OrderByDescending(t => t.OBS_SortOrder).ToList();
            
            // newInsp already holds the with-direction copies here, so reversed defects are
            // numbered after theirs.
            int lastCDNumber = GetLastCDNumber(newInsp);

            decimal newLength_DistToGo_Temp = newLength;
            // The mirroring base uses the last entry of the descending list, which is the source's
            // first observation by sort order.
            if (observations.Count > 0)
                newLength_DistToGo_Temp += CoreLib.DataField(observations[observations.Count - 1].OBS_Distance);

            var filtered = observations.Where(obs => obs.OBS_Distance <= maxLength || !string.IsNullOrEmpty(obs.OBS_CD_Code1));
            foreach (var src in filtered)
            {
                var obs = _project.ObjectCreator.NewObservation(newInsp, true);
                _project.CopyObjectProperties(src, obs, "OBS_");
                // The clamp applies to the source distance, before it is mirrored.
                if (obs.OBS_Distance > maxLength)
                {
                    obs.OBS_Distance = maxLength;
                }
                obs.OBS_Inspection_FK = newInsp.INS_PK;
                newInsp.SECOBS.Add(obs);
                // Mirrors the distance onto the with-direction axis. Example: base 50 and source
                // distance 10 give 40.
                obs.OBS_Distance = newLength_DistToGo_Temp - obs.OBS_Distance;
                // Distance to go uses the with-direction base, so an observation at 40 with a base
                // of 50 gets 10. This keeps both halves on one scale.
                obs.OBS_DistanceToGo = newLength_DistToGo - obs.OBS_Distance;

                // Must follow the distance change; it also marks the observation as reversed.
                ReverseObservation(obs, catHelper);

                CopyObsMedia(src, obs);

                retVal.Add(obs);
            }

            // Renumbering after the loop needs the whole list, because each defect begin has to
            // find its end earlier in the list.
            ReverseContinuousDefectCodes(retVal, lastCDNumber + 1);

            //Recreate the new observation text based on reverse codes.
            foreach(var o in retVal)
            {
                // Text depends on the op code and codes that were just reversed, so it is rebuilt
                // only after both steps.
                o.OBS_Observation = catHelper.Catalog.GenerateObservationText(o.OBS_OpCode, o, new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity));
            }
            
            // Both lists run from this inspection's far end, where the dropped observations are.
            // Reversed, the dropped ones come last, as in the with-direction copy.
            PreserveVideoIfOverlapped(Enumerable.Reverse(retVal).ToList(), Enumerable.Reverse(observations).ToList());

            return retVal;
        }

        private void PreserveVideoIfOverlapped(List<SECOBS> observations, List<SECOBS> oldObservations)
        {
            // Nothing was copied, or nothing was dropped (equal counts), so no clip can have been
            // lost.
            if (observations.Count == 0 || observations.Count == oldObservations.Count)
            {
                return;
            }

            var lastObs = observations[observations.Count - 1];
            // A clip already on the last copied observation is left alone.
            if (lastObs.SECOBSMM.Any(x => x.OMM_Type == "CLI"))
            {
                return;
            }

            // Treats the old entries past the copied count as the dropped ones. The first clip
            // found there is attached to the last copied observation, unless that observation
            // already has a clip.
            foreach (var old in oldObservations.Skip(observations.Count))
            {
                if (old.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "CLI") != null)
                {
                    // Only media of type "CLI" are copied, and the flag is set so that the
                    // observation shows it has a clip.
                    CopyObsMedia(old, lastObs, true);
                    lastObs.V_OBS_Clip = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Reverse the observations
        /// </summary>
        public static void ReverseObservations(SECINSP secInsp)
        {
            // Unlike CombineAbandonedInspections, a missing catalog is not checked here.
            var catHelper = CatalogHelper.GetCatalogHelper(secInsp.INS_Catalog_REF.Value);
            var observations = secInsp.SECOBS.Where(o => o.OBS_Deleted == null).OrderByDescending(o => o.OBS_SortOrder).ToList();
            foreach(var obs in observations)
            {
                (obs.OBS_Distance, obs.OBS_DistanceToGo) = (obs.OBS_DistanceToGo, obs.OBS_Distance);
                ReverseObservation(obs, catHelper);
            }
            // New defect numbers start above the inspection's own highest number. Example: highest
            // "A02" gives a first new number of 3.
            ReverseContinuousDefectCodes(observations, GetLastCDNumber(secInsp) + 1);

            //Recreate the new observation text based on reverse codes.
            foreach (var o in observations)
            {
                o.OBS_Observation = catHelper.Catalog.GenerateObservationText(o.OBS_OpCode, o, new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity));
            }
        }
        /// <summary>
        /// Reverse the observations
        /// </summary>
        public static void ReverseObservations(NODINSP nodInsp)
        {
            var catHelper = CatalogHelper.GetCatalogHelper(nodInsp.INS_Catalog_REF.Value);
            var observations = nodInsp.NODOBS.Where(o => o.OBS_Deleted == null).OrderByDescending(o => o.OBS_SortOrder).ToList();
            foreach (var obs in observations)
            {
                (obs.OBS_Depth, obs.OBS_DepthToGo) = (obs.OBS_DepthToGo, obs.OBS_Depth);
                ReverseObservation(obs, catHelper);
            }
            // For node observations the defect codes trade places between begin and end and keep
            // their existing numbers.
            ReverseContinuousDefectCodes(observations);

            //Recreate the new observation text based on reverse codes.
            foreach (var o in observations)
            {
                o.OBS_Observation = catHelper.Catalog.GenerateObservationText(o.OBS_OpCode, o, new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity));
            }
        }

        /// <summary>
        /// Reverse observation
        /// </summary>
        private static void ReverseObservation(SECOBS obs, CatalogHelper catHelper)
        {
            int piMarker = 12;
            obs.OBS_ReverseInsp = 1;

            // A single clock position is mirrored as 12 - h, with 12 staying 12. Example: 3
            // becomes 9.
            if(obs.OBS_ClockPos2==null && obs.OBS_ClockPos1 != null)
                obs.OBS_ClockPos1 = obs.OBS_ClockPos1 == 12 ? 12 : 12 - obs.OBS_ClockPos1;
            else if (obs.OBS_ClockPos1 != null && obs.OBS_ClockPos2 != null) 
            {
                // A range is mirrored and its ends are swapped so it still runs in order. Example:
                // 2 to 5 becomes 7 to 10.
                var pos2 = obs.OBS_ClockPos2;
                obs.OBS_ClockPos2 = obs.OBS_ClockPos1 == 12 ? 12 : 12 - obs.OBS_ClockPos1;
                obs.OBS_ClockPos1 = pos2 == 12 ? 12 : 12 - pos2;
            }

            if (obs.OBS_JointAngle != null)
            {
                // Example: a joint angle of 30 becomes 150.
                obs.OBS_JointAngle = 180.0m - obs.OBS_JointAngle;
            }

            if (obs.OBS_BendClkH != null)
            {
                //the 12 o' clock offset marker position is used
                obs.OBS_BendClkH = obs.OBS_BendClkH == piMarker ? 12 : piMarker - obs.OBS_BendClkH;
            }

            if (obs.OBS_OpCode != null)
            {
                // The catalog's reverse code wins. Only when it has none are START and END
                // swapped; any other code is left unchanged.
                var newCode = catHelper.Catalog.GetReverseOpCode(obs.OBS_OpCode);
                if (newCode != null)
                {
                    obs.OBS_OpCode = newCode;
                }
                else if (obs.OBS_OpCode == "START")
                {
                    obs.OBS_OpCode = "END";
                }
                else if (obs.OBS_OpCode == "END")
                {
                    obs.OBS_OpCode = "START";
                }
            }
        }        
        
        /// <summary>
        /// Reverse observation
        /// </summary>
        private static void ReverseObservation(NODOBS obs, CatalogHelper catHelper)
        {
            // Node observations have no clock or angle fields, so only the op code is reversed.
            if (obs.OBS_OpCode != null)
            {
                var newCode = catHelper.Catalog.GetReverseOpCode(obs.OBS_OpCode);
                if (newCode != null)
                {
                    obs.OBS_OpCode = newCode;
                }
                else if (obs.OBS_OpCode == "START")
                {
                    obs.OBS_OpCode = "END";
                }
                else if (obs.OBS_OpCode == "END")
                {
                    obs.OBS_OpCode = "START";
                }
            }
        }

        //Reverse CD-Codes
        private static void ReverseContinuousDefectCodes(List<SECOBS> observations, int firstCDNumber)
        {
            int i = 0;
            int max = observations.Count;
            // The list is in reversed order, so each original begin ("1") comes after its end. Its
            // end is found by searching backward from k.
            for (int k = 0; k < max; k++)
            {
                SECOBS curr = observations[k];

                //if begin of CD
                if (curr.OBS_CD_Code2 == "1")
                {
                    SECOBS cdEnd = GetCDEndObservation(curr, observations, k);

                    //CD code of end must be the same as beginning, otherwise will be able to combine
                    string newBeginCDCode = string.Format("{0}{1:00}", curr.OBS_CD_Code1.Substring(0, 1), firstCDNumber + i);
                    string newEndCDCode = string.Format("{0}{1:00}", cdEnd.OBS_CD_Code1.Substring(0, 1), firstCDNumber + i);

                    cdEnd.OBS_CD_Code1 = newBeginCDCode;
                    cdEnd.OBS_CD_Code2 = "1";
                    curr.OBS_CD_Code1 = newEndCDCode;
                    curr.OBS_CD_Code2 = "9";
                    
                    // Because the end lies before k and the begin is now "9", no pair is handled
                    // twice, and each pair gets the next number.
                    i++;
                }
            }
        }
        private static void ReverseContinuousDefectCodes(List<NODOBS> observations)
        {
            int max = observations.Count;
            for (int k = 0; k < max; k++)
            {
                NODOBS curr = observations[k];

                //if begin of CD
                if (curr.OBS_CD_Code2 == "1")
                {
                    NODOBS cdEnd = GetCDEndObservation(curr, observations, k);

                    var tmp = cdEnd.OBS_CD_Code1;
                    cdEnd.OBS_CD_Code1 = curr.OBS_CD_Code1;
                    cdEnd.OBS_CD_Code2 = "1";
                    curr.OBS_CD_Code1 = tmp;
                    curr.OBS_CD_Code2 = "9";
                }
            }
        }

        private static SECOBS GetCDEndObservation(SECOBS cdObs, List<SECOBS> observations, int i)
        {
            i--;
            // cdLetter holds everything after the first character, so matching is on the number
            // suffix. Example: "A01" matches the nearest earlier code ending in "01".
            string cdLetter = cdObs.OBS_CD_Code1.Substring(1);
            while(i >= 0)
            {
                var curr = observations[i];
                if (curr.OBS_CD_Code1 != null && curr.OBS_CD_Code1.EndsWith(cdLetter))
                {
                    return curr;
                }
                i--;
            }
            // Returns null when no earlier observation has a matching suffix.
            return null;
        }
        private static NODOBS GetCDEndObservation(NODOBS cdObs, List<NODOBS> observations, int i)
        {
            i--;
            string cdLetter = cdObs.OBS_CD_Code1.Substring(1);
            while (i >= 0)
            {
                var curr = observations[i];
                if (curr.OBS_CD_Code1 != null && curr.OBS_CD_Code1.EndsWith(cdLetter))
                {
                    return curr;
                }
                i--;
            }
            return null;
        }

        private void UpdateSortOrder(List<SECOBS> list)
        {
            // Numbering starts at 1 and has no gaps, following the list order.
            int i = 1;
            foreach (var o in list)
            {
                o.OBS_SortOrder = i++;
            }
        }

        private void CopyObsMedia(SECOBS source, SECOBS target, bool onlyVideo = false)
        {
            var dbContext = WCProject.CurrentProject.UserDatabase;
            dbContext.Cast(target);
            // The media collection is loaded on demand so that the filter below sees every entry.
            if (!source.SECOBSMM.IsLoaded)
                source.SECOBSMM.Load();

            var med = source.SECOBSMM.Where(t => t.OMM_Deleted == null);
            if (onlyVideo) med = med.Where(t => t.OMM_Type == "CLI");
            // ToArray takes a snapshot, so the loop runs over a fixed set while new entities are
            // being created.
            foreach (var m in med.ToArray())
            {
                var m2 = _project.ObjectCreator.New<SECOBSMM>(true);
                _project.CopyObjectProperties(m, m2, "OMM_");
                // The copied properties carry the source observation key, so the foreign key is
                // pointed at the target observation.
                m2.OMM_Observation_FK = target.OBS_PK;
                target.SECOBSMM.Add(m2);
            }
        }
    }

}
