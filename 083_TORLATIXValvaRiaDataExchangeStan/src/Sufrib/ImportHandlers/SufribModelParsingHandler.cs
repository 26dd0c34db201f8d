/*
 * Reads each import file line by line and turns its records into Sufrib entities through a
 * SufribStrategyCreator, adding one GroupSufrib per file. An existing standard model in the
 * context is extended rather than replaced, then written back with SetStandardModel. The line
 * reader comes from the constructor.
 */
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers
{
    public class SufribModelParsingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Sufrib.ImportHandlers.SufribModelParsingHandler";
        private readonly PlainTextFileReader m_file;
        private DataExchangeImportConfig m_config;
        private DataExchangeContext m_context;

        public SufribModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader file) : base(successor)
        {
            // A null reader is rejected here at construction, so no request reaches the parse
            // without one.
            Ensure.Required<System.IO.FileNotFoundException>(file, Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));
            m_file = file;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "SUFRIB_21");
            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfig>();
            // When no earlier handler has set a model, a new one starts with an empty group list
            // for files to append to.
            var model = m_context.GetStandardModel<SufribStandardModel>() ?? new SufribStandardModel { Groups = new System.Collections.Generic.List<GroupSufrib>() };

            var standardModel = model;
            Ensure.StringIsNotNullOrEmpty(m_config.ImportFileName, Translation.Txt(CLASS_NAME, "ImportFileIsNotNullOrEmpty", "Import file is not specified"));

            // Groups are added in the order of ImportFilesNames, one per file.
            foreach (string filename in m_config.ImportFilesNames)
            {
                FillStandardModelFromFile(standardModel, filename);
            }

            m_context.SetStandardModel(standardModel);
        }

        private void FillStandardModelFromFile(SufribStandardModel standardModel, string filename)
        {
            // Every file is read as UTF-8.
            var lines = m_file.ReadLines(filename, Encoding.UTF8);
            // Sections and Nodes start empty so strategies can append to them.
            var group = new GroupSufrib { Sections = new System.Collections.Generic.List<RiooSufrib>(),Nodes= new System.Collections.Generic.List<PutSufrib>() };

            // A new creator per file resets the remembered header, so a *WAA line at the start of
            // one file never attaches to a record from the file before it.
            var sufribSM = new SufribStrategyCreator();
            foreach (var line in lines)
            {
                // A blank line holds no record and would leave Strategy unchanged, so it is
                // skipped rather than mapping the previous record into the group again.
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                sufribSM.ResolveStrategy(line);
                // Unmatched observation lines leave Strategy unchanged, so the previous strategy
                // maps into the group again.
                sufribSM.Strategy.Map(group);
            }

            // The group is added even when the file held no records.
            standardModel.Groups.Add(group);
        }
    }
}
