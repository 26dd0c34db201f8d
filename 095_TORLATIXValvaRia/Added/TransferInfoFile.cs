using System;
using System.Data;

namespace TORLATIX.ValvaRia.APPS.Transfer
{
    /// <summary>
    /// The transfer (plan) file as a data set: one "Transfer" row with the plan's name, date,
    /// version and description, its transfer method and the FTP, network and file targets.
    /// </summary>
    public class TransferInfoFile : DataSet
    {
        public TransferInfoFile()
        {
            DataSetName = "TransferInfoFile";
            DataTable transfer = Tables.Add("Transfer");
            transfer.Columns.Add("T_Name", typeof(string));
            transfer.Columns.Add("T_Date", typeof(DateTime));
            transfer.Columns.Add("T_Version", typeof(string));
            transfer.Columns.Add("T_Description", typeof(string));
            transfer.Columns.Add("T_Method", typeof(int));
            foreach (string target in new[] { "Ftp", "Net", "File" })
            {
                transfer.Columns.Add("T_" + target + "HostName", typeof(string));
                transfer.Columns.Add("T_" + target + "UserName", typeof(string));
                transfer.Columns.Add("T_" + target + "Password", typeof(string));
                transfer.Columns.Add("T_" + target + "RemoteDir", typeof(string));
            }
        }
    }
}
