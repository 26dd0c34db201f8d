 /*
  * Converts templates between an in-memory object model and flat table rows, in both directions.
  * The forward path turns one or more templates into an EFDTOModel whose row lists (value lists,
  * template rows, catalog contexts, classification colors, columns) are filled template by
  * template. The reverse path reads SYS- or USR-prefixed tables into named in-memory collections
  * via GetTemplateTables. From those it rebuilds either full templates or modification-only
  * templates, using per-part helper methods. GetMergedWcTemplate combines a template from the
  * catalog provider with the user modification read from the database, then attaches user value
  * lists that no column uses. The only state shared between calls is the static _viewsToDefault
  * list.
  */
 using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion.EFDTO;
using ValvaRia.Core.Models.Conditions;
using BoundProperty = ValvaRia.Core.Models.Conditions.BoundProperty;
using PropertyCondition = ValvaRia.Core.Models.Conditions.PropertyCondition;
using static TORLATIX.XTools.XToolsMisc;
using static TORLATIX.XTools.ValueConversion;

namespace TORLATIX.ValvaRia.Template.Conversion
{
    /// <summary>
    /// Holds no per-call state apart from the static view-name list; every conversion builds fresh
    /// result objects from its inputs.
    /// </summary>
    public static class TemplateConverter
    {
        /// <summary>
        /// Starts with two view names and is shared by every call in the process: each full reverse
        /// conversion removes the name of every view it builds, so the list only ever shrinks.
        /// </summary>
        private static readonly List<string> _viewsToDefault = new List<string> {
            "grid_s_hist", "grid_n_hist"
        };

        /// <summary>
        /// Wraps the single template in a one-element array, so the result is the same as the
        /// collection overload would give for that template alone.
        /// </summary>
        public static EFDTOModel Convert(WCTemplate template)
        {
            return Convert(new[] { template });
        }

        /// <summary>
        /// All templates write into the same EFDTOModel, so rows from later templates are appended
        /// after those of earlier ones in each list. An empty sequence yields a model with empty
        /// lists.
        /// </summary>
        public static EFDTOModel Convert(IEnumerable<WCTemplate> templates)
        {
            var ret = new EFDTOModel();

            foreach (var template in templates)
            {
                // Every column is written once per supported identifier, so a template with two
                // identifiers produces two SYSCOL rows for each column.
                var tplPks = template.SupportedIdentifiers.Select(t => t.Id).ToList();

                // The rows collected so far are passed in so that a list name already written by
                // an earlier template is not written again. Lists within the same template are
                // checked only against earlier templates, not against each other.
                ret.SYSLIST.AddRange(Convert_ToSYSLIST(template, ret.SYSLIST));
                ret.SYSTPL.AddRange(Convert_ToSYSTPL(template));
                ret.SYSCTX.AddRange(Convert_ToSYSCTX(template));
                ret.SYSCLASS.AddRange(Convert_ToSYSCLASS(template));
                ret.SYSCOL.AddRange(Convert_ToSYSCOL(template, tplPks));
            }


            return ret;
        }

        /// <summary>
        /// Writes one context row per assigned catalog. The row takes its template key from the
        /// catalog's own TemplateIdentifier, not from the template's supported identifiers, so a
        /// catalog is linked once however many identifiers exist.
        /// </summary>
        private static List<EFDTOSYSCTX> Convert_ToSYSCTX(WCTemplate template)
        {
            List<EFDTOSYSCTX> ret = new List<EFDTOSYSCTX>();

            foreach (TemplateAssignedCatalog catalog in template.AssignedCatalogs)
            {
                ret.Add(new EFDTOSYSCTX()
                {
                    CTX_Template_FK = catalog.TemplateIdentifier,
                    CTX_CatalogDir_FK = catalog.Id
                });
            }


            return ret;
        }

