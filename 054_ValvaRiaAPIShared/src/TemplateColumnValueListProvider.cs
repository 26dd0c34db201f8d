using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Implementation of ITemplateColumnValueList for use with Value List Columns (eqivalent to a Combobox).
    /// The advantage of this version of the provider is to use a native value as source and as return value
    /// without to have a ValueListItem class for this. Also if the SourceValue is invalid the original value
    /// will be displayed. This is important to not have the problem that the value will become null if the
    /// current value is not found in the list because of a problem of configuration, renamings and so on.
    /// Typical use case within Template UI program:
    /// 
    /// var valueListProvider = new TemplateColumnValueListProvider{string}();
    /// valueListProvider.Add("1", "Item 1", "InternalValue1");
    /// valueListProvider.Add("2", "Item 2", "InternalValue2");
    /// column.TemplateColumnValueListProvider = valueListProvider;
    /// 
    /// This will show a ComboBox
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TemplateColumnValueListProvider<T> : TemplateColumnValueListProvider
    {
        /// <summary>
        /// Each entry keeps key, display and internal value as objects; entries added with two
        /// arguments leave the internal value null.
        /// </summary>
        private readonly List<ValueListItem> _valueListItems = new List<ValueListItem>();

        public override void Add(object keyValue, object displayValue)
        {
            _valueListItems.Add(new ValueListItem { KeyValue = keyValue, DisplayValue = displayValue });
        }
        public override void Add(object keyValue, object displayValue, object internalValue)
        {
            _valueListItems.Add(new ValueListItem { KeyValue = keyValue, DisplayValue = displayValue, InternalValue = internalValue });
        }
        /// <summary>
        ///  Returns the Value which is to be displayed based on the data Source-value 
        /// </summary>
        /// <param name="datasourceRawValue"></param>
        /// <returns></returns>
        public override object GetDisplayValue(object datasourceRawValue)
        {
            // Null and the default of T pass through unchanged, so an unset cell stays unset
            // instead of being looked up.
            if (datasourceRawValue == null || datasourceRawValue.Equals(default(T)))
                return datasourceRawValue;
            // When no entry matches, FirstOrDefault yields a default struct whose DisplayValue is
            // null, so the result falls back to the original value.
            if (UseKey)
                return _valueListItems.FirstOrDefault(t => t.KeyValue.Equals(datasourceRawValue)).DisplayValue ?? datasourceRawValue;
            // The lookup compares each entry's InternalValue with the static Equals, so entries
            // added without an internal value are simply not matched.
            if (UseInternal)
                return _valueListItems.FirstOrDefault(t => Equals(t.InternalValue, datasourceRawValue)).DisplayValue ?? default(T);
            // With neither key nor internal mode, the raw value is shown as it is.
            return datasourceRawValue;
        }

        /// <summary>
        /// Returns the Alue which is to be submitted/saved based on the value from the Gui Control which is displayed.
        /// </summary>
        /// <param name="displayValue"></param>
        /// <returns></returns>
        public override object GetRawValue(object displayValue)
        {
            // This is the reverse of GetDisplayValue: the display text is matched back to the
            // stored key or internal value.
            if (displayValue == null || displayValue.Equals(default(T)))
                return displayValue;
            if (UseKey)
                return _valueListItems.FirstOrDefault(t => t.DisplayValue.Equals(displayValue)).KeyValue ?? default(T);
            if (UseInternal)
                return _valueListItems.FirstOrDefault(t => t.DisplayValue.Equals(displayValue)).InternalValue ?? default(T);
            // With neither mode selected, the displayed value is saved unchanged.
            return displayValue;
        }

        /// <summary>
        /// Internal structure
        /// </summary>
        internal struct ValueListItem
        {
            public object KeyValue;
            public object DisplayValue;
            public object InternalValue;
        }
    }
}
