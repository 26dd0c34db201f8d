/*
 * Reads and writes the report fields on SECTION rows of the user database, with sections and
 * laterals both found by OBJ_PK. For a section, the comment maps to OBJ_Memo and the check marks
 * to OBJ_Spare1. For a lateral, the fields are size, key, material and ground distance. Each save
 * broadcasts OBS_DATA_UPDATED with the updated entity so that listeners can refresh. The material
 * choices come from a value list in the section's template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using PluginReportJapan.Models;

namespace PluginReportJapan.Services
{
    internal class ReportJapanService
    {
        private readonly UserDatabase m_userDatabase;

        public ReportJapanService(UserDatabase userDatabase, SystemDatabase systemDatabase)
        {
            m_userDatabase = userDatabase;
        }

        public SectionJapanModel GetSectionJapanModel(Guid sectionId)
        {
            // FirstOrDefault gives null when no section has this key.
            return m_userDatabase.ExecuteFunc(context =>
             context.SECTION.Where(x => (x.OBJ_PK == sectionId)).Select(x =>
                 new SectionJapanModel
                 {
                     Comment = x.OBJ_Memo,
                     CheckedFields = x.OBJ_Spare1
                 }).FirstOrDefault());
        }

        public void SaveSectionJapanModel(Guid lateralPk, SectionJapanModel sectionJapanModel)
        {
            m_userDatabase.ExecuteAction(context =>
                {
                    // First throws when no row matches, so the section must already exist.
                    var section = m_userDatabase.Entity.SECTION.First(x => x.OBJ_PK == lateralPk);
                    section.OBJ_Spare1 = sectionJapanModel.CheckedFields;
                    section.OBJ_Memo = sectionJapanModel.Comment;
                    // the second save of the section (the host's save has run before its plug-ins)
                    m_userDatabase.Entity.SaveChanges();

                    // Listeners receive the updated entity together with its runtime type.
                    Messaging.SpreadMessage(this, Messages.OBS_DATA_UPDATED, section, section.GetType());
                });
        }

        public LateralJapanModel GetLateralJapanModel(Guid lateralId)
        {
            return m_userDatabase.ExecuteFunc(context =>
                 context.SECTION.Where(x => x.OBJ_PK == lateralId).Select(x =>
                     new LateralJapanModel
                     {
                         Diameter = x.OBJ_Size1,
                         Key = x.OBJ_Key,
                         Material = x.OBJ_Material,
                         GroundDistance= x.OBJ_GroundDistance,                        
                     }).FirstOrDefault());
        }

        public List<string> GetMaterials(Guid templateId)
        {
            var wcTemplate = TemplateCatalogProvider.GetWCTemplate(templateId);
            // The lookup runs from the "detail_s" view to the column bound to OBJ_Material, then
            // to that column's value list name, then to the template value list with that name.
            var tplView = wcTemplate.Views.FirstOrDefault(t => t.Name == "detail_s");
            var tplCol = tplView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "OBJ_Material");

            // Returns null when the view or column is absent or the column has no value list.
            if (tplCol == null || string.IsNullOrEmpty(tplCol.ValueListName))
            { return null; }
            var tplValueList = wcTemplate.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);
            // Each entry is the value of the item's first sub-item, or an empty string when that
            // is null; if the named list is absent, the result is null.
            return tplValueList?.Items.Select(x => x.Value?.Items[0]?.Value ?? string.Empty).ToList();
           
        }
        
        public void SaveLateralJapanModel(Guid lateralId, LateralJapanModel lateralJapanModel)
        {
            m_userDatabase.ExecuteAction(context =>
            {
                // First throws when no row matches the lateral key.
                var lateral = context.SECTION.First(x => x.OBJ_PK == lateralId);
                lateral.OBJ_Size1 = lateralJapanModel.Diameter;
                lateral.OBJ_Material = lateralJapanModel.Material;
                lateral.OBJ_Key= lateralJapanModel.Key;
                lateral.OBJ_GroundDistance= lateralJapanModel.GroundDistance;              

                context.SaveChanges(false);
                Messaging.SpreadMessage(this, Messages.OBS_DATA_UPDATED, lateral, lateral.GetType());
            });
        }
    }
}
