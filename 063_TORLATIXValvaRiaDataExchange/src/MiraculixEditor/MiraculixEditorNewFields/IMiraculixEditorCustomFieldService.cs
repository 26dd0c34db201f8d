/*
 * Loads tables, and a Guid-keyed dictionary of VxObject lists, for custom field editing.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public interface IMiraculixEditorCustomFieldService
    {
        List<VxObject> LoadTables();
        Dictionary<Guid, List<VxObject>> LoadTableColumnDictionary();
    }
}
