/*
 * Copies GIS attributes and geometry onto VX SECTION records by following an XML list of
 * MappingItem rules. ReadMappingFile loads and checks those rules. ApplyBulkGisMappingToSections
 * gathers the sections' distinct OBJ_Key values, fetches GIS data for all of them through one
 * IGISService call, and passes each section's result to ApplyGisDataToSection. That method writes
 * mapped values onto the section or onto new from/to NODE objects, fills OBJ_Shape_WKT through
 * ParseGeometry, and adds any filled nodes to the import model. A failure in one section is logged
 * and skipped, and the remaining sections are still processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models.GISEnums;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Helpers
{
	public static class GisMappingHelper
	{
		/// <summary>
		/// Passed as the scope of every Translation.Txt call, so message keys resolve under this
		/// class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Helpers.GisMappingHelper";

		/// <summary>
		/// Throws GisApiException when the file is absent, or when the deserialized list is null or
		/// has no item whose VxColumn is OBJ_Key, the field that sections are looked up by in the
		/// GIS data.
		/// </summary>
		public static List<MappingItem> ReadMappingFile( string mappingFilePath )
		{
			if ( !File.Exists( mappingFilePath ) )
			{
				throw new GisApiException( null, "Mapping between ValvaRia VX and GIS data is missing." );
			}

			var serializer = new XmlSerializer( typeof( List<MappingItem> ) );
			using ( var fileStream = new FileStream( mappingFilePath, FileMode.Open, FileAccess.Read ) )
			{
				var mapping = ( List<MappingItem> ) serializer.Deserialize( fileStream );
				if ( mapping == null  || !mapping.Exists( item => item.VxColumn == "OBJ_Key" ) )
				{
					throw new GisApiException( null, "Mapping for ValvaRia VX section key field is missing."  );
				}
				return mapping;
			}
		}

		
		/// <summary>
		/// Applies GIS mapping to the given VX sections.
		/// Collects the distinct section keys, downloads their GIS data in one bulk request and applies it section by section.
		/// </summary>
		public static void ApplyBulkGisMappingToSections(IGISService gisService, List<MappingItem> mapping, List<SECTION> sections, DataExchangeContext context, ValvariaModelImport model)
		{
			// If any collaborator is missing, the run ends after one warning; if context itself is
			// null, nothing is logged at all.
			if (context == null || gisService == null || mapping == null || model == null)
			{
				context?.LogWarning(Translation.Txt(CLASS_NAME, "CannotDownloadGISData", "Cannot download GIS data "));
				return;
			}

			if (sections == null || sections.Count == 0)
			{
				context.LogWarning(Translation.Txt(CLASS_NAME, "NoSectionsToProcess", "No sections available for GIS mapping."));
				return;
			}

			// Collect all unique non-empty OBJ_Key values
			var assetIds = sections
				.Where(s => !string.IsNullOrWhiteSpace(s.OBJ_Key))
				.Select(s => s.OBJ_Key)
				.Distinct()
				.ToList();

			// Reached when every section has a blank key; in that case no GIS request is made.
			if (assetIds.Count == 0)
			{
				context.LogWarning(Translation.Txt(CLASS_NAME, "NoValidAssetIds", "No valid asset IDs found in sections."));
				return;
			}

			context.LogInfo(Translation.Txt(CLASS_NAME, "FetchingBulkGisData", "Fetching GIS data for {0} assets...", assetIds.Count));

			// One request covers all keys, and results are looked up per section by OBJ_Key, so
			// sections with the same key share one GISData entry.
			var bulkGisData = gisService.GetBulkAssetGISData(assetIds, mapping, 30000, 100);

			context.LogInfo(Translation.Txt(CLASS_NAME, "ProcessingGisData", "Processing GIS data for sections..."));

			foreach (var section in sections)
			{
				// Blank keys were filtered out of the request, so each such section gets its own
				// warning here.
				if (string.IsNullOrWhiteSpace(section.OBJ_Key))
				{
					context.LogWarning(Translation.Txt(CLASS_NAME, "SectionObjKeyNull", "Section OBJ_Key is null or empty. Cannot perform GIS mapping for this section."));
					continue;
				}

				if (!bulkGisData.TryGetValue(section.OBJ_Key, out var gisData))
				{
					var message = Translation.Txt(CLASS_NAME, "NoGisFeaturesReturned", "No GIS features returned for: {0}", section.OBJ_Key);
					context.LogWarning(message);
					continue;
				}

				// An error is logged twice, as a translated message and as the full exception text
				// in the process log, and the loop then moves on to the next section.
				try
				{
					ApplyGisDataToSection(gisData, mapping, section, context, model);
				}
				catch (Exception ex)
				{
					context.LogError(Translation.Txt(CLASS_NAME, "ErrorApplyingGisData", "Error applying GIS data to section {0}: {1}", section.OBJ_Key, ex.Message));
					context.ProcessLogger?.WriteErrorLine(string.Format("Error for section {0}: {1}", section.OBJ_Key, ex));
				}
			}

			// The count is all input sections, including those skipped above.
			context.LogInfo(Translation.Txt(CLASS_NAME, "BulkGisMappingComplete", "GIS mapping completed for {0} sections.", sections.Count));
		}

		/// <summary>
		/// Reads only the first feature of gisData. Mapping items are handled in order, and items
		/// with an empty column or with a MappedColumn missing from the attributes are warned about
		/// and skipped.
		/// </summary>
		private static void ApplyGisDataToSection(GISData gisData, List<MappingItem> mapping, SECTION section,
			DataExchangeContext context, ValvariaModelImport model)
		{
			// Both nodes are built up front with fresh keys and the section's project, but only a
			// node that receives at least one mapped value is linked and added to the model.
			bool hasFromNode = false;
			bool hasToNode = false;
			NODE fromNode = new NODE() { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = section.OBJ_Project_FK, OBJ_Type = "NOD" };
			NODE toNode = new NODE() { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = section.OBJ_Project_FK, OBJ_Type = "NOD" };
			foreach (var mappingElement in mapping)
			{
				if (string.IsNullOrWhiteSpace(mappingElement.MappedColumn))
				{
					context.LogWarning(Translation.Txt(CLASS_NAME, "InvalidMappingEmptyMappedColumn", "Mapping item has empty MappedColumn. VxColumn: {0}", mappingElement.VxColumn));
					continue;
				}

				if (string.IsNullOrWhiteSpace(mappingElement.VxColumn))
				{
					context.LogWarning(Translation.Txt(CLASS_NAME, "InvalidMappingEmptyVxColumn", "Mapping item has empty VxColumn. MappedColumn: {0}", mappingElement.MappedColumn));
					continue;
				}

				if (!gisData.Features[0].Attributes.ContainsKey(mappingElement.MappedColumn))
				{
					context.LogWarning(Translation.Txt(CLASS_NAME, "InvalidMappingMappedColumnNotFound", "MappedColumn '{0}' not found in GIS data attributes.", mappingElement.MappedColumn));
					continue;
				}

				var value = gisData.Features[0].Attributes[mappingElement.MappedColumn];
				
				// Convert timestamp to DateTime if vxColumn ends with "Date" and value is a long timestamp
				if (mappingElement.VxColumn.EndsWith("Date") && value is long timestampValue)
				{
					// For example, a value of 0 becomes 1970-01-01 00:00; the DateTime property
					// drops the offset and leaves Kind as Unspecified.
					value = DateTimeOffset.FromUnixTimeMilliseconds((long)timestampValue).DateTime;
				}

				// For example, "OBJ_ToNode_REF|OBJ_Key" splits into two parts and sets OBJ_Key on
				// toNode; a piped name with any other prefix reaches section.SetValue whole and
				// unsplit.
				var vxColumnSplit = mappingElement.VxColumn.Split('|');
				if (vxColumnSplit.Length > 1)
				{
					if (vxColumnSplit[0] == "OBJ_FromNode_REF")
					{
						fromNode.SetValue(vxColumnSplit[1], value);
						hasFromNode = true;
						continue;
					}
					else if (vxColumnSplit[0] == "OBJ_ToNode_REF")
					{
						toNode.SetValue(vxColumnSplit[1], value);
						hasToNode = true; 
						continue;
					}
				}
				section.SetValue(mappingElement.VxColumn, value);
			}

			// Geometry is converted only when the first feature has at least one path; otherwise
			// OBJ_Shape_WKT is left as it was.
			if (gisData.Features[0].Geometry?.Paths?.Count > 0)
			{
				section.SetValue("OBJ_Shape_WKT", ParseGeometry(gisData));
			}

			// Setting the REF to the node's generated key ties the section to the node that is
			// added to the model next.
			if (hasFromNode)
			{
				section.OBJ_FromNode_REF = fromNode.OBJ_PK;
				ValvaRiaModelHelper.AddNodeToModel(model, fromNode);
			}

			if (hasToNode)
			{
				section.OBJ_ToNode_REF = toNode.OBJ_PK;
				ValvaRiaModelHelper.AddNodeToModel(model, toNode);
			}
		}
		
		/// <summary>
		/// Converts GIS geometry data to Well-Known Text (WKT) format.
		/// Parses geometry paths and converts them into a WKT string representation
		/// suitable for spatial database operations.
		/// </summary>
		/// <param name="assetData">GIS data containing geometry information</param>
		/// <returns>WKT string representation of the geometry</returns>
		/// <remarks>
		/// Maps ESRI geometry types to corresponding ValvaRia geometry types.
		/// Converts the points of the first path that have at least two coordinates into Point3D objects.
		/// </remarks>
		/// <example>
		/// string wkt = ParseGeometry(assetData);
		/// // Result: "LINESTRING (0 0 10, 5 5 15, 10 10 20)"
		/// </example>
		private static string ParseGeometry(GISData assetData)
		{
			// Convert GIS segment coordinates into WKT format
			var geometryType = WKTType.LINESTRING;

			// The switch covers all four EsriGeometry values, so the LINESTRING default applies
			// only to a value outside them.
			switch (assetData.GeometryType)
			{
				case EsriGeometry.esriGeometryPoint:
					geometryType = WKTType.POINT;
					break;
				case EsriGeometry.esriGeometryPolyline:
					geometryType = WKTType.LINESTRING;
					break;
				case EsriGeometry.esriGeometryPolygon:
					geometryType = WKTType.POLYGON;
					break;
				case EsriGeometry.esriGeometryMultiPoint:
					geometryType = WKTType.MULTIPOINT;
					break;
			}

			var geom = new List<Point3D>();

			// Points come only from the first path of the first feature, whatever the geometry
			// type. For example, [1, 2] becomes Point3D(1, 2, 0), [1, 2, 3] keeps 3 as the third
			// value, and a list with fewer than two numbers is skipped.
			foreach (var pathsList in assetData.Features[0].Geometry.Paths[0].Where(pList => pList.Count > 1))
			{
				var lat = pathsList[0];
				var lon = pathsList[1];
				var elev = pathsList.Count > 2 ? pathsList[2] : 0;

				geom.Add(new Point3D(lat, lon, elev));
			}

			return ShapeWKT.ToWKTString(geom, geometryType, MeasurementType.GIS);
		}
	}
}
