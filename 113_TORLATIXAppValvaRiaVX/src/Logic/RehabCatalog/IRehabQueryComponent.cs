/*
 * Contract for one part of a rehab query. It exposes a sequence number and an IF, THEN or ELSE
 * kind, display text, an SQL fragment, and a validation that returns a RehabQueryValidationResult.
 */
using TORLATIX.Core.Forms;
using TORLATIX.Core.Logic;
using static TORLATIX.Core.Messaging;
using TORLATIX.ValvaRia.API.Infrastructure.Entities.RehabCatalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Models;
using TORLATIX.ValvaRia.Reporting.UI.States;
using DataValidator;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public interface IRehabQueryComponent
    {

        int SequenceNumber { get; }
        QueryComponentType QueryPartType { get; }

        string GetText();
        string GetSqlPart();
        RehabQueryValidationResult ValidateQuery();
    }
}
