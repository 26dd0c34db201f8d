/*
 * Declares the expected fields of a media-inspection record as static validation rules: MediaID
 * and InspectionID as required Guids, plus required file-name and file-path strings with Spanish
 * and French name variants.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// The definition of all fields that are expected in a MACP MediaInspection record.
    /// </summary>
    public class MACPMediaInspection
    {
        /// <summary>
        /// One shared mutable List for all callers; entries keep declaration order, and the string
        /// fields pass 255 as a trailing argument, as in the condition and connection lists.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>
        {
            new ValidationField("MediaID", "MediaID", "MédiaID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
            new ValidationField("File_Name", "nombre archivo", "Numéro de référence de l'image", FieldType.String, Required.Always, 255),
            new ValidationField("File_Path", "ubicacion del archivo", "Chemin de l'image", FieldType.String, Required.Always, 255)
        };
    }
}
