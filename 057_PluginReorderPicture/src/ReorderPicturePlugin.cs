/*
 * Adds two photo-number columns, OMM_Key1 and OMM_Key2, to observation grids, loaded rows and
 * report-generator tables, and renumbers those keys across a project, but only when the current
 * template key contains "jalbelor" in any case. Run sends each execution type to one handler, and
 * ShouldRun admits exactly those five types. The display handlers take the OMM_Key of the first
 * non-deleted PI1 and PI2 media record of each observation. The renumbering path first stores its
 * model in m_model, then rewrites keys for sections, laterals and nodes in that order, each in its
 * own database action, and finally refreshes the project.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Plugin;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace PluginReorderPicture
{
    public class ReorderPicturePlugin : BasePlugin
    {
        #region private costants

        private const string CLASS_NAME = "PluginReorderPicture.ReorderPicturePlugin";
        private const string NAME = "ReorderPicture";
        private const string TITLE = "ReorderPicture";

        /// <summary>
        /// Column names shared by the grid, row and report paths, so a column added by one path is
        /// found by name in the others.
        /// </summary>
        private const string KEY1_NAME = "OMM_Key1";
        private const string KEY2_NAME = "OMM_Key2";
        /// <summary>
        /// Compared against the lower-cased template key, so it must stay lower case for the
        /// substring test to match.
        /// </summary>
        private const string JALBELOR = "jalbelor";
       
        /// <summary>
        /// Built once per plugin instance when it is constructed, unlike Title, which calls
        /// Translation.Txt again on every get.
        /// </summary>
        private readonly string KEY1_CAPTION = Translation.Txt(CLASS_NAME, "ObservationGrid_OMM_Key1", "Photo1 number");
        private readonly string KEY2_CAPTION = Translation.Txt(CLASS_NAME, "ObservationGrid_OMM_Key2", "Photo2 number");

        #endregion private costants

        #region override properties

        public override string Name => NAME;

        public override string Title
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "ReorderPicturePluginTitle", "Reorder picture");
            }
        }

        public override Image Icon => ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("icon-tools-reorder-photos-32x32");

        #endregion override properties

        /// <summary>
        /// Shared state of the renumbering path: ReorderPictures sets it, and the three Reorder
        /// methods read it, so they may only run after it is set.
        /// </summary>
        private PluginMiscToolsModel m_model;

        #region override methods

        /// <summary>
        /// Returns null for every setting name; the plugin reads no settings.
        /// </summary>
        public override string GetStringSetting(string settingName) => null;

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return pluginType == PluginExecutionType.MISCTOOL_EXECUTION || pluginType == PluginExecutionType.GRID_WITH_PICTURES_EXTEND ||
                   pluginType == PluginExecutionType.LOAD_ROW || pluginType == PluginExecutionType.REPORT_GENERATOR_GRID_EXTEND ||
                   pluginType == PluginExecutionType.REPORT_GENERATOR_DATATABLE_EXTEND;
        }

        /// <summary>
        /// Each execution type has its own handler and model type; a type not listed in the switch
        /// does nothing here.
        /// </summary>
        public override void Run(PluginContext context)
        {

            switch (context.CurrentExecutionType)
            {
                case PluginExecutionType.MISCTOOL_EXECUTION:
                    ReorderPictures(context);
                    break;

                case PluginExecutionType.GRID_WITH_PICTURES_EXTEND:
                    ExtendGridWithPhoto(context);
                    break;

                case PluginExecutionType.LOAD_ROW:
                    UpdateKeyInRow(context);
                    break;

                case PluginExecutionType.REPORT_GENERATOR_GRID_EXTEND:
                    ExtendReportGeneratorGrid(context);
                    break;

                case PluginExecutionType.REPORT_GENERATOR_DATATABLE_EXTEND:
                    ExtendReportGeneratorObservations(context);
                    break;
            }
        }

        #endregion override methods

        #region private methods

        /// <summary>
        /// Fills the key cells of one grid row from the media records of its entity, for SECOBS and
        /// NODOBS entities only; any other entity gets empty strings.
        /// </summary>
        private void UpdateKeyInRow(PluginContext context)
        {

            PluginModelRowWithPhoto model = context.GetCurrentExecutionModel<PluginModelRowWithPhoto>();
            // This check is the same test as IsJalbelorTemplate. A null template key throws here,
            // because no null check is made.
            if (!model.CurrentTemplateKey.ToLower().Contains(JALBELOR))
                return;

            string key1 = string.Empty;
            string key2 = string.Empty;

            // A detached entity is attached to model.DbContext only for the lookup and detached
            // again at the end, so its tracking state on return is the same as on entry.
            bool wasDetached = false;
            if (model.Entity.EntityState == System.Data.Entity.EntityState.Detached)
            {
                model.DbContext.Attach(model.Entity);
                wasDetached = true;
            }
            if (model.Entity is SECOBS)
                FindKeysForObservations((SECOBS)model.Entity, ref key1, ref key2);

            if (model.Entity is NODOBS)
                FindKeysForNodeObservations((NODOBS)model.Entity, ref key1, ref key2);

            // Each cell is written only if the band has that column, which ExtendGridWithPhoto
            // adds, so rows of a grid without the columns are left untouched.
            if (model.Row.Band.Columns.Exists(KEY1_NAME))
                model.Row.Cells[KEY1_NAME].Value = key1;

            if (model.Row.Band.Columns.Exists(KEY2_NAME))
                model.Row.Cells[KEY2_NAME].Value = key2;

            if (wasDetached == true)
                model.DbContext.Detach(model.Entity);

        }

        /// <summary>
        /// The type match is case-insensitive, and deleted records are skipped; if no record
        /// matches, FirstOrDefault gives null for the key.
        /// </summary>
        private void FindKeysForNodeObservations(NODOBS model, ref string key1, ref string key2)
        {

            key1 = model.NODOBSMM.Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.ToUpper() == "PI1")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
            key2 = model.NODOBSMM.Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.ToUpper() == "PI2")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
        }

        private void FindKeysForObservations(SECOBS model, ref string key1, ref string key2)
        {

            key1 = model.SECOBSMM.Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.ToUpper() == "PI1")
                                    .Select(f => f.OMM_Key)
                                    .FirstOrDefault();
            key2 = model.SECOBSMM.Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.ToUpper() == "PI2")
                                    .Select(f => f.OMM_Key)
                                    .FirstOrDefault();
        }

        /// <summary>
        /// Adds the two fields to the report generator as name-to-caption pairs, replacing any
        /// NewFields dictionary that was already set.
        /// </summary>
        private void ExtendReportGeneratorGrid(PluginContext context)
        {
            PluginModelReportGenerator model = context.GetCurrentExecutionModel<PluginModelReportGenerator>();
            if (model is null || !IsJalbelorTemplate(model.CurrentTemplateKey))
                return;

            model.NewFields = new Dictionary<string, string> { { KEY1_NAME, KEY1_CAPTION }, { KEY2_NAME, KEY2_CAPTION } };
        }

        private void ExtendReportGeneratorObservations(PluginContext context)
        {
            PluginModelReportGenerator model = context.GetCurrentExecutionModel<PluginModelReportGenerator>();
            if (model is null || model.CurrentDataTable is null || !IsJalbelorTemplate(model.CurrentTemplateKey))
                return;

            // DataColumnCollection.Add throws if a column with the same name already exists, so
            // the table is expected to arrive without these columns. The caption here is the
            // column name and not the translated text.
            model.CurrentDataTable.Columns.Add(new DataColumn() { ColumnName = KEY1_NAME, Caption = KEY1_NAME });
            model.CurrentDataTable.Columns.Add(new DataColumn() { ColumnName = KEY2_NAME, Caption = KEY2_NAME });

            // For a type other than those listed, the new columns stay DBNull for every row.
            switch (model.Type)
            {
                case "SECTION":
                case "LS":
                    FindKeysForObservations(model);
                    break;

                case "NODE":
                    FindKeysForNodeObservations(model);
                    break;
            }
        }

        /// <summary>
        /// Loads all non-deleted section media records once, then looks them up in memory for each
        /// row. The cost is one full list scan per key per row.
        /// </summary>
        private void FindKeysForObservations(PluginModelReportGenerator model)
        {
            List<SECOBSMM> ommList = model.UserDatabase.SECOBSMMS("", "", 0, 0)
                                                            .Where(f => !f.OMM_Deleted.HasValue)
                                                            .ToList();
            foreach (DataRow row in model.CurrentDataTable.Rows)
            {
                // Each row must hold an OBS_PK whose text form is a GUID; Guid.Parse throws
                // FormatException otherwise, and that ends the loop.
                Guid obsPk = Guid.Parse(row["OBS_PK"].ToString());
                // A row with no matching PI1 record gets null, which the DataRow stores as DBNull.
                row[KEY1_NAME] = ommList.Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Type.ToUpper() == "PI1")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
                row[KEY2_NAME] = ommList.Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Type.ToUpper() == "PI2")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
            }
        }

        /// <summary>
        /// Same as the section version, but it reads node media records.
        /// </summary>
        private void FindKeysForNodeObservations(PluginModelReportGenerator model)
        {
            List<NODOBSMM> ommList = model.UserDatabase.NODOBSMMS("", "", 0, 0)
                                            .Where(f => !f.OMM_Deleted.HasValue)
                                            .ToList();
            foreach (DataRow row in model.CurrentDataTable.Rows)
            {
                Guid obsPk = Guid.Parse(row["OBS_PK"].ToString());
                row[KEY1_NAME] = ommList.Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Type.ToUpper() == "PI1")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
                row[KEY2_NAME] = ommList.Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Type.ToUpper() == "PI2")
                                        .Select(f => f.OMM_Key)
                                        .FirstOrDefault();
            }
        }

        /// <summary>
        /// The key columns are added only once; if one already exists, the Update methods leave the
        /// grid as it is.
        /// </summary>
        private void ExtendGridWithPhoto(PluginContext context)
        {
            PluginModelGridWithPhoto model = context.GetCurrentExecutionModel<PluginModelGridWithPhoto>();
            if (model is null || !IsJalbelorTemplate(model.CurrentTemplateKey))
                return;

            UpdateKey1Column(model);
            UpdateKey2Column(model);
        }

        private void UpdateKey2Column(PluginModelGridWithPhoto model)
        {

            // Only the first band is changed, so child bands get no key columns.
            if (model.Grid.DisplayLayout.Bands[0].Columns.IndexOf(KEY2_NAME) < 0)
            {
                int pos = model.Grid.DisplayLayout.Bands[0].Columns.IndexOf("V_OBS_Picture2");
                // IndexOf returns -1 when V_OBS_Picture2 is missing. Because the test is pos > 0,
                // a picture column at index 0 also gets no key column. Inserting at pos + 1 puts
                // the key right after its picture column.
                if (pos > 0)
                {
                    UltraGridColumn key2 = model.Grid.DisplayLayout.Bands[0].Columns.Insert(pos + 1, KEY2_NAME);
                    key2.Header.Caption = KEY2_CAPTION;
                    // Copies the header look of the picture column. Disabled cells cannot be
                    // edited or activated, so the key shows as read-only.
                    key2.Header.Appearance = model.Grid.DisplayLayout.Bands[0].Columns["V_OBS_Picture2"].Header.Appearance;
                    key2.CellActivation = Activation.Disabled;

                }
            }
        }


        private void UpdateKey1Column(PluginModelGridWithPhoto model)
        {
            // Same steps as UpdateKey2Column, with V_OBS_Picture1 as the anchor column.
            if (model.Grid.DisplayLayout.Bands[0].Columns.IndexOf(KEY1_NAME) < 0)
            {
                int pos = model.Grid.DisplayLayout.Bands[0].Columns.IndexOf("V_OBS_Picture1");
                if (pos > 0)
                {
                    UltraGridColumn key1 = model.Grid.DisplayLayout.Bands[0].Columns.Insert(pos + 1, KEY1_NAME);
                    key1.Header.Caption = KEY1_CAPTION;
                    key1.Header.Appearance = model.Grid.DisplayLayout.Bands[0].Columns["V_OBS_Picture1"].Header.Appearance;
                    key1.CellActivation = Activation.Disabled;

                }
            }
        }

        private void ReorderPictures(PluginContext context)
        {
            // The model is kept in m_model because the three Reorder methods take no parameters
            // and read it from there.
            m_model = context.GetCurrentExecutionModel<PluginMiscToolsModel>();
            if (!IsJalbelorTemplate(m_model.CurrentTemplateKey))
                return;

            // Each of the three passes numbers from 1, so sections, laterals and nodes each get
            // their own sequence of keys.
            ReorderSectionPictures();
            ReorderLateralPictures();
            ReorderNodePictures();

            m_model.RefreshProject();
        }

        /// <summary>
        /// Walks nodes, inspections and observations in sort order, deleted ones excluded, and
        /// gives one counter value to each observation that has a PI1 or PI2 record. Example: PI1
        /// and PI2 give "1" and "1b"; the next with only PI2 gives "2b"; one with neither leaves
        /// the counter; the next with PI1 gives "3".
        /// </summary>
        private void ReorderNodePictures()
        {
            m_model.CurrentUserDatabase.ExecuteAction((context) =>
            {
                int ommKey = 1;
                foreach (NODE node in context.NODE.Where(x => x.OBJ_Deleted == null).OrderBy(x => x.OBJ_SortOrder))
                {
                    foreach (NODINSP insp in node.NODINSP.Where(x => x.INS_Deleted is null).OrderBy(x => x.INS_SortOrder))
                    {
                        foreach (NODOBS obs in insp.NODOBS.Where(x => x.OBS_Deleted is null).OrderBy(x => x.OBS_SortOrder))
                        {
                            // Types are matched exactly here, without the ToUpper used by the
                            // display lookups, and only the first non-deleted record of each type
                            // is renumbered.
                            NODOBSMM item1 = obs.NODOBSMM.FirstOrDefault(x => x.OMM_Type == "PI1" && x.OMM_Deleted is null);
                            NODOBSMM item2 = obs.NODOBSMM.FirstOrDefault(x => x.OMM_Type == "PI2" && x.OMM_Deleted is null);

                            if (!(item1 is null))
                                item1.OMM_Key = $"{ommKey}";
                            if (!(item2 is null))
                                item2.OMM_Key = $"{ommKey}b";

                            if (!(item1 is null) || !(item2 is null))
                                ommKey++;
                        }
                    }
                }
                // All keys of the pass are saved together at the end of the action.
                context.SaveChanges(false);
            });
        }

        /// <summary>
        /// Same numbering as the node pass, applied to SECTION rows whose OBJ_Type is "LAT".
        /// </summary>
        private void ReorderLateralPictures()
        {
            m_model.CurrentUserDatabase.ExecuteAction((context) =>
            {
                int ommKey = 1;
                // Sections typed "SEC" are handled by ReorderSectionPictures; other OBJ_Type
                // values are not renumbered by either pass.
                foreach (SECTION point in context.SECTION.Where(x => x.OBJ_Type == "LAT" && x.OBJ_Deleted == null).OrderBy(x => x.OBJ_SortOrder))
                {
                    foreach (SECINSP insp in point.SECINSP.Where(x => x.INS_Deleted is null).OrderBy(x => x.INS_SortOrder))
                    {
                        foreach (SECOBS obs in insp.SECOBS.Where(x => x.OBS_Deleted is null).OrderBy(x => x.OBS_SortOrder))
                        {
                            SECOBSMM item1 = obs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "PI1" && x.OMM_Deleted is null);
                            SECOBSMM item2 = obs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "PI2" && x.OMM_Deleted is null);

                            if (!(item1 is null))
                                item1.OMM_Key = $"{ommKey}";
                            if (!(item2 is null))
                                item2.OMM_Key = $"{ommKey}b";

                            if (!(item1 is null) || !(item2 is null))
                                ommKey++;
                        }
                    }
                }
                context.SaveChanges(false);
            });
        }

        private void ReorderSectionPictures()
        {
            m_model.CurrentUserDatabase
                 .ExecuteAction((context) =>
                 {
                     int ommKey = 1;
                     foreach (SECTION section in context.SECTION.Where(x => x.OBJ_Type == "SEC" && x.OBJ_Deleted == null).OrderBy(x => x.OBJ_SortOrder))
                     {
                         foreach (SECINSP insp in section.SECINSP.Where(x => x.INS_Deleted is null).OrderBy(x => x.INS_SortOrder))
                         {
                             // Observations whose op code is "UMFO" in any case are skipped: their
                             // keys are left unchanged and use no counter value.
                             foreach (SECOBS obs in insp.SECOBS.Where(x => x.OBS_Deleted is null && x.OBS_OpCode.ToUpper() != "UMFO").OrderBy(x => x.OBS_SortOrder))
                             {
                                 SECOBSMM item1 = obs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "PI1" && x.OMM_Deleted is null);
                                 SECOBSMM item2 = obs.SECOBSMM.FirstOrDefault(x => x.OMM_Type == "PI2" && x.OMM_Deleted is null);

                                 if (!(item1 is null))
                                     item1.OMM_Key = $"{ommKey}";
                                 // Unlike the lateral and node passes, a PI2 record gets the "b"
                                 // suffix only when a PI1 record is present. Example: an
                                 // observation with only PI2 at counter 4 gets "4", not "4b".
                                 if (!(item2 is null))
                                     item2.OMM_Key = $"{ommKey}{(item1 is null ? string.Empty : "b")}";

                                 if (!(item1 is null) || !(item2 is null))
                                     ommKey++;
                             }
                         }
                     }
                     context.SaveChanges(false);
                 });
        }

        /// <summary>
        /// The test is a case-insensitive substring match, so any template key that contains
        /// "jalbelor" passes. currentTemplate must not be null, because ToLower is called on it.
        /// </summary>
        private bool IsJalbelorTemplate(string currentTemplate)
        {
            return currentTemplate.ToLower().Contains(JALBELOR);
        }


        #endregion private methods

    }
}
