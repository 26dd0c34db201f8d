/*
 * Mediates between a light template editor view and LightTemplateEditorEx. Construction resolves
 * the column from the view's ProgViewName and ColumnKey. Initialize fills the view's fields and
 * value-list binding from the template, and SaveOrUpdate writes the edits and can then distribute
 * them. Context-menu commands add or remove entries in that binding, and the duplicate check scans
 * the same binding. Bind and the list helpers read TemplateColumn directly, while ColumnFound
 * reports whether it was resolved.
 */
using System.Linq;

using Infragistics.Win;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;


namespace TORLATIX.ValvaRia.LightTemplateEditor
{
    public class LightTemplateEditorPresenter
    {
        private readonly ILightTemplateEditorView m_view;
        private readonly LightTemplateEditorEx _presenterHelper;

        public bool ColumnFound
        {
            get { return (this._presenterHelper.TemplateColumn != null); }
        }


        public LightTemplateEditorPresenter(ILightTemplateEditorView view)
        {
            this.m_view = view;
            this._presenterHelper = new LightTemplateEditorEx(view.ProgViewName, view.ColumnKey);
        }


        public void Initialize()
        {
            Bind();
        }


        /// <summary>
        /// Saves or updates the USRCOL table an updates it accordingly
        /// </summary>
        /// <returns>True if data was saved/updated</returns>
        public bool SaveOrUpdate()
        {
            // Distribution runs only when the save wrote something and the view's distribute box
            // is checked. The result then becomes the distribution outcome, so false can come back
            // even though the edits were committed.
            bool result = this._presenterHelper.SaveChangesToUSRCOL(m_view);

            if (result && this.m_view.IsDistributeTemplateChecked)
            {
                result = this._presenterHelper.Distribute();
            }

            return result;
        }


        public void RunFunctionOnContextMenu(int contextItem)
        {
            //since count only starts at 1, so does the items in the _view.ContextMenuList()

            switch (contextItem)
            {
                case 1: //New entry
                    AddNewValueItem();
                    break;

                case 3: //Delete selected entry
                    DeleteValueItem();
                    break;
            }
        }


        /// <summary>
        /// Search for and select an item with empty display text
        /// </summary>
        /// <returns>true or false</returns>
        public bool TrySelectEmptyItem()
        {
            // A column without a value list has nothing to select.
            if (string.IsNullOrWhiteSpace(this._presenterHelper.TemplateColumn.ValueListName))
            {
                return false;
            }

            // The first item whose display text is null or empty becomes current. Entries that are
            // not ValueListItem are skipped.
            for (int i = 0; i < m_view.ValueListBinding.Count; i++)
            {
                ValueListItem bindingItem = m_view.ValueListBinding[i] as ValueListItem;

                if (bindingItem != null && string.IsNullOrEmpty(bindingItem.DisplayText))
                {
                    m_view.ValueListBinding.Position = i;
                    return true;
                }
            }

            return false;
        }


        public bool ColumnHasUseInternalListAttached
        {
            get
            {
                // True only when the column names a list, the template contains a list of that
                // name, and that list's type is UseInternal.
                if (!string.IsNullOrEmpty(this._presenterHelper.TemplateColumn.ValueListName))
                {
                    TemplateValueList valueList = this._presenterHelper.Template.ValueLists.FirstOrDefault(t => t.Name == this._presenterHelper.TemplateColumn.ValueListName);
                    if (valueList == null)
                    {
                        return false;
                    }
                    return valueList.ListType == TemplateValueListType.UseInternal;
                }

                return false;
            }
        }


        private void Bind()
        {
            TemplateColumn column = this._presenterHelper.TemplateColumn;

            m_view.Caption = column.GetCaption();

            // A default already present in the view is kept, and the template default only fills a
            // blank one.
            if (string.IsNullOrWhiteSpace(m_view.DefaultValue))
            {
                m_view.DefaultValue = this._presenterHelper.Template.GetDefaultValue(column, m_view.ProgViewName);
            }

            m_view.IsVisible = column.IsVisible();
            m_view.IsTransfer = column.ValueTransfer;
            m_view.IsMandatory = column.IsMandatory();
            m_view.IsValueColumnVisible = !string.IsNullOrEmpty(column.ValueListName);
            m_view.IsEditableInLightTemplateEditor = column.Editor;
            m_view.TransferTo = column.TransferTo;

            // Get all the data out of the Template for this column
            if (!string.IsNullOrWhiteSpace(column.ValueListName))
            {
                // retrieve custom list, from project template
                m_view.ValueListBinding.DataSource = this._presenterHelper.TemplateColumn.GetValueList(this._presenterHelper.Template, false).ValueListItems.All.Cast<object>()
                                                     .Select(x => (ValueListItem)x)
                                                     .Where(listItem => !string.IsNullOrEmpty(listItem.DisplayText))
                                                     .ToList();
            }
        }


        private void DeleteValueItem()
        {
            object current = m_view.ValueListBinding.Current;
            // With an empty list there is no current item, and nothing is removed.
            if (current == null)
            {
                return;
            }

            m_view.ValueListBinding.Remove(current);
        }


        private void AddNewValueItem()
        {
            if (string.IsNullOrEmpty(this._presenterHelper.TemplateColumn.ValueListName))
            {
                return;
            }

            // An existing blank item is selected instead of adding a new one, so repeated "New
            // entry" commands leave a single blank row.
            if (TrySelectEmptyItem())
            {
                return;
            }

            // current is -1 with empty list, we must  remedy that
            int position = m_view.ValueListBinding.Add(new ValueListItem());

            // Position is moved only when Add returned an index inside the list.
            if ((position >= 0) && (position < m_view.ValueListBinding.Count))
            {
                m_view.ValueListBinding.Position = position;
            }
        }


        /// <summary>
        /// Keys are uppercased and trimmed, so "abc " and "ABC" fall into one group. A null value
        /// maps to the empty string, so two items with null DataValue, such as two blank rows,
        /// count as duplicates. Values are checked before display texts, and the first check that
        /// finds a duplicate returns true.
        /// </summary>
        internal bool HasDuplicateListValues()
        {
            // groups the item values and checks if any group has more than one entry aka. there is a duplicate entry

            //check DataValues for duplicates
            if (m_view.ValueListBinding.Cast<ValueListItem>()
                .GroupBy(t => (t.DataValue?.ToString() ?? string.Empty).ToUpper().Trim())
                .Any(t => t.Count() > 1))
            {
                return true;
            }

            //check Displayvalues for duplicates
            if (m_view.ValueListBinding.Cast<ValueListItem>()
                .GroupBy(t => (t.DisplayText?.ToString() ?? string.Empty).ToUpper().Trim())
                .Any(t => t.Count() > 1))
            {
                return true;
            }

            return false;
        }
    }
}
