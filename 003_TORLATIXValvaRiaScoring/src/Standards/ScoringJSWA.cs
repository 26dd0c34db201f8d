/*
 * Rates an object from its defect records. Defects with a code and a Quant3 value are grouped by
 * the class number parsed from Quant3. Within each group the codes are tallied by their fourth
 * character, and the totals divided by the drainage count give the H, S and O ratios. Those
 * ratios, together with flags for BROA, DEF*, GAPA and a PVC material, pick a hydraulic class
 * letter. That letter is combined with the highest COR* and SLS* letters into per-letter counts
 * that decide Grade and OperatingQuick. Rate runs this calculation, then FinalizeObjectScoring,
 * then raises the object event.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
	public class ScoringJSWA : ScoringBase
	{
		#region ToRemove

		public override string OldName { get { return "RateDIN31051Type"; } }

		internal override ScoringStandardMethod ScoringMethod => ScoringStandardMethod.JSWA;

		internal override void ModifyObjectRecord(ObjectRecord objectRecord, ScoringData scoringData)
		{
			// A null pipe count is written as 0.
			objectRecord["Drainage"] = scoringData.Asset.PipeCount.GetValueOrDefault();
		}
		#endregion ToRemove

		#region Rate

		/// <summary>
		/// The record fields are filled by ProceedScoring before FinalizeObjectScoring runs, so
		/// listeners of the object event see the finished values.
		/// </summary>
		public override void Rate(ObjectRecord or)
		{
			ProceedScoring(or);

			//вобщем обсчиталося

			#region округление данных

			FinalizeObjectScoring(or);

			#endregion округление данных

			RaiseEvent_ObjectCalculated(or);
		}

		public override void Rate(ObjectRecord or, DefectRecord dr)
		{
			ProceedScoring(or, dr);
		}

		private void ProceedScoring(ObjectRecord or, DefectRecord dr)
		{
		}
		/// <summary>
		/// Применяет JSWA к объекту
		/// </summary>
		private void ProceedScoring(ObjectRecord or)
		{
			// These totals are cleared first so that a repeated Rate on the same record does not
			// build on earlier values; SysMaxScore, SysMaxGrade and SysDefLength are not written
			// again below.
			ResetCalculationMembers();

			or.SysMaxScore = 0;
			or.SysMaxGrade = 0;
			or.SysDefCount = 0;
			or.SysDefLength = 0;

			string[] classes;

			//количество дефектов соответствующих условий
			int isA = 0, isB = 0, isC = 0;
			//количество сумм дефектов
			int isAs = 0, isBS = 0, isCS = 0;
			string strVar, strRes;
			// A missing or non-numeric drain system value becomes 0, which later leaves H, S and O
			// at zero.
			int drainage = Scoring.ConvertToInt(or.BasicConditionDrainSystem, 0);
			// These four flags collect results across all groups, while isA, isB and isC restart
			// for each group.
			bool isDef = false, isGap = false;
			string isCom = "";
			string isLev = "";
			string gsHydraulicClassXX = "";
			decimal H, S, O;
			H = 0; S = 0; O = 0;
			Dictionary<string, List<DefectRecord>> dicDR = new Dictionary<string, List<DefectRecord>>();

			//заполняем коллекцию дефектов для дальнейших вычислений
			foreach (var item in or.Defects)
			{
				if (!string.IsNullOrEmpty(item.Code))
				{
					// Only defects with both a code and a non-empty Quant3 take part; the others
					// keep their HasScoring and IsCalculated values untouched.
					if (!string.IsNullOrEmpty(item.Quant3?.ToString() ?? ""))
					{
						item.HasScoring = true;
						classes = (item.Quant3?.ToString() ?? "").Split('-');
						// The group key is the part after the first hyphen when there is one,
						// trimmed and with every J removed: "J2-J3" gives "3" and "J4" gives "4";
						// a resulting "0" is folded into group "1".
						if (classes.Length > 1)
						{
							classes[0] = classes[1].Trim().Replace("J", "");
						}
						else
						{
							classes[0] = classes[0].Trim().Replace("J", "");
						}
						if (classes[0] == "0") classes[0] = "1";
						if (dicDR.ContainsKey(classes[0]))
						{
							dicDR[classes[0]].Add(item);
						}
						else
						{
							dicDR.Add(classes[0], new List<DefectRecord>() { item });
						}
					}
				}
			}

			//выполняем вычисления
			for (int i = 0; i < dicDR.Count; i++)
			{
				isA = 0; isB = 0; isC = 0;
				strRes = "";
				DefectRecord dr = null;
				foreach (var item in dicDR.ElementAt(i).Value)
				{
					if (dr == null)
					{
						dr = item;
					}
					// Padding with four spaces keeps Substring(3, 1) in range for codes shorter
					// than four characters; for "AB" the fourth character is a space, so that code
					// counts toward no letter.
					strVar = item.Code + "    ";

					if (item.Code == "BROA" || item.Code.StartsWith("DEF") == true)
					{
						isDef = true;
					}

					// GAPA ends the scan of its group at once, so defects after it in that group
					// are not tallied, not reported by event and not marked calculated.
					if (item.Code == "GAPA")
					{
						strRes = "A";
						isGap = true;
						break;
					}

					if (item.Code.StartsWith("COR") == true)
					{
						// For COR* and SLS* codes the letter kept is the one string.Compare ranks
						// highest, so CORA followed by CORC leaves "C"; these codes are not added
						// to the A/B/C counts.
						if (string.IsNullOrEmpty(isCom))
						{
							isCom = strVar.Substring(3, 1);
						}
						else
						{
							if (string.Compare(strVar.Substring(3, 1), isCom) > 0)
							{
								isCom = strVar.Substring(3, 1);
							}
						}
					}
					else if (item.Code.StartsWith("SLS") == true)
					{
						if (string.IsNullOrEmpty(isLev))
						{
							isLev = strVar.Substring(3, 1);
						}
						else
						{
							if (string.Compare(strVar.Substring(3, 1), isLev) > 0)
							{
								isLev = strVar.Substring(3, 1);
							}
						}
					}
					else
					{
						if (strVar.Substring(3, 1) == "A")
						{
							isA++;
						}
						else if (strVar.Substring(3, 1) == "B")
						{
							isB++;
						}
						else if (strVar.Substring(3, 1) == "C")
						{
							isC++;
						}
					}

					RaiseEvent_DefectCalculated(item);

					item.IsCalculated = true;
				}

				// Only the first defect of the group gets PsrJSWA, with a taking precedence over b
				// and b over c; a group with no A/B/C counts and no GAPA leaves it unchanged.
				if (string.IsNullOrEmpty(strRes))
				{
					if (isA > 0)
					{
						dr.PsrJSWA = "a";
					}
					else if (isB > 0)
					{
						dr.PsrJSWA = "b";
					}
					else if (isC > 0)
					{
						dr.PsrJSWA = "c";
					}
				}
				else
				{
					dr.PsrJSWA = strRes;
				}

				isAs += isA;
				isBS += isB;
				isCS += isC;
			}



			//считаем значения H,S,O
			if (drainage >= 1)
			{
				// Ratios are per drain: with drainage 10, one A-type and three B-type defects give
				// H = 0.1 and S = 0.3, and H + S = 0.4 then selects class A below.
				H = (decimal)isAs / (decimal)drainage;
				S = (decimal)isBS / (decimal)drainage;
				O = (decimal)isCS / (decimal)drainage;
			}

			//класс гидравлического состояния
			if (isDef == true || or.Material == "PVC")
			{
				gsHydraulicClassXX = "A";
			}
			else if (isGap == true)
			{
				gsHydraulicClassXX = "A";
			}
			else if (H >= 0.2M || (H + S) >= 0.4M)
			{
				gsHydraulicClassXX = "A";
			}
			else if ((H > 0 && H < 0.2M) || (S > 0 && (H + S) < 0.4M) || ((H + S + O) >= 0.6M))
			{
				// The checks run in order, so class B is reached only when H < 0.2 and H + S <
				// 0.4; class C needs O-type defects alone with O under 0.6, and anything else,
				// including all ratios zero, gives an empty class.
				gsHydraulicClassXX = "B";
			}
			else if ((H == 0 && S == 0 && O > 0 && O < 0.6M))
			{
				gsHydraulicClassXX = "C";
			}
			else gsHydraulicClassXX = "";

			// System-wide result
			or.SysDefCount = isAs + isBS + isCS;
			// The ratios are stored as percentages, so H = 0.1 is stored as 10.
			or.GradeCountH = H * 100;
			or.GradeCountS = S * 100;
			or.GradeCountO = O * 100;

			// Each score count tallies how many of the three results (hydraulic class, COR letter,
			// SLS letter) carry that letter, so each lies between 0 and 3; HydraulicTotal counts
			// the empty ones.
			or.ScoreCountH = 0;
			if (gsHydraulicClassXX == "A") or.ScoreCountH += 1;
			if (isCom == "A") or.ScoreCountH += 1;
			if (isLev == "A") or.ScoreCountH += 1;

			or.ScoreCountS = 0;
			if (gsHydraulicClassXX == "B") or.ScoreCountS += 1;
			if (isCom == "B") or.ScoreCountS += 1;
			if (isLev == "B") or.ScoreCountS += 1;

			or.ScoreCountO = 0;
			if (gsHydraulicClassXX == "C") or.ScoreCountO += 1;
			if (isCom == "C") or.ScoreCountO += 1;
			if (isLev == "C") or.ScoreCountO += 1;

			or.HydraulicTotal = 0;
			if (gsHydraulicClassXX == "") or.HydraulicTotal += 1;
			if (isCom == "") or.HydraulicTotal += 1;
			if (isLev == "") or.HydraulicTotal += 1;

			or.HydraulicQuick = gsHydraulicClassXX;

			or.StructuralQuick = "";

			if (or.ScoreCountH == 0 && or.ScoreCountS == 0 && or.ScoreCountO == 0)
			{
				// Branch order decides the grade: no hits give grade 5, and only O hits give grade
				// 4. One H hit, or two or more S hits, give grade 2 before the H >= 2 test is
				// reached, so H = 2 with S = 2 gives grade 2. Two or more H hits with fewer than
				// two S hits give grade 1.
				or.Grade = 5;
				or.OperatingQuick = "-";
			}
			else if (or.ScoreCountH == 0 && or.ScoreCountS == 0 && or.ScoreCountO != 0)
			{
				or.Grade = 4;
				or.OperatingQuick = "-";
			}
			else if (or.ScoreCountH == 1 || or.ScoreCountS >= 2)
			{
				or.Grade = 2;
				or.OperatingQuick = "II";
			}
			else if (or.ScoreCountH == 0 && or.ScoreCountS >= 1)
			{
				or.Grade = 3;
				or.OperatingQuick = "III";
			}
			else if (or.ScoreCountH >= 2)
			{
				or.Grade = 1;
				or.OperatingQuick = "I";
			}
			else
			{
				or.Grade = 1;
				or.OperatingQuick = "-";
			}
		}
		#endregion Rate
	}
}