        /// <summary>
        /// Flattens each value list into one row per item, with every row repeating the list name.
        /// The reverse read regroups the rows by that name.
        /// </summary>
        private static List<EFDTOSYSLIST> Convert_ToSYSLIST(WCTemplate template, List<EFDTOSYSLIST> existingLists)
        {
            var ret = new List<EFDTOSYSLIST>();


            foreach (TemplateValueList valueList in template.ValueLists)
            {
                // A list with no items writes no rows, so it cannot be recovered from the table
                // later.
                if (!(valueList.Items.Count > 0))
                {
                    continue;
                }

                // The name check is exact and case-sensitive, so "Abc" and "ABC" are both written.
                if (existingLists.Any(t => t.LIST_Name == valueList.Name))
                {
                    continue;
                }

                foreach (var li in valueList.Items)
                {
                    // Only the first caption text is stored, whatever identifier it belongs to.
                    // First() throws if an item has no caption text at all. A missing color stays
                    // null; a present one is packed into its ARGB integer.
                    ret.Add(new EFDTOSYSLIST()
                    {
                        LIST_Caption = li.Value.Items.First().Value,
                        LIST_Color = li.Color?.Color.ToArgb(),
                        LIST_Internal = li.InternalKey,
                        LIST_Item = li.Key,
                        LIST_Name = valueList.Name,
                        LIST_SortOrder = li.OrdinalIndex
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes one SYSTPL row per supported identifier. All rows share the template name,
        /// version and autonaming preset, and only the key, description and unit differ. Imperial
        /// is stored as "ft" and anything else as "m"; the reverse read maps only "ft" back to
        /// imperial.
        /// </summary>
        private static List<EFDTOSYSTPL> Convert_ToSYSTPL(WCTemplate template)
        {
            var ret = new List<EFDTOSYSTPL>();


            foreach (TemplateIdentifier tplIdf in template.SupportedIdentifiers)
            {
                var systpl = new EFDTOSYSTPL()
                {
                    TPL_PK = tplIdf.Id,
                    TPL_Description = tplIdf.Description,
                    TPL_Key = template.Name,
                    TPL_Unit = tplIdf.SystemOfUnits == TemplateSystemOfUnits.Imperial ? "ft" : "m",
                    TPL_Version = template.Version,
                    TPL_DefaultOSD = template.AutonamingPreset,
                };

                // The same presets are applied to every identifier's row, so all rows of one
                // template carry identical default classification fields.
                Convert_ToSYSTPL_DefaultClassificationColorPresets(template, systpl);

                ret.Add(systpl);
            }

            return ret;
        }

        /// <summary>
        /// Each preset fills the field pair chosen by its scope and chapter. A later preset with
        /// the same scope and chapter overwrites an earlier one. Scopes other than Section, Lateral
        /// and Node match no case and are dropped. The Color chapter stores only the property list,
        /// never a name.
        /// </summary>
        private static void Convert_ToSYSTPL_DefaultClassificationColorPresets(WCTemplate template, EFDTOSYSTPL systpl)
        {
            foreach (var presetList in template.ClassificationColorPresets)
            {
                // Property names are joined with semicolons, so ["A","B"] becomes "A;B". No
                // properties gives null rather than an empty string, and the reverse read splits
                // on the same separator.
                string propList = presetList.ObjectProperties.Count == 0
                    ? null
                    : String.Join(";", presetList.ObjectProperties.Select(t => t.PropertyName));
                switch (presetList.Scope)
                {
                    case TemplateObjectType.Section:
                        switch (presetList.Chapter)
                        {
                            case TemplateClassificationColorChapter.Classification:
                                systpl.TPL_DefaultSecClassName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultSecClassField = propList;
                                break;
                            case TemplateClassificationColorChapter.Rehab:
                                systpl.TPL_DefaultSecRehabName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultSecRehabField = propList;
                                break;
                            case TemplateClassificationColorChapter.Color:
                                systpl.TPL_DefaultSecColorField = propList;
                                break;
                        }

                        break;
                    case TemplateObjectType.Lateral:
                        switch (presetList.Chapter)
                        {
                            case TemplateClassificationColorChapter.Classification:
                                systpl.TPL_DefaultLatClassName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultLatClassField = propList;
                                break;
                            case TemplateClassificationColorChapter.Rehab:
                                systpl.TPL_DefaultLatRehabName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultLatRehabField = propList;
                                break;
                            case TemplateClassificationColorChapter.Color:
                                systpl.TPL_DefaultLatColorField = propList;
                                break;
                        }

                        break;
                    case TemplateObjectType.Node:
                        switch (presetList.Chapter)
                        {
                            case TemplateClassificationColorChapter.Classification:
                                systpl.TPL_DefaultNodClassName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultNodClassField = propList;
                                break;
                            case TemplateClassificationColorChapter.Rehab:
                                systpl.TPL_DefaultNodRehabName = presetList.ClassificationColorName;
                                systpl.TPL_DefaultNodRehabField = propList;
                                break;
                            case TemplateClassificationColorChapter.Color:
                                systpl.TPL_DefaultNodColorField = propList;
                                break;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Writes one row per classification color across all scopes, keyed by the scope name and a
        /// type code. Every scope that is neither Section nor Lateral, including All, is coded
        /// "NOD". All rows use the first supported identifier as their template key, so a
        /// multi-identifier template writes its colors once.
        /// </summary>
        private static List<EFDTOSYSCLASS> Convert_ToSYSCLASS(WCTemplate template)
        {
            var ret = new List<EFDTOSYSCLASS>();


            foreach (TemplateClassificationColorScope scope in template.ClassificationColorScopes)
            {
                foreach (TemplateClassificationColor item in scope.Items)
                {
                    // Texts take their first entry regardless of identifier, and missing ones
                    // become null. From and To are converted from double to decimal here; the
                    // reverse read converts them back to double.
                    ret.Add(new EFDTOSYSCLASS()
                    {
                        CLASS_ButtonCaption = item.ButtonCaption?.Items.FirstOrDefault()?.Value,
                        CLASS_ButtonColor = item.ButtonColor?.Color.ToArgb(),
                        CLASS_Color = item.Color?.Color.ToArgb(),
                        CLASS_Description = item.Description?.Items.FirstOrDefault()?.Value,
                        CLASS_Key = scope.Name,
                        CLASS_NumberFrom = item.From.ToDecimal(),
                        CLASS_NumberTo = item.To.ToDecimal(),
                        CLASS_Template_FK = template.SupportedIdentifiers.FirstOrDefault().Id,
                        CLASS_TextA = item.TextA.Items.FirstOrDefault()?.Value,
                        CLASS_TextB = item.TextB.Items.FirstOrDefault()?.Value,
                        CLASS_Type = scope.Scope == TemplateObjectType.Section
                            ? "SEC"
                            : scope.Scope == TemplateObjectType.Lateral
                                ? "LAT"
                                : "NOD",
                    });
                }
            }


            return ret;
        }

        /// <summary>
        /// Builds the column rows view by view and column by column, with one row per identifier.
        /// Afterwards it shortens bound-column paths that point through a foreign key.
        /// </summary>
        private static List<EFDTOSYSCOL> Convert_ToSYSCOL(WCTemplate template, List<Guid> tplPks)
        {
            // Gathers the default-value items from all scopes into one list, keyed by the view
            // name each item was recorded for. The reverse read stores that view name when it
            // creates the item.
            var listViewDefaultValues = new List<KeyValuePair<string, TemplateDefaultValueItem>>();
            template.DefaultValues.Scopes.ForEach(t =>
            {
                listViewDefaultValues.AddRange(t.Items.Select(x => new KeyValuePair<string, TemplateDefaultValueItem>(x.View, x)));
            });

            var ret = new List<EFDTOSYSCOL>();

            foreach (TemplateView view in template.Views)
            {
                // Narrows the defaults to the current view, so two views bound to the same object
                // keep separate defaults.
                var viewDefaultValues = listViewDefaultValues
                    .Where(t => t.Key == view.Name)
                    .ToList();

                foreach (TemplateColumn column in view.Columns)
                {
                    // all EFDTOCOL objects are identically except names and PK
                    EFDTOSYSCOL sysCol = null;

                    // The first identifier builds the complete row. Each later identifier clones
                    // the previous row and gives it a new key, because only the template key,
                    // caption, tooltip and the two formats differ between identifiers.
                    foreach (Guid tplPk in tplPks)
                    {
                        if (sysCol == null)
                        {
                            TemplateValueList valueList = null;
                            if (!string.IsNullOrEmpty(column.ValueListName))
                            {
                                // The lookup is an exact name match. With no list name, or no list
                                // of that name, the data source sort field and type stay null
                                // while the raw name is still written.
                                valueList = template.ValueLists.FirstOrDefault(t => t.Name == column.ValueListName);
                            }

                            Guid? syscolBoundTable;
                            // The conversion returns the bound column text and reports the table
                            // id through the out parameter. Only Guid.Empty triggers the fallback
                            // to the view's own bound object; a null id is kept as null.
                            var syscolBoundColumn = ColumnBoundPropertyConversion.Convert(column.BoundProperty, out syscolBoundTable);
                            if (syscolBoundTable == Guid.Empty)
                            {
                                syscolBoundTable = view.BoundObject.CompatibleObjectId;
                            }
                            // Picks the first default of this view whose bound property converts
                            // to the same column text. It compares against the untruncated text,
                            // because foreign-key paths are shortened only after all rows exist.
                            string defaultValue = viewDefaultValues.FirstOrDefault(t => ColumnBoundPropertyConversion.Convert(t.Value.BoundProperty) == syscolBoundColumn).Value?.Value;


                            // The visibility restriction yields both the visible flag and an
                            // optional group level; the reverse read rebuilds the restriction from
                            // these two values.
                            bool visible = ColumnVisibilityConversion.Convert(column.VisibilityRestriction, out int? groupLevel);

                            ColumnNumericRangeConversion.Convert(column.NumericRangeRestriction,
                                out decimal? from,
                                out decimal? to,
                                out decimal? steps,
                                out int? precision);

                            // COL_TabIndex encodes the editor flag as 1 or 0, and the reverse read
                            // treats only 1 as the editor. Colors are cast straight to int, so a
                            // default color is written as its integer value.
                            sysCol = new EFDTOSYSCOL()
                            {
                                COL_BackColor = (int)column.BackColor,
                                COL_Bound_Column = syscolBoundColumn,
                                COL_Bound_TableDir_REF = syscolBoundTable,

                                COL_ControlType = ColumnControlTypeConversion.Convert(column.ControlType),
                                COL_DataSource = column.ValueListName,
                                COL_DataSourceSortField = valueList == null
                                    ? null
                                    : ColumnDataSourceConversion.ConvertDataSourceSortField(valueList.Sorting),
                                COL_DataSourceType = valueList != null
                                    ? ColumnDataSourceConversion.ConvertDataSourceType(valueList.ListType, valueList.CompatibleListClassType)
                                    : null,
                                COL_DataType = ColumnDataTypeConversion.Convert(column.DataType),

                                COL_Export_ID = column.ExportID,
                                COL_ForeColor = (int)column.ForeColor,

                                COL_Length = ColumnTextLengthConversion.ConvertMaxLength(column.TextLengthRestriction),
                                COL_MinLength = ColumnTextLengthConversion.ConvertMinLength(column.TextLengthRestriction),

                                COL_Mandatory = ColumnMandatoryConversion.Convert(column.MandatoryRestriction),

                                COL_ProgView_FK = view.Id,

                                COL_ReadOnly = ColumnReadOnlyConversion.Convert(column.ReadOnlyRestriction),

                                COL_GroupLevel = groupLevel,
                                COL_SortOrder = column.Ordinal,
                                COL_TextAlign = ColumnTextAlignConversion.Convert(column.Align),

                                COL_Unit = ColumnUnitConversion.Convert(column.Unit),

                                COL_Visible = visible,
                                COL_Width = column.Width,

                                COL_RangeFrom = from,
                                COL_RangeTo = to,
                                COL_Steps = steps,
                                COL_Precision = precision,

                                COL_Default = defaultValue,

                                COL_TransferTo = column.TransferTo,
                                COL_ValueTransfer = column.ValueTransfer,
                                COL_TabIndex = column.Editor ? 1 : 0,
                                COL_Valid = true,
                            };
                        }
                        else
                        {
                            // Cloning the previous row keeps every shared setting. The new key is
                            // needed because otherwise both rows would carry the same primary key.
                            sysCol = (EFDTOSYSCOL)sysCol.Clone();
                            sysCol.COL_PK = Guid.NewGuid();
                        }

                        // These fields are set on every row, including the first, after the shared
                        // part has been built or cloned.
                        sysCol.COL_Template_FK = tplPk;

                        // Each text is matched to the current identifier. A column with no
                        // caption, tooltip or format for that identifier gets null there rather
                        // than another identifier's text.
                        sysCol.COL_Caption = column.Caption.Items.FirstOrDefault(t => t.TemplateIdentifier == tplPk)?.Value;
                        sysCol.COL_ToolTip = column.ToolTip.Items.FirstOrDefault(t => t.TemplateIdentifier == tplPk)?.Value;

                        sysCol.COL_DisplayFmt = column.DisplayFormat.Items.FirstOrDefault(t => t.TemplateIdentifier == tplPk)?.Format;
                        sysCol.COL_InputFmt = column.InputFormat.Items.FirstOrDefault(t => t.TemplateIdentifier == tplPk)?.Format;

                        ret.Add(sysCol);
                    }
                }
            }

            // FK column handling
            foreach (var col in ret.Where(t => (( t.COL_Bound_Column.Contains("_REF.") || t.COL_Bound_Column.Contains("_FK.") ) && t.COL_Bound_Column.EndsWith("_Key"))))
            {
                // Columns whose path contains "_REF." or "_FK." and ends in "_Key" keep only the
                // text before the first dot. For example, "OBJ_Owner_REF.CON_Key" becomes
                // "OBJ_Owner_REF".
                col.COL_Bound_Column = col.COL_Bound_Column.Substring(0, col.COL_Bound_Column.IndexOf("."));
            }

            return ret;
        }

        #region CONVERT The other Way around

        /// <summary>
        /// Reads template data from the open database into templates. Full templates are built when
        /// SYSTPL exists; otherwise modification templates are built from the USR tables. A
        /// template key limits the read to that template's TPL and COL rows.
        /// </summary>
        public static List<WCTemplate> Convert(DbConnection connection, Guid? templatePk)
        {
            // A null connection fails at once, before any token is created or any query runs.
            if (connection == null)
            {
                throw new ArgumentNullException();
            }

            var templateModel = new List<WCTemplate>();

            // The token is started here and ended in the finally block. GetTemplateTables starts
            // and ends it again inside this bracket, so the connection stays in use across every
            // query.
            var conToken = DbConnectionToken.Create(connection);
            conToken.StartUsing();
            try
            {

            var tables = GetDbTables(conToken);

            // SYSTPL wins whenever it exists, even if USRTPL exists too. USRTPL is only consulted
            // when SYSTPL is absent, and with neither present an ArgumentException is thrown.
            var isDefault = tables.Contains("SYSTPL");
            if (isDefault == false && !tables.Contains("USRTPL"))
            {
                throw new ArgumentException("Database has no template data (Neither SYSTPL nor USRTPL)");
            }

            // The prefix chooses between the SYS and USR table sets. Collections come back named
            // without the prefix, so the lookups below work unchanged for both.
            var tmp = GetTemplateTables(conToken, isDefault ? "SYS" : "USR", templatePk: templatePk);

            // For the USR prefix, CLASS and LIST exist but COLCOND, COLEXT, CATDIR and CTX are
            // never read, so those lookups give null. Only the SYS branch, which always has them,
            // passes them on.
            var tplCollection = tmp.FirstOrDefault(t => t.Name == "TPL");
            var colCollection = tmp.FirstOrDefault(t => t.Name == "COL");
            var classColorCollection = tmp.FirstOrDefault(t => t.Name == "CLASS");

            var progviewCollection = tmp.FirstOrDefault(t => t.Name == "PROGVIEW");
            var tabledirCollection = tmp.FirstOrDefault(t => t.Name == "TABLEDIR");
            var catalogCollection = tmp.FirstOrDefault(t => t.Name == "CATDIR");
            var asocCatalogCollection = tmp.FirstOrDefault(t => t.Name == "CTX");
            var colConditionCollection = tmp.FirstOrDefault(t => t.Name == "COLCOND");
            var colExtensionCollection = tmp.FirstOrDefault(t => t.Name == "COLEXT");

            // Deleted rows are dropped and the rest are grouped by list name, each group ordered
            // by its sort order. With the default comparer, rows with a null sort order come
            // first.
            var valueListCollection = tmp.FirstOrDefault(t => t.Name == "LIST")
                                          .Where(t => t.IsNull("LIST_Deleted"))
                                          .GroupBy(t => t.GetValue<string>("LIST_Name"))
                                          .ToDictionary(t => t.Key, t => t.OrderBy(x => x.GetValue<int?>("LIST_SortOrder")).ToList());

            // The SYS path builds one template per TPL row. The USR path derives templates from
            // the COL rows alone, since user data has no full template rows to rebuild from.
            if (isDefault)
            {
                foreach (var template in tplCollection)
                {
                    var tpl = Convert(conToken, template, colCollection, progviewCollection, tabledirCollection, valueListCollection, catalogCollection, asocCatalogCollection, classColorCollection, colConditionCollection, colExtensionCollection);
                    templateModel.Add(tpl);
                }
            }
            else
            {
                // Catalog, classification and condition data are not passed here; user
                // modifications are built from columns and value lists only.
                var usrTemplates = ConvertModifications(conToken, colCollection, valueListCollection);
                templateModel.AddRange(usrTemplates);
            }

            return templateModel;
            }
            finally
            {
                // Runs whether the conversion succeeds or throws, balancing the StartUsing above.
                conToken.EndUsing();
            }
        }

        #region CONVERT HELPERS

        /// <summary>
        /// Rebuilds the classification color scopes of one template from its non-deleted CLASS
        /// rows. There is one scope per distinct key and type pair, with items ordered by their
        /// lower bound.
        /// </summary>
        private static List<TemplateClassificationColorScope> Convert_AddClassificationColorScopes(DbDataCollectionItem template, DbDataCollection classColorCollection)
        {
            var ret = new List<TemplateClassificationColorScope>();

            var tplPk = template.GetValue<Guid>("TPL_PK");

            // Grouping on key and type together means the same key under "SEC" and "LAT" becomes
            // two scopes.
            foreach (var grp in classColorCollection.Where(t => t.GetValue<Guid>("CLASS_Template_FK") == template.GetValue<Guid>("TPL_PK") &&
                                                                t.IsNull("CLASS_Deleted"))
                                                    .GroupBy(t => new { ClassKey = t.GetValue<string>("CLASS_Key"), ClassType = t.GetValue<string>("CLASS_Type") })
                                                    .ToDictionary(t => t.Key, t => t.ToList()))
            {
                // Any type code other than SEC, LAT or NOD leaves the scope as All.
                var scope = TemplateObjectType.All;
                if (grp.Key.ClassType == "SEC")
                {
                    scope = TemplateObjectType.Section;
                }
                else if (grp.Key.ClassType == "LAT")
                {
                    scope = TemplateObjectType.Lateral;
                }
                else if (grp.Key.ClassType == "NOD")
                {
                    scope = TemplateObjectType.Node;
                }


                var colorScope = new TemplateClassificationColorScope()
                {
                    Scope = scope,
                    Name = grp.Key.ClassKey,
                };

                // Items are sorted ascending by CLASS_NumberFrom, so a scope comes back in range
                // order whatever order the rows were stored in.
                foreach (var classColor in grp.Value.OrderBy(t => t.GetValue<decimal>("CLASS_NumberFrom")))
                {
                    var item = new TemplateClassificationColor()
                    {
                        From = classColor.GetValue<decimal>("CLASS_NumberFrom").ToDouble(),
                        To = classColor.GetValue<decimal>("CLASS_NumberTo").ToDouble(),
                        Color = (TemplateColor)classColor.GetValue<int?>("CLASS_Color"),
                        ButtonColor = (TemplateColor)classColor.GetValue<int?>("CLASS_ButtonColor"),
                    };

                    // Each text is added, tagged with this template's key, only when its column is
                    // not null, so null texts leave the item's text collections empty.
                    ConditionalValueSet(classColor, t => !t.IsNull("CLASS_Description"), t => { item.Description.Add(t.GetValue<string>("CLASS_Description"), tplPk); });
                    ConditionalValueSet(classColor, t => !t.IsNull("CLASS_TextA"), t => { item.TextA.Add(t.GetValue<string>("CLASS_TextA"), tplPk); });
                    ConditionalValueSet(classColor, t => !t.IsNull("CLASS_TextB"), t => { item.TextB.Add(t.GetValue<string>("CLASS_TextB"), tplPk); });
                    ConditionalValueSet(classColor, t => !t.IsNull("CLASS_ButtonCaption"), t => { item.ButtonCaption.Add(t.GetValue<string>("CLASS_ButtonCaption"), tplPk); });

                    colorScope.Items.Add(item);
                }


                ret.Add(colorScope);
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the template's assigned catalogs. Start catalogs come first with indexes from
        /// 0; the others follow from index 100 onward. Only non-deleted context rows and catalog
        /// rows are used.
        /// </summary>
        private static List<TemplateAssignedCatalog> Convert_AddAssignedCatalogs(DbDataCollectionItem template,
            DbDataCollection catalogCollection,
            DbDataCollection asocCatalogCollection)
        {
            var ret = new List<TemplateAssignedCatalog>();


            // Context rows are matched on the template key and kept only while not marked deleted.
            var asocCatalogs = asocCatalogCollection.Where(t => t.GetValue<Guid>("CTX_Template_FK") == template.GetValue<Guid>("TPL_PK") &&
                                                                t.IsNull("CTX_Deleted")).ToList();

            // A catalog counts as a start catalog only when CTX_IsStart is present and true; null
            // counts as not start.
            var startCatalogPks = asocCatalogs.Where(t => !t.IsNull("CTX_IsStart") &&
                                                          t.GetValue<bool>("CTX_IsStart"))
                                              .Select(t => t.GetValue<Guid>("CTX_CatalogDir_FK")).ToList();
            var assigendCatalogPks = asocCatalogs.Select(t => t.GetValue<Guid>("CTX_CatalogDir_FK")).ToList();

            // With no context rows at all, the template's own catalog reference is used. It is
            // never in the start list, so it is numbered from 100.
            if (asocCatalogs.Count == 0 & !template.IsNull("TPL_Catalog_REF"))
            {
                // if no references in SYSCTX table, use SYSTPL catalog reference
                assigendCatalogPks.Add(template.GetValue<Guid>("TPL_Catalog_REF"));
            }

            // Catalog keys that match no row, or only deleted rows, are dropped. The sort is by
            // country, language, base type and custom type ascending, then object type descending,
            // and it sets the order in which indexes are handed out.
            var catalogs = catalogCollection.Where(t => assigendCatalogPks.Contains(t.GetValue<Guid>("CDIR_PK")) && t.IsNull("CDIR_Deleted"))
                                            .OrderBy(t => t.GetValue<string>("CDIR_Country"))
                                            .ThenBy(t => t.GetValue<string>("CDIR_Language"))
                                            .ThenBy(t => t.GetValue<string>("CDIR_BaseType"))
                                            .ThenBy(t => t.GetValue<string>("CDIR_CustomType"))
                                            .ThenByDescending(t => t.GetValue<string>("CDIR_ObjectType")).ToList();

            // One counter numbers both passes. With two start catalogs and three others, the
            // indexes are 0, 1, 100, 101, 102.
            int index = 0;
            foreach (DbDataCollectionItem item in catalogs.Where(t => startCatalogPks.Contains(t.GetValue<Guid>("CDIR_PK"))))
            {
                ret.Add(new TemplateAssignedCatalog()
                {
                    Id = item.GetValue<Guid>("CDIR_PK"),
                    OrdinalIndex = index++,
                    Name = item.GetValue<string>("CDIR_Key"),
                    Country = item.GetValue<string>("CDIR_Country"),
                    Language = item.GetValue<string>("CDIR_Language"),
                    BaseType = item.GetValue<string>("CDIR_BaseType"),
                    CustomType = item.GetValue<string>("CDIR_CustomType"),
                    ObjectType = item.GetValue<string>("CDIR_ObjectType"),
                    TemplateIdentifier = template.GetValue<Guid>("TPL_PK"),
                });
            }

            // The jump to 100 happens only if fewer than 100 start catalogs were numbered.
            // Otherwise the other catalogs simply continue from the current count.
            if (index < 100)
            {
                // start custom catalogs at this index
                index = 100;
            }

            // This second pass covers all remaining catalogs, so every kept catalog appears
            // exactly once across the two passes.
            foreach (DbDataCollectionItem item in catalogs.Where(t => !startCatalogPks.Contains(t.GetValue<Guid>("CDIR_PK"))))
            {
                ret.Add(new TemplateAssignedCatalog()
                {
                    Id = item.GetValue<Guid>("CDIR_PK"),
                    OrdinalIndex = index++,
                    Name = item.GetValue<string>("CDIR_Key"),
                    Country = item.GetValue<string>("CDIR_Country"),
                    Language = item.GetValue<string>("CDIR_Language"),
                    BaseType = item.GetValue<string>("CDIR_BaseType"),
                    CustomType = item.GetValue<string>("CDIR_CustomType"),
                    ObjectType = item.GetValue<string>("CDIR_ObjectType"),
                    TemplateIdentifier = template.GetValue<Guid>("TPL_PK"),
                });
            }

            return ret;
        }

        /// <summary>
        /// Reads the nine default preset column groups of a template row (three object kinds times
        /// three chapters) and turns each filled group into a preset. Each listed property gets an
        /// object name taken from its prefix.
        /// </summary>
        private static List<TemplateClassificationColorPreset> Convert_AddClasificationColorPresets(DbDataCollectionItem template)
        {
            // The arrays are parallel: the same index pairs a column-name fragment with its enum
            // value, so the order of both pairs of arrays must match.
            string[] strObjs = { "Sec", "Lat", "Nod" };
            TemplateObjectType[] objClassifications = { TemplateObjectType.Section, TemplateObjectType.Lateral, TemplateObjectType.Node };
            string[] strChapters = { "Class", "Rehab", "Color" };
            TemplateClassificationColorChapter[] objChapters = { TemplateClassificationColorChapter.Classification, TemplateClassificationColorChapter.Rehab, TemplateClassificationColorChapter.Color };

            var ret = new List<TemplateClassificationColorPreset>();

            for (int i = 0; i < strObjs.Length; i++)
            {
                string strObj = strObjs[i];
                TemplateObjectType objClassification = objClassifications[i];
                for (int j = 0; j < strChapters.Length; j++)
                {
                    string strChapter = strChapters[j];
                    TemplateClassificationColorChapter chapter = objChapters[j];

                    string className = null;
                    // Builds names such as "TPL_DefaultLatRehabField". These are the same columns
                    // the forward conversion fills.
                    string propertyList = template.GetValue<string>($"TPL_Default{strObj}{strChapter}Field");
                    // The Color chapter has only a field column and no name column, so its name
                    // stays null.
                    if (chapter != TemplateClassificationColorChapter.Color)
                    {
                        className = template.GetValue<string>($"TPL_Default{strObj}{strChapter}Name");
                    }


                    // A group with neither a name nor a property list produces no preset; the
                    // forward direction writes nothing for a missing preset either.
                    if (string.IsNullOrEmpty(className) && string.IsNullOrEmpty(propertyList))
                    {
                        // no assigned value for current chapter, skip
                        continue;
                    }

                    var preset = new TemplateClassificationColorPreset()
                    {
                        Scope = objClassification,
                        Chapter = chapter,
                        ClassificationColorName = className,
                    };

                    // Splits the list on ";" as the forward conversion joined it. A name with an
                    // unknown prefix keeps an empty object name.
                    if (!string.IsNullOrEmpty(propertyList))
                    {
                        foreach (string colName in propertyList.Split(';'))
                        {
                            string obj = string.Empty;
                            // Lateral shares the section object names. For example, "INS_Date"
                            // under Lateral maps to "SECINSP", while under Node it maps to
                            // "NODINSP".
                            if (colName.StartsWith("OBJ_"))
                            {
                                if (objClassification == TemplateObjectType.Section || objClassification == TemplateObjectType.Lateral)
                                {
                                    obj = "SECTION";
                                }

                                if (objClassification == TemplateObjectType.Node)
                                {
                                    obj = "NODE";
                                }
                            }
                            else if (colName.StartsWith("INS_"))
                            {
                                if (objClassification == TemplateObjectType.Section || objClassification == TemplateObjectType.Lateral)
                                {
                                    obj = "SECINSP";
                                }

                                if (objClassification == TemplateObjectType.Node)
                                {
                                    obj = "NODINSP";
                                }
                            }
                            else if (colName.StartsWith("OBS_"))
                            {
                                if (objClassification == TemplateObjectType.Section || objClassification == TemplateObjectType.Lateral)
                                {
                                    obj = "SECOBS";
                                }

                                if (objClassification == TemplateObjectType.Node)
                                {
                                    obj = "NODOBS";
                                }
                            }

                            // The property name is kept whole, prefix included; the prefix only
                            // selects the object name.
                            preset.ObjectProperties.Add(new TemplateBoundProperty() { ObjectName = obj, PropertyName = colName });
                        }
                    }


                    ret.Add(preset);
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds one modification template per distinct template key in the column rows. Each
        /// template holds only the views and columns flagged as modified, plus their value lists
        /// and default values.
        /// </summary>
        private static List<WCTemplate> ConvertModifications(DbConnectionToken conToken, DbDataCollection colCollection, Dictionary<string, List<DbDataCollectionItem>> valueListCollection)
        {
            var ret = new List<WCTemplate>();

            // Template keys come from the COL rows, so a template without any column row gives no
            // modification.
            var templatePks = colCollection.Select(t => t.GetValue<Guid>("COL_Template_FK")).Distinct().ToList();

            // Maps each template key to the distinct views its columns belong to.
            var templateViewInfo = colCollection.GroupBy(t => t.GetValue<Guid>("COL_Template_FK")).ToDictionary(
                t => t.Key,
                t => t.Select(x => x.GetValue<Guid>("COL_ProgView_FK")).Distinct().ToList());


            foreach (var tplPk in templatePks)
            {
                var templateModel = new WCTemplate();
                templateModel.IsModification = true;
                templateModel.BaseTemplateIdentifier = tplPk;

                // The lookup always succeeds here, since both collections come from the same rows.
                if (templateViewInfo.TryGetValue(tplPk, out var viewPks))
                {
                    foreach (var viewPk in viewPks)
                    {
                        // View details come from the helper keyed by the view id, because the USR
                        // path has no PROGVIEW or TABLEDIR rows. An unknown view is skipped with
                        // all its columns.
                        var info = ReverseCompatibilityHelper.GetViewInfo(viewPk);
                        if (info == null)
                        {
                            continue;
                        }

                        TemplateView templateView = ConvertTemplateView(info.View, viewPk, info.Kind, info.Table, info.TableId);
                        templateView.IsModified = true;

                        // limit views to used columns
                        var viewCols = colCollection.Where(t => t.GetValue<Guid>("COL_Template_FK") == tplPk &&
                                                                t.GetValue<Guid>("COL_ProgView_FK") == viewPk)
                                                    .OrderBy(t => t.GetValue<int>("COL_SortOrder"))
                                                     .ToList();

                        // Tracks the bound property of the column just before the current one in
                        // sort order, modified or not. Each modified column can then record where
                        // it sits among the unmodified ones; the first column records null.
                        TemplateBoundProperty previousColumn = null;

                        for (int i = 0; i < viewCols.Count; i++)
                        {
                            DbDataCollectionItem viewCol = viewCols[i];
                            TemplateColumn templateCol = ConvertTemplateColumn(templateModel, templateView, viewCol, tplPk);

                            // Only rows flagged as modified are added to the view, but every row
                            // is still converted so that the previous-column tracking sees them.
                            if (viewCol.GetValue<bool>("COL_Modified"))
                            {
                                templateCol.IsModified = true;
                                templateCol.OrdinalPreviousBoundProperty = previousColumn;
                                templateView.Columns.Add(templateCol);

                                ConvertTemplateColumnDatasource(templateModel, templateCol, viewCol, valueListCollection, tplPk);
                                ConvertTemplateColumnDefaultValue(templateModel, templateView, templateCol, viewCol, tplPk);
                            }


                            // Set after every row, so the next modified column sees its immediate
                            // predecessor even when that predecessor was not modified.
                            previousColumn = templateCol.BoundProperty;
                        }


                        // add view?
                        if (templateView.Columns.Count > 0)
                        {
                            // A view is added only if it kept at least one modified column; the
                            // template itself is added even if it ends up with no views.
                            templateModel.Views.Add(templateView);
                        }
                    }
                }


                // Templates are returned in the order their keys first appear among the column
                // rows.
                ret.Add(templateModel);
            }

            return ret;
        }

        /// <summary>
        /// Builds one complete template from a SYSTPL row, filling identifier, catalogs,
        /// classification presets and scopes. It then adds one view per group of the template's
        /// non-deleted columns that resolves to a program view and table.
        /// </summary>
        private static WCTemplate Convert(
            DbConnectionToken conToken,
            DbDataCollectionItem template,
            DbDataCollection colCollection,
            DbDataCollection progviewCollection,
            DbDataCollection tabledirCollection,
            Dictionary<string,
            List<DbDataCollectionItem>> valueListCollection,
            DbDataCollection catalogCollection,
            DbDataCollection asocCatalogCollection,
            DbDataCollection classColorCollection,
            DbDataCollection colConditionCollection,
            DbDataCollection colExtensionCollection)
        {
            Guid tplPk = template.GetValue<Guid>("TPL_PK");
            // The rows are sorted before grouping. Grouping keeps each group's rows in sort order
            // and lists the groups by their first appearance, so views come out ordered by their
            // lowest-sorted column.
            var dbCols = colCollection
                         .Where(t => t.GetValue<Guid>("COL_Template_FK") == tplPk && t.IsNull("COL_Deleted"))
                         .OrderBy(t => t.GetValue<int?>("COL_SortOrder"))
                         .ToList()
                         .GroupBy(t => t.GetValue<Guid>("COL_ProgView_FK"));

            var templateModel = new WCTemplate();

            // A null or any value other than "ft" means metric, mirroring the forward write of
            // "ft" or "m".
            var tplUnits = template.IsNull("TPL_Unit")
                               ? TemplateSystemOfUnits.Metric
                               : (template.GetValue<string>("TPL_Unit") == "ft"
                                      ? TemplateSystemOfUnits.Imperial
                                      : TemplateSystemOfUnits.Metric);

            templateModel.Version = template.GetValue<string>("TPL_Version");
            templateModel.Name = template.GetValue<string>("TPL_Key");
            templateModel.AutonamingPreset = template.GetValue<string>("TPL_DefaultOSD");
            // A full template carries exactly one identifier, the TPL row's key, and every text
            // below is tagged with it.
            templateModel.SupportedIdentifiers.Add(new TemplateIdentifier()
            {
                Id = tplPk,
                SystemOfUnits = tplUnits,
                Description = template.GetValue<string>("TPL_Description"),
            });

            // The catalogs and both classification parts are read before the views. None of them
            // depend on the columns.
            templateModel.AssignedCatalogs = Convert_AddAssignedCatalogs(template, catalogCollection, asocCatalogCollection);

            templateModel.ClassificationColorPresets = Convert_AddClasificationColorPresets(template);
            templateModel.ClassificationColorScopes = Convert_AddClassificationColorScopes(template, classColorCollection);

            foreach (var view in dbCols)
            {
                // A view whose PROGVIEW row is missing, or whose main table is missing from
                // TABLEDIR, is skipped together with all its columns.
                var progviewColItem = progviewCollection.FirstOrDefault(t => t.GetValue<Guid>("PV_PK") == view.Key);
                DbDataCollectionItem dbTable = null;
                if (progviewColItem != null)
                {
                    dbTable = tabledirCollection.FirstOrDefault(t => t.GetValue<Guid>("TDIR_PK") == progviewColItem.GetValue<Guid>("PV_MainTable"));
                }

                if (dbTable == null)
                {
                    continue;
                }
                
                // The view keeps the program view id as its own id. Its bound object is the main
                // table's id and key.
                TemplateView templateView = ConvertTemplateView(progviewColItem.GetValue<string>("PV_Key"),
                    view.Key,
                    progviewColItem.GetValue<string>("PV_Type"),
                    dbTable.GetValue<string>("TDIR_Key"),
                    dbTable.GetValue<Guid>("TDIR_PK"));
                templateView.Description = progviewColItem.GetValue<string>("PV_Description");

                // For each column, the steps run in order: build the column, attach its value
                // list, its conditional actions and its default value. The later steps use the
                // column's bound property set by the first.
                foreach (DbDataCollectionItem viewCol in view)
                {
                    TemplateColumn templateCol = ConvertTemplateColumn(templateModel, templateView, viewCol, tplPk);
                    templateView.Columns.Add(templateCol);

                    ConvertTemplateColumnDatasource(templateModel, templateCol, viewCol, valueListCollection, tplPk);
                    ConvertTemplateColumnConditionalActions(templateModel, templateCol, viewCol, colConditionCollection, colExtensionCollection, tabledirCollection);
                    ConvertTemplateColumnDefaultValue(templateModel, templateView, templateCol, viewCol, tplPk);
                }


                // Views are added in group order, which follows the columns' sort order.
                templateModel.Views.Add(templateView);

                // Removes this view's name from the shared static list, so the list's content
                // depends on every template converted earlier in the process.
                _viewsToDefault.Remove(templateView.Name);
            }


            return templateModel;
        }

        /// <summary>
        /// Turns the COLEXT rows of a column, with their COLCOND conditions, into conditional
        /// actions. Extensions whose condition sets are textually identical are merged into one
        /// action that carries all their property changes.
        /// </summary>
        private static void ConvertTemplateColumnConditionalActions(
            WCTemplate ret,
            TemplateColumn templateCol,
            DbDataCollectionItem col,
            DbDataCollection colConditionCollection,
            DbDataCollection colExtensionCollection,
            DbDataCollection tabledirCollection)
        {
            // Both conditions and extensions hang off the column key.
            Guid colPk = col.GetValue<Guid>("COL_PK");

            var dbExtensions = colExtensionCollection.Where(t => t.GetValue<Guid>("EXT_Column_FK") == colPk).ToList();
            // Without extension rows the method returns before assigning anything, so the column
            // keeps whatever actions it had.
            if (dbExtensions.Count == 0)
            {
                return;
            }

            // There can be multiple OR group but not order groups. They entries must always come in pairs
            // @see TemplateColumnAction for more details

            Func<DbDataCollectionItem, string> conditionGroupKey = x => x.GetValue<string>("COND_Bound_Column") + "|" + x.GetValue<string>("COND_Operator") + "|" + x.GetValue<string>("COND_Value");

            // Only conditions belonging to this column's extensions are grouped below.
            var extensionPks = dbExtensions.Select(t => t.GetValue<Guid>("EXT_PK")).ToList();

            // Each extension's conditions are joined into a key of "column|operator|value" parts
            // separated by ", ". An extension with no condition rows never appears here, so its
            // property changes are dropped.
            var conditionPairs = colConditionCollection
                                 .Where(t => extensionPks.Contains(t.GetValue<Guid>("COND_Extension_FK")))
                                 .ToList()
                                 .GroupBy(t => t.GetValue<Guid>("COND_Extension_FK"))
                                 .Select(t => new
                                 {
                                     Pk = t.Key, Key = string.Join(", ", t.Select(x => conditionGroupKey(x))), Conditions = t.ToList()
                                 })
                                 .ToList();

            var conditionalActions = new TemplateColumnActionCollection();

            // Groups extensions by that key. For example, two extensions each with the single
            // condition "OBJ_X|EQ|1" become one action with one condition and both extensions'
            // changes.
            foreach (var pair in conditionPairs.GroupBy(t => t.Key))
            {
                // Collects the keys of all extensions that share this condition key, so their
                // property rows can be gathered together.
                var groupExtensionPks = pair.Select(t => t.Pk).Distinct().ToList();

                // All members of the group have the same key, so the first member's conditions
                // stand for the whole group.
                var conditions = pair.FirstOrDefault().Conditions;
                var actions = dbExtensions.Where(t => groupExtensionPks.Contains(t.GetValue<Guid>("EXT_PK"))).ToList();

                var action = new TemplateColumnAction();

                foreach (var condition in conditions)
                {
                    // A condition bound to a known table uses that table's key as its object. A
                    // missing or empty key falls back to the column's own object name.
                    var conditionTable = tabledirCollection
                        .FirstOrDefault(t => t.GetValue<Guid>("TDIR_PK") == condition.GetValue<Guid>("COND_Bound_TableDir_FK"))
                        ?.GetValue<string>("TDIR_Key");

                    var condtionModel = new PropertyCondition()
                    {
                        BoundProperty = new BoundProperty()
                        {
                            ObjectName = string.IsNullOrEmpty(conditionTable) ? ((BoundProperty) templateCol.BoundProperty).ObjectName : conditionTable,
                            PropertyName = condition.GetValue<string>("COND_Bound_Column"),
                        },
                        Compare = ConditionCompare.Create(TranslateConditionOperator(condition.GetValue<string>("COND_Operator")))
                    };
                    // The value stays the raw stored string; only the operator is translated.
                    condtionModel.Compare.Value = condition.GetValue<string>("COND_Value");

                    action.Conditions.Add(condtionModel);
                }


                // One writer collects the property changes of every extension in the group. Two
                // rows for the same property leave the later one's value.
                var writer = new TemplateConditionAction();


                foreach (var extension in actions)
                {
                    var value = extension.GetValue<string>("EXT_Value");
                    // Text that is not "true" or "false" parses to false. The flag properties use
                    // the parsed value, while VAL and CAP take the raw text; other property codes
                    // are ignored.
                    bool.TryParse(value, out bool newValue);

                    switch (extension.GetValue<string>("EXT_Property"))
                    {
                        case "MAN":
                            writer.Mandatory = newValue;
                            break;
                        case "RO":
                            writer.ReadOnly = newValue;
                            break;
                        case "VIS":
                            writer.Visible = newValue;
                            break;
                        case "VAL":
                            writer.ValueSet = value;
                            break;
                        case "CAP":
                            writer.Caption = value;
                            break;
                        case "OBS":
                            writer.Observations = newValue;
                            break;
                        case "NCN":
                            writer.Connections = newValue;
                            break;
                    }
                }

                action.Actions.Add(writer);

                conditionalActions.Actions.Add(action);
            }

            templateCol.ColumnActions = conditionalActions;
        }

        /// <summary>
        /// Maps stored operator codes to the names passed to ConditionCompare.Create. Any unknown
        /// or null code becomes "=", the same as "EQ".
        /// </summary>
        private static string TranslateConditionOperator(string value)
        {
            return
                value == "EQ" ? "=" :
                value == "NEQ" ? "NOTEQUALS":
                value == "BET" ? "RANGE":
                value == "NBE" ? "NOTRANGE":
                value == "GT" ? ">":
                value == "GET" ? ">=":
                value == "LE" ? "<":
                value == "LET" ? "<=":
                value == "INC" ? "IN":
                value == "EXC" ? "NOTIN":
                "=";
        }

        /// <summary>
        /// The bound object is made from the table id via its explicit conversion from Guid, and
        /// then given the table name.
        /// </summary>
        private static TemplateView ConvertTemplateView(string name, Guid id, string viewType, string tableName, Guid tablePk)
        {
            var ret = new TemplateView();

            ret.Id = id;
            ret.Name = name;
            ret.Kind = ViewTypeConversion.Convert(viewType);
            ret.BoundObject = (TemplateBoundObject)tablePk;
            ret.BoundObject.ObjectName = tableName;

            return ret;
        }

        /// <summary>
        /// Gives the column its value list name and makes sure the template has a list of that
        /// name. The list is built once per template from a system type or from LIST rows. A name
        /// that is neither is marked as an external source and still gets an empty list.
        /// </summary>
        private static void ConvertTemplateColumnDatasource(WCTemplate template,
            TemplateColumn templateCol,
            DbDataCollectionItem col,
            Dictionary<string, List<DbDataCollectionItem>> valueListCollection,
            Guid tplPk)
        {
            // Columns without a data source are left untouched.
            if (!col.IsNull("COL_DataSource"))
            {
                var datasource = col.GetValue<string>("COL_DataSource");

                templateCol.ValueListName = datasource;

                // A name that is neither a system type nor a LIST group is kept as the external
                // specification, in addition to being the value list name.
                if (ReverseCompatibilityHelper.IsSystemType(datasource) == false && !valueListCollection.ContainsKey(datasource))
                {
                    templateCol.ExternalDataSourceSpecification = datasource;
                }

                // A list is built only the first time its name is met in this template, so later
                // columns with the same source reuse it. The match is exact.
                if (template.ValueLists.Any(t => t.Name == datasource) == false)
                {
                    TemplateValueListType type = ColumnDataSourceConversion.ConvertDataSourceType(col.GetValue<int?>("COL_DataSourceType"));

                    // These two properties always get a key-based list, whatever type was stored;
                    // the name comparison ignores case.
                    if (templateCol.BoundProperty.PropertyName.ToUpperInvariant() == "INS_INSPECTIONDIR" ||
                        templateCol.BoundProperty.PropertyName.ToUpperInvariant() == "OBJ_FLOWDIR")
                    {
                        type = TemplateValueListType.UseKey;
                    }

                    // A null stored type becomes 0 for CompatibleListClassType; the sort field is
                    // converted from its stored text.
                    var valueList = new TemplateValueList()
                    {
                        Name = datasource,
                        ListType = type,
                        Sorting = ColumnDataSourceConversion.ConvertDataSourceSortField(col.GetValue<string>("COL_DataSourceSortField")),
                        CompatibleListClassType = col.IsNull("COL_DataSourceType") ? 0 : col.GetValue<int>("COL_DataSourceType"),
                    };

                    // System types take their items from the helper rather than from LIST rows, so
                    // their captions never come from the database.
                    if (ReverseCompatibilityHelper.IsSystemType(datasource))
                    {
                        foreach (var sysType in ReverseCompatibilityHelper.GetSystemType(datasource))
                        {
                            var vli = new TemplateValueListItem()
                            {
                                Key = sysType.Code,
                                OrdinalIndex = sysType.SortOrder
                            };
                            vli.Value.Add(sysType.Description, tplPk);


                            valueList.Items.Add(vli);
                        }
                    }
                    else if (valueListCollection.TryGetValue(datasource, out var values))
                    {
                        // The rows are already in sort order from the dictionary. A null sort
                        // order becomes index 0, and each caption is tagged with this template's
                        // key.
                        foreach (var li in values)
                        {
                            var item = new TemplateValueListItem()
                            {
                                Key = li.GetValue<string>("LIST_Item"),
                                InternalKey = li.GetValue<string>("LIST_Internal"),
                                Color = (TemplateColor) li.GetValue<int?>("LIST_Color"),
                                OrdinalIndex = li.IsNull("LIST_SortOrder") ? 0 : li.GetValue<int>("LIST_SortOrder")
                            };

                            // Only one caption per item is stored in LIST rows, so each item gets
                            // a single caption text for this identifier.
                            item.Value.Add(li.GetValue<string>("LIST_Caption"), tplPk);

                            valueList.Items.Add(item);
                        }
                    }

                    // A name that is neither a system type nor a LIST group still adds a list
                    // here, one with no items.
                    template.ValueLists.Add(valueList);
                }
            }
        }

        /// <summary>
        /// Builds a column from one COL row. Optional values are set only when present, so absent
        /// ones keep the column's defaults. Texts are tagged with the template key given by the
        /// caller.
        /// </summary>
        private static TemplateColumn ConvertTemplateColumn(WCTemplate template, TemplateView templateView, DbDataCollectionItem col, Guid tplPk)
        {
            var templateCol = new TemplateColumn();

            // The bound property is resolved against the view's bound object. That is why the view
            // must be built before its columns.
            templateCol.BoundProperty = ColumnBoundPropertyConversion.Convert(templateView.BoundObject, col.GetValue<string>("COL_Bound_Column"));

            // The caption is added even when the stored value is null.
            templateCol.Caption.Add(col.GetValue<string>("COL_Caption"), tplPk);
            templateCol.ControlType = ColumnControlTypeConversion.Convert(col.GetValue<int?>("COL_ControlType"));
            templateCol.Align = ColumnTextAlignConversion.Convert(col.GetValue<int?>("COL_TextAlign"));
            templateCol.TransferTo = col.GetValue<string>("COL_TransferTo");
            
            // Each optional field below is assigned only when its column is not null, leaving the
            // new column's own default otherwise.
            ConditionalValueSet(col, t=>!t.IsNull("COL_ValueTransfer"), t => { templateCol.ValueTransfer = t.GetValue<bool>("COL_ValueTransfer");});
            // Only a stored 1 marks the column as an editor, matching the 1 or 0 the forward
            // conversion writes.
            ConditionalValueSet(col, t => !t.IsNull("COL_TabIndex"), t => { templateCol.Editor = t.GetValue<int>("COL_TabIndex") == 1; });

            ConditionalValueSet(col, t => !t.IsNull("COL_Export_ID"), t => { templateCol.ExportID = t.GetValue<string>("COL_Export_ID"); });
            ConditionalValueSet(col, t => !t.IsNull("COL_ToolTip"), t => { templateCol.ToolTip.Add(t.GetValue<string>("COL_ToolTip"), tplPk); });
            // A width or sort order is taken only when stored; a null keeps the column's default
            // value.
            ConditionalValueSet(col, t => !t.IsNull("COL_Width"), t => { templateCol.Width = t.GetValue<int>("COL_Width"); });
            ConditionalValueSet(col, t => !t.IsNull("COL_SortOrder"), t => { templateCol.Ordinal = t.GetValue<int>("COL_SortOrder"); });

            templateCol.Unit = ColumnUnitConversion.Convert(col.GetValue<string>("COL_Unit"));

            templateCol.DataType = ColumnDataTypeConversion.Convert(col.GetValue<string>("COL_DataType"));
            templateCol.TextLengthRestriction = ColumnTextLengthConversion.Convert(col.GetValue<int?>("COL_Length"), col.GetValue<int?>("COL_MinLength"));
            templateCol.NumericRangeRestriction = ColumnNumericRangeConversion.Convert(col.GetValue<decimal?>("COL_RangeFrom"), col.GetValue<decimal?>("COL_RangeTo"), col.GetValue<decimal?>("COL_Steps"), col.GetValue<int?>("COL_Precision"), templateCol.DataType);

            // The three restrictions are rebuilt from their boolean flags, and visibility also
            // takes the optional group level.
            templateCol.MandatoryRestriction = ColumnMandatoryConversion.Convert(col.GetValue<bool>("COL_Mandatory"));
            templateCol.ReadOnlyRestriction = ColumnReadOnlyConversion.Convert(col.GetValue<bool>("COL_ReadOnly"));
            templateCol.VisibilityRestriction = ColumnVisibilityConversion.Convert(col.GetValue<bool>("COL_Visible"), col.GetValue<int?>("COL_GroupLevel"));

            ConditionalValueSet(col, t => !t.IsNull("COL_DisplayFmt"), t => { templateCol.DisplayFormat.Add(t.GetValue<string>("COL_DisplayFmt"), tplPk); });
            ConditionalValueSet(col, t => !t.IsNull("COL_InputFmt"), t => { templateCol.InputFormat.Add(t.GetValue<string>("COL_InputFmt"), tplPk); });

            // A stored 0 counts as no color, the same as null, so the column keeps its default
            // colors.
            ConditionalValueSet(col, t => !t.IsNull("COL_ForeColor") && t.GetValue<int>("COL_ForeColor") != 0, t => { templateCol.ForeColor = (TemplateColor)t.GetValue<int>("COL_ForeColor"); });
            ConditionalValueSet(col, t => !t.IsNull("COL_BackColor") && t.GetValue<int>("COL_BackColor") != 0, t => { templateCol.BackColor = (TemplateColor)t.GetValue<int>("COL_BackColor"); });

            return templateCol;
        }

        /// <summary>
        /// Records a stored default value in the template's default-value scope for the view's
        /// bound object. It creates that scope on first use and tags the item with the view name
        /// and template key.
        /// </summary>
        private static void ConvertTemplateColumnDefaultValue(WCTemplate template, TemplateView templateView, TemplateColumn templateCol, DbDataCollectionItem col, Guid tplPk)
        {
            // Rows without a default add nothing, not even an empty scope.
            if (!col.IsNull("COL_Default"))
            {
                // Scopes are shared by object name, so two views bound to the same table put their
                // defaults into one scope.
                var defaultValues = template.DefaultValues.Scopes.FirstOrDefault(t => t.ObjectName == templateView.BoundObject.ObjectName);
                if (defaultValues == null)
                {
                    defaultValues = new TemplateDefaultValueScope() { ObjectName = templateView.BoundObject.ObjectName };
                    template.DefaultValues.Scopes.Add(defaultValues);
                }

                // The view name stored here is what the forward conversion uses to match defaults
                // back to their view.
                var defaultItem = new TemplateDefaultValueItem()
                {
                    BoundProperty = templateCol.BoundProperty,
                    View = templateView.Name,
                    TemplateIdentifier = tplPk,
                    Value = col.GetValue<string>("COL_Default"),
                };
                defaultValues.Items.Add(defaultItem);
            }
        }

        #endregion

        #region Configuration Reader

        /// <summary>
        /// Lists all table names from the ADO.NET "Tables" schema collection, read from its
        /// TABLE_NAME column.
        /// </summary>
        private static List<string> GetDbTables(DbConnectionToken conToken)
        {
            // The names are compared exactly by the caller, so "SYSTPL" must be reported in that
            // case.
            return conToken.Con.GetSchema("Tables").AsEnumerable().Select(t => t.Field<string>("TABLE_NAME")).ToList();
        }

        /// <summary>
        /// Runs one SELECT per table and stores each result as an in-memory collection, named by
        /// its suffix without the prefix. The SYS read also loads six shared tables; the USR read
        /// gets empty PROGVIEW and TABLEDIR placeholders instead.
        /// </summary>
        private static List<DbDataCollection> GetTemplateTables(DbConnectionToken conToken, string tablePrefix, string paramPrefix = "@", Guid? templatePk = null)
        {
            List<DbDataCollection> ret = new List<DbDataCollection>();

            // This starts the token again inside any bracket the caller opened; the matching
            // EndUsing is in the finally block.
            conToken.StartUsing();
            try
            {
            using (var command = conToken.Con.CreateCommand())
            {
                // The prefix is joined straight into the table name. Callers pass only "SYS" or
                // "USR".
                string query = "SELECT * FROM " + tablePrefix + "TPL";
                if (templatePk.HasValue)
                {
                    // The parameter marker uses the given prefix, "@" by default, while the
                    // parameter itself is named "p1" without it.
                    query += " WHERE TPL_PK = " + paramPrefix + "p1";
                    var parameter = command.CreateParameter();
                    // The parameter is added to the command once and stays there, so the COL query
                    // can refer to it again.
                    parameter.ParameterName = "p1";
                    parameter.Value = templatePk.Value;
                    command.Parameters.Add(parameter);
                }

                command.CommandText = query;

                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "TPL"));
                }

                query = "SELECT * FROM " + tablePrefix + "COL";
                if (templatePk.HasValue)
                {
                    // This reuses the p1 parameter added for the TPL query on the same command.
                    // The COL query is filtered only when a key was given; the remaining tables
                    // are always read in full.
                    query += " WHERE COL_Template_FK = " + paramPrefix + "p1";
                }

                command.CommandText = query;
                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "COL"));
                }

                // Condition, extension, list and class rows are read unfiltered, and the callers
                // match them to templates or columns by key.
                query = "SELECT * FROM " + tablePrefix + "COLCOND";
                command.CommandText = query;
                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "COLCOND"));
                }

                query = "SELECT * FROM " + tablePrefix + "COLEXT";
                command.CommandText = query;
                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "COLEXT"));
                }

                query = "SELECT * FROM " + tablePrefix + "LIST";
                command.CommandText = query;
                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "LIST"));
                }

                query = "SELECT * FROM " + tablePrefix + "CLASS";
                command.CommandText = query;
                using (var reader = command.ExecuteReader())
                {
                    ret.Add(DbDataCollection.Create(reader, "CLASS"));
                }

                // The following tables are stored inside the SYS prefix only ! Even for user templates
                if (tablePrefix == "SYS")
                {
                    // The shared tables have no prefix. The context table, however, is always read
                    // as SYSCTX.
                    query = "SELECT * FROM PROGVIEW";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "PROGVIEW"));
                    }

