/*
 * Holds registered project providers and resolves the single provider that can handle a database
 * address.
 */
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger;

internal class ProjectProviders
{
	private List<IProjectProvider> _projectProviders = new List<IProjectProvider>();

	public void AddProvider(IProjectProvider projectProvider )
	{
		_projectProviders.Add( projectProvider );
	}

	/// <exception cref="Exception">Thrown when none or more than one provider can handle the database address.</exception>
	public IProjectProvider Find(IDatabaseAddress address)
	{
		var shortName = address.ShortName;
		// CanHandle is called on every provider; exactly one match is required, and the address's
		// ShortName goes into the error for zero or several matches.
		var providers = _projectProviders.Where( p => p.CanHandle( address ) ).ToArray();

		if ( !providers.Any() )
			throw new Exception( $"No provider can handle {shortName}" );

		if ( providers.Length > 1 )
			throw new Exception( $"More than one provider can handle {shortName}" );

		return providers.First();
	}
}
