/*
 * Passes rating records to a RatingExample form, running the form's bkgndUpdater delegate with
 * each record on the thread that owns the form.
 */
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business.DataBase;
using TORLATIX.ValvaRia.Core;
using TORLATIX.ValvaRia.Core.Manager;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.DataSets;
using TORLATIX.ValvaRia.Database.Tables;
using TORLATIX.ValvaRia.Documents;
using TORLATIX.ValvaRia.Documents.Excel;
using TORLATIX.ValvaRia.Documents.RTF;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Standards
{
	public class RatingExampleInvoker
	{
		private RatingExample m_ratingForm = null;

		public RatingExampleInvoker(RatingExample ratingForm)
		{
			m_ratingForm = ratingForm;
		}

		public void Run(RatingRecord record)
		{
			// Invoke waits until the form's thread has run bkgndUpdater with this record, so Run
			// returns only after that update is done.
			m_ratingForm.Invoke(m_ratingForm.bkgndUpdater, record);
		}
	}
}
