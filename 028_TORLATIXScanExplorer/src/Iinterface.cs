namespace TORLATIX.ScanExplorer
{
    
    /// <summary>
    /// Contract the host uses to message and release the scan viewer.
    /// </summary>
    public interface Iinterface
    {
        /// <summary>
        /// Host passes a message with its parameters in one call.
        /// </summary>
        void SendMsgToValvaRia(string msg, string parms);

        // show the message window in the ScanExplorer
        void ShowMsgWindow();

        // Dispose
        void Dispose();
            

    }
}
