/*
 * Renumbers the photos of one inspection in observation order. Both ReNumberPhotos overloads
 * follow the same steps on different sets. Each loads the inspection's non-deleted observation
 * keys sorted by sort order, then loads those observations' non-deleted media whose type starts
 * with "PI", grouped by observation. UpdateOMMPhotoNumbers then writes running numbers onto the
 * media and their parent observations.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Data.Extension;

public static class InspectionPhotoNumberExtensions
{
    public static void ReNumberPhotos(this WCUSEREntities ctx, SECINSP insp)
    {
        if (insp == null) return;
        // The key list sets the numbering order and also feeds the Contains filter of the media
        // query.
        List<Guid> obsPks = ctx.SECOBS.Where(obs => obs.OBS_Inspection_FK == insp.INS_PK && obs.OBS_Deleted == null)
            .OrderBy(obs => obs.OBS_SortOrder)
            .Select(obs => obs.OBS_PK)
            .ToList();
        // Media order within one observation is not sorted here, and observations without pictures
        // get no entry.
        Dictionary<Guid, List<IObservationMedia>> obsPictureMedias = ctx.SECOBSMM.Where(omm => obsPks.Contains(omm.OMM_Observation_FK) && omm.OMM_Deleted == null && omm.OMM_Type != null && omm.OMM_Type.StartsWith("PI"))
            .GroupBy(t => t.OMM_Observation_FK).ToDictionary(t => t.Key, t => t.Cast<IObservationMedia>().ToList());

        UpdateOMMPhotoNumbers(obsPks, obsPictureMedias);
    }

    public static void ReNumberPhotos(this WCUSEREntities ctx, NODINSP insp)
    {
        if (insp == null) return;
        List<Guid> obsPks = ctx.NODOBS.Where(obs => obs.OBS_Inspection_FK == insp.INS_PK && obs.OBS_Deleted == null)
            .OrderBy(obs => obs.OBS_SortOrder)
            .Select(obs => obs.OBS_PK)
            .ToList();
        Dictionary<Guid, List<IObservationMedia>> obsPictureMedias = ctx.NODOBSMM.Where(omm => obsPks.Contains(omm.OMM_Observation_FK) && omm.OMM_Deleted == null && omm.OMM_Type != null && omm.OMM_Type.StartsWith("PI"))
            .GroupBy(t => t.OMM_Observation_FK).ToDictionary(t => t.Key, t => t.Cast<IObservationMedia>().ToList());

        UpdateOMMPhotoNumbers(obsPks, obsPictureMedias);
    }

    /// <summary>
    /// The three counters run across the whole inspection, not per observation. Example: A holds
    /// PI1 then PI, and B holds PI2. Photo numbers become 1, 2 and 3, while Photo1Number is 1 on
    /// A's first media and Photo2Number is 1 on B's.
    /// </summary>
    public static void UpdateOMMPhotoNumbers(IEnumerable<Guid> obsPks, Dictionary<Guid, List<IObservationMedia>> obsPictureMedias)
    {
        int photoNr = 0;
        int photo1Nr = 0;
        int photo2Nr = 0;

        foreach (Guid obsPk in obsPks)
        {
            // Observations without pictures consume no numbers.
            if (obsPictureMedias.TryGetValue(obsPk, out List<IObservationMedia> omms))
            {
                foreach (var omm in omms)
                {
                    omm.V_OMM_PhotoNumber = ++photoNr;

                    if (omm.OMM_Type == "PI1")
                    {
                        omm.V_OMM_Photo1Number = ++photo1Nr;
                        // If one observation has several PI1 media, the parent keeps the last
                        // number assigned.
                        omm.ParentObservation.V_OBS_Photo1Number = omm.V_OMM_Photo1Number;
                    }
                    else if (omm.OMM_Type == "PI2")
                    {
                        omm.V_OMM_Photo2Number = ++photo2Nr;
                        omm.ParentObservation.V_OBS_Photo2Number = omm.V_OMM_Photo2Number;
                    }
                }
            }
        }
    }
}
