/*
 * Field metadata for custom labels: a required Field_Name of at most 18 characters, plus an
 * optional Label and Description of up to 255 each.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
	public class PACPCustomLabel
	{
		/*
		 * Field meta-data.
		 */
		public static readonly List<ValidationField> Fields = new List<ValidationField>()
		{
			new ValidationField("Field_Name", "Nombre del Campo", "Nom_du_champ", FieldType.String, Required.Always, 18),
			new ValidationField("Label", "Etiqueta", "Étiquette", FieldType.String, Required.Optional, 255),
			new ValidationField("Description", "Descripción", "Description", FieldType.String, Required.Optional, 255)
		};
	}
}
