/*
 * Links observations on a main section to the lateral sections that branch off it. Laterals are
 * sections that reference a parent section and have both a clock position and a distance. For each
 * parent, observations from all its inspections that have no lateral yet and carry an
 * intruding-pipe or connection flag are matched in distance order. A match copies the lateral's
 * references onto the observation and removes that lateral from the pool, so each lateral is
 * attached at most once. Laterals left unmatched are reported as context warnings.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class SettingObservationSateliteFlagHandler : DataExchangeHandler
    {
        #region Ctor

        public SettingObservationSateliteFlagHandler(DataExchangeHandler successor) : base(successor) { }

        #endregion

        #region Methods
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            SetSatFlagInParentObservation(context);
        }
        #endregion

        #region Private methods
        private void SetSatFlagInParentObservation(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();
            // The distance order matters, because ObservationFindLateralToAttach returns the first
            // candidate in its window.
            var lstLatParentSec = model.Sections.Where(t => t.OBJ_Section_REF != null && t.OBJ_ClockPos != null && t.OBJ_Distance != null).OrderBy(t => t.OBJ_Distance).ToList();
            var mainSectionPks = lstLatParentSec.Select(t => t.OBJ_Section_REF.Value).Distinct().ToList();

            var mainSections = model.Sections.Where(t => mainSectionPks.Contains(t.OBJ_PK)).ToList();
            // Flattens each parent with every inspection and every observation of that inspection;
            // a parent without inspections or observations yields no rows.
            var mainSectionInspections = mainSections.Join(model.SectionInspections,
                                itemSec => itemSec.OBJ_PK,
                                itemInsp => itemInsp.INS_Section_FK,
                                (itemSec, itemInsp) => new
                                {
                                    itemSec,
                                    itemInsp
                                }).
                                    Join(model.SectionObservations,
                                        f => f.itemInsp.INS_PK,
                                        itemObs => itemObs.OBS_Inspection_FK,
                                        (f, itemObs) => new
                                        {
                                            f.itemSec,
                                            f.itemInsp,
                                            itemObs
                                        }).ToList();

            foreach (var mainSection in mainSectionPks)
            {
                // This is a separate working list for each parent; matched laterals are removed
                // from it as the loop runs.
                var mainSec = lstLatParentSec.Where(t => t.OBJ_Section_REF == mainSection).OrderBy(t => t.OBJ_Distance).ToList();

                // Only observations not yet linked and flagged as a lateral's code (an intruding
                // pipe or a connection, as the lateral creation finds them) take part, processed
                // in distance order.
                var lstTmpObsWithoutLat = mainSectionInspections.Where(t => t.itemSec.OBJ_PK == mainSection &&
                    t.itemObs.OBS_LateralSection_REF == null &&
                    t.itemObs.OBS_CodeTypeFlags != null &&
                    (((CodeTypeFlag)t.itemObs.OBS_CodeTypeFlags.Value).HasFlag(CodeTypeFlag.IntrudingPipeType) || ((CodeTypeFlag)t.itemObs.OBS_CodeTypeFlags.Value).HasFlag(CodeTypeFlag.ConnectionType))).OrderBy(t => t.itemObs.OBS_Distance).ToList();

                foreach (var tmpObjWithoutCodet in lstTmpObsWithoutLat)
                {
                    var lateral = ObservationFindLateralToAttach(tmpObjWithoutCodet.itemObs, mainSec);
                    if (lateral != null)
                    {
                        // The observation takes the lateral's PK, uses its from node as the
                        // connected node and its to node as the entry.
                        tmpObjWithoutCodet.itemObs.OBS_LateralSection_REF = lateral.OBJ_PK;
                        tmpObjWithoutCodet.itemObs.OBS_ConnectedNode_REF = lateral.OBJ_FromNode_REF;
                        tmpObjWithoutCodet.itemObs.OBS_Entry_REF = lateral.OBJ_ToNode_REF;

                        // Once every lateral of this parent is attached, the remaining
                        // observations are skipped.
                        mainSec.Remove(lateral);
                        if (mainSec.Count < 1)
                        {
                            break;
                        }
                    }
                }

                // Leftover laterals are reported only when the parent had at least one candidate
                // observation.
                if (mainSec.Count > 0 && lstTmpObsWithoutLat.Count > 0)
                {
                    // WARNING
                    var sectmp = mainSections.FirstOrDefault(t => t.OBJ_PK == mainSection);
                    foreach (var remainedSec in mainSec)
                    {
                        context.LogWarning($"Lateral '{remainedSec.OBJ_Key}': No observation, at around {remainedSec.OBJ_Distance:0.0}m with clock {remainedSec.OBJ_ClockPos:00}, in Section '{sectmp.OBJ_Key}' found");
                    }
                }
            }
        }

        /// <summary>
        /// Returns a lateral within 0.2 m of the observation's distance whose clock position is the
        /// observation's hour or one hour to either side, or null when none fits or the observation
        /// has no distance.
        /// </summary>
        private static SECTION ObservationFindLateralToAttach(SECOBS obs, List<SECTION> possibleLaterals)
        {
            // These locals hold the clock values 1 to 12 used to build the accepted positions.
            int TwelveBeforeOne = 1;
            int OneAfUbleve = 2;
            int Twelve = 3;
            int Eleven = 4;
            int Ten = 5;
            int Nine = 6;
            int Eight = 7;
            int Seven = 8;
            int Six = 9;
            int Five = 10;
            int Four = 11;
            int Three = 12;

            SECTION res = null;

            // An observation without a recorded distance cannot be matched to any branch.
            if (!obs.OBS_Distance.HasValue)
            {
                return null;
            }
            decimal distance = obs.OBS_Distance.Value;
            // MinusOne marks an observation without OBS_ClockPos1.
            decimal clock = decimal.MinusOne;
            if (obs.OBS_ClockPos1.HasValue)
            {
                clock = Convert.ToDecimal(obs.OBS_ClockPos1.Value);
            }

            // The window is inclusive: an observation at 10.0 accepts laterals from 9.8 to 10.2.
            decimal minDistance = distance - 0.2m;
            decimal maxDistance = distance + 0.2m;

            var lstClockPos = new List<decimal?>();
            if (clock == decimal.MinusOne)
            {
                // Without a clock position, any lateral clock value from 1 to 12, or none, is
                // accepted, so only distance decides.
                lstClockPos.AddRange(new decimal?[]{
                    null,
                    TwelveBeforeOne,
                    OneAfUbleve,
                    Twelve,
                    Eleven,
                    Ten,
                    Nine,
                    Eight,
                    Seven,
                    Six,
                    Five,
                    Four,
                    Three});
            }
            else
            {
                // Neighbouring hours wrap around the dial: clock 1 gives 12, 1 and 2; clock 12
                // gives 11, 12 and 1; clock 5 gives 4, 5 and 6.
                if (clock == decimal.One)
                {
                    lstClockPos.Add(Three);
                }
                else
                {
                    lstClockPos.Add(clock - decimal.One);
                }
                lstClockPos.Add(clock);

                if (clock == 12)
                {
                    lstClockPos.Add(TwelveBeforeOne);
                }
                else
                {
                    lstClockPos.Add(clock + decimal.One);
                }
            }

            // A lateral must fall inside the distance window and have its clock position in the
            // accepted list built above.
            var lstSecPossibleTmp = possibleLaterals.Where(t => t.OBJ_Distance >= minDistance && t.OBJ_Distance <= maxDistance && lstClockPos.Contains(t.OBJ_ClockPos)).ToList();
            // With one or more candidates, the first is returned, which is the one with the
            // smallest distance because the input list is distance-ordered.
            if (lstSecPossibleTmp.Count == 1)
            {
                res = lstSecPossibleTmp[0];
            }
            else if (lstSecPossibleTmp.Count >= 1 && lstSecPossibleTmp.Count > 1)
            {
                res = lstSecPossibleTmp[0];
            }
            return res;
        }

        #endregion
    }
}
