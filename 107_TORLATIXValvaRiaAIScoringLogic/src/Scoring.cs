/*
 * Compares the newest AI inspection of each non-deleted section with its newest non-AI reference
 * inspection, stores a per-section score on the section and writes a JSON report of the run. Score
 * opens one user database action, resets the shared report, scores the sections one by one with
 * progress callbacks and saves the changes before SaveReport writes the file. Each reference
 * observation is paired with AI observations inside a distance window, and its best code match
 * counts toward the section's average. Code totals, missing reference codes and per-code scores
 * build up in the same report across all sections.
 */
using TORLATIX.ValvaRia.AIScoring.Model;
using TORLATIX.ValvaRia.Data.EF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.AIScoring.Logic
{
    public class Scoring
    {
        /// <summary>
        /// Half-width of the inclusive distance window used to pair observations: a distance of
        /// 10.0 pairs with anything from 9.8 to 10.2.
        /// </summary>
        private const decimal DELTA_DISTANCE = (decimal)0.2;

        /// <summary>
        /// Replaced at the start of each Score call and filled by the scoring methods, so
        /// SaveReport writes only the latest run.
        /// </summary>
        private Report report;

        public void Score(Action reportProgress, Action<int> initProgress)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                report = new Report();

                var sections = context.SECTION.Where(sec => sec.OBJ_Deleted == null).ToList();
                // Called once with the section count before any reportProgress call. One progress
                // call follows each section, including sections skipped for lacking inspections.
                initProgress.Invoke(sections.Count);

                foreach (var section in sections)
                {
                    ScoreSection(section, context);
                    reportProgress.Invoke();
                }

                // Persists in one save all OBJ_Spare15 values set by ScoreSection.
                context.SaveChanges(false);
            });

            // Runs after the database action returns, so the report holds every scored section.
            SaveReport();           
        }

        private void SaveReport()
        {
            var reportPath = System.IO.Path.Combine(WCProject.CurrentProject.ProjectPath, @"Module\AI");
            System.IO.Directory.CreateDirectory(reportPath);
            // The timestamp has one-second resolution, so two runs within the same second produce
            // the same file name.
            var reportFileName = System.IO.Path.Combine(reportPath, $"report_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}.json");

            System.IO.File.WriteAllText(reportFileName, JsonConvert.SerializeObject(this.report));
        }

        private void ScoreSection(SECTION section, WCUSEREntities context)
        {
            // Newest first, so the first AI and the first non-AI inspection met in the loop are
            // the latest of each kind.
            var insps = context.SECINSP.Where(insp => insp.INS_Section_FK == section.OBJ_PK && insp.INS_Deleted == null).OrderByDescending(insp => insp.INS_StartDate).ToList();

            SECINSP refInsp = null, secInsp = null;
            foreach (var insp in insps)
            {
                if (insp.V_INS_AI && secInsp == null)
                {
                    secInsp = insp;
                }
                if (!insp.V_INS_AI && refInsp == null)
                {
                    refInsp = insp;
                }
            }

            // A section without both kinds is left unchanged and stays out of the report.
            if (refInsp == null || secInsp == null) return;

            var insScore = ScoreInspection(refInsp, secInsp, context);
            section.OBJ_Spare15 = (decimal)insScore;
            var key = section.OBJ_Key;

            // Only the first section with a given key enters Scores. Later duplicates, and
            // sections with an empty key, still get OBJ_Spare15.
            if (!string.IsNullOrEmpty(key) && !report.Scores.ContainsKey(key))
            {
                report.Scores.Add(key, insScore);
            }
        }

        private List<SECOBS> LoadObservations(SECINSP insp, WCUSEREntities context)
        {
            return context.SECOBS.Where(obs => obs.OBS_Inspection_FK == insp.INS_PK && obs.OBS_Deleted == null).ToList();
        }

        private double ScoreInspection(SECINSP refInsp, SECINSP secInsp, WCUSEREntities context)
        { 
            var obsListRef = LoadObservations(refInsp, context);
            var obsListAI = LoadObservations(secInsp, context);

            // Reference observations with no AI observation within DELTA_DISTANCE are counted per
            // code in MissingReferenceCodes.
            FindMissingObservations(obsListRef, obsListAI);

            foreach (var obs in obsListRef)
            {
                if (report.TotalCodesRef.ContainsKey(obs.OBS_OpCode))
                {
                    report.TotalCodesRef[obs.OBS_OpCode]++;
                }
                else
                {
                    report.TotalCodesRef.Add(obs.OBS_OpCode, 1);
                }
            }

            foreach (var obs in obsListAI)
            {
                if (report.TotalCodesAI.ContainsKey(obs.OBS_OpCode))
                {
                    report.TotalCodesAI[obs.OBS_OpCode]++;
                }
                else
                {
                    report.TotalCodesAI.Add(obs.OBS_OpCode, 1);
                }
            }

            // The AI list goes first, so the reference observations drive the average.
            return CompareObservations(obsListAI, obsListRef);
        }

        private void AddMissingObservation(SECOBS obs)
        {
            if (report.MissingCodes.ContainsKey(obs.OBS_OpCode))
            {
                report.MissingCodes[obs.OBS_OpCode].Count++;
            }
            else
            {
                report.MissingCodes.Add(obs.OBS_OpCode, new Report.ReportCode { Count = 1, Code = obs.OBS_OpCode, Score = 0 });
            }
        }

        private void AddMissingRefObservation(SECOBS obs)
        {
            if (report.MissingReferenceCodes.ContainsKey(obs.OBS_OpCode))
            {
                report.MissingReferenceCodes[obs.OBS_OpCode].Count++;
            }
            else
            {
                report.MissingReferenceCodes.Add(obs.OBS_OpCode, new Report.ReportCode { Count = 1, Code = obs.OBS_OpCode, Score = 0 });
            }
        }

        /// <summary>
        /// For each B (reference) observation, takes the best ScoreObsCodes result among A
        /// observations in the distance window, or 0 when none is in range. Returns the mean over
        /// B, or 0 for an empty B. Example: one match scoring 1.0 and one with no AI neighbour give
        /// 0.5.
        /// </summary>
        private double CompareObservations(List<SECOBS> obsListA, List<SECOBS> obsListB)
        {

            double totalScore = 0;

            foreach (var obsB in obsListB)
            {
                List<double> scores = new List<double>();

                foreach (var obsA in obsListA)
                {
                    if (IsInValidDistance(obsB, obsA))
                    {
                        scores.Add(ScoreObsCodes(obsB.OBS_OpCode, obsA.OBS_OpCode));
                    }
                }

                double max =0;
                if (scores.Count > 0)
                {
                    max = scores.Max();
                }

                // Keeps the summed best score and a count per code, so Score divided by Count
                // gives that code's average.
                if (report.ObservationScores.ContainsKey(obsB.OBS_OpCode))
                {
                    report.ObservationScores[obsB.OBS_OpCode].Score += max;
                    report.ObservationScores[obsB.OBS_OpCode].Count ++;
                }
                else
                {
                    report.ObservationScores.Add(obsB.OBS_OpCode, new Report.ReportCode { Code = obsB.OBS_OpCode, Count = 1, Score = max });
                }

                totalScore += max;
            }

            if (obsListB.Count > 0)
            {
                totalScore /= obsListB.Count;
            }

            return totalScore;
        }
        /// <summary>
        /// Returns the share of codeA's characters that match codeB from the start up to the first
        /// mismatch. For example, "BAB" against "BAC" gives 2/3, against "BA" also 2/3, and
        /// identical codes give 1. The result is in the range 0 to 1.
        /// </summary>
        private double ScoreObsCodes(string codeA, string codeB)
        {
            double score = 0;

            var charsA = codeA.ToArray();
            var charsB = codeB.ToArray();

            for (int i = 0; i < charsA.Length; i++)
            {
                if (i < charsB.Length)
                {
                    if (charsA[i] != charsB[i]) break;
                    score += 1;
                }
            }

            // An empty codeA scores 0 instead of dividing by zero.
            if (charsA.Length > 0)
            {
                score /= charsA.Length;
            }
            else
            {
                score = 0;
            }
            return score;
        }

        private bool IsInValidDistance(SECOBS a, SECOBS b)
        {
            // Both bounds are inclusive and the test is symmetric, so swapping the arguments gives
            // the same result.
            return (a.OBS_Distance >= (b.OBS_Distance - DELTA_DISTANCE) && a.OBS_Distance <= (b.OBS_Distance + DELTA_DISTANCE));
        }

        /// <summary>
        /// Records each A observation that has no B observation in the window. The inner search
        /// stops at the first hit.
        /// </summary>
        private void FindMissingObservations(List<SECOBS> obsListA, List<SECOBS> obsListB)
        {
            foreach (var obsA in obsListA)
            {
                bool exists = false;
                foreach (var obsB in obsListB)
                {
                    if (IsInValidDistance(obsA, obsB))
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    AddMissingRefObservation(obsA);
                }
            }
        }
    }
}
