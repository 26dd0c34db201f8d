/*
 * Copies a sequence of T objects into a DataTable, with one column per public property of T that
 * passes the prefix and skip checks and one row per item. Clone first builds the columns through
 * ExtendTable and records each property's column ordinal in m_ordinalMap. It then fills each row
 * through GetRow and SetRowValue, which read the values through the property adapter and place
 * them at the recorded ordinals. A property marked IgnoreDataMember gets no column. A
 * virtual-field or navigation property whose attribute flags exclude it in the current export
 * context also gets no column, unless it is listed as expected in the result set.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace TORLATIX.ValvaRia.Database
{
  public class BaseCloning<T>
  {
    protected Type m_sourceType;
    protected PropertyInfo[] m_propertyInfo;
    /// <summary>
    /// Maps each property name to its column ordinal. It is rebuilt on every Clone and is the only
    /// link between the columns and the row values.
    /// </summary>
    protected Dictionary<string, int> m_ordinalMap;
    protected DataTable m_table;

    protected ValvaRiaExtensions.ExportContext _exportContext;
    protected List<string> _propertiesExpectedInResultSet; //Even if they shouldn't

    protected bool _skipVirtualFields = true;
    protected bool _skipNavigationProperties = true;

    public BaseCloning(List<string> propertiesExpectedInResultSet = null, ValvaRiaExtensions.ExportContext exportContext = ValvaRiaExtensions.ExportContext.None)
    {
      m_sourceType = typeof(T);
      _exportContext = exportContext;
      _propertiesExpectedInResultSet = propertiesExpectedInResultSet;

      m_propertyInfo = m_sourceType.GetProperties();
      m_ordinalMap = new Dictionary<string, int>();
    }

    public DataTable Clone(IEnumerable<T> source, string name, params string[] prefixes)
    {
      m_table = new DataTable(name);
      // Clearing the map stops a second Clone on the same instance from reusing the ordinals of
      // the previous table.
      m_ordinalMap.Clear();
      ExtendTable(m_sourceType, prefixes);

      object[] values = null;
      m_table.BeginLoadData();

      foreach (T item in source)
      {
        // A fresh array is made for each row, sized to the final column count; slots of properties
        // that have no column stay null.
        values = new object[m_table.Columns.Count];
        GetRow(m_sourceType, item, prefixes, values);
        m_table.Rows.Add(values);
      }

      m_table.EndLoadData();
      return m_table;
    }

    protected virtual void ExtendTable(Type type, string[] prefixes)
    {
      foreach (var propertyInfo in type == m_sourceType ? m_propertyInfo : type.GetProperties())
      {
        if (!VerifyWhetherPropertyShouldBeSkipped(propertyInfo))
          ExtendTable(propertyInfo.Name, propertyInfo.PropertyType, prefixes);
      }
    }

    protected virtual void ExtendTable(string propertyName, Type propertyType, string[] prefixes)
    {
      if (!propertyName.StartsIn(prefixes))
        return;

      // A name that is already mapped is skipped, so each property yields at most one column.
      if (m_ordinalMap.ContainsKey(propertyName))
        return;

      if (VerifyWhetherPropertyShouldBeSkipped(propertyType.GetProperty(propertyName)))
        return;

      DataColumn dataColumn;

      if (m_table.Columns.Contains(propertyName))
      {
        dataColumn = m_table.Columns[propertyName];
      }
      else
      {
        Type type = getColumnType(propertyName, propertyType);
        dataColumn = m_table.Columns.Add(propertyName, type);
        dataColumn.AllowDBNull = true;
      }

      m_ordinalMap.Add(propertyName, dataColumn.Ordinal);
    }

    /// <summary>
    /// When the adapter reports the property as nullable, its underlying type becomes the column
    /// type and AllowDBNull, set by the caller, admits empty values; DataColumn does not accept
    /// Nullable&lt;T&gt; types.
    /// </summary>
    protected virtual Type getColumnType(string propertyName, Type propertyType)
    {
      IPropertyCallAdapter<T> adapter = PropertyCallAdapterProvider<T>.GetInstance(propertyName);

      if (!adapter.IsNullable)
        return propertyType;

      return adapter.UnderliningDataType;
    }

    protected virtual void GetRow(Type type, object instance, string[] prefixes, object[] values)
    {
      foreach (var propertyInfo in type == m_sourceType ? m_propertyInfo : type.GetProperties())
      {
        SetRowValue(propertyInfo.Name, propertyInfo, instance, values);
      }
    }

    protected virtual void SetRowValue(string propertyName, PropertyInfo p, object instance, object[] values)
    {
      int ordinal;
      // Only properties that got a column in ExtendTable are read; all others are ignored.
      if (m_ordinalMap.TryGetValue(propertyName, out ordinal))
      {
        values[ordinal] = PropertyCallAdapterProvider<T>.GetInstance(propertyName).InvokeGet((T)instance);
      }
    }

    /// <summary>
    /// IgnoreDataMember always wins. A name in the expected-properties list overrides only the
    /// virtual-field and navigation checks. A null property is never skipped.
    /// </summary>
    protected bool VerifyWhetherPropertyShouldBeSkipped(PropertyInfo propertyInfo)
    {
      if (propertyInfo != null)
      {
        if (propertyInfo.GetCustomAttribute<IgnoreDataMemberAttribute>() != null)
          return true;

        object[] virtualPropertyAttributes = propertyInfo.GetCustomAttributes(typeof(VirtualFieldAttribute), false);
        object[] navigationPropertyAttributes = propertyInfo.GetCustomAttributes(typeof(NavigationPropertyAttribute), false);

        if (VerifyPropertyIsExpectedInResultSet(propertyInfo))
          return false;

        return VerifyPropertyAttributes(virtualPropertyAttributes, navigationPropertyAttributes);
      }
      return false;
    }

    private bool VerifyPropertyIsExpectedInResultSet(PropertyInfo propertyInfo)
    {
      if (_propertiesExpectedInResultSet?.Contains(propertyInfo.Name) ?? false)
        return true;

      return false;
    }

    /// <summary>
    /// Only the first attribute is read, and a virtual-field attribute takes precedence over a
    /// navigation one. A property is skipped only when the export context matches its flag. For
    /// example, a VirtualField with SkipInPrinting true and SkipInDataExchange false is skipped
    /// under ReportGenerator but kept under DataExchange and under None.
    /// </summary>
    private bool VerifyPropertyAttributes(object[] virtualPropertyAttributes, object[] navigationPropertyAttributes)
    {
      bool skipInPrinting = false;
      bool skipInDataExchange = false;

      // If the property is marked with VirtualFieldAttribute
      if(_skipVirtualFields && (virtualPropertyAttributes != null && virtualPropertyAttributes.Length > 0))
      {
        if(virtualPropertyAttributes[0] is VirtualFieldAttribute)
        {
          skipInPrinting = (virtualPropertyAttributes[0] as VirtualFieldAttribute).SkipInPrinting;
          skipInDataExchange = (virtualPropertyAttributes[0] as VirtualFieldAttribute).SkipInDataExchange;
        }
      }
      else if(_skipNavigationProperties && (navigationPropertyAttributes != null && navigationPropertyAttributes.Length > 0))
      {
        if(navigationPropertyAttributes[0] is NavigationPropertyAttribute)
        {
          skipInPrinting = (navigationPropertyAttributes[0] as NavigationPropertyAttribute).SkipInPrinting;
          skipInDataExchange = (navigationPropertyAttributes[0] as NavigationPropertyAttribute).SkipInDataExchange;
        }
      }

      if ((_exportContext == ValvaRiaExtensions.ExportContext.ReportGenerator && skipInPrinting) ||
          (_exportContext == ValvaRiaExtensions.ExportContext.DataExchange && skipInDataExchange))
        return true;

      return false;
    }

    /// <summary>
    /// Hides object.GetType. Calls through a BaseCloning&lt;T&gt; reference return
    /// BaseCloning&lt;T&gt; even for derived instances, while calls through object still give the
    /// runtime type.
    /// </summary>
    public new System.Type GetType()
    {
      return typeof(BaseCloning<T>);
    }
  }
}
