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
        /// States the merger writes into the temporary database: a row chosen in a conflict, a
        /// row whose references were repointed, target rows to update in the temporary or the
        /// real target, and rows that are updated instead of inserted.
        /// </summary>
        Modified,
        UpdatedRelation,
        UpdateTempTarget,
        UpdateRealTarget,
        SourceNotInserted,
        NewTargetNotInserted
    }
}
