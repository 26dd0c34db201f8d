/*
 * Fills the count and length totals for a section or lateral summary report and chooses its print
 * options. CalculateSummaryLateral joins sections and laterals to their inspections, splits them
 * by the ABANDONED flag, sums lengths per group, and counts photo media records for both.
 * SetPrintingOptions copies the paper size and takes the remarks and abandoned flags from the
 * lateral or the section option set, depending on m_summaryType.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business.DataSet;
using TORLATIX.ValvaRia.Business.DataSetTableAdapters;
using TORLATIX.ValvaRia.Business.Helper;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataLinqDB.DataContext;
using TORLATIX.ValvaRia.Inclination;
using combit.Reporting;
using TORLATIX.Core.Klassen;
using TORLATIX.ValvaRia.Attribute;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.DB;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DatabaseRecord;
using TORLATIX.ValvaRia.Excel;
using TORLATIX.ValvaRia.Exchange;
using TORLATIX.ValvaRia.Globals;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionSummary
    {
        /// <summary>
        /// Each join pairs a SECTION with every SECINSP whose GUIDSECTION matches, so a section
        /// with two inspections is counted twice and an inspection without a matching section is
        /// dropped.
        /// </summary>
        private void CalculateSummaryLateral(SECTION[] secAllList, SECINSP[] secinspList, SECOBS[] secobsAllList, SECTION[] lsAllList, SECINSP[] lsinspList, SECOBS[] lsobsAllList)
        {
			// Zeroes every total first; each is then assigned again from the queries below.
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

			var secwinsp = from sec in secAllList
						   join secinsp in secinspList on sec.GUID equals secinsp.GUIDSECTION
						   where secinsp.ABANDONED == false
						   select new { sec, secinsp };

			m_noOfSec = (int)secwinsp.Count();
			// For non-abandoned inspections INSPECTEDLENGTH is the total and JETLENGTH the
			// inspected part, so 120 and 90 leave 30 not inspected.
			m_lenAllSec = (decimal)secwinsp.Sum(A => A.secinsp.INSPECTEDLENGTH);
			m_lenInspectedSec = (decimal)secwinsp.Sum(A => A.secinsp.JETLENGTH);
			m_lenNotInspectedSec = m_lenAllSec - m_lenInspectedSec;

			var secwinspAbaneloned = from sec in secAllList
									 join secinsp in secinspList on sec.GUID equals secinsp.GUIDSECTION
									 where secinsp.ABANDONED == true
									 select new { sec, secinsp };

			m_noOfAbandonedSec = (int)secwinspAbaneloned.Count();
			// For abandoned inspections ABANDONEDLENGTH is the total and INSPECTEDLENGTH the
			// inspected part, so 50 and 20 leave 30 not inspected.
			m_lenAbandonedSec = (decimal)secwinspAbaneloned.Sum(A => A.secinsp.ABANDONEDLENGTH);
			m_lenInspectedAbandonedSec = (decimal)secwinspAbaneloned.Sum(A => A.secinsp.INSPECTEDLENGTH);
			m_lenNotInspectedAbandonedSec = m_lenAbandonedSec - m_lenInspectedAbandonedSec;

			// Laterals get the same two groupings and the same length rules as sections.
			var lsWinsp = from sec in lsAllList
						  join secinsp in lsinspList on sec.GUID equals secinsp.GUIDSECTION
						  where secinsp.ABANDONED == false
						  select new { sec, secinsp };

			m_noOfLateral = (int)lsWinsp.Count();
			m_lenAllLateral = (decimal)lsWinsp.Sum(A => A.secinsp.INSPECTEDLENGTH);
			m_lenInspectedLateral = (decimal)lsWinsp.Sum(A => A.secinsp.JETLENGTH);
			m_lenNotInspectedLateral = m_lenAllLateral - m_lenInspectedLateral;

			var lsWinspAbaneloned = from sec in lsAllList
									join secinsp in lsinspList on sec.GUID equals secinsp.GUIDSECTION
									where secinsp.ABANDONED == true
									select new { sec, secinsp };

			m_noOfAbandonedLateral = (int)lsWinspAbaneloned.Count();
			m_lenAbandonedLateral = (decimal)lsWinspAbaneloned.Sum(A => A.secinsp.ABANDONEDLENGTH);
			m_lenInspectedAbandonedLateral = (decimal)lsWinspAbaneloned.Sum(A => A.secinsp.INSPECTEDLENGTH);
			m_lenNotInspectedAbandonedLateral = m_lenAbandonedLateral - m_lenInspectedAbandonedLateral;

			// Photo observations are matched by GUIDINSP against the whole section inspection
			// list, abandoned or not.
			var secPhotos = from secinsp in secinspList
							join secobs in secobsAllList on secinsp.GUID equals secobs.GUIDINSP
							where secobs.OBSTYPNORM == AttribHelper.PHOTO
							select secobs;

			SECOBS[] secObsList = secPhotos.ToArray();

			// Each photo observation counts once per SECOBSMM record whose GUIDOBS matches it, so
			// an observation with three media entries adds three and one with none adds zero.
			SECOBSMM[] secObsMMs = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS(((int)general.interpretationTyps.MEDIA_PHOTO).ToString(), "", 0, 0);
			var lsPhotoslef = from lsOBS in secObsList
							  join lsMM in secObsMMs on lsOBS.GUID equals lsMM.GUIDOBS
							  select lsMM;

			var lsPhotosRight = from lsinsp in lsinspList
								join lsobs in lsobsAllList on lsinsp.GUID equals lsobs.GUIDINSP
								where lsobs.OBSTYPNORM == AttribHelper.PHOTO
								select lsobs;

			var lsObsPhotoList = lsPhotosRight.ToArray();
			// The same media query runs again with the same arguments for the lateral photos.
			SECOBSMM[] lsObsPhotoMMs = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS(((int)general.interpretationTyps.MEDIA_PHOTO).ToString(), "", 0, 0);

			var lsPhotosRlist = from lsOBS in lsObsPhotoList
								join lsMM in lsObsPhotoMMs on lsOBS.GUID equals lsMM.GUIDOBS
								select lsMM;

			// The photo total adds the media counts for sections and laterals.
			m_noOfPhoto = (int)lsPhotoslef.Count() +  (int)lsPhotosRlist.Count() ;

        }
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;

            // Only VALVARIA_SECTIONLATERAL_SUMMARY takes the lateral options; every other summary
            // type falls back to the section options.
            if (this.m_summaryType.Equals(report.VALVARIA_SECTIONLATERAL_SUMMARY))
            {
                m_printOptions.printObsremarks = m_generalPrintSettings.OptLateralSummary.ShowObsremarks;
                m_printOptions.printAbandoned = m_generalPrintSettings.OptLateralSummary.ShowAbandoned;
            }
            else
            {
                m_printOptions.printObsremarks = m_generalPrintSettings.OptSectionSummary.ShowObsremarks;
                m_printOptions.printAbandoned = m_generalPrintSettings.OptSectionSummary.ShowAbandoned;
            }
                
        }
    }
}
