/*
 * Holds the validation rules for video records of inspection segments as a single static list of
 * field definitions.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{///<summary>
 /// Video info for each inspection segment Table: LACP_MediaInspection
 ///</summary>
    public class LACPMediaInspection
    {

        /// <summary>
        /// All four fields are required: two Guid keys, plus a file name and a location, each a
        /// string of at most 255 characters with Spanish and French labels.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>(){
            new ValidationField("MediaID", "MediaID", "MédiaID", FieldType.Guid, Required.Always),
            new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always),
            new ValidationField("File_Name", "Nombre del archivo", "Nom de la vidéo", FieldType.String, Required.Always, 255),
            new ValidationField("File_Location", "Ubicación de archivo", "Localisation de la vidéo", FieldType.String, Required.Always, 255)
        };
    }
}
