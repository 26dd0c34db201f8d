/*
 * Writes the Infonet standard model to two comma-separated files, one for sections and one for
 * observations, each placed beside the configured export file name with a suffix.
 * HandleRequestInternal checks the stream providers, the standard and the model. For each
 * non-empty collection it turns every element into queues of column names or values by reflecting
 * over properties marked with InfonetDataExchangeAttribute, then streams those rows through the
 * matching IFileStreamProvider. The first row of each file is a header taken from the first
 * element's attribute names. The config is kept in a field per request because the path builder
 * reads it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using System;
using System.Globalization;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers
{
	internal class InfonetExportDataToFileHandler : DataExchangeHandler
	{
		/// <summary>
		/// Suffixes inserted before the extension, so "C:\out\survey.csv" becomes
		/// "C:\out\survey_SectionData.csv" and "C:\out\survey_ObservationData.csv".
		/// </summary>
		private const string sectionPostfix = "SectionData";
		private const string observationPostfix = "ObservationData";

		private readonly IFileStreamProvider m_SectionfileStreamProvider;
		private readonly IFileStreamProvider m_ObservationfileStreamProvider;
		private DataExchangeExportConfigInfonet m_config;

		/// <summary>
		/// Only selects which suffix GetFilePathForModel inserts.
		/// </summary>
		private enum ModelType
		{
			Section,
			Observation
		}

		public InfonetExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider sectionfileStreamProvider, IFileStreamProvider mObservationfileStreamProvider)
			: base(successor)
		{
			m_SectionfileStreamProvider = sectionfileStreamProvider;
			m_ObservationfileStreamProvider = mObservationfileStreamProvider;
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			m_config = context.GetConfig<DataExchangeExportConfigInfonet>();

			var standardModel = context.GetStandardModel<InfonetStandardModel>();

			// These checks all run before any stream is opened; only Sections must be non-null
			// here.
			EnsureThatFileStreamsAreProvided();
			EnsureStandardIsValid(context, new[] { "INFONET" });
			EnsureThatModelHasData(standardModel);

			// A collection is written only when it has elements, so an empty one opens no stream.
			if (standardModel.Sections.Any())
			{
				var sectionRowsCollection = PrepareDataToSaveInFile(standardModel.Sections);

				SaveCollectionToStream(sectionRowsCollection, m_SectionfileStreamProvider, ModelType.Section);
			}
			if (standardModel.Observations.Any())
			{
				var observationRowsCollection = PrepareDataToSaveInFile(standardModel.Observations);
				SaveCollectionToStream(observationRowsCollection, m_ObservationfileStreamProvider, ModelType.Observation);
			}
		}

		private void SaveCollectionToStream(IEnumerable<Queue<string>> rowsCollection, IFileStreamProvider streamProvider, ModelType modelType)
		{
			using (var stream = streamProvider.Open(GetFilePathForModel(modelType), FileMode.Create, FileAccess.Write, FileShare.Read, null))
			{
				// The rows come from a lazy iterator; materializing them once keeps FirstOrDefault
				// and Skip from each rerunning the reflection over the model.
				var rows = rowsCollection as IList<Queue<string>> ?? rowsCollection.ToList();
				var headerRow = rows.FirstOrDefault();
				// Reached only for an empty sequence, by which point the stream has already been
				// opened with FileMode.Create.
				if (headerRow == null)
				{
					return;
				}

				// Header and data rows both use "," as separator; values are written
				// unquoted, so a value containing a comma shifts the later columns.
				var formattedHeaderRow = String.Join(",", headerRow.ToArray());
				stream.WriteLine(formattedHeaderRow);

				var formattedSingleModelRows = rows.Skip(1).Select(singleRow => String.Join(",", singleRow.ToArray()));

				foreach (var row in formattedSingleModelRows)
				{
					stream.WriteLine(row);
				}
			}
		}

		private string GetFilePathForModel(ModelType modelType)
		{
			// An empty name, or one lacking a directory or a file-name part, yields an empty path
			// that is handed to the provider unchanged.
			if (string.IsNullOrEmpty(m_config.ExportFileName))
			{
				return string.Empty;
			}

			var fileName = System.IO.Path.GetFileNameWithoutExtension(m_config.ExportFileName);
			var filePath = System.IO.Path.GetDirectoryName(m_config.ExportFileName);

			return !string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(fileName)
				? System.IO.Path.Combine(filePath, string.Format("{0}_{1}{2}", fileName, (modelType == ModelType.Section ? sectionPostfix : observationPostfix), System.IO.Path.GetExtension(m_config.ExportFileName)))
				: string.Empty;
		}

		private void EnsureThatFileStreamsAreProvided()
		{
			if (m_SectionfileStreamProvider == null || m_ObservationfileStreamProvider == null)
			{
				throw new InvalidOperationException("File stream(s) are not properly initialized");
			}
		}

		private void EnsureThatModelHasData(InfonetStandardModel standardModel)
		{
			if (standardModel == null || standardModel.Sections == null)
			{
				throw new InvalidOperationException("Infonet model is empty");
			}
		}

		/// <summary>
		/// Lazy: the header queue is yielded just before the first element's values and uses that
		/// element's keys, so n elements yield n + 1 rows and an empty list yields none.
		/// </summary>
		private IEnumerable<Queue<string>> PrepareDataToSaveInFile<T>(IList<T> model)
		{
			var isHeaderRowAdded = false;
			foreach (var singleModelElement in model)
			{
				var props = GenerateRawData(singleModelElement);
				if (!isHeaderRowAdded)
				{
					isHeaderRowAdded = true;
					yield return new Queue<string>(props.Select(p => p.Key));
				}
				var rawData = props.Select(p => p.Value);

				yield return new Queue<string>(rawData);
			}
		}

		private static KeyValuePair<string, string>[] GenerateRawData(object fromModel)
		{
			// Only properties carrying InfonetDataExchangeAttribute directly become columns,
			// ordered by the attribute's Order, with the attribute's Name as heading.
			var sortedProps = fromModel.GetType().GetProperties()
				.Where(f => f.IsDefined(typeof(InfonetDataExchangeAttribute), false))
				.OrderBy(p => ((InfonetDataExchangeAttribute)p.GetCustomAttributes(typeof(InfonetDataExchangeAttribute), false)[0]).Order);

			var dictionary = new List<KeyValuePair<string, string>>();

			foreach (var p in sortedProps)
			{

				var name = ((InfonetDataExchangeAttribute)p.GetCustomAttributes(typeof(InfonetDataExchangeAttribute), false)[0]).Name;
				var value = p.GetValue(fromModel, null);
				var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

				if (value is DateTime)
				{
					var formattedDateString = string.Empty;

					// A DateTime without DisplayFormatAttribute falls through to ToString() below
					// and is rendered in the current culture.
					if (p.IsDefined(typeof(DisplayFormatAttribute), false))
					{
						formattedDateString = ((DisplayFormatAttribute)p.GetCustomAttributes(typeof(DisplayFormatAttribute), false)[0]).DataFormatString;

						var formattedDate = ((DateTime)value).ToString(formattedDateString);
						// Example: if the format renders "03/05/2021 PM", lowercasing and
						// splitting at spaces gives "03/05/2021" and "pm", written as "03/05/2021
						// p.m."; a result without a space is kept as formatted, not lowercased.
						var splittedDateTime = formattedDate.ToLowerInvariant().Split(' ');
						value = (splittedDateTime.Length > 1) ?
								string.Format("{0} {1}.{2}.", splittedDateTime[0], splittedDateTime[1][0], splittedDateTime[1][1]) :
								formattedDate;
					}
				}
				else if (type == typeof(decimal) && value != null)
				{
					// Forces "." as the decimal separator whatever the current culture, so 12.5m
					// is written "12.5" even where the culture uses a comma.
					var numberFormatInfo = new NumberFormatInfo { NumberDecimalSeparator = "." };
					value = ((decimal)value).ToString(numberFormatInfo);
				}

				// Null values become empty fields so each row keeps the same column count as the
				// header.
				dictionary.Add(new KeyValuePair<string, string>(name, (value != null) ? value.ToString() : ""));
			}

			return dictionary.ToArray();
		}
	}
}
