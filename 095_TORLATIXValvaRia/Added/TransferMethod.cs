namespace TORLATIX.ValvaRia.APPS.Transfer
{
    /// <summary>
    /// The transfer file's T_Method values, as TransferInfo reads and writes them (1 FTP, 2 network, 3 file).
    /// Distribution is the method of the default service host plan: FTP, the method every new plan starts with.
    /// </summary>
    public enum TransferMethod
    {
        FTP = 1,
        Network = 2,
        File = 3,
        Distribution = FTP
    }
}
