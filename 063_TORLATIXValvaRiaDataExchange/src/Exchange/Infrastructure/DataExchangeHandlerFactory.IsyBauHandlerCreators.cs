/*
 * Builds the individual links of the import handler chains for four IsyBau format groups, named by
 * method prefix: IsyBauXml, IsyBau2017, IsyBau0196 and IsyBau2001. Each creator takes the handler
 * that is to follow it, passes it into a newly constructed step handler and returns that new
 * handler. Because the successor must already exist when a step is built, a chain is assembled
 * from its last step backwards, feeding each result into the next creator call. The creators read
 * and write no shared state, and a step that needs a database provider, file reader or directory
 * provider gets its own new instance. Many steps use the same handler type in every group, while
 * parsing, defaults creation, type mapping and validation use format-specific types.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
	public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
	{
		private sealed partial class HandlerCreators
		{
			/// <summary>
			/// Callable only from the enclosing factory, since HandlerCreators is a private nested
			/// class. The IsyBauXml and IsyBau2017 groups both sort with
			/// IsyBauXmlVxModelSetSortOrderHandler.
			/// </summary>
			internal DataExchangeHandler IsyBauXmlSetSortOrder(DataExchangeHandler successor)
			{
				// The successor goes straight into the constructor with no null check here, so how
				// a null successor behaves is decided by the handler types.
				return new IsyBauXmlVxModelSetSortOrderHandler(successor);
			}

			/// <summary>
			/// Every group builds the catalog with ProjectCatalogCreatingHandler, so changing that
			/// type affects all four imports at once.
			/// </summary>
			internal DataExchangeHandler IsyBauXmlCreateProjectCatalog(DataExchangeHandler successor)
			{
				return new ProjectCatalogCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlImportMedia(DataExchangeHandler successor)
			{
				return new VxMediaImportingHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlUpdateObservations(DataExchangeHandler successor)
			{
				return new UpdatingObservationImportHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlSetObservationSatelliteFlag(DataExchangeHandler successor)
			{
				return new SettingObservationSateliteFlagHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlSetMissingValues(DataExchangeHandler successor)
			{
				return new SettingMissingValuesHandler(successor);
			}

			/// <summary>
			/// Units, save, project-file and the 2017 and 0196 defaults steps are the ones in this
			/// class that take an ImportDatabaseProvider.
			/// </summary>
			internal DataExchangeHandler IsyBauXmlUpdateUnits(DataExchangeHandler successor)
			{
				// A new ImportDatabaseProvider is created on each call, so this step never holds
				// the same provider object as the save or project-file step of the same chain.
				return new UpdatingUnitsHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBauXmlCreateUserDatabase(DataExchangeHandler successor)
			{
				return new UserDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlCreateMetaDatabase(DataExchangeHandler successor)
			{
				return new MetaDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlSetDefaultKeys(DataExchangeHandler successor)
			{
				return new DefaultKeyHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlFixMissingConnectorNodeCoords(DataExchangeHandler successor)
			{
				return new ImportConnectorNodeMissingCoordHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlConvertNodeShapes(DataExchangeHandler successor)
			{
				return new NodeShapeConvertingHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlSetSectionDepth(DataExchangeHandler successor)
			{
				return new SetSectionDepthBasedOnShapeHandler(successor);
			}

			/// <summary>
			/// Gets its own provider instance, separate from the one handed to the units step even
			/// when both are built for one import.
			/// </summary>
			internal DataExchangeHandler IsyBauXmlSaveVxModel(DataExchangeHandler successor)
			{
				return new VxModelSavingHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBauXmlUpdateVirtualFields(DataExchangeHandler successor)
			{
				return new UpdatingVirtualFieldsHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlUpdateProfiles(DataExchangeHandler successor)
			{
				return new UpdatingProfileHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlUpdateUserDistributedData(DataExchangeHandler successor)
			{
				return new UpdateUserDistributedDataHandler(successor);
			}

			internal DataExchangeHandler IsyBauXmlFinalizeImport(DataExchangeHandler successor)
			{
				return new FinalizingImportHandler(successor);
			}

			/// <summary>
			/// Like the units and save steps, project-file creation is given a freshly constructed
			/// ImportDatabaseProvider.
			/// </summary>
			internal DataExchangeHandler IsyBauXmlCreateProjectVxFile(DataExchangeHandler successor)
			{
				return new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider());
			}

			/// <summary>
			/// First IsyBau2017 creator. Backup creation uses IsyBauFilesCreateBackupHandler, the
			/// same type in the 2017, 0196 and 2001 groups.
			/// </summary>
			internal DataExchangeHandler IsyBau2017CreateBackup(DataExchangeHandler successor)
			{
				return new IsyBauFilesCreateBackupHandler(successor);
			}

			/// <summary>
			/// The 2017 parser is built with the successor alone, while the 0196 and 2001 parsers
			/// are each handed a PlainTextFileReader.
			/// </summary>
			internal DataExchangeHandler IsyBau2017ParseModel(DataExchangeHandler successor)
			{
				return new IsyBau2017ModelParsingHandler(successor);
			}

			/// <summary>
			/// The 2017 and 0196 defaults creators pass an ImportDatabaseProvider; the 2001 one
			/// passes only the successor.
			/// </summary>
			internal DataExchangeHandler IsyBau2017CreateVxModelWithDefaults(DataExchangeHandler successor)
			{
				return new IsyBau2017VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider());
			}

			/// <summary>
			/// One mapping handler covers the 2017 model, whereas 0196 and 2001 split mapping into
			/// separate handlers named by type letters K, Lk, H, Lh and S, with Zf added for 2001.
			/// </summary>
			internal DataExchangeHandler IsyBau2017MapVxModel(DataExchangeHandler successor)
			{
				return new IsyBau2017VxModelMappingHandler(successor);
			}

			/// <summary>
			/// From sorting through project-file creation, the 2017 creators build exactly the same
			/// handler types, with the same constructor arguments, as their IsyBauXml counterparts;
			/// the two groups stay separate methods, so each can be changed without touching the
			/// other.
			/// </summary>
			internal DataExchangeHandler IsyBau2017SetSortOrder(DataExchangeHandler successor)
			{
				return new IsyBauXmlVxModelSetSortOrderHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017CreateProjectCatalog(DataExchangeHandler successor)
			{
				return new ProjectCatalogCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017ImportMedia(DataExchangeHandler successor)
			{
				return new VxMediaImportingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017UpdateObservations(DataExchangeHandler successor)
			{
				return new UpdatingObservationImportHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017SetObservationSatelliteFlag(DataExchangeHandler successor)
			{
				return new SettingObservationSateliteFlagHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017SetMissingValues(DataExchangeHandler successor)
			{
				return new SettingMissingValuesHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017UpdateUnits(DataExchangeHandler successor)
			{
				return new UpdatingUnitsHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBau2017CreateUserDatabase(DataExchangeHandler successor)
			{
				return new UserDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017CreateMetaDatabase(DataExchangeHandler successor)
			{
				return new MetaDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017SetDefaultKeys(DataExchangeHandler successor)
			{
				return new DefaultKeyHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017FixMissingConnectorNodeCoords(DataExchangeHandler successor)
			{
				return new ImportConnectorNodeMissingCoordHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017ConvertNodeShapes(DataExchangeHandler successor)
			{
				return new NodeShapeConvertingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017SetSectionDepth(DataExchangeHandler successor)
			{
				return new SetSectionDepthBasedOnShapeHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017SaveVxModel(DataExchangeHandler successor)
			{
				return new VxModelSavingHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBau2017UpdateVirtualFields(DataExchangeHandler successor)
			{
				return new UpdatingVirtualFieldsHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017UpdateProfiles(DataExchangeHandler successor)
			{
				return new UpdatingProfileHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017UpdateUserDistributedData(DataExchangeHandler successor)
			{
				return new UpdateUserDistributedDataHandler(successor);
			}

			/// <summary>
			/// Finalizing uses FinalizingImportHandler in the XML, 2017 and 0196 groups alike.
			/// </summary>
			internal DataExchangeHandler IsyBau2017FinalizeImport(DataExchangeHandler successor)
			{
				return new FinalizingImportHandler(successor);
			}

			internal DataExchangeHandler IsyBau2017CreateProjectVxFile(DataExchangeHandler successor)
			{
				return new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider());
			}

			/// <summary>
			/// First IsyBau0196 creator; backup uses the shared backup handler type.
			/// </summary>
			internal DataExchangeHandler IsyBau0196CreateBackup(DataExchangeHandler successor)
			{
				return new IsyBauFilesCreateBackupHandler(successor);
			}

			/// <summary>
			/// Each call creates a new PlainTextFileReader for the 0196 parser.
			/// </summary>
			internal DataExchangeHandler IsyBau0196ParseModel(DataExchangeHandler successor)
			{
				return new IsyBau0196ModelParsingHandler(successor, new PlainTextFileReader());
			}

			/// <summary>
			/// No other group in this class creates a validity step.
			/// IsyBau0196VxModelEnsureDataAreValid takes just the successor, like most steps.
			/// </summary>
			internal DataExchangeHandler IsyBau0196EnsureDataAreValid(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelEnsureDataAreValid(successor);
			}

			internal DataExchangeHandler IsyBau0196CreateVxModelWithDefaults(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelWithDefaultsCreatingHandler(successor, new ImportDatabaseProvider());
			}

			/// <summary>
			/// Each 0196 type mapping is its own handler and so its own link in the chain; the
			/// nesting chosen by the caller, not the order of these methods, fixes which mapping
			/// runs relative to the others.
			/// </summary>
			internal DataExchangeHandler IsyBau0196MapTypeK(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelMappingTypeKHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196MapTypeLk(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelMappingTypeLkHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196MapTypeH(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelMappingTypeHHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196MapTypeLh(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelMappingTypeLhHandler(successor);
			}

			/// <summary>
			/// Type S is the only 0196 mapping step given a DirectoryProvider; the 2001 S mapping
			/// receives one too.
			/// </summary>
			internal DataExchangeHandler IsyBau0196MapTypeS(DataExchangeHandler successor)
			{
				return new IsyBau0196VxModelMappingTypeSHandler(successor, new DirectoryProvider());
			}

			/// <summary>
			/// 0196 sorting uses VxModelSetSortOrderHandler rather than the IsyBauXml variant, as
			/// does the 2001 group.
			/// </summary>
			internal DataExchangeHandler IsyBau0196SetSortOrder(DataExchangeHandler successor)
			{
				return new VxModelSetSortOrderHandler(successor);
			}

			/// <summary>
			/// From catalog creation through project-file creation the 0196 creators build the same
			/// types, with the same arguments, as the 2017 ones.
			/// </summary>
			internal DataExchangeHandler IsyBau0196CreateProjectCatalog(DataExchangeHandler successor)
			{
				return new ProjectCatalogCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196ImportMedia(DataExchangeHandler successor)
			{
				return new VxMediaImportingHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196UpdateObservations(DataExchangeHandler successor)
			{
				return new UpdatingObservationImportHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196SetObservationSatelliteFlag(DataExchangeHandler successor)
			{
				return new SettingObservationSateliteFlagHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196SetMissingValues(DataExchangeHandler successor)
			{
				return new SettingMissingValuesHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196UpdateUnits(DataExchangeHandler successor)
			{
				return new UpdatingUnitsHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBau0196CreateUserDatabase(DataExchangeHandler successor)
			{
				return new UserDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196CreateMetaDatabase(DataExchangeHandler successor)
			{
				return new MetaDatabaseCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196SetDefaultKeys(DataExchangeHandler successor)
			{
				return new DefaultKeyHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196FixMissingConnectorNodeCoords(DataExchangeHandler successor)
			{
				return new ImportConnectorNodeMissingCoordHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196ConvertNodeShapes(DataExchangeHandler successor)
			{
				return new NodeShapeConvertingHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196SetSectionDepth(DataExchangeHandler successor)
			{
				return new SetSectionDepthBasedOnShapeHandler(successor);
			}

			/// <summary>
			/// Save receives a new ImportDatabaseProvider here as in the other groups.
			/// </summary>
			internal DataExchangeHandler IsyBau0196SaveVxModel(DataExchangeHandler successor)
			{
				return new VxModelSavingHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBau0196UpdateVirtualFields(DataExchangeHandler successor)
			{
				return new UpdatingVirtualFieldsHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196UpdateProfiles(DataExchangeHandler successor)
			{
				return new UpdatingProfileHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196UpdateUserDistributedData(DataExchangeHandler successor)
			{
				return new UpdateUserDistributedDataHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196FinalizeImport(DataExchangeHandler successor)
			{
				return new FinalizingImportHandler(successor);
			}

			internal DataExchangeHandler IsyBau0196CreateProjectVxFile(DataExchangeHandler successor)
			{
				return new CreateProjectVXFileHandler(successor, new ImportDatabaseProvider());
			}

			/// <summary>
			/// First IsyBau2001 creator; backup again uses IsyBauFilesCreateBackupHandler.
			/// </summary>
			internal DataExchangeHandler IsyBau2001CreateBackup(DataExchangeHandler successor)
			{
				return new IsyBauFilesCreateBackupHandler(successor);
			}

			/// <summary>
			/// Like the 0196 parser, the 2001 parser gets a new PlainTextFileReader per handler.
			/// </summary>
			internal DataExchangeHandler IsyBau2001ParseModel(DataExchangeHandler successor)
			{
				return new IsyBau2001ModelParsingHandler(successor, new PlainTextFileReader());
			}

			/// <summary>
			/// Built with the successor only, unlike the 2017 and 0196 defaults creators that also
			/// take an ImportDatabaseProvider.
			/// </summary>
			internal DataExchangeHandler IsyBau2001CreateVxModelWithDefaults(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelWithDefaultsCreatingHandler(successor);
			}

			/// <summary>
			/// The 2001 mapping creators are declared in the order K, H, S, Lk, Lh, Zf, which
			/// differs from the 0196 order; declaration order has no effect, since the chain order
			/// comes from how the caller nests the calls.
			/// </summary>
			internal DataExchangeHandler IsyBau2001MapTypeK(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelMappingTypeKHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001MapTypeH(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelMappingTypeHHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001MapTypeS(DataExchangeHandler successor)
			{
				// The S mapping step is given a new DirectoryProvider on each call, as in the 0196
				// group.
				return new IsyBau2001VxModelMappingTypeSHandler(successor, new DirectoryProvider());
			}

			internal DataExchangeHandler IsyBau2001MapTypeLk(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelMappingTypeLkHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001MapTypeLh(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelMappingTypeLhHandler(successor);
			}

			/// <summary>
			/// The Zf mapping appears only in the 2001 group.
			/// </summary>
			internal DataExchangeHandler IsyBau2001MapTypeZf(DataExchangeHandler successor)
			{
				return new IsyBau2001VxModelMappingTypeZfHandler(successor);
			}

			/// <summary>
			/// Same generic sort handler as the 0196 group.
			/// </summary>
			internal DataExchangeHandler IsyBau2001SetSortOrder(DataExchangeHandler successor)
			{
				return new VxModelSetSortOrderHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001CreateProjectCatalog(DataExchangeHandler successor)
			{
				return new ProjectCatalogCreatingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001ImportMedia(DataExchangeHandler successor)
			{
				return new VxMediaImportingHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001UpdateObservations(DataExchangeHandler successor)
			{
				return new UpdatingObservationImportHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001SetObservationSatelliteFlag(DataExchangeHandler successor)
			{
				return new SettingObservationSateliteFlagHandler(successor);
			}

			internal DataExchangeHandler IsyBau2001SetMissingValues(DataExchangeHandler successor)
			{
				return new SettingMissingValuesHandler(successor);
			}

			/// <summary>
			/// Units update takes a new ImportDatabaseProvider, matching the other three groups.
			/// </summary>
			internal DataExchangeHandler IsyBau2001UpdateUnits(DataExchangeHandler successor)
			{
				return new UpdatingUnitsHandler(successor, new ImportDatabaseProvider());
			}

			internal DataExchangeHandler IsyBau2001CreateUserDatabase(DataExchangeHandler successor)
			{
				return new UserDatabaseCreatingHandler(successor);
			}

			/// <summary>
			/// Meta database creation takes only the successor in every group.
			/// </summary>
			internal DataExchangeHandler IsyBau2001CreateMetaDatabase(DataExchangeHandler successor)
			{
				return new MetaDatabaseCreatingHandler(successor);
			}
		}
	}
}
