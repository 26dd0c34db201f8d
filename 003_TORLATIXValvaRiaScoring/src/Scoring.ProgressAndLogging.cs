/*
 * Scores inspection data by inspection catalog and gives the scoring class its progress and
 * logging callbacks, its section, lateral and node filter sets, and a lookup from material key to
 * construction type for each scoring standard. The public EvaluateNew groups scoring data by
 * inspection catalog reference and picks a path for each group from the saved scoring method. That
 * path is either the older Evaluate or the private EvaluateNew, which builds an evaluator for the
 * catalog and rates each object record. While that evaluator runs, its object-calculated event
 * calls ShowProgress, so progress listeners get one step per rated object. HasValidScoring caches
 * the catalog keys found in ScoringMatrix the first time it needs them.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using TORLATIX.ValvaRia.Scoring.Standards;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {
        #region Public properties

        /// <summary>
        /// The OnProgress property also exposes this event field, and assigning that property
        /// replaces every subscribed handler instead of adding one.
        /// </summary>
        public event AutoScoring_OnProgress m_onProgress;

        /// <summary>
        /// Reading returns the combined delegate; null means no listener, and each progress helper
        /// below checks for that before invoking.
        /// </summary>
        public AutoScoring_OnProgress OnProgress
        {
            get { return m_onProgress; }
            set { m_onProgress = value; }
        }

        /// <summary>
        /// Same pattern as the progress event: assigning OnLogging overwrites all existing logging
        /// handlers.
        /// </summary>
        public event AutoScoring_OnLogging m_onLogging;

        public AutoScoring_OnLogging OnLogging
        {
            get { return m_onLogging; }
            set { m_onLogging = value; }
        }

        /// <summary>
        /// The setter stores the caller's set reference without copying, so later changes to that
        /// set are seen here; null is stored as given.
        /// </summary>
        public HashSet<Guid> SectionFilter
        {
            get { return m_sectionFilter; }
            set { m_sectionFilter = value; }
        }

        public HashSet<Guid> LateralFilter
        {
            get { return m_lateralFilter; }
            set { m_lateralFilter = value; }
        }

        public HashSet<Guid> NodeFilter
        {
            get { return m_nodeFilter; }
            set { m_nodeFilter = value; }
        }

        #endregion Public properties

        #region Private methods

        /// <summary>
        /// Resolves a material key to a construction type and display caption. It looks the key up
        /// in the profile's material value list, and the current scoring standard decides how the
        /// item's construction value is used; if the profile, the key, the list or the item is
        /// missing, both outputs keep Unknown and "unknown".
        /// </summary>
        private void GetConstructionType(string material, out ConstructionType construction, out string caption)
        {
            // Initialize output parameters.
            construction = ConstructionType.Unknown;
            caption = "unknown";

            // Ensure relevant objects and parameters are available.
            if (m_scoringProfile == null || string.IsNullOrEmpty(material))
            {
                return;
            }

            // Find the material value list in the profile.
            var materialValueList = m_scoringProfile.ValueLists.FirstOrDefault(x => x.Name == "LC_ID_MATERIAL");
            if (materialValueList == null)
            {
                return;
            }

            // Find the specific item in the value list using the provided material key
            var materialItem = materialValueList.Items.Where(r => r.Key == material).FirstOrDefault();

            // Map scoring standards to specific construction types
            switch (m_scoringStandard)
            {
                case "EN13508_DWA-M149":
                case "EN13508_DWA-M149-2013":
                case "EN13508_ISYBAU-2006":
                case "EN13508_ISYBAU-2013":
                case "EN13508_ISYBAU-2017":
                case "EN13508_VSA":
                case "EN13508_VSA-2019":
                case "EN13508_AUSTRIA":
                case "EN13508_CROATIA":
                case "EN13508_HRV-CROATIA":
                case "EN13508_SLOVENIA":
                case "EN13508_QUICKVIEW":
                case "EN13508_HUNGARY":
                case "EN13508_DWA-M149-NRW":
                case "EN13508_NEN13508-2-2020":
                case "EN13508_UKRAINE":
                    // Cast the construction type
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        // Adjust the construction type if necessary
                        if (construction != ConstructionType.ENFlexBendMaterial)
                        {
                            construction = ConstructionType.ENInflexBendMaterial;
                        }
                        // m_scoringCatalog is dereferenced here and in every branch below, so it
                        // must be non-null whenever a material item is found.
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                case "DIN31051_ATV-M143":
                case "DIN31051_ISYBAU-96":
                case "DIN31051_ISYBAU-2001":
                case "CUSTOM_WELLATOR":
                    if (materialItem != null)
                    {
                        // DIN-based and WELLATOR standards ignore the item's construction and keep
                        // Undefined; only the caption is taken.
                        construction = ConstructionType.Unknown;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                // This branch and the WRC, NZPIM, WSA, DAS and JSWA branches below take the item's
                // construction unchanged, together with its caption.
                case "BRAREZA_PACP-4":
                case "BRAREZA_PACP-6":
                case "BRAREZA_PACP-6m":
                case "BRAREZA_PACP-6M":
                case "BRAREZA_MACP-6":
                case "BRAREZA_MACP-6m":
                case "BRAREZA_MACP-6M":
                case "BRAREZA_LACP-6":
                case "BRAREZA_LACP-6m":
                case "BRAREZA_LACP-6M":
                case "BRAREZA_PACP-7":
                case "BRAREZA_MACP-7":
                case "BRAREZA_LACP-7":
                case "BRAREZA_PACP-7m":
                case "BRAREZA_PACP-7M":
                case "BRAREZA_MACP-7m":
                case "BRAREZA_MACP-7M":
                case "BRAREZA_LACP-7m":
                case "BRAREZA_LACP-7M":
                    // Cast the construction type
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;

                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }


                    break;
                case "WRC_MSCC-3":
                case "WRC_MSCC-4":
                case "WRC_MSCC-5":
                case "WRC_MSCC-5-INDIA":
                case "WRC_MSCC-4-DOMESTIC-DRAIN-CODES":
                case "WRC_MSCC-4-ISRAEL":
                case "WRC_MSCC-5-DOMESTIC-DRAIN-CODES":
                case "EN13508_ENGLISH-2021":
                case "WRC_MSCC-3-HK":
                case "WRC_MSCC-4-HK":
                case "WRC_MSCC-5-HK":
                case "WRC_MSCC-4-PUB":
                case "WRC_MSCC-5-PUB":
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                case "NZPIM_NZPIM-2006-3":
                case "NZPIM_NZPIM-2019-4":
                case "DDMS_CD535":
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                case "WSA_05-2006":
                case "WSA_05-2008":
                case "WSA_2013":
                case "WSA_2020":
                case "WSA_05-2008-QUU":
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                case "DAS_DANDAS":
                case "DAS_DAS-4":
                case "DAS_DAS-5":
                case "DAS_DAS-5-REHAB":
                case "DAS_DANDAS-2-6":
                case "DAS_DANDAS-LITE":
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
                case "JSWA_CUSTOM":
                    if (materialItem != null)
                    {
                        construction = (ConstructionType)materialItem.Construction;
                        caption = materialItem.Value.Get(m_scoringCatalog.Id);
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns a value into nullable: Format(false, 3.5m) gives null and Format(true, 3.5m) gives
        /// 3.5.
        /// </summary>
        private static decimal? Format(bool expression, decimal value) => !expression ? (decimal?)null : value;

        #endregion Private methods

        #region Protected methods

        /// <summary>
        /// Sends the text with a count of 0; it reads the same field that OnProgress wraps.
        /// </summary>
        protected void ShowProgressText(string text)
        {
            if (this.m_onProgress != null)
            {
                this.m_onProgress(this, "ShowProgressText", text, 0);
            }
        }

        /// <summary>
        /// Keeps the maximum so that EndProgress later reports the same total that was announced
        /// here.
        /// </summary>
        protected void StartProgress(int maxCount)
        {
            m_maxCount = maxCount;

            if (OnProgress != null)
            {
                OnProgress(this, "StartProgress", null, m_maxCount);
            }
        }

        protected void EndProgress()
        {
            if (OnProgress != null)
            {
                OnProgress(this, "EndProgress", null, m_maxCount);
            }
        }

        /// <summary>
        /// The count of 1 is a single step toward the total given to StartProgress.
        /// </summary>
        protected void ShowProgress()
        {
            if (OnProgress != null)
            {
                OnProgress(this, "ShowProgress", null, 1);
            }
        }

        /// <summary>
        /// Called without text, it still raises the event, with an empty message.
        /// </summary>
        protected void WriteLogging(string text = "")
        {
            if (OnLogging != null)
            {
                OnLogging(this, "LOG", text);
            }
        }

        #endregion Protected methods

        #region Private methods

        private void Evaluator_DefectCalculated(object sender, DefectRecord record)
        {
        }

        /// <summary>
        /// Each object record the evaluator reports as calculated advances progress by one step.
        /// </summary>
        private void Evaluator_ObjectCalculated(object sender, ObjectRecord record)
        {
            ShowProgress();
        }

        private void Evaluator_SystemCalculated(object sender, SystemRecord record)
        {
        }

        #endregion Private methods

        #region Logging

        /// <summary>
        /// Gets a logger for type T and the component on every call; a level outside the four
        /// listed cases is dropped without logging.
        /// </summary>
        internal static void Log<T>(LogLevel logLevel, string message, VXComponent vxComponent = VXComponent.ValvaRiaScoring)
        {
            var logger = TORLATIX.Core.Logs.Logger.Get<T>(vxComponent);
            switch (logLevel)
            {
                case LogLevel.Debug:
                    logger.Debug(message);
                    break;
                case LogLevel.Info:
                    logger.Info(message);
                    break;
                case LogLevel.Warning:
                    logger.Warning(message);
                    break;
                case LogLevel.Error:
                    logger.Error(message);
                    break;
            }
        }

        /// <summary>
        /// Forwards the exception and message, which defaults to empty, to the logger's exception
        /// method.
        /// </summary>
        internal static void Log<T>(Exception exception, string message = "", VXComponent vxComponent = VXComponent.ValvaRiaScoring)
        {
            Logger.Get<T>(vxComponent).Exception(exception, message);
        }

        #endregion Logging

        #region scoring evaluation by new methodology

        /// <summary>
        /// A catalog whose saved method uses the new scoring is always valid; with no saved method,
        /// or with the old-method flag set, validity depends on whether ScoringMatrix lists the
        /// catalog.
        /// </summary>
        public bool HasValidScoring(Guid inspectionCatalogPk)
        {
            var savedScoringMethod = ScoringCatalogSelector.Load().GetMethodForInspectionCatalogPk(inspectionCatalogPk);
            if (savedScoringMethod == null || savedScoringMethod.UseOldScoringMethod)
            {
                // The list is built only once; after that, changes to ScoringMatrix are not seen.
                // Each matrix value is turned into a string and parsed as a Guid, so a value that
                // is not in Guid form throws FormatException here.
                _scoringMatrixValidCatalogPks = _scoringMatrixValidCatalogPks ?? ScoringMatrix.Values.SelectMany(advancedItems => advancedItems.Select(advancedItem => Guid.Parse(Convert.ToString(advancedItem.Value)))).ToList();
                return _scoringMatrixValidCatalogPks.Contains(inspectionCatalogPk);
            }

            return true;
        }

        /// <summary>
        /// Returns true at the first key that passes; an empty sequence returns false.
        /// </summary>
        public bool HasValidScoring(IEnumerable<Guid> inspectionCatalogPks)
        {
            foreach (var inspectionCatalogPk in inspectionCatalogPks)
            {
                if (HasValidScoring(inspectionCatalogPk))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scores one catalog group with the saved method. It loads the catalog, picks a profile,
        /// creates the evaluator, builds and rates object records, and turns each record into a
        /// node or section result.
        /// </summary>
        private List<ScoringResult> EvaluateNew(IEnumerable<ScoringData> parent, ScoringCatalogSelectorMethod methodSelector)
        {
            var ret = new List<ScoringResult>();
            // Taken once, so every result from this run carries the same valuation date.
            var valuationDate = DateTime.Now;

            // get catalog
            WCCatalog wCCatalog = CatalogProvider.GetWCCatalog(methodSelector.CatalogPk);
            if (wCCatalog == null)
            {
                Log<Scoring>(LogLevel.Error, $"Catalog with PK {methodSelector.CatalogPk} not found.");
                return ret;
            }

            // get catalog profile
            var scoringStandard = wCCatalog.BaseStandard + "_" + wCCatalog.CustomStandard;
            // The style comes from the first supported identifier; when there is none, null is
            // passed.
            var styleFlags = new CatalogStyleFlags(wCCatalog.SupportedIdentifiers.FirstOrDefault()?.Style);
            // Because && binds tighter than ||, this picks the first profile that is either
            // (ScoredSpecified and Scored) or IsStart, and otherwise the first profile.
            var profile = wCCatalog.Profiles.FirstOrDefault(t => t.ScoredSpecified && t.Scored || t.IsStart) ?? wCCatalog.Profiles.FirstOrDefault();
            if (profile == null)
            {
                profile = wCCatalog.Profiles.FirstOrDefault();
            }

            ScoringBase evaluator = ScoringBase.New(methodSelector, wCCatalog, profile);
            // Handlers are attached before records are generated and rated, so ShowProgress fires
            // while rating is under way.
            evaluator.DefectCalculated += new Evaluator_DefectCalculated(Evaluator_DefectCalculated);
            evaluator.ObjectCalculated += new Evaluator_ObjectCalculated(Evaluator_ObjectCalculated);
            evaluator.SystemCalculated += new Evaluator_SystemCalculated(Evaluator_SystemCalculated);
            evaluator.MergeMultipleRatings = methodSelector.MergeMultipleRatings;

            // calculate
            List<ObjectRecord> objectRecords = evaluator.GenerateObjectRecords(parent, methodSelector.CalculateDefectLength, methodSelector.CalculateDefectDensity);
            foreach (var item in objectRecords)
            {
                evaluator.Rate(item);
            }

            // Node catalogs produce node results; every other object type produces section
            // results.
            if (wCCatalog.ObjectType == ObjectType.Node)
            {
                objectRecords.ForEach(objectRecord => ret.Add(GetNodeScoringResult(methodSelector.CatalogPk, profile.Id, null, scoringStandard, styleFlags, objectRecord, valuationDate)));
            }
            else
            {
                objectRecords.ForEach(objectRecord => ret.Add(GetSectionScoringResult(methodSelector.CatalogPk, profile.Id, null, scoringStandard, styleFlags, objectRecord, valuationDate)));
            }

            // calculate overall grading
            evaluator.RaiseEvent_SystemCalculated();
            objectRecords.Clear();

            // Removing with a fresh delegate instance works because delegate equality compares the
            // target and the method, so these lines detach the handlers added above.
            evaluator.DefectCalculated -= new Evaluator_DefectCalculated(Evaluator_DefectCalculated);
            evaluator.ObjectCalculated -= new Evaluator_ObjectCalculated(Evaluator_ObjectCalculated);
            evaluator.SystemCalculated -= new Evaluator_SystemCalculated(Evaluator_SystemCalculated);

            return ret;
        }

        /// <summary>
        /// Groups the data by inspection catalog and scores each group with the old or the new
        /// method, using the saved selector settings that are loaded once here.
        /// </summary>
        public List<ScoringResult> EvaluateNew(IEnumerable<ScoringData> parent, string forStandard, string forStandardAlias, string fullCatalogName = null)
        {
            var ret = new List<ScoringResult>();
            var savedScoringMethods = ScoringCatalogSelector.Load();

            // Scoring data with no catalog reference is dropped here and never scored.
            var byInspectionCatalog = parent.Where(t => t.Inspection.Catalog_REF.HasValue).GroupBy(t => t.Inspection.Catalog_REF.Value);
            foreach (var item in byInspectionCatalog)
            {
                List<ScoringResult> result = null;

                var savedScoringMethod = savedScoringMethods.GetMethodForInspectionCatalogPk(item.Key);
                // With no saved method, a group is scored by the old path only if ScoringMatrix
                // lists its catalog; otherwise it gives no results.
                if (savedScoringMethod == null)
                {
                    if (HasValidScoring(item.Key))
                    {
                        // Only the group's items are passed, so each inspection is scored once.
                        result = Evaluate(item, forStandard, forStandardAlias, fullCatalogName);
                    }
                }
                else
                {
                    if (savedScoringMethod.UseOldScoringMethod)
                    {
                        result = Evaluate(item, forStandard, forStandardAlias, fullCatalogName);
                    }
                    else
                    {
                        // Only the items of this group are passed here too.
                        result = EvaluateNew(item, savedScoringMethod);
                    }
                }

                // Null or empty group results are skipped; the returned list follows the order of
                // the groups.
                if (result?.Count > 0)
                {
                    ret.AddRange(result);
                }
            }

            return ret;
        }
        #endregion
    }
}
