/*
 * Declares the validation schema for condition media records: two required Guid identifiers and
 * two optional string fields for an image's file name and path.
 */
using System;
using System.Collections.Generic;

namespace EvteVik
{
  public class PACPMediaCondition
  {
    /// <summary>
    /// Each entry gives a field name, two further names, a type and a requirement level; both
    /// string fields carry 255 in the first slot after the requirement.
    /// </summary>
    public static readonly List<ValidationField> Fields = new List<ValidationField>
       {
         //                                                            Min, Max, Expr,  Def, Extra
         new ValidationField("MediaCondID",             "MediaCondID",            "MédiaConditionID", FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
         new ValidationField("ConditionID",             "ConditionID",            "ConditionID",      FieldType.Guid,       Required.Always,      null, null, null, null, null, null, null, null, null),
         new ValidationField("File_Name",               "Referencia_Imágen",      "Numéro de référence de l'image", FieldType.String, Required.Optional, 255, null, null, null, null, null, null, null, null),
         new ValidationField("File_Path",               "Ruta_Imágen",            "Chemin de l'image", FieldType.String, Required.Optional, 255, null, null, null, null, null, null, null, null)
    };

    /// <summary>
    /// Empty constructor; all schema data here is static.
    /// </summary>
    public PACPMediaCondition()
    {

    }
  }
}
