/*
 * Reads a Gemini text export line by line into a GeminiStandardModel, and loads an XML file of
 * manhole data when one sits beside it. Each non-blank line is tried in a fixed order. An
 * [InspectionN] header starts a new InspectionData, an "Obs=" line sets the column names, an
 * "ObsN=" line becomes an observation under those columns, and any other line is read as key=value
 * data of the current inspection. The current inspection and column list carry over from line to
 * line, so data lines only make sense after their headers. The finished model is stored on the
 * context for the handlers that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers
{
    /// <summary>
    /// Read and parse data from Gemini file and transfer it to relevant business objects
    /// </summary>
    public class GeminiModelParsingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers.GeminiModelParsingHandler";

        /// <summary>
        /// Matches a bracketed header such as [Inspection3] anywhere in the line.
        /// </summary>
        private const string InspectionHeaderPattern = @"[[]{1}Inspection\d+[]]{1}";
        private const string ObservationHeaderPattern = @"Obs=";
        private const string ObservationDataPattern = @"Obs\d+=(?<data>.+)";
        private const string ValueSeparator = "=";
        private const char ColumnSeparator = ';';
        private readonly PlainTextFileReader m_file;
        private DataExchangeImportConfig m_config;
        private DataExchangeContext m_context;
        private Regex m_inspectionHeaderRegex;
        private Regex m_observationHeaderRegex;
        private GeminiStandardModel m_standardModel;
        /// <summary>
        /// Column names from the latest "Obs=" line; each observation line is split against this
        /// list until the next "Obs=" line replaces it.
        /// </summary>
        private string[] m_currentColumnList;

        public GeminiModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader file)
            : base(successor)
        {
            Ensure.Required<FileNotFoundException>(file,Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));
            m_file = file;
            m_inspectionHeaderRegex = new Regex(InspectionHeaderPattern);
            m_observationHeaderRegex = new Regex(ObservationDataPattern);
            // Created once per handler instance, so every HandleRequestInternal call adds to the
            // same model.
            m_standardModel = new GeminiStandardModel();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new []{ "GEMINI", "GEMINI 235/2018", "GEMINI 252/2020"});
            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfig>();
            var standardName = m_context.StandardName;
            var lines = m_file.ReadLines(m_config.ImportFileName,Encoding.Default);
            GeminiXml deserializeData = DeserializeXmlInputFile();
            if (deserializeData != null)
            {
                m_standardModel.GeminiXmlModel = deserializeData;
            }
            InspectionData sectionInspection = null;
            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                // The key=value fallback comes last because "Obs=" and "ObsN=" lines also contain
                // "=" and would otherwise be stored as inspection data.
                if (MatchInspectionHeader(line, ref sectionInspection, standardName))
                    continue;

                if (MatchObservationHeader(line))
                    continue;

                if (MatchObservationData(line, sectionInspection))
                    continue;

                MatchInspectionData(line, sectionInspection);
            }

            context.SetStandardModel(m_standardModel);
        }

        private GeminiXml DeserializeXmlInputFile()
        {            
            // Example: survey.TXT becomes survey.xml, while survey.dat becomes survey.dat.xml;
            // when no such file exists, the model keeps its default XML part.
            var xmlFileName = m_config.ImportFileName;
            if (m_config.ImportFileName.ToLower().EndsWith(".txt"))
            {
                xmlFileName = $@"{xmlFileName.Substring(0, xmlFileName.Length - 4)}.xml";
            }
            else
            {
                xmlFileName += ".xml";
            }
            if (!File.Exists(xmlFileName))
            {
                return null;
            }

            using (var reader = new StreamReader(xmlFileName, Encoding.GetEncoding("ISO-8859-1")))
            {
                var xdoc = XDocument.Load(reader);
                // Elements with no text anywhere beneath them are removed, so empty tags reach the
                // serializer as absent elements rather than as empty values.
                xdoc.Descendants().Where(e => string.IsNullOrEmpty(e.Value)).Remove();
                var ser = new XmlSerializer(typeof(GeminiXml));
                using (var xmlDocReader = xdoc.Root.CreateReader())
                {
                    return (GeminiXml)ser.Deserialize(xmlDocReader);
                }
            }
        }

        private bool MatchObservationData(string line, InspectionData sectionInspection)
        {
            var obsDataMatch = m_observationHeaderRegex.Match(line);
            if (obsDataMatch.Success)
            {
                var data = obsDataMatch.Groups["data"].Value.Split(ColumnSeparator);
                // Example: after "Obs=Distance;Observation;Photo", the line "Obs1=1.5;BAB;a.jpg"
                // yields Distance=1.5, Observation=BAB and Photo=a.jpg; a line with two or four
                // items throws.
                if (m_currentColumnList.Length != data.Length)
                {
                    throw new InvalidOperationException(Translation.Txt(CLASS_NAME, "InvalidColumnsCountException", "Invalid data items in  line: " + line));
                }
                var obsData = new ObservationsData();
                for (int i = 0; i < data.Length; i++)
                {
                    obsData.Add(m_currentColumnList[i], data[i]);
                }
                sectionInspection.Observations.Add(obsData);
            }

            return obsDataMatch.Success;
        }

        private bool MatchObservationHeader(string line)
        {
            if (!line.StartsWith(ObservationHeaderPattern))
            {
                return false;
            }

            var data = line.Remove(0, ObservationHeaderPattern.Length);
            m_currentColumnList = data.Split(ColumnSeparator);
            return true;
        }

        private void MatchInspectionData(string line, InspectionData sectionInspection)
        {
            // Splits at the first "=" only, so "A=b=c" gives key A and value b=c; a line without
            // "=", or one that starts with it, is ignored.
            var tmp = line.IndexOf(ValueSeparator,StringComparison.InvariantCulture);
            if (tmp <= 0)
            {
                return;
            }

            var key = line.Substring(0, tmp);
            var value = line.Substring(tmp + 1, line.Length - tmp - 1);
            sectionInspection.Data.Add(key, value);
        }

        private bool MatchInspectionHeader(string line, ref InspectionData inspection,string standardName)
        {
            var headerMatch = m_inspectionHeaderRegex.Match(line);
            if (headerMatch.Success)
            {
                inspection = new InspectionData();
                // Under GEMINI 252/2020 inspections go to NodeInspections; under any other
                // standard they go to SectionInspection, which the media and mapping handlers
                // read.
                if (standardName == "GEMINI 252/2020")
                {
                    m_standardModel.NodeInspections.Add(inspection);
                }
                else
                {
                    m_standardModel.SectionInspection.Add(inspection);
                }
            }

            return headerMatch.Success;
        }
    }
}
