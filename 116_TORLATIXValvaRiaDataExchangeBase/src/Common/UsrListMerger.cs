/*
 * Chooses between user and system list entries whose names start with a prefix and that have no
 * variant reference.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public static class UsrListMerger
    {
        public static IEnumerable<USRLIST> GetMergedList(IEnumerable<USRLIST> userList, IEnumerable<SYSLIST> sysList, string listNamePrefix)
        {
            if (userList == null || sysList == null)
            {
                return new List<USRLIST>();
            }

            var systemlist = sysList.Where(f => f.LIST_Name.StartsWith(listNamePrefix) && f.LIST_Variant_REF == null);
            var uploadedlist = userList.Where(f => f.LIST_Name.StartsWith(listNamePrefix) && f.LIST_Variant_REF == null);

            // The choice is all or nothing. If any user entry matches, only user entries are
            // returned; otherwise every matching system entry is copied into a new USRLIST. The
            // result is evaluated lazily.
            return uploadedlist.Any() ? uploadedlist : systemlist.Select(f => new USRLIST { LIST_PK = f.LIST_PK, LIST_Name = f.LIST_Name, LIST_Caption = f.LIST_Caption, LIST_Item = f.LIST_Item });
        }
    }
}
