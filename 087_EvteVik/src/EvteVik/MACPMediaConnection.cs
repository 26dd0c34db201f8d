/*
 * Declares the expected fields of a media-connection record as static validation rules: a media
 * Guid and a ConnectionID Guid, both required, plus required file-name and file-path strings.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// The definition of all fields that are expected in a MACP MediaConnection record.
    /// </summary>
    public class MACPMediaConnection
    {
        /// <summary>
        /// Same layout as the media-condition list except ConnectionID replaces ConditionID; static
        /// readonly stops reassignment, but the shared List itself can still be modified.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("MediaCondID", "MediaCondID", "MédiaConditionID", FieldType.Guid, Required.Always),
            new ValidationField("ConnectionID", "ConnectionID", "ConnectionID", FieldType.Guid, Required.Always),
            new ValidationField("File_Name", "nombre archivo", "Numéro de référence de l'image", FieldType.String, Required.Always, 255),
            new ValidationField("File_Path", "ubicacion del archivo", "Chemin de l'image", FieldType.String, Required.Always, 255)
        };
    }
}
