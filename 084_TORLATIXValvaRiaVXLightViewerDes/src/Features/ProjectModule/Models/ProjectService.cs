/*
 * Reads grid column templates, grid rows, inspections and project details from a Lucene-backed
 * project, opening a new LuceneContext for each call and disposing it before returning.
 * GetTemplateColumnInfoForView and GetDataForView must produce matching column orders, because row
 * descriptors pair each data column with the template entry at the same position. Both put a "#"
 * row-number column at index 0. A tab number chooses the content type. Tabs 0 and 1 share the
 * "grid_s" template but read different data.
 */
using TORLATIX.ValvaRia.Template.CommonTypes;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using Prism;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models
{
	public class ProjectService : IProjectService
	{
		public List<GridColumnInfo> GetTemplateColumnInfoForView(int tab)
		{
			string viewName = GetTemplateContentTypeName(tab);
			using (var luceneContext = LuceneContext.Create())
			{
				var model = luceneContext.Template.Where(f => f.ContentType == viewName).OrderBy(f => f.SortOrder).Select(document => new GridColumnInfo()
				{
					BoundColumn = document.BoundColumn,
					Caption = document.Caption,
					ToolTip = document.ToolTip,
					DataType = document.DataType,
					DisplayFormat = document.DisplayFormat,
					Visible = document.Visible
				}).ToList();
				// Flow direction values are replaced by arrow symbols in GetDataForView, so this
				// column is typed as string rather than its stored type.
				if (model.Exists(c => c.BoundColumn == "OBJ_FlowDir"))
				{
					model.FirstOrDefault(c => c.BoundColumn == "OBJ_FlowDir").DataType = typeof(string);
				}
				// Goes first so it lines up with the "#" value placed at index 0 of every row.
				model.Insert(0, new GridColumnInfo()
				{
					BoundColumn = "#",
					Caption = "#",
					DataType = typeof(int),
					Visible = true
				});
				return model;
			}
		}

		public List<ProjectItemRow> GetDataForView(int tab, List<GridColumnInfo> templateInfo)
		{
			using (var luceneContext = LuceneContext.Create())
			{
				string viewName = GetDataContentTypeName(tab);
				var document = luceneContext.ContentData.Where(f => f.ContentType == viewName).ToList();
				var rows = new List<ProjectItemRow>(document.Count);
				// Descriptors come from the first document only, so every row uses that document's
				// column layout. When no documents exist, this is null and the loop below never
				// runs.
				PropertyDescriptorCollection propertyDescriptorCollection = PrepareDescriptorCollection(document.FirstOrDefault(), templateInfo);
				int index = 0;
				foreach (ContentDataDocument doc in document)
				{
					// Dots become hyphens here and in PrepareDescriptorCollection, so column names
					// match the descriptor names.
					var boundColumns = doc.BoundColumns.Select(x => x.Replace('.', '-')).ToList();
					boundColumns.Insert(0, "#");
					var boundValues = doc.BoundValues.ToList();
					// Row numbers start at 1: the first document gets "1".
					boundValues.Insert(0, (++index).ToString());
					for (int i = 0; i < boundValues.Count && i < boundColumns.Count && i < propertyDescriptorCollection.Count; i++)
					{
						if (propertyDescriptorCollection[i].PropertyType == typeof(decimal))
						{
							decimal parsedValue;
							// Values are parsed with the invariant culture and written back in the
							// current culture. For example, "1234.5" becomes "1234,5" under a
							// comma-decimal culture. Values that fail to parse stay unchanged.
							if (decimal.TryParse(boundValues[i], System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out parsedValue))
							{
								boundValues[i] = parsedValue.ToString();
							}
						}
						if (boundColumns[i].Equals("OBJ_FlowDir"))
						{
							boundValues[i] = ConvertFlowDirectionToSymbol(boundValues[i]);
						}
					}

					// A document whose column and value counts differ produces no row.
					if (boundColumns.Count == boundValues.Count)
					{
						var row = new ProjectItemRow(propertyDescriptorCollection) { Id = doc.Id.ToString() };
						for (int i = 0; i < boundColumns.Count; i++)
						{
							row.Add(boundColumns[i], boundValues[i]);
						}

						rows.Add(row);
					}
				}
				return rows;
			}
		}

		private PropertyDescriptorCollection PrepareDescriptorCollection(ContentDataDocument document, List<GridColumnInfo> templateInfo)
		{
			if (document == null || templateInfo.Count == 0)
			{
				return null;
			}
			var boundColumns = document.BoundColumns.Select(x => x.Replace('.', '-')).ToList();
			boundColumns.Insert(0, "#");
			GridItemRowDescriptor[] descriptors = new GridItemRowDescriptor[boundColumns.Count];
			for (int i = 0; i < boundColumns.Count; i++)
			{
				// Pairs by position, so template entries, sorted by SortOrder with "#" first, must
				// follow the same order as the data columns.
				descriptors[i] = new GridItemRowDescriptor(boundColumns[i], templateInfo[i]);
			}
			PropertyDescriptor[] pdc = descriptors;
			return new PropertyDescriptorCollection(pdc, true);
		}

		public List<InspectionModel> GetInspectionsForProjectItem(int id)
		{
			List<InspectionModel> model = null;
			using (var luceneContext = LuceneContext.Create())
			{
				model = luceneContext.Inspections.Where(f => f.ContentDocumentId == id).Select(f => new InspectionModel()
				{
					ContentDocumentId = id.ToString(),
					Id = f.Id.ToString(),
					Name = f.Name
				}).ToList();
			}
			return model;
		}

		public Dictionary<int, bool> CheckIfDataExists()
		{
			Dictionary<int, bool> result = null;
			using (var luceneContext = LuceneContext.Create())
			{
				// Keys 0 to 2 say whether rows exist for each tab's data type. Key 3 says whether
				// "CLEVERSCAN" media exist.
				var ans = new Dictionary<int, bool>(3);
				ans.Add(0, luceneContext.ContentData.Any(f => f.ContentType == "grid_s"));
				ans.Add(1, luceneContext.ContentData.Any(f => f.ContentType == "grid_l"));
				ans.Add(2, luceneContext.ContentData.Any(f => f.ContentType == "grid_n"));
				ans.Add(3, luceneContext.Media.Any(f => f.ContentType == "CLEVERSCAN"));
				result = ans;
			}
			return result;

		}

		private string GetTemplateContentTypeName(int tab)
		{
			// Tab 1 has no case here, so it falls to "grid_s".
			switch (tab)
			{
				case 2:
					return "grid_n";
				default:
					return "grid_s";
			}
		}

		private string GetDataContentTypeName(int tab)
		{
			switch (tab)
			{
				case 1:
					return "grid_l";
				case 2:
					return "grid_n";
				default:
					return "grid_s";
			}
		}

		public string GetProjectName()
		{
			using (var luceneContext = LuceneContext.Create())
			{
				return luceneContext.Project.Name;
			}
		}

		public ProjectType GetProjectType()
		{
			return ProjectType.Lucene;
		}

		public Features.SimpleProject.Services.ISimpleProjectProvider GetSimpleProjectProvider()
		{
			// Always throws, because this service only serves Lucene projects.
			throw new System.NotSupportedException("Lucene project cannot be simple project");
		}

		private string ConvertFlowDirectionToSymbol(string flowDirection)
		{
			// Only "2" gives the leftwards triple arrow. Every other value, including null or
			// blank, gives the rightwards one.
			if (string.IsNullOrWhiteSpace(flowDirection) || !flowDirection.Equals("2"))
			{
				return "\u21DB";
			}
			else
			{
				return "\u21DA";
			};
		}
	}
}
