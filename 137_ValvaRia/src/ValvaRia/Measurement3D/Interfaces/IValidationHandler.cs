/*
 * Checks whether validation can run and gives a reason, validates a section inspection while
 * reporting errors and warnings, and displays the results.
 */
using System;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IValidationHandler
    {
        bool CanValidationBePerformed(out string reason);
        bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings);
        void ShowValidationResult(Guid inspPk);
    }
}
