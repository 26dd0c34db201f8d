namespace TORLATIX.ValvaRia.Reporting
{
    public partial class VxPrintSettings
    {
        /// <summary>
        /// The print settings of the open VX project: its databases, folder and licence, and the
        /// project's kind and unit as Setup hands them on.
        /// </summary>
        public VxPrintSettings(TORLATIX.ValvaRia.WCProject wcProject)
            : base(wcProject.ThisProject.PRJ_PK, wcProject.UserDatabase, wcProject.SystemDatabase, wcProject.MetaDatabase, wcProject.ProjectPath,
                  ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature)
        {
            IsStrang = wcProject.IsStrang;
            HasGroup = wcProject.HasGroup;
            ProjectUnit = wcProject.ProjectUnit();
            FileStructure = wcProject.Directory;
        }
    }
}
