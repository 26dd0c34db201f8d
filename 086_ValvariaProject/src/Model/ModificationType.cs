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
        Deletion
    }
}
