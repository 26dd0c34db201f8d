/*
 * Before export, replaces or patches exported objects with their imported originals when the asset
 * was marked unchanged or defective. Objects are matched by Objektbezeichnung. A name is used only
 * when it occurs exactly once among the originals and exactly once among the unchanged elements.
 * Names that repeat are reported through the out list.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public static class IsyBauAssetMerger
    {
        public static void MergeWithOriginalData(List<AbwassertechnischeAnlageType> valvariaObjects, List<AbwassertechnischeAnlageType> originalObjects, List<IsyBauUnchangedElement> unchangedElements, out List<string> listOfAmbiguousNames)
        {
            // When any input is null, the out list is still assigned (empty) and valvariaObjects
            // is left untouched.
            if (valvariaObjects == null || originalObjects == null || unchangedElements == null)
            {
                listOfAmbiguousNames = new List<string>();
                return;
            }
            var groupedOriginalObjects = from x in originalObjects
                                         where x.Objektbezeichnung != null
                                         group x by x.Objektbezeichnung into g
                                         select g;

            var groupedUnchangedElements = from x in unchangedElements
                                           where x.ElementName != null
                                           group x by x.ElementName;

            // Groups of size one are kept and duplicate groups are dropped, so ToDictionary cannot
            // meet a repeated key.
            var uniqueOriignalObjects = groupedOriginalObjects.Where(g => g.Count() == 1).ToDictionary(g => g.Key, g => g.First());
            var uniqueUnchangedElements = groupedUnchangedElements.Where(g => g.Count() == 1).ToDictionary(g => g.Key, g => g.First());

            // A name that repeats in both sources is listed twice, once from each source.
            listOfAmbiguousNames = groupedOriginalObjects.Where(g => g.Count() > 1).Select(g=>g.Key).ToList();
            listOfAmbiguousNames.AddRange(groupedUnchangedElements.Where(g => g.Count() > 1).Select(g => g.Key).ToList());

            for (int i = 0; i < valvariaObjects.Count; i++)
            {
                var objectName = valvariaObjects[i].Objektbezeichnung;
                // Objects with no name, an ambiguous name or no counterpart in both maps stay as
                // they are.
                if (objectName != null &&
                     uniqueUnchangedElements.TryGetValue(objectName, out IsyBauUnchangedElement? unchangedElement) &&
                     uniqueOriignalObjects.TryGetValue(objectName, out AbwassertechnischeAnlageType? originalObject))
                {
                    switch (unchangedElement.ActivityType)
                    {
                        case (int)OBJ_ActivityType.NoChange:
                            // The list slot now holds the original object itself, so every
                            // exported field equals what was imported.
                            valvariaObjects[i] = originalObject;
                            break;
                        case (int)OBJ_ActivityType.Defect:
                            {
                                // Hier wird nur die Geometrie zurückkopiert
                                valvariaObjects[i].Geometrie = originalObject.Geometrie;
                            }
                            break;
                        // Other activity types leave the exported object unchanged.
                        default:
                            break;
                    }
                }

            }
        }
    }
}
