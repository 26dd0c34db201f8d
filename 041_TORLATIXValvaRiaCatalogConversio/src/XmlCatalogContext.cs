/*
 * Loads a catalog export from an XML file into typed lists of model objects and links them into an
 * object graph. Create reads the file into a DataSet, and the constructor at once copies each
 * DataTable into the list for its entity type, picking the table from the type's Table attribute.
 * Only after every list is filled does a second pass set the navigation properties, by scanning
 * the other lists for matching keys. The lists hold copies of the row values, so later changes to
 * the DataSet do not reach them.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

using TORLATIX.ValvaRia.Catalog.Conversion.Model;

internal class XmlCatalogContext
{
    /// <summary>
    /// Read only by FillCollection, which runs during construction.
    /// </summary>
    private DataSet _dataSet;

    /// <summary>
    /// With no schema in the file, DataSet.ReadXml infers tables and columns from the elements, so
    /// values are copied only where those column names match property names. An unreadable file
    /// makes ReadXml throw before any context exists.
    /// </summary>
    public static XmlCatalogContext Create(string xmlFile)
    {
        DataSet ds = new DataSet();

        ds.ReadXml(xmlFile);

        XmlCatalogContext ctx = new XmlCatalogContext(ds);

        return ctx;
    }

    /// <summary>
    /// Each list starts empty and stays empty when the DataSet has no table for its type.
    /// </summary>
    public List<Catalog> Catalogs { get; set; } = new List<Catalog>();
    public List<Profile> Profiles { get; set; } = new List<Profile>();
    public List<Class> Classes { get; set; } = new List<Class>();
    public List<BaseCode> BaseCodes { get; set; } = new List<BaseCode>();
    public List<CharExt> CharExtensions { get; set; } = new List<CharExt>();
    public List<Parameter> Parameters { get; set; } = new List<Parameter>();

    public List<ListItem> Lists { get; set; } = new List<ListItem>();

    public List<ListClass> ListClasses { get; set; } = new List<ListClass>();
    public List<CatalogProfile> CatalogProfiles { get; set; } = new List<CatalogProfile>();
    public List<OpCodeParameter> OpCodeParameters { get; set; } = new List<OpCodeParameter>();
    public List<Rating> Ratings { get; set; } = new List<Rating>();
    public List<RatingObject> RatingObjects { get; set; } = new List<RatingObject>();
    public List<RatingOverall> RatingOveralls { get; set; } = new List<RatingOverall>();
    public List<RatingParameter> RatingParameters { get; set; } = new List<RatingParameter>();

    /// <summary>
    /// The whole load runs here, so a malformed value throws out of the constructor.
    /// </summary>
    public XmlCatalogContext(DataSet dataSet)
    {
        this._dataSet = dataSet;
        this.FillCollections();
    }

    /// <summary>
    /// Fill order does not matter, but every fill must finish before the linking below, which reads
    /// across lists.
    /// </summary>
    private void FillCollections()
    {
        FillCollection(Catalogs);
        FillCollection(Profiles);
        FillCollection(Classes);
        FillCollection(BaseCodes);
        FillCollection(CharExtensions);
        FillCollection(Parameters);
        FillCollection(Lists);
        FillCollection(ListClasses);
        FillCollection(CatalogProfiles);
        FillCollection(OpCodeParameters);
        // The rating lists are filled but get no links in the pass below.
        FillCollection(Ratings);
        FillCollection(RatingObjects);
        FillCollection(RatingOveralls);
        FillCollection(RatingParameters);

        // Each link is a linear search where the first match wins, so every relation costs rows
        // times rows, and a duplicate key resolves to the row that came first in the XML.
        CatalogProfiles.ForEach(catalogProfile =>
        {
            catalogProfile.Catalog = Catalogs.FirstOrDefault(t => t.CAT_PK == catalogProfile.CPX_Catalog_FK);
            catalogProfile.Profile = Profiles.FirstOrDefault(t => t.PRO_PK == catalogProfile.CPX_Profile_FK);
        });

        // BaseCode.CharExtensions takes every extension with this BaseCode key at any depth, while
        // CharExt.CharExtensions below holds only direct children.
        BaseCodes.ForEach(baseCode =>
        {
            baseCode.CharExtensions = CharExtensions.Where(t => t.CE_BaseCode_FK == baseCode.BC_PK).ToList();
            baseCode.OpCodeParameters =
                OpCodeParameters.Where(t => t.PX_BaseCode_FK == baseCode.BC_PK).ToList();
            baseCode.Class = Classes.FirstOrDefault(t => t.CLASS_PK == baseCode.BC_Class_FK);
        });
        CharExtensions.ForEach(charExt =>
        {
            charExt.BaseCode = BaseCodes.FirstOrDefault(t => t.BC_PK == charExt.CE_BaseCode_FK);
            // A null reference skips the search; a key naming no row also yields null.
            charExt.ParentCharExt = charExt.CE_CharExt_REF == null
                ? null
                : CharExtensions.FirstOrDefault(t => t.CE_PK == charExt.CE_CharExt_REF);
            charExt.OpCodeParameters = OpCodeParameters.Where(t => t.PX_CharExt_FK == charExt.CE_PK).ToList();
            charExt.CharExtensions = CharExtensions.Where(t => t.CE_CharExt_REF == charExt.CE_PK).ToList();
        });
        OpCodeParameters.ForEach(opCodeParameter =>
        {
            // Comparing a Guid with a null Guid? is false, so a null owner key leaves that
            // navigation null.
            opCodeParameter.BaseCode =
                BaseCodes.FirstOrDefault(t => t.BC_PK == opCodeParameter.PX_BaseCode_FK);
            opCodeParameter.CharExt =
                CharExtensions.FirstOrDefault(t => t.CE_PK == opCodeParameter.PX_CharExt_FK);
            opCodeParameter.Parameter = Parameters.FirstOrDefault(t => t.PARAM_PK == opCodeParameter.PX_Param_FK);
        });
        // ListItem and ListClass are linked both ways: the item through its key, the class through
        // a filtered copy of Lists.
        Lists.ForEach(list => { list.ListClass = ListClasses.FirstOrDefault(t => t.LC_PK == list.LIST_Class_FK); });
        ListClasses.ForEach(listClass =>
        {
            listClass.Profile = Profiles.FirstOrDefault(t => t.PRO_PK == listClass.LC_Profile_FK);
            listClass.ListItems = Lists.Where(t => t.LIST_Class_FK == listClass.LC_PK).ToList();
        });
    }

    /// <summary>
    /// Maps one DataTable onto new instances of T, matching columns to public properties by exact,
    /// case-sensitive name. Columns without a property are ignored, and properties without a column
    /// keep their initial value.
    /// </summary>
    private void FillCollection<T>(List<T> collection)
    {
        if (collection == null)
        {
            collection = new List<T>();
        }

        string tableName = GetTableName<T>();

        // A missing table is not an error; the list keeps its current content.
        if (!this._dataSet.Tables.Contains(tableName))
        {
            return;
        }

        System.Reflection.PropertyInfo[] properties = typeof(T).GetProperties();
        Dictionary<string, System.Reflection.PropertyInfo> dictProps = properties.ToDictionary(t => t.Name, t => t);

        DataTable dataTable = this._dataSet.Tables[tableName];
        List<string> columns = new List<string>();

        // The mapped columns are found once per table, so each row touches only columns that have
        // a property.
        foreach (DataColumn col in dataTable.Columns)
        {
            if (dictProps.ContainsKey(col.ColumnName))
            {
                columns.Add(col.ColumnName);
            }
        }

        foreach (DataRow row in dataTable.Rows)
        {
            // Requires T to have a public parameterless constructor, which every model class here
            // has by default.
            T newItem = Activator.CreateInstance<T>();

            foreach (string column in columns)
            {
                TransferValue(row[column], dictProps[column], newItem);
            }

            collection.Add(newItem);
        }
    }

    private static void TransferValue(object value, PropertyInfo property, object target)
    {
        // Null or DBNull leaves the property untouched, so nullable properties stay null and
        // others keep their default.
        if (value != null && value != DBNull.Value)
        {
            // Each value goes through an invariant string first, so the parse is chosen by the
            // target property's type; with an inferred schema the columns are already strings.
            string valueString = Convert.ToString(value, CultureInfo.InvariantCulture);
            object parsedValue;

            // Nullable and non-nullable targets share one branch, since SetValue takes the boxed
            // value either way. Malformed text throws and stops the whole load, for example "abc"
            // for an int property.
            if (property.PropertyType == typeof(Guid) || property.PropertyType == typeof(Guid?))
            {
                parsedValue = Guid.Parse(valueString);
            } else if (property.PropertyType == typeof(long) || property.PropertyType == typeof(long?))
            {
                // The integer, DateTime and byte parses use the current culture, while float,
                // double and decimal use the invariant one, so "1.5" becomes 1.5m for a decimal
                // property whatever the machine's settings.
                parsedValue = long.Parse(valueString);
            } else if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
            {
                parsedValue = int.Parse(valueString);
            } else if (property.PropertyType == typeof(short) || property.PropertyType == typeof(short?))
            {
                parsedValue = short.Parse(valueString);
            } else if (property.PropertyType == typeof(float) || property.PropertyType == typeof(float?))
            {
                parsedValue = float.Parse(valueString, CultureInfo.InvariantCulture);
            } else if (property.PropertyType == typeof(double) || property.PropertyType == typeof(double?))
            {
                parsedValue = double.Parse(valueString, CultureInfo.InvariantCulture);
            } else if (property.PropertyType == typeof(decimal) || property.PropertyType == typeof(decimal?))
            {
                parsedValue = decimal.Parse(valueString, CultureInfo.InvariantCulture);
            } else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?))
            {
                // bool.Parse accepts only "true" or "false" in any letter case; "1" or "0" throws.
                parsedValue = bool.Parse(valueString);
            } else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
            {
                parsedValue = DateTime.Parse(valueString);
            } else if (property.PropertyType == typeof(byte) || property.PropertyType == typeof(byte?))
            {
                parsedValue = byte.Parse(valueString);
            }
            else
            {
                // Reached for string properties and every type not listed above; ChangeType
                // converts the raw value, not the invariant string.
                parsedValue = Convert.ChangeType(value, property.PropertyType);
            }

            property.SetValue(target, parsedValue);
        }
    }

    /// <summary>
    /// Inherited Table attributes count too. For example, CatalogProfile yields "CPX", while a type
    /// without the attribute falls back to its own class name.
    /// </summary>
    private static string GetTableName<T>()
    {
        object[] attributes = typeof(T).GetCustomAttributes(typeof(TableAttribute), true);
        TableAttribute tableAttribute = attributes?.FirstOrDefault() as TableAttribute;
        return tableAttribute?.Name ?? typeof(T).Name;
    }
}
