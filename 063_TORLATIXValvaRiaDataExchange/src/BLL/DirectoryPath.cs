/*
 * Creates the folder structure for a project under ProjectPathSuperior of the ConfigInfo passed to
 * the constructor, and hands the creation itself to V9FileStructure.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{

    #region USe

    using TORLATIX.ValvaRia.Database.Model;
    using System.IO;
    using TORLATIX.Core.LOGIC;
    #endregion
    public class DirectoryPath
    {
        readonly ConfigInfo m_cInfo;

        #region Constructor 

        public DirectoryPath(ConfigInfo ci)
        {
            m_cInfo = ci;
        }

        public DirectoryPath()
        {

        }

        public void CreateProjectPath(string projectName)
        {
            string path = Path.Combine(m_cInfo.ProjectPathSuperior, projectName);
            // An existing project directory is left untouched; this needs the ConfigInfo
            // constructor, since the parameterless one sets no configuration.
            if (!Directory.Exists(path))
            {
                var r = new V9FileStructure(path);
                r.Create();
            }
        }
        #endregion
    }
}
