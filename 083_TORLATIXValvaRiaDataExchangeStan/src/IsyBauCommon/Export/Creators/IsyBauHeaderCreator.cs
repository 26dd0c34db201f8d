/*
 * Builds the A and B header records from the exported model. Both take the shared title given to
 * the constructor, and both read their values from the first project in the model. CreateHeaderA
 * is protected, so only derived creators can call it, while CreateHeaderB is public.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using System.Data.Entity;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators
{
	public class IsyBauHeaderCreator
	{
		private readonly string m_title;
		private readonly ValvariaModelExport m_model;

		public IsyBauHeaderCreator(DataExchangeContext context, string title)
		{
			m_title = title;
			// The model is fetched once here and reused by every header call.
			m_model = context.GetValvariaModel<ValvariaModelExport>();
		}

		protected RecordA CreateHeaderA(string versionNumber)
		{
			var headerARow = new RecordA
			{
				Title = m_title,
				VersionNumber = versionNumber
			};

			var projectSubProject = m_model.Sections.FirstOrDefault();
			// First throws InvalidOperationException when the model has no project. A header can
			// only be built after a project exists.
			var project = m_model.Projects.First();
			headerARow.PropertyName = project.PRJ_ObjectDescription;
			headerARow.PropertyNumber = project.PRJ_ObjectNumber;
			headerARow.OfficeId = project.PRJ_OfficeId;
			headerARow.Perimeter = project.PRJ_Perimeter;
			headerARow.CreationDate = project.PRJ_Date;
			return headerARow;
		}

		/// <summary>
		/// Reads the first project again on each call rather than caching it, so changes to the
		/// model between calls show up.
		/// </summary>
		public RecordB CreateHeaderB()
		{
			var headerB = new RecordB();
			var project = m_model.Projects.First();
			headerB.Title = m_title;
			headerB.AdminManager = project.PRJ_AdminManager;
			headerB.PropertyId = project.PRJ_ObjectID;
			headerB.AdminOffice = project.PRJ_AdminOffice;
			headerB.Competence = project.PRJ_Competence;
			headerB.AdminExecute = project.PRJ_AdminExecute;
			headerB.AdminNo = project.PRJ_AdminNo;
			headerB.AnyText = project.PRJ_Memo;

			return headerB;
		}
	}
}
