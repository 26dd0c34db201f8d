/*
 * Specialises the shape-file update mapping for this exchange standard. For point files, a row
 * whose ITEM_TY_CO is a region code resolves to the node keyed with an "_RN" suffix. TIME,
 * DATE_OF_SU and DATE_MAINT values are parsed from the text formats these files use. Sections
 * ending at a node whose key starts with "CN" become laterals, and an observation's point shape is
 * built from the START_EAST and START_NOR columns. Everything else goes to the base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.UpdateHandlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.UpdateHandlers
{
    public class UpdateHaddmsVxModelMappingHandler : UpdateFromShapeFilesVxModelMappingHandler
    {
        /// <summary>
        /// Context name passed to Translation.Msg for this class's warning messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.UpdateHaddms.UpdateHaddmsVxModelMappingHandler";
        /// <summary>
        /// The same codes as the region list in HaddmsHelper.
        /// </summary>
        protected string[] _secondRegionNodeSufix = { "DP", "RP", "SP", "IB", "PC", "WL", "RB", "RV", "PU" };

        public UpdateHaddmsVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) 
            : base(successor, importDatabaseProvider)
        {
        }

        public UpdateHaddmsVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider, ILincenseProvider lincenseProvider)
            : base(successor, importDatabaseProvider, lincenseProvider)
        {
        }

        protected override NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool isDataValid)
        {
            // The base lookup runs first. Only a found node from a mapping file ending in
            // "point.xml" (case-insensitive) goes on to the "_RN" check.
            var result = base.FindNode(currentRow, item, rowImportModel, out isDataValid);
            //Auto rename all RN nodes with OBJ_Key + _RN
            if (result != null && rowImportModel != null && rowImportModel.Mapping.MappingFile.EndsWith("point.xml", StringComparison.InvariantCultureIgnoreCase))
            {
                return FindNodeRN(result, currentRow, item);
            }

            return result;
        }

        /// <summary>The node a point row names: the "_RN" node where the row's type code is a region suffix, else the node found.</summary>
        protected virtual NODE FindNodeRN(NODE result, Dictionary<string, object> currentRow, IGrouping<string, MappedField> item)
        {
            //Zusätzlich muss es einen Suffix geben
            //DP = Deflection point
            //RP = Relining point
            //SP = Start point for sideground sewer
            //IB = Infiltration Break
            //PC = Profile change
            //WL = Water level
            //RB = Road break
            //RV = Reconstruction point
            //PU = PointFlow
            //Punkte mit anderen suffixen können nicht interpretiert werden
            var objKeyField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
            if (objKeyField != null)
            {
                var objKeyValue = objKeyField.GetMapColumnValueFromRow(currentRow);
                // An empty key returns null even when the base lookup found a node.
                if (string.IsNullOrEmpty(objKeyValue))
                {
                    return null;
                }

                // Rows without an ITEM_TY_CO column keep the base result.
                if (!currentRow.ContainsKey("ITEM_TY_CO"))
                {
                    return result;
                }
                // Interpolation turns a null cell into an empty string, which matches no suffix.
                var itemTyCo = $"{currentRow["ITEM_TY_CO"]}";
                if (!_secondRegionNodeSufix.Contains(itemTyCo))
                {
                    return result;
                }

                // For example, key "ABC123" with ITEM_TY_CO "DP" is looked up as "ABC123_RN".
                objKeyValue += "_RN";

                // On a hit, the row's key column is rewritten to the suffixed key, so later
                // mapping of this row uses it. On a miss, the row is left alone and the base node
                // is returned.
                if (_nodesByKey.TryGetValue(objKeyValue, out var node))
                {
                    currentRow[objKeyField.MapColumnName] = objKeyValue;
                    return node;
                }
            }

            return result;
        }

        protected override object HandleMappingValue(MappedField mappingField, object value, Dictionary<string, object> currentRow)
        {
            // With format "HH:mm" and no date part, the parsed value takes the current date. For
            // example, "14:30" becomes today at 14:30. Text that does not parse gives null, and
            // non-string values go to the base class.
            if (mappingField.MapColumnName == "TIME")
            {
                //TIME - INSPECTION_DATE in format HH:mm
                var valueString = value as string;
                if (valueString != null)
                {
                    if (DateTime.TryParseExact(valueString, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    {
                        return date;
                    }

                    return null;
                }
            }
            else if (mappingField.MapColumnName == "DATE_OF_SU" || mappingField.MapColumnName == "DATE_MAINT")
            {
                //DATE_OF_S, DATE_MAINT - dd/MM/yyyy
                var valueString = value as string;
                if (valueString != null)
                {
                    if (value is DateTime)
                    {
                        return value;
                    }

                    // Blank text gives null without a warning.
                    if (string.IsNullOrWhiteSpace(valueString))
                    {
                        return null;
                    }

                    // Formats are tried in order. For example, "23/04/1985", "1985-04-23" and
                    // "19850423" all give the same date.
                    if (DateTime.TryParseExact(valueString, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                        || DateTime.TryParseExact(valueString, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                        || DateTime.TryParseExact(valueString, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        //Sometimes there are an invalid dates provided in HDDMS shape files eg. 0001-01-01
                        // Or 1901-04-23 for existing sewer network
                        // Or 0023-08-08 AD for many assets
                        if (date < new DateTime(1900, 1, 1))
                            return null;

                        return date;
                    }

                    // Non-blank text that matches none of the formats is logged together with the
                    // row's identity, and the value becomes null.
                    _context.LogWarning(Translation.Msg(CLASS_NAME, "InvalidDateFormat", "{0}Filed '{1}' contains invalid data string '{2}'", RowKeyNameAndValue(currentRow), mappingField.MapColumnName, valueString));
                    return null;
                }
            }

            return base.HandleMappingValue(mappingField, value, currentRow);
        }

        private string RowKeyNameAndValue(Dictionary<string, object> currentRow)
        {
            // ASSET_REF is used before PIPE_REFER. With neither, the message has no row prefix.
            if (currentRow.TryGetValue("ASSET_REF", out var assetRef))
            {
                return $"ASSET_REF = '{assetRef}' ";
            }

            if (currentRow.TryGetValue("PIPE_REFER", out var pipeRefer))
            {
                return $"PIPE_REFER = '{pipeRefer}' ";
            }

            return string.Empty;
        }

        protected override void SetSectionType(SECTION section, NODE dsNode)
        {
            // The LAT type set here is what AutoConnectLaterals searches for when it places
            // connectors from section end points.
            if (dsNode.OBJ_Key.StartsWith("CN"))
            {
                section.OBJ_Type = "LAT";
            }
            else
            {
                base.SetSectionType(section, dsNode);
            }
        }

        protected override void UpdateObservationCoordinates(SECOBS startObservation, Dictionary<string, object> currentRow)
        {

            var startEast = currentRow["START_EAST"] as String;
            var startNor = currentRow["START_NOR"] as String;
            // Both values must parse as numbers in invariant format, and the original text goes
            // into the WKT. When parsing fails, the existing shape is kept. A missing key throws.
            if(double.TryParse(startEast, NumberStyles.Float, CultureInfo.InvariantCulture, out var startEastV) && double.TryParse(startNor, NumberStyles.Float, CultureInfo.InvariantCulture, out var startNorV))
            {
                // The original text goes into the WKT rather than the parsed numbers, with Z and M
                // set to 0. For example, "412345.6" and "287654.3" give "POINT ZM (412345.6
                // 287654.3 0 0)".
                startObservation.OBS_Shape_WKT = "POINT ZM (" + startEast + " " + startNor + " 0 0)";
            }
            
        }
    }
}
