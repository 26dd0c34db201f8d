/*
 * Builds the list of choices for an observation parameter, and for the material list class can
 * swap in a user list defined by a template. CheckAndReplaceListItems finds the current template
 * whose assigned catalogs include the catalog id. It then picks a column value-list name ending in
 * LC_ID_MATERIAL that also appears among the user database's USRLIST names. That template value
 * list is converted into ObsParamListItem entries. If any step yields nothing, the catalog's
 * default items are converted instead.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using static TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;

class CatalogTemplateUserListModifier
{
    /// <summary>
    /// defaultListItems is a delegate, so the default items are only produced when no replacement
    /// list is returned; the Class_ID comparison is exact and case-sensitive.
    /// </summary>
    public static ObsParamListItem[] CheckAndReplaceListItems(Guid catalogId, ListClass listClass, Func<ListItem[]> defaultListItems)
    {
        if (listClass.Class_ID == "LC_ID_MATERIAL")
        {
            ObsParamListItem[] modifiedList = GetModifiedMaterialList(GetTemplate(catalogId));
            // A null result and an empty array both fall through to the default items.
            if (modifiedList is { Length: > 0 })
            {
                return modifiedList;
            }
        }
        return ObsParamListItem.Generate(defaultListItems());
    }
        

    private static ObsParamListItem[] GetModifiedMaterialList(WCTemplate template)
    {
        if (template == null)
        {
            return null;
        }
        var allUserListNames = CurrentProject.UserDatabase.Entity.USRLIST.Select(t => t.LIST_Name).Distinct().ToList();
        // The suffix test ignores case, so a name such as "custom_lc_id_material" qualifies; names
        // are collected across every column of every view.
        var allApplicableListNamesInTemplate = template.Views.SelectMany(t => t.Columns.Where(x=>!string.IsNullOrEmpty(x.ValueListName) && x.ValueListName.EndsWith("LC_ID_MATERIAL", StringComparison.OrdinalIgnoreCase))).Select(t=>t.ValueListName).Distinct().ToList();

        // This Contains check is case-sensitive, while the lookup in template.ValueLists below
        // ignores case; the first qualifying name in view and column order wins.
        var modifiedUserListName = allApplicableListNamesInTemplate.FirstOrDefault(t=> allUserListNames.Contains(t));
        if (!string.IsNullOrEmpty(modifiedUserListName))
        {
            var items = GenerateListItems(template.ValueLists.FirstOrDefault(t=> t.Name.Equals(modifiedUserListName, StringComparison.OrdinalIgnoreCase)));
            if (items is { Length: > 0 })
            {
                return items;
            }
        }
        return null;
    }
    private static ObsParamListItem[] GenerateListItems(TemplateValueList valueList)
    {
        var valueListItems = valueList?.Items;
        if (valueListItems?.Count > 0)
        {
            // Each caption is the value of the first entry in the item's Value.Items, or null when
            // that collection is empty.
            return valueListItems.Select(t => new ObsParamListItem()
            {
                Key = t.Key,
                Internal = t.InternalKey, 
                Caption = t.Value.Items.FirstOrDefault()?.Value
            }).ToArray();
        }
        return null;
    }
    private static WCTemplate GetTemplate(Guid catalogId)
    {
        // Section, lateral and node templates are checked in that order, so a catalog assigned to
        // several resolves to the first.
        if (CurrentProject.CurrentTemplateSection.AssignedCatalogs.Any(t => t.Id == catalogId))
        {
            return CurrentProject.CurrentTemplateSection;
        }
        if (CurrentProject.CurrentTemplateLateral.AssignedCatalogs.Any(t => t.Id == catalogId))
        {
            return CurrentProject.CurrentTemplateLateral;
        }
        if (CurrentProject.CurrentTemplateNode.AssignedCatalogs.Any(t => t.Id == catalogId))
        {
            return CurrentProject.CurrentTemplateNode;
        }
        return null;
    }
}
public class ObsParamListItem
{
    public string Key { get; set; }
    public string Internal { get; set; }
    public string Caption { get; set; }
        
    public static ObsParamListItem[] Generate(ListItem[] catalogListItems)
    {
        // The catalog's ItemEx becomes the Key.
        return catalogListItems.Select(t => new ObsParamListItem()
        {
            Caption = t.Caption,
            Key = t.ItemEx,
            Internal = t.Internal
        }).ToArray();
    }
}
