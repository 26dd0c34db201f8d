/*
 * Declares a validator contract that checks a named file, reports its validator version and
 * derives a validation file name.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base;
using EvteVik;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common
{
    public interface IEvteVik
    {
        /// <summary>
        /// By default, no output path is given and no output is produced.
        /// </summary>
        BrarezaValidationResult Validate(string fileName, string validationOutputFilePath = null, bool produceOutput = false);
        Version GetValidatorVersion();
        string GetValidationFileName(string databaseFileName);
    }
}
