/*
 * Scores the fields of an object's component, writing each field's result into one slot, 0 to 10,
 * of the StructuralResult and OperatingResult arrays. A coded field becomes a catalog code that is
 * matched by regex against the CGV rating rules. The matched rule's grade text is parsed into the
 * shared m_defGrade and evaluated separately for a structural and an operating score. Bitmask
 * fields are expanded into several codes, keeping the highest score of each kind. The frame offset
 * is graded by fixed thresholds instead of the catalog. Rate runs this, then
 * FinalizeObjectScoring, then raises the object event.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    public class ScoringMACP7Component : ScoringBase
    {
        #region Private

        /// <summary>
        /// Метод для получения правила оценки по описанию
        /// </summary>
        static CatalogRating SelectMACP7(CatalogRating[] all, string code, string traffic = null)
        {
            CatalogRating result = null;
            // Masks are tried longest first, so a more specific pattern wins over a shorter one
            // that also matches. A rule with no Quantification applies whatever the traffic;
            // otherwise its Quantification must equal traffic. With traffic null, only rules
            // without Quantification can match, and null is returned when nothing matches.
            CatalogRating[] orderedArray = all.Where(t => t.CodeClass == "CGV").OrderByDescending(t => t.CodeMask?.Length).ToArray();
            foreach (CatalogRating cr in orderedArray)
            {
                // проверить совпадает ли шаблон с кодом
                if (Regex.IsMatch(code, cr.CodeMask, RegexOptions.IgnoreCase))
                {
                    // если да....
                    if (string.IsNullOrEmpty(cr.Quantification)) // ...то определить тип оценки отсюда
                    {
                        return cr;
                    }
                    if (traffic == cr.Quantification) // или взять тот из них, который выбрал пользователь
                    {
                        return cr;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Bit i (value 2^i, for i from 0 to 8) selects codeMap[i]. A bitmask of 5 sets the bits 1
        /// and 4 and, with the cover map, yields "SO" and "BR". Bits above 256 are ignored, and
        /// codeMap must hold nine entries.
        /// </summary>
        private static System.Collections.Generic.List<string> MACPCheckboxMapping(int bitmask, string[] codeMap)
        {
            var result = new System.Collections.Generic.List<string>();
            int[] bitAt = new int[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 };
            for (int i = 0; i < bitAt.Length; i++)
            {
                if ((bitmask & bitAt[i]) != 0)
                    result.Add(codeMap[i]);
            }
            return result;
        }

        /// <summary>
        /// Each code is combined with the field number through AddWithoutNull, using "-" as
        /// separator, and then looked up. The outputs start at 0 and keep the highest structural
        /// and the highest operating grade separately. A field whose codes match no rule, or only
        /// rules without a Grade, therefore reports 0 for both.
        /// </summary>
        private void GetMACP7ComponentResult(string field, System.Collections.Generic.IEnumerable<string> codes, string traffic, out int structuralResult, out int operatingResult)
        {
            structuralResult = 0;
            operatingResult = 0;
            foreach (string s in codes.Select(t => field.AddWithoutNull("-", t)))
            {
                // m_defGrade is overwritten by each Parse, so each Evaluate below reads the grade
                // of the rule just found.
                var cat = SelectMACP7(m_ratDefects, s, traffic);
                if (cat != null)
                {
                    if (!string.IsNullOrEmpty(cat.Grade))
                    {
                        m_defGrade.Parse(cat.Grade);
                        var validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
                        if (validScore.m_isValid)
                        {
                            int structural = Scoring.ConvertToInt(validScore.m_grade, 0);
                            if (structural > structuralResult)
                            {
                                structuralResult = structural;
                            }
                        }
                        validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
                        if (validScore.m_isValid)
                        {
                            int operational = Scoring.ConvertToInt(validScore.m_grade, 0);
                            if (operational > operatingResult)
                            {
                                operatingResult = operational;
                            }
                        }
                    }
                }
            }
        }
        #endregion Private

        public override string OldName { get { return "RateENGLISH_MACP7Component"; } }

        internal override ScoringStandardMethod ScoringMethod => ScoringStandardMethod.MACP7Component;

        public override void Rate(ObjectRecord or)
        {
            // A record with no IsImperial value is treated as imperial, which selects the offset
            // thresholds 1 and 4 instead of 25 and 102.
            bool isImperial = or.IsImperial.GetValueOrDefault(true);
            ProceedScoring( or, isImperial);
            FinalizeObjectScoring(or);
            RaiseEvent_ObjectCalculated(or);
        }

        public override void Rate(ObjectRecord or, DefectRecord dr)
        {
            // Этот метод на данный момент не реализован
        }

        /// <summary>
		/// Применяет MACPComponentRating к объекту
		/// </summary>
		public void ProceedScoring(ObjectRecord or, bool isImperial)
		{
			// A value equal to a threshold falls into the lower band: an imperial offset of
			// exactly 1 scores 1, and exactly 4 scores 3.
			const decimal THRESHOLD_IMP_ALIGNMENT = 1;
			const decimal THRESHOLD_IMP_ALIGNMENT_CRITICAL = 4;
			const decimal THRESHOLD_METRIC_ALIGNMENT = 25;
			const decimal THRESHOLD_METRIC_ALIGNMENT_CRITICAL = 102;

			ResetCalculationMembers();
			ScoreAndGrade validScore;

			// trafficCode stays null for a Situation that is in neither list, and then only rules
			// without a Quantification can match the fields looked up with it.
			string trafficCode = null;
			string[] trafficSituations = { "E", "F", "I", "J", "K", "L", "Y", "Z", "N", "O", "P" };
			string[] notTrafficSituations = { "A", "B", "C", "D", "G", "H", "M" };
			if (or.Situation.In(trafficSituations))
			{
				trafficCode = "NT";
			}
			else if (or.Situation.In(notTrafficSituations))
			{
				trafficCode = "T";
			}

			CatalogRating rule;

			// Slot 0 takes its code from the record's InflowRunOff, not from the component, and is
			// scored only when HoleNumber is positive; like slots 8 to 10, it passes no traffic
			// code.
			if (or.component.HoleNumber > 0)
			{
				rule = SelectMACP7(m_ratDefects, "52".AddWithoutNull("-", or.InflowRunOff));
				if (rule != null)
				{
					// Without Grade text, or when Evaluate marks a score invalid, the slot is not
					// written.
					if (!string.IsNullOrEmpty(rule.Grade))
					{
						m_defGrade.Parse(rule.Grade);
						validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.StructuralResult[0] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}

						validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.OperatingResult[0] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}
					}
				}
			}

			// Frame fit, cover, frame and seal lookups pass trafficCode, so the same code can map
			// to different rules depending on Situation; the cover insert and adjustment ring
			// lookups pass null.
			if (!string.IsNullOrEmpty(or.component.FrameFit))
			{
				rule = SelectMACP7(m_ratDefects, "55".AddWithoutNull("-", or.component.FrameFit), trafficCode);
				if (rule != null)
				{
					if (!string.IsNullOrEmpty(rule.Grade))
					{
						m_defGrade.Parse(rule.Grade);
						validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.StructuralResult[1] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}

						validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.OperatingResult[1] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}
					}
				}
			}

			// A CoverCondition of 0 means no boxes are ticked and slot 2 is not written; otherwise
			// every ticked box is scored and the highest grade of each kind is stored.
			if (or.component.CoverCondition != 0)
			{
				var checkboxes = MACPCheckboxMapping(or.component.CoverCondition,
					new string[] { "SO", "CR", "BR", "CO", "BM", "MI", "RM", "RD", "" });
				GetMACP7ComponentResult("56", checkboxes, trafficCode, out int structural, out int operational);
				or.component.StructuralResult[2] = structural;
				or.component.OperatingResult[2] = operational;
			}

			if (or.component.CoverInsertCondition != 0)
			{
				// Map entries that are empty strings still produce an entry in the code list when
				// their bit is set, instead of making the lookup fail.
				var checkboxes = MACPCheckboxMapping(or.component.CoverInsertCondition,
					new string[] { "SO", "PF", "CR", "LE", "IF", "CO", "", "", "" });
				GetMACP7ComponentResult("58", checkboxes, null, out int structural, out int operational);
				or.component.StructuralResult[3] = structural;
				or.component.OperatingResult[3] = operational;
			}

			if (or.component.AdjRingCondition != 0)
			{
				var checkboxes = MACPCheckboxMapping(or.component.AdjRingCondition,
					new string[] { "SO", "CR", "BR", "CO", "LE", "PI", "", "", "" });
				GetMACP7ComponentResult("61", checkboxes, null, out int structural, out int operational);
				or.component.StructuralResult[4] = structural;
				or.component.OperatingResult[4] = operational;
			}

			if (or.component.FrameCondition != 0)
			{
				var checkboxes = MACPCheckboxMapping(or.component.FrameCondition,
					new string[] { "SO", "CR", "BR", "MI", "CO", "", "", "", "" });
				GetMACP7ComponentResult("68", checkboxes, trafficCode, out int structural, out int operational);
				or.component.StructuralResult[5] = structural;
				or.component.OperatingResult[5] = operational;
			}

			if (or.component.SealCondition != 0)
			{
				var checkboxes = MACPCheckboxMapping(or.component.SealCondition,
					new string[] { "SO", "CR", "LO", "OF", "MI", "", "", "", "" });
				GetMACP7ComponentResult("69", checkboxes, trafficCode, out int structural, out int operational);
				or.component.StructuralResult[6] = structural;
				or.component.OperatingResult[6] = operational;
			}

			// The frame offset gives only a structural grade in slot 7, taken from the thresholds
			// above rather than from the catalog; OperatingResult[7] is not written here.
			if (or.component.FrameOffsetDist != null)
			{
				if (isImperial)
				{
					if (or.component.FrameOffsetDist <= THRESHOLD_IMP_ALIGNMENT)
                    {
						or.component.StructuralResult[7] = 1;
					}
					else if (or.component.FrameOffsetDist <= THRESHOLD_IMP_ALIGNMENT_CRITICAL)
                    {
						or.component.StructuralResult[7] = 3;
					}
					else if (or.component.FrameOffsetDist > THRESHOLD_IMP_ALIGNMENT_CRITICAL)
                    {
						or.component.StructuralResult[7] = 5;
					}
				}
				else
				{
					// For example, a metric offset of 25 scores 1, an offset of 30 scores 3 and an
					// offset of 110 scores 5.
					if (or.component.FrameOffsetDist <= THRESHOLD_METRIC_ALIGNMENT)
					{
						or.component.StructuralResult[7] = 1;
					}
					else if (or.component.FrameOffsetDist <= THRESHOLD_METRIC_ALIGNMENT_CRITICAL)
					{
						or.component.StructuralResult[7] = 3;
					}
					else if (or.component.FrameOffsetDist > THRESHOLD_METRIC_ALIGNMENT_CRITICAL)
					{
						or.component.StructuralResult[7] = 5;
					}
				}
			}

			// Frame/seal inflow (slot 8), chimney inflow (slot 9) and outlet pipe condition (slot
			// 10) follow the same single-code pattern as slot 0, with no traffic code.
			if (!string.IsNullOrEmpty(or.component.FrameSealInflow))
			{
				rule = SelectMACP7(m_ratDefects, "71".AddWithoutNull("-", or.component.FrameSealInflow));
				if (rule != null)
				{
					if (!string.IsNullOrEmpty(rule.Grade))
					{
						m_defGrade.Parse(rule.Grade);
						validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.StructuralResult[8] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}

						validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.OperatingResult[8] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}
					}
				}
			}

			if (!string.IsNullOrEmpty(or.component.ChimneyInflow))
			{
				rule = SelectMACP7(m_ratDefects, "76".AddWithoutNull("-", or.component.ChimneyInflow));
				if (rule != null)
				{
					if (!string.IsNullOrEmpty(rule.Grade))
					{
						m_defGrade.Parse(rule.Grade);
						validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.StructuralResult[9] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}

						validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.OperatingResult[9] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}
					}
				}
			}

			if (!string.IsNullOrEmpty(or.component.PipeConditionOutlet))
			{
				rule = SelectMACP7(m_ratDefects, "115".AddWithoutNull("-", or.component.PipeConditionOutlet));
				if (rule != null)
				{
					if (!string.IsNullOrEmpty(rule.Grade))
					{
						m_defGrade.Parse(rule.Grade);
						validScore = Evaluate(ScoreClassType.Structural, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.StructuralResult[10] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}

						validScore = Evaluate(ScoreClassType.Operating, m_defGrade, null, 0);
						if (validScore.m_isValid)
						{
							or.component.OperatingResult[10] =
								Scoring.ConvertToInt(validScore.m_grade, 0);
						}
					}
				}
			}
		}
	}
}
