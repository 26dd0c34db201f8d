/*
 * Abstract base for the standard-specific scoring engines. The static New factory picks a subclass
 * from the selector's method and wires in the catalog, its first supported identifier, the profile
 * and a fresh SystemRecord, so instances must come from New before any other member runs.
 * GenerateObjectRecords turns ScoringData into ObjectRecord trees with DefectRecord children,
 * which subclasses rate through the abstract Rate overloads. Evaluate prepares extra inputs for a
 * few formula codes and hands off to FormulaBase.GetResult, and TranslateByList maps values
 * through the profile's value lists. Segment dictionaries, continuous-defect collections and
 * reusable formula parameters are shared instance state, and the Raise methods flag records as
 * calculated before notifying listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;

namespace TORLATIX.ValvaRia.Scoring.Standards
{
    /// <summary>
    /// Base class for scoring
    /// </summary>
    public abstract class ScoringBase
    {
        /// <summary>
        /// First entry of the catalog's SupportedIdentifiers, set by New; Select reads its Style to
        /// choose a rating selector.
        /// </summary>
        internal TORLATIX.ValvaRia.Catalog.CatalogIdentifier m_catalogIdentifier;
        internal TORLATIX.ValvaRia.Catalog.CatalogProfile m_profile;
        internal TORLATIX.ValvaRia.Catalog.WCCatalog m_catalog;
        internal SystemRecord m_System;
        internal RatingClasses.ScoringSegmentCollection _segments;
        /// <summary>
        /// Segment map keyed by position in 0.1 steps, read and updated by ScoreSegments; it must
        /// be filled before ScoreSegments runs. Decimal keys compare by value, so 2.30M finds an
        /// entry stored as 2.3M.
        /// </summary>
        internal Dictionary<decimal, RatingClasses.PointDefect> m_segmentedSection;

        #region scoring-events
        /// <summary>
        /// Raised through the RaiseEvent_* helpers, which set IsCalculated on the record first, so
        /// handlers always see the flag as true.
        /// </summary>
        public event Evaluator_DefectCalculated DefectCalculated;
        public event Evaluator_ObjectCalculated ObjectCalculated;
        public event Evaluator_SystemCalculated SystemCalculated;
        #endregion

        /// <summary>
        /// Initiates scoring instance and assigns catalog
        /// </summary>
        /// <param name="catalog">Catalog to initiate for scoring</param>
        /// <returns>ValvaRia scoring instance</returns>
        public static ScoringBase New(ScoringCatalogSelectorMethod scoringCatalogSelectorMethod, TORLATIX.ValvaRia.Catalog.WCCatalog catalog, TORLATIX.ValvaRia.Catalog.CatalogProfile catalogProfile)
        {
            // Stays null when no branch matches; New then returns null without touching the
            // catalog or profile.
            ScoringBase result = null;
            if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.Simple)
            {
                result = new ScoringSimple();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.Custom)
            {
                result = new ScoringCustom();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.DanDas)
            {
                result = new ScoringDanDas();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.DAS)
            {
                result = new ScoringDAS();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.DIN31051)
            {
                result = new ScoringDIN31051();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.DIN31051_ATV143)
            {
                result = new ScoringDIN31051_ATV143();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508)
            {
                result = new ScoringEN13508();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508_DWA)
            {
                result = new ScoringEN13508_DWA();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508_NRW)
            {
                result = new ScoringEN13508_NRW();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508_NEN)
            {
                result = new ScoringEN13508_NEN();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508_QuickView)
            {
                result = new ScoringEN13508_QuickView();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.EN13508_QuickView_NEN)
            {
                result = new ScoringEN13508_QuickView();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.HADDMS)
            {
                result = new ScoringHADDMS();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.JSWA)
            {
                result = new ScoringJSWA();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.MACP7Component)
            {
                result = new ScoringMACP7Component();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.Medellin)
            {
                result = new ScoringMedellin();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.NZPIM)
            {
                result = new ScoringNZPIM();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.PACP)
            {
                result = new ScoringPACP();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.Rapport145)
            {
                result = new ScoringRapport145();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.WRC)
            {
                result = new ScoringWRC();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.WRCDomestic)
            {
                result = new ScoringWRCDomestic();
            }
            else if (scoringCatalogSelectorMethod.Method == ScoringStandardMethod.WSA)
            {
                result = new ScoringWSA();
            }
            if (result == null) return null;
            result.m_catalog = catalog;
            // FirstOrDefault yields null when the catalog lists no identifiers, and Select would
            // then throw when it reads Style.
            result.m_catalogIdentifier = catalog.SupportedIdentifiers.FirstOrDefault();
            result.m_profile = catalogProfile;
            // Each instance gets its own SystemRecord, so RaiseEvent_SystemCalculated has a record
            // to flag unless a subclass clears it.
            result.m_System = new SystemRecord();
            return result;
        }

        public abstract void Rate(RatingClasses.ObjectRecord or);
        public abstract void Rate(RatingClasses.ObjectRecord or, RatingClasses.DefectRecord dr);
        public abstract string OldName { get; }
        internal abstract ScoringStandardMethod ScoringMethod { get; }
        /// <summary>
        /// Re-queried and re-sorted on every access, by CodeClass and then Ordinal, so a loop that
        /// reads it repeatedly sorts the catalog each time; take a local copy when iterating.
        /// </summary>
        internal TORLATIX.ValvaRia.Catalog.CatalogRating[] m_ratDefects { get => m_catalog.Ratings.OrderBy(x => x.CodeClass).ThenBy(x => x.Ordinal).ToArray(); }
        /// <summary>
        /// RatingObjects are split on ReferenceId "TEA": this property keeps every other entry, the
        /// ones FinalizeObjectScoring evaluates per object, in Ordinal order.
        /// </summary>
        internal TORLATIX.ValvaRia.Catalog.CatalogRatingObject[] m_ratObjects { get => m_catalog.RatingObjects.Where(x => x.ReferenceId != "TEA").OrderBy(x => x.Ordinal).ToArray(); }
        /// <summary>
        /// Counterpart of m_ratObjects that keeps only the "TEA" entries.
        /// </summary>
        internal TORLATIX.ValvaRia.Catalog.CatalogRatingObject[] m_ratOverall { get => m_catalog.RatingObjects.Where(x => x.ReferenceId == "TEA").OrderBy(x => x.Ordinal).ToArray(); }
        internal TORLATIX.ValvaRia.Catalog.CatalogRatingParameter[] m_ratParams { get => m_catalog.RatingParameters.OrderBy(x => x.Ordinal).ToArray(); }

        /// <summary>
        /// A null value yields false. The cast is an unboxing, so a non-null value that is not a
        /// boxed bool throws InvalidCastException.
        /// </summary>
        internal static bool ConvertToBool(object value)
        {
            return (bool)(value ?? false);
        }

        /// <summary>
        /// Relies on LINQ Max, so T must be comparable. An empty argument list throws for value
        /// types and returns null for reference types.
        /// </summary>
        internal static T Max<T>(params T[] args)
        {
            return args.Max();
        }

        /// <summary>
        /// Normalize rating records to a single material and construction type
        /// </summary>
        /// <param name="or">ObjectRecord from which the material is to be normalized</param>
        internal static void NormalizeDefectMaterial(RatingClasses.ObjectRecord or)
        {
            // Carries the material forward along the pipe. Defects are visited by Distance, then
            // SortOrder, and each one takes the latest MaterialChange at or before it; the defect
            // that carries the change gets the new material. Example: object material A, a change
            // to B at 5.0; defects at 2.0 get A, and those at 5.0 and 8.0 get B. Only the Current*
            // fields are written, and the Defects list keeps its order.
            string material = or.Material;
            int constructionType = or.ConstructionType;
            foreach (var defectRecord in or.Defects.OrderBy(t => t.Distance).ThenBy(t => t.SortOrder))
            {
                if (!string.IsNullOrEmpty(defectRecord.MaterialChange))
                {
                    material = defectRecord.MaterialChange;
                    constructionType = defectRecord.ConstructionTypeChange;
                }
                defectRecord.CurrentMaterial = material;
                defectRecord.CurrentConstructionType = constructionType;
            }
        }

        /// <summary>
        /// Created lazily by Select. MergeMultipleRatings is copied into it only at creation, so a
        /// later change to that flag has no effect unless this property is set back to null.
        /// </summary>
        internal RatingSelectors.DefaultRatingSelector RatingSelector { get; set; }
        internal bool MergeMultipleRatings { get; set; }

        /// <summary>
        /// Hook for subclasses, called after all defect records have been added to the object
        /// record.
        /// </summary>
        internal virtual void ModifyObjectRecord(RatingClasses.ObjectRecord objectRecord, ScoringObjects.ScoringData scoringData)
        {
        }

        /// <summary>
        /// Converts Scoring Data into ObjectRecords for rating
        /// </summary>
        /// <param name="scoringDatas">List of Objects with all information for the evaluation process</param>
        /// <returns>ObjectRecords for evaluation</returns>
        public virtual List<RatingClasses.ObjectRecord> GenerateObjectRecords(IEnumerable<ScoringObjects.ScoringData> scoringDatas, bool calculateDefectLength = false, bool calculateDefectDensity = false)
        {
            // Produces one ObjectRecord per input, in input order; calculateDefectLength and
            // calculateDefectDensity are passed to every record.
            var ret = new List<RatingClasses.ObjectRecord>();
            foreach (ScoringObjects.ScoringData scoringData in scoringDatas)
            {
                RatingClasses.ObjectRecord objectRecord = GenerateObjectRecords(scoringData, scoringData.Asset, scoringData.Inspection, calculateDefectLength, calculateDefectDensity);
                ret.Add(objectRecord);
            }
            return ret;
        }

        private RatingClasses.ObjectRecord GenerateObjectRecords(ScoringObjects.ScoringData scoringData, ScoringObjects.ScoringAssetData assetData, ScoringObjects.ScoringInspectionData inspectionData, bool calculateDefectLength = false, bool calculateDefectDensity = false)
        {
            // Missing numbers default to zero. The fourth argument falls back from Length to
            // DepthToInvert to 0. InspectionCompleted is true only for a completed inspection that
            // was not abandoned. The construction type comes from the profile's material list,
            // which needs m_profile to be set.
            RatingClasses.ObjectRecord or = new RatingClasses.ObjectRecord(inspectionData.PK, assetData.Length ?? 0M, assetData.Size1 ?? 0M, (assetData.Length ?? assetData.DepthToInvert ?? 0M), assetData.SortOrder ?? 0, assetData.Drainage, assetData.WasteWaterType, assetData.ProtectionArea, assetData.SoilType, assetData.GroundWater, calculateDefectDensity, calculateDefectLength, inspectionData.StatHydraulicCoeff ?? 0M, inspectionData.StatWaterCoeff ?? 0M, GetConstructionType(assetData.Material), decimal.Zero, decimal.Zero) {
                IsImperial = inspectionData.IsImperial, ObjectName = assetData.Key, ObjectType = assetData.Type, InspectionCompleted = (inspectionData.Completed & !inspectionData.Abandoned), StatePoints = inspectionData.StatStatePoints ?? 0, Material = assetData.Material, Shape = assetData.Shape, ObjectUsage = assetData.Usage, ObjectCoF = assetData.CoF, DataState = assetData.DataState,
                InspectedLength = inspectionData.InspectedLength ?? 0M, ControlFlag = inspectionData.Control ?? 0, DrainCoeff = inspectionData.StatDrainCoeff ?? 0M
            };

            // Defects are added in SortOrder; NormalizeDefectMaterial re-sorts by Distance itself
            // and does not depend on this order.
            foreach (ScoringObjects.ScoringDefectData defectData in scoringData.Defects.OrderBy(t => t.SortOrder))
            {
                RatingClasses.DefectRecord or2 = GenerateObjectRecords(scoringData, defectData);
                or.Defects.Add(or2);
            }
            // Runs last, so overrides see the fully populated record, defects included.
            ModifyObjectRecord(or, scoringData);
            return or;
        }

        private RatingClasses.DefectRecord GenerateObjectRecords(ScoringObjects.ScoringData scoringData, ScoringObjects.ScoringDefectData defectData)
        {
            // Distance falls back to Depth. CD_Code1 is split into its first character and the
            // rest: "AB12" gives "A" and "B12", a one-character code gives that character and
            // null, and a null or empty code gives null for both.
            RatingClasses.DefectRecord defectRecord = new RatingClasses.DefectRecord(defectData.PK, CoreLib.ToDecimal(defectData.Distance ?? defectData.Depth, 4), defectData.OpCode, defectData.ClockPos1, defectData.ClockPos2, defectData.CD_Code1?.Length > 0 ? defectData.CD_Code1.Substring(0, 1) : null, defectData.CD_Code1?.Length > 1 ? defectData.CD_Code1.Substring(1) : null, defectData.Q1_Value, defectData.Q2_Value, defectData.Q3_Value, defectData.O1_Value, defectData.O2_Value, defectData.O3_Value, defectData.AtJoint, defectData.PartType, defectData.Memo, defectData.SortOrder)
            {
                Char1 = defectData.Char1, Char2 = defectData.Char2, TypeFlags = CoreLib.ToLong(defectData.CodeTypeFlags), Diameter = CoreLib.ToDecimal(scoringData.Asset.Size1, 4), ///[Defect Length calculation parameter]
                Severity = defectData.RateValue,
                IsCDStart = defectData.IsCDStart, IsCDChange = defectData.IsCDChange, IsCDEnd = defectData.IsCDEnd ///[Continuous Defects parameter]
            };
            // Appends the asset material as a tag. Memo "crack" on a pipe of material P becomes
            // "crack@@@MAT:P"; a null Memo gives just the tag.
            defectRecord.Memo = defectRecord.Memo + "@@@MAT:" + scoringData.Asset.Material;

            // Only a non-empty change is copied, so NormalizeDefectMaterial switches material only
            // at real changes. An unknown material maps to construction type 0.
            if (!string.IsNullOrEmpty(defectData.MaterialChange))
            {
                defectRecord.MaterialChange = defectData.MaterialChange;
                defectRecord.ConstructionTypeChange = (int)GetConstructionType(defectData.MaterialChange);
            }
            return defectRecord;
        }

        internal virtual void FinalizeObjectScoring(RatingClasses.ObjectRecord or)
        {
            // Evaluates each non-"TEA" rating object in Ordinal order. The shared m_objScore is
            // re-parsed from that entry's formula and retyped each time. The object's StatePoints
            // are passed as added points, and the part of the result named by TargetType is stored
            // on the record under Target_ID before the per-entry hook runs.
            foreach (var c in this.m_ratObjects)
            {
                ScoringExtensions.Parse(m_objScore, c.Formula, true);
                m_objScore.m_Type = c.TargetType;

                RatingClasses.ScoreAndGrade sgRes = this.Evaluate(ScoreClassType.Default, m_objScore, or, or.StatePoints);
                or[c.Target_ID] = sgRes[c.TargetType];
                FinalizeObjectScoring(or, c, sgRes);
            }
        }
        /// <summary>
        /// Per-entry hook that receives the catalog rating object and its full score and grade; the
        /// base does nothing.
        /// </summary>
        internal virtual void FinalizeObjectScoring(RatingClasses.ObjectRecord or, CatalogRatingObject r, RatingClasses.ScoreAndGrade sg)
        {
        }

        /// <summary>
        /// Clears continuous-defect tracking. cdNo is emptied in place, while _continuousDefects is
        /// replaced, so any outside reference to the old collection keeps its contents.
        /// </summary>
        internal virtual void ResetCalculationMembers()
        {
            this.cdNo.Clear();
            this._continuousDefects = new RatingClasses.ContinuousDefectCollection();
        }

        private TORLATIX.ValvaRia.Catalog.ConstructionType GetConstructionType(string material)
        {
            // Looks up the "LC_ID_MATERIAL" value list and matches keys with EqualsCaseLess. A
            // missing list or key yields construction type 0.
            var stringList = m_profile.ValueLists.FirstOrDefault(t => t.Name == "LC_ID_MATERIAL");
            var valueStringItem = stringList?.Items.FirstOrDefault(t => t.Key.EqualsCaseLess(material));
            return valueStringItem == null ? 0 : (TORLATIX.ValvaRia.Catalog.ConstructionType)valueStringItem.Construction;
        }

        internal void RaiseEvent_DefectCalculated(RatingClasses.DefectRecord defectRecord)
        {
            defectRecord.IsCalculated = true;
            DefectCalculated?.Invoke(this, defectRecord);
        }
        internal void RaiseEvent_ObjectCalculated(RatingClasses.ObjectRecord objectRecord)
        {
            objectRecord.IsCalculated = true;
            ObjectCalculated?.Invoke(this, objectRecord);
        }

        internal void RaiseEvent_SystemCalculated()
        {
            // Nothing is raised or flagged when m_System is null.
            if (m_System != null)
            {
                m_System.IsCalculated = true;
                SystemCalculated?.Invoke(this, m_System);
            }
        }

        /// <summary>
        /// Selects the correct CatalogRating out of all CatalogRatings
        /// </summary>
        /// <param name="all">Available CatalogRatings to choose from</param>
        /// <param name="defectRecord">Defect record representing the defect which has to be rated</param>
        /// <param name="constructionType">Construction type of the defect</param>
        /// <param name="quantification">Quantification applied to the defect</param>
        /// <param name="usage">Usage for the object of the defect</param>
        /// <returns>The CatalogRating matching the defect</returns>
        internal CatalogRating Select(CatalogRating[] all, RatingClasses.DefectRecord defectRecord, int constructionType, decimal quantification, string usage = null)
        {
            // Built once from the catalog identifier's Style and reused for every later call.
            if (RatingSelector == null)
            {
                RatingSelector = TORLATIX.ValvaRia.Scoring.RatingSelectors.DefaultRatingSelector.GetRatingSelector(m_catalogIdentifier.Style);
                RatingSelector.DoMergeMultipleMatchingRatings = MergeMultipleRatings;
            }
            return RatingSelector.Select(all, m_catalog.OpCodes, defectRecord, constructionType, quantification, usage);
        }

        /// <summary>
        /// Score and grade start as boxed integer zeros, and the caller gets these when the
        /// evaluation is invalid. When it is valid, score is the raw result and grade comes from
        /// the interim list, which is indexed by (int)scoreClassType - 1, so only type values 1 to
        /// 3 fall inside the three entries.
        /// </summary>
        internal bool GetDefectScoreAndGrade(ScoreClassType scoreClassType, RatingClasses.FormulaParameter parameter, RatingClasses.DefectRecord defectRecord, decimal addPoints, out object score, out object grade)
        {
            score = 0;
            grade = 0;
            RatingClasses.ScoreAndGrade tempRes = Evaluate(scoreClassType, parameter, defectRecord, addPoints);
            if (tempRes.m_isValid)
            {
                RatingClasses.ScoreAndGrade sg = TranslateByList(tempRes.m_score, INTERIM_SCORE[(int)scoreClassType - 1], false);
                score = tempRes.m_score;
                grade = sg.m_grade;
            }
            return tempRes.m_isValid;
        }

        internal RatingClasses.ScoreAndGrade Evaluate(ScoreClassType scType, RatingClasses.FormulaParameter parameters, RatingClasses.RatingRecord record, decimal addPoints = 0m)
        {
            // An undefined class type or an empty formula returns the default result without
            // calling any formula.
            if (scType == ScoreClassType.Undefined || string.IsNullOrEmpty(parameters.m_Formula))
            {
                return default(RatingClasses.ScoreAndGrade);
            }
            Dictionary<string, object> additionalParameters = null;
            // F15, F16, F18 and F19, whether named as the main formula or as any additional
            // formula, get pre-evaluated inputs. Because the checks run as an else-if chain, only
            // the first match applies: a set naming both F15 and F16 gets the F15 inputs. F15
            // evaluates Param3 to Param8 into RESULT_PARAM3 to RESULT_PARAM8.
            if (parameters.m_Formula == "F15" || parameters.AdditionalFormulaParameters?.Any(t => t.m_Formula == "F15") == true)
            {
                additionalParameters = new Dictionary<string, object>();
                additionalParameters.Add("RESULT_PARAM3", EvaluateParam(parameters.m_Param3, record, "S"));
                additionalParameters.Add("RESULT_PARAM4", EvaluateParam(parameters.m_Param4, record, "S"));
                additionalParameters.Add("RESULT_PARAM5", EvaluateParam(parameters.m_Param5, record, "S"));
                additionalParameters.Add("RESULT_PARAM6", EvaluateParam(parameters.m_Param6, record, "S"));
                additionalParameters.Add("RESULT_PARAM7", EvaluateParam(parameters.m_Param7, record, "S"));
                additionalParameters.Add("RESULT_PARAM8", EvaluateParam(parameters.m_Param8, record, "S"));
            }
            else if (parameters.m_Formula == "F16" || parameters.AdditionalFormulaParameters?.Any(t => t.m_Formula == "F16") == true)
            {
                additionalParameters = new Dictionary<string, object>();
                additionalParameters.Add("RESULT_PARAM3", EvaluateParam(parameters.m_Param3, record, "S"));
                additionalParameters.Add("RESULT_PARAM4", EvaluateParam(parameters.m_Param4, record, "S"));
                additionalParameters.Add("RESULT_PARAM5", EvaluateParam(parameters.m_Param5, record, "S"));
                additionalParameters.Add("RESULT_PARAM6", EvaluateParam(parameters.m_Param6, record, "S"));
                additionalParameters.Add("RESULT_PARAM7", EvaluateParam(parameters.m_Param7, record, "S"));
            }
            else if (parameters.m_Formula == "F18" || parameters.AdditionalFormulaParameters?.Any(t => t.m_Formula == "F18") == true)
            {
                additionalParameters = new Dictionary<string, object>();
                // For F18 the dictionary is always created, but HC and WC are added only when the
                // record's value for Param1 is above zero; otherwise an empty dictionary is passed
                // on.
                var decValue = record.GetDecimalValue(parameters.m_Param1);
                {
                    if (decValue > decimal.Zero)
                    {
                        additionalParameters.Add("HC", EvaluateParam(parameters.m_Param3, record, "S"));
                        additionalParameters.Add("WC", EvaluateParam(parameters.m_Param4, record, "S"));
                    }
                }
            }
            else if (parameters.m_Formula == "F19" || parameters.AdditionalFormulaParameters?.Any(t => t.m_Formula == "F19") == true)
            {
                additionalParameters = new Dictionary<string, object>();
                // F19 follows the same rule as F18, adding CC from Param4 and LP from Param5 only
                // when the value for Param1 is positive.
                var decValue = record.GetDecimalValue(parameters.m_Param1);
                if (decValue > decimal.Zero)
                {
                    {
                        additionalParameters.Add("CC", EvaluateParam(parameters.m_Param4, record, "S"));
                        additionalParameters.Add("LP", EvaluateParam(parameters.m_Param5, record, "S"));
                    }
                }
            }

            // Formulas outside the four special codes pass a null dictionary.
            return TORLATIX.ValvaRia.Scoring.Formulas.FormulaBase.GetResult(m_profile.ValueLists, scType, parameters, record, addPoints, additionalParameters);
        }

        private decimal EvaluateParam(string parameter, RatingClasses.RatingRecord record, string targetType)
        {
            // Resolves a named catalog rating parameter, wraps its formula as an "S"-typed
            // parameter and evaluates it through Evaluate with the Default class and no added
            // points, then returns the "S" part of the result. An unknown name yields 0.
            CatalogRatingParameter ratingParameter = ScoringExtensions.GetParameter(m_ratParams, parameter);
            if (ratingParameter != null)
            {
                var formulaParameter = RatingClasses.FormulaParameter.New(targetType, ratingParameter.Formula);
                return CoreLib.ToDecimal(Evaluate(ScoreClassType.Default, formulaParameter, record, decimal.Zero)[targetType], 4);
            }
            else
            {
                return decimal.Zero;
            }
        }

        internal RatingClasses.ScoreAndGrade TranslateByList(object quant, string classID, bool isAlpha = false)
        {
            // Object overload: it delegates to the value lists' Translate extension with the alpha
            // flag.
            return m_profile.ValueLists.Translate(quant, classID, isAlpha);
        }

        internal RatingClasses.ScoreAndGrade TranslateByList(string quant, string classID)
        {
            // String overload: it returns a result with null score and grade when the list is
            // missing, nothing matches or any exception is swallowed. Items are tried in
            // OrdinalIndex order and the first match wins. Numeric input is compared with
            // CoreLib.EvaluateDecimal using "=", and other input by exact, case-sensitive key
            // equality. Only ScoreH and GradeH are returned.
            RatingClasses.ScoreAndGrade result = new RatingClasses.ScoreAndGrade(null, null);
            bool isNumeric = CoreLib.IsNumeric(quant);
            try
            {
                var stringList = m_profile.ValueLists.FirstOrDefault(x => x.Name == classID);
                if (stringList != null)
                {
                    foreach (CatalogValueListItem valueStringItem in stringList.Items.OrderBy(x => x.OrdinalIndex))
                    {
                        if (valueStringItem != null)
                        {
                            if (isNumeric)
                            {
                                if (!CoreLib.EvaluateDecimal(quant, valueStringItem.Key, "="))
                                {
                                    continue;
                                }
                                result.m_score = valueStringItem.ScoreH;
                                result.m_grade = valueStringItem.GradeH;
                                return result;
                            }
                            else if (quant == valueStringItem.Key)
                            {
                                result.m_score = valueStringItem.ScoreH;
                                result.m_grade = valueStringItem.GradeH;
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Adds the scores of a defect to the segments around its start and end position
        /// </summary>
        internal void ScoreSegments(decimal posStart, decimal posEnd, string opCode, decimal scoreS, decimal scoreO, decimal sectionLength, decimal segmentStartsAt)
        {
            // The backward pass walks from posStart down in 0.1 steps to the larger of
            // segmentStartsAt and posStart - 0.5. Example: posStart and posEnd 2.3, start 0,
            // length 10: keys 2.3 down to 1.8 (six keys) get Position 2.3, then the forward pass
            // below covers 2.4 to 2.8 (five keys). Keys are stepped from posStart, so a start of
            // 2.35 probes 2.35, 2.25 and so on.
            for (decimal position = posStart; position >= segmentStartsAt && position >= posStart - 0.5M; position -= 0.1M)
            {
                if (m_segmentedSection.ContainsKey(position))
                {
                    var segment = m_segmentedSection[position];
                    segment.Position = posStart;
                    segment.OpCode = opCode;
                    segment.ScoreS += scoreS;
                    segment.ScoreO += scoreO;
                }
            }
            // The forward pass runs from posStart + 0.1 up to the smaller of sectionLength and
            // posEnd + 0.5, so it covers the whole defect span plus a margin, and these segments
            // take posEnd as Position. Scores add up over repeated calls, while Position and
            // OpCode keep the last writer.
            for (decimal position = posStart + 0.1M; position <= sectionLength && position <= posEnd + 0.5M; position += 0.1M)
            {
                if (m_segmentedSection.ContainsKey(position))
                {
                    var segment = m_segmentedSection[position];
                    segment.Position = posEnd;
                    segment.OpCode = opCode;
                    segment.ScoreS += scoreS;
                    segment.ScoreO += scoreO;
                }
            }
        }

        /// <summary>
        /// Scores the segments at every joint between start and end position
        /// </summary>
        internal void ScoreSegmentsAtJoint(decimal posStart, decimal posEnd, string opCode, decimal scoreS, decimal scoreO, decimal sectionLength, decimal jointLength, decimal segmentStartsAt)
        {
            // The do-while scores posStart at least once, even when posStart is not below posEnd.
            // Example: start 1.0, end 4.0, joint length 1.0, section 10: joints at 1, 2 and 3 are
            // scored. jointLength must be positive whenever posStart < posEnd, or jointPosition
            // never advances.
            decimal jointPosition = posStart;
            do
            {
                ScoreSegments(jointPosition, jointPosition, opCode, scoreS, scoreO, sectionLength, segmentStartsAt);
                jointPosition += jointLength;
            }
            while (jointPosition < posEnd && jointPosition < sectionLength);
        }

        /// <summary>
        /// Returns the higher of the grades for the peak and the mean score
        /// </summary>
        internal decimal WRCGrade(decimal peak, decimal mean)
        {
            // The cast to object selects the object overload of TranslateByList, not the string
            // overload. Peak and mean go through separate lists and the larger grade wins: a peak
            // grade of 3 and a mean grade of 4 returns 4.
            decimal peakGrade = CoreLib.ToDecimal(TranslateByList((object)peak.ToString(), "LC_ID_SERVICE_GRADE", false).m_grade, 4);
            decimal meanGrade = CoreLib.ToDecimal(TranslateByList((object)mean.ToString(), "LC_ID_SERVICE_GRADE_MEAN", false).m_grade, 4);
            return peakGrade > meanGrade ? peakGrade : meanGrade;
        }

        internal RatingClasses.FormulaParameter m_defScore = new RatingClasses.FormulaParameter("S");
        internal RatingClasses.FormulaParameter m_defGrade = new RatingClasses.FormulaParameter("G");

        /// <summary>
        /// Shared, mutable parameter that FinalizeObjectScoring re-parses for every rating object,
        /// so it holds only the last formula parsed.
        /// </summary>
        internal RatingClasses.FormulaParameter m_objScore = new RatingClasses.FormulaParameter("");
        internal RatingClasses.BasicCondition m_Conditions = new RatingClasses.BasicCondition();
        internal RatingClasses.ContinuousDefectCollection _continuousDefects = new RatingClasses.ContinuousDefectCollection();

        /// <summary>
        /// Continuous defects tracked by string key; emptied by ResetCalculationMembers.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, RatingClasses.DefectRecord> cdNo = new System.Collections.Generic.Dictionary<string, RatingClasses.DefectRecord>();

        /// <summary>
        /// Three entries indexed by ScoreClassType value minus one, as GetDefectScoreAndGrade does
        /// for INTERIM_SCORE.
        /// </summary>
        internal string[] INTERIM_SCORE = new string[] { "LC_ID_RATING_IS", "LC_ID_RATING_IS", "LC_ID_RATING_IS" };
        internal string[] DEFINITE_SCORE = new string[] { "LC_ID_RATING_DS", "LC_ID_RATING_DS", "LC_ID_RATING_DS" };
        /// <summary>
        /// These column identifier arrays list entries with the _H, _S and _O suffixes, in that
        /// order; ADDON_POINTS holds a single entry.
        /// </summary>
        internal string[] SCORE_COLS = new string[] { "COL_ID_SCORE_H", "COL_ID_SCORE_S", "COL_ID_SCORE_O" };
        internal string[] GRADE_COLS = new string[] { "COL_ID_GRADE_H", "COL_ID_GRADE_S", "COL_ID_GRADE_O" };
        internal string[] ADDON_POINTS = new string[] { "COL_ID_SYS_ADDON_POINTS" };
        internal string[] SCORE_CNT_COLS = new string[] { "COL_ID_SYS_SCORECOUNT_H", "COL_ID_SYS_SCORECOUNT_S", "COL_ID_SYS_SCORECOUNT_O" };
        internal string[] GRADE_CNT_COLS = new string[] { "COL_ID_SYS_GRADECOUNT_H", "COL_ID_SYS_GRADECOUNT_S", "COL_ID_SYS_GRADECOUNT_O" };
        internal string[] INTERIM_SCORE_COLS = new string[] { "COL_ID_INTERIM_SCORE_H", "COL_ID_INTERIM_SCORE_S", "COL_ID_INTERIM_SCORE_O" };
        internal string[] INTERIM_GRADE_COLS = new string[] { "COL_ID_INTERIM_GRADE_H", "COL_ID_INTERIM_GRADE_S", "COL_ID_INTERIM_GRADE_O" };
        internal string[] INTERIM_SCORE_CNT_COLS = new string[] { "COL_ID_INTERIM_SCORECOUNT_H", "COL_ID_INTERIM_SCORECOUNT_S", "COL_ID_INTERIM_SCORECOUNT_O" };
        internal string[] INTERIM_GRADE_CNT_COLS = new string[] { "COL_ID_INTERIM_GRADECOUNT_H", "COL_ID_INTERIM_GRADECOUNT_S", "COL_ID_INTERIM_GRADECOUNT_O" };
        internal string[] DRAIN_SYSTEM_POINTS_COLS = new string[] { "COL_ID_DRAIN_SYSTEM_POINTS_H", "COL_ID_DRAIN_SYSTEM_POINTS_S", "COL_ID_DRAIN_SYSTEM_POINTS_O" };
        internal string[] WATER_TYPE_POINTS_COLS = new string[] { "COL_ID_WATER_TYPE_POINTS_H", "COL_ID_WATER_TYPE_POINTS_S", "COL_ID_WATER_TYPE_POINTS_O" };
        internal string[] PROT_AREA_POINTS_COLS = new string[] { "COL_ID_PROT_AREA_POINTS_H", "COL_ID_PROT_AREA_POINTS_S", "COL_ID_PROT_AREA_POINTS_O" };
        internal string[] GROUND_WATER_POINTS_COLS = new string[] { "COL_ID_GROUND_WATER_POINTS_H", "COL_ID_GROUND_WATER_POINTS_S", "COL_ID_GROUND_WATER_POINTS_O" };
        internal string[] SOIL_TYPE_POINTS_COLS = new string[] { "COL_ID_SOIL_TYPE_POINTS_H", "COL_ID_SOIL_TYPE_POINTS_S", "COL_ID_SOIL_TYPE_POINTS_O" };
        internal string[] CLOCK_POS_POINTS_COLS = new string[] { "COL_ID_CLOCK_POS_POINTS_H", "COL_ID_CLOCK_POS_POINTS_S", "COL_ID_CLOCK_POS_POINTS_O" };
        internal string[] AT_JOINT_POINTS_COLS = new string[] { "COL_ID_AT_JOINT_POINTS_H", "COL_ID_AT_JOINT_POINTS_S", "COL_ID_AT_JOINT_POINTS_O" };
        internal string[] DEFECT_LENGTH_COLS = new string[] { "COL_ID_DEFECT_LENGTH_H", "COL_ID_DEFECT_LENGTH_S", "COL_ID_DEFECT_LENGTH_O" };
    }
}
