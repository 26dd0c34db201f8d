/*
 * Resolves the operator named in HI112 to an OPERATOR key, returning null when HI112 is blank. An
 * existing "OPE" operator whose key equals HI112 exactly is reused. Otherwise a new one is added
 * with HI112 as both name and key, so later headers with the same value find it.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiOperatorBuilder
    {
        public Guid? BuildHgOperator(DATAHGHI hi, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(hi.HI112))
            {
                return null;
            }
            var existingOperator =
                vxModel.Operators.FirstOrDefault(op => op.OP_Key.Equals(hi.HI112) && op.OP_Type.Equals("OPE"));
            if (existingOperator != null)
            {
                return existingOperator.OP_PK;
            }

            var operatorToImport = new OPERATOR
            {
                OP_PK = Guid.NewGuid(),
                OP_Name1 = hi.HI112,
                OP_Key = hi.HI112,
                OP_Type = "OPE"
            };
            vxModel.Operators.Add(operatorToImport);
            return operatorToImport.OP_PK;
        }
    }
}
