/*
 * Column descriptor: a name plus a flag, set true only for OBJ_Key in the validators shown.
 */
using System.Collections.Generic;

namespace Valvaria.Merger.ProjectValidation;


public record ValidationColumnModel(
    string Name,
    bool IsUnique
    );
