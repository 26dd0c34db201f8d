using System;
using System.Collections.Generic;
using static TORLATIX.ValvaRia.Business.Project;

namespace TORLATIX.ValvaRia.LOGIC.ProjectList
{
    /// <summary>
    /// One group in the 'Open new project' control
    /// </summary>
    public class ProjectListGroupItem
    {
        /// <summary>
        /// When this is null, DisplayName falls back to GroupName.
        /// </summary>
        private string _displayName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the group</param>
        public ProjectListGroupItem(string name) : this(name, false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the group</param>
        /// <param name="isDefault">is this a default bundle?</param>
        public ProjectListGroupItem(string name, bool isDefault)
        {
            GroupName = name;
            IsDefault = isDefault;
            Projects = new List<ProjectListItem>(0);
        }

        /// <summary>
        /// Gets the group name
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// Gets of sets the accessible name of a group
        /// </summary>
        public string AccessibleName { get; set; }

        /// <summary>
        /// Gets or sets the displayname of a group
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Setting DisplayName to null makes it follow GroupName again, including after
                // ChangeGroupName.
                return _displayName ?? GroupName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Gets is this the default group
        /// </summary>
        public bool IsDefault { get; private set; }

        /// <summary>
        /// Gets the projects in this group
        /// </summary>
        public List<ProjectListItem> Projects { get; set; }

        /// <summary>
        /// Sets a new group name
        /// </summary>
        /// <param name="name"></param>
        public void ChangeGroupName(string name)
        {
            // Only GroupName changes. An explicitly set DisplayName stays as it was.
            GroupName = name;
        }
    }

    /// <summary>
    /// A single project in 'The new project wizard'
    /// </summary>
    public class ProjectListItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="key"></param>
        public ProjectListItem(string projectName, Guid key)
        {
            Name = projectName;
            Key = key;
            // New items start with the default database type until the caller sets one.
            this.Database = DataBaseType.Default;
        }
        /// <summary>
        /// Gets or sets the <see cref="DataBaseType"/>.
        /// </summary>
        public DataBaseType Database { get; set; }
        /// <summary>
        /// Name of the project
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Key of the project
        /// </summary>
        public Guid Key { get; set; }
        /// <summary>
        /// Last open day
        /// </summary>
        public DateTime? LastUsageDate { get; set; }
        /// <summary>
        /// Path of the project
        /// </summary>
        public string Path { get; set; }


        /// <summary>
        /// Gets or sets the project database path.
        /// </summary>
        /// <value>The name of the project database.</value>
        public string ProjectDbPath { get; set; }
    }
}
