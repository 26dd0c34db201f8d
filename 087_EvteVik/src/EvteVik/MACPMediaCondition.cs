/*
 * Declares the expected fields of a media-condition record as static validation rules: two
 * required Guid identifiers and two required string fields, each with three name variants, the
 * last two in Spanish and French.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// The definition of all fields that are expected in a MACP MediaCondition record.
    /// </summary>
    public class MACPMediaCondition
    {
        /// <summary>
        /// Static readonly fixes only the reference; the List stays mutable and is shared by every
        /// reader, so adding or removing entries changes validation everywhere. The two string
        /// fields also take 255 as a final argument.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("MediaCondID", "MediaCondID", "MédiaConditionID", FieldType.Guid, Required.Always),
            new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always),
            new ValidationField("File_Name", "nombre archivo", "Numéro de référence de l'image", FieldType.String, Required.Always, 255),
            new ValidationField("File_Path", "ubicacion del archivo", "Chemin de l'image", FieldType.String, Required.Always, 255)
        };
    }
}
