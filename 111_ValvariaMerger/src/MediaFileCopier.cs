/*
 * Copies each project's media directories into the new project's folder after a merge, then
 * deletes leftover exchange subdirectories in the target. PerformActionAsync loops over every
 * configured project and skips any whose path is missing or equals the target.
 * CopyProjectDirectories starts from the top-level subdirectory names plus the custom entries.
 * CopyDirectory recurses through them, skipping ignored folders, and hands each file to CopyFile.
 * The logger and log context are stored in fields by PerformActionAsync, so the helpers depend on
 * it running first.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger;

public class MediaFileCopier : IPostMergeAction
{
	/// <summary>
	/// Matched as case-insensitive suffixes of the full source path, so a folder named "OldTrash"
	/// is skipped along with its subtree, just as "Trash" is.
	/// </summary>
	private static readonly string[] IgnoredDirectories = { "Trash", @"DB", @"Misc\Backup", @"Misc\Report", @"Misc\Exchange", @"Misc\Template" };
	/// <summary>
	/// Appended to every project's top-level directory list so Misc\Exchange\Map is still copied,
	/// even though recursion skips its parent Misc\Exchange as ignored.
	/// </summary>
	private static readonly string[] CustomDirectories = { @"Misc\Exchange\Map" };
    /// <summary>
    /// After all copying, every subdirectory of these target directories is deleted unless its path
    /// ends with a custom directory.
    /// </summary>
    private static readonly string[] ClearedDirectories = { @"Misc\Exchange" };
    private LogContext _logContext;
    private Logger _logger;

    /// <summary>
    /// Runs synchronously and returns a completed task; cancellation surfaces as
    /// OperationCanceledException from the copy helpers.
    /// </summary>
    public Task PerformActionAsync( MergerConfiguration configuration, CancellationToken token )
    {
        _logContext = configuration.LogContext;
        _logger = Logger.Get<MediaFileCopier>(_logContext);

        var targetPath = configuration.NewProject.Path;

        if ( string.IsNullOrEmpty( targetPath ) )
        {
	        _logger.Warn(ValvaRiaMergerTranslations.TargetPathNotCorrectLog);
	        return Task.CompletedTask;
        }

        foreach ( var project in configuration.GetAllProjects() )
        {
	        var sourcePath = project.GetProjectPath();

			// A missing target path skips every project, and the action has already returned
			// before the clearing step below.
			if ( string.IsNullOrEmpty( targetPath ) || !Directory.Exists( sourcePath ) )
			{
				_logger.Warn(ValvaRiaMergerTranslations.ProjectPathIncorrectLog, sourcePath, project.UserDatabase.Address.ShortName);
				continue;
			}

			// Compared case-insensitively, so "C:\Proj" and "c:\proj" count as the same path and
			// the project is skipped.
			if ( sourcePath.Equals( targetPath, StringComparison.InvariantCultureIgnoreCase ) )
			{
				_logger.Warn(ValvaRiaMergerTranslations.PathSameAsSourceLog, targetPath, sourcePath);
				continue;
			}
			
			using ( _ = _logContext.ElapsedLogger( string.Format(ValvaRiaMergerTranslations.CopyingMediaFiles, sourcePath, targetPath ) ) )
			{
				CopyProjectDirectories( sourcePath, targetPath, _logger, token );
			}
        }

		using ( _ = _logContext.ElapsedLogger( ValvaRiaMergerTranslations.RemovingMediaLog ) )
		{
			// Example: with target T this yields the subdirectories of T\Misc\Exchange, say
			// T\Misc\Exchange\Map and T\Misc\Exchange\Old; Map is kept and Old is deleted
			// recursively.
			var directoriesInClearPath = ClearedDirectories.Select(d => Path.Combine(targetPath ?? string.Empty, d))
				.Where(Directory.Exists)
				.SelectMany(Directory.GetDirectories);

			foreach ( var directory in directoriesInClearPath )
			{
				if ( CustomDirectories.Any( d => directory.EndsWith( d, StringComparison.InvariantCultureIgnoreCase ) ) )
					continue;

				_logger.Debug( ValvaRiaMergerTranslations.RemovingLog, directory );
				Directory.Delete( directory, true );
			}
		}

		return Task.CompletedTask;
    }

    private void CopyProjectDirectories( string sourcePath, string targetPath, Logger logger, CancellationToken token )
    {
	    // Only subdirectory names are taken, so files lying directly in the project root are not
	    // copied.
	    var directories = Directory.GetDirectories( sourcePath )
		    .Select( d => new DirectoryInfo( d ).Name )
		    .Concat( CustomDirectories );

	    foreach ( var directoryName in directories )
	    {
		    CopyDirectory( source: Path.Combine( sourcePath, directoryName ), destination: Path.Combine( targetPath, directoryName ), token );
	    }
    }

    private void CopyDirectory( string source, string destination, CancellationToken token )
    {
	    token.ThrowIfCancellationRequested();

	    // Ordinal, case-sensitive comparison, unlike the project-level check.
	    if ( source == destination )
		    return;

	    if ( !Directory.Exists( source ) )
		    return;

	    // Checked against the source path at every depth, so ignored folders are skipped wherever
	    // they appear.
	    if ( IgnoredDirectories.Any( id => source.EndsWith( id, StringComparison.InvariantCultureIgnoreCase ) ) )
	    {
			_logger.Debug(ValvaRiaMergerTranslations.OmittedLog, source );
			return;
	    }

	    _logger.Debug(ValvaRiaMergerTranslations.CopyingLog, source );

	    // Created before any files are copied, so a directory with no files still appears in the
	    // target.
	    Directory.CreateDirectory( destination );

	    // All files are copied before any subdirectory is recursed into, and each copy checks
	    // cancellation first.
	    Directory.GetFiles( source )
		    .Select( Path.GetFileName )
		    .ToList()
		    .ForEach( f => CopyFile( source: Path.Combine( source, f ), destination: Path.Combine( destination, f ), token ) );

	    Directory.GetDirectories( source )
		    .Select( d => new DirectoryInfo( d ).Name )
		    .ToList()
		    .ForEach( d => CopyDirectory( source: Path.Combine( source, d ), destination: Path.Combine( destination, d ), token ) );
    }

    private void CopyFile( string source, string destination, CancellationToken token )
    {
	    token.ThrowIfCancellationRequested();

	    if ( source == destination )
		    return;

	    // A source file that does not exist is skipped without logging.
	    if ( !File.Exists( source ) )
		    return;

	    Directory.CreateDirectory( Path.GetDirectoryName( destination )! );

	    FastFileCopy.CopyFile( source, destination );
    }
}
