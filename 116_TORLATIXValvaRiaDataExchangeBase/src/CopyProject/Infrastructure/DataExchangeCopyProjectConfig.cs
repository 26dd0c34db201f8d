/*
 * Holds the settings for copying a project, adding copy options to the import configuration it
 * extends. The SetFilter overloads fold active section, lateral and node filters into a
 * FilterToApply bitmask and ask the given provider to prepare the export queries stored in
 * ExportQueriesDefinition. With no active filter or no provider an empty
 * VxFilterExportQueriesDefinition is stored instead. The remaining members are plain options and
 * connections that other code reads and sets.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;


namespace TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure
{
	public class DataExchangeCopyProjectConfig : DataExchangeImportConfig
	{
		public void SetFilter(IVxFilter vxFilter, ExportQueriesDefinitionProviderBase exportQueriesDefinitionProviderBase)
		{
			// Starts from None and ORs in one flag per active filter, e.g. active section and node
			// filters give Section | Node.
			FilterToApply filterToApply = FilterToApply.None;
			if (vxFilter.IsSectionFilterActive)
			{
				filterToApply |= FilterToApply.Section;
			}
			if (vxFilter.IsLateralFilterActive)
			{
				filterToApply |= FilterToApply.Lateral;
			}
			if (vxFilter.IsNodeFilterActive)
			{
				filterToApply |= FilterToApply.Node;
			}

			this.SetFilter(filterToApply, exportQueriesDefinitionProviderBase);
		}

		/// <summary>
		/// Each boolean can force a filter on even when vxFilter has it inactive, but cannot switch
		/// off a filter that vxFilter reports active.
		/// </summary>
		public void SetFilter(IVxFilter vxFilter, bool useSectionFilter, bool useLateralFilter, bool useNodeFilter, ExportQueriesDefinitionProviderBase exportQueriesDefinitionProviderBase)
		{
			FilterToApply filterToApply = FilterToApply.None;
			if (vxFilter.IsSectionFilterActive || useSectionFilter)
			{
				filterToApply |= FilterToApply.Section;
			}
			if (vxFilter.IsLateralFilterActive || useLateralFilter)
			{
				filterToApply |= FilterToApply.Lateral;
			}
			if (vxFilter.IsNodeFilterActive || useNodeFilter)
			{
				filterToApply |= FilterToApply.Node;
			}

			this.SetFilter(filterToApply, exportQueriesDefinitionProviderBase);
		}

		public void SetFilter(FilterToApply filterToApply, ExportQueriesDefinitionProviderBase exportQueriesDefinitionProviderBase)
		{
			// ExportQueriesDefinition is replaced on every call, so a later call discards queries
			// prepared by an earlier one.
			if (filterToApply == FilterToApply.None || exportQueriesDefinitionProviderBase == null)
			{
				this.ExportQueriesDefinition = new VxFilterExportQueriesDefinition();
			}
			else
			{
				this.ExportQueriesDefinition = exportQueriesDefinitionProviderBase.PrepareExportQueries(filterToApply);
			}
		}

		public DataExchangeCopyProjectConfig()
		{
		}

		/// <summary>
		/// Passes every argument to the import configuration base; the copy options below keep
		/// their defaults until set.
		/// </summary>
		public DataExchangeCopyProjectConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
			: base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
		{
		}

		public bool IncludeAllDocuments
		{
			get; set;
		}

		public bool CopyMediaFiles
		{
			get; set;
		}

		public bool CopyInspectionData
		{
			get; set;
		}

		public bool ActionAsSimpleProgress
		{
			get; set;
		}

		public LimitExportedData LimitExportedData
		{
			get; set;
		}

		public VxFilterExportQueriesDefinition ExportQueriesDefinition
		{
			get; set;
		}

		public string OriginalProjectPath
		{
			get; set;
		}

		public DbConnectionProperties OriginalDatabaseConnection
		{
			get; set;
		}

		public DbConnectionProperties TargetDatabaseConnection
		{
			get; set;
		}

		public bool AttachToProjectList
		{
			get; set;
		}

		public bool CreateDatabaseFileOnly
		{
			get; set;
		}

		public bool CreateLocalCopy
		{
			get; set;
		}

		public HashSet<string> AfterRecordContextChangedList
		{
			get; set;
		}

		/// <summary>
		/// Callback taking an object, a string and an EntityObject; it is only stored here and
		/// starts null.
		/// </summary>
		public Action<object, string, EntityObject> AfterRecordContextChanged
		{
			get; set;
		}
	}
}
