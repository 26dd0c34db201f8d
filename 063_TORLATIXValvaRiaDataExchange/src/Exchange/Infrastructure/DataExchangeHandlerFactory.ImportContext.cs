/*
 * Resolves a standard name into either an import context or an update-project handler, and returns
 * null when the name is not recognised. GetImportContext builds a DataExchangeContext keyed by the
 * upper-cased name and applies the import config to it. GetUpdateProjectHandler builds a handler
 * from a builder method for one of three file-based standards.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
    {
        public DataExchangeContext GetImportContext(string standardName, DataExchangeImportConfig importConfig)
        {
            // This check runs before the switch, so any name that passes ContainsCaseLess for
            // either marker gets a context whose second and third constructor arguments are null.
            // It does not receive the file standard that the listed standards get.
            if (standardName.ContainsCaseLess("MIRACULIX") || standardName.ContainsCaseLess("DWA M-150")) {
                var importContext = new DataExchangeContext(standardName.ToUpperInvariant(), null, null);
                importContext.SetConfig(importConfig);
                return importContext;
            }

            // Upper-casing makes the match independent of case: for example "Ribx" becomes "RIBX"
            // and hits the listed case.
            switch (standardName.ToUpperInvariant())
            {
                case "INTERLIS_2":
                case "GDMS FILES":
                case "DANDAS 2.6":
                case "INTERLIS_2020":
                case "HADDAMS FILES":
                case "INTERLIS SIA405":
                case "BEFDSS V2.0 IDP":
                case "GEMINI 235/2018":
                case "GEMINI 252/2020":
                case "PACP / MACP 4.2":
                case "INTERLIS SIA405 2020":
                case "EN13508_STANDARD":
                case "WELLATOR":
                case "EXCEL":
                case "INFOR":
                case "TV_31":
                case "TV_40":
                case "COPY_PROJECT":
                case "DANDAS 2.4.6":
                case "DANDAS 2.5.2":
                case "SHAPE FILES":
                case "ISYBAU 2006":
                case "ISYBAU 0196":
                case "ISYBAU 0601":
                case "ISYBAU 2013":
                case "ISYBAU 2017":
                case "BEFDSS V2.0":
                case "HANSEN":
                case "BEFDSS":
                case "GEMINI":
                case "INFONET":
                case "BEFDSS V2.0 DP":
                case "PACP / LACP / MACP 8.0":
                case "PACP / LACP / MACP 7.0":
                case "PACP / LACP / MACP 6.0":
                case "PACP / LACP / MACP 4.4":
                case "SUFRIB_21":
                case "RIBX":
                    // Unlike the branch above, the config's FileStandard is passed to the
                    // constructor, and the whole config is also applied through SetConfig.
                    var context = new DataExchangeContext(standardName.ToUpperInvariant(), null, importConfig.FileStandard);
                    context.SetConfig(importConfig);
                    return context;

                default:
                    // Names outside the list give no context, and callers receive null rather than
                    // an exception.
                    return null;
            }
        }

        public IDataExchangeHandler GetUpdateProjectHandler(string standardName)
        {
            // Only the three file-based standards have update handlers: each case calls its own
            // builder method and returns the built handler, and any other name yields null.
            switch (standardName.ToUpperInvariant())
            {
                case "SHAPE FILES":
                    {
                        return CreateDataExchangeHandlersForUpdateFormShapeFiles().Build();
                    }

                case "GDMS FILES":
                    {
                        return CreateDataExchangeHandlersForUpdatingGdmsFromFiles().Build();
                    }

                case "HADDAMS FILES":
                    {
                        return CreateDataExchangeHandlersForUpdatingHaddamsFromFiles().Build();
                    }

                default:
                    {
                        return null;
                    }
            }
        }
    }
}
