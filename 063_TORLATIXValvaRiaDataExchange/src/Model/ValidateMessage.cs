/*
 * Holds the outcome of a validation: one error text, an optional DataTable of error rows, and a
 * module log file name. The parameterless constructor starts both strings empty and the table
 * null, while the other constructor stores its arguments unchanged.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Model
{
    [Serializable()]
    public class ValidateMessage
    {
        private string m_validationError;
        private DataTable m_dtValidationErrors;

        public ValidateMessage()
        {
            m_validationError = string.Empty;
            // There is no table by default, so code reading DtValidationErrors must handle null
            // before touching its rows.
            m_dtValidationErrors = null;
            ModuleLogFileName = string.Empty;
        }

        public ValidateMessage(string validationError, DataTable dtValidationErrors, string moduleLogFileName)
        {
            m_validationError = validationError;
            m_dtValidationErrors = dtValidationErrors;
            this.ModuleLogFileName = moduleLogFileName;
        }

        public string ValidationError
        {
            get { return m_validationError; }
            set { m_validationError = value; }
        }

        public DataTable DtValidationErrors
        {
            get { return m_dtValidationErrors; }
            set { m_dtValidationErrors = value; }
        }

        public string ModuleLogFileName { get; set; }
    }
}
