/*
 * Describes one record involved in a validation result: its project, table and key, an optional
 * context, and optionally a related entity.
 */
using Valvaria.Project;

namespace Valvaria.Merger;

public class ValidationEntity
{
	public ValidationEntity( IValvariaProject? project, string tableName, object? entityKey = null, object? context = null,
		ValidationEntity? relatedEntity = null )
	{
		Project = project;
		TableName = tableName;
		EntityKey = entityKey;
		Context = context;
		RelatedEntity = relatedEntity;
	}

	public IValvariaProject? Project { get; }
	public string TableName { get; }
	public object? EntityKey { get; }
	public object? Context { get; }
	public ValidationEntity? RelatedEntity { get; }

	public override string ToString()
	{
		// Example: project "A", table "PROJECT", key "K", context "X" and no related entity give
		// "A->PROJECT->K (X) ". A missing key prints "[]", and a related entity is appended
		// recursively after " --> ".
		var projectName = Project?.UserDatabase.Address.ShortName;
		return
			$"{projectName}->{TableName}->{EntityKey ?? "[]"} {( Context == null ? "" : $"({Context})" )} {( RelatedEntity == null ? "" : $" --> {RelatedEntity}" )}";
	}
}
