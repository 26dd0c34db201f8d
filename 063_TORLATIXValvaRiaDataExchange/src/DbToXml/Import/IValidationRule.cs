/*
 * Contract for a validation rule: Validate reports pass or fail, and RuleParameters returns the
 * rule's parameters.
 */
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Import
{
    public interface IValidationRule
    {
        bool Validate();

        ValidationRuleParameters RuleParameters();
    }
}
