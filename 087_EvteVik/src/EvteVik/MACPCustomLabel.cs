/*
 * Declares a shared, ordered list of three ValidationField entries, each with a key, Spanish and
 * French text, a FieldType and a Required level.
 */
namespace EvteVik
{
    using System.Collections.Generic;

    public class MACPCustomLabel
    {
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            // Header *****************************************************************************************************
            new ValidationField("Field_Name", "nombre del campo", "Nom du champ", FieldType.String, Required.Always, 18),
            new ValidationField("Label", "etiqueta", "Étiquette", FieldType.String, Required.Optional, 255),
            new ValidationField("Description", "descripcion", "Description", FieldType.String, Required.Optional, 255),
        };
    }
}
