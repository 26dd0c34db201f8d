/*
 * Loads the template column that a light editor works on and writes the user's edits back to the
 * user database. The constructor resolves a template id from the project's ActiveSecLatNod value,
 * loads that template, finds the named view and then the column within it. Saving finds or creates
 * the USRCOL row for that template, view and bound column, copies the view's fields into it,
 * rewrites the column's USRLIST entries and commits everything through one context. Distribute
 * then passes the user database and a connection to the bundled WCUSER.DB3 resource to
 * TORLATIXCommon.DistributeToUser.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;



namespace TORLATIX.ValvaRia.LightTemplateEditor
{
    public class LightTemplateEditorEx
    {

        /// <summary>
        /// Comes from GetCurrentTemplate and may be Guid.Empty; it is the COL_Template_FK used both
        /// to look up and to create USRCOL rows.
        /// </summary>
        private Guid _templateId;
        /// <summary>
        /// Null when no view in the template carries the requested name.
        /// </summary>
        private TemplateView _view;

        public WCTemplate Template { get; private set; }
        public TemplateColumn TemplateColumn { get; private set; }


        /// <summary>
        /// The steps depend on each other in this order: id, then template, then view, then column.
        /// TemplateColumn can end up null, which the presenter exposes as ColumnFound.
        /// </summary>
        public LightTemplateEditorEx(string progViewName, string columnKey)
        {
            this._templateId = this.GetCurrentTemplate();
            this.Template = TemplateCatalogProvider.GetWCTemplate(_templateId);
            this._view = this.Template.Views.FirstOrDefault(x => x.Name == progViewName);
            this.TemplateColumn = Template.GetProjectTemplateColumn(columnKey, _view);
        }


        /// <summary>
        /// "SEC" and "LAT" both use the current section template and "NOD" uses the current node
        /// template. Any other value falls back to the project's default template, or Guid.Empty
        /// when that is null.
        /// </summary>
        private Guid GetCurrentTemplate()
        {
            if (WCProject.CurrentProject.ActiveSecLatNod == "SEC"
                ||
                WCProject.CurrentProject.ActiveSecLatNod == "LAT")
            {
                return WCProject.CurrentProject.CurrentTemplateSection.Id();
            }
            else if (WCProject.CurrentProject.ActiveSecLatNod == "NOD")
            {
                return WCProject.CurrentProject.CurrentTemplateNode.Id();
            }
            else
            {
                return WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF ?? Guid.Empty;
            }
        }


        /// <summary>
        /// The edits and the commit share one context inside ExecuteAction. SaveChanges(false)
        /// returns the number of objects written, so the result is true only when at least one
        /// insert, update or delete reached the database.
        /// </summary>
        public bool SaveChangesToUSRCOL(ILightTemplateEditorView view)
        {
            int updatedCount = 0;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                UpdateEditedColumn(view, dbContext);
                updatedCount = dbContext.SaveChanges(false);
            });

            return (updatedCount > 0);
        }


        private void UpdateEditedColumn(ILightTemplateEditorView view, WCUSEREntities dbContext)
        {
            USRCOL userColumn = GetOrCreateUSRCOLForEditedColumn(dbContext);

            userColumn.COL_Caption = view.Caption;
            userColumn.COL_Default = view.DefaultValue;
            userColumn.COL_Visible = view.IsVisible;
            userColumn.COL_Mandatory = view.IsMandatory;
            // Always flags the row as user-modified, even when no value differs from before.
            userColumn.COL_Modified = true;
            userColumn.COL_ValueTransfer = view.IsTransfer;
            userColumn.COL_TransferTo = view.TransferTo;

            // take list values from binding
            if (!string.IsNullOrWhiteSpace(this.TemplateColumn.ValueListName))
            {
                // The cast relies on the binding's DataSource being a List<ValueListItem>, which
                // is the type the presenter's Bind assigns.
                UpdateUserList(this.TemplateColumn.ValueListName, (List<ValueListItem>)view.ValueListBinding.DataSource, dbContext);
            }
        }


        /// <summary>
        /// Replaces the whole list. Every stored row named listName is marked for deletion, and
        /// then one new row is added per item with SortOrder numbered from 1 in collection order,
        /// so items A, B, C get 1, 2, 3. Nothing is written until the caller calls SaveChanges.
        /// </summary>
        public void UpdateUserList(string listName, List<ValueListItem> collection, WCUSEREntities dbContext)
        {
            IQueryable<USRLIST> existing = dbContext.USRLIST.Where(x => x.LIST_Name == listName);

            existing.ForEach(eld => dbContext.USRLIST.DeleteObject(eld));

            int entrezahl = 1;
            foreach (var vli in collection)
            {
                var le = new USRLIST
                {
                    LIST_PK = Guid.NewGuid(),
                    LIST_Name = listName,
                    LIST_Caption = vli.DisplayText ?? string.Empty,
                    LIST_Item = vli.DataValue as string,
                    LIST_SortOrder = entrezahl++
                };
                // A stored entry that matches on either item value or caption passes its colour
                // and icons to the new row, so decoration survives a rewrite of the list.
                var self = existing.FirstOrDefault(x => (x.LIST_Item == le.LIST_Item) || (x.LIST_Caption == le.LIST_Caption));

                if (self != null)
                {
                    le.LIST_Color = self.LIST_Color;
                    le.LIST_Icon_ID = self.LIST_Icon_ID;
                    le.LIST_Icon_Image = self.LIST_Icon_Image;
                }

                dbContext.USRLIST.AddObject(le);
            }
        }


        /// <summary>
        /// Rows are keyed by template id, view id and bound column. A new row is built from the
        /// column's template settings by ToUserColumn, then given a fresh key and this editor's
        /// template and view keys.
        /// </summary>
        private USRCOL GetOrCreateUSRCOLForEditedColumn(WCUSEREntities dbContext)
        {
            string boundColumn = this.TemplateColumn.GetBoundColumn();

            USRCOL userColumn = dbContext.USRCOL.
                FirstOrDefault(t => t.COL_Template_FK == this._templateId &&
                t.COL_ProgView_FK == this._view.Id && t.COL_Bound_Column == boundColumn);

            if (userColumn != null)
            {
                return userColumn;
            }

            userColumn = this.TemplateColumn.ToUserColumn(Template);
            userColumn.COL_PK = Guid.NewGuid();
            userColumn.COL_Template_FK = this._templateId;
            userColumn.COL_ProgView_FK = this._view.Id;

            dbContext.USRCOL.AddObject(userColumn);
            return userColumn;
        }


        /// <summary>
        /// Returns false without doing anything else when WCUSER.DB3 is absent from the sqlCE
        /// folder under ResourcesPath.
        /// </summary>
        public bool Distribute()
        {
            //verify existence of the user database resource
            string userDbResource = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", "WCUSER.DB3");
            if (!File.Exists(userDbResource))
            {
                return false;
            }

            ConnectionInfo connectionInfo = new ConnectionInfo
            {
                DatabaseType = DatabaseType.AccessDb,
                ServerOrPath = Path.GetDirectoryName(userDbResource),
                DatabaseName = Path.GetFileName(userDbResource),
                Authentication = AuthenticationType.NT
            };

            // The outer connector uses the current user database's connection information, and the
            // UserDatabase works through a connector derived from it for "WCUSER". Both are
            // disposed when the call returns.
            using (var dataConnector = new DataConnector(((Database.Database)WCProject.CurrentProject.UserDatabase).Connector.InformationEx))
            {
                using (var userDatabase = new UserDatabase(new DataConnector(dataConnector, "WCUSER", true), false))
                {
                    var list = new List<AdvancedItem> { new AdvancedItem(new string[] { }, Guid.Empty, -1, null, null, false) { Checked = true } };
                    return TORLATIXCommon.DistributeToUser(userDatabase, list, connectionInfo, null);
                }
            }
        }
    }
}
