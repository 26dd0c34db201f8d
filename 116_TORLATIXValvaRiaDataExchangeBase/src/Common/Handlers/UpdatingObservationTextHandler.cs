/*
 * Regenerates observation texts for section and node observations already stored in the user
 * database and writes each one back. UpdateObservationText builds a connector from the import
 * config's database connection, wraps it in a "WCUSER" connector and a UserDatabase, and runs the
 * section pass before the node pass inside that scope. Each pass reads every observation and looks
 * up its inspection's template and catalogue. It prepares a catalogue helper only when the
 * catalogue name changes, generates the text, then updates and commits the observation on its own.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class UpdatingObservationTextHandler : DataExchangeHandler
    {
        private DataExchangeContext m_context;

        public UpdatingObservationTextHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            UpdateObservationText();
        }

        private void UpdateObservationText()
        {
            CreateDatabase database = new CreateDatabase();
            var connInfo = new ConnectionInfo();
            CatalogHelperRelation catalogHelperRelation = new CatalogHelperRelation();
            // Passed by value, so each pass starts again from string.Empty and prepares its first
            // catalogue afresh; only the CatalogHelperRelation is shared between the passes.
            string catalogChanged = string.Empty;
            connInfo = database.SetUserDataConnectorInfo(connInfo, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);
            // The three objects are disposed after both passes; every update inside this scope is
            // committed per observation.
            using (DataConnector baseConnector = new DataConnector(connInfo))
            using (DataConnector userConnector = new DataConnector(baseConnector, "WCUSER", true))
            using (UserDatabase userDb = new UserDatabase(userConnector, false))
            {
                SetSecObservationText(m_context.GetConfig<DataExchangeImportConfig>(), userDb, catalogHelperRelation, catalogChanged);
                SetNodObservationText(m_context.GetConfig<DataExchangeImportConfig>(), userDb, catalogHelperRelation, catalogChanged, true);
            }

        }

        /// <summary>
        /// overwriteExistingObservationText defaults to true, and both passes run with true, so
        /// every observation is processed; with false only observations with blank text would be.
        /// </summary>
        private void SetSecObservationText(DataExchangeImportConfig configInfo, UserDatabase userDb, CatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText = true)
        {
            var obss = userDb.SECOBSS(null, null, 0, 0);
            // Built on the same entity context that the updates go through, and used only by the
            // section pass.
            var observationDataSource = new TORLATIX.ValvaRia.Data.ObservationTextDataProvider(userDb.Entity);
            CatalogHelper catalogHelper = null;
            foreach (var obs in obss)
            {
                if (overwriteExistingObservationText || string.IsNullOrWhiteSpace(obs.OBS_Observation.Trim()))
                {
                    // Reads the template and catalogue references straight from the stored section
                    // inspection; there is no fallback to default ids here.
                    var data = (from x in userDb.Entity.SECINSP
                                where x.INS_PK == obs.OBS_Inspection_FK
                                select new
                                {
                                    templateId = x.INS_Template_REF.Value,
                                    catalogId = x.INS_Catalog_REF.Value
                                }).FirstOrDefault();

                    // A missing inspection ends the run. Observations handled before it stay
                    // changed in the database because each one is committed on its own.
                    if(data == null)
                        throw new Exception($"Did not found catalog, when trying to update obs text!");

                    string key = GetCatalogKey(data.templateId, data.catalogId);
                    if (key != catalogChanged)
                    {
                        catalogHelper = key == null ? null : chr.PrepareCatalogHelper(key, false);
                        catalogChanged = key;
                    }

                    // The observation is written back whenever a helper and an op code exist, even
                    // when generation returned blank text and nothing changed.
                    if (catalogHelper != null && !string.IsNullOrEmpty(obs.OBS_OpCode))
                    {
                        var obsText = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs, observationDataSource);
                        if(!string.IsNullOrWhiteSpace(obsText))
                            obs.OBS_Observation = obsText;

                        DoSecobs(userDb, obs, configInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps for node observations and their NODINSP rows, but text generation gets no
        /// data provider.
        /// </summary>
        private void SetNodObservationText(DataExchangeImportConfig configInfo, UserDatabase userDb, CatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText = true)
        {
            var obss = userDb.NODOBSS(null, null, 0, 0);
            CatalogHelper catalogHelper = null;
            foreach (var obs in obss)
            {
                if (overwriteExistingObservationText || string.IsNullOrWhiteSpace(obs.OBS_Observation.Trim()))
                {
                    var data = (from x in userDb.Entity.NODINSP
                                where x.INS_PK == obs.OBS_Inspection_FK
                                select new
                                {
                                    templateId = x.INS_Template_REF.Value,
                                    catalogId = x.INS_Catalog_REF.Value
                                }).FirstOrDefault();

                    if (data == null)
                        throw new Exception($"Did not found catalog, when trying to update obs text!");

                    string key = GetCatalogKey(data.templateId, data.catalogId);
                    if (key != catalogChanged)
                    {
                        catalogHelper = key == null ? null : chr.PrepareCatalogHelper(key, false);
                        catalogChanged = key;
                    }

                    if (catalogHelper != null && !string.IsNullOrEmpty(obs.OBS_OpCode))
                    {
                        var obsText = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs, null);
                        if (!string.IsNullOrWhiteSpace(obsText))
                            obs.OBS_Observation = obsText;

                        DoNodobs(userDb, obs, configInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the observation with Cast, updates it and commits at once. If the commit did
        /// not execute, the pending state is rolled back before the next observation.
        /// </summary>
        private void DoSecobs(UserDatabase userDb, SECOBS obs, DataExchangeImportConfig configInfo)
        {
            var s = userDb.Cast(obs);
            userDb.Update(s, 1);
            userDb.Commit(true, false);
            if (!userDb.CurrentState.Executed)
                userDb.Rollback(null);
        }

        /// <summary>
        /// Same write-back as DoSecobs, for a node observation.
        /// </summary>
        private static void DoNodobs(UserDatabase userDb, NODOBS obs, DataExchangeImportConfig configInfo)
        {
            var value = userDb.Cast(obs);
            userDb.Update(value, 1);
            userDb.Commit(true, false);
            if (!userDb.CurrentState.Executed)
                userDb.Rollback(null);
        }

        private string GetCatalogKey(Guid templatePk, Guid catalogPk)
        {
            
            // Looks only in the given template. A missing template throws here, and a catalogue
            // name that is not found gives null, so the caller skips the observation.
            return TemplateCatalogProvider.GetWCTemplate(templatePk).AssignedCatalogs.Where(x => x.Id == catalogPk).Select(x => x.Name).FirstOrDefault();
        }
    }
}
