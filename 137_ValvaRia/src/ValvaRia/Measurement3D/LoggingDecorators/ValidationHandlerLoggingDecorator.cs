/*
 * Wraps an IValidationHandler and writes debug log entries around each call, passing arguments,
 * out values and results through unchanged.
 */
using TORLATIX.Core.Logs;
using System;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.LoggingDecorators;

internal class ValidationHandlerLoggingDecorator : IValidationHandler
{
    private readonly IValidationHandler validationHandler;
    /// <summary>
    /// One logger per instance, created at field initialization and tagged with the 3D measurement
    /// component.
    /// </summary>
    private readonly ILogger logger = Logger.Get<ValidationHandlerLoggingDecorator>(VXComponent.MEASUREMENT_3D);

    public ValidationHandlerLoggingDecorator(IValidationHandler validationHandler)
    {
        this.validationHandler = validationHandler;
    }

    public bool CanValidationBePerformed(out string reason)
    {
        // Logs before the call and again afterwards with the result and the reason the inner
        // handler set.
        logger.Debug("Checking if validation can be performed");
        var result = validationHandler.CanValidationBePerformed(out reason);
        logger.Debug($"Result: {result}. Reason: {reason}");
        return result;
    }

    public void ShowValidationResult(Guid inspPk)
    {
        logger.Debug($"ShowValidationResult called. inspPk={inspPk}");
        validationHandler.ShowValidationResult(inspPk);
    }

    public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings)
    {
        logger.Debug($"Validate called. sectionPk={sectionPk}, inspPk={inspPk}");
        var result = validationHandler.Validate(sectionPk, inspPk, out hasErrors, out hasWarnings);
        // hasErrors and hasWarnings are logged only after the inner call has assigned them.
        logger.Debug($"Result: {result}. hasErrors: {hasErrors}. hasWarnings: {hasWarnings}");
        return result;
    }
}
