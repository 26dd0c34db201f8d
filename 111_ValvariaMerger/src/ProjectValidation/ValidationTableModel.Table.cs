/*
 * Describes a table for validation by name and by its columns keyed by column name, and merges
 * several descriptions of the same table into one.
 */
namespace Valvaria.Merger.ProjectValidation {
	public class ValidationTableModel {
		public ValidationTableModel(string name, IEnumerable<ValidationColumnModel> columns) 
			: this(name, columns.ToDictionary(c => c.Name)) {
		}

		public ValidationTableModel(string name, IDictionary<string, ValidationColumnModel> columns) {
			Name = name;
			// The input is copied, so later changes to the caller's dictionary do not reach this
			// model.
			Columns = new Dictionary<string, ValidationColumnModel>(columns);
		}

		public string Name { get; }
		public IReadOnlyDictionary<string, ValidationColumnModel> Columns { get; }

		public static ValidationTableModel Concat(IEnumerable<ValidationTableModel> validationTables) {
			ArgumentNullException.ThrowIfNull(validationTables, nameof(validationTables));

			// OfType drops null entries, so an empty or all-null input returns null.
			var tables = validationTables.OfType<ValidationTableModel>().ToList();
			if (tables.Count == 0) {
				return null;
			}

			// Folds from the left: A, B, C gives A.Concat(B).Concat(C), and any table with a
			// different name throws.
			return tables.Skip(1).Aggregate(tables.First(), (current, table) => {
				return current.Concat(table);
			});
		}

		public ValidationTableModel Concat(ValidationTableModel other) {
			ArgumentNullException.ThrowIfNull(other, nameof(other));

			if (Name != other.Name) {
				throw new InvalidOperationException("Cannot concatenate tables with different names");
			}

			// A column in both tables keeps one entry and is unique if either side marks it
			// unique.
			var mergedColumns = Columns.Values.Concat(other.Columns.Values)
				.GroupBy(c => c.Name)
				.Select(g => new ValidationColumnModel(g.Key, g.Any(x => x.IsUnique)))
				.ToDictionary(c => c.Name);

			return new ValidationTableModel(Name, mergedColumns);
		}
	}
}
