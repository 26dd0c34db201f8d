/*
 * Prints the pictures or drawings of a lateral inspection by reusing the section pictures report
 * with a lateral header data member and lateral template columns.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
	public class SatellitePictures : SectionPictures
	{
		public SatellitePictures(string reportFile,
			ReportObjectAndInspection objectAndInspection, bool isDrawing)
			: base(reportFile, objectAndInspection, isDrawing)
		{
			// Set in the constructor so that PrepareDataSet uses it as the header table name and
			// SetDataBinding as the bound member.
			m_LLDataBindingDataMember = "LateralInspectionHeader";
		}

		protected override void PrepareDataSet()
		{
			PrepareDataSet_tblSectionInspection(m_LLDataBindingDataMember);
			// The drawing flag chooses between drawing records and observation media, and each is
			// linked under its own lateral header relation name.
			if (m_isDrawing) PrepareDataSet_Drawings("LATERALHEADER2DRAWING");
			else             PrepareDataSet_Pictures("LATERALHEADER2SECOBSMM");

			m_printSettings.LateralTemplateColumns =
				m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
		}

		protected override void InitializeReportSettings()
		{
			SetPrintingOptions(true);
		}

		protected override string GetStandardName()
		{
			return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
		}
	}
}
