/*
 * Holds a filter choice and the editor view contract, through which callers show a view model,
 * messages, yes/no questions, file pickers and a mapping selection.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using System;
using System.Collections.Generic;


namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor
{
    /// <summary>
    /// All is 0, so it is the default of an unset filter.
    /// </summary>
    public enum FilterType
    {
        All,
        Mapped,
        UnMapped
    }

    public interface IMiraculixEditorView
    {
        void Show(MiraculixEditorViewModel viewModel);
        void ShowMessageToUser(string message);

        List<MappingField> AddCustomFields();

        MiraculixField AdvancedMapping(string catalogName, string title, Guid templateId);

        string SelectFileToSave(string startCatalog, string defualtName);

        string SelectFileToOpen(string startCatalog);

        bool ShowQuestionDialog(string title, string message);
        MappingFileBaseInfo SelectMapping(string title, string message, MappingFileBaseInfo[] mappings);
    }
}
