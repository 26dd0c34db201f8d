/*
 * Numbers the paired continuous-defect observations of an imported model, one inspection at a
 * time. Section observations are grouped by inspection and sorted by distance, and node
 * observations are grouped the same way and sorted by depth. Within each group, a start
 * observation whose second code holds the key of its end observation gets a start flag plus a
 * two-digit pair number, and the end gets the end flag with the same number. Both flags are read
 * lazily from the CD column of the catalog assigned to the configured default section template and
 * catalog, with "S" and "F" as fallbacks. Once read, they are cached in fields for the life of the
 * handler instance.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    using Base.BLL;
    using Base.Infrastructure;
    using Entities;
    using Data.EF;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Standards;
    using ValvaRia.Standards;
    using Catalog;
    using Template;

    public class FromShapeFilesUpdateContinuousDefectCodes : DataExchangeHandler
    {
        /// <summary>
        /// Kept so the lazy flag lookup can read the import configuration; it is set at the start
        /// of each request.
        /// </summary>
        private DataExchangeContext m_context;
        private FromShapeFilesStandardModel m_standardModel;
        private ValvariaModelImport m_model;
        /// <summary>
        /// Start and end flags stay null until the first lookup fills both at once; after that they
        /// are reused for every later group and request handled by this instance.
        /// </summary>
        private string m_startCDFlag;
        private string m_endCDFlag;

        /// <summary>
        /// Initializes a new instance of the <see cref="FromShapeFilesUpdateContinuousDefectCodes" /> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public FromShapeFilesUpdateContinuousDefectCodes(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Handles the request internally.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Must be assigned before the flags are updated, because the first flag lookup reads
            // the configuration through this context.
            m_context = context;
            m_standardModel = context.GetStandardModel<FromShapeFilesStandardModel>();
            EnsureModelHasData(m_standardModel);

            m_model = context.GetValvariaModel<ValvariaModelImport>();
            EnsureValvariaModelNotNull(m_model);

            UpdatecontinuousObservationFlags();
        }

        /// <summary>
        /// Ensures the valvaria model not null.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <exception cref="System.InvalidOperationException">There is no valvaria model set.</exception>
        protected void EnsureValvariaModelNotNull(ValvariaModelImport model)
        {
            if (model == null)
            {
                throw new InvalidOperationException("There is no valvaria model set.");
            }
        }

        /// <summary>
        /// Ensures the model has data.
        /// </summary>
        /// <param name="standardModel">The standard model.</param>
        /// <exception cref="System.ArgumentNullException">standardModel</exception>
        /// <exception cref="System.InvalidOperationException">No data to process. There is no data to import.</exception>
        protected virtual void EnsureModelHasData(FromShapeFilesStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new ArgumentNullException("standardModel");
            }

            // A model is rejected when it has no mapping relations at all, or when any one of them
            // has an empty field list, even if the others have fields.
            if (standardModel.MappingRelationsModels.Count == 0 || standardModel.MappingRelationsModels.Any(f => f.Fields.Count == 0))
            {
                throw new InvalidOperationException("No data to process. There is no data to import.");
            }
        }

        /// <summary>
        /// Updatecontinuous observation flags.
        /// </summary>
        private void UpdatecontinuousObservationFlags()
        {
            // Pair numbers restart at 01 for each inspection, and sorting by distance (or by depth
            // for nodes) makes them follow position, so the starts met first, second and third get
            // 01, 02 and 03.
            foreach (var sectionObservations in m_model.SectionObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                SetSectioncontinuousCodes(sectionObservations.OrderBy(x => x.OBS_Distance).ToList());
            }

            foreach (var nodeObservations in m_model.NodeObservations.GroupBy(x => x.OBS_Inspection_FK))
            {
                SetNodecontinuousCodes(nodeObservations.OrderBy(x => x.OBS_Depth).ToList());
            }
        }

        /// <summary>
        /// Sets the sectioncontinuous codes.
        /// </summary>
        /// <param name="obsevrations">The obsevrations.</param>
        private void SetSectioncontinuousCodes(List<SECOBS> obsevrations)
        {
            int itemCounter = 0;
            foreach (var observation in obsevrations)
            {
                Guid endObservationId;
                // Only a second code that parses as a Guid marks an unprocessed start; once it is
                // rewritten to "1" or "9" it no longer parses, so an end met later in the loop is
                // not taken as a start.
                if (observation.OBS_CD_Code2 != null && Guid.TryParse(observation.OBS_CD_Code2, out endObservationId))
                {
                    itemCounter++;

                    // The end must be in the same inspection's list, because First throws
                    // InvalidOperationException if no observation there has that key.
                    var endObservation = obsevrations.First(x => x.OBS_PK == endObservationId);
                    // With start flag "S" and counter 2 this gives "S02"; the "00" format pads to
                    // two digits but gives three digits from 100 on.
                    observation.OBS_CD_Code1 = $"{GetStartCDFlag(observation.OBS_OpCode)}{itemCounter:00}";
                    observation.OBS_CD_Code2 = "1";

                    endObservation.OBS_CD_Code1 = $"{GetEndCDFlag(endObservation.OBS_OpCode)}{itemCounter:00}";
                    endObservation.OBS_CD_Code2 = "9";
                }
            }
        }

        /// <summary>
        /// Sets the nodecontinuous codes.
        /// </summary>
        /// <param name="obsevrations">The obsevrations.</param>
        private void SetNodecontinuousCodes(List<NODOBS> obsevrations)
        {
            int itemCounter = 0;
            foreach (var observation in obsevrations)
            {
                Guid endObservationId;
                // Same pairing as for section observations, applied to node observations sorted by
                // depth.
                if (observation.OBS_CD_Code2 != null && Guid.TryParse(observation.OBS_CD_Code2, out endObservationId))
                {
                    itemCounter++;

                    var endObservation = obsevrations.First(x => x.OBS_PK == endObservationId);
                    observation.OBS_CD_Code1 = $"{GetStartCDFlag(observation.OBS_OpCode)}{itemCounter:00}";
                    observation.OBS_CD_Code2 = "1";

                    endObservation.OBS_CD_Code1 = $"{GetEndCDFlag(endObservation.OBS_OpCode)}{itemCounter:00}";
                    endObservation.OBS_CD_Code2 = "9";
                }
            }
        }

        /// <summary>
        /// Gets the start cd flag.
        /// </summary>
        /// <param name="observationCode">The observation code.</param>
        /// <returns>Start cd flag.</returns>
        private string GetStartCDFlag(string observationCode)
        {
            // Both getters share one loader, so whichever getter runs first fills both fields.
            if (m_startCDFlag != null)
            {
                return m_startCDFlag;
            }

            UpdateContionusDefectFlags(observationCode);

            return m_startCDFlag;
        }

        /// <summary>
        /// Gets the end cd flag.
        /// </summary>
        /// <param name="observationCode">The observation code.</param>
        /// <returns>End cd flag.</returns>
        private string GetEndCDFlag(string observationCode)
        {
            if (m_endCDFlag != null)
            {
                return m_endCDFlag;
            }

            UpdateContionusDefectFlags(observationCode);

            return m_endCDFlag;
        }

        /// <summary>
        /// Updates the contionus defect flags.
        /// </summary>
        /// <param name="observationCode">The observation code.</param>
        private void UpdateContionusDefectFlags(string observationCode)
        {
            // These defaults stay in place when no catalog helper is available or the catalog has
            // no matching CD items.
            m_startCDFlag = "S";
            m_endCDFlag = "F";

            var config = m_context.GetConfig<DataExchangeImportShapeFilesConfig>();

            // The catalog key comes from the section defaults, so node observations get the same
            // flags as section ones.
            var catalogKey = GetCatalogKey(config.DefaultSecTemplateId, config.DefaultSecCatalogId);

            var helper = new CatalogHelperRelation().PrepareCatalogHelper(catalogKey, false);

            if (helper == null)
            {
                return;
            }

            var catalogItems = GetCDItemsList(helper);

            // Items whose Internal value is "1" supply the start flag and "9" the end flag; if
            // several items match, the last one wins.
            foreach (var item in catalogItems)
            {
                if (item.Internal == "1")
                {
                    m_startCDFlag = item.ItemEx;
                }
                else if (item.Internal == "9")
                {
                    m_endCDFlag = item.ItemEx;
                }
            }
        }

        /// <summary>
        /// Gets the cd information abbreviations.
        /// </summary>
        /// <param name="catalogHelper">The catalog helper.</param>
        private static ListItem[] GetCDItemsList(CatalogHelper catalogHelper)
        {
            // Profiles and columns are walked in catalog sort order, and the first CD column with
            // a non-null item list is used.
            foreach (var profile in catalogHelper.Catalog.Profiles(CatalogSortOrder.BySortOrder))
            {
                foreach (var column in profile.Columns(CatalogSortOrder.BySortOrder))
                {
                    if (column.Column_ID == "COL_ID_CD") // Defecttype
                    {
                        var listClass = column.ListClass();
                        if (listClass != null && listClass.ListItems() != null)
                        {
                            return listClass.ListItems();
                        }
                    }
                }
            }

            // An empty array leaves the "S" and "F" defaults unchanged.
            return new ListItem[0];
        }

        private string GetCatalogKey(Guid? templatePk, Guid? catalogPk)
        {
            // Value throws InvalidOperationException when either key is null, and a template
            // without a catalog of that id gives a null name.
            return TemplateCatalogProvider.GetWCTemplate(templatePk.Value)
                .AssignedCatalogs
                .Where(x => x.Id == catalogPk.Value)
                .Select(x => x.Name)
                .FirstOrDefault();
        }
    }
}
