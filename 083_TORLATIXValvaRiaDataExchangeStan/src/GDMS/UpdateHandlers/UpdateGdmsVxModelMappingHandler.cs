/*
 * Adapts the HADDMS update mapping to GDMS, where an asset is identified by its number and key
 * together rather than by its key alone. Composite keys take the form "number__key" and are built
 * the same way for mapped rows and stored objects, so the two can be compared. Existing sections
 * and nodes are looked up in the user database; an empty number means OBJ_Number is null, and
 * deleted records are skipped. Point mappings can redirect a node to its "_RN" counterpart, and
 * empty activity types default to "3".
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.UpdateHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.UpdateHandlers;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.UpdateHandlers
{
    public class UpdateGdmsVxModelMappingHandler : UpdateHaddmsVxModelMappingHandler
    {
        public UpdateGdmsVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider, ILincenseProvider lincenseProvider) : base(successor, importDatabaseProvider, lincenseProvider)
        {
        }

        protected override string GetKey(Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            var keyValue = UpdateFromShapeFilesVxModelMappingHandler.FindMapValueByVxKey(mappedField, currentRow, "OBJ_Key");
            var numberValue = UpdateFromShapeFilesVxModelMappingHandler.FindMapValueByVxKey(mappedField, currentRow, "OBJ_Number");
            // Example: number "12" and key "MH1" give "12__MH1"; a null number gives "__MH1".
            return $"{numberValue}__{keyValue}";
        }

        protected override string GetKey(IMainSewerObject obj)
        {
            // Must match the row form above; a null object yields a null key.
            return obj == null ? null :$"{obj.OBJ_Number}__{obj.OBJ_Key}" ;
        }

        protected override SECTION FindExistingSection(IQueryable<SECTION> querySection,  Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            var key = UpdateFromShapeFilesVxModelMappingHandler.FindMapValueByVxKey(mappedField, currentRow, "OBJ_Key");
            var number = UpdateFromShapeFilesVxModelMappingHandler.FindMapValueByVxKey(mappedField, currentRow, "OBJ_Number");

            // The passed query is not used; the user database is queried directly. An empty number
            // matches only sections whose OBJ_Number is null.
            return string.IsNullOrEmpty(number)
                ? _userDatabase.Entity.SECTION.FirstOrDefault(f => f.OBJ_Key == key && f.OBJ_Number == null && f.OBJ_Deleted == null)
                : _userDatabase.Entity.SECTION.FirstOrDefault(f => f.OBJ_Key == key && f.OBJ_Number == number && f.OBJ_Deleted == null);
        }

        protected override NODE FindExistingNode(IQueryable<NODE> queryNode, string nodeNumber, string nodeKey)
        {
            // A number made only of whitespace counts as empty and matches nodes whose OBJ_Number
            // is null.
            if (!string.IsNullOrWhiteSpace(nodeNumber))
            {
                return _userDatabase.Entity.NODE.FirstOrDefault(f => f.OBJ_Key == nodeKey && f.OBJ_Number == nodeNumber && f.OBJ_Deleted == null);
            }
            else
            {
                return _userDatabase.Entity.NODE.FirstOrDefault(f => f.OBJ_Key == nodeKey && f.OBJ_Number == null && f.OBJ_Deleted == null);
            }
        }

        /// <summary>
        /// Redirects a node to its "_RN" counterpart when the row's ITEM_TY_CO value is in
        /// _secondRegionNodeSufix and _nodesByKey holds "number__key_RN". Rows without both key and
        /// number mappings, without ITEM_TY_CO, or with another code keep the given node.
        /// </summary>
        protected override NODE FindNodeRN(NODE node, Dictionary<string, object> currentRow, IGrouping<string, MappedField> item)
        {
            var keyField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
            var numberField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Number");

            if (keyField != null && numberField != null)
            {
                string nodeNumber = numberField.GetMapColumnValueFromRow(currentRow);
                string nodeKey = keyField.GetMapColumnValueFromRow(currentRow);

                var number_key = nodeNumber + "__" + nodeKey;

                if (string.IsNullOrEmpty(number_key))
                {
                    return null;
                }

                if (!currentRow.ContainsKey("ITEM_TY_CO"))
                {
                    return node;
                }

                 // string.Format turns a null cell into an empty string, which is then checked
                 // against the list like any other code.
                 string  itemTyCode = string.Format("{0}", currentRow["ITEM_TY_CO"]);
                if (!_secondRegionNodeSufix.Contains(itemTyCode))
                {
                    return node;
                }

                number_key = number_key + "_RN";
                if (_nodesByKey.TryGetValue(number_key, out var newNode))
                {
                    // The row's key cell also gets the suffix, so later reads of this row see the
                    // "_RN" key; for example, "MH1" becomes "MH1_RN".
                    currentRow[keyField.MapColumnName] = keyField.GetMapColumnValueFromRow(currentRow) + "_RN";
                    return newNode;
                }

            }

            return node;
        }

        /// <summary>
        /// Looks the row up in _nodesByKey by its composite key and reports the number and key it
        /// read. isDataValid is false only when the key is empty. When either mapping field is
        /// missing, it returns null with isDataValid true and both outs null.
        /// </summary>
        internal NODE FindExistingNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, out bool isDataValid, out string nodeNumber, out string nodeKey)
        {
            nodeNumber = null;
            nodeKey = null;
            isDataValid = true;
            var keyField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
            var numberField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Number");

            if (keyField == null || numberField == null)
            {
                return null;
            }

            nodeKey = keyField.GetMapColumnValueFromRow(currentRow);
            nodeNumber = numberField.GetMapColumnValueFromRow(currentRow);

            var number_key = nodeNumber + "__" + nodeKey;

            _nodesByKey.TryGetValue(number_key, out var node);

            isDataValid = !string.IsNullOrEmpty(nodeKey);

            return node;
        }

        /// <summary>
        /// Tries _nodesByKey first and returns at once on a hit or on an empty key. Otherwise it
        /// falls back to the inherited two-argument FindExistingNode. For mapping files ending in
        /// "point.xml", compared case-insensitively, a found node is passed through FindNodeRN.
        /// </summary>
        protected override NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item,
            MappingRelationsModel rowImportModel, out bool isDataValid)
        {
            NODE node = FindExistingNode(currentRow, item, out isDataValid, out string nodeNumber, out string nodeKey);
            if (node != null || !isDataValid)
            {
                return node;
            }

            node = FindExistingNode(nodeNumber, nodeKey);

            if (node != null &&
                rowImportModel != null &&
                rowImportModel.Mapping.MappingFile.EndsWith("point.xml", StringComparison.InvariantCultureIgnoreCase))
            {
                node = FindNodeRN(node, currentRow, item);
            }

            return node;
        }

        protected override object HandleMappingValue(MappedField mappingField, object value, Dictionary<string, object> currentRow)
        {
            if (mappingField.VxColumnName == "OBJ_ActivityType")
            {
               string strValue =  value != null ? value.ToString() : null;

                // Null, empty, "2" and "3" all become "3"; any other value is returned as the
                // original object, not as its string.
                if (string.IsNullOrEmpty(strValue) || strValue == "2" || strValue == "3")
                {
                    return "3";
                }

                return value;
            }

            return base.HandleMappingValue(mappingField,value, currentRow);
        }
    }
}
