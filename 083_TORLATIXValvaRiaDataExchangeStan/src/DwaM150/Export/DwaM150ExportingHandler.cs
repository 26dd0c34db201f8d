/*
 * Writes the first input file of a DWA M150 standard model as ISO-8859-1 XML, either as one file
 * or split into separate section, lateral and node files. HandleRequestInternal stores the
 * context, and ExportData later passes that stored context to validation, so HandleRequestInternal
 * must run before any export. ExportOutputXml picks the file layout from the two config flag sets.
 * It reuses one DATA object for every file by swapping its ItemsHg and ItemsKg lists before each
 * ExportData call. ExportData serializes the data, post-processes the XML, writes it through the
 * stream provider and adds a checksum.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
	/// <summary>
	/// Handler to export the standard model into xml files.
	/// </summary>
	public class DwaM150ExportingHandler : DataExchangeHandler
	{
		#region Field

		private IFileStreamProvider m_fileStreamProvider;
		/// <summary>
		/// Set on each HandleRequestInternal call and read by ExportData for the validation step.
		/// </summary>
		private DataExchangeContext m_context;

		#endregion
		#region Constructor

		/// <summary>
		/// Initializes the Handler with a defined successor.
		/// </summary>
		/// <param name="successor">successor which will be called after own export</param>
		/// <param name="fileStreamProvider">The stream provider to write the files.</param>
		public DwaM150ExportingHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider)
			: base(successor)
		{
			m_fileStreamProvider = fileStreamProvider;
		}

		#endregion
		#region Methods

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			DataExchangeExportConfig config = context.GetConfig<DataExchangeExportConfig>();
			DwaM150StandardModel model = context.GetStandardModel<DwaM150StandardModel>();
			m_context = context;
			
			// Only the first input file is exported, even when the model holds several.
			ExportOutputXml(model.InputFiles[0], config);
		}

		private void ExportOutputXml(DATA model, DataExchangeExportConfig config)
		{
			string folder = Path.GetDirectoryName(config.ExportFileName);
			string extension = Path.GetExtension(config.ExportFileName);
			// With no limit and no separation flag, the whole model goes into the configured file
			// unchanged.
			if (config.ConfigInfo.LimitExportedData == LimitExportedData.None &&
				config.ConfigInfo.LimitExportDataIntoSeparateData == LimitExportDataIntoSeparateData.None)
			{
				ExportData(Path.Combine(folder, config.ExportFileName), model);
				return;
			}
			//make a split into three files otherwise we may get an error 
			//while exporting and writin an invalid DWA M150 schema doc.t
			//with too may defect items
			List<DATAHG> sections = model.ItemsHg.Where(x => string.IsNullOrEmpty(x.HG011) && string.IsNullOrEmpty(x.HG012)).ToList();
			// An HG item counts as a lateral when HG011 or HG012 is set. Sections are the exact
			// complement, so each HG item lands in exactly one list.
			List<DATAHG> laterals = model.ItemsHg.Where(x => !string.IsNullOrEmpty(x.HG011) || !string.IsNullOrEmpty(x.HG012)).ToList();
			List<DATAKG> nodes = model.ItemsKg.ToList();
			
			// Both lists are cleared so each separate file holds only its own group; for example,
			// the sections file carries no nodes.
			model.ItemsHg = null;
			model.ItemsKg = null;

			if (config.ConfigInfo.LimitExportDataIntoSeparateData.HasFlag(LimitExportDataIntoSeparateData.ExportSectionsIntoSeparateData))
			{
				model.ItemsHg = sections;
				ExportData(Path.Combine(folder, "sections" + extension), model);
				// Replacing the group with an empty list keeps items already written to their own
				// file out of the combined file built below.
				sections = new List<DATAHG>();
			}
			if (config.ConfigInfo.LimitExportDataIntoSeparateData.HasFlag(LimitExportDataIntoSeparateData.ExportLateralsIntoSeparateData))
			{
				model.ItemsHg = laterals;
				ExportData(Path.Combine(folder, "laterals" + extension), model);
				laterals = new List<DATAHG>();
			}
			if (config.ConfigInfo.LimitExportDataIntoSeparateData.HasFlag(LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData))
			{
				model.ItemsKg = nodes;
				ExportData(Path.Combine(folder, "nodes" + extension), model);
				nodes = new List<DATAKG>();
			}

			// Resets the lists left over from the separate-file writes before the combined file is
			// assembled.
			model.ItemsHg = null;
			model.ItemsKg = null;

			// No flag set is treated as all.
			var limit = config.ConfigInfo.LimitExportedData == LimitExportedData.None ? LimitExportedData.All : config.ConfigInfo.LimitExportedData;
			// Example: the limit is Sections|Nodes and sections were already split out. The
			// combined file then gets an empty HG list plus the nodes.
			if (limit.HasFlag(LimitExportedData.Sections))
			{
				model.ItemsHg = sections;
			}
			if (limit.HasFlag(LimitExportedData.Laterals))
			{
				if (model.ItemsHg == null)
				{
					model.ItemsHg = laterals;
				}
				else
				{
					// When Sections is also set, the laterals are appended to the sections list
					// itself, so that list holds both groups.
					model.ItemsHg.AddRange(laterals);
				}
			}
			if (limit.HasFlag(LimitExportedData.Nodes))
			{
				model.ItemsKg = nodes;
			}
			// If every chosen group was split out or filtered away, no combined file is written.
			if (model.ItemsHg?.Count > 0 || model.ItemsKg?.Count > 0)
			{
				ExportData(Path.Combine(folder, config.ExportFileName), model);
			}


		}

		private void ExportData(string path, DATA model)
		{
			// The XML is first serialized to memory so it can be reloaded as an XDocument and
			// post-processed before anything reaches disk.
			using (MemoryStream stream = new MemoryStream())
			{
				using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.GetEncoding("iso-8859-1")))
				{
					var xmlSerializer = new XmlSerializer(typeof(DATA));
					var xmlNameSpace = new XmlSerializerNamespaces();
					xmlNameSpace.Add("", "http://www.ofd-hannover.la/Identifikation");

					xmlSerializer.SerializeIsyBauXml(writer, model, xmlNameSpace);

					// The stream must be rewound, or XDocument.Load would start reading at the end
					// of the serialized data.
					stream.Position = 0;
					XDocument document = XDocument.Load(stream);
					// Set standalone attribute of xml declaration to yes
					document.Declaration.Standalone = "yes";
					// Drops every attribute whose value is empty or whitespace, on all elements.
					document.Descendants().Attributes().Where(a => string.IsNullOrWhiteSpace(a.Value)).Remove();

					//Validation and Checksum
					ValidationHelper.AddValidationResults(document, m_context);

					StringBuilder sb = new StringBuilder(); // a plain StringWriter would write utf-16 as encoding
					// Because Encoding is overridden, XDocument.Save writes ISO-8859-1 into the
					// XML declaration instead of UTF-16.
					using (TextWriter sw = new DwaM150EncodingStringWriter(sb, Encoding.GetEncoding("iso-8859-1")))
					{
						document.Save(sw);
					}
					
					//write file to disk (optionaly to zip)
					if (!string.IsNullOrEmpty(path))
					{
						// An empty path skips the disk write, but the checksum step below still
						// runs.
						using (IFileStreamWrapper fileStream = m_fileStreamProvider.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.GetEncoding("iso-8859-1")))
						{
							fileStream.Write(sb.ToString());
						}
					}
					// The last node is passed only if it is a comment; otherwise the cast yields
					// null.
					ValidationHelper.AddChecksum(document.LastNode as XComment, path);
				}
			}
		}

		#endregion
	}

	#region Exchange Encoding
	[SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
	public class DwaM150EncodingStringWriter : StringWriter
	{
		public DwaM150EncodingStringWriter(StringBuilder builder, Encoding encoding) : base(builder)
		{
			Encoding = encoding;
		}
		/// <summary>
		/// Returns the encoding given to the constructor; XDocument.Save reads this value for the
		/// XML declaration.
		/// </summary>
		public override Encoding Encoding { get; }
	}
	#endregion
}
