/*
 * Works out lengths over the sections and inspections given at construction. GetTotalSectionLength
 * adds the recorded length of each section that has one and ignores the rest. The other methods
 * pair each section with the inspections whose INS_Section_FK equals its OBJ_PK and map them
 * through MappingHelpers. For surveyed length, SectionSurveyedLengthCalculator then computes a
 * value per section.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
	public class SurveyedLengthHelper
	{
		private readonly IReadOnlyList<SECTION> _selectedSections;
		private readonly IReadOnlyList<SECINSP> _selectedInspections;

		private readonly SectionSurveyedLengthCalculator _sectionSurveyedLengthCalculator =
			new SectionSurveyedLengthCalculator();

		public SurveyedLengthHelper(
			IReadOnlyList<SECTION> selectedSections,
			IReadOnlyList<SECINSP> selectedInspections)
		{
			_selectedSections = selectedSections;
			_selectedInspections = selectedInspections;
		}

		public decimal GetTotalSectionLength()
		{
			return _selectedSections
				.Where(s => s.OBJ_Length.HasValue)
				.Sum(s => s.OBJ_Length.Value);
		}

		public IEnumerable<ReportSectionModel> GetReportSectionModels(PrintSettings ps)
		{
			foreach (var section in _selectedSections)
			{
				var inspections = _selectedInspections.Where(i => i.INS_Section_FK == section.OBJ_PK);
				// Yields whatever the mapping returns, lazily, one model per section.
				yield return MappingHelpers.ToReportSectionModel(section, inspections, ps);
			}
		}

		public decimal GetSurveyedSectionLength(bool includeAbandonedInspections, PrintSettings ps)
		{
			decimal length = 0;

			foreach (var section in _selectedSections)
			{
				var inspections = _selectedInspections.Where(i => i.INS_Section_FK == section.OBJ_PK);
				var sectionModel = MappingHelpers.ToReportSectionModel(section, inspections, ps);
				// A section whose mapping gives null adds nothing to the sum.
				if (sectionModel == null)
					continue;

				length += _sectionSurveyedLengthCalculator.GetSurveyedLength(sectionModel, includeAbandonedInspections);
			}

			return length;
		}

		public decimal GetSurveyedLength(ReportSectionModel sectionModel)
		{
			// A single section always counts abandoned inspections.
			return _sectionSurveyedLengthCalculator.GetSurveyedLength(sectionModel, true);
		}
	}
}
