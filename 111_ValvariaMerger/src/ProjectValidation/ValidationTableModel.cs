using System.Collections.Generic;

namespace Valvaria.Merger.ProjectValidation;


/// <summary>
/// Describes one table a validator reads, by name, together with the columns it relies on.
/// </summary>
public record ValidationTableModel(
                string Name,
                IEnumerable<ValidationColumnModel> Columns
                )
{
}

/// <summary>
/// IsUnique marks the column that identifies the row being compared.
/// </summary>
public record ValidationColumnModel(
    string Name,
    bool IsUnique
    );
