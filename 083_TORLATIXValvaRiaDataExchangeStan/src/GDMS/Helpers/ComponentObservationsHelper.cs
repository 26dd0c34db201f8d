/*
 * Splits one pipe's observations into components along its length. It sweeps the observations
 * grouped by distance, in ascending order. A component change (opcode starting MC, SC, LC or DC)
 * updates the current component's attributes and, when splitting is on, closes that component and
 * starts a copy. When splitting, each continuous defect whose start-to-end range crosses a change
 * is first cut into end/start pairs at that distance. Callers use New, which runs the whole sweep,
 * and then read Components.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers
{
    internal class ComponentObservationsHelper
    {
        /// <summary>
        /// Opcode prefixes that mark a component change; IsChangeObservation compares them ignoring
        /// case.
        /// </summary>
        private static readonly List<string> _changeObsPrefixes = new List<string>(new[] { "SC", "MC", "LC", "DC" });

        /// <summary>
        /// Components in the order they are created: the starting component first, then one more
        /// for each split.
        /// </summary>
        internal List<Component> Components { get; private set; } = new List<Component>();

        /// <summary>
        /// Private so that an instance exists only through New, which fills Components at once.
        /// </summary>
        private ComponentObservationsHelper()
        {
        }

        public static ComponentObservationsHelper New(
            string assetName,
            string initialMaterialCode,
            string initialShapeCode,
            string initialDimensionWidth, string initialDimensionHeight,
            string initialLining, string initialLiningTY, string initialLiningMA,
            decimal? pipeLength,
            bool shouldSplitComponents,
            IEnumerable<SECOBS> observations
        )
        {
            var self = new ComponentObservationsHelper();
            self.SetObservations(assetName, initialMaterialCode, initialShapeCode, initialDimensionWidth, initialDimensionHeight, initialLining, initialLiningTY, initialLiningMA, pipeLength, shouldSplitComponents, observations);
            return self;
        }

        /// <summary>
        /// Returns false for a null observation or opcode; for example opcode "mcx" is true,
        /// because "MC" matches ignoring case.
        /// </summary>
        internal static bool IsChangeObservation(SECOBS secobs)
        {
                return _changeObsPrefixes.Exists(p => secobs?.OBS_OpCode?.StartsWith(p, StringComparison.InvariantCultureIgnoreCase) ?? false);
        }

        /// <summary>
        /// Changes the component in place; as the four prefixes differ in their first letter, at
        /// most one branch runs for a given opcode.
        /// </summary>
        private static void HandleChangeObservation(Component component, SECOBS secobs)
        {
            // A null opcode becomes empty so the StartsWith calls don't throw; then no branch
            // matches and nothing changes.
            string opcode = secobs.OBS_OpCode ?? String.Empty;

            if (opcode.StartsWith("MC"))
            {
                component.MaterialCode = secobs.OBS_Q1_Value;
            }

            if (opcode.StartsWith("SC"))
            {
                component.ShapeCode = secobs.OBS_Q1_Value;
                // For shape "CI" the single O1 value serves as diameter, width and height; any
                // other shape clears PipeDia and takes width from O1 and height from O2.
                if (component.ShapeCode == "CI") // Round
                {
                    component.PipeDia = secobs.OBS_O1_Value;
                    component.DimensionWidth = secobs.OBS_O1_Value;
                    component.DimensionHeight = secobs.OBS_O1_Value;
                }
                else
                {
                    component.PipeDia = null;
                    component.DimensionWidth = secobs.OBS_O1_Value;
                    component.DimensionHeight = secobs.OBS_O2_Value;
                }
            }

            if (opcode.StartsWith("DC"))
            {
                component.DimensionWidth = secobs.OBS_O1_Value;
                component.DimensionHeight = secobs.OBS_O2_Value;
            }

            if (opcode.StartsWith("LC"))
            {
                // Only the exact opcode "LCCIP" sets the lining type and material. For other LC
                // opcodes Q1 "starts" or "changes" turns lining on and "ends" turns it off, both
                // clearing type and material. Any other Q1 value leaves the lining as it was.
                if (opcode == "LCCIP")
                {
                    component.Lining = "Y";
                    component.LiningTY = "CIP";
                    component.LiningMA = secobs.OBS_Q1_Value;
                }
                else
                {
                    if (secobs.OBS_Q1_Value == "starts" || secobs.OBS_Q1_Value == "changes")
                    {
                        component.Lining = "Y";
                        component.LiningTY = null;
                        component.LiningMA = null;
                    }
                    else if (secobs.OBS_Q1_Value == "ends")
                    {
                        component.Lining = "N";
                        component.LiningTY = null;
                        component.LiningMA = null;
                    }
                }
            }
        }

        private void SetObservations(
            string assetName,
            string initialMaterialCode,
            string initialShapeCode,
            string initialDimensionWidth, string initialDimensionHeight,
            string initialLining, string initialLiningTY, string initialLiningMA,
            decimal? pipeLength,
            bool shouldSplitComponents,
            IEnumerable<SECOBS> observations)
         {           
            // The first component exists before the sweep, so changes at distance 0 update it
            // instead of starting a new one.
            Component currentComponent = GetStartingComponent(assetName, initialMaterialCode, initialShapeCode, initialDimensionWidth, initialDimensionHeight, initialLining, initialLiningTY, initialLiningMA);
            Components.Add(currentComponent);
           
            // Start/end pairs are gathered before splitting because
            // AddContinuousDefectsBreaksAtComponentChanges edits them and the event lists
            // together.
            Dictionary<int, ContinuousDefect> continuousDefects = GetContinuousDefects(observations);
        
            // Events with no distance fall at 0; the groups are built in ascending distance order
            // and are swept in that order below.
            Dictionary<decimal, List<SweepingEvent>> eventsByDistance =
                observations
                    .Select(x => new SweepingEvent(x))
                    .GroupBy(x => x.distance)
                    .OrderBy(x => x.Key)
                    .ToDictionary(x => x.Key, x => x.ToList());

            // NOTE: endDistance is *not* observation.OBS_DIstance + OBS_DistanceToGo
            // OBS_DistanceToGo of Component observations should be set to 0.0 for each Change Observation (OPCODE=MC, SC, LC, DC).
            // OBS_Distance of Component observation should be set to the same value only when they are at the exact same distance (ignoring the DistanceToGo)
            // HERE endDistance represent the SECTIONLEVEL,LENGTH
            decimal endDistance = 
                      observations.Any(x => ((x.OBS_CodeTypeFlags & 4) > 0)) 
                    ? eventsByDistance.Last().Key
                    : pipeLength ?? 0;
                    
            // Breaks are added before the sweep so that the new end/start events already sit in
            // the groups at the change distances.
            if (shouldSplitComponents)
            { 
                AddContinuousDefectsBreaksAtComponentChanges(continuousDefects, eventsByDistance);
            }

            // Within one distance the order is ends, changes, starts, then regular observations.
            // For example, at 12.5 with a defect end, an MC change and a defect start, the end
            // goes to C1, C1 ends at 12.5, and C2 gets the change and the start.
            foreach (var eventsAtDistance in eventsByDistance)
            {
                IEnumerable<SweepingEvent> changes = eventsAtDistance.Value.Where(x => x.eventType == SweepingEventType.ComponentChange);
                IEnumerable<SweepingEvent> continuousDefectStarts = eventsAtDistance.Value.Where(x => x.eventType == SweepingEventType.ContinuousDefectStart);
                IEnumerable<SweepingEvent> continuousDefectEnds = eventsAtDistance.Value.Where(x => x.eventType == SweepingEventType.ContinuousDefectEnd);
                IEnumerable<SweepingEvent> regularObservations = eventsAtDistance.Value.Where(x => x.eventType == SweepingEventType.RegularObservation);

                HandleContinuousDefectEndEvents(currentComponent, continuousDefectEnds);
                // May return a new component, which then receives this distance's starts and
                // regular observations.
                currentComponent = HandleChangeEvents(assetName, endDistance, currentComponent, eventsAtDistance, changes, shouldSplitComponents);
                HandleContinuousDefectStartEvents(currentComponent, continuousDefectStarts);
                HandleRegularObservations(currentComponent, regularObservations);
            }

            // NOTE: the SECTIONLEVEL,LENGTH and the perceived endDistance could be different...
            currentComponent.EndDistance = endDistance; 
        }

        /// <summary>
        /// Appended in the order they appear within the group.
        /// </summary>
        private static void HandleRegularObservations(Component currentComponent, IEnumerable<SweepingEvent> regularObservations)
        {
            foreach (var observation in regularObservations)
            {
                currentComponent.AddObservation(new ComponentObservationItem(observation.observation));
            }
        }

        private static void HandleContinuousDefectStartEvents(Component currentComponent, IEnumerable<SweepingEvent> continuousDefectStarts)
        {
            foreach (SECOBS observation in continuousDefectStarts.Select(cd => cd.observation))
            {
                currentComponent.AddObservation(new ComponentObservationItem(observation));
            }
        }

        /// <summary>
        /// Returns the component that later events at this distance should go to: either the same
        /// one or a newly started one.
        /// </summary>
        private Component HandleChangeEvents(string assetName, decimal endDistance, Component currentComponent, KeyValuePair<decimal, List<SweepingEvent>> eventsAtDistance, IEnumerable<SweepingEvent> changes, bool shouldSplitComponents)
        {
            if (changes.Any())
            {
                // Last observation in pipe is always a “component change” (dist_meters == ENDDISTANCE).
                // Evaluating continuous diff == 0.01 
                if (shouldSplitComponents && eventsAtDistance.Key > 0 && Math.Abs(endDistance - eventsAtDistance.Key) > new decimal(1, 0, 0, false, 2))
                {
                    currentComponent = StartNewComponent(assetName, currentComponent, eventsAtDistance);
                }
                
                // Applied even when no split happens, so the attributes still change in place.
                AddChangeObservations(currentComponent, changes);
            }

            return currentComponent;
        }

        /// <summary>
        /// Ends are handled before changes so that a defect ending at a change stays with the
        /// component that ends there.
        /// </summary>
        private static void HandleContinuousDefectEndEvents(Component currentComponent, IEnumerable<SweepingEvent> continuousDefectEnds)
        {
            foreach (SECOBS observation in continuousDefectEnds.Select(cd => cd.observation))
            {
                currentComponent.AddObservation(new ComponentObservationItem(observation));
            }
        }

        // NOTE: mutates continuousDefects and sweepingEvents
        // SMS-3000 if continous defect range overlaps with both a material change and a diameter change observations, we add 2 new observations with the same CDN and adjust the start distance accordingly
        // _as does the master_
        private void AddContinuousDefectsBreaksAtComponentChanges(Dictionary<int, ContinuousDefect> continuousDefects, Dictionary<decimal, List<SweepingEvent>> sweepingEvents)
        {                      
            // NOTE: this code mutates continuesDefects AND sweepingEvents
            int newCdNumber = (sweepingEvents.Values.SelectMany(t => t).Max(t => t.continuousDefectNumber) ?? 0) + 1;
                   
            // New numbers start at the highest existing defect number plus 1, or at 1 when no
            // event has one. For example, with defect 2 running from 10 to 40, the highest number
            // 2, and changes at 20 and 30, the pieces become 2 (10–20), 3 (20–30) and 4 (30–40).
            // The original end at 40 then takes code number 04 at the end of the loop.
            foreach (var currentCd in continuousDefects.Select(cd => cd.Value))
            {
                // A defect missing its start or end has no range to split.
                if (currentCd.startObservation == null || currentCd.endObservation == null)
                {
                    // A defect with only a start or only an end has no range to cut.
                    continue;
                }
                foreach (var sweepingEventsEntry in sweepingEvents)
                {
                    // Only strictly inside the range: a change exactly at the start or end
                    // distance causes no cut, and a null start or end distance skips every group.
                    if (!(sweepingEventsEntry.Key > currentCd.startObservation.OBS_Distance))
                    {
                        continue;
                    }
                    if (!(sweepingEventsEntry.Key < currentCd.endObservation.OBS_Distance))
                    {
                        continue;
                    }
                    // if group has at least 1 change observation...
                    if (sweepingEventsEntry.Value.Any(e => e.eventType == SweepingEventType.ComponentChange)) 
                    {

                        // After a cut the start observation is the latest clone, so this reads the
                        // number of the current piece, not always the first one.
                        ContinuousDefectHelper.TryGetContinuousDefectNumber(currentCd.startObservation, out var oldCdNumber);
                        // Closes the current piece at the change distance, taking distance-to-go
                        // and shape from the group's first event.
                        SECOBS newEndObservation = CloneSECOBS(currentCd.endObservation, sweepingEventsEntry.Key, sweepingEventsEntry.Value[0].observation.OBS_DistanceToGo ?? 0.0M, sweepingEventsEntry.Value[0].observation.OBS_Shape_WKT, oldCdNumber); 
                        // Opens the next piece under the new number at the same place.
                        SECOBS newStartObservation = CloneSECOBS(currentCd.startObservation, sweepingEventsEntry.Key, sweepingEventsEntry.Value[0].observation.OBS_DistanceToGo ?? 0.0M, sweepingEventsEntry.Value[0].observation.OBS_Shape_WKT, newCdNumber);

                        // Add or mutate sweeping events
                        sweepingEventsEntry.Value.Add(new SweepingEvent(newEndObservation){ continuousDefectNumber = oldCdNumber});
                        // Both events join the change's group; the sweep's ends-changes-starts
                        // order then puts the end before the split and the start after it.
                        sweepingEventsEntry.Value.Add(new SweepingEvent(newStartObservation){ continuousDefectNumber = newCdNumber});

                        // Moving the start lets a later change in the same range cut the rest of
                        // the defect again.
                        currentCd.startObservation = newStartObservation;
                        newCdNumber++;
                    }
                }

                // Set last code to the original value - helps identification
                currentCd.endObservation.OBS_CD_Code1 = currentCd.startObservation.OBS_CD_Code1;
            }
        }

        /// <summary>
        /// Keeps only observations whose number parses and whose Code2 is exactly "1" or "9", with
        /// no trimming here. Sorting by Code2 puts starts before ends. Observations sharing a
        /// number form one pair, and a later start or end with the same number replaces the earlier
        /// one.
        /// </summary>
        private static Dictionary<int, ContinuousDefect> GetContinuousDefects(IEnumerable<SECOBS> observations)
        {
            var continuousDefects = observations
                .Select(o => (o, ContinuousDefectHelper.TryGetContinuousDefectNumber(o, out int number), number))
                .Where(x => x.Item2 && (x.o.OBS_CD_Code2 == "1" || x.o.OBS_CD_Code2 == "9"))
                .OrderBy(x => x.o.OBS_CD_Code2)
                .ToArray();

            // convert to dictionary of ContinuousDefect
            var continuousDefectsDictionary = new Dictionary<int, ContinuousDefect>();
            var rawContinuousDefectsList = continuousDefects.Select(x => x.o).ToArray();

            foreach (var continuousDefectObservation in rawContinuousDefectsList)
            {
                ContinuousDefectHelper.TryGetContinuousDefectNumber(continuousDefectObservation, out int number);

                if (continuousDefectsDictionary.TryGetValue(number, out ContinuousDefect currentContinuousDefect))
                {
                    if (ContinuousDefectHelper.IsContinuousDefectStart(continuousDefectObservation, out number))
                        currentContinuousDefect.startObservation = continuousDefectObservation;
                    else if (ContinuousDefectHelper.IsContinuousDefectEnd(continuousDefectObservation, out number))
                        currentContinuousDefect.endObservation = continuousDefectObservation;
                }
                else
                {
                    // An entry is created on first sight, so a number seen only once ends up with
                    // one side null.
                    continuousDefectsDictionary.Add(number, new ContinuousDefect());

                    if (ContinuousDefectHelper.IsContinuousDefectStart(continuousDefectObservation, out number))
                    {
                        continuousDefectsDictionary[number].startObservation = continuousDefectObservation;                            
                    }
                    else if (ContinuousDefectHelper.IsContinuousDefectEnd(continuousDefectObservation, out number))
                    {
                        continuousDefectsDictionary[number].endObservation = continuousDefectObservation;                          
                    }
              }
            }

            return continuousDefectsDictionary;
        }

        /// <summary>
        /// Each change is applied and then recorded in group order, so a later change in the same
        /// group overrides an earlier change's values.
        /// </summary>
        private static void AddChangeObservations(Component currentComponent,IEnumerable<SweepingEvent> changes)
        {
            foreach (var change in changes.Select(c => c.observation))
            {
                HandleChangeObservation(currentComponent, change);
                currentComponent.AddObservation(new(change));
            }
        }

        /// <summary>
        /// Closes the current component at the change distance and continues with a copy. For
        /// example, for asset "P1" the second component becomes Id 2, named "P1_C2", starting at
        /// the change distance.
        /// </summary>
        private Component StartNewComponent(string assetName, Component currentComponent, KeyValuePair<decimal, List<SweepingEvent>> eventsAtDistance)
        {
            currentComponent.EndDistance = eventsAtDistance.Key;

            currentComponent = currentComponent.Clone();
            ++currentComponent.Id;
            currentComponent.Name = $"{assetName}_C{currentComponent.Id}";

            currentComponent.StartDistance = eventsAtDistance.Key;

            Components.Add(currentComponent);
            return currentComponent;
        }

        /// <summary>
        /// Id 1, name ending "_C1" and start 0; its EndDistance is set when a split closes it or at
        /// the end of the sweep.
        /// </summary>
        private Component GetStartingComponent(string assetName, string initialMaterialCode, string initialShapeCode, string initialDimensionWidth, string initialDimensionHeight, string initialLining, string initialLiningTY, string initialLiningMA)
        {
            Component currentComponent = new()
            {
                Id = 1,
                Name = assetName + "_C1",
                StartDistance = 0.0M,
                MaterialCode = initialMaterialCode,
                ShapeCode = initialShapeCode,
                DimensionWidth = initialDimensionWidth,
                DimensionHeight = initialDimensionHeight,
                Lining = initialLining,
                LiningTY = initialLiningTY,
                LiningMA = initialLiningMA,
            };
            return currentComponent;
        }

        /// <summary>
        /// Keeps the first character of Code1 and writes the number with at least two digits, so
        /// "A02" with cdNumber 3 gives "A03". Code1 must not be empty, because its first character
        /// is read.
        /// </summary>
        private static SECOBS CloneSECOBS(SECOBS otherObservation, decimal distance, decimal distanceToGo, string wktShape, int cdNumber)
        {            
            var cloned = ContinuousDefectHelper.Clone(otherObservation);
            cloned.OBS_PK = Guid.NewGuid();  
            cloned.OBS_Distance = distance; 
            cloned.OBS_DistanceToGo = distanceToGo;
            cloned.OBS_Shape_WKT = wktShape;
            cloned.OBS_CD_Code1 = $"{cloned.OBS_CD_Code1[0]}{cdNumber:00}";
          
            return cloned;
        }

    }

    #region helper classes & static utility class
    /// <summary>
    /// Sorts one observation into one kind, checked in this order: defect start, defect end,
    /// component change, then regular.
    /// </summary>
    internal class SweepingEvent
    {
        public decimal distance;
        public SECOBS observation;
        public SweepingEventType eventType;
        /// <summary>
        /// Set only for defect starts and ends; it is 0 when Code1 has no number that parses.
        /// </summary>
        public int? continuousDefectNumber;

        public SweepingEvent(SECOBS observation)
        {
            this.observation = observation;
            this.distance = observation.OBS_Distance ?? 0.0M;
            this.eventType = SweepingEventType.RegularObservation;

            if (ContinuousDefectHelper.IsContinuousDefectStart(observation, out int cdNo))
            {
                this.eventType = SweepingEventType.ContinuousDefectStart;
                this.continuousDefectNumber = cdNo;
            }
            else if (ContinuousDefectHelper.IsContinuousDefectEnd(observation, out cdNo))
            {
                this.eventType = SweepingEventType.ContinuousDefectEnd;
                this.continuousDefectNumber = cdNo;
            }
            else if (ComponentObservationsHelper.IsChangeObservation(observation))
            {
                this.eventType = SweepingEventType.ComponentChange;
            }
        }
    }

    /// <summary>
    /// A start/end pair for one defect number; either side may be null.
    /// </summary>
    public class ContinuousDefect
    {
        public SECOBS startObservation;
        public SECOBS endObservation;
    }

    internal static class ContinuousDefectHelper
    {
        /// <summary>
        /// Filled the first time Clone runs for a given type, then reused.
        /// </summary>
        static Dictionary<Type, List<System.Reflection.PropertyInfo> > _propertiesForCloning = new Dictionary<Type, List<System.Reflection.PropertyInfo>>();

        /// <summary>
        /// Copies every public property whose name starts with "OBS_"; other properties keep the
        /// values new T() gives them.
        /// </summary>
        public static T Clone<T>(T secobs) where T: class, TORLATIX.ValvaRia.Data.Interfaces.IObservation, new()            
        {
            // Get all public instance properties that start with "OBS_", and store them in the dictionary
            var type = typeof(T);
            if(!_propertiesForCloning.TryGetValue(type, out var propertiesForCloning))
            {
                propertiesForCloning = type.GetProperties().Where(t => t.Name.StartsWith("OBS_")).ToList();
                _propertiesForCloning.Add(type, propertiesForCloning);
            }
             
            // Create a new instance of T and assign the stored properties to it
            T clonedSecobs = new T();
            // Values are assigned as they are, so reference-typed properties point to the same
            // objects as in the source.
            propertiesForCloning.ForEach(prop => prop.SetValue(clonedSecobs, prop.GetValue(secobs)));
           
            return clonedSecobs;
        }
       

        internal static bool IsContinuousDefect<T>(T observation) where T : TORLATIX.ValvaRia.Data.Interfaces.IObservation
        {
            return !String.IsNullOrEmpty(observation?.OBS_CD_Code1);
        }

        /// <summary>
        /// cdNo stays -1 when the observation is not a start; for a start whose Code1 has no number
        /// that parses, TryParse sets it to 0.
        /// </summary>
        internal static bool IsContinuousDefectStart<T>(T observation, out int cdNo) where T : TORLATIX.ValvaRia.Data.Interfaces.IObservation
        {
            cdNo = -1;
            if (observation?.OBS_CD_Code2?.Trim() == "1")
            {
                TryGetContinuousDefectNumber(observation, out cdNo);
                return true;
            }
            return false;
        }

        internal static bool IsContinuousDefectEnd<T>(T observation, out int cdNo) where T : TORLATIX.ValvaRia.Data.Interfaces.IObservation
        {
            cdNo = -1;
            if (observation?.OBS_CD_Code2?.Trim() == "9")
            {
                TryGetContinuousDefectNumber(observation, out cdNo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses everything after the first character, trimmed; for example "A05" gives 5. A null,
        /// empty or one-character code fails with 0.
        /// </summary>
        internal static bool TryGetContinuousDefectNumber<T>(T observation, out int cdNo) where T : TORLATIX.ValvaRia.Data.Interfaces.IObservation
        {
            string code = observation.OBS_CD_Code1;
            return int.TryParse(code?.Length > 0 ? code.Substring(1).Trim() : null, out cdNo);
        }
    }
    #endregion
}
