/*
 * Holds query rows as a list of items that share one list of field names. Each item reads its
 * values by field name through the parent's Fields and finds its primary key through an index
 * cached on the parent list. Create fills Fields while it adds the rows, and item lookups by name
 * depend on it.
 */
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.Core;
using TORLATIX.UniDataProvider.Schema;
using System.Data;

namespace TORLATIX.App.ValvaRia.MetaDB.Model
{
    /// <summary>
    /// a list of entity framework data. elements in the list are packed into <see cref="EFProjectedDataItem"/>
    /// and the declared fields in <see cref="Fields"/>
    /// </summary>
    public class EFProjectedData : List<EFProjectedDataItem>
    {

        #region static

        /// <summary>
        /// Field names are taken from the first record alone, so an empty input leaves Fields null
        /// and the list empty.
        /// </summary>
        public static EFProjectedData Create(IEnumerable<DbDataRecord> records)
        {
            var result = new EFProjectedData();

            foreach (var item in records)
            {

                if (result.Fields == null)
                {
                    result.Fields = new List<string>();

                    for (int i = 0; i < item.FieldCount; i++)
                    {
                        result.Fields.Add(item.GetName(i));
                    }
                }

                // Each row gets its own array sized to the record; for example, three fields give
                // a three-slot array filled in field order.
                object[] values = new object[item.FieldCount];
                item.GetValues(values);
                result.Add(new EFProjectedDataItem(result, values));
            }

            return result;
        }
        #endregion

        #region fields and properties

        public List<string> Fields { get; set; }

        public int Length
        {
            get
            {
                return this.Count;
            }
        }

        /// <summary>
        /// Linear search by primary key; returns null when no item matches.
        /// </summary>
        public EFProjectedDataItem this[Guid pk]
        {
            get
            {
                return this.FirstOrDefault(t => t.PrimaryKey == pk);
            }
        }

        /// <summary>
        /// Index of the primary-key field in Fields, cached by the first PrimaryKey read; -1 means
        /// it has not been looked up yet.
        /// </summary>
        public int PkFieldIndex = -1;
        #endregion
    }

    /// <summary>
    /// single data item which is packed in <see cref="EFProjectedData"/>
    /// </summary>
    public class EFProjectedDataItem
    {
        private EFProjectedData _efProjectedData;

        public EFProjectedDataItem(EFProjectedData efProjectedData, object[] values)
        {
            _efProjectedData = efProjectedData;
            // DBNull entries become null, so callers can test values with plain null checks.
            Values = values.Select(t => t != DBNull.Value ? t : null).ToArray();
        }

        /// <summary>
        ///  the values of each field in the right order (as specified in EFProjectedData.Fields
        /// </summary>
        public object[] Values { get; private set; }

        public Guid GetGuid(string name)
        {
            // Returns Guid.Empty when the field is missing or IsGuid rejects its value.
            var val = this[name];
            if (!val.IsGuid())
                return default(Guid);
            if (val is Guid)
                return (Guid)val;
            else
                return ((Guid?)val).Value;
        }


        public object this[string name]
        {
            get
            {
                // Names are matched exactly by IndexOf against the shared list, so an unknown name
                // returns null instead of throwing.
                var index = _efProjectedData.Fields.IndexOf(name);

                if (index >= 0 && index < Values.Length)
                    return Values[index];
                else
                    return null;
            }
        }

        public Guid PrimaryKey
        {
            get
            {
                // The first field ending in _PK is picked once and reused for every item; for
                // example, fields OBJ_PK and OBJ_Type give index 0.
                if (_efProjectedData.PkFieldIndex < 0)
                {
                    // determine the index of the pk field
                    var pkColumnName = _efProjectedData.Fields.FirstOrDefault(t => t.EndsWith("_PK"));
                    _efProjectedData.PkFieldIndex = _efProjectedData.Fields.IndexOf(pkColumnName);
                }

                return ((Guid)Values[_efProjectedData.PkFieldIndex]);
            }
        }

        internal SECINSP[] SECINSPS()
        {
            return new SECINSP[0];
        }

        internal Node GetFromNode()
        {
            return new Node();
        }

        internal Node GetToNode()
        {
            return new Node();
        }
    }
}
