/*
 * Declares the validation rules for a custom-fields record: CustomID and InspectionID as required
 * GUIDs, plus ten optional free-text fields of at most 255 characters each. The class has no
 * instance members; it declares only the static Fields table, where each entry gives the column
 * name, its Spanish and French forms, the type and the limits.
 */
using System;
using System.Collections.Generic;


namespace EvteVik
{
    public class LACPCustomField
    {
        /// <summary>
        /// CustomID and InspectionID are the only entries marked Required.Always, so any or all of
        /// the ten custom fields may be left empty.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
            {
                new ValidationField ("CustomID", "CustomID", "ChampID", FieldType.Guid, Required.Always),
                new ValidationField ("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
                new ValidationField ("Custom_Field_One", "Campo_Personalizado_Uno", "Champ personnalisé 1", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Two", "Campo_Personalizado_Dos", "Champ personnalisé 2", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Three", "Campo_Personalizado_Tres", "Champ personnalisé 3", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Four", "Campo_Personalizado_Cuatro", "Champ personnalisé 4", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Five", "Campo_Personalizado_Cinco", "Champ personnalisé 5", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Six", "Campo_Personalizado_Seis", "Champ personnalisé 6", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Seven", "Campo_Personalizado_Siete", "Champ personnalisé 7", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Eight", "Campo_Personalizado_Ocho", "Champ personnalisé 8", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Nine", "Campo_Personalizado_Nueve", "Champ personnalisé 9", FieldType.String, Required.Optional, maxLength: 255),
                new ValidationField ("Custom_Field_Ten", "Campo_Personalizado_Diez", "Champ personnalisé 10", FieldType.String, Required.Optional, maxLength: 255),
            };
    }
}
