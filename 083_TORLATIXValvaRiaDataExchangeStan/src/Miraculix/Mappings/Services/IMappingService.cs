/*
 * Saves a MiraculixEditorModel to a path and loads one back from a path.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public interface IMappingService
    {
        void Save(string path, MiraculixEditorModel model);
        MiraculixEditorModel Load(string path);
    }
}
