/*
 * Builds the single DATAFD record for the export from the file-name schema type in the export
 * config. FD001 is the slice after the standard name, and FD002 is the enum chosen by the last
 * character. The first input file's ItemsFd is replaced by a one-element list. If there is no
 * config, nothing is written.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    /// <summary>
    /// Creates DataFd entities
    /// </summary>
    public class FdBuilder
    {
        /// <summary>
        /// Only its length is used, as the offset to the schema part of the file-name schema type.
        /// </summary>
        private const string STANDARD_NAME = "DWA_M_150";
        /// <summary>
        /// Only its length is used, as the number of characters taken for FD001.
        /// </summary>
        private const string SCHEMA_TYPE = "04_2010";

        public void BuildFd(DwaM150StandardModel standardModel, ValvariaModelExport vxExportModel, DataExchangeContext context)
        {
            var exportConfig = context.GetConfig<DataExchangeExportConfig>();
            if (exportConfig == null)
                return;

            var fd = new DATAFD
            {
                FD001 = GetFd001(schemaType: exportConfig.FileName.SchemaType),
                FD002 = GetFd002(schemaType: exportConfig.FileName.SchemaType),
            };
            // Replaces any existing list and expects at least one input file.
            standardModel.InputFiles[0].ItemsFd = new List<DATAFD>();
            standardModel.InputFiles[0].ItemsFd.Add(fd);
        }

        private string GetFd001(string schemaType)
        {
            if(schemaType.Length <= STANDARD_NAME.Length) {
                throw new InvalidOperationException("FdBuilder: schema type is inccorect cannot extract FD001!");
            }
            try
            {
                // For "DWA_M_150_04_2010_A" the slice starts at index 9 + 1 = 10 and takes 7
                // characters, giving "04_2010".
                return schemaType.Substring(STANDARD_NAME.Length + 1, SCHEMA_TYPE.Length).Trim();
            }
            catch (Exception)
            {
                // Substring fails when fewer than seven characters follow the separator; that
                // failure is turned into the same InvalidOperationException.
                throw new  InvalidOperationException("FdBuilder: schema type is inccorect cannot extract FD001!");
            }
        }
        private schemaType GetFd002(string schemaType)
        {
            // GetFd001 runs first in the initializer and has already rejected very short strings;
            // "…_A" gives "A".
            var schemaCode = schemaType.Substring(schemaType.Length - 1);

            switch (schemaCode)
            {
                case "A":
                    return Entities.schemaType.A;
                case "B":
                    return Entities.schemaType.B;
                case "D":
                    return Entities.schemaType.D;
                case "Z":
                    return Entities.schemaType.Z;
                // Any other letter, including lowercase ones, stops the export with an exception.
                default:
                    throw new InvalidOperationException("FdBuilder: Schema type for file did not found!");
            }

        }


    }
}
