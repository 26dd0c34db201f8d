/*
 * Turns code-list records into user-list rows. Each RT record whose trimmed RT001 parses as an
 * integer found in the supplied map becomes a USRLIST row: the list name comes from the map, the
 * item from RT002, the caption from RT004 and the description from RT999. Captions are made unique
 * within a list by appending dots. Code 205 rows keep RT002 in LIST_Internal and get "1" or "0" as
 * their item.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class RtUsrListBuilder
    {
        /// <summary>
        /// Used as the translation scope for the error text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import.RtUsrListBuilder";
        private DataExchangeContext m_context;
        private DataExchangeImportConfigDwaM150 m_config;
        public RtUsrListBuilder(DataExchangeContext context)
        {
            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfigDwaM150>();
        }
        public void BuildUsrList(List<DATART> itemsRt, ValvariaModelImport vxModel, Dictionary<int, string> rt001ToUsrlistListNameDictionary)
        {
            foreach (var rtItem in itemsRt)
            {
                // Records with a non-numeric RT001, or a code missing from the map, are skipped
                // without error.
                if (int.TryParse(rtItem.RT001.TrimSafe(), out int rt001) && rt001ToUsrlistListNameDictionary.TryGetValue(rt001, out string usrListName))
                {
                    // Only a null RT004 throws, and an empty caption is accepted. The exception
                    // stops the loop, but rows already added stay in the model.
                    if (rtItem.RT004 == null)
                    {
                        throw new InvalidOperationException(Translation.Txt(CLASS_NAME, "EmptyRtItemCaption", "RT004 must be specified. Related record RT002: {0}", rtItem.RT002));
                    }

                    var usrListRow = new USRLIST
                    {
                        LIST_PK = Guid.NewGuid(),
                        LIST_Name = usrListName,
                        LIST_Item = rtItem.RT002,
                        LIST_Caption = rtItem.RT004
                    };

                    // Compares only against rows already in the model, within the same list name
                    // and ignoring case. If "Beton" and "Beton." exist, a new "BETON" becomes
                    // "BETON.." after two passes.
                    while (vxModel.UsrLists.Count(t => t.LIST_Name == usrListRow.LIST_Name && t.LIST_Caption.Equals(usrListRow.LIST_Caption, StringComparison.InvariantCultureIgnoreCase)) > 0)
                    {
                        // This is to satisfy attribute requirement: "Codes or keys must be unique and may only be entered once for each item in the code list in codes or key lists."
                        // Related record DW200: RT002 (value)
                        usrListRow.LIST_Caption += ".";
                    }

                    usrListRow.LIST_Description = rtItem.RT999;                    

                    // Runs after the caption check, so the 205 rewrite changes only the item and
                    // LIST_Internal.
                    if(rt001 == 205)
                    {
                        UpdateRT205(usrListRow);
                    }

                    vxModel.UsrLists.Add(usrListRow);
                }
            }
        }

        /// <summary>
        /// The original RT002 is kept in LIST_Internal. Only an exact "J" becomes "1", and anything
        /// else, including "j", "N" or null, becomes "0".
        /// </summary>
        private void UpdateRT205(USRLIST usrList)
        {

            usrList.LIST_Internal = usrList.LIST_Item;

            // RT004: Available up value. Enter those characters that can be stored in the RT002 element. 
            usrList.LIST_Item = usrList.LIST_Internal == "J" ? "1" : "0";
        }
    }
}
