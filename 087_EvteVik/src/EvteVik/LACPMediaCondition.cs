using System;
using System.Collections.Generic;

namespace EvteVik
{   ///<summary>
    ///File extra data when condition has pictures attached Table: LACP_MedialCondition
    ///</summary>
    public class LACPMediaCondition
    {
        /// <summary>
        /// Field rules for LACP_MediaCondition. Both IDs are required Guids; the file name and path
        /// are optional strings capped at 255 characters, so a condition may carry media rows with
        /// neither set.
        /// </summary>
        public static readonly List<ValidationField> Fields = new List<ValidationField>()
        {
            new ValidationField("MediaCondID", "MediaCondID", "MédiaConditionID", FieldType.Guid, Required.Always),
            new ValidationField("ConditionID", "ConditionID", "ConditionID", FieldType.Guid, Required.Always),
            ///<Remarks>Print this pic # at the beginning of the physical description</Remarks>
            new ValidationField("File_Name", "nombre del archivo", "Numéro de référence de l'image", FieldType.String, Required.Optional, 255),   
            new ValidationField("File_Path", "ruta del archivo", "Chemin de l'image", FieldType.String, Required.Optional, 255) 
        };
    }
}
