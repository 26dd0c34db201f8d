/*
 * Declares the validation schema for inspection media records: two Guid identifiers plus a video
 * file name and location.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
  public class PACPMediaInspection
  {
    /// <summary>
    /// Unlike the condition media schema, every entry here is Required.Always, so both string
    /// fields must be present; each carries 255 in the first slot after the requirement, as there.
    /// </summary>
    public static readonly List<ValidationField> Fields = new List<ValidationField>
       {
         //                                                            Min, Max, Expr,  Def, Extra
         new ValidationField("MediaID",             "MediaID",            "MédiaID", FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
         new ValidationField("InspectionID",             "InspectionID",            "InspectionID", FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
         new ValidationField("File_Name",             "Nombre_Video",            "Nom de la vidéo", FieldType.String,       Required.Always,      255, null, null, null, null, null, null, null, null),
         new ValidationField("File_Location",             "Ubicación_Video",            "Localisation de la vidéo", FieldType.String,       Required.Always,      255, null, null, null, null, null, null, null, null),

    };
  }
}
