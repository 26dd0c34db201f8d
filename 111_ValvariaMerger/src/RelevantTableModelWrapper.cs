/*
 * Dictionary from table name to its relevant table model.
 */
namespace Valvaria.Merger
{
    public class RelevantTableModelWrapper : Dictionary<string, RelevantTableModel>
    {
    }
}
