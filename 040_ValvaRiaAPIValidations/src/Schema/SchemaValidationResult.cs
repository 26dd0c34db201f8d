/*
 * Collects the entries from a schema validation run in separate error, warning and ignored-failure
 * lists, optionally naming the schema and data files involved.
 */
using System.Collections.Generic;
using System.Linq;


namespace ValvaRia.API.Validations.Schema
{
	public class SchemaValidationResult
    {
        public SchemaValidationResult()
        {
        }
        
        public SchemaValidationResult(string xsdSchemaFile)
        {
            this.XsdSchemaFileUsed = xsdSchemaFile;
        }
        
        public SchemaValidationResult(string xsdSchemaFile, string xmlDataFile) : this(xsdSchemaFile)
        {
            this.XmlDataFileValidated = xmlDataFile;
        }
        
        public string XsdSchemaFileUsed { get; }
        
        public string XmlDataFileValidated { get; }
        
        public List<SchemaValidationResultEntry> Errors { get; } = new List<SchemaValidationResultEntry>();

        public List<SchemaValidationResultEntry> Warnings { get; } = new List<SchemaValidationResultEntry>();

        public List<SchemaValidationResultEntry> IgnoredFailures { get; } = new List<SchemaValidationResultEntry>();

        /// <summary>
        /// Returns a new list, so changes to it do not touch Errors or Warnings; ignored failures
        /// are left out. OrderBy is stable, so for equal Ids errors come before warnings.
        /// </summary>
        public List<SchemaValidationResultEntry> GetErrorsAndWarnings()
        {
            var validations = new List<SchemaValidationResultEntry>(this.Errors);
            validations.AddRange(this.Warnings);
            return validations.OrderBy(t => t.Id).ToList();
        }
		
		/// <summary>
		/// The null-conditional comparison evaluates to false when the list is null.
		/// </summary>
		public bool HasErrors => this.Errors?.Count > 0;

        public bool HasWarnings => this.Warnings?.Count > 0;
    }
}
