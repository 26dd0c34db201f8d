/*
 * Publishes the section and lateral summary counts and lengths, the print option flags, two
 * letterhead image paths and the demo flag as named variables on m_LL for the report layout to
 * read.
 */
using System.IO;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Entity;
using combit.ListLabel18;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionSummary
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddVariables()
		{
			// Each Add takes the field's value at call time, so the counts and lengths must
			// already be computed before AddVariables runs.
			m_LL.Variables.Add(( "NoOfSec" ), m_noOfSec);
			m_LL.Variables.Add(( "NoOfAbandonedSec" ), m_noOfAbandonedSec);
			m_LL.Variables.Add(( "NoOfLateral" ), m_noOfLateral);
			m_LL.Variables.Add(( "NoOfAbandonedLateral" ), m_noOfAbandonedLateral);
			m_LL.Variables.Add(( "NoOfPhoto" ), m_noOfPhoto);

			m_LL.Variables.Add(( "LenAllSec" ), m_lenAllSec);
			m_LL.Variables.Add(( "LenInspectedSec" ), m_lenInspectedSec);
			m_LL.Variables.Add(( "LenNotInspectedSec" ), m_lenNotInspectedSec);
			m_LL.Variables.Add(( "LenAbandonedSec" ), m_lenAbandonedSec);
			m_LL.Variables.Add(( "LenInspectedAbandonedSec" ), m_lenInspectedAbandonedSec);
			// The report layout looks variables up by these exact names, so renaming a string here
			// breaks that lookup.
			m_LL.Variables.Add(( "LenNotIspectedAbandonedSec" ), m_lenNotInspectedAbandonedSec);

			m_LL.Variables.Add(( "LenAllLateral" ), m_lenAllLateral);
			m_LL.Variables.Add(( "LenInspectedLateral" ), m_lenInspectedLateral);
			m_LL.Variables.Add(( "LenNotInspectedLateral" ), m_lenNotInspectedLateral);
			m_LL.Variables.Add(( "LenAbandonedLateral" ), m_lenAbandonedLateral);
			m_LL.Variables.Add(( "LenInspectedAbandonedLateral" ), m_lenInspectedAbandonedLateral);
			m_LL.Variables.Add(( "LenNotIspectedAbandonedLateral" ), m_lenNotInspectedAbandonedLateral);

			// GoldCard is the inverse of printA4: printA4 true gives false, and printA4 false
			// gives true.
			if (!m_printOptions.printA4) {
				m_LL.Variables.Add(( "GoldCard" ), true);
			}
			else {
				m_LL.Variables.Add(( "GoldCard" ), false);
			}

			m_LL.Variables.Add(( "printAbandoned" ), m_printOptions.printAbandoned);
			m_LL.Variables.Add(( "printObsremarks" ), m_printOptions.printObsremarks);
			// Both paths are only built here and not checked for existence. They end in the same
			// file name under different roots.
			m_LL.Variables.Add(( "LetterHeadFile" ), Path.Combine(m_generalPrintSettings.CommonDataRoot, "logo", "letterHead.png"));
			m_LL.Variables.Add(( "ImageHeadFile" ), Path.Combine(m_generalPrintSettings.ProjectRootFolder, "OBJ_SG", "letterHead.png"));

			m_LL.Variables.Add(( "isDemo" ), m_generalPrintSettings.IsDemoMode);
		}
	}
}
