/*
 * Builds the shape-file standard model by pairing each configured source with its XML mapping file
 * and loading that source's rows. Each source is read either from a file (for example a shape or
 * JSON file) in the import directory or from a table in a geodatabase. For spatial files, the
 * first coordinate system found is kept for the project, and a geometry column mapping is added.
 * After loading, null selected types are normalised to empty strings, and the model is placed on
 * the context for later handlers.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Standards.GeoDb;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
	using Entities;
	public class FromShapeFilesModelParsingHandler : DataExchangeHandler
	{
		protected FromShapeFilesStandardModel m_model;

		private DataExchangeImportShapeFilesConfig m_config;

		protected SourceFileReaderService m_fileReaderService;

		public FromShapeFilesModelParsingHandler(DataExchangeHandler successor)
			: base(successor)
		{
			// The model is created once per handler instance, so every request handled by this
			// instance adds to the same MappingRelationsModels list.
			m_model = new FromShapeFilesStandardModel();
			m_fileReaderService = new SourceFileReaderService();
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			m_config = context.GetConfig<DataExchangeImportShapeFilesConfig>();
			// Each key names a source file or table, and each value names a mapping file in
			// MappingDirectory without its ".xml" extension.
			foreach (KeyValuePair<string, string> item in m_config.MappingRelations)
			{
				MappingFileModel mapping = MappingFileModel.LoadMappingFileForImport(Path.Combine(m_config.MappingDirectory, item.Value + ".xml"));
				List<Dictionary<string, object>> def = ReadSourceData(item.Key, mapping, m_config.ImportFromGeoDB);
				m_model.MappingRelationsModels.Add(new MappingRelationsModel(mapping, def, item.Key));
			}
			// This runs after all mappings are loaded, so it also covers the fields inserted by
			// AddMissingMappingParameters, which have no SelectedType.
			FixSelectedTypeEmptyValues();
			context.SetStandardModel(m_model);
		}

		private void FixSelectedTypeEmptyValues()
		{
			foreach (MappingRelationsModel mappingRelationsModel in m_model.MappingRelationsModels)
			{
				foreach (MappedTable mappedTable in mappingRelationsModel.Mapping.MappedTableItems)
				{
					foreach (MappedField mappedField in mappedTable.MappedFieldItems.Where((MappedField f) => f.SelectedType == null))
					{
						mappedField.SelectedType = string.Empty;
					}
				}
			}
		}

		private List<Dictionary<string, object>> ReadSourceData(string file, MappingFileModel mapping, bool fromGeoDB)
		{
			// A blank source name gives no rows, but the mapping is still recorded by the caller.
			if (string.IsNullOrWhiteSpace(file))
			{
				return new List<Dictionary<string, object>>(0);
			}
			List<Dictionary<string, object>> sourceData = new List<Dictionary<string, object>>();
			if (!fromGeoDB)
			{
				string fileWithPath = Path.Combine(m_config.ImportSourceDirectory, file);
				sourceData = m_fileReaderService.ReadSourceData(fileWithPath);
				if (m_fileReaderService.IsShapeFile(fileWithPath) || m_fileReaderService.IsJsonFile(fileWithPath))
				{
					// Only the first shape or JSON file read sets the project coordinate system.
					// Later files do not replace it.
					if (m_model.ProjectCoordinateSystem == null)
					{
						m_model.ProjectCoordinateSystem = m_fileReaderService.GetCoordinateSystem(fileWithPath);
					}
					AddMissingMappingParameters(mapping);
				}
			}
			else
			{
				GeoDbService geoDbService = new GeoDbService();
				// The import source directory is treated as the geodatabase path, and the key is
				// used as a table name.
				geoDbService.CheckDbPathAndStore(m_config.ImportSourceDirectory);
				sourceData = geoDbService.LoadTableObjectValues(file);
			}
			return sourceData;
		}

		/// <summary>
		/// Inserts a SHAPE_WKT to OBJ_Shape_WKT field at index 0 of the first SECTION or NODE table
		/// that already has fields. Nothing is added when the mapping context does not match or no
		/// such table exists.
		/// </summary>
		private static void AddMissingMappingParameters(MappingFileModel mapping)
		{
			if (mapping.FileMappingContext == GISMappingContext.Section)
			{
				MappedTable mappedTableSection = mapping.MappedTableItems.FirstOrDefault((MappedTable f) => f.TableName == "SECTION" && f.MappedFieldItems.Count > 0);
				if (mappedTableSection != null)
				{
					MappedField mappedField = new MappedField()
					{
						MapColumnName = "SHAPE_WKT",
						VxColumnName = "OBJ_Shape_WKT"
					};
					mappedTableSection.MappedFieldItems.Insert(0, mappedField);
				}
			}
			if (mapping.FileMappingContext == GISMappingContext.Node)
			{
				MappedTable mappedTableNode = mapping.MappedTableItems.FirstOrDefault((MappedTable f) => f.TableName == "NODE" && f.MappedFieldItems.Count > 0);
				if (mappedTableNode != null)
				{
					MappedField mappedField = new MappedField()
					{
						MapColumnName = "SHAPE_WKT",
						VxColumnName = "OBJ_Shape_WKT"
					};
					mappedTableNode.MappedFieldItems.Insert(0, mappedField);
				}
			}
		}
	}
}
