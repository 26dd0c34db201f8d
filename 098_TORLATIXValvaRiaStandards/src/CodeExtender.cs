/*
 * Builds a flat, in-memory lookup table over every row of the catalog DataSet's BASECODE and
 * CHAREXT tables. Each row copies the code, item, observation text and key, and adds a number that
 * tells the kinds apart. Select(mask) then finds entries by code prefix.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
   public class CodeExtender : DataTable
   {
       public const string FIELD_CODE = "Code";
       public const string FIELD_ITEM = "Item";
       public const string FIELD_TEXT = "Text";
       public const string FIELD_KEY = "Key";
       public const string FIELD_TYPE = "Type";

       public CodeExtender(Catalog catalog)
       {
           // The foreach below casts each row to BaseCode and later to CharExt, so these tables
           // must produce those typed rows.
           var basecode = catalog.Table.DataSet.Tables["BASECODE"];

           TableName = "CodeExtender";
           Columns.Add(FIELD_CODE, typeof(string));
           Columns.Add(FIELD_ITEM, typeof(string));
           Columns.Add(FIELD_TEXT, typeof(string));
           Columns.Add(FIELD_KEY, typeof(Guid));
           Columns.Add(FIELD_TYPE, typeof(int));

           foreach (BaseCode item in basecode.Rows)
           {
               DataRow row = NewRow();
               row[FIELD_CODE] = item.Code;
               row[FIELD_ITEM] = item.Item;
               row[FIELD_TEXT] = item.ObsText;
               row[FIELD_KEY] = item.Key;
               row[FIELD_TYPE] = 1; //1: BaseCode
               Rows.Add(row);
           }
           // AcceptChanges marks the copied rows Unchanged, so the table holds no pending
           // additions.
           AcceptChanges();

           var charextTable = catalog.Table.DataSet.Tables["CHAREXT"];
           foreach (CharExt item in charextTable.Rows)
           {
               DataRow row = NewRow();
               row[FIELD_CODE] = item.Code;
               row[FIELD_ITEM] = item.Item;
               row[FIELD_TEXT] = item.ObsText;
               row[FIELD_KEY] = item.Key;
               row[FIELD_TYPE] = (item.CharExt_REF == Guid.Empty) ? 2 : 3; //2+3 CharExt, 3: CharExt Sublist, 2: CharExt List
               Rows.Add(row);
           }
           AcceptChanges();

       }

       public virtual System.Data.DataRow[] Select(string mask)
       {
           if (!string.IsNullOrEmpty(mask))
           {
               // Apostrophes are doubled so the mask stays inside the string literal. The trailing
               // % makes this a prefix match, so mask "AB" gives Code Like 'AB%' and matches
               // "ABC".
               string flt = "Code Like '" + mask.Replace("'", "''") + "%'";
               // Matching rows come back sorted by Code.
               return this.Select(flt, FIELD_CODE);
           }

           // A null or empty mask returns an empty array, not every row.
           return new DataRow[] { };
       }
   }
}
