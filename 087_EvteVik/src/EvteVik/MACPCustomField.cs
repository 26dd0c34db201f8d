/*
 * Declares a shared, ordered list of ValidationField entries for a record of two Guid identifiers
 * followed by ten optional strings; each entry pairs a key with Spanish and French display text, a
 * FieldType and a Required level.
 */
namespace EvteVik
{
    using System.Collections.Generic;

    public class MACPCustomField
    {
        /// <summary>
        /// Static readonly fixes only the reference, and the List itself stays mutable, so any code
        /// that adds or removes entries changes what every reader of Fields sees, in insertion
        /// order.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            // Header *****************************************************************************************************
            new ValidationField("CustomID", "CustomID", "ChampID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
            new ValidationField("Custom_Field_One", "Campo personalizado 1", "Champ personnalisé 1", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Two", "Campo personalizado 2", "Champ personnalisé 2", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Three", "Campo personalizado 3", "Champ personnalisé 3", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Four", "Campo personalizado 4", "Champ personnalisé 4", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Five", "Campo personalizado 5", "Champ personnalisé 5", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Six", "Campo personalizado 6", "Champ personnalisé 6", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Seven", "Campo personalizado 7", "Champ personnalisé 7", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Eight", "Campo personalizado 8", "Champ personnalisé 8", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Nine", "Campo personalizado 9", "Champ personnalisé 9", FieldType.String, Required.Optional, 255),
            new ValidationField("Custom_Field_Ten", "Campo personalizado 10", "Champ personnalisé 10", FieldType.String, Required.Optional, 255),
        };
    }
}
