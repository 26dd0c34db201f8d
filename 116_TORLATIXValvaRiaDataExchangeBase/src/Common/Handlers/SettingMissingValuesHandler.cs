/*
 * Fills in lengths and distances that an import left empty, working on the ValvariaModelImport
 * held by the exchange context. For each section, the observations of its highest-sort-order
 * inspection supply a section length when none is set, and a distance-to-go for each observation
 * that lacks one. Each inspection with no inspected length then gets the span between its first
 * and last observation distance. Existing non-empty values are kept.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class SettingMissingValuesHandler : DataExchangeHandler
    {
        #region Ctor

        public SettingMissingValuesHandler(DataExchangeHandler successor) : base(successor) { }

        #endregion

        #region Methods

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();
            SetSectionsLengthIfMissingAndUpdateToGoDistance(model);
            SetSectionsInspectedLengthIfMissing(model);
        }
        #endregion

        #region Private methods

        
        private void SetSectionsLengthIfMissingAndUpdateToGoDistance(ValvariaModelImport model)
        {
            foreach (var section in model.Sections)
            {
                // The inspection with the highest INS_SortOrder is the one used; a section without
                // any inspection is left untouched.
                SECINSP inspection = model.SectionInspections.Where(x => x.INS_Section_FK == section.OBJ_PK).OrderByDescending(y => y.INS_SortOrder).FirstOrDefault();

                if (inspection != null)
                {
                    var tmpObsList = model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && x.OBS_Distance != null).OrderBy(x => x.OBS_Distance).ToList();

                    if (tmpObsList.Any())
                    {
                        decimal? min = tmpObsList.Min(t => t.OBS_Distance);
                        // The start is clamped to zero, so distances 2, 5 and 30 give a span of
                        // 30, while a first distance of -1 gives 31.
                        if (min > 0)
                        {
                            min = 0;
                        }
                        var max = tmpObsList.Max(t => t.OBS_Distance);
                        var length = max - min;

                        // A recorded non-zero section length wins over the observed span; when it
                        // is null or zero it is replaced by the largest distance.
                        if (section.OBJ_Length == null || section.OBJ_Length == 0)
                        {
                            section.OBJ_Length = max;
                        }
                        else
                        {
                            length = section.OBJ_Length;
                        }

                        foreach (var obsWithoutToGo in tmpObsList.Where(t => t.OBS_DistanceToGo == null))
                        {
                            // Counts back from the section end: with length 30 an observation at 5
                            // gets 25.
                            obsWithoutToGo.OBS_DistanceToGo = length - obsWithoutToGo.OBS_Distance;
                        }
                    }
                }
            }
        }

        private void SetSectionsInspectedLengthIfMissing(ValvariaModelImport model)
        {
            // Inspections with a null or zero inspected length are candidates; one with no
            // distanced observation stays unchanged.
            var lstTmpInsp = model.SectionInspections.Where(t => t.INS_InspectedLength == null || t.INS_InspectedLength == 0).ToList();
            var inspPks = lstTmpInsp.Select(t => t.INS_PK).ToList();

            var firstLastObsList = model.SectionObservations.Where(t => inspPks.Contains(t.OBS_Inspection_FK) && t.OBS_Distance != null).
                GroupBy(t => t.OBS_Inspection_FK).
                Select(t => new { INSPk = t.Key, FirstDistance = t.Min(x => x.OBS_Distance.Value), LastDistance = t.Max(x => x.OBS_Distance.Value) });

            foreach (var firstLastObs in firstLastObsList)
            {
                var inspLength = lstTmpInsp.FirstOrDefault(t => t.INS_PK == firstLastObs.INSPk);
                if (inspLength != null)
                {
                    // No clamping here: a first distance of 3.5 and a last of 27.5 give 24.
                    var length = firstLastObs.LastDistance - firstLastObs.FirstDistance;
                    inspLength.INS_InspectedLength = length;
                }
            }
        }


        #endregion
    }
}
