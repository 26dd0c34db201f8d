namespace Valvaria.Project.Model
{
    public enum ModificationType
    {
        /// <summary>
        /// No change.
        /// </summary>
        None,
        Update,
        Replacement,
        DifferentialUpdate,
        Deletion,
        /// <summary>
        /// The names the merge steps use for these levels (the temporary database keeps the
        /// highest level a row reached): a target row whose relevant columns changed (a repointed
        /// reference, a new coordinate system) is written back; a row merged from a duplicate is
        /// written back keeping the values the duplicate lacks; a source row that duplicates a
        /// target row updates that row instead of being inserted.
        /// </summary>
        UpdatedRelation = Update,
        UpdateTempTarget = Update,
        Modified = DifferentialUpdate,
        UpdateRealTarget = DifferentialUpdate,
        SourceNotInserted = Deletion,
        NewTargetNotInserted
    }
}
