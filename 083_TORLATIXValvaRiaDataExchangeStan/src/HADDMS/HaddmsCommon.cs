/*
 * Helpers that derive a section type from a node and a node type from a row's values.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.Standards;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS
{
    internal static class HaddmsCommon
    {
        /// <summary>
        /// Sets OBJ_Type to LAT and returns true only for node type CN or BR. Any other or null
        /// type leaves the section unchanged and returns false.
        /// </summary>
        internal static bool SetSectionType(SECTION section, NODE dsNode)
        {
            if (dsNode.OBJ_NodeType != null)
            {
                if (dsNode.OBJ_NodeType == "CN" || dsNode.OBJ_NodeType == "BR")
                {
                    section.OBJ_Type = "LAT";
                    return true;
                }
            }
            return false;
        }

        internal static string GetNodeType(Dictionary<string, object> currentRow)
        {            
            // A missing ITEM_TY_CO key, or a code not in the connection code set, gives null,
            // while a listed code gives CON.
            if (currentRow.TryGetValue("ITEM_TY_CO", out object value))
            {
                return HaddmsHelper._connectionTyCoCodes.Contains(value) ? "CON" : null;
            }
            return null;
        }
    }
}
