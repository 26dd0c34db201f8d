/*
 * Checks that the target and all source projects share one coordinate system, as stored in
 * PRJ_SystemCoordinate of each PROJECT table. It reads the coordinate and key for each project and
 * takes the first non-empty coordinate as the reference. The others are compared through
 * SystemCoordinateHelper, and any mismatch turns the result into an error that lists every
 * project.
 */
using Valvaria.Merger.Helpers;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.Shared;
using Valvaria.Project;

namespace Valvaria.Merger;

public class ProjectSystemCoordinateValidator : IValidator
{
	/// <summary>
	/// Declares the PROJECT column this validator reads; new arrays are built on each access.
	/// </summary>
	public IEnumerable<ValidationTableModel> ValidationTableModel => new[]
	{
		new ValidationTableModel( "PROJECT", new[]
		{
			new ValidationColumnModel( "PRJ_SystemCoordinate", true ),
		} ),
	};

	public async Task<ValidationResultData> ValidateAsync(
        ProjectWrapper targetProject,
        IReadOnlyList<ProjectWrapper> sourceProjects, 
        CancellationToken token)
    {
        var result = new ValidationResultData(this);
        var coordinates = new List<CoordinateWrapper>(sourceProjects.Count + 1);
        // The target comes first, so its coordinate is the reference whenever it is set.
        var allProjects = new[] {targetProject}.Concat(sourceProjects);

        foreach ( var project in allProjects )
        {
	        var (coordinate, key) = await GetCoordinateAsync( project, token );

	        coordinates.Add( new CoordinateWrapper
	        {
		        Project = project.Project,
		        Coordinate = coordinate,
		        Key = key
	        } );
        }

        // Example: target empty, source A "X", source B "Y" gives reference "X", and B is flagged.
        // If every coordinate is empty, the reference is null and nothing is flagged.
        var referenceCoordinate = coordinates.Select( c => c.Coordinate )
	        .FirstOrDefault( c => !string.IsNullOrEmpty( c ) );

        var projectsWithDifferentCoordinates = coordinates
	        .Where( x => !string.IsNullOrEmpty( x.Coordinate ) && !SystemCoordinateHelper.AreCoordinateSystemsEqual( x.Coordinate, referenceCoordinate ) )
	        .ToList();

        if ( projectsWithDifferentCoordinates.Any() )
        {
	        result.Result = ValidationResultData.ValidationResult.Error;
	        result.Message = ValvaRiaMergerTranslations.ProjectSystemCoordinateValidatorErrorMessage;
	        // Every project is listed, matching ones and those without a coordinate included, each
	        // with its key and its coordinate as context.
	        result.ValidationEntities = coordinates.Select(
		        x => new ValidationEntity( x.Project, "PROJECT", x.Key, x.Coordinate ) ).ToList();
        }

        return result;
    }

    private async Task<(string? Coordinate, string? Key)> GetCoordinateAsync( ProjectWrapper project, CancellationToken token )
    {
	    var sql = "SELECT PRJ_SystemCoordinate, PRJ_Key FROM PROJECT";
	    // An empty PROJECT table yields (null, null), which the comparison treats as having no
	    // coordinate.
	    return (await project.UserDatabase.Handler.QueryAsync<(string? Coordinate, string? Key)>( project.UserDatabase.Connection, sql, token: token )).FirstOrDefault();
    }

    private class CoordinateWrapper
    {
	    public IValvariaProject Project { get; set; }
	    public string? Coordinate { get; set; }
	    public string? Key { get; set; }
    }
}
