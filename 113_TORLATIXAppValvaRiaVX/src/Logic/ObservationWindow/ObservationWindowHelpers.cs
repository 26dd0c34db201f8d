/*
 * Derives an inspection's status from an observation's code-type flags and carries water levels
 * along an inspection. UpdateInspectionStatusIfModified compares the observation's current flags
 * with its previous ones. It then calls AbandonedNew, FinishNew or StartNew on the parent
 * inspection, and returns true only when one of them was called. The Is...Observation predicates
 * test single flags. UpdateWaterLevels rewrites the levels of an inspection's undeleted
 * observations and saves them.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;

internal static class ObservationWindowHelpers
{
    public static bool UpdateInspectionStatusIfModified(
        IObservation obs,
        CodeTypeFlag prevObsTypeFlags,
        WCUSEREntities dbContext
    )
    {
        var inspection = obs.ParentInspection;
        
        // A null flag value counts as no flags, so all three tests are false for it.
        var isNowCancelledFromObservation = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.AbandonedType);
        var isNowCompletedFromObservation = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.InspectionStartType);
        var isNowBoxClosingFromObservation = ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.InspectionEndType);
        
        // do not count deleted observations
        var activeObservationCount = inspection.Observations.Count(t => !t.OBS_Deleted.HasValue);

        // The abandoned flag is checked first, so it wins over any start or end flag on the same
        // observation.
        if (isNowCancelledFromObservation)
        {
            inspection.AbandonedNew();
            return true;
        }

        // Finish when the end flag is set, unless the observation also has the start flag and is
        // the only active one. Example: an observation with both flags finishes when two
        // observations are active, but when it is alone it falls through to the start checks.
        if ((isNowBoxClosingFromObservation && !isNowCompletedFromObservation) ||
            (isNowBoxClosingFromObservation && activeObservationCount > 1))
        {
            inspection.FinishNew();
            return true;
        }
        
        // Previous flags of zero mean the observation had no code type before this change.
        if (prevObsTypeFlags == 0)
        {
            // if already started via zoom - do not start again
            if (inspection.V_INS_Started)
                return false;

            if ((isNowCompletedFromObservation && !isNowBoxClosingFromObservation) ||
                (isNowCompletedFromObservation && activeObservationCount <= 1))
            {
	            inspection.StartNew();
	            return true;
            }

            // The only active observation starts a not-yet-started inspection even without the
            // start flag.
            if (activeObservationCount <= 1)
            {
                inspection.StartNew();
                return true;
            }

            return false;
        }

        // Reached only when the current flags triggered neither abandon nor finish, so an
        // observation that abandoned or ended the inspection before now restarts it.
        if (prevObsTypeFlags.HasFlag(CodeTypeFlag.AbandonedType))
        {
            inspection.StartNew();
            return true;
        }

        if (prevObsTypeFlags.HasFlag(CodeTypeFlag.InspectionEndType))
        {
            inspection.StartNew();
            return true;
        }

        return false;
    }
    
    public static bool IsEndingObservation(IObservation obs) =>
        IsCompletedObservation(obs) || IsAbandonedObservation(obs);
    
    /// <summary>
    /// Both predicates need OBS_CodeTypeFlags to have a value; with null, the Value access throws
    /// InvalidOperationException.
    /// </summary>
    public static bool IsCompletedObservation(IObservation obs) =>
        (obs.OBS_CodeTypeFlags!.Value & (long)CodeTypeFlag.InspectionEndType) == (long)CodeTypeFlag.InspectionEndType;
        
    public static bool IsAbandonedObservation(IObservation obs) =>
        (obs.OBS_CodeTypeFlags!.Value & (long)CodeTypeFlag.AbandonedType) == (long)CodeTypeFlag.AbandonedType;

    /// <summary>
    /// Carries the water level of the SI and VN observations over to the observations that follow them.
    /// </summary>
    /// <param name="dbContext">Database context</param>
    /// <param name="inspection">Inspection which observations should be updated</param>
    public static void UpdateWaterLevels(WCUSEREntities dbContext, IObjectInspection inspection)
    {
        var observations = dbContext.SECOBS.Where(obs => obs.OBS_Inspection_FK == inspection.INS_PK && obs.OBS_Deleted == null)
            .OrderBy(obs => obs.OBS_Distance).ThenBy(obs => obs.OBS_SortOrder);
        // Each loaded observation is attached to dbContext before its level is set below.
        observations.ForEach(obs => dbContext.AttachIfDetached(obs));
        
        // Observations are taken by distance, then sort order; those before the first SI or VN get zero.
        decimal waterLevel = default;
        observations.ForEach(obs =>
        {
            if (obs.OBS_OpCode.EqualsCaseLess("SI") || obs.OBS_OpCode.EqualsCaseLess("VN"))
            {
                // An SI or VN observation without its own level keeps the running level and is
                // itself left unchanged. Example: SI at 1.5, then two others, then VN with null,
                // then one more; all three non-SI/VN observations get 1.5.
                waterLevel = obs.OBS_WaterLevel ?? waterLevel;
                return;
            }
            
            obs.OBS_WaterLevel = waterLevel;
        });
        
        dbContext.SaveChanges(false);
    }
}
