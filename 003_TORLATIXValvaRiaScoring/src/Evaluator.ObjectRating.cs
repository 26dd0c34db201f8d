/*
 * Rates each inspected object (a sewer section) against the loaded catalog and fires callbacks as
 * defects, objects and the overall system are finished. RateObjects asks CatalogType for the
 * catalog family and its variant flags, then runs three stages for each object that is not yet
 * calculated. First, a family-specific method grades the object's defects. Second, the catalog's
 * object formulas are evaluated. Third, family-specific peaks, grades or system sums are set.
 * After all objects, the overall formulas run for some DIN and EN13508 variants. The shared
 * m_objScore, m_defGrade and m_System fields carry state between these steps.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring
{
	/// <summary>
	/// Wrapper class for sewer rating
	/// </summary>
	public partial class Evaluator : IEvaluator
	{
		/// <summary>
		/// Runs the whole object pass; does nothing unless CatalogType reports a family above zero,
		/// and objects already flagged IsCalculated are left untouched, so a second call only rates
		/// new objects.
		/// </summary>
		private void RateObjects()
		{
			// Scoring only for main objects
			bool isATV = false,
				isDIN = false,
				isEN = false,
				isMACP = false,
				isWSA = false,
				isDanDas = false,
				isEN13508 = false,
				isMACP7 = false,
				isEN13508_UK = false,
				isNZPIM = false,
				is2019_4 = false,
				isMH_UKWIRReport = false,
				isWRCDomestic = false,
				isHADDMS = false,
				isCanada = false,
				is145DK = false;

			// CatalogType fills the variant flags through ref and returns the family number used
			// by every switch below; is2019_4 is not among them and is derived afterwards.
			int iCatalogType = CatalogType(
				// type of main catalogs
				ref isATV,
				ref isDIN,
				ref isEN,
				ref isMACP,
				ref isWSA,
				ref isDanDas,
				ref isEN13508,
				ref isMACP7,
				ref isEN13508_UK,
				ref isNZPIM,
				ref isMH_UKWIRReport,
				ref isWRCDomestic,
				ref isHADDMS,
				ref isCanada,
				ref is145DK);

			// The 2019-4 flag only changes the NZPIM grading, which then stores peak and mean
			// grades separately instead of merging them.
			if (isNZPIM && m_catalog.CustomStandard.Contains("2019-4"))
				// New format since 2019/4
				is2019_4 = true;


			if (iCatalogType > 0)
			{
				foreach (ObjectRecord objRec in m_Objects)
				{
					// Skipping calculated objects keeps the system sums below from counting an
					// object twice.
					if (objRec.IsCalculated)
						continue;

					// Resets the shared formula parameter to structural scoring before the defect
					// rating, since the object-formula loop leaves it set to the last rating
					// target.
					m_objScore.m_Type = "S"; // object scoring (default)
					// Scoring defects
					switch (iCatalogType)
					{
						case (int)CatalogFamily.DIN:
							RateDIN31051Type(objRec, isATV);
							break;
						case (int)CatalogFamily.EN13508:
							RateEN13508Type(objRec, isEN, isEN13508, isEN13508_UK, isMH_UKWIRReport, isCanada);
							if (!(isEN13508_UK || isCanada) && isEN)
							{
								// For plain EN, each mean is 50 times the total divided by (5
								// minus peak) times section length, rounded to two places and then
								// rounded up. Example: total 33, peak 3, length 10 gives 33/20 =
								// 1.65, then 82.5, then 83. A zero range (peak 5 or length 0)
								// yields 0 instead of dividing.
								decimal range = (5.0m - objRec.HydraulicPeak) * objRec.SectionLength;
								if (range != 0.0m)
									objRec.HydraulicMean = Math.Ceiling(50.0m * Math.Round(objRec.HydraulicTotal / range, 2));
								else
									objRec.HydraulicMean = 0.0m;

								range = (5.0m - objRec.StructuralPeak) * objRec.SectionLength;
								if (range != 0.0m)
									objRec.StructuralMean = Math.Ceiling(50.0m * Math.Round(objRec.StructuralTotal / range, 2));
								else
									objRec.StructuralMean = 0.0m;

								range = (5.0m - objRec.OperatingPeak) * objRec.SectionLength;
								if (range != 0.0m)
									objRec.OperatingMean = Math.Ceiling(50.0m * Math.Round(objRec.OperatingTotal / range, 2));
								else
									objRec.OperatingMean = 0.0m;
							}
							break;
						case (int)CatalogFamily.MACP:
							// The variant flags are tested in a fixed order, so HADDMS wins over
							// WRC Domestic, NZPIM, MACP and WSA, and plain WRC rating is the
							// fallback.
							if (isHADDMS)
								RateENGLISH_HADDMSType(objRec);
							else if (isWRCDomestic)
								RateENGLISH_WRCDomesticType(objRec);
							else if (isNZPIM)
								RateENGLISH_NZPIMType(objRec, is2019_4);
							else if (isMACP)
							{
								// MACP objects with a component get component rating first, then
								// the PACP-style defect rating.
								if (objRec.component != null)
									RateENGLISH_MACP7Component(objRec, isMACP7);
								RateENGLISH_PACPType(objRec, isMACP7);
							}
							else if (isWSA)
								RateENGLISH_WSAType(objRec);
							else
								RateENGLISH_WRCType(objRec);
							break;
						case (int)CatalogFamily.RAPPORT201:
							if (isDanDas || is145DK)
								RateDanDasType(objRec);
							else
								RateDASType(objRec);
							break;
						case (int)CatalogFamily.JSWA:
							RateJSWAType(objRec);
							break;
						case (int)CatalogFamily.MEDELLIN:
							RateMEDELLINType(objRec);
							// Index 0 to 2 holds grades 1 to 3: defCt and defCtO sum structural
							// and operational scores, defScore and defScoreO count defects, and
							// defS and defO combine both kinds of sums and counts.
							int[] defCt = new int[3] { 0, 0, 0 };
							int[] defCtO = new int[3] { 0, 0, 0 };
							int[] defScore = new int[3] { 0, 0, 0 };
							int[] defScoreO = new int[3] { 0, 0, 0 };
							int[] defS = new int[3] { 0, 0, 0 };
							int[] defO = new int[3] { 0, 0, 0 };

							// A defect can add to both the structural and the operational buckets;
							// grades other than 1, 2 or 3 are ignored, and scores are truncated to
							// whole numbers.
							foreach (DefectRecord dr in objRec.Defects)
							{
								if (dr.GradeS == 1.0m)
								{
									defCt[0] = defCt[0] + (int)dr.ScoreS;
									defScore[0]++;
									defS[0] = defS[0] + (int)dr.ScoreS;
									defO[0] = defO[0] + 1;
								}
								else if (dr.GradeS == 2.0m)
								{
									defCt[1] = defCt[1] + (int)dr.ScoreS;
									defScore[1]++;
									defS[1] = defS[1] + (int)dr.ScoreS;
									defO[1] = defO[1] + 1;
								}
								else if (dr.GradeS == 3.0m)
								{
									defCt[2] = defCt[2] + (int)dr.ScoreS;
									defScore[2]++;
									defS[2] = defS[2] + (int)dr.ScoreS;
									defO[2] = defO[2] + 1;
								}
								if (dr.GradeO == 1.0m)
								{
									defCtO[0] = defCtO[0] + (int)dr.ScoreO;
									defScoreO[0]++;
									defS[0] = defS[0] + (int)dr.ScoreO;
									defO[0] = defO[0] + 1;
								}
								else if (dr.GradeO == 2.0m)
								{
									defCtO[1] = defCtO[1] + (int)dr.ScoreO;
									defScoreO[1]++;
									defS[1] = defS[1] + (int)dr.ScoreO;
									defO[1] = defO[1] + 1;
								}
								else if (dr.GradeO == 3.0m)
								{
									defCtO[2] = defCtO[2] + (int)dr.ScoreO;
									defScoreO[2]++;
									defS[2] = defS[2] + (int)dr.ScoreO;
									defO[2] = defO[2] + 1;
								}
							}

							// Each grade's figure is its count times its score sum. Example: two
							// grade-2 structural defects scoring 5 and 7 give 2 * 12 = 24.
							int objClassCt = defScore[0] * defCt[0];
							int objClassCt1 = defScore[1] * defCt[1];
							int objClassCt2 = defScore[2] * defCt[2];
							int objClassOCt = defScoreO[0] * defCtO[0];
							int objClassOCt1 = defScoreO[1] * defCtO[1];
							int objClassOCt2 = defScoreO[2] * defCtO[2];

							int totalCt = defO[0] * defS[0];
							int totalCt1 = defO[1] * defS[1];
							int totalCt2 = defO[2] * defS[2];

							// The three totals are per unit of inspected length; a zero inspected
							// length sets all three to 0.
							if (objRec.InspectedLength != 0.0m)
							{
								objRec.HydraulicTotal = (decimal)(totalCt + totalCt1 + totalCt2) / (decimal)objRec.InspectedLength;
								objRec.StructuralTotal = (decimal)(objClassCt + objClassCt1 + objClassCt2) / (decimal)objRec.InspectedLength;
								objRec.OperatingTotal = (decimal)(objClassOCt + objClassOCt1 + objClassOCt2) / (decimal)objRec.InspectedLength;
							}
							else
								objRec.HydraulicTotal = objRec.StructuralTotal = objRec.OperatingTotal = 0.0m;
							break;
						case (int)CatalogFamily.RAPPORT145:
							RateRAPPORT145Type(objRec, is145DK);
							break;
						case (int)CatalogFamily.CUSTOM:
							RateCUSTOMType(objRec);
							break;
						default:
							break;
					}

					// Objects scoring
					if (isWRCDomestic == false && isNZPIM == false)
						foreach (CatalogRatingObject cro in m_ratObjects)
						{
							// Each catalog rating object reuses m_objScore: it is cleared, filled
							// from the formula and then evaluated against this object, and the
							// result is written to the target field named by Target_ID.
							m_objScore.Clear();
							Parse(cro.Formula, m_objScore);
							m_objScore.m_Type = cro.TargetType;
							// StatePoints are passed in, and the DIN branch below can change them,
							// so later rating objects see points updated by earlier ones.
							ScoreAndGrade sg = Evaluate(ScoreClassType.Default, m_objScore, objRec, objRec.StatePoints);
							objRec[cro.Target_ID] = sg[cro.TargetType];

							switch (iCatalogType)
							{
								case (int)CatalogFamily.RAPPORT145:
									continue;
								case (int)CatalogFamily.DIN:
									// For DIN without ATV, objects with at least one graded defect
									// get the evaluation's add-on points added to the stored
									// value, and those points become the object's StatePoints.
									if (isATV == false && objRec.SysDefCount > 0)
									{
										objRec[cro.Target_ID] = sg[cro.TargetType].ToDecimal(4) + sg.m_addOnPoints;
										if (sg.m_addOnPoints > 0)
											objRec.StatePoints = (int)sg.m_addOnPoints;
									}
									continue;
								case (int)CatalogFamily.EN13508:
									if (!(isEN13508_UK || isCanada || isEN))
									{
										// For EN13508 variants other than plain EN, UK or Canada,
										// SysDefLength becomes hydraulic total over hydraulic peak
										// over section length, or 0 if either divisor is zero.
										// Example: 12 / 3 / 2 = 2.
										objRec.SysDefLength = 0;
										if (objRec.HydraulicPeak != 0 && objRec.SectionLength != 0)
											objRec.SysDefLength = objRec.HydraulicTotal / objRec.HydraulicPeak / objRec.SectionLength;
										if (cro.TargetType == "S")
											objRec.SysAddOnPoints = sg.m_addOnPoints;
									}
									continue;
								default:
									break;
								case (int)CatalogFamily.MEDELLIN:
									// Only the formula whose first parameter is the segment column
									// converts the five Medellin segment scores into grades
									// through that formula's class list.
									if (m_objScore.m_Param1 == "COL_ID_SCORE_SEGMENT")
									{
										for (int i = 0; i < 5; i++)
										{
											sg = TranslateByList(objRec.MedellinSegmentScore[i], m_objScore.m_ClassID, false);
											objRec.MedellinSegmentGrade[i] = sg.m_grade.ToDecimal(4);
										}
									}
									continue;
							}
						}

					if (!isWRCDomestic)
						switch (iCatalogType)
						{
							// These families need no per-object summary after the formulas.
							case (int)CatalogFamily.RAPPORT145:
							case (int)CatalogFamily.CUSTOM:
							case (int)CatalogFamily.MEDELLIN:
							case (int)CatalogFamily.DIN:
								break;
							case (int)CatalogFamily.EN13508:
								if (isEN13508_UK || isCanada)
									break;
								if (isEN)
								{
									// The hydraulic, structural and operational scores are
									// truncated to integers and sorted highest first for the
									// combined EN score.
									int[] maxScoreS = new int[3] { (int)(objRec.ScoreH), (int)(objRec.ScoreS), (int)(objRec.ScoreO) }.OrderByDescending(r => r).ToArray();

									// EN combined score: the three scores are sorted high to low,
									// their hundreds digits fill the thousands, hundreds and tens
									// places, and the parts below the hundreds digit are averaged
									// over 30. Example: 420, 310, 150 gives 4000 + 300 + 10 +
									// round(110 / 30) = 4314.
									int first = Convert.ToInt32(maxScoreS[0] / 100) * 1000;
									int second = Convert.ToInt32(maxScoreS[1] / 100) * 100;
									int third = Convert.ToInt32(maxScoreS[2] / 100) * 10;
									int h1 = 0, s1 = 0, o1 = 0;
									// Single-digit scores add nothing to the remainder sum, so a
									// score of 7 contributes neither a hundreds digit nor a
									// remainder.
									if (maxScoreS[0].ToString().Length > 1)
										h1 = maxScoreS[0] % 100;
									if (maxScoreS[1].ToString().Length > 1)
										s1 = maxScoreS[1] % 100;
									if (maxScoreS[2].ToString().Length > 1)
										o1 = maxScoreS[2] % 100;

									// The remainder average is rounded to two places, and
									// Convert.ToInt32 then rounds to the nearest integer, with
									// ties going to the even one.
									int v = first + second + third + Convert.ToInt32(Math.Round((h1 + s1 + o1) / 30.0m, 2, MidpointRounding.ToEven));

									objRec.SysMaxScore = v;
									m_System.SysSumLength += objRec.SectionLength;
									// Plain EN adds the combined score unweighted, while the other
									// EN13508 variants below add Score weighted by section length.
									m_System.SysSumScore += v;
								}
								else
								{
									m_System.SysSumLength += objRec.SectionLength;
									m_System.SysSumScore += objRec.Score * objRec.SectionLength;
								}

								break;
							case (int)CatalogFamily.MACP:
								if (isHADDMS)
								{
									objRec.StructuralPeak = 0.0m;
									objRec.OperatingPeak = 0.0m;

									// The peaks are the highest structural and operational scores
									// among the segmented-section values, or 0 when Values is
									// null.
									objRec.StructuralPeak = m_segmentedSection.Values?.Max(t => t.ScoreS) ?? 0.0m;
									objRec.OperatingPeak = m_segmentedSection.Values?.Max(t => t.ScoreO) ?? 0.0m;


									// DDMS Code always take precedence over everything else
									if (objRec.DDMSStructuralScore > 0.0m)
									{
										// A positive DDMS score replaces both total and peak and
										// clears the mean.
										objRec.StructuralTotal = objRec.DDMSStructuralScore;
										objRec.StructuralPeak = objRec.DDMSStructuralScore;
										objRec.StructuralMean = 0.0m;
									}

									if (objRec.DDMSServiceScore > 0.0m)
									{
										objRec.OperatingTotal = objRec.DDMSServiceScore;
										objRec.OperatingPeak = objRec.DDMSServiceScore;
										objRec.OperatingMean = 0.0m;
									}

									if (objRec.DDMSStructuralGrade > 0.0m)
										objRec.StructuralGrade = objRec.DDMSStructuralGrade;

									// Without a positive DDMS service grade, the operational grade
									// falls back to the WRC rule of taking the worse of the peak
									// and mean grades.
									if (objRec.DDMSServiceGrade > 0.0m)
										objRec.OperatingGrade = objRec.DDMSServiceGrade;
									else
										// WRC rules
										objRec.OperatingGrade = WRCGrade(objRec.OperatingPeak, objRec.OperatingMean);
								}
								else if (isNZPIM)
								{
									objRec.StructuralPeak = 0.0m;
									objRec.OperatingPeak = 0.0m;
									objRec.StructuralPeak = m_segmentedSection.Values?.Max(t => t.ScoreS) ?? 0.0m;
									objRec.OperatingPeak = m_segmentedSection.Values?.Max(t => t.ScoreO) ?? 0.0m;

									ScoreAndGrade s;
									// In the 2019-4 format, the peak grades go to the Grade fields
									// and the mean grades go to the Overal fields unchanged.
									if (is2019_4)
									{
										s = TranslateByList(objRec.StructuralPeak, "LC_ID_STRUCT_GRADE", false);
										objRec.StructuralGrade = s.m_grade.ToDecimal(4);
										s = TranslateByList(objRec.StructuralMean, "LC_ID_STRUCT_GRADE_MEAN", false);
										objRec.StructuralOveral = s.m_grade.ToDecimal(4);
										s = TranslateByList(objRec.OperatingPeak, "LC_ID_SERVICE_GRADE", false);
										objRec.OperatingGrade = s.m_grade.ToDecimal(4);
										s = TranslateByList(objRec.OperatingMean, "LC_ID_SERVICE_GRADE_MEAN", false);
										objRec.OperatingOveral = s.m_grade.ToDecimal(4);
									}
									else
									{
										s = TranslateByList(objRec.StructuralPeak, "LC_ID_STRUCT_GRADE", false);
										decimal d1 = s.m_grade.ToDecimal(4);
										s = TranslateByList(objRec.StructuralMean, "LC_ID_STRUCT_GRADE_MEAN", false);
										decimal d2 = s.m_grade.ToDecimal(4);
										// The older format keeps the larger of the peak and mean
										// grades, rounded down. Example: a peak grade of 3.5 and a
										// mean grade of 2 give 3, with 2 stored as the overall.
										objRec.StructuralGrade = d1 > d2 ? Math.Floor(d1) : Math.Floor(d2);
										objRec.StructuralOveral = d2;
										s = TranslateByList(objRec.OperatingPeak, "LC_ID_SERVICE_GRADE", false);
										d1 = s.m_grade.ToDecimal(4);
										s = TranslateByList(objRec.OperatingMean, "LC_ID_SERVICE_GRADE_MEAN", false);
										d2 = s.m_grade.ToDecimal(4);
										objRec.OperatingGrade = d1 > d2 ? Math.Floor(d1) : Math.Floor(d2);
										objRec.OperatingOveral = d2;
									}
								}
								else if (isMACP)
									break;
								else if (isWSA)
									break;
								else
								{
									// Plain WRC derives the peaks from the segments and sets only
									// the operational grade here.
									objRec.StructuralPeak = 0.0m;
									objRec.OperatingPeak = 0.0m;

									objRec.StructuralPeak = m_segmentedSection.Values?.Max(t => t.ScoreS) ?? 0.0m;
									objRec.OperatingPeak = m_segmentedSection.Values?.Max(t => t.ScoreO) ?? 0.0m;

									// WRC rules
									objRec.OperatingGrade = WRCGrade(objRec.OperatingPeak, objRec.OperatingMean);
								}
								break;
							case (int)CatalogFamily.RAPPORT201:
							default:
								break;
						}
					// Done

					objRec.IsCalculated = true;
					// The object callback runs once per newly rated object, after its fields are
					// final.
					if (objRec.IsCalculated && m_objCalculated != null)
						m_objCalculated(this, objRec);
				}

				// Overall scoring
				if ((iCatalogType == (int)CatalogFamily.DIN || iCatalogType == (int)CatalogFamily.EN13508))
				{
					// Overall formulas run only for DIN and for EN13508 variants other than plain
					// EN, UK or Canada; they evaluate against m_System using the sums gathered
					// above.
					if (!(isEN13508_UK || isCanada) && !isEN)
						foreach (CatalogRatingObject cro in m_ratOverall)
						{
							FormulaParameter fp = new FormulaParameter(cro.TargetType);
							Parse(cro.Formula, fp);
							// The system evaluation passes 0 as state points.
							ScoreAndGrade sg = Evaluate(ScoreClassType.Default, fp, m_System, 0.0m);
							m_System[cro.Target_ID] = sg[cro.TargetType];
							m_System.IsCalculated = true;
						}
				}

				// The system callback also fires if m_System was flagged calculated before this
				// pass.
				if (m_System.IsCalculated && m_sysCalculated != null)
					m_sysCalculated(this, m_System);
			}
		}

		/// <summary>
		/// Maps peak and mean, as strings, through the service grade lists and returns the larger
		/// grade. Example: a peak grade of 3 and a mean grade of 4 return 4.
		/// </summary>
		private decimal WRCGrade(decimal peak, decimal mean)
		{
			decimal peakCheck = TranslateByList(peak.ToString(), "LC_ID_SERVICE_GRADE", false).m_grade.ToDecimal(4);
			decimal meanCheck = TranslateByList(mean.ToString(), "LC_ID_SERVICE_GRADE_MEAN", false).m_grade.ToDecimal(4);
			return peakCheck > meanCheck ? peakCheck : meanCheck;
		}


		#region Private methods

		private void RateDIN31051Type(ObjectRecord or, bool isATV143)
		{
			// Defects are processed in SortOrder so that the start of a continuous defect is seen
			// before its end; the comparer never returns 0.
			or.Defects.Sort((dr1, dr2) => dr1.SortOrder >= dr2.SortOrder ? 1 : -1);
			or.SysMaxScore = 0.0m;
			or.SysMaxGrade = 0.0m;
			or.SysDefCount = 0.0m;
			or.SysDefPeak = 0.0m;
			or.SysDefLength = 0.0m;
			// With ATV-M 143, grades are inverted so that lower is worse, and the object's maximum
			// grade starts at 5 and tracks the minimum.
			if (isATV143)
				or.SysMaxGrade = 5.0m;

			Dictionary<string, DefectRecord> listDefects = new Dictionary<string, DefectRecord>();

			foreach (DefectRecord dr in or.Defects)
			{
				CatalogRating rat = Select(m_ratDefects, dr, or.ConstructionType);
				if (rat == null)
				{
					dr.IsCalculated = true;
					continue;
				}

				// Defects with no matching rating, or one without grade and score, are only marked
				// calculated: they get no score, no callback and no HasScoring.
				if (String.IsNullOrEmpty(rat.Grade) && String.IsNullOrEmpty(rat.Score))
				{
					dr.IsCalculated = true;
					continue;
				}

				m_defGrade.Clear();
				Parse(rat.Grade, m_defGrade);
				ScoreAndGrade s = Evaluate(ScoreClassType.Default, m_defGrade, dr);

				if (isATV143)
				{
					// Inverted grade and score: an evaluated grade of 1 gives grade 4 and score 1,
					// while an evaluated grade of 4 gives grade 1 and score 301.
					dr.Grade = 5.0m - s.m_grade.ToDecimal(4);
					dr.Score = -100.0m*dr.Grade + 401;
					or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
					or.SysMaxGrade = Math.Min(or.SysMaxGrade, dr.Grade);
				}
				else
				{
					dr.Grade = s.m_grade.ToDecimal(4);
					// When the grade formula yields no score, the score is looked up from the
					// grade in the LC_ID_RATING_IS list.
					if (s.m_score.ToDecimal(4) == 0.0m)
						s = TranslateByList(dr.Grade, "LC_ID_RATING_IS", false);

					dr.Score = s.m_score.ToDecimal(4);
					or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
					or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.Grade);
				}

				// Continuous defects pair a start and an end record by number; the start is stored
				// and counted, and the end closes the pair.
				if (!String.IsNullOrEmpty(dr.ContinuousDefectNo))
				{
					DefectRecord drFound;
					if (!listDefects.TryGetValue(dr.ContinuousDefectNo, out drFound))
					{
						listDefects.Add(dr.ContinuousDefectNo, dr);
						if (dr.Grade > 0.0m)
							or.SysDefCount++;
					}
					else
					{
						// The start record's score and grade are zeroed after they have already
						// been counted in the object maximums and the defect count.
						drFound.Score = 0.0m;
						drFound.Grade = 0.0m;

						decimal totalLength = dr.Distance - drFound.Distance;
						if (dr.Grade > 0.0m)
							or.SysDefLength += totalLength;

						// Removing the number lets a later record with the same number open a new
						// pair.
						listDefects.Remove(dr.ContinuousDefectNo);
					}
				}
				else
					if (dr.Grade > 0.0m) or.SysDefCount++;

				// The defect callback runs before HasScoring and IsCalculated are set on the
				// defect.
				if (m_defCalculated != null)
					m_defCalculated(this, dr);

				dr.HasScoring = true;
				dr.IsCalculated = true;
			}
		}

		/// <summary>
		/// DAS rating scores each defect by grade times length, normalises the sum per 100 length
		/// units, and maps it to a grade on a log scale with RB4 and FS4 overrides.
		/// </summary>
		private void RateDASType(ObjectRecord or)
		{
			or.Defects.Sort((dr1, dr2) => dr1.SortOrder >= dr2.SortOrder ? 1 : -1);
			or.SysMaxScore = 0.0m;
			or.SysMaxGrade = 0.0m;
			or.SysDefCount = 0;
			or.SysDefLength = 0;

			Dictionary<string, DefectRecord> listDefects = new Dictionary<string, DefectRecord>();

			decimal defScore = 0;
			bool isRB4 = false, isFS4 = false;

			foreach (DefectRecord dr in or.Defects)
			{
				CatalogRating rat = Select(m_ratDefects, dr, or.ConstructionType);
				if (rat == null)
				{
					dr.IsCalculated = true;
					continue;
				}

				if (String.IsNullOrEmpty(rat.Grade) && String.IsNullOrEmpty(rat.Score))
				{
					dr.IsCalculated = true;
					continue;
				}

				// RB4 and FS4 are matched on the first three code characters of any rated defect,
				// whatever its grade.
				if (dr.Code.Length >= 3)
				{
					if (dr.Code.Substring(0, 3) == "RB4")
						isRB4 = true;					
					if (dr.Code.Substring(0, 3) == "FS4")
						isFS4 = true;					
				}

				m_defGrade.Clear();
				Parse(rat.Grade, m_defGrade);
				ScoreAndGrade s = Evaluate(ScoreClassType.Default, m_defGrade, dr);

				dr.Grade = s.m_grade.ToDecimal(4);
				// SysDefPeak keeps the highest grade seen, but it is not reset at the start of
				// this method.
				or.SysDefPeak = Math.Max(or.SysDefPeak, dr.Grade);

				if (!String.IsNullOrEmpty(dr.ContinuousDefectNo))
				{
					DefectRecord drFound;
					if (!listDefects.TryGetValue(dr.ContinuousDefectNo, out drFound))
					{
						listDefects.Add(dr.ContinuousDefectNo, dr);
						if (dr.Grade > 0.0m)
							or.SysDefCount++;
					}
					else
					{
						decimal totalLength = dr.Distance - drFound.Distance;
						if (dr.Grade > 0.0m)
						{
							// A continuous defect shorter than 1 counts as length 1. Example:
							// grade 3 over 0.4 gives a score of 3, and over 2.5 gives 7.5.
							if (totalLength >= 1.0m)
							{
								or.SysDefLength += totalLength;
								dr.Score = dr.Grade * totalLength;
							}
							else
							{
								or.SysDefLength += 1;
								dr.Score = dr.Grade * 1;
							}
							defScore += dr.Score;
							// The end record's score is copied onto the start record; the sum is
							// counted only once, through the end record.
							drFound.Score = dr.Score;
						}
						listDefects.Remove(dr.ContinuousDefectNo);
					}
				}
				else
					if (dr.Grade > 0.0m)
					{
						or.SysDefCount++;
						// A single-point defect scores its grade times one length unit.
						dr.Score = dr.Grade * 1;
						defScore += dr.Score;
					}

				if (m_defCalculated != null)
					m_defCalculated(this, dr);

				dr.HasScoring = true;
				dr.IsCalculated = true;
			}

			// SysDefMean holds the raw score sum, not a mean.
			or.SysDefMean = defScore;
			// SysMaxScore is the score sum per 100 units of section length; with a zero section
			// length it stays 0.
			if (or.SectionLength != 0)
				or.SysMaxScore = 100 * defScore / or.SectionLength;

			// The grade is 5 times log10(score + 1). Example: a score of 9 gives 5, and a score of
			// 99 gives 10.
			or.SysMaxGrade = 5 * (decimal)Math.Log10((double)(double)or.SysMaxScore + 1);
			// Any RB4 defect forces grade 10 regardless of the score.
			if (isRB4)
			{
				or.SysMaxGrade = 10;
				return;
			}

			// An FS4 defect raises the grade to at least 9; grades already at 9 or above fall
			// through to the cap.
			if (or.SysMaxGrade < 9 && isFS4)
			{
				or.SysMaxGrade = 9;
				return;
			}

			// Large scores are capped at grade 10.
			if (or.SysMaxGrade > 10)
				or.SysMaxGrade = 10;
		}
		#endregion
	}
}
