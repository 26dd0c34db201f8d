/*
 * Scores inspections of sections or nodes against a scoring standard and writes the resulting
 * grades, scores and statistics back into the user database. A public Evaluate call reaches
 * EvaluateBatch, which reads the object type from the last three letters of the standard name. It
 * then builds one lazy row query per kind of parent (inspections, assets, jobs, or the whole
 * project). Each query is read in pages of 1000 rows; every page is turned into ScoringData,
 * scored by the inherited EvaluateNew, and saved inside a connection-level transaction by the
 * matching Write method. The _scoringObjectType and _autoRollback fields carry state from
 * EvaluateBatch into the query builders and WriteNodeData, so they are only valid during one
 * batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Template;
using System.Data.Common;
using CalveFen.Api.FeatureInterfaces;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>
    /// Adds batched, database-backed entry points to the inherited Scoring class. It reads sections
    /// or nodes with their inspections and observations, and writes the scored values into the
    /// observation, statistic and inspection tables.
    /// </summary>
    public class AutoScoring : Scoring.Scoring
    {
        /// <summary>
        /// Passed as the first argument to every Translation call, together with a message key and
        /// a fallback text, so progress messages are looked up under this class name.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.ValvaRia.VX.LOGIC.AutoScoring";

        /// <summary>
        /// When true, WriteNodeData rolls back its transaction after each intermediate save and
        /// after the final save. Section batches set it to true for their duration and then restore
        /// the saved value.
        /// </summary>
        private bool _autoRollback;
        /// <summary>
        /// Last three characters of the standard name, set at the start of every EvaluateBatch
        /// call. The section filters read it when their queries run, so calling EvaluateBatch again
        /// on the same instance changes it for any query built afterwards.
        /// </summary>
        private string _scoringObjectType;

        /// <summary>
        /// Each new instance assigns CatalogProvider.CatalogDirectory, pointing it at the
        /// "Version4" folder under the application's catalog path, before any scoring happens.
        /// Rollback starts switched off.
        /// </summary>
        public AutoScoring()
        {
            CatalogProvider.CatalogDirectory = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, "Version4");
            _autoRollback = false;
        }

        /// <summary>
        /// Chains to the default constructor first, so the catalog directory is set, and then
        /// overwrites the rollback flag with the given value.
        /// </summary>
        public AutoScoring(bool autoRollback) : this ()
        {
            _autoRollback = autoRollback;
        }

        /// <summary>
        /// Scores one parent against the current project's user database. The result comes from
        /// EvaluateBatch, which returns true whenever it finishes without throwing.
        /// </summary>
        public bool Evaluate(EntityObject parent, string forStandard, string forStandardAlias, string fullCatalogName)
        {
            return Evaluate(parent, forStandard, forStandardAlias, fullCatalogName, WCProject.CurrentProject.UserDatabase);
        }

        /// <summary>
        /// Same as the single-parent form, but every parent in the sequence is sorted into its own
        /// query group before scoring.
        /// </summary>
        public bool Evaluate(IEnumerable<EntityObject> parent, string forStandard, string forStandardAlias, string fullCatalogName)
        {
            return Evaluate(parent, forStandard, forStandardAlias, fullCatalogName, WCProject.CurrentProject.UserDatabase);
        }

        /// <summary>
        /// Wraps the given context as f =&gt; f(dbContext), so every page of every query runs on
        /// this one context instead of going through UserDatabase.ExecuteFunc.
        /// </summary>
        public bool Evaluate(IEnumerable<EntityObject> parent, string forStandard, string forStandardAlias, string fullCatalogName, WCUSEREntities dbContext)
        {
            return EvaluateBatch(parent, forStandard, forStandardAlias, fullCatalogName, f => f(dbContext));
        }

        /// <summary>
        /// Wraps the single parent in a one-element array so it goes through the same batch path as
        /// a sequence.
        /// </summary>
        public bool Evaluate(EntityObject parent, string forStandard, string forStandardAlias, string fullCatalogName, UserDatabase userDatabase)
        {
            return this.EvaluateBatch(new[] { parent }, forStandard, forStandardAlias, fullCatalogName, userDatabase);
        }

        public bool Evaluate(IEnumerable<EntityObject> parents, string forStandard, string forStandardAlias, string fullCatalogName, UserDatabase userDatabase)
        {
            return this.EvaluateBatch(parents, forStandard, forStandardAlias, fullCatalogName, userDatabase);
        }

        /// <summary>
        /// Passes null as the catalog name, which EvaluateNew receives unchanged for every page.
        /// </summary>
        public bool Evaluate(EntityObject parent, string forStandard, string forStandardAlias, UserDatabase userDatabase)
        {
            return EvaluateBatch(new[] { parent }, forStandard, forStandardAlias, null, userDatabase);
        }

        /// <summary>
        /// Scores one page of a section query and saves it, returning how many rows the page held.
        /// EvaluateBatch uses that count to decide whether to fetch another page.
        /// </summary>
        private int EvaluateSectionBatch(WCUSEREntities dbContext, int skip, int take, Func<WCUSEREntities, IEnumerable<SectionInspectionResult>> sectionQuery, string forStandard, string forStandardAlias, string fullCatalogName)
        {
            // Three cases. With skip and take both below 1, the whole query is used. With skip
            // below 1, only the first take rows are read. Otherwise rows skip to skip+take-1 are
            // read; for example skip 2000 and take 1000 gives rows 2000 to 2999. The delegate
            // returns IEnumerable, so Skip and Take bind to LINQ to Objects and enumerate the
            // results from the start each time.
            var query = skip < 1
                ? (take < 1
                    ? sectionQuery(dbContext)
                    : sectionQuery(dbContext).Take(take))
                : sectionQuery(dbContext).Skip(skip).Take(take);

            // PrepareScoringData for sections returns an unmaterialised Select, so Count() on the
            // next line enumerates the page and builds the ScoringData objects.
            var scroingData = PrepareScoringData(query, forStandard);
            var evaluatedDataCount = scroingData.Count();
            // An empty page returns 0 before any scoring or saving. That 0 also ends the paging
            // loop in EvaluateBatch.
            if (evaluatedDataCount == 0) return evaluatedDataCount;

            var res = EvaluateNew(scroingData, forStandard, forStandardAlias, fullCatalogName);
            // Writes are done on the same context that produced the page, so the rows looked up by
            // primary key in WriteSectionData come from that context.
            SaveScoringSectionResults(res, dbContext);
            return evaluatedDataCount;
        }

        /// <summary>
        /// Adapts a UserDatabase to the delegate form by passing its ExecuteFunc, which is handed a
        /// per-page function taking a WCUSEREntities and returning the row count.
        /// </summary>
        private bool EvaluateBatch(IEnumerable<EntityObject> parents, string forStandard, string forStandardAlias, string fullCatalogName, UserDatabase userDatabase)
        {
            return this.EvaluateBatch(parents, forStandard, forStandardAlias, fullCatalogName, userDatabase.ExecuteFunc);
        }

        /// <summary>
        /// Main driver. It sets _scoringObjectType, builds the list of queries for the parent kinds
        /// present, and pages through each query in order, calling databaseFunc once per page. It
        /// always returns true when no exception is thrown.
        /// </summary>
        private bool EvaluateBatch(IEnumerable<EntityObject> parents, string forStandard, string forStandardAlias, string fullCatalogName, Func<Func<WCUSEREntities, int>, int> databaseFunc)
        {
            // Takes the last three characters of the standard name; for example a name ending in
            // "-NOD" gives "NOD". A name shorter than three characters makes Substring throw, and
            // a null name throws as well.
            _scoringObjectType = forStandard.Substring(forStandard.Length - 3);
            // Anything other than "NOD" is scored as sections. Later, "LAT" selects only LAT
            // sections and every other value selects the non-LAT sections.
            if (_scoringObjectType != "NOD")
            {
                // Each array is materialised once so that the Any checks, the later Length sum and
                // the query closures all see the same parents.
                var secinsps = parents.OfType<SECINSP>().ToArray();
                var sections = parents.OfType<SECTION>().ToArray();
                var jobs = parents.OfType<JOB>().ToArray();

                // The closures capture the arrays and build their query only when called with a
                // page's context. Because of that, the progress text is shown again for every
                // page.
                var sectionQueries = new List<Func<WCUSEREntities, IEnumerable<SectionInspectionResult>>>();
                if (secinsps.Any())
                {
                    sectionQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtWriteSecInspection", "Writing Section Inspection Data for Sections..."));
                        return GenerateSectionQuery(secinsps, dbContext, true);
                    });
                }

                if (sections.Any())
                {
                    sectionQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtWriteSecSection", "Writing Section Data for Sections..."));
                        return GenerateSectionQuery(sections, dbContext, true);
                    });
                }

                if (jobs.Any())
                {
                    sectionQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtWriteSecJob", "Writing Section Data for Jobs..."));
                        return GenerateSectionQuery(jobs, dbContext, true);
                    });
                }

                // If any parent is not a SECINSP, SECTION or JOB (a project object, for example),
                // a project-wide query is added. It covers every non-deleted inspection in the
                // context, in addition to any typed queries above.
                if (secinsps.Length + sections.Length + jobs.Length < parents.Count())
                {
                    sectionQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtWriteSecProject", "Writing Section Data for Project..."));
                        return GenerateSectionQuery(dbContext, true);
                    });
                }

                // Section writes never read this flag; the value passed to the constructor is
                // restored once the section batches are done, so later node batches keep it.
                var autoRollback = this._autoRollback;
                this._autoRollback = true;
                // Queries run one after another. A parent matched by more than one group, such as
                // a section that also belongs to a listed job, is scored and written once per
                // group.
                foreach (var sectionQuery in sectionQueries)
                {
                    var skip = 0;
                    var length = 0;
                    do
                    {
                        // Each page is a separate databaseFunc call. The lambda captures skip, so
                        // it reads the current offset, and every page fetches at most 1000 rows.
                        length = databaseFunc(dbContext => EvaluateSectionBatch(dbContext, skip, 1000, sectionQuery, forStandard, forStandardAlias, fullCatalogName));
                        // Paging stops when a page returns fewer than 1000 rows. For 2500 rows the
                        // calls return 1000, 1000 and 500. For exactly 1000 rows a second call
                        // returns 0, and that zero page does no writes.
                        skip += 1000;
                    } while (length >= 1000);
                }

                this._autoRollback = autoRollback;
            }
            else
            {
                // Node scoring mirrors the section path with node entities and node queries. Here
                // _autoRollback keeps the value given to the constructor, so WriteNodeData rolls
                // back when it is true.
                var nodinsps = parents.OfType<NODINSP>().ToArray();
                var nodes = parents.OfType<NODE>().ToArray();
                var jobs = parents.OfType<JOB>().ToArray();

                var nodeQueries = new List<Func<WCUSEREntities, IEnumerable<NodeInspectionResult>>>();
                if (nodinsps.Any())
                {
                    nodeQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Txt(CLASS_NAME, "txtWritingNodInspData", "Writing Node Inspection Data for Node..."));
                        return GenerateNodeQuery(nodinsps, dbContext, true);
                    });
                }

                if (nodes.Any())
                {
                    nodeQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Txt(CLASS_NAME, "txtWritingNodData", "Writing Node Data for Nodes..."));
                        return GenerateNodeQuery(nodes, dbContext, true);
                    });
                }

                if (jobs.Any())
                {
                    nodeQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Txt(CLASS_NAME, "txtWritingJobData", "Writing Node Data for Jobs..."));
                        return GenerateNodeQuery(jobs, dbContext, true);
                    });
                }

                if (nodinsps.Length + nodes.Length + jobs.Length < parents.Count())
                {
                    nodeQueries.Add(dbContext =>
                    {
                        this.ShowProgressText(Translation.Txt(CLASS_NAME, "txtWritingProjectData", "Writing Node Data for Project..."));
                        return GenerateNodeQuery(dbContext, true);
                    });
                }

                // As for sections, each node query is paged in blocks of 1000 until a short page
                // is returned.
                foreach (var nodeQuery in nodeQueries)
                {
                    var skip = 0;
                    var length = 0;
                    do
                    {
                        // The node page logic is written inline here instead of in a helper.
                        // Unlike EvaluateSectionBatch, it has no case for reading the query
                        // without a Take.
                        length = databaseFunc(dbContext =>
                        {
                            // The first page uses Take alone; later pages skip the rows already
                            // read. These are LINQ to Objects calls on the IEnumerable the
                            // delegate returns.
                            var query = skip == 0 ? nodeQuery(dbContext).Take(1000) : nodeQuery(dbContext).Skip(skip).Take(1000);

                            var scoringData = PrepareScoringData(query, forStandard);
                            var evaluatedDataCount = scoringData.Count;
                            if (evaluatedDataCount == 0) return evaluatedDataCount;

                            var res = this.EvaluateNew(scoringData, forStandard, forStandardAlias, fullCatalogName);
                            // Saving happens before Clear, so all results of the page are written
                            // first. Clear then empties the returned collection.
                            SaveScoringNodeResults(res, dbContext);
                            res.Clear();

                            return evaluatedDataCount;
                        });
                        skip += 1000;
                    } while (length >= 1000);
                }
            }

            // Failures show up as exceptions, never as a false result.
            return true;
        }

        /// <summary>
        /// Wraps WriteSectionData in a transaction on the context's own connection. It opens and
        /// closes that connection only if it found it closed.
        /// </summary>
        private void SaveScoringSectionResults(IEnumerable<ScoringResult> results, WCUSEREntities dbContext)
        {
            // Records whether this method opened the connection, so it closes only what it opened
            // and leaves a caller's open connection open.
            var closeConnection = dbContext.Connection.State == ConnectionState.Closed;
            if (closeConnection)
            {
                dbContext.Connection.Open();
            }

            // The transaction is begun on dbContext.Connection, so the SaveChanges calls inside
            // WriteSectionData run while it is active. Disposing the transaction without a commit
            // ends it without keeping the writes.
            using (var dbContextTransaction = dbContext.Connection.BeginTransaction())
            {
                WriteSectionData(dbContext, results, dbContextTransaction);

                // Commit runs only if the transaction still reports a connection that is open.
                // Otherwise the using block disposes it uncommitted.
                if (dbContextTransaction.Connection?.State == ConnectionState.Open)
                {
                    dbContextTransaction.Commit();
                }
            }

            if (closeConnection)
            {
                dbContext.Connection.Close();
            }
        }

        /// <summary>
        /// Node counterpart of SaveScoringSectionResults, with the same connection ownership and
        /// commit check. The write it wraps can roll back the transaction itself when _autoRollback
        /// is true.
        /// </summary>
        private void SaveScoringNodeResults(IEnumerable<ScoringResult> results, WCUSEREntities dbContext)
        {
            var closeConnection = dbContext.Connection.State == ConnectionState.Closed;
            if (closeConnection)
            {
                dbContext.Connection.Open();
            }

            using (var dbContextTransaction = dbContext.Connection.BeginTransaction())
            {
                WriteNodeData(dbContext, results, dbContextTransaction);

                if (dbContextTransaction.Connection?.State == ConnectionState.Open)
                {
                    dbContextTransaction.Commit();
                }
            }

            if (closeConnection)
            {
                dbContext.Connection.Close();
            }
        }

        /// <summary>
        /// Copies scored values onto the rows of one page. Observation grades and scores go to
        /// SECOBS, per-type statistics go to SECSTAT (updated or inserted), and the rate fields go
        /// to SECINSP. The changes are saved once at the end, and also after every 5001 inspections
        /// in a call.
        /// </summary>
        private void WriteSectionData(WCUSEREntities dbContext, IEnumerable<ScoringResult> scoringResults, DbTransaction dbContextTransaction)
        {
            var autosaveCounter = 0;
            // New statistic rows get sort orders after the number of SECSTAT rows already in the
            // database. With 40 existing rows the first new row gets 41, the next 42, and the
            // counter keeps rising across all inspections in this call.
            var sortOrderCounter = dbContext.SECSTAT.Count() + 1;
            // Counts the results up front for the progress bar. ShowProgress is only reached for
            // inspections that are found, so skipped ones do not advance it.
            this.StartProgress(scoringResults.Count());
            foreach (var scoringResult in scoringResults)
            {
                // Results whose inspection no longer exists in the context are skipped entirely:
                // no defects, statistics or rate fields are written for them.
                var inspection = dbContext.SECINSP.FirstOrDefault(x => x.INS_PK == scoringResult.PK);
                if (inspection == null) continue;

                foreach (var defect in scoringResult.Defects)
                {
                    // Each defect is matched to its observation row by primary key. Defects with
                    // no matching row are ignored.
                    var defectRow = dbContext.SECOBS.FirstOrDefault(x => x.OBS_PK == defect.PK);
                    if (defectRow == null) continue;

                    defectRow.OBS_GradeH = defect.GradeH;
                    defectRow.OBS_ScoreH = defect.ScoreH;
                    defectRow.OBS_GradeS = defect.GradeS;
                    defectRow.OBS_ScoreS = defect.ScoreS;
                    defectRow.OBS_GradeO = defect.GradeO;
                    defectRow.OBS_ScoreO = defect.ScoreO;
                    defectRow.OBS_RateValue = defect.RateValue;
                    // A null O2 value from scoring leaves the stored value unchanged instead of
                    // clearing it.
                    if (defect.O2_Value != null)
                    {
                        defectRow.OBS_O2_Value = defect.O2_Value;
                    }
                    // For sections the priority is written only when scoring marks it changed. The
                    // node path always writes it.
                    if (defect.IsPriorityChanged)
                    {
                        defectRow.OBS_Priority = defect.Priority;
                    }
                }

                // The inspection's existing statistic rows are loaded once. Each scored statistic
                // is then matched to them by type in memory, not with one query per statistic.
                var currentInspectionStats = dbContext.SECSTAT.Where(x => x.STA_Inspection_FK == inspection.INS_PK).ToArray();
                foreach (var statistic in scoringResult.Statistics)
                {
                    var statisticsRow = currentInspectionStats.FirstOrDefault(r => r.STA_Type == statistic.Type);
                    // No row of this type exists yet for the inspection, so one is created with a
                    // new key, linked to the inspection, and given the next sort order.
                    if (statisticsRow == null)
                    {
                        statisticsRow = new SECSTAT
                        {
                            STA_PK = Guid.NewGuid(),
                            STA_Inspection_FK = inspection.INS_PK,
                            STA_Type = statistic.Type,
                            STA_SortOrder = sortOrderCounter++
                        };
                        dbContext.SECSTAT.AddObject(statisticsRow);
                    }

                    statisticsRow.STA_Type = statistic.Type;
                    statisticsRow.STA_Template_REF = statistic.Template_REF;
                    statisticsRow.STA_ValuationMethod = statistic.ValuationMethod;
                    statisticsRow.STA_ValuationDate = statistic.ValuationDate;
                    statisticsRow.STA_DefectCount = statistic.DefectCount;
                    statisticsRow.STA_SurveyLength = statistic.SurveyLength;
                    statisticsRow.STA_InterimGradeAuto = statistic.InterimGradeAuto;
                    statisticsRow.STA_InterimScoreAuto = statistic.InterimScoreAuto;
                    statisticsRow.STA_FinalGradeAuto = statistic.FinalGradeAuto;
                    statisticsRow.STA_FinalScoreAuto = statistic.FinalScoreAuto;
                    statisticsRow.STA_TotalScore = statistic.TotalScore;
                    statisticsRow.STA_PeakScore = statistic.PeakScore;
                    statisticsRow.STA_MeanScore = statistic.MeanScore;
                    statisticsRow.STA_QuickScore = statistic.QuickScore;
                    statisticsRow.STA_FinalQuickScore = statistic.FinalQuickScore;
                    statisticsRow.STA_DefectGrade = statistic.DefectGrade;
                    statisticsRow.STA_HighestScore = statistic.HighestScore;
                    statisticsRow.STA_HighestGrade = statistic.HighestGrade;
                    statisticsRow.STA_AdditionScore = statistic.AdditionScore;
                    statisticsRow.STA_ValuationText = statistic.ValuationText;
                    statisticsRow.STA_ScoreFactor = statistic.ScoreFactor;
                    statisticsRow.STA_Catalog_REF = statistic.Catalog_REF;
                    statisticsRow.STA_Profile_REF = statistic.Profile_REF;
                    statisticsRow.STA_GradeScore1 = statistic.GradeScore1;
                    statisticsRow.STA_GradeScore2 = statistic.GradeScore2;
                    statisticsRow.STA_GradeScore3 = statistic.GradeScore3;
                    statisticsRow.STA_GradeScore4 = statistic.GradeScore4;
                    statisticsRow.STA_GradeScore5 = statistic.GradeScore5;
                    statisticsRow.STA_LoF = statistic.LoF;
                    statisticsRow.STA_CoF = statistic.CoF;
                    statisticsRow.STA_AverageGrade = statistic.AverageGrade;
                }

                // Section inspections receive INS_RateValue. The node path writes INS_Rate
                // instead.
                inspection.INS_RateManual = scoringResult.RateManual;
                inspection.INS_RateValue = scoringResult.RateValue;
                inspection.INS_RateText = scoringResult.RateText;
                inspection.INS_RateDate = scoringResult.RateDate;
                inspection.INS_HighestGrade = scoringResult.HighestGrade;

                // The pre-increment makes the intermediate save happen on the 5001st inspection,
                // after which the counter restarts. SaveChanges(false) saves without accepting the
                // changes in the context.
                if (++autosaveCounter > 5000)
                {
                    dbContext.SaveChanges(false);
                    autosaveCounter = 0;
                }

                this.ShowProgress();
            }

            // Final save for whatever the intermediate saves did not cover. It also runs when
            // every result was skipped.
            dbContext.SaveChanges(false);

            this.EndProgress();
        }

        /// <summary>
        /// Writes node scoring results like WriteSectionData does, with three differences: sort
        /// orders for some new statistic types come from the template, intermediate saves come
        /// every 2501 inspections, and the transaction is rolled back after each save when
        /// _autoRollback is true.
        /// </summary>
        private void WriteNodeData(WCUSEREntities dbContext, IEnumerable<ScoringResult> scoringResults, DbTransaction dbContextTransaction)
        {
            var autosaveCounter = 0;
            // Same fallback numbering as for sections, based on the count of NODSTAT rows plus
            // one.
            var sortOrderCounter = dbContext.NODSTAT.Count() + 1;
            this.StartProgress(scoringResults.Count());

            List<TemplateValueListItem> templateSortItems = null; //used to sort the inserted statistic items corretly

            // The ordinal indexes come from the underlying template: its "grid_n_statistics" view,
            // the column bound to STA_TYPE, and the value list that column names. If any link in
            // that chain is missing, templateSortItems stays null and every new row uses the
            // counter.
            if (this.UnderlayingTemplate.HasValue)
            {
                var wcTemplate = XmlTemplates.GetWCTemplate(this.UnderlayingTemplate.Value);
                if (wcTemplate != null)
                {
                    var gridView = wcTemplate.Views.FirstOrDefault(t => t.Name == "grid_n_statistics");
                    // The bound property name is compared in upper case, so any casing of STA_TYPE
                    // matches.
                    var tplCol = gridView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "STA_TYPE");

                    if (!string.IsNullOrEmpty(tplCol?.ValueListName))
                    {
                        var valueList = wcTemplate.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);
                        if (valueList != null)
                        {
                            templateSortItems = valueList.Items;
                        }
                    }
                }
            }

            // Results whose node inspection is not found are skipped without advancing progress,
            // the same as in the section path.
            foreach (var scoringResult in scoringResults)
            {
                var inspection = dbContext.NODINSP.FirstOrDefault(x => x.INS_PK == scoringResult.PK);
                if (inspection == null) continue;

                foreach (var defect in scoringResult.Defects)
                {
                    var defectRow = dbContext.NODOBS.FirstOrDefault(x => x.OBS_PK == defect.PK);
                    if (defectRow == null) continue;

                    defectRow.OBS_GradeH = defect.GradeH;
                    defectRow.OBS_ScoreH = defect.ScoreH;
                    defectRow.OBS_GradeS = defect.GradeS;
                    defectRow.OBS_ScoreS = defect.ScoreS;
                    defectRow.OBS_GradeO = defect.GradeO;
                    defectRow.OBS_ScoreO = defect.ScoreO;
                    // Priority is copied for every matched node defect, whatever its changed flag.
                    defectRow.OBS_Priority = defect.Priority;
                    defectRow.OBS_RateValue = defect.RateValue;

                    if (defect.O2_Value != null)
                    {
                        defectRow.OBS_O2_Value = defect.O2_Value;
                    }
                }

                var currentInspectionStats = dbContext.NODSTAT.Where(x => x.STA_Inspection_FK == inspection.INS_PK).ToArray();
                foreach (var statistic in scoringResult.Statistics)
                {
                    var statisticsRow = currentInspectionStats.FirstOrDefault(r => r.STA_Type == statistic.Type);
                    if (statisticsRow == null)
                    {
                        statisticsRow = new NODSTAT
                        {
                            STA_PK = Guid.NewGuid(),
                            STA_Inspection_FK = inspection.INS_PK,
                            STA_Type = statistic.Type
                        };

                        if (templateSortItems != null)
                        {
                            // Only statistic types starting with "STR" or "OPE" take their sort
                            // order from the template list. Every other type uses the running
                            // counter.
                            if(statistic.Type.StartsWith("STR") || statistic.Type.StartsWith("OPE"))
                            {
                                // FirstOrDefault on the projected int gives 0 when the type is not
                                // in the list. An ordinal index of 0 or less falls back to the
                                // counter; for example an index of 3 gives sort order 3.
                                int sorIndex = templateSortItems.Where(r => r.Key == statistic.Type).Select(r => r.OrdinalIndex).FirstOrDefault();
                                if (sorIndex > 0)
                                {
                                    statisticsRow.STA_SortOrder = sorIndex;
                                }
                                else
                                {
                                    //when the value does not exist in template, then we just use the next number
                                    statisticsRow.STA_SortOrder = sortOrderCounter++;
                                }
                            }
                            else
                            {
                                statisticsRow.STA_SortOrder = sortOrderCounter++;
                            }
                        }
                        else
                        {
                            statisticsRow.STA_SortOrder = sortOrderCounter++;
                        }

                        dbContext.NODSTAT.AddObject(statisticsRow);
                    }

                    statisticsRow.STA_Type = statistic.Type;
                    statisticsRow.STA_Template_REF = statistic.Template_REF;
                    statisticsRow.STA_ValuationMethod = statistic.ValuationMethod;
                    statisticsRow.STA_ValuationDate = statistic.ValuationDate;
                    statisticsRow.STA_DefectCount = statistic.DefectCount;
                    statisticsRow.STA_SurveyLength = statistic.SurveyLength;
                    statisticsRow.STA_InterimGradeAuto = statistic.InterimGradeAuto;
                    statisticsRow.STA_InterimScoreAuto = statistic.InterimScoreAuto;
                    statisticsRow.STA_FinalGradeAuto = statistic.FinalGradeAuto;
                    statisticsRow.STA_FinalScoreAuto = statistic.FinalScoreAuto;
                    statisticsRow.STA_TotalScore = statistic.TotalScore;
                    statisticsRow.STA_PeakScore = statistic.PeakScore;
                    statisticsRow.STA_MeanScore = statistic.MeanScore;
                    statisticsRow.STA_QuickScore = statistic.QuickScore;
                    statisticsRow.STA_FinalQuickScore = statistic.FinalQuickScore;
                    statisticsRow.STA_DefectGrade = statistic.DefectGrade;
                    statisticsRow.STA_HighestScore = statistic.HighestScore;
                    statisticsRow.STA_HighestGrade = statistic.HighestGrade;
                    statisticsRow.STA_AdditionScore = statistic.AdditionScore;
                    statisticsRow.STA_ValuationText = statistic.ValuationText;
                    statisticsRow.STA_ScoreFactor = statistic.ScoreFactor;
                    statisticsRow.STA_Catalog_REF = statistic.Catalog_REF;
                    statisticsRow.STA_Profile_REF = statistic.Profile_REF;
                    statisticsRow.STA_GradeScore1 = statistic.GradeScore1;
                    statisticsRow.STA_GradeScore2 = statistic.GradeScore2;
                    statisticsRow.STA_GradeScore3 = statistic.GradeScore3;
                    statisticsRow.STA_GradeScore4 = statistic.GradeScore4;
                    statisticsRow.STA_GradeScore5 = statistic.GradeScore5;
                    statisticsRow.STA_LoF = statistic.LoF;
                    statisticsRow.STA_CoF = statistic.CoF;
                    statisticsRow.STA_AverageGrade = statistic.AverageGrade;
                }

                inspection.INS_RateManual = scoringResult.RateManual;
                inspection.INS_RateText = scoringResult.RateText;
                inspection.INS_RateDate = scoringResult.RateDate;
                inspection.INS_HighestGrade = scoringResult.HighestGrade;
                // Node inspections store the result's Rate in INS_Rate and do not write
                // INS_RateValue.
                inspection.INS_Rate = scoringResult.Rate;

                // The intermediate save fires on the 2501st inspection. With _autoRollback set,
                // the transaction from SaveScoringNodeResults is rolled back right after that
                // save.
                if (++autosaveCounter > 2500)
                {
                    dbContext.SaveChanges(false);
                    if (_autoRollback) dbContextTransaction.Rollback();

                    autosaveCounter = 0;
                }

                this.ShowProgress();
            }

            dbContext.SaveChanges(false);
            // With _autoRollback set, the last save is rolled back too, so the commit check in
            // SaveScoringNodeResults sees the state left by this rollback.
            if (_autoRollback) dbContextTransaction.Rollback();

            this.EndProgress();
        }

        /// <summary>
        /// Builds section and inspection pairs for one parent of any supported kind. The section
        /// filter is a Func, not an expression, so for the SECTION, JOB and project cases Where and
        /// Join bind to LINQ to Objects and run in memory over the sections read from the context.
        /// </summary>
        private IEnumerable<SectionInspectionResult> GenerateSectionQuery(EntityObject parent, WCUSEREntities dbContext, bool silent = false)
        {
            // LAT scoring keeps only LAT sections and every other type keeps only non-LAT
            // sections. Both cases drop sections whose OBJ_Deleted is set.
            Func<SECTION, bool> sectionConditions = _scoringObjectType == "LAT"
                ? sec => sec.OBJ_Type == "LAT" && !sec.OBJ_Deleted.HasValue
                : sec => sec.OBJ_Type != "LAT" && !sec.OBJ_Deleted.HasValue;

            switch (parent)
            {
                // A single inspection is attached first if detached, so its SECTION navigation can
                // be read through this context. It is returned as a one-item list with no type or
                // deleted filter.
                case SECINSP secinspParent:
                    {
                        if (secinspParent.EntityState == System.Data.Entity.EntityState.Detached)
                        {
                            dbContext.Attach(secinspParent);
                        }

                        if (!silent)
                        {
                            this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecInspection", "Preparing Section Inspection Data for Section [{0}]...", secinspParent.INS_Key));
                        }

                        return new List<SectionInspectionResult> { new SectionInspectionResult { Section = secinspParent.SECTION, Inspection = secinspParent } };
                    }
                    // Pairs the filtered sections with the non-deleted inspections of this one
                    // section. If the section fails the type filter, the result is empty.
                    case SECTION secParent:
                  {
                      if (!silent)
                      {
                          this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecSection", "Preparing Section Data for Section [{0}]...", secParent.OBJ_Key));
                      }

                      return
                          dbContext.SECTION.Where(sectionConditions)
                              .Join(
                                  dbContext.SECINSP.Where(x => x.INS_Section_FK == secParent.OBJ_PK && x.INS_Deleted == null),
                                  r1 => r1.OBJ_PK,
                                  r2 => r2.INS_Section_FK,
                                  (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
                  }
                    // Pairs filtered sections with every non-deleted inspection that references
                    // this job.
                    case JOB jobParent:
                        {
                            if (!silent)
                            {
                                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecJob", "Preparing Section Data for Job [{0}]...", jobParent.JOB_Key));
                            }

                            return
                                dbContext.SECTION.Where(sectionConditions)
                                    .Join(
                                        dbContext.SECINSP.Where(x => x.INS_Job_FK == jobParent.JOB_PK && x.INS_Deleted == null),
                                        r1 => r1.OBJ_PK,
                                        r2 => r2.INS_Section_FK,
                                        (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
                        }
                }

                // A parent of any other kind falls through to the project query. The PROJECT cast
                // is inside the progress call, so it only runs when not silent, and a non-project
                // parent then throws there.
                if (!silent)
                {
                    this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecProject", "Preparing Section Data for Project [{0}]...", ((PROJECT)parent).PRJ_Key));
                }

                // No project key is used here: the query pairs all filtered sections with every
                // non-deleted inspection in the context.
                return
                    dbContext.SECTION.Where(sectionConditions)
                        .Join(
                            dbContext.SECINSP.Where(x => x.INS_Deleted == null),
                            r1 => r1.OBJ_PK,
                            r2 => r2.INS_Section_FK,
                            (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
            }

        /// <summary>
        /// Attaches each detached inspection to the context before its SECTION navigation is read.
        /// The given inspections are used as they are, with no LAT or deleted filter.
        /// </summary>
        private IEnumerable<SectionInspectionResult> GenerateSectionQuery(IEnumerable<SECINSP> parents, WCUSEREntities dbContext, bool silent = false)
        {
            foreach (var parent in parents)
            {
                if (parent.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    dbContext.Attach(parent);
                }
            }

            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecInspection", "Preparing Section Inspection Data for Inspections..."));
            }

            // ToList builds the pairs immediately, so the paging in EvaluateBatch works over this
            // fixed list.
            return parents.Select(inspection => new SectionInspectionResult { Section = inspection.SECTION, Inspection = inspection }).ToList();
        }

        /// <summary>
        /// Returns the same LAT or non-LAT filter as the inline one in the single-parent overload.
        /// It reads _scoringObjectType when called, so it must run after EvaluateBatch sets that
        /// field.
        /// </summary>
        private Func<SECTION, bool> GetSectionConditions()
        {
            return _scoringObjectType == "LAT"
                ? sec => sec.OBJ_Type == "LAT" && !sec.OBJ_Deleted.HasValue
                : sec => sec.OBJ_Type != "LAT" && !sec.OBJ_Deleted.HasValue;
        }

        /// <summary>
        /// Pairs filtered sections with the non-deleted inspections of the given sections. The keys
        /// go into a set, so duplicate parents do not repeat rows.
        /// </summary>
        private IEnumerable<SectionInspectionResult> GenerateSectionQuery(IEnumerable<SECTION> parents, WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecSection", "Preparing Section Data for Sections..."));
            }

            // The set is built once per call to this overload. EvaluateBatch calls the overload
            // again for every page, so the set is rebuilt each time.
            HashSet<Guid> pks = new HashSet<Guid>(parents.Select(x => x.OBJ_PK));

            return
                dbContext.SECTION.Where(GetSectionConditions())
                    .Join(
                        dbContext.SECINSP.Where(x => pks.Contains(x.INS_Section_FK) && x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Section_FK,
                        (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
        }

        /// <summary>
        /// Same shape as the section overload, but inspections are matched by their job key instead
        /// of their section key.
        /// </summary>
        private IEnumerable<SectionInspectionResult> GenerateSectionQuery(IEnumerable<JOB> parents, WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecJob", "Preparing Section Data for Jobs..."));
            }

            // The set holds nullable Guids because INS_Job_FK is nullable, so Contains compares
            // values of the same type. Inspections with no job never match.
            HashSet<Guid?> pks = new HashSet<Guid?>(parents.Select(x => x.JOB_PK).Cast<Guid?>());

            return
                dbContext.SECTION.Where(GetSectionConditions())
                    .Join(
                        dbContext.SECINSP.Where(x => pks.Contains(x.INS_Job_FK) && x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Section_FK,
                        (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
        }

        /// <summary>
        /// Project-wide query: every section that passes the type filter, paired with each of its
        /// non-deleted inspections.
        /// </summary>
        private IEnumerable<SectionInspectionResult> GenerateSectionQuery(WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepSecProject", "Preparing Section Data for Project..."));
            }

            return
                dbContext.SECTION.Where(GetSectionConditions())
                    .Join(
                        dbContext.SECINSP.Where(x => x.INS_Deleted == null),
                    r1 => r1.OBJ_PK,
                    r2 => r2.INS_Section_FK,
                    (r1, r2) => new SectionInspectionResult { Section = r1, Inspection = r2 });
        }

        /// <summary>
        /// Pairs the given node inspections with their nodes. Unlike the section path, it re-reads
        /// them through the context by key and drops inspections that are deleted or whose node is
        /// deleted.
        /// </summary>
        private IEnumerable<NodeInspectionResult> GenerateNodeQuery(IEnumerable<NODINSP> parent, WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepNodInspection", "Preparing Node Inspection Data for Node ..."));
            }

            HashSet<Guid> pks = new HashSet<Guid>(parent.Select(p => p.INS_PK));

            // The node filter here is a lambda written inline, not a Func variable, so the Where
            // and Join calls stay on the context's queryable sets.
            return
                dbContext.NODE.Where(x => x.OBJ_Deleted == null)
                    .Join(
                        dbContext.NODINSP.Where(x => pks.Contains(x.INS_PK) && x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Node_FK,
                        (r1, r2) => new NodeInspectionResult { Node = r1, Inspection = r2 });
        }

        /// <summary>
        /// Pairs non-deleted nodes from the given set with their non-deleted inspections. The key
        /// set is built before the progress text, but that order changes nothing.
        /// </summary>
        private IEnumerable<NodeInspectionResult> GenerateNodeQuery(IEnumerable<NODE> parent, WCUSEREntities dbContext, bool silent = false)
        {
            HashSet<Guid> pks = new HashSet<Guid>(parent.Select(p => p.OBJ_PK));

            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepNodNode", "Preparing Node Data for Nodes..."));
            }

            return
                dbContext.NODE.Where(x => x.OBJ_Deleted == null)
                    .Join(
                        dbContext.NODINSP.Where(x => pks.Contains(x.INS_Node_FK) && x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Node_FK,
                        (r1, r2) => new NodeInspectionResult { Node = r1, Inspection = r2 });
        }

        /// <summary>
        /// Pairs non-deleted nodes with the non-deleted inspections of the given jobs.
        /// </summary>
        private IEnumerable<NodeInspectionResult> GenerateNodeQuery(IEnumerable<JOB> parent, WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepNodJob", "Preparing Node Data for Jobs..."));
            }

            // OfType<Guid?> keeps every job key here, since each boxed Guid is also a Guid?. The
            // set matches the nullable INS_Job_FK type.
            HashSet<Guid?> pks = new HashSet<Guid?>(parent.Select(p => p.JOB_PK).OfType<Guid?>());

            return
                dbContext.NODE.Where(x => x.OBJ_Deleted == null)
                    .Join(
                        dbContext.NODINSP.Where(x => pks.Contains(x.INS_Job_FK) && x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Node_FK,
                        (r1, r2) => new NodeInspectionResult { Node = r1, Inspection = r2 });
        }

        /// <summary>
        /// Project-wide node query: every non-deleted node paired with each of its non-deleted
        /// inspections.
        /// </summary>
        private IEnumerable<NodeInspectionResult> GenerateNodeQuery(WCUSEREntities dbContext, bool silent = false)
        {
            if (!silent)
            {
                this.ShowProgressText(Translation.Msg(CLASS_NAME, "txtPrepNodProject", "Preparing Node Data for Project..."));
            }

            return
                dbContext.NODE.Where(x => x.OBJ_Deleted == null)
                    .Join(
                        dbContext.NODINSP.Where(x => x.INS_Deleted == null),
                        r1 => r1.OBJ_PK,
                        r2 => r2.INS_Node_FK,
                        (r1, r2) => new NodeInspectionResult { Node = r1, Inspection = r2 });
        }

        /// <summary>
        /// One row of a section join. PrepareScoringData reads the asset fields from Section and
        /// the inspection fields and observations from Inspection.
        /// </summary>
        private class SectionInspectionResult
        {
            public SECTION Section { get; set; }

            public SECINSP Inspection { get; set; }
        }

        /// <summary>
        /// Node counterpart of SectionInspectionResult. The node side also supplies the parts and
        /// entries used for scoring.
        /// </summary>
        private class NodeInspectionResult
        {
            public NODE Node { get; set; }

            public NODINSP Inspection { get; set; }
        }

        /// <summary>
        /// Maps section and inspection pairs to the ScoringData input of the scoring engine.
        /// Observations with OBS_Deleted set are left out, and the rest are ordered by SortOrder.
        /// </summary>
        private IEnumerable<ScoringData> PrepareScoringData(IEnumerable<SectionInspectionResult> sectionInspections, string forStandard)
        {
            // When the standard name contains "VSA-20", RetainIncidence is filled from
            // OBJ_SectionType instead of OBJ_RetainIncidence. A null standard name counts as not
            // matching.
            var isNewVSAKEK = forStandard?.Contains("VSA-20") ?? false;

            // Not materialised here. Each enumeration of the result runs the projection again and
            // reads SECOBS through the navigation property.
            return
                sectionInspections.Select(
                    sectionInspection =>
                    new ScoringData
                    {
                        Asset = new ScoringAssetData
                        {
                            PK = sectionInspection.Section.OBJ_PK,
                            Material = sectionInspection.Section.OBJ_Material,
                            SoilType = sectionInspection.Section.OBJ_SoilType,
                            GroundWater = sectionInspection.Section.OBJ_GroundWater,
                            RetainIncidence = isNewVSAKEK ? sectionInspection.Section.OBJ_SectionType : sectionInspection.Section.OBJ_RetainIncidence,
                            Surface = sectionInspection.Section.OBJ_Surface,
                            ConstructionDate = sectionInspection.Section.OBJ_ConstructionDate,
                            Drainage = sectionInspection.Section.OBJ_Drainage,
                            WasteWaterType = sectionInspection.Section.OBJ_WasteWaterType,
                            ProtectionArea = sectionInspection.Section.OBJ_ProtectionArea,
                            Usage = sectionInspection.Section.OBJ_Usage,
                            LiningType = sectionInspection.Section.OBJ_LiningType,
                            DataState = sectionInspection.Section.OBJ_DataState,
                            Shape = sectionInspection.Section.OBJ_Shape,
                            Key = sectionInspection.Section.OBJ_Key,
                            Size1 = sectionInspection.Section.OBJ_Size1,
                            SortOrder = sectionInspection.Section.OBJ_SortOrder,
                            Type = sectionInspection.Section.OBJ_Type,
                            CoF = sectionInspection.Section.OBJ_CoF,
                            PipeLength = sectionInspection.Section.OBJ_PipeLength,
                            PipeCount = sectionInspection.Section.OBJ_PipeCount,
                            Length = sectionInspection.Section.OBJ_Length,
                            Situation = sectionInspection.Section.OBJ_Situation
                        },
                        Inspection = new ScoringInspectionData
                        {
                            PK = sectionInspection.Inspection.INS_PK,
                            Control = sectionInspection.Inspection.INS_Control,
                            Catalog_REF = sectionInspection.Inspection.INS_Catalog_REF,
                            Completed = sectionInspection.Inspection.V_INS_Completed,
                            Abandoned = sectionInspection.Inspection.V_INS_Abandoned,
                            InspectedLength = sectionInspection.Inspection.INS_InspectedLength,
                            StatDrainCoeff = sectionInspection.Inspection.INS_StatDrainCoeff,
                            StatHydraulicCoeff = sectionInspection.Inspection.INS_StatHydraulicCoeff,
                            StatWaterCoeff = sectionInspection.Inspection.INS_StatWaterCoeff,
                            StatStatePoints = sectionInspection.Inspection.INS_StatStatePoints,
                            IsImperial = sectionInspection.Inspection.INS_IsImperial
                        },
                        Defects = sectionInspection.Inspection.SECOBS
                            .Where(t => !t.OBS_Deleted.HasValue)
                            .Select(o => new ScoringDefectData
                            {
                                PK = o.OBS_PK,
                                CD_Code1 = o.OBS_CD_Code1,
                                OpCode = o.OBS_OpCode,
                                ClockPos1 = o.OBS_ClockPos1,
                                ClockPos2 = o.OBS_ClockPos2,
                                Q1_Value = o.OBS_Q1_Value,
                                Q2_Value = o.OBS_Q2_Value,
                                Q3_Value = o.OBS_Q3_Value,
                                O1_Value = o.OBS_O1_Value,
                                O2_Value = o.OBS_O2_Value,
                                O3_Value = o.OBS_O3_Value,
                                AtJoint = o.OBS_AtJoint,
                                Memo = o.OBS_Memo,
                                SortOrder = o.OBS_SortOrder,
                                Char1 = o.OBS_Char1,
                                Char2 = o.OBS_Char2,
                                CodeTypeFlags = o.OBS_CodeTypeFlags,
                                RateValue = o.OBS_RateValue,
                                Distance = o.OBS_Distance,
                                MaterialChange = o.OBS_MaterialChange
                            })
                            .OrderBy(t => t.SortOrder).ToList()
                    });
        }

        /// <summary>
        /// Node counterpart of the section mapping. It adds depth to invert, run-off, observation
        /// depth and part type, plus non-deleted parts and entries, and returns a materialised
        /// list.
        /// </summary>
        private List<ScoringData> PrepareScoringData(IEnumerable<NodeInspectionResult> nodeInspections, string forStandard)
        {
            // Same standard-name test as for sections, but it swaps in OBJ_NodeType for
            // RetainIncidence.
            var isNewVSAKEK = forStandard?.Contains("VSA-20") ?? false;

            // ToList runs the projection once, so the Count and EvaluateNew calls in EvaluateBatch
            // work on the same objects.
            return
                nodeInspections.Select(
                    nodeInspection =>
                    new ScoringData
                    {
                        Asset = new ScoringAssetData
                        {
                            PK = nodeInspection.Node.OBJ_PK,
                            Material = nodeInspection.Node.OBJ_Material,
                            SoilType = nodeInspection.Node.OBJ_SoilType,
                            GroundWater = nodeInspection.Node.OBJ_GroundWater,
                            RetainIncidence = isNewVSAKEK ? nodeInspection.Node.OBJ_NodeType : nodeInspection.Node.OBJ_RetainIncidence,
                            Surface = nodeInspection.Node.OBJ_Surface,
                            ConstructionDate = nodeInspection.Node.OBJ_ConstructionDate,
                            Drainage = nodeInspection.Node.OBJ_Drainage,
                            WasteWaterType = nodeInspection.Node.OBJ_WasteWaterType,
                            ProtectionArea = nodeInspection.Node.OBJ_ProtectionArea,
                            Usage = nodeInspection.Node.OBJ_Usage,
                            LiningType = nodeInspection.Node.OBJ_LiningType,
                            DataState = nodeInspection.Node.OBJ_DataState,
                            Shape = nodeInspection.Node.OBJ_Shape,
                            Key = nodeInspection.Node.OBJ_Key,
                            Size1 = nodeInspection.Node.OBJ_Size1,
                            SortOrder = nodeInspection.Node.OBJ_SortOrder,
                            Type = nodeInspection.Node.OBJ_Type,
                            CoF = nodeInspection.Node.OBJ_CoF,
                            DepthToInvert = nodeInspection.Node.OBJ_DepthToInvert,
                            Situation = nodeInspection.Node.OBJ_Situation
                        },
                        Inspection = new ScoringInspectionData
                        {
                            PK = nodeInspection.Inspection.INS_PK,
                            Control = nodeInspection.Inspection.INS_Control,
                            Catalog_REF = nodeInspection.Inspection.INS_Catalog_REF,
                            Completed = nodeInspection.Inspection.V_INS_Completed,
                            Abandoned = nodeInspection.Inspection.V_INS_Abandoned,
                            InspectedLength = nodeInspection.Inspection.INS_InspectedLength,
                            StatDrainCoeff = nodeInspection.Inspection.INS_StatDrainCoeff,
                            StatHydraulicCoeff = nodeInspection.Inspection.INS_StatHydraulicCoeff,
                            StatWaterCoeff = nodeInspection.Inspection.INS_StatWaterCoeff,
                            StatStatePoints = nodeInspection.Inspection.INS_StatStatePoints,
                            IsImperial = nodeInspection.Inspection.INS_IsImperial,
                            RunOff = nodeInspection.Inspection.INS_RunOff
                        },
                        Defects = nodeInspection.Inspection.NODOBS
                            .Where(t => !t.OBS_Deleted.HasValue)
                            .Select(o => new ScoringDefectData
                            {
                                PK = o.OBS_PK,
                                CD_Code1 = o.OBS_CD_Code1,
                                OpCode = o.OBS_OpCode,
                                ClockPos1 = o.OBS_ClockPos1,
                                ClockPos2 = o.OBS_ClockPos2,
                                Q1_Value = o.OBS_Q1_Value,
                                Q2_Value = o.OBS_Q2_Value,
                                Q3_Value = o.OBS_Q3_Value,
                                O1_Value = o.OBS_O1_Value,
                                O2_Value = o.OBS_O2_Value,
                                O3_Value = o.OBS_O3_Value,
                                AtJoint = o.OBS_AtJoint,
                                Memo = o.OBS_Memo,
                                SortOrder = o.OBS_SortOrder,
                                Char1 = o.OBS_Char1,
                                Char2 = o.OBS_Char2,
                                CodeTypeFlags = o.OBS_CodeTypeFlags,
                                RateValue = o.OBS_RateValue,
                                Distance = o.OBS_Distance,
                                Depth = o.OBS_Depth,
                                PartType = o.OBS_PartType,
                                MaterialChange = o.OBS_MaterialChange
                            }).OrderBy(t => t.SortOrder)
                            .ToList(),
                        Parts = nodeInspection.Node.NODPART
                            .Where(p => !p.NOP_Deleted.HasValue)
                            .Select(p => new ScoringPartData {
                                Condition = p.NOP_Condition,
                                FrameFit = p.NOP_FrameFit,
                                Height = p.NOP_Height,
                                InsertType = p.NOP_InsertType,
                                Number = p.NOP_Number,
                                Sealing = p.NOP_Sealing,
                                Type = p.NOP_Type
                            })
                            .ToList(),
                        Entries = nodeInspection.Node.NODENTRY
                            .Where(e => !e.NOE_Deleted.HasValue)
                            .Select(e => new ScoringEntryData
                            {
                                PipeCondition = e.NOE_PipeCondition,
                                Type = e.NOE_Type
                            })
                            .ToList()
                    }).ToList();
        }
    }
}