                    query = "SELECT * FROM TABLEDIR";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "TABLEDIR"));
                    }

                    query = "SELECT * FROM TYPE";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "TYPE"));
                    }

                    query = "SELECT * FROM VXCONSTRAINT";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "VXCONSTRAINT"));
                    }

                    query = "SELECT * FROM CATDIR";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "CATDIR"));
                    }

                    // Stored under the name "CTX", which is what the reverse conversion looks up.
                    query = "SELECT * FROM SYSCTX";
                    command.CommandText = query;
                    using (var reader = command.ExecuteReader())
                    {
                        ret.Add(DbDataCollection.Create(reader, "CTX"));
                    }
                }
                else
                {

                    // Empty placeholders keep the PROGVIEW and TABLEDIR lookups non-null on the
                    // USR path.
                    ret.Add(new DbDataCollection("PROGVIEW"));
                    ret.Add(new DbDataCollection("TABLEDIR"));
                }
            }
            }
            finally
            {
                conToken.EndUsing();
            }

            return ret;
        }

        #endregion

        #region CUSTOM GETTERS

        /// <summary>
        /// Loads the template from the catalog provider and returns null if it does not exist. It
        /// then merges any user template read from the database and attaches user value lists that
        /// no user column refers to.
        /// </summary>
        public static WCTemplate GetMergedWcTemplate(DbConnection connection, Guid templatePk)
        {
            var fileProvider = new TemplateCatalogProvider();
            // The provider is created anew on each call.
            var ret = fileProvider.GetWCTemplate(templatePk);
            if (ret == null)
            {
                return null;
            }

            // This uses the same SYS or USR choice as Convert, so it yields either a full template
            // or a modification for this key.
            var userProvider = GetUserTemplate(connection, templatePk);
            if (userProvider != null)
            {
                // The merge result replaces the provider's template for all the steps that follow.
                ret = ret.MergeModification(userProvider);
            }

            // Passed by reference because the method may replace the template with a clone before
            // changing it.
            GetMergedWcTemplate_AttachLooseValuelistsFromUserTemplate(connection, ref ret);

            return ret;
        }

        /// <summary>
        /// Copies the non-deleted USR value lists that no user column refers to into the template,
        /// replacing the items of any list of the same name. Lists with the "DWA_RT_" prefix are
        /// created if missing.
        /// </summary>
        private static void GetMergedWcTemplate_AttachLooseValuelistsFromUserTemplate(DbConnection connection, ref WCTemplate template)
        {
            bool newModification = false;
            // All caption texts added here are tagged with the template's first identifier.
            var tplPk = template.SupportedIdentifiers.FirstOrDefault().Id;

            // Always reads the USR tables and ignores the SYS ones. The fresh token is started and
            // ended inside GetTemplateTables.
            var tmp = GetTemplateTables(DbConnectionToken.Create(connection), "USR");

            // Rows are grouped per list and ordered by sort order. Duplicates are then removed by
            // item key, or by caption when the key is null, keeping the first row in sort order.
            var valueListCollection = tmp.FirstOrDefault(t => t.Name == "LIST")
                                         ?.Where(t => t.IsNull("LIST_Deleted"))
                                          .GroupBy(t => t.GetValue<string>("LIST_Name"))
                                          .ToDictionary(t => t.Key,
                                               t => t.OrderBy(x => x.GetValue<int>("LIST_SortOrder"))
                                                     .GroupBy(x => x.IsNull("LIST_item") ? x.GetValue<string>("LIST_Caption") :  x.GetValue<string>("LIST_item"))
                                          .Select(x => x.First()).ToList());

            // Collects the distinct non-empty data-source names used by user columns.
            var usedValueLists = tmp.FirstOrDefault(t => t.Name == "COL")
                                ?.Select(t => t.GetValue<string>("COL_DataSource")).Where(t=>!string.IsNullOrEmpty(t))
                                                   .Distinct().ToList();

            // No LIST collection means nothing to attach.
            if(valueListCollection == null) return;

            foreach (var usrList in valueListCollection)
            {
                // The name comparison ignores case, and lists used by columns are skipped here.
                if (usedValueLists != null && usedValueLists.Any(t => t.EqualsCaseLess(usrList.Key)))
                {
                    // The list is used in the current columns. Do not add it as loose value list.
                    continue;
                }

                // Clones the template once, before the first change, unless it is already a clone.
                // Later lists then change the same copy.
                if (template.IsCloned == false && !newModification)
                {
                    template = (WCTemplate)template.Clone();
                    newModification = true;
                }

                // The template's own list is matched ignoring case. If there is none, only a
                // prefixed list can be created; any other unmatched list is skipped.
                var valueList = template.ValueLists.FirstOrDefault(t=>t.Name.EqualsCaseLess(usrList.Key));

                if (valueList == null)
                {
                    // Returns null for names without the required prefix. In that case the loop
                    // moves on to the next list.
                    valueList = GetMergedWcTemplate_AttachDWASpecialImportedRTListsFromUserTemplate(template, tplPk, usrList);
                }

                if (valueList == null)
                {
                    continue;
                }

                // The list's items are replaced completely, so existing items of the same name are
                // lost.
                valueList.Items.Clear();
                // Items are added ordered by caption and then by key. Their stored sort order
                // survives only in OrdinalIndex.
                foreach (var usrListItem in usrList.Value.OrderBy(t=>t.GetValue<string>("LIST_Caption")).ThenBy(t=>t.GetValue<string>("LIST_Item")))
                {
                    var item = new TemplateValueListItem();
                    if (string.IsNullOrEmpty(usrListItem.GetValue<string>("LIST_Item")))
                    {
                        item.Key = usrListItem.GetValue<string>("LIST_Caption");
                    }
                    else
                    {
                        item.Key = usrListItem.GetValue<string>("LIST_Item");
                    }

                    item.Value.Items.Add(new TemplateTextItem()
                    {
                        Value = usrListItem.GetValue<string>("LIST_Caption"),
                        TemplateIdentifier = tplPk,
                    });

                    // A null sort order becomes 1 here, whereas the reverse conversion uses 0 for
                    // the same case.
                    item.OrdinalIndex = usrListItem.GetValue<int?>("LIST_SortOrder") ?? 1;
                    item.InternalKey = usrListItem.GetValue<string>("LIST_Internal");

                    valueList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Creates a key-sorted, key-typed list for user lists named with the "DWA_RT_" prefix. It
        /// adds the list to the template and points every column whose bound column matches the
        /// name's suffix at the new list.
        /// </summary>
        private static TemplateValueList GetMergedWcTemplate_AttachDWASpecialImportedRTListsFromUserTemplate(WCTemplate template, Guid tplPk, KeyValuePair<string, List<DbDataCollectionItem>> userListGroup)
        {
            if (!userListGroup.Key.StartsWith("DWA_RT_"))
            {
                return null;
            }

            // The bound field is the text after the first "-", so "DWA_RT_A-OBJ_Foo" gives
            // "OBJ_Foo". Without a "-", IndexOf returns -1 and the whole name is used.
            string boundField = userListGroup.Key.Substring(userListGroup.Key.IndexOf("-") + 1);

            // Every list created here uses its keys for both type and sorting, whatever the stored
            // rows say.
            var newTemplateValueList = new TemplateValueList()
            {
                Name = userListGroup.Key,
                ListType = TemplateValueListType.UseKey,
                Sorting = TemplateValueListSorting.Key,
            };

            userListGroup.Value.ForEach(usrListItem =>
            {
                var item = new TemplateValueListItem();
                if (string.IsNullOrEmpty(usrListItem.GetValue<string>("LIST_Item")))
                {
                    item.Key = usrListItem.GetValue<string>("LIST_Caption");
                }
                else
                {
                    item.Key = usrListItem.GetValue<string>("LIST_Item");
                }

                item.Value.Items.Add(new TemplateTextItem()
                {
                    Value = usrListItem.GetValue<string>("LIST_Caption"),
                    TemplateIdentifier = tplPk,
                });

                item.OrdinalIndex = usrListItem.GetValue<int?>("LIST_SortOrder") ?? 1;

                newTemplateValueList.Items.Add(item);
            });

            // The list is added to the template before the columns are linked. On return, the
            // caller clears Items and refills them, so the item order and InternalKey set there
            // are what remain.
            template.ValueLists.Add(newTemplateValueList);
            // Append List to columns with matching bound_column names
            template.Views.SelectMany(t=>t.Columns.Where(x=>x.GetBoundColumn().EqualsCaseLess(boundField))).ToList().ForEach(col =>
            {
                // Matching ignores case, and it covers columns across all views, each of which now
                // points at the new list.
                col.ValueListName = newTemplateValueList.Name;
            });

            return newTemplateValueList;
        }

        /// <summary>
        /// Reads a single template by key through the database conversion and returns the first
        /// result. It returns null when no template or column row matches the key.
        /// </summary>
        public static WCTemplate GetUserTemplate(DbConnection connection, Guid templateId)
        {
            // Any exception from the read, such as a database without template tables, reaches the
            // caller unchanged.
            var templates = Convert(connection, templateId);
            if (templates == null)
            {
                return null;
            }

            return templates.FirstOrDefault();
        }

        /// <summary>
        /// Reads all templates without a key filter, using the same SYS or USR choice as the
        /// single-template read.
        /// </summary>
        public static List<WCTemplate> GetUserTemplates(DbConnection connection)
        {
            var templates = Convert(connection, null);
            if (templates == null)
            {
                return new List<WCTemplate>();
            }

            return templates;
        }

        #endregion
    }
        #endregion
}
