/*
 * Normalizes the observations of an imported model against the catalog assigned to each
 * observation's inspection, setting code, code reference, type flags, class, units and generated
 * observation text. HandleRequestInternal stores the context and model in fields, then runs a pass
 * over section observations followed by a pass over node observations, reusing the catalog helper
 * while the catalog name stays the same. Section codes are matched exactly, choosing among several
 * CharExt entries by how much of their text matches the imported text; node codes are matched by
 * trimming characters from the end. Units come through a cache keyed by code and reference.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UpdatingNascoObservationImportHandler : DataExchangeHandler
    {
        private DataExchangeContext m_context;
        private ValvariaModelImport m_model;
        private ObservationTextDataProvider m_observationTextDataProvider;
        /// <summary>
        /// Holds unit values per code and code reference and is filled by UpdateObservationUnits.
        /// It lives as long as this handler instance, so a repeated code queries the catalog only
        /// once.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> observationCodesUnits = new Dictionary<string, Dictionary<string, string>>();

        public UpdatingNascoObservationImportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The context and model are kept in fields because the observation loops and the
            // warning logging read them later; they must be set before UpdateObservationText runs.
            m_context = context;
            m_model = m_context.GetValvariaModel<ValvariaModelImport>();
            m_observationTextDataProvider = new ObservationTextDataProvider(m_model);
            UpdateObservationText();
        }

        private void UpdateObservationText()
        {
            // One relation object serves both passes, and section observations are processed
            // before node observations.
            var chr = new CatalogHelperRelation();
            SetSecObservationText(chr);
            SetNodObservationText(chr);
        }

        private void SetSecObservationText(CatalogHelperRelation chr)
        {
            CatalogHelper catalogHelper = null;
            // The helper is rebuilt only when the catalog name differs from the previous
            // observation's, so consecutive observations with the same catalog reuse it.
            var lastCatalogPk = string.Empty;
            foreach (var sectionObservation in m_model.SectionObservations)
            {
                // First throws if no inspection matches, and a missing catalog or template
                // reference aborts the whole handler with an exception. An unresolved catalog
                // name, by contrast, only skips this observation.
                var sectionInspection =
                    m_model.SectionInspections.First(x => x.INS_PK == sectionObservation.OBS_Inspection_FK);
                if (!sectionInspection.INS_Catalog_REF.HasValue || !sectionInspection.INS_Template_REF.HasValue)
                    throw new System.Exception("Did not found catalog, when trying to update obs text!");

                var catalogPk = GetCatalogKey(sectionInspection.INS_Template_REF.Value,
                    sectionInspection.INS_Catalog_REF.Value);
                if (catalogPk == null)
                    continue;

                if (!catalogPk.Equals(lastCatalogPk))
                {
                    catalogHelper = chr.PrepareCatalogHelper(catalogPk);
                    lastCatalogPk = catalogPk;
                }

                if (catalogHelper == null || string.IsNullOrEmpty(sectionObservation.OBS_OpCode))
                    continue;

                CharExt charExt = null;
                BaseCode baseCode = null;
                var opCode = sectionObservation.OBS_OpCode;

                // The best CharExt is chosen while OBS_Observation still holds the imported text,
                // before the generated text overwrites it below. An exact-code CharExt wins over a
                // base code, and its class then comes from the CharExt's own base code.
                charExt = GetBestMatchingCharExtCode(catalogHelper, sectionObservation, opCode);
                baseCode = catalogHelper.Catalog.BaseCodeByCode(opCode);

                if (charExt != null)
                {
                    sectionObservation.OBS_OpCode = charExt.Code;
                    sectionObservation.OBS_CodeTypeFlags = charExt.TypeFlags;
                    sectionObservation.OBS_Code_REF = charExt.Key;
                    baseCode = catalogHelper.Catalog.BaseCodeByKey(charExt.BaseCode_FK);
                    if (baseCode != null)
                        sectionObservation.OBS_Class_REF = baseCode.Class_FK;
                }
                else if (baseCode != null)
                {
                    sectionObservation.OBS_OpCode = baseCode.Code;
                    sectionObservation.OBS_CodeTypeFlags = baseCode.TypeFlags;
                    sectionObservation.OBS_Code_REF = baseCode.Key;
                    sectionObservation.OBS_Class_REF = baseCode.Class_FK;
                }

                // Observations with no matching code keep their imported values, but their type
                // flags always end up non-null.
                if (!sectionObservation.OBS_CodeTypeFlags.HasValue) sectionObservation.OBS_CodeTypeFlags = 0;

                // Unit failures are logged and skipped so the observation text is still generated.
                try
                {
                    UpdateObservationUnits(sectionObservation, sectionObservation.OBS_Code_REF ?? System.Guid.Empty,
                        sectionObservation.OBS_OpCode, catalogHelper.Catalog);
                }
                catch (System.Exception e)
                {
                    m_context.LogWarning("Error during setting observation units: " + e.Message + " StackTrace: " +
                                         e.StackTrace);
                }

                var generatedObsText = catalogHelper.Catalog.GenerateObservationText(sectionObservation.OBS_OpCode,
                    sectionObservation, m_observationTextDataProvider);
                // Blank generated text leaves the imported observation text in place.
                if (!string.IsNullOrWhiteSpace(generatedObsText))
                    sectionObservation.OBS_Observation = generatedObsText;
            }
        }

        private static CharExt GetBestMatchingCharExtCode(CatalogHelper catalogHelper, SECOBS obs, string opCode)
        {
            var charExts = catalogHelper.Catalog.CharExtListByCode(opCode);
            // With zero or one candidate, or no imported text to compare against, the first
            // candidate is returned, or null when there is none.
            if (charExts.Count <= 1 || string.IsNullOrWhiteSpace(obs.OBS_Observation))
                return charExts.FirstOrDefault();

            var o = obs.OBS_Observation;
            // Strips the leading code plus two separator characters before comparing. For example,
            // op code "BAB" with text "BAB, crack open" (length 15 > 6) becomes "crack open".
            if (o.StartsWith(obs.OBS_OpCode) && o.Length > obs.OBS_OpCode.Length + 3)
                o = o.Substring(obs.OBS_OpCode.Length + 2);

            var maxIndex = 0;
            var maxValue = 0;
            // Picks the candidate whose ObsText shares the longest leading run with the text. Ties
            // keep the earlier candidate, and if no candidate shares any leading character,
            // candidate 0 is returned.
            for (var i = 0; i < charExts.Count; i++)
            {
                var index = GetNumberOfMatchingStartCharacters(charExts[i].ObsText, o);
                if (index <= maxValue) continue;
                maxIndex = i;
                maxValue = index;
            }

            return charExts[maxIndex];
        }

        /// <summary>
        /// Counts equal leading characters, bounded by the shorter string: "abcd" vs "abxy" gives
        /// 2, and "ab" vs "abc" also gives 2.
        /// </summary>
        private static int GetNumberOfMatchingStartCharacters(string obsText1, string obsText2)
        {
            int maximumCount = obsText1.Length > obsText2.Length ? obsText2.Length : obsText1.Length;

            for (int i = 0; i < maximumCount; i++)
            {
                if (obsText1[i] != obsText2[i])
                    return i;
            }

            return maximumCount;
        }

        private void SetNodObservationText(CatalogHelperRelation chr)
        {
            CatalogHelper catalogHelper = null;
            var lastCatalogPk = string.Empty;
            foreach (var nodeObservation in m_model.NodeObservations)
            {
                var nodeInspection = m_model.NodeInspections.First(x => x.INS_PK == nodeObservation.OBS_Inspection_FK);
                if (!nodeInspection.INS_Catalog_REF.HasValue || !nodeInspection.INS_Template_REF.HasValue)
                    throw new System.Exception("Did not found catalog, when trying to update obs text!");

                var catalogPk = GetCatalogKey(nodeInspection.INS_Template_REF.Value,
                    nodeInspection.INS_Catalog_REF.Value);
                if (catalogPk == null)
                    continue;
                if (!catalogPk.Equals(lastCatalogPk))
                {
                    catalogHelper = chr.PrepareCatalogHelper(catalogPk);
                    lastCatalogPk = catalogPk;
                }

                if (catalogHelper == null || string.IsNullOrEmpty(nodeObservation.OBS_OpCode))
                    continue;

                CharExt charExt = null;
                BaseCode baseCode = null;
                var opCode = nodeObservation.OBS_OpCode;
                // Node codes are matched by shortening from the right: for "ABCD" the catalog is
                // asked for "ABCD", "ABC", "AB", then "A". At each length a CharExt is tried
                // before a base code, and the loop stops at the first hit. When nothing matches,
                // both stay null and the code is left unchanged.
                for (var i = nodeObservation.OBS_OpCode.Length; i > 0; i--)
                {
                    opCode = nodeObservation.OBS_OpCode.Substring(0, i);
                    charExt = catalogHelper.Catalog.CharExtByCode(opCode);
                    if (charExt != null)
                        break;
                    baseCode = catalogHelper.Catalog.BaseCodeByCode(opCode);
                    if (baseCode != null)
                        break;
                }

                if (charExt != null)
                {
                    nodeObservation.OBS_OpCode = charExt.Code;
                    nodeObservation.OBS_CodeTypeFlags = charExt.TypeFlags;
                    nodeObservation.OBS_Code_REF = charExt.Key;
                    baseCode = catalogHelper.Catalog.BaseCodeByKey(charExt.BaseCode_FK);
                    if (baseCode != null)
                        nodeObservation.OBS_Class_REF = baseCode.Class_FK;
                }
                else if (baseCode != null)
                {
                    nodeObservation.OBS_OpCode = baseCode.Code;
                    nodeObservation.OBS_CodeTypeFlags = baseCode.TypeFlags;
                    nodeObservation.OBS_Code_REF = baseCode.Key;
                    nodeObservation.OBS_Class_REF = baseCode.Class_FK;
                }

                // This runs after the code is normalized, so the resolved code decides whether the
                // O3 value is copied into the memo.
                switch (nodeObservation.OBS_OpCode)
                {
                    case "BCBZ":
                    case "BAKZ":
                    case "BALZ":
                        nodeObservation.OBS_Memo = nodeObservation.OBS_O3_Value;
                        break;
                }

                try
                {
                    UpdateObservationUnits(nodeObservation, nodeObservation.OBS_Code_REF ?? System.Guid.Empty,
                        nodeObservation.OBS_OpCode, catalogHelper.Catalog);
                }
                catch (System.Exception e)
                {
                    m_context.LogWarning("Error during setting observation units: " + e.Message + " StackTrace: " +
                                         e.StackTrace);
                }

                // Unlike the section pass, node text is generated without a data provider.
                var generatedObsText =
                    catalogHelper.Catalog.GenerateObservationText(nodeObservation.OBS_OpCode, nodeObservation, null);
                if (!string.IsNullOrWhiteSpace(generatedObsText))
                    nodeObservation.OBS_Observation = generatedObsText;
            }
        }

        private void UpdateObservationUnits(IObservation observation, System.Guid obsCodeRef, string obCode, Catalog catalog)
        {
            Dictionary<string, string> od;
            // The key joins code and reference, so an observation without a code reference is
            // cached under the empty Guid together with its code.
            string key = obCode + obsCodeRef.ToString();
            if(!observationCodesUnits.TryGetValue(key, out od))
            {
                od = catalog.GetUnits(obsCodeRef, obCode);
                observationCodesUnits[key] = od;
            }
            foreach (var o in od)
            {
                // Each unit pair is written onto the observation by name, whether it was just
                // looked up or came from the cache.
                observation.SetValueToObject(o.Key, o.Value);
            }
        }

        /// <summary>
        /// Returns the catalog name rather than its id; the template comes from the template
        /// catalog (null when it is not among the available templates).
        /// </summary>
        private string GetCatalogKey(System.Guid templatePk, System.Guid catalogPk)
        {
            var wcTemplate = TemplateCatalogProvider.Instance.GetWCTemplate(templatePk);

            if (wcTemplate == null)
                return null;

            // Also returns null when the template has no assigned catalog with this id.
            return wcTemplate.AssignedCatalogs.Where(x => x.Id == catalogPk).Select(x => x.Name).FirstOrDefault();
        }
    }
}
