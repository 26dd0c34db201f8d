namespace TORLATIX.ValvaRia.Database
{
    /// <summary>How a database listed in the system database's directories (MDIR/HDIR/CDIR_Usage) is used.</summary>
    public enum DataBaseUsage
    {
        /// <summary>A database that belongs to a satellite system.</summary>
        SATELITE_SYSTEM = 1
    }

    /// <summary>The state of a directory entry of the system database (MDIR/HDIR/CDIR_Status).</summary>
    public enum HostDirState
    {
        /// <summary>The entry is usable.</summary>
        Ok = 0
    }
}
