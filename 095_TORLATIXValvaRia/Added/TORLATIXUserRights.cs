namespace TORLATIX.ValvaRia.LOGIC.EFModelCreation
{
    /// <summary>
    /// User group levels (UG_Level, 0 to 9, 9 the administrators) that the object creation treats
    /// specially. The levels of the two renderer groups of Cybetor projects are stated by no file
    /// of the program: until a level is assigned to them, no user is a renderer, and new objects
    /// keep their work statuses as for every other user.
    /// </summary>
    public static class TORLATIXUserRights
    {
        /// <summary>No user group has this level (UG_Level is 0 to 9).</summary>
        private const int Unassigned = -1;

        public const int Administrator = 9;
        public const int NWRenderer = Unassigned;
        public const int TVrenderer = Unassigned;
    }
}
