/*
 * Holds the validation rules for a custom label: a required Field_Name of at most 18 characters,
 * and an optional Label and Description of up to 255 characters each.
 */
using System;
using System.Collections.Generic;


namespace EvteVik
{
    public class LACPCustomLabel
    {
        public static readonly List<ValidationField> Fields = new List<ValidationField>
            {
                new ValidationField ("Field_Name", "Nombre_Campo", "Nom_du_champ", FieldType.String, Required.Always, maxLength: 18),
                new ValidationField ("Label", "Etiqueta", "Étiquette", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Description", "Descripción", "Description", FieldType.String, Required.Optional, maxLength: 255),
            };
    }
}
