/*
 * Turns a dropped palette entry into a MappingElement by opening the dialog that fits its kind.
 * Catalog fields get a column picker, constant strings and custom field names get a text prompt,
 * and internal list fields get a value-list picker. Catalog columns are loaded by catalog name and
 * wrapped as combo entries for both pickers. The service also builds the substring function from
 * its parameter dialog and formats a function as display text. A cancelled dialog yields null
 * throughout, which the control shows as an empty slot.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.MiraculixEditor;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    internal class CatalogFieldElementControlService
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementControlService";

        /// <summary>
        /// Dispatches on the palette kind: Empty gives null, and an unlisted kind throws
        /// NotImplementedException.
        /// </summary>
        public MappingElement GetElement(AdvancedMappingDragElement advancedMappingElement)
        {
            switch (advancedMappingElement.CatalogFieldElementType)
            {
                case CatalogFieldElementType.Empty:
                    return null;
                case CatalogFieldElementType.CatalogField:
                    return GetCatalogFieldMappingElement(advancedMappingElement);
                case CatalogFieldElementType.String:
                    return GetUserStringMappingElement();
                case CatalogFieldElementType.CatalogCustomField:
                    return GetCustomCatalogFieldMappingElement();
                case CatalogFieldElementType.InternalListField:
                    return GetInternalListFieldMappingElement(advancedMappingElement);
                default:
                    throw new NotImplementedException("Unknown CatalogFieldElementType");
            }
        }

        private MappingElement GetInternalListFieldMappingElement(AdvancedMappingDragElement advancedMappingElement)
        {
            // Value-list columns come from the template id stamped on the drag element. Without a
            // template, this entry is not offered in the palette.
            string[] columnsWithInternalValueList = new TemplateService().LoadColumnsWithInternalValueList(advancedMappingElement.TemplateId);
            List<CatalogFieldComboEditorWrapper> list = LoadCatalogColumns(advancedMappingElement.CatalogName);
            // The using block disposes the dialog after its results are copied into a new element.
            using (AdvancedMappingInternalValueListDialog dialog = new AdvancedMappingInternalValueListDialog(columnsWithInternalValueList, list))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                // Copies the catalog column keys from the dialog choice and adds the chosen value
                // list name.
                return new MappingElement()
                {
                    Catalog_Column_ID = dialog.MappingElement.Catalog_Column_ID,
                    Catalog_Export_ID = dialog.MappingElement.Catalog_Export_ID,
                    Catalog_Key = dialog.MappingElement.Catalog_Key,
                    ElementType = MappingElementType.InternalListField,
                    ValueListName = dialog.SelectedValueList
                };
            }
        }

        private MappingElement GetCatalogFieldMappingElement(AdvancedMappingDragElement advancedMappingElement)
        {
            // A null, empty or whitespace catalog name throws, so the column dialog is never shown
            // without a catalog.
            if (string.IsNullOrWhiteSpace(advancedMappingElement.CatalogName))
            {
                throw new ArgumentException(" Catalog cannot be empty - catalog column list cannot be load");
            }

            AdvancedMappingCatalogColumnsDialog dialog = new AdvancedMappingCatalogColumnsDialog(LoadCatalogColumns(advancedMappingElement.CatalogName));
            // Cancel, or OK with no column chosen, yields null.
            if (dialog.ShowDialog() != DialogResult.OK || dialog.MappingElement == null)
            {
                return null;
            }

            return new MappingElement()
            {
                Catalog_Column_ID = dialog.MappingElement.Catalog_Column_ID,
                Catalog_Export_ID = dialog.MappingElement.Catalog_Export_ID,
                Catalog_Key = dialog.MappingElement.Catalog_Key,
                ElementType = MappingElementType.CatalogField
            };
        }

        private MappingElement GetCustomCatalogFieldMappingElement()
        {
            AdvancedMappingStringDialog dialog = new AdvancedMappingStringDialog(Translation.Txt(CLASS_NAME, "WindowTitleStringInput", "Miraculix custom field name"));
            // An empty name is treated like a cancel.
            if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dialog.InputString))
            {
                return null;
            }

            return new MappingElement()
            {
                FieldNameTypedInByUser = dialog.InputString,
                ElementType = MappingElementType.FieldNameTypedInByUser
            };
        }

        private MappingElement GetUserStringMappingElement()
        {
            AdvancedMappingStringDialog dialog = new AdvancedMappingStringDialog(Translation.Txt(CLASS_NAME, "WindowTitle", "String"));
            // Same prompt as the custom field, but the text is stored as a constant string rather
            // than a field name.
            if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dialog.InputString))
            {
                return null;
            }

            return new MappingElement()
            {
                ElementType = MappingElementType.StringTypedInByUser,
                StringTypedInByUser = dialog.InputString
            };
        }

        /// <summary>
        /// A null column list gives an empty list, so the pickers still open with nothing to
        /// choose.
        /// </summary>
        private List<CatalogFieldComboEditorWrapper> LoadCatalogColumns(string catalogName)
        {
            List<CatalogColumnInfo> columns = new CatalogService().LoadCatalogColumns(catalogName);
            if (columns == null)
            {
                return new List<CatalogFieldComboEditorWrapper>();
            }

            // Columns sharing both caption and export id are reduced to the first one. Each
            // survivor becomes a MappingElement; those with a blank Caption are dropped, and each
            // one left is wrapped as a combo entry holding a single catalog column. The caption
            // comparison is case-sensitive: caption Name with export id NAME shows as Name(NAME),
            // while caption ID with export id ID shows as ID.
            return columns.DistinctBy(x => new { x.Caption, x.Export_ID }).Select(x => new MappingElement()
            {
                Catalog_Column_ID = x.Column_ID,
                Catalog_Export_ID = x.Export_ID,
                Catalog_Key = x.Key
            }).ToList().Where(y => !string.IsNullOrWhiteSpace(y.Caption)).Select(x => new CatalogFieldComboEditorWrapper()
            {
                Caption = x.Caption.Equals(x.Catalog_Export_ID, StringComparison.InvariantCulture) ? x.Caption : $"{x.Caption}({x.Catalog_Export_ID})",
                Field = new MiraculixField()
                {
                    CatalogColumns = new List<MappingElement>() { x }
                }
            }).ToList();
        }

        /// <summary>
        /// Returns null on cancel. Otherwise it returns a substring function whose START_CHAR and
        /// LENGTH parameters come from the dialog; GetFunctionTypeTranslation looks up these same
        /// names.
        /// </summary>
        public MappingElementFunction CreateFunction()
        {
            AdvancedMappingSubstringParametersDialog dialog = new AdvancedMappingSubstringParametersDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return new MappingElementFunction()
            {
                FunctionType = MappingElementFunctionType.Substring,
                FuctionParameters = new List<MappingElementFunctionParameter>()
                {
                    new MappingElementFunctionParameter{Name="START_CHAR", Value=dialog.StartPositionInArrayFormat},
                    new MappingElementFunctionParameter{Name="LENGTH", Value=dialog.Length},
                }
            };
        }

        public string GetFunctionTypeTranslation(MappingElementFunction function, string caption)
        {
            if (function.FunctionType == MappingElementFunctionType.Substring)
            {
                string textElement = Translation.Txt(CLASS_NAME, "MappingElementFunctionType.Substring", "Substring");
                // Defaults are used when a parameter is missing or its value is not an int: start
                // 0 and length Max. With only START_CHAR 3 and caption Code, the text is
                // Substring(Code,3,Max).
                string startChart = "0";
                string len = "Max";

                if (function.FuctionParameters != null)
                {
                    // Names must match exactly, case included, and the first match wins.
                    MappingElementFunctionParameter startCharParam = function.FuctionParameters.FirstOrDefault(x => x.Name.Equals("START_CHAR"));
                    if (startCharParam != null && startCharParam.Value is int startValue)
                    {
                        startChart = startValue.ToString();
                    }

                    MappingElementFunctionParameter lengthChart = function.FuctionParameters.FirstOrDefault(x => x.Name.Equals("LENGTH"));
                    if (lengthChart != null && lengthChart.Value is int lengthValue)
                    {
                        len = lengthValue.ToString();
                    }
                }

                return $"{textElement}({caption},{startChart},{len})";
            }

            // Any other function type gets only a generic label, without caption or parameters.
            return Translation.Txt(CLASS_NAME, "Function", "Function");
        }
    }
}
