/*
 * Turns the KA records of one node into node parts, one part per type code derived from KA001, and
 * fills each part's shape, sizes, height, material, ring count and memo. The caller's dictionary
 * holds one part list per node. Repeated calls for the same node reuse that list and its parts. A
 * field that is already set is never overwritten, so the first non-null value for each field wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import;

internal class KgKaNodePartBuilder
{
    public void Build(List<DATAKGKA> dataKgKa, NODE node, ValvariaModelImport importModel,
        Dictionary<Guid, List<NODPART>> m_nodeParts)
    {
               // An absent key leaves nodeParts null, so a fresh list is stored under the node's
               // key for later calls.
               m_nodeParts.TryGetValue(node.OBJ_PK, out var nodeParts);

        if (nodeParts == null)
        {
            nodeParts = new List<NODPART>();
            m_nodeParts[node.OBJ_PK] = nodeParts;
        }

        foreach (var kgka in dataKgKa)
        {
            // Codes outside A to J map to "UKN", and that record is skipped without creating a
            // part.
            var nopType = GetNopType(kgka.KA001);
            if (nopType == "UKN")
            {
                continue;
            }

            var nodePart = GetOrCreatePart(node.OBJ_PK, importModel, nopType, nodeParts);

            // Example: with two records of code "A", the second record's KA007 only applies if the
            // first left NOP_Shape null.
            nodePart.NOP_Shape = nodePart.NOP_Shape ?? kgka.KA007;
            nodePart.NOP_Size1 = nodePart.NOP_Size1 ?? kgka.KA006.ToDecimal();
            nodePart.NOP_Size2 = nodePart.NOP_Size2 ?? kgka.KA005.ToDecimal();
            nodePart.NOP_Height = nodePart.NOP_Height ?? kgka.KA004.ToDecimal();
            nodePart.NOP_Material = nodePart.NOP_Material ?? kgka.KA002;
            nodePart.NOP_RingCount = nodePart.NOP_RingCount ?? kgka.KA003.ToInteger();
            nodePart.NOP_Memo = nodePart.NOP_Memo ?? kgka.KA999;
        }
    }


    private NODPART GetOrCreatePart(Guid nodePk, ValvariaModelImport valvariaModel, string type,
        List<NODPART> nodeParts)
    {
        // The search covers only this node's list, so this builder creates at most one part per
        // type per node.
        var part = nodeParts.FirstOrDefault(t => t.NOP_Type == type);

        if (part == null)
        {
            // The part goes into the model so that it is stored, and into the node's list so that
            // later records of the same type find it.
            part = NODPART.CreateNODPART(Guid.NewGuid(), nodePk, type);
            valvariaModel.NodeParts.Add(part);
            nodeParts.Add(part);
        }

        return part;
    }

    private static string GetNopType(string nopType)
    {
        // The match is exact and case-sensitive, so "a" or " A" falls through to "UKN".
        switch (nopType)
        {
            case "A":
                return "COV";
            case "B":
                return "TOP";
            case "C":
                return "SHA";
            case "D":
                return "TAP";
            case "E":
                return "RES";
            case "F":
                return "CHA";
            case "G":
                return "LAN";
            case "H":
                return "INV";
            case "I":
                return "CHN";
            case "J":
                return "GRD";
            default:
                return "UKN";
        }
    }
}
