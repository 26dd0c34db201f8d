/*
 * Resolves the codes of imported section and node observations held in the in-memory import model
 * against their inspection catalogues, then fills in their code fields, class, units and
 * regenerated observation text. The handler is one link of a DataExchangeHandler chain.
 * HandleRequestInternal stores the context, config and model in fields, then UpdateObservationText
 * runs the section pass before the node pass with one shared CatalogHelperRelation. Each pass
 * resolves a catalogue name through GetCatalogKey and prepares a CatalogHelper only when that name
 * differs from the previous observation's. Unit maps are cached per handler instance in
 * observationCodesUnits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UpdatingObservationImportHandler : DataExchangeHandler
    {
        private DataExchangeContext m_context;
        private DataExchangeImportConfig m_configInfo;
        private ValvariaModelImport m_model;
        /// <summary>
        /// Built from the import model in HandleRequestInternal and passed to text generation for
        /// section observations only; node observations get null instead.
        /// </summary>
        private ObservationTextDataProvider m_observationTextDataProvider;

        public UpdatingObservationImportHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// The fields are reassigned on every call, so they hold the latest context; the provider
        /// must exist before UpdateObservationText because the section pass uses it.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_configInfo = m_context.GetConfig<DataExchangeImportConfig>();
            m_model = m_context.GetValvariaModel<ValvariaModelImport>();
            m_observationTextDataProvider = new ObservationTextDataProvider(m_model);
            UpdateObservationText();
        }


        private void UpdateObservationText()
        {
            // The same relation object is handed to both passes, and sections are processed before
            // nodes.
            CatalogHelperRelation catalogHelperRelation = new CatalogHelperRelation();
            SetSecObservationText(catalogHelperRelation);
            SetNodObservationText(catalogHelperRelation);
        }

        /// <summary>
        /// Rewrites each section observation in place. Observations with no catalogue key or no op
        /// code are left as imported. Unit and text errors are only logged, but an empty catalogue
        /// or template id throws and stops the whole pass.
        /// </summary>
        private void SetSecObservationText(CatalogHelperRelation chr)
        {
            CatalogHelper catalogHelper = null;
            string catalogChanged = string.Empty;
            foreach (var sectionObservation in m_model.SectionObservations)
            {
                var sectionInspection = m_model.SectionInspections.FirstOrDefault(x => x.INS_PK == sectionObservation.OBS_Inspection_FK);
                // A missing inspection, or one whose reference is null, falls back to the model's
                // default section catalogue and template.
                var catalogPk = sectionInspection?.INS_Catalog_REF ?? m_model.DefaultSecCatalogId;
                var templatePk = sectionInspection?.INS_Template_REF ?? m_model.DefaultSecTemplateId;
                if (catalogPk == Guid.Empty || templatePk == Guid.Empty)
                {
                    // This fires when the resolved id is Guid.Empty, from the inspection or from
                    // the default. It ends the handler run, and the observations handled before it
                    // stay changed.
                    throw new Exception($"Did not found catalog, when trying to update obs text!");
                }
                
                // The helper is prepared again only when the key differs from the previous
                // observation's, so a run of observations from one catalogue prepares it once. A
                // null key sets the helper to null and the observation is skipped.
                var key = GetCatalogKey(templatePk, catalogPk);
                if (key != catalogChanged)
                {
                    catalogHelper = key == null ? null : chr.PrepareCatalogHelper(key, false);
                    catalogChanged = key;
                }
                if (catalogHelper != null && !string.IsNullOrEmpty(sectionObservation.OBS_OpCode))
                {
                    CharExt charExt = null;
                    BaseCode baseCode = null;

                    string opCode = sectionObservation.OBS_OpCode;
                    // Tries the full op code, then ever shorter prefixes, and checks
                    // characteristic codes before base codes at each length, stopping at the first
                    // hit. Example: for "ABCDX" it tries "ABCDX", "ABCD", and so on down to "A".
                    // If nothing matches, both stay null and the observation keeps its fields.
                    for (int codeLen = sectionObservation.OBS_OpCode.Length; codeLen > 0; codeLen--)
                    {
                        opCode = sectionObservation.OBS_OpCode.Substring(0, codeLen);
                        charExt = GetBestMatchingCharExtCode(catalogHelper, sectionObservation, opCode);
                        if (charExt != null)
                        {
                            break;
                        }
                        baseCode = catalogHelper.Catalog.BaseCodeByCode(opCode);
                        if (baseCode != null)
                        {
                            break;
                        }
                    }
                    // A characteristic match wins, and the op code becomes the catalogue's own
                    // code. The class comes from the characteristic's base code looked up by key,
                    // so it is left unchanged if that base code is missing.
                    if (charExt != null)
                    {
                        sectionObservation.OBS_OpCode = charExt.Code;
                        sectionObservation.OBS_CodeTypeFlags = charExt.TypeFlags;
                        sectionObservation.OBS_Code_REF = charExt.Key;
                        baseCode = catalogHelper.Catalog.BaseCodeByKey(charExt.BaseCode_FK);
                        if (baseCode != null)
                        {
                            sectionObservation.OBS_Class_REF = baseCode.Class_FK;
                        }
                    }
                    else if (baseCode != null)
                    {
                        sectionObservation.OBS_OpCode = baseCode.Code;
                        sectionObservation.OBS_CodeTypeFlags = baseCode.TypeFlags;
                        sectionObservation.OBS_Code_REF = baseCode.Key;
                        sectionObservation.OBS_Class_REF = baseCode.Class_FK;
                    }
                        
                    // Flags stay null when no code matched and the observation had none. They are
                    // set to 0 here, which the node pass does not do.
                    if (sectionObservation.OBS_CodeTypeFlags == null)
                    {
                        sectionObservation.OBS_CodeTypeFlags = 0;

                    }
                    // This switches on the op code after resolution, so a prefix match that
                    // resolves to one of these codes also copies the O3 value into the memo.
                    switch (sectionObservation.OBS_OpCode)
                    {
                        case "BCBZ":
                        case "BAKZ":
                        case "BALZ":
                            sectionObservation.OBS_Memo = sectionObservation.OBS_O3_Value;
                            break;
                    }
                    

                    // Units are written before the text is generated. An error here is logged as a
                    // warning and text generation still runs.
                    try
                    {
                        UpdateObservationUnits(sectionObservation, sectionObservation.OBS_Code_REF ?? Guid.Empty, sectionObservation.OBS_OpCode, catalogHelper.Catalog);
                    }
                    catch (Exception ex)
                    {
                        m_context.LogWarning($"Error during setting observation units: {ex.Message} StackTrace: {ex.StackTrace}");
                    }

                    try
                    {
                       var  obsText = catalogHelper.Catalog.GenerateObservationText(sectionObservation.OBS_OpCode,  sectionObservation, m_observationTextDataProvider);
                        // A blank result keeps the imported text instead of erasing it.
                        if(!string.IsNullOrWhiteSpace(obsText))
                            sectionObservation.OBS_Observation = obsText;
                    }
                    catch(Exception ex)
                    {
                        m_context.LogWarning($"Error during generating observation text: {ex.Message} StackTrace: {ex.StackTrace}");
                    }
                }
            }
        }

        /// <summary>
        /// Maps op code plus code reference to the unit map from the catalogue. It lives as long as
        /// the handler instance, and its key does not include the catalogue, so the same code and
        /// reference met under a second catalogue reuse the first catalogue's units.
        /// </summary>
        private Dictionary<string,Dictionary<string,string>> observationCodesUnits = new Dictionary<string, Dictionary<string, string>>();
        private void UpdateObservationUnits(IObservation sectionObservation, Guid obsCodeRef, string obCode, Catalog catalog)
        {
            string cacheKey = obCode + obsCodeRef.ToString();
            if (!observationCodesUnits.TryGetValue(cacheKey, out Dictionary<string, string> units))
            {
                units = catalog.GetUnits(obsCodeRef, obCode);
                observationCodesUnits[cacheKey] = units;
            }
            // Each entry's key and value are passed to SetValueToObject for this observation.
            foreach (var kv in units)
            {
                CommonExtensions.SetValueToObject(sectionObservation, kv.Key, kv.Value);
            }
        }


        /// <summary>
        /// Chooses among several characteristic codes that share one code by comparing each one's
        /// ObsText with the observation's existing text. With zero or one candidate, or a blank
        /// text, it returns the first candidate, or null, without comparing.
        /// </summary>
        private static CharExt GetBestMatchingCharExtCode(CatalogHelper catalogHelper, SECOBS obs, string opCode)
        {
            var codes = catalogHelper.Catalog.CharExtListByCode(opCode);
            if (codes.Count <= 1 || string.IsNullOrWhiteSpace(obs.OBS_Observation))
                return codes.FirstOrDefault();

            var obsText = obs.OBS_Observation;
            // Strips the observation's own full op code (not the prefix being tried) and the two
            // characters after it, but only when at least two characters would remain. Example: op
            // code "ABC" and text "ABC: long crack" (length 15 > 6) leave "long crack".
            if (obsText.StartsWith(obs.OBS_OpCode) && obsText.Length > obs.OBS_OpCode.Length + 3)
            {
                obsText = obsText.Substring(obs.OBS_OpCode.Length + 2);
            }

            // Only a strictly longer match replaces the best one, so ties keep the earlier
            // candidate. If no candidate shares even a first character, index 0 is returned.
            int bestIndex = 0;
            int matchingCharCount = 0;
            for (var i = 0; i < codes.Count; i++)
            {
                var charExt = codes[i];

                int curCount = GetNumberOfMatchingStartCharacters(charExt.ObsText, obsText);
                if (curCount > matchingCharCount)
                {
                    bestIndex = i;
                    matchingCharCount = curCount;
                }
            }
            return codes[bestIndex];
        }

        /// <summary>
        /// Returns the length of the common prefix, capped at the shorter string. Example: "crack
        /// wide" and "crack long" give 6; "crack" and "crack wide" give 5.
        /// </summary>
        private static int GetNumberOfMatchingStartCharacters(string obsText1, string obsText2)
        {
            var len = obsText1.Length > obsText2.Length ? obsText2.Length : obsText1.Length;
            for (int i = 0; i < len; i++)
            {
                if (obsText1[i] != obsText2[i])
                {
                    return i;
                }
            }
            return len;
        }

        /// <summary>
        /// Same steps as the section pass, over the node observations with the default node
        /// catalogue and template. It takes the single result of CharExtByCode without best-match
        /// selection, does not set null flags to 0, and passes no data provider to text generation.
        /// </summary>
        private void SetNodObservationText(CatalogHelperRelation chr)
        {
            CatalogHelper catalogHelper = null;
            string catalogChanged = string.Empty;
            foreach (var nodeObservation in m_model.NodeObservations)
            {
                var nodeInspection = m_model.NodeInspections.FirstOrDefault(x => x.INS_PK == nodeObservation.OBS_Inspection_FK);

                var catalogPk = nodeInspection?.INS_Catalog_REF ?? m_model.DefaultNodCatalogId;
                var templatePk = nodeInspection?.INS_Template_REF ?? m_model.DefaultNodTemplateId;

                if (catalogPk == Guid.Empty || templatePk == Guid.Empty)
                {
                    throw new Exception($"Did not found catalog, when trying to update obs text!");
                }
                
                var key = GetCatalogKey(templatePk, catalogPk);
                if (key != catalogChanged)
                {
                    catalogHelper = key == null ? null : chr.PrepareCatalogHelper(key, false);
                    catalogChanged = key;
                }

                if (catalogHelper != null && !string.IsNullOrEmpty(nodeObservation.OBS_OpCode))
                {
                    CharExt charExt = null;
                    BaseCode baseCode = null;

                    string opCode = nodeObservation.OBS_OpCode;
                    for (int codeLen = nodeObservation.OBS_OpCode.Length; codeLen > 0; codeLen--)
                    {
                        opCode = nodeObservation.OBS_OpCode.Substring(0, codeLen);
                        charExt = catalogHelper.Catalog.CharExtByCode(opCode);
                        if (charExt != null)
                        {
                            break;
                        }
                        baseCode = catalogHelper.Catalog.BaseCodeByCode(opCode);
                        if (baseCode != null)
                        {
                            break;
                        }
                    }
                    if (charExt != null)
                    {
                        nodeObservation.OBS_OpCode = charExt.Code;
                        nodeObservation.OBS_CodeTypeFlags = charExt.TypeFlags;
                        nodeObservation.OBS_Code_REF = charExt.Key;
                        baseCode = catalogHelper.Catalog.BaseCodeByKey(charExt.BaseCode_FK);
                        if (baseCode != null)
                        {
                            nodeObservation.OBS_Class_REF = baseCode.Class_FK;
                        }
                    }
                    else if (baseCode != null)
                    {
                        nodeObservation.OBS_OpCode = baseCode.Code;
                        nodeObservation.OBS_CodeTypeFlags = baseCode.TypeFlags;
                        nodeObservation.OBS_Code_REF = baseCode.Key;
                        nodeObservation.OBS_Class_REF = baseCode.Class_FK;
                    }
                        
                    switch(nodeObservation.OBS_OpCode)
                    {
                        case "BCBZ":
                        case "BAKZ":
                        case "BALZ":
                            nodeObservation.OBS_Memo = nodeObservation.OBS_O3_Value;
                            break;
                    }
                    

                    try
                    {
                        UpdateObservationUnits(nodeObservation, nodeObservation.OBS_Code_REF ?? Guid.Empty, nodeObservation.OBS_OpCode, catalogHelper.Catalog);
                    }
                    catch (Exception ex)
                    {
                        m_context.LogWarning($"Error during setting observation units: {ex.Message} StackTrace: {ex.StackTrace}");
                    }

                    try
                    {
                       var  obsText = catalogHelper.Catalog.GenerateObservationText(nodeObservation.OBS_OpCode, nodeObservation, null);
                        if (!string.IsNullOrWhiteSpace(obsText))
                            nodeObservation.OBS_Observation = obsText;
                    }
                    catch (Exception ex)
                    {
                        m_context.LogWarning($"Error during generating observation text: {ex.Message} StackTrace: {ex.StackTrace}");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the name of catalogue catalogPk as assigned in the given template. If that
        /// template is missing or lacks the catalogue, it searches the templates listed for the
        /// catalogue and takes the first name found. It returns null when none has one, and the
        /// callers then skip their observations.
        /// </summary>
        private string GetCatalogKey(Guid templatePk, Guid catalogPk)
        {
            var catalogKey = TemplateCatalogProvider.GetWCTemplate(templatePk)?.AssignedCatalogs.Where(x => x.Id == catalogPk).Select(x => x.Name).FirstOrDefault();
            if (string.IsNullOrEmpty(catalogKey))
            {
                foreach (var atc in TemplateCatalogProvider.GetEntriesForACatalog(catalogPk, false))
                {
                    catalogKey = TemplateCatalogProvider.GetWCTemplate(atc.TemplateId)?.AssignedCatalogs.Where(x => x.Id == catalogPk).Select(x => x.Name).FirstOrDefault();
                    if (!string.IsNullOrEmpty(catalogKey))
                        break;
                }
            }
            return catalogKey;
        }
    }
}
