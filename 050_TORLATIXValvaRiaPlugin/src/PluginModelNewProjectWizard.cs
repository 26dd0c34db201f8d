using System;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// New project wizard plugin model
    /// </summary>
    public class PluginModelNewProjectWizard : BasePluginModel
    {
        /// <summary>
        /// Generates the new project name.
        /// </summary>
        /// <param name="projectData">The project data.</param>
        /// <returns></returns>
        public String GenerateNewProjectName(NewProjectData projectData)
        {
            // Without a delegate the current name is kept unchanged. projectData must not be null,
            // or reading its property throws.
            if (this.GenerateNewProjectNameFunc == null)
            {
                return projectData.CurrentProjectName;
            }

            // The delegate's result is returned as is, so a null from it reaches the caller.
            return this.GenerateNewProjectNameFunc(projectData);
        }

        /// <summary>
        /// Gets or sets the generate new project name func.
        /// </summary>
        /// <value>The generate new project name func.</value>
        public Func<NewProjectData, String> GenerateNewProjectNameFunc
        {
            // Every wrapper method here checks its delegate for null, so hosts may leave any
            // delegate unset.
            get;
            set;
        }

        /// <summary>
        /// Determines whether [is valid new project name] [the specified current project name].
        /// </summary>
        /// <param name="projectData">The project data.</param>
        /// <returns></returns>
        public Boolean IsValidNewProjectName(NewProjectData projectData)
        {
            // Without a delegate every name counts as valid, so validation is opt-in.
            if (this.IsValidNewProjectNameFunc == null)
            {
                return true;
            }

            return this.IsValidNewProjectNameFunc(projectData);
        }

        /// <summary>
        /// Gets or sets the is valid new project name func.
        /// </summary>
        /// <value>The is valid new project name func.</value>
        public Func<NewProjectData, Boolean> IsValidNewProjectNameFunc
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the new name of the project data from user.
        /// </summary>
        /// <param name="projectData">The project data.</param>
        /// <returns></returns>
        public NewProjectData GetNewProjectDataFromUser(NewProjectData projectData)
        {
            // Without a delegate the same instance is returned and nothing asks the user.
            if (this.GetNewProjectNameFromUserFunc == null)
            {
                return projectData;
            }

            return this.GetNewProjectNameFromUserFunc(projectData);
        }

        /// <summary>
        /// Gets or sets the get new project name from user func.
        /// </summary>
        /// <value>The get new project name from user func.</value>
        public Func<NewProjectData, NewProjectData> GetNewProjectNameFromUserFunc
        {
            get;
            set;
        }

        /// <summary>
        /// Proejct short name max length
        /// </summary>
        /// <param name="projectData"></param>
        /// <param name="defaultLength"></param>
        /// <returns></returns>
        public int GetProjectNameMaxLength(NewProjectData projectData, int defaultLength)
        {
            // Without a delegate the caller's default is returned, for example 8 in gives 8 out.
            // The delegate also receives the default, so it can adjust it rather than replace it.
            if (this.GetProjectNameMaxLengthFunc == null)
            {
                return defaultLength;
            }

            return this.GetProjectNameMaxLengthFunc(projectData, defaultLength);
        }

        /// <summary>
        /// Gets or sets the get project name max length func.
        /// </summary>
        /// <value>The get project name max length func.</value>
        public Func<NewProjectData, int, int> GetProjectNameMaxLengthFunc
        {
            get;
            set;
        }

        /// <summary>
        /// Represents new project data class
        /// </summary>
        public class NewProjectData
        {
            /// <summary>
            /// Gets or sets the generated template key.
            /// </summary>
            public string CurrentTemplateKey { get; set; }

            /// <summary>
            /// Gets or sets the name of the current project.
            /// </summary>
            public string CurrentProjectName { get; set; }

            /// <summary>
            /// Gets or sets the long name of the current project.
            /// </summary>
            public String CurrentProjectNameLong { get; set; }
        }
    }
}
