/*
 * Maps an export standard name to a newly assembled chain of export handlers. GetExportHandler
 * upper-cases the name and picks the matching case. That case calls Add once per step, passing a
 * lambda that receives the successor handler and builds the step around it, and then calls Build.
 * Most chains follow the same broad order: load the model, optionally cache and validate it,
 * create the standard-specific model, write files or a database, export media and a video summary,
 * and clean up. Every chain built here ends with CleaningResourcesHandler, and unknown names yield
 * null instead of a chain.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Scoring;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas246.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas260.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FormShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Export;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
	public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
	{
		/// <summary>
		/// Each call constructs new handler and provider objects for its case. The one exception is
		/// the ISYBAU 2006, 2013 and 2017 chains, which insert the same
		/// ModifiedEntriesReportHandler member instance every time it is non-null. Callers must
		/// check for a null result, because any unmatched name falls through to the default case. A
		/// null standardName throws NullReferenceException at ToUpperInvariant before any case is
		/// tried.
		/// </summary>
		public IDataExchangeHandler GetExportHandler(string standardName)
		{
			// Invariant upper-casing keeps matching independent of the current culture. Under a
			// Turkish culture, ToUpper would turn "interlis_2" into a dotted "İNTERLİS_2" and miss
			// the case, while ToUpperInvariant yields "INTERLIS_2". Every label below is written
			// in upper case, so each one is reachable. Spaces are not trimmed, so " WRC 3" does
			// not match "WRC 3".
			switch (standardName.ToUpperInvariant())
			{
				// DWA M-150 caches and validates the loaded model before updating complex geometry
				// shapes. After that, the standard and media models are created in that order.
				case "DWA M-150":
					// DwaM150ModelDifferencesApplyingHandler sits after both model creating steps
					// and before DwaM150ExportingHandler writes through its FileStreamProvider.
					// Moving it after the writer would leave the written output without that
					// step's effect.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new DWAM150UpdateComplexGeometryShapesHandler(successor))
						.Add(successor => new DwaM150StandardModelCreatingHandler(successor))
						.Add(successor => new DwaM150MediaModelCreatingHandler(successor))
						.Add(successor => new DwaM150ModelDifferencesApplyingHandler(successor))
						.Add(successor => new DwaM150ExportingHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// GIS EXPORT has no cache or validation step. The loaded model goes straight to
				// GisStandardModelCreatingHandler, and GisExportDataToFileHandler takes no
				// FileStreamProvider.
				case "GIS EXPORT":
					// Casting null to IGisMediaExportHelper decides which constructor overload of
					// GisStandardModelCreatingHandler receives the null argument, so no media
					// export helper is supplied.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new GisStandardModelCreatingHandler(successor, (IGisMediaExportHelper)null))
						.Add(successor => new GisExportDataToFileHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// DDMS opens with a database backup rather than with VxModelLoadingHandler. Ghost
				// node creation, region node creation and the integrity check all run before
				// HaddmsCreateWorkingDatabaseForExport, and each of them gets its own
				// ExportDatabaseProvider.
				case "DDMS":
					// The model is loaded by HaddmsVxModelForJobLoadingHandler, placed after
					// HaddmsRepeatWorkflowPerJobHandler, instead of at the head of the chain.
					// HaddmsSplitPipeOnSignificantChangeHandler is the only step in this method
					// given a ScoringProvider. Output is written as GIS data and then DXF, and
					// PackExportedProjectHandler packs it before cleanup.
					return new DataExchangeHandlersChain()
						.Add(successor => new BackupExistingDatabaseBeforeExportHandler(successor))
						.Add(successor => new HaddmsGhostNodeCreator(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsRegionNodeCreator(successor, new ExportDatabaseProvider()))
						.Add(successor => new ValidateDatabaseIntegrity(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsCreateWorkingDatabaseForExport(successor))
						.Add(successor => new HaddmsFlattenShapesDataHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsSplitPipeOnSignificantChangeHandler(successor, new ExportDatabaseProvider(), new ScoringProvider()))
						.Add(successor => new HaddmsRepeatWorkflowPerJobHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsVxModelForJobLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new PreConditionUpdateHandler(successor))
						.Add(successor => new HADDMSModelCreatingHandler(successor, (IGisMediaExportHelper)null))
						.Add(successor => new HaddmsGisExportDataToFileHandler(successor))
						.Add(successor => new HaddmsDxfExportHandler(successor))
						.Add(successor => new PackExportedProjectHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// GDMS repeats the DDMS sequence with two differences: it has no pipe-splitting
				// step, and it builds its model with GdmsModelCreatingHandler.
				case "GDMS":
					// GdmsModelCreatingHandler takes only the successor, so no
					// IGisMediaExportHelper cast is needed here, unlike the DDMS model step.
					return new DataExchangeHandlersChain()
						.Add(successor => new BackupExistingDatabaseBeforeExportHandler(successor))
						.Add(successor => new HaddmsGhostNodeCreator(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsRegionNodeCreator(successor, new ExportDatabaseProvider()))
						.Add(successor => new ValidateDatabaseIntegrity(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsCreateWorkingDatabaseForExport(successor))
						.Add(successor => new HaddmsFlattenShapesDataHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsRepeatWorkflowPerJobHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new HaddmsVxModelForJobLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new PreConditionUpdateHandler(successor))
						.Add(successor => new GdmsModelCreatingHandler(successor))
						.Add(successor => new HaddmsGisExportDataToFileHandler(successor))
						.Add(successor => new HaddmsDxfExportHandler(successor))
						.Add(successor => new PackExportedProjectHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// Both labels fall through to one chain, so "INTERLIS_2" and "INTERLIS SIA405"
				// build identical handler sequences.
				case "INTERLIS_2":
				case "INTERLIS SIA405":
					// The generic MediaRenamingHandler runs before the Interlis model exists. The
					// IPF file renaming and Interlis media renaming steps follow model creation,
					// so both renaming passes finish before InterlisExportDataToFileHandler
					// writes.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new MediaRenamingHandler(successor))
						.Add(successor => new InterlisStandardModelCreatingHandler(successor))
						.Add(successor => new InterlisIpfFilesRenamingHandler(successor))
						.Add(successor => new InterlisMediaRenamingHandler(successor))
						.Add(successor => new InterlisExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// The two 2020 labels share one chain, listed in the opposite naming order to the
				// pair above.
				case "INTERLIS SIA405 2020":
				case "INTERLIS_2020":
					// This chain mirrors the INTERLIS chain step for step, but uses the
					// Interlis2020 handler types for model creation, IPF renaming, media renaming
					// and writing.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new MediaRenamingHandler(successor))
						.Add(successor => new Interlis2020StandardModelCreatingHandler(successor))
						.Add(successor => new Interlis2020IpfFilesRenamingHandler(successor))
						.Add(successor => new Interlis2020MediaRenamingHandler(successor))
						.Add(successor => new Interlis2020ExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// EN13508_STANDARD has no cache or validation step.
				case "EN13508_STANDARD":
					// The standard model and then a separate export media model are both built
					// before En13508ExportDataToFileHandler writes. Media export runs only after
					// that data file step.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new MediaRenamingHandler(successor))
						.Add(successor => new En13508StandardModelCreatingHandler(successor))
						.Add(successor => new En13508ExportMediaModelCreatingHandler(successor))
						.Add(successor => new En13508ExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// INFONET creates its export directory right after loading, before any model is
				// built.
				case "INFONET":
					// The media model and the media data renaming come before
					// InfonetExportDataToFileHandler. That handler receives two separate
					// FileStreamProvider instances rather than one shared provider.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new InfonetCreateExportDirectoryHandler(successor))
						.Add(successor => new InfonetModelCreatingHandler(successor))
						.Add(successor => new InfonetMediaModelCreatingHandler(successor))
						.Add(successor => new InfonetMediaDataRenamingHandler(successor))
						.Add(successor => new InfonetExportDataToFileHandler(successor, new FileStreamProvider(), new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// WELLATOR creates its export directory before the model is loaded, whereas INFONET
				// creates its directory after loading. WELLATOR also renames and then deletes media
				// data before writing. The single-file and multiple-file export steps both run,
				// one after the other.
				case "WELLATOR":
					// Both file exporting steps get their own FileStreamProvider. The generic
					// MediaRenamingHandler runs between Wellator model creation and the Wellator
					// media model step, ahead of Wellator's own media renaming.
					return new DataExchangeHandlersChain()
						.Add(successor => new WellatorCreateExportDirectoryHandler(successor))
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new WellatorModelCreatingHandler(successor))
						.Add(successor => new MediaRenamingHandler(successor))
						.Add(successor => new WellatorMediaModelCreatingHandler(successor))
						.Add(successor => new WellatorMediaDataRenamingHandler(successor))
						.Add(successor => new WellatorMediaDataDeletingHandler(successor))
						.Add(successor => new WellatorFileExportingHandler(successor, new FileStreamProvider()))
						.Add(successor => new WellatorFileExportingMultipleFilesHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// SUFRIB_21 has neither a cache step nor a separate media model step.
				case "SUFRIB_21":
					// SufribFileExportingHandler writes directly after model creation, before
					// media export.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new SufribModelCreatingHandler(successor))
                        .Add(successor => new SufribFileExportingHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// RIBX builds a SufX media model after the SufX model. SufXFileExportingHandler
				// takes no FileStreamProvider, unlike most writers in this method.
				case "RIBX":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new SufXModelCreatingHandler(successor))
						.Add(successor => new SufXMediaModelCreatingHandler(successor))
						.Add(successor => new SufXFileExportingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(null))
						.Build();

				// ISYBAU 2006 is the only ISYBAU XML chain with SplitCombinedInspectionsHandler,
				// which runs right after loading and before caching and validation.
				case "ISYBAU 2006":
					// The chain is kept in a local variable so that an optional step can be
					// inserted between the asset marking step and the XML writer before the
					// remaining steps are added.
					var chainFor2006 = new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new SplitCombinedInspectionsHandler(successor))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new IsyBauUpdateComplexGeometryShapesHandler(successor))
						.Add(successor => new IsyBau2006ModelCreatingHandler(successor))
						.Add(successor => new IsyBauMarkUnchangedAssetsHandler(successor));

						// ModifiedEntriesReportHandler is an existing handler added directly, not
						// through a successor lambda, and only when it is non-null. When present,
						// it follows IsyBauMarkUnchangedAssetsHandler and precedes
						// IsyBauXmlExportingHandler.
						if (ModifiedEntriesReportHandler != null)
						{
							chainFor2006.Add(ModifiedEntriesReportHandler);
						}

						// These closing steps are added whether or not the report step was
						// inserted. The XML writer, media export, video summary and cleanup
						// therefore always end the ISYBAU 2006 chain.
						return chainFor2006.Add(successor => new IsyBauXmlExportingHandler(successor, new FileStreamProvider()))
										   .Add(successor => new MediaExportingHandler(successor))
										   .Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
										   .Add(successor => new CleaningResourcesHandler(successor))
										   .Build();

				// ISYBAU 2013 drops the split step used by 2006.
				case "ISYBAU 2013":
					// The rest of the sequence matches 2006, except that
					// IsyBau2013ModelCreatingHandler builds the model.
					var chainFor2013 = new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new IsyBauUpdateComplexGeometryShapesHandler(successor))
						.Add(successor => new IsyBau2013ModelCreatingHandler(successor))
						.Add(successor => new IsyBauMarkUnchangedAssetsHandler(successor));

					// This is the same optional insertion as in the 2006 case. With a null
					// ModifiedEntriesReportHandler, IsyBauMarkUnchangedAssetsHandler is followed
					// directly by IsyBauXmlExportingHandler.
					if (ModifiedEntriesReportHandler != null)
					{ 
						chainFor2013.Add(ModifiedEntriesReportHandler);
					}

					// The closing steps are the same as in the 2006 chain and are appended in both
					// branches of the check above.
					return chainFor2013.Add(successor => new IsyBauXmlExportingHandler(successor, new FileStreamProvider()))
									   .Add(successor => new MediaExportingHandler(successor))
									   .Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
									   .Add(successor => new CleaningResourcesHandler(successor))
									   .Build();

				// ISYBAU 2017 differs from 2013 only in its model creating handler.
				case "ISYBAU 2017":
					// All three ISYBAU XML versions share IsyBauXmlExportingHandler and
					// IsyBauMarkUnchangedAssetsHandler.
					var chainFor2017 = new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new IsyBauUpdateComplexGeometryShapesHandler(successor))
						.Add(successor => new IsyBau2017ModelCreatingHandler(successor))
						.Add(successor => new IsyBauMarkUnchangedAssetsHandler(successor));

					// The report step is again optional and sits in the same position, just before
					// the XML writer.
					if (ModifiedEntriesReportHandler != null)
					{
						chainFor2017.Add(ModifiedEntriesReportHandler);
					}

					// Appending continues on the same chain instance, so the inserted report step,
					// when present, stays ahead of the XML export.
					return chainFor2017.Add(successor => new IsyBauXmlExportingHandler(successor, new FileStreamProvider()))
									   .Add(successor => new MediaExportingHandler(successor))
									   .Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
									   .Add(successor => new CleaningResourcesHandler(successor))
									   .Build();

				// The "ISYBAU 0601" label is served by the IsyBau2001 handler types.
				case "ISYBAU 0601":
					// Six model creating steps run in the fixed order K, H, Lh, Lk, S and Zf, as
					// named in their types. IsyBau2001ExportToFilesHandler then writes them with
					// one FileStreamProvider.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new IsyBau2001FileKStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001FileHStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001FileLhStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001FileLkStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001FileSStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001FileZfStandardModelCreatingHandler(successor))
						.Add(successor => new IsyBau2001ExportToFilesHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// ISYBAU 0196 has five type-specific model steps.
				case "ISYBAU 0196":
					// Their order is K, Lk, H, Lh, S, which places Lk before H, unlike the 0601
					// chain. IsyBau0196ExportToFilesHandler writes all of them afterwards.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new ValidationExportHandler(successor))
						.Add(successor => new IsyBau0196ModelCreatingTypeKHandler(successor))
						.Add(successor => new IsyBau0196ModelCreatingTypeLkHandler(successor))
						.Add(successor => new IsyBau0196ModelCreatingTypeHHandler(successor))
						.Add(successor => new IsyBau0196ModelCreatingTypeLhHandler(successor))
						.Add(successor => new IsyBau0196ModelCreatingTypeSHandler(successor))
						.Add(successor => new IsyBau0196ExportToFilesHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// DALTAREL mirrors the ISYBAU 0196 layout of one handler per type, but it has no
				// validation step.
				case "DALTAREL":
					// DALTAREL keeps the cache step. Its five type steps run in the same K, Lk, H,
					// Lh, S order as ISYBAU 0196, and DaltarelExportToFilesHandler writes the
					// files.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new DaltarelModelCreatingTypeKHandler(successor))
						.Add(successor => new DaltarelModelCreatingTypeLkHandler(successor))
						.Add(successor => new DaltarelModelCreatingTypeHHandler(successor))
						.Add(successor => new DaltarelModelCreatingTypeLhHandler(successor))
						.Add(successor => new DaltarelModelCreatingTypeSHandler(successor))
						.Add(successor => new DaltarelExportToFilesHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// In the 8.0 chain the PACP and MACP models are each built and written to SQLite
				// before BrarezaV8ValidationExportHandler runs, so validation follows the writes.
				// The 7.0, 6.0, 4.4 and 4.2 chains validate before any model is built.
				case "PACP / LACP / MACP 8.0":
					// Each of the two model creators receives its own new DbVersionCreator.
					// BrarezaSqliteDatabaseExportHandler is generic over the model it writes,
					// PACPv8 and then MACP8Model, with "pacp" and "macp" as the name arguments.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new PipelineAssessmentModelCreatingHandlerV8(successor, new DbVersionCreator()))
						.Add(successor => new BrarezaSqliteDatabaseExportHandler<PACPv8>(successor, "pacp"))
						.Add(successor => new MACP8ModelCreatingHandler(successor, new DbVersionCreator()))
						.Add(successor => new BrarezaSqliteDatabaseExportHandler<MACP8Model>(successor, "macp"))
						.Add(successor => new BrarezaV8ValidationExportHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// From this version down, the BRAREZA chains use BrarezaDatabaseExportHandler rather
				// than the SQLite variant used for 8.0.
				case "PACP / LACP / MACP 7.0":
					// Here the PACP model creator is PipelineAssessmentModelCreatingHandler
					// without the V8 suffix. Neither model creator takes a DbVersionCreator.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BrarezaV7ValidationExportHandler(successor))
						.Add(successor => new PipelineAssessmentModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<PACPv7>(successor, "pacp"))
						.Add(successor => new MACP7ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<MACP7Model>(successor, "macp"))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// PACP / LACP / MACP 6.0 has the same shape as 7.0.
				case "PACP / LACP / MACP 6.0":
					// The order is cache, validate, create and write the PACP model, then create
					// and write the MACP model, using PacpV6 and MacpV6 as generic arguments.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BrarezaV6ValidationExportHandler(successor))
						.Add(successor => new PacpV6ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<PacpV6>(successor, "pacp"))
						.Add(successor => new MacpV6ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<MacpV6>(successor, "macp"))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// Version 4.4 follows the same order as 6.0.
				case "PACP / LACP / MACP 4.4":
					// It substitutes the V4_4 validation handler, the V4_4 model creators and the
					// PacpV4_4 and MacpV4_4 generic arguments.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BrarezaV4_4ValidationExportHandler(successor))
						.Add(successor => new PacpV4_4ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<PacpV4_4>(successor, "pacp"))
						.Add(successor => new MacpV4_4ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<MacpV4_4>(successor, "macp"))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// This label omits "LACP", so "PACP / LACP / MACP 4.2" does not match it and falls
				// to the default null.
				case "PACP / MACP 4.2":
					// The step order is the same as in 4.4, using the V4_2 handlers and the
					// PacpV4_2 and MacpV4_2 generic arguments.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BrarezaV4_2ValidationExportHandler(successor))
						.Add(successor => new PacpV4_2ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<PacpV4_2>(successor, "pacp"))
						.Add(successor => new MacpV4_2ModelCreatingHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<MacpV4_2>(successor, "macp"))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// BEFDSS caches the model and builds it with the first-version model creator.
				case "BEFDSS":
					// BEFDSSExportDataToFileHandler is the same writer used by the V2.0 chains
					// below.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BEFDSSStandardModelCreatingHandler(successor))
						.Add(successor => new BEFDSSExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// The three V2.0 labels, plain, DP and IDP, all build one identical chain.
				// standardName is not passed to any handler in this method.
				case "BEFDSS V2.0":
				case "BEFDSS V2.0 DP":
				case "BEFDSS V2.0 IDP":
					// BEFDSSStandardModelCreatingHandlerV2 is the only step that differs from the
					// plain BEFDSS chain.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new BEFDSSStandardModelCreatingHandlerV2(successor))
						.Add(successor => new BEFDSSExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// Plain GEMINI passes a GeminiIniHelper with default settings.
				case "GEMINI":
					// The 2018 and 2020 chains instead set exportEmptyValues to true on their
					// helper.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new GeminiStandardModelCreatingHandler(successor))
						.Add(successor => new GeminiExportDataToFileHandler(successor, new FileStreamProvider(), new GeminiIniHelper()))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// GEMINI 235/2018 has its own model creating and writing handler types.
				case "GEMINI 235/2018":
					// exportEmptyValues is set through an object initializer on a new
					// GeminiIniHelper used by this chain alone.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new Gemini2018StandardModelCreatingExportHandler(successor))
						.Add(successor => new Gemini2018ExportDataToFileHandler(successor, new FileStreamProvider(), new GeminiIniHelper() { exportEmptyValues = true }))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// GEMINI 252/2020 builds only a node model, through
				// Gemini2020NodeModelCreatingExportHandler.
				case "GEMINI 252/2020":
					// The node model is written by the node-specific file handler, with
					// exportEmptyValues set to true.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new Gemini2020NodeModelCreatingExportHandler(successor))
						.Add(successor => new Gemini2020NodeExportDataToFileHandler(successor, new FileStreamProvider(), new GeminiIniHelper() { exportEmptyValues = true }))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// HANSEN reuses the BRAREZA database export step for its own model, with "HANSEN"
				// as the name argument.
				case "HANSEN":
					// HANSEN has no cache step. The generic argument is qualified as
					// Hansen.Entities.HansenStandardModel rather than taken from a using
					// directive.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new HansenCreatingModelHandler(successor))
						.Add(successor => new BrarezaDatabaseExportHandler<Hansen.Entities.HansenStandardModel>(successor, "HANSEN"))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// LUCITY is the shortest chain: load, create the model, export, and clean up.
				case "LUCITY":
					// LUCITY has no media export and no video summary step.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new LucityCreatingModelHandler(successor))
						.Add(successor => new LucityExportHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// CITYWORKS has no media steps.
				case "CITYWORKS":
					// CityworksSaveCityworksIdsInVx comes after CityworksExportHandler and gets
					// its own ExportDatabaseProvider, so the saving step only runs once export has
					// been reached.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CityworksCreatingModelHandler(successor))
						.Add(successor => new CityworksExportHandler(successor))
						.Add(successor => new CityworksSaveCityworksIdsInVx(successor, new ExportDatabaseProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// CARTEGRAPH follows the same four-step pattern as CITYWORKS.
				case "CARTEGRAPH":
					// CartegraphSaveCartegraphIdsInVx runs after the export and uses a separate
					// ExportDatabaseProvider.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CartegraphCreatingModelHandler(successor))
						.Add(successor => new CartegraphExportHandler(successor))
						.Add(successor => new CartegraphSaveCartegraphIdsInVx(successor, new ExportDatabaseProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// TYLER uses the same export-then-save pattern as CITYWORKS and CARTEGRAPH.
				case "TYLER":
					// TylerSaveTylerIdsInVx takes its own provider, and the chain has no media
					// steps.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new TylerCreatingModelHandler(successor))
						.Add(successor => new TylerExportHandler(successor))
						.Add(successor => new TylerSaveTylerIdsInVx(successor, new ExportDatabaseProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// In TV_31, media export and the video summary run before TV31FileExportingHandler
				// writes the data file. Most chains above use the reverse order.
				case "TV_31":
					// TV31FileExportingHandler takes no FileStreamProvider.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new TV31ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new TV31FileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// TV_40 keeps the TV_31 order, with media export and the video summary before the
				// file writer.
				case "TV_40":
					// TV_40 substitutes the TV40 model and file handlers.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new TV40ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new TV40FileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// NZPIM3 MOATA also exports media and the video summary before
				// NZPIM3FileExportingHandler writes.
				case "NZPIM3 MOATA":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new NZPIM3ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new NZPIM3FileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// NZPIM4 MOATA replaces the generic MediaExportingHandler with
				// NZPIM4MediaExportingHandler.
				case "NZPIM4 MOATA":
					// The video summary and file writing steps keep the same positions as in
					// NZPIM3.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new NZPIM4ModelCreatingHandler(successor))
						.Add(successor => new NZPIM4MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new NZPIM4FileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// WRC 3 writes with its own WRcV3ExportDataToFileHandler after media export.
				case "WRC 3":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new WRcV3ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new WRcV3ExportDataToFileHandler(successor, new FileStreamProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();
					
				// WRC 4 and WRC 5 share the generic WRcExportDataToFileHandler.
				case "WRC 4":
					// The type argument, here WRcV4StandardModel, selects the model written.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new WRcV4ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new WRcExportDataToFileHandler<WRcV4StandardModel>(successor, new FileStreamProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// WRC 5 differs from WRC 4 only in WRcV5ModelCreatingHandler and the
				// WRcV5StandardModel type argument.
				case "WRC 5":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new WRcV5ModelCreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new WRcExportDataToFileHandler<WRcV5StandardModel>(successor, new FileStreamProvider()))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// The three DANDAS versions differ only in their model creating handler.
				case "DANDAS 2.4.6":
					// All three DANDAS chains write through the same DanDasFileExportingHandler,
					// after media export.
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new DanDasModel246CreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new DanDasFileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// DANDAS 2.5.2 uses DanDasModel252CreatingHandler and is otherwise identical to
				// 2.4.6.
				case "DANDAS 2.5.2":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new DanDasModel252CreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new DanDasFileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// DANDAS 2.6 uses DanDasModel260CreatingHandler and is otherwise identical to the
				// other DANDAS chains.
				case "DANDAS 2.6":
					return new DataExchangeHandlersChain()
						.Add(successor => new VxModelLoadingHandler(successor, new ExportDatabaseProvider()))
						.Add(successor => new CacheValvariaModelDataHandler(successor))
						.Add(successor => new DanDasModel260CreatingHandler(successor))
						.Add(successor => new MediaExportingHandler(successor))
						.Add(successor => new MediaVideoSummaryCreatingHandler(successor, new VideoDetailsProvider()))
						.Add(successor => new DanDasFileExportingHandler(successor))
						.Add(successor => new CleaningResourcesHandler(successor))
						.Build();

				// Any name matching no label after upper-casing returns null. This includes names
				// with extra spaces or a different spelling, such as "WRC3" without the space.
				default:
					return null;
			}
		}
	}
}
