/*
 * Runs each configured validator in order over wrappers of the target and source projects and
 * collects their results. With throwing enabled, the first result whose Result is Error stops the
 * run with a ValidationException. The wrappers are disposed in every case.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger;

internal class ValidationManager
{
    public async Task<List<ValidationResultData>> ValidateProjectsAsync( MergerConfiguration configuration, CancellationToken token,
        bool throwExceptionOnFailedValidation = true )
    {
        var results = new List<ValidationResultData>( 0 );

        // With no validators, no wrappers are created and an empty list is returned.
        if ( !configuration.Options.Validators.Any() )
            return results;

        ProjectWrapper? targetProjectWrapper = null;
        var sourceProjectWrappers = new List<ProjectWrapper>( configuration.SourceProjects.Count );

        try
        {
            targetProjectWrapper = await ProjectWrapper.CreateAsync( configuration.TargetProject, token );

            foreach ( var sourceProject in configuration.SourceProjects )
                sourceProjectWrappers.Add( await ProjectWrapper.CreateAsync( sourceProject, token ) );

            foreach ( var validator in configuration.Options.Validators )
            {
                using ( configuration.LogContext.ElapsedLogger( string.Format(ValvaRiaMergerTranslations.ValidationLog, validator.GetType().Name) ) )
                {
                    var validationResult = await validator.ValidateAsync( targetProjectWrapper, sourceProjectWrappers, token );

                    if ( throwExceptionOnFailedValidation && validationResult.Result == ValidationResultData.ValidationResult.Error )
                    {
                        // Throws for the first child result marked Error, or for the result itself
                        // when it has no children; results gathered so far are not returned.
                        throw new ValidationException( validationResult.GetValidationResults()
                            .First( x => x.Result == ValidationResultData.ValidationResult.Error ) );
                    }

                    // With throwing disabled, error results are added like any other.
                    results.Add( validationResult );
                }
            }
        }
        finally
        {
            // Runs even if wrapper creation fails partway: the target is null if its own creation
            // threw, and only the sources already added are disposed.
            targetProjectWrapper?.Dispose();
            sourceProjectWrappers.ForEach( p => p.Dispose() );
        }

        return results;
    }
}
