using TORLATIX.ServiceHost;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// One row of the export wizard's work group grid (declared nowhere else): a work group of the selected
    /// jobs, the transfer settings of its export folder, and up to nine of its work processes.
    /// </summary>
    public class GroupProcessRelation
    {
        public string GP_GroupName { get; set; }
        public string GP_Process1 { get; set; }
        public string GP_Process2 { get; set; }
        public string GP_Process3 { get; set; }
        public string GP_Process4 { get; set; }
        public string GP_Process5 { get; set; }
        public string GP_Process6 { get; set; }
        public string GP_Process7 { get; set; }
        public string GP_Process8 { get; set; }
        public string GP_Process9 { get; set; }
        public ServiceHostTransferType Type { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string RemoteDir { get; set; }
    }
}
