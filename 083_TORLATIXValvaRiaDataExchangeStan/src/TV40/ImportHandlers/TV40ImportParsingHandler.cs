/*
 * Parses a TV 4.0 text file into a TV40StandardModel by reusing the TV31 line parser. After
 * checking that the context's standard is TV_40, it reads the file line by line with
 * Encoding.Default and skips blank or whitespace-only lines. A line starting with '#' switches the
 * section through SetCurrentDataType, and any other line goes to _activeHandler. The filled _model
 * is then stored back in the context. CreateModelInstance supplies the TV40 model type, and the
 * ModifyMapping overrides adjust the lining columns to the TV40 layout.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40.ImportHandlers
{
    public class TV40ImportParsingHandler : TV31ImportParsingHandler
    {
        public TV40ImportParsingHandler(DataExchangeHandler successor, Base.Common.PlainTextFileReader file) : base(successor, file)
        {
        }

        internal override TVCommonStandardModel CreateModelInstance()
        {
            return new TV40StandardModel();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, new string[] { "TV_40" });

            this._config = context
                .GetConfig<DataExchangeImportConfig>();

            this._logger = context.Logger;

            foreach (var line in _file.ReadLines(_config.ImportFileName, Encoding.Default))
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                if (line[0] == '#')
                {
                    SetCurrentDataType(line);
                    continue;
                }

                _activeHandler.Invoke(line);
            }

            context.SetStandardModel(this._model);
        }

        /// <summary>
        /// Clears the two TV31-only lining fields and takes Lining from column 26, the position
        /// TV40FileExportingHandler writes it to.
        /// </summary>
        internal override void ModifyMapping(TvAdm tvAdm, string[] values)
        {
            //we do not need the 'Innerroer' mapping, which is only used in TV31. 
            tvAdm.LiningType = null;
            tvAdm.LiningMaterial = null;
            //replace with TV40 mapping!
            tvAdm.Lining = values[26].NullIfEmptyString();
        }

        /// <summary>
        /// Lining and LiningType come from columns 32 and 33, matching the BRADM column order the
        /// exporter writes.
        /// </summary>
        internal override void ModifyMapping(BrAdm brAdm, string[] values)
        {
            //replace TV31 mapping with TV40 Mapping
            brAdm.Lining = values[32].NullIfEmptyString();
            brAdm.LiningType = values[33].NullIfEmptyString();
        }
    }
}
