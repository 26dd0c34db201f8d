/*
 * Copies report template files from an existing project into the project being created, after the
 * base catalog-creating handler has run. Nothing is copied when only the database file is wanted,
 * or when the original project folder is unset or does not exist. Otherwise the .lst and .var
 * files in the original's Misc\Report folder go into the same subfolder of the new project.
 */
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers
{
	public class CopyProjectCatalogCreatingHandler : ProjectCatalogCreatingHandler
	{
		/// <summary>
		/// Set in HandleRequest before CopyProjectReportTemplates reads ProjectPath from it, so the
		/// copy step must not run first.
		/// </summary>
		private DataExchangeCopyProjectConfig m_config;

		public CopyProjectCatalogCreatingHandler(DataExchangeHandler successor)
			: base(successor)
		{
		}

		public override void HandleRequest(DataExchangeContext context)
		{
			base.HandleRequest(context);
			m_config = context.GetConfig<DataExchangeCopyProjectConfig>();
			if (m_config.CreateDatabaseFileOnly)
			{
				return;
			}

			if (string.IsNullOrEmpty(m_config.OriginalProjectPath) || !Directory.Exists(m_config.OriginalProjectPath))
			{
				return;
			}

			var originalProjectDirInfo = new DirectoryInfo(m_config.OriginalProjectPath);
			CopyProjectReportTemplates(originalProjectDirInfo);
		}

		private void CopyProjectReportTemplates(DirectoryInfo originalProjectPath)
		{
			var originalReportFolder = Path.Combine(originalProjectPath.FullName, @"Misc\Report");
			var newReportFolder = Path.Combine(m_config.ProjectPath, @"Misc\Report");
			if (!Directory.Exists(originalReportFolder))
			{
				return;
			}

			// Only files directly in the folder are listed, and the extension test ignores case,
			// so "Main.LST" is copied but files in subfolders are not.
			foreach (var file in Directory.EnumerateFiles(originalReportFolder).Where(t => t.EndsWith(".lst", System.StringComparison.OrdinalIgnoreCase)|| t.EndsWith(".var", System.StringComparison.OrdinalIgnoreCase)))
			{
				FastFileAction.Copy(file, Path.Combine(newReportFolder, Path.GetFileName(file)), true);
			}
		}
	}
}
