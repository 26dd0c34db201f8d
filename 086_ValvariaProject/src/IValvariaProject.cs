using System;
using Valvaria.Project.Model;

namespace Valvaria.Project
{
    /// <summary>
    /// Valvaria project
    /// </summary>
    public interface IValvariaProject
    {
        /// <summary>
        /// True for projects made by CreateTemporary.
        /// </summary>
        bool IsTemporary { get; }

        /// <summary>
        /// Filter settings for the inspections shown by this project.
        /// </summary>
        InspectionsFilteringModel InspectionsFiltering { get; }

        /// <summary>
        /// Handler for the user database - performs operations targeted at the user database. Used to encapsulate vendor specific
        /// calls (Sql server, SqlCe or SqLite)
        /// </summary>
        IDatabaseHandler UserDatabase { get; }

        /// <summary>
        /// Handler for the Meta user database - performs operations on non-user database. Stores synchronization information,
        /// log records and others. Data stored in this database doesn't get send to the main server - it is used only for synchronization - to determine
        /// whether it is necessary to send a record
        /// </summary>
        IDatabaseHandler MetaDatabase { get; }

        /// <summary>
        /// Returns an Id of a template used to generate a project - used to make sure that the project was generated for the
        /// right template
        /// </summary>
        Guid? GetTemplateId();


        /// <summary>
        /// Returns project information
        /// </summary>
        ProjectInfoModel GetProjectInformation();

        /// <summary>
        /// Short display name of the project.
        /// </summary>
        string GetShortName();
    }
}
