/*
 * Declares the fields accepted for a database version record, as a static list of ValidationField
 * entries.
 */
using System.Collections.Generic;
namespace EvteVik
{
    public class DBVersion
	{
        public DBVersion()
        {
        }

		/// <summary>
		/// Each entry gives a key, two alternative labels, a FieldType, a Required level and a
		/// number (9999 for Notes, 256 for the other strings); the key Date matches the id field
		/// Constants.EntityIds maps to DB_Version.
		/// </summary>
		public static readonly List<ValidationField> Fields = new List<ValidationField>()
		{
			new ValidationField("Date", "Fecha", "Date", FieldType.Date, Required.Optional, null, null, null, null, null, null, null, null, null),
			new ValidationField("Notes", "Notas", "Notes", FieldType.String, Required.Optional, 9999, null, null, null, null, null, null, null, null),
			new ValidationField("SoftwareVendor", "Vendedor del Software", "LogicielVendeur", FieldType.String, Required.Always, 256, null, null, null, null, null, null, null, null),
			new ValidationField("SoftwareProgram", "Programa", "ProgrammeLogiciel", FieldType.String, Required.Always, 256, null, null, null, null, null, null, null, null),
			new ValidationField("SoftwareVersionNumber", "Numero de Versión del Software", "NuméroVersionLogiciel", FieldType.String, Required.Always, 256, null, null, null, null, null, null, null, null),
			new ValidationField("Version", "Versión BRAREZA", "Version", FieldType.String, Required.Always, 256, null, null, null, null, null, null, null, null),
			new ValidationField("APIID", "APIID", "identificador unique de API", FieldType.String, Required.Always, 256, null, null, null, null, null, null, null, null),
		};
	}
}
