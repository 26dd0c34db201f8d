/*
 * Finds or creates the operator for an optical inspection in the shared import model, keyed by its
 * NameUntersucher value. A null or empty name yields null, and an existing operator with that key
 * is returned unchanged, so each name gets one operator. Otherwise a new operator is added with
 * the inspection's OperatorPk as primary key and the name as both key and first name.
 */
using System.Linq;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class OperatorCreator
    {
        private readonly ValvariaModelImport m_valvariaModel;

        public OperatorCreator(DataExchangeContext context)
        {
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
        }
        public OPERATOR CreateOperator(OptischeInspektionType optischeInspektion)
        {
            var key = optischeInspektion.NameUntersucher;

            if (string.IsNullOrEmpty(key))
                return null;

            var existingOperator = m_valvariaModel.Operators.FirstOrDefault(x => x.OP_Key == key);
            if (existingOperator != null) return existingOperator;

            var newOperator = new OPERATOR()
            {
                OP_PK = optischeInspektion.OperatorPk,
                OP_Key = optischeInspektion.NameUntersucher,
                OP_Type = "OPE",
                OP_Name1 = optischeInspektion.NameUntersucher
            };
            m_valvariaModel.Operators.Add(newOperator);
            return newOperator;
        }
    }
}
