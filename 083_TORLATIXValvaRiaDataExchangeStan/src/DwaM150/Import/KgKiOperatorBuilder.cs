/*
 * Looks up or creates the "OPE" operator whose key equals an inspection record's KI112 value and
 * returns its primary key. A blank KI112 returns null. A new operator uses KI112 as both its key
 * and its first name, and it is added to the import model so later calls find it.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Data.Entity;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class KgKiOperatorBuilder
    {
        public Guid? Build(DATAKGKI ki, ValvariaModelImport importModel)
        {
            if (string.IsNullOrWhiteSpace(ki.KI112))
            {
                return null;
            }


            // The match is exact and case-sensitive on both key and type, so "abc" and "ABC"
            // produce two operators.
            var operatorToBeAdded = importModel.Operators
                .FirstOrDefault(op => op.OP_Key.Equals(ki.KI112) && op.OP_Type.Equals("OPE"));

            if (operatorToBeAdded != null)
            {
                return operatorToBeAdded.OP_PK;
            }

            operatorToBeAdded = new OPERATOR
            {
                OP_PK = Guid.NewGuid(),
                OP_Type = "OPE",
                OP_Key = ki.KI112,
                OP_Name1 = ki.KI112
            };

            // Adding the operator here is what lets the lookup above return the same key for every
            // later record with this KI112.
            importModel.Operators.Add(operatorToBeAdded);
            return operatorToBeAdded.OP_PK;
        }
    }
}
