/*
 * Rewrites a section's observation list in place into the form drawn for the export preview,
 * changing and reordering the caller's list instead of returning a new one. AdjustDataForGraph
 * runs the steps in a fixed order. Inclination rows and SOUND/CLEAN rows go in after a WL entry at
 * index 1, and a BLOS row goes after the first game observation. End rows and a trailing duplicate
 * WL are then dropped, distances are rescaled to the section length, and the last row's node code
 * is swapped for its final-node variant. The inserts depend on index 1 still holding the WL row,
 * so the inclination step must run before the sound/clean step.
 */
using TORLATIX.Core;
using TORLATIX.Core.Inclination;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.GraphDrawing.StandardSpecific;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.GraphDrawing.GraphExtensions
{
    public class HaddmsExtension : IGraphExtension
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.GraphDrawing.GraphExtensions.HaddmsExtension";

        //the node code which preceeds a final node code with 'F'
        private static Dictionary<string, string> _nodeCodes = new Dictionary<string, string>
        {
            {"MH", "MHF"},
            {"IC", "ICF"},
            {"RE", "REF"},
            {"LH", "LHF"},
            {"OF", "OFF"},
            {"BR", "BRF"},
            {"GY", "GYF"},
            {"CP", "CPF"},
            {"SK", "SKF"},
            {"OS", "OSF"},
            {"OC", "OCF"}
        };

        public string ContextMenuText => Translation.Txt(CLASS_NAME, "HaddmsExportPreview", "Export Preview");
        public bool IsActive { get; set; }

		/// <summary>
		/// Returns without touching the list for old inspections or a null or empty list. Otherwise
		/// every later step works on the same list instance, so each one sees the rows the previous
		/// step inserted or removed.
		/// </summary>
		public void AdjustDataForGraph(Section section, List<SectionObservation> observations)
        {
			if(section.IsOldInspection)
				return;

			if (observations == null || observations.Count == 0)
				return;

			if (!section.IsInspectionCombined && !section.IsInspectionAbandoned && section.HasInclinationMeasurement)
            {
                //add inclination observations on behalf of Weise Lage at postion 2
                AddInclinationObservations(observations, section);
            }

            // Runs after the inclination step, so when every row is added the order after WL is
            // CLEAN, SOUND, GRMAX, GRMIN, GRAVE, GRDEF.
            if (!section.IsInspectionAbandoned && section.IsInspectionCompleted)
            {
                //add sound an clean observation on behalf of Weise Lage at position 2
                AddSoundAndCleanObservations(observations, section);
            }

            //add Length of Surveyed Section (BLOS) observation
            AddBlosObservation(observations, (decimal)section.Length);

            //remove not exported observations from list
            RemoveNotExportedObservations(observations);

            //adjust haddms observation distance if pipe length does not equal the surveyed distance
            if (section.IsInspectionCompleted)
                AdjustObservationDistance(observations, (decimal)section.Length);
            // Runs last, so it renames whichever row ends the list after End rows and a trailing
            // WL were removed.
            AdjustEndNodeCode(observations);

        }

        private void AddSoundAndCleanObservations(List<SectionObservation> observations, Section section)
        {
            // Despite their names, serviceExist and structureExist start true and turn false once
            // any observation belongs to a service or structural code class. True therefore means
            // none was found and the matching row must be added.
            var serviceExist = true; //skip if cleaning exist
            var structureExist = true; //skip if structural exist
            var weiseLageExist = false; //skip if not weise lage code after 1 observation

            // If no helper is found, the ?. checks compare null with true and never clear the
            // flags, so both rows are added with a null observation text.
            var helper = CatalogHelper.GetCatalogHelper(section.CatalogId);

            for (var i = 0; i < observations.Count; i++)
            {
                var obs = observations[i];

                // Only index 1 is tested for WL; a WL anywhere else does not enable the inserts.
                if (i == 1 && obs.Code == "WL")
                    weiseLageExist = true;

                if (serviceExist && helper?.Catalog.IsServiceCodeClass(obs.CodeClassRef) == true)
                    serviceExist = false;

                if (structureExist && helper?.Catalog.IsStructuralCodeClass(obs.CodeClassRef) == true)
                    structureExist = false;
            }

            if (weiseLageExist)
            {
                //add structural code for no structural defects
                if (structureExist)
                {
                    var soundObs = new SectionObservation(observations[1])
                    {
                        Code = "SOUND"
                    };
                    soundObs.Observation = helper?.Catalog.GenerateObservationText(soundObs.Code, soundObs, null);

                    observations.Insert(2, soundObs);
                }

                //add service code for clean
                if (serviceExist)
                {
                    var cleanObs = new SectionObservation(observations[1])
                    {
                        Code = "CLEAN"
                    };
                    cleanObs.Observation = helper?.Catalog.GenerateObservationText(cleanObs.Code, cleanObs, null);

                    // Inserted at index 2 after SOUND was, which pushes SOUND to index 3, so CLEAN
                    // comes first.
                    observations.Insert(2, cleanObs);
                }
            }
        }

        private void AddInclinationObservations(List<SectionObservation> observations, Section section)
        {
            //determine pipe length unit set on the used template
            var systemOfUnits = TemplateCatalogProvider.GetWCTemplate(section.TemplateId).SupportedIdentifiers.Select(identifier => identifier.SystemOfUnits).First();
            // Imperial templates give lengths in feet and every other system in meters. First()
            // throws if the template lists no supported identifiers.
            var pipeUnit = systemOfUnits == TemplateSystemOfUnits.Imperial ? "ft" : "m";

	        // Factor that turns the section length from the template unit into meters; it is used
	        // only for the short-pipe check below.
	        double templateUnitToMeterFactor = InclinationSummary.GetUnitConversionFactor(pipeUnit);

            #region create additional section observations
            for (var i = 0; i < observations.Count; i++)
            {
                var obs = observations[i];
                // Acts only when index 1 is WL and breaks right after inserting, so at most four
                // rows are added per call.
                if (i == 1 && obs.Code == "WL")
                {
                    var helper = CatalogHelper.GetCatalogHelper(section.CatalogId);

                    var observationsToAdd = new List<SectionObservation>
                        {
                            new SectionObservation(obs){Code = "GRMAX"},
                            new SectionObservation(obs){Code = "GRMIN"},
                            new SectionObservation(obs){Code = "GRAVE"},
                            new SectionObservation(obs){Code = "GRDEF"}
                        };

					observationsToAdd.ForEach(o =>
					{
						// The warning is appended when the length in meters is below 5. With a
						// null helper the null text concatenates as empty, leaving only the
						// warning or an empty string.
						o.Observation = helper?.Catalog.GenerateObservationText(o.Code, o, null) + (section.Length * templateUnitToMeterFactor < 5 ? " Warning: Short pipe - inclination data may be unreliable" : "");
					});

	                // Inserted right after the WL row, giving WL, GRMAX, GRMIN, GRAVE, GRDEF at
	                // indexes 1 to 5.
	                observations.InsertRange(i + 1, observationsToAdd);
                    break;
                }
            }

            #endregion
        }

        /// <summary>
        /// Adds at most one BLOS row, and none if one already exists or if no observation is
        /// flagged as a game.
        /// </summary>
        private static void AddBlosObservation(List<SectionObservation> observations, decimal sectionLength)
        {
            //check if an BLOS observation already exists
            if (observations.Any(x => x.Code == "BLOS"))
                return;

            //insert BLOS observation after the first game
            for (var i = 0; i < observations.Count; i++)
            {
                var observation = observations[i];
                if (observation.TypeFlags.HasFlag(CodeTypeFlag.IsGame))
                {
                    // The next row's distance is used only when at least two rows follow the game.
                    // With 5 rows, a game at index 0 at distance 0 followed by a row at 12.5 gets
                    // length 12.5. A game at index 3 at distance 30 in a section of length 40 gets
                    // 40 - 30 = 10.
                    var blosObservation = new SectionObservation(observation);

                    //calculate distance from current game until the next observation (until section end if no other observation was present)
                    if (i < observations.Count - 2)
                    {
                        var nextObservation = observations[i + 1];
                        if(!nextObservation.TypeFlags.HasFlag(CodeTypeFlag.IsGame))
                            return;//BLOS dont support grouped/"continous" defect codes before the first of them was not in the WS file
                        blosObservation.Length = nextObservation.Distance - blosObservation.Distance;
                    }
                    else
                    {
                        blosObservation.Length = sectionLength - blosObservation.Distance;
                    }

                    blosObservation.Code = "BLOS";

                    // Marked as a Start row with defect number 0, so the End-row removal that
                    // follows keeps it.
                    blosObservation.ContnousDefectNumber = 0;
                    blosObservation.ContinousCode = ContinousDefectCode.Start;
                    observations.Insert(i + 1, blosObservation);
                    return;
                }
            }
        }

        /// <summary>
        /// End rows are collected with ToList before removal because removing from a list while
        /// enumerating it throws.
        /// </summary>
        private void RemoveNotExportedObservations(List<SectionObservation> observations)
        {
            //remove endcodes
            foreach (var item in observations.Where(x => x.ContinousCode == ContinousDefectCode.End).ToList())
                observations.Remove(item);

            //remove WL where next entry has the same pos
            var observationCount = observations.Count;
            // Only the second-to-last row is checked: it is removed when it is WL and shares its
            // distance with the last row. Lists of two or fewer rows are left alone.
            if (observationCount > 2)
            {
                var observation = observations[observationCount - 2];
                if (observation.Code != "WL")
                    return;

                var nextObservation = observations[observationCount - 1];
                if (observation.Distance == nextObservation.Distance)
                    observations.Remove(observation);
            }
        }

        #region adjust section length

        private void AdjustObservationDistance(List<SectionObservation> observations, decimal SectionLength)
        {
            // Non-positive lengths are skipped, which also keeps the division below from dividing
            // by zero.
            if (SectionLength <= 0)
            {
                return;
            }

            decimal distanceMax = observations.Max(x => x.Distance);
            // Nothing to scale when the furthest observation already sits at the section end or
            // all distances are zero.
            if (SectionLength == distanceMax || distanceMax == 0)
            {
                return;
            }

            // The factor equals SectionLength / distanceMax. For length 50 and furthest distance
            // 40, 1 / (1 - 10/50) = 1.25, so 40 becomes 50 and every other distance stretches by
            // the same ratio. A furthest distance of 50 on a length of 40 gives 0.8 instead.
            var factor = 1 / (1 - ((SectionLength - distanceMax) / SectionLength));
            foreach (var observation in observations)
            {
                observation.Distance *= factor;
            }
        }

        private void AdjustEndNodeCode(List<SectionObservation> observations)
        {
            // Only the final row is renamed, e.g. MH becomes MHF. The dictionary lookup is exact
            // and case-sensitive, so unlisted codes stay as they are.
            var endObservation = observations.Last();
            if (_nodeCodes.TryGetValue(endObservation.Code, out string adjustedEndCode))
                endObservation.Code = adjustedEndCode;
        }

        #endregion adjust section length
    }
}
