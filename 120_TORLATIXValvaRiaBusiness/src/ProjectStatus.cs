using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    ///     The use of the project
    /// </summary>
    /// <remarks>
    ///     Used for e.g. defining which actions can be performed on a project
    /// </remarks>
    public enum ProjectUsage
    {
        /// <summary>
        ///     Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///     It contains private data
        /// </summary>
        Private = 1,

        /// <summary>
        ///     It contains public data 
        /// </summary>
        Public = 2,

        /// <summary>
        ///     It's a Manhole project.
        /// </summary>
        Manhole = 4,

        /// <summary>
        ///     It's a ValvaRia project
        /// </summary>
        ValvaRia = 7,

        /// <summary>
        ///     It's a Pit project
        /// </summary>
        PIT = 8,

        /// <summary>
        ///     It's a ERD Project
        /// </summary>
        ERD = 16
    }

    /// <summary>
    ///     The status of a project
    /// </summary>
    public enum ProjectStatus
    {
        /// <summary>
        ///     The longest inspection of the project is not atual
        /// </summary>
        Inactive = 65536,

        /// <summary>
        ///     Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///     It contains private data
        /// </summary>
        ContainsPrivate = 1,

        /// <summary>
        ///     It contains public data 
        /// </summary>
        ContainsPublic = 2,

        /// <summary>
        ///     It contains Manhole data
        /// </summary>
        ContainsManhole = 4,

        /// <summary>
        ///     It contains ValvaRia data
        /// </summary>
        ContainsValvaRia = 7,

        /// <summary>
        ///     It contains PIT project data
        /// </summary>
        ContainsPIT = 8,

        /// <summary>
        ///     It contains ERD Project
        /// </summary>
        ContainsERD = 16,

        /// <summary>
        ///     The project was exported once
        /// </summary>
        ProjectExported = 32,

        /// <summary>
        ///     The project was converted once into public
        /// </summary>
        ProjectConverted = 64,

        /// <summary>
        ///     The project was merged once
        /// </summary>
        ProjectMerged = 128,

        /// <summary>
        ///     The project was imported from a file once
        /// </summary>
        ProjectImported = 256,

        /// <summary>
        ///     The project is a demo project.
        /// </summary>
        ProjectIsDemo = 512
    }
}
