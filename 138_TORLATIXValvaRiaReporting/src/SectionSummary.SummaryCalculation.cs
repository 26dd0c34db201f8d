/*
 * Computes the figures for a section summary report: counts and lengths of inspected and abandoned
 * main sections and laterals, plus a photo count. Each section list is joined with its inspection
 * list on section ID. The resulting pairs are split by the abandoned-inspection EXTUSER code or a
 * set ABANDONQUALITY, and counts and length sums are stored in instance fields of the partial
 * class. Photos are counted by joining observations from inspections with ORIGINALC zero against
 * auto-JPG multimedia records read through the common user database in the print settings.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Constants;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Reporting.Helpers;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionSummary
    {
        /// <summary>
        /// Main sections and laterals come in as separate array triples, and every total is
        /// reassigned on each call. The join queries are deferred, so each Count and Sum below
        /// enumerates the arrays again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateSummary( SECTION[] secAllList, SECINSP[] secinspList, SECOBS[] secobsAllList, SECTION[] lsAllList, SECINSP[] lsinspList, SECOBS[] lsobsAllList )
        {
            // Every total is zeroed before any query runs, so if a later step throws, the fields
            // it has not yet reached hold zero rather than an earlier call's figures.
            m_noOfSec = 0;
            m_noOfAbandonedSec = 0;
            m_noOfLateral = 0;
            m_noOfAbandonedLateral = 0;
            m_noOfPhoto = 0;
            m_lenAllSec = 0;
            m_lenInspectedSec = 0;
            m_lenNotInspectedSec = 0;
            m_lenAbandonedSec = 0;
            m_lenInspectedAbandonedSec = 0;
            m_lenNotInspectedAbandonedSec = 0;
            m_lenAllLateral = 0;
            m_lenInspectedLateral = 0;
            m_lenNotInspectedLateral = 0;
            m_lenAbandonedLateral = 0;
            m_lenInspectedAbandonedLateral = 0;
            m_lenNotInspectedAbandonedLateral = 0;

            // without lateral
            var secIns = from sec in secAllList
                        join secInsp in secinspList on sec.ID equals secInsp.SECTIONID
                        where sec.LATERAL == 0 && secInsp.EXTUSER!=StandardDBCodes.ABANDONED_INSP_EXTUSER
                        select new { sec, secInsp };

            // Counts are per section–inspection pair, so a section with two inspections counts
            // twice. A pair with a set ABANDONQUALITY but a non-abandoned EXTUSER matches both
            // this query and secIns.
            var secNosAbandoned = from sec in secAllList
                                  join secInsp in secinspList on sec.ID equals secInsp.SECTIONID
                                  where sec.LATERAL == 0 && (secInsp.EXTUSER == StandardDBCodes.ABANDONED_INSP_EXTUSER || sec.ABANDONQUALITY != null)
                                  select new { sec, secInsp };
            
            m_noOfSec = secIns.Count();
            m_lenAllSec = (decimal)secIns.Sum(x => x.sec.LENGTH);
            m_lenInspectedSec = (decimal)secIns.Sum( x => x.secInsp.INSPLEN);
            // Not-inspected length is a difference. For example, lengths 50 and 30 with inspected
            // lengths 45 and 30 give 80 − 75 = 5. The result is negative if the inspected lengths
            // exceed the section lengths.
            m_lenNotInspectedSec = m_lenAllSec - m_lenInspectedSec;

            m_noOfAbandonedSec = secNosAbandoned.Count();
            m_lenAbandonedSec = (decimal)secNosAbandoned.Sum( x => x.sec.LENGTH );
            m_lenInspectedAbandonedSec = (decimal)secNosAbandoned.Sum( x => x.secInsp.INSPLEN );
            m_lenNotInspectedAbandonedSec = m_lenAbandonedSec - m_lenInspectedAbandonedSec;

            // only lateral
            var lsIns = from sec in lsAllList
                        join secInsp in lsinspList on sec.ID equals secInsp.SECTIONID
                        where secInsp.EXTUSER != StandardDBCodes.ABANDONED_INSP_EXTUSER
                        select new { sec, secInsp };

            // Laterals are not filtered on LATERAL here, so the caller's lists alone decide what
            // counts as a lateral.
            var lsNosAbandoned = from sec in lsAllList
                                 join secInsp in lsinspList on sec.ID equals secInsp.SECTIONID
                                 where secInsp.EXTUSER == StandardDBCodes.ABANDONED_INSP_EXTUSER || sec.ABANDONQUALITY != null
                                 select new { sec, secInsp };
            
            // Same arithmetic as the main sections, applied to the lateral pairs.
            m_noOfLateral = lsIns.Count();
            m_lenAllLateral = (decimal)lsIns.Sum( x => x.sec.LENGTH);
            m_lenInspectedLateral = (decimal) lsIns.Sum(x => x.secInsp.INSPLEN);
            m_lenNotInspectedLateral = m_lenAllLateral - m_lenInspectedLateral;

            m_noOfAbandonedLateral = lsNosAbandoned.Count();
            m_lenAbandonedLateral = (decimal)lsNosAbandoned.Sum( x => x.sec.LENGTH);
            m_lenInspectedAbandonedLateral = (decimal)lsNosAbandoned.Sum( x => x.secInsp.INSPLEN);
            m_lenNotInspectedAbandonedLateral = m_lenAbandonedLateral - m_lenInspectedAbandonedLateral;

            // picture
            var sectionOutside = (from insp in secinspList
                                 join obs in secobsAllList on insp.ID equals obs.ID
                                 where insp.ORIGINALC==0
                                 select obs).ToArray();
            // Reads auto-JPG multimedia records for the CMM user database ID, with zero for the
            // last two arguments. A photo is counted per observation–record pair with equal IDs.
            var mmSec = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS(TorlatixProtUserDbID.CMM, StandardDBCodes.MMTYPE_AUTOJPG, 0, 0);
            var secPhotoNos = from photo in sectionOutside
                              join mm in mmSec on photo.ID equals mm.ID
                              select new { photo, mm };
            
            // Lateral counterpart of sectionOutside, built from lsinspList and lsobsAllList and
            // materialized once by ToArray.
            var manholeOutside = (from insp in lsinspList
                                 join obs in lsobsAllList on insp.ID equals obs.ID
                                 where insp.ORIGINALC == 0
                                 select obs).ToArray();
            // Same call and arguments as mmSec, so the records are read a second time.
            var mmMHs = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS(TorlatixProtUserDbID.CMM, StandardDBCodes.MMTYPE_AUTOJPG, 0, 0);
            var mhPhotoNos = from photo in manholeOutside
                             join mm in mmMHs on photo.ID equals mm.ID
                             select new { photo, mm };

            // Adds both pair counts; for example, 3 section pairs and 2 lateral pairs give 5.
            m_noOfPhoto = secPhotoNos.Count() + mhPhotoNos.Count();
        }
    }
}
