namespace TORLATIX.ServiceHost {
    using System;
    
    
    /// <summary>
    /// EventHandler for ServiceHost MessageReceived event
    /// </summary>
    public delegate void ServiceHost_MessageReceived(object sender,
                                                      string status,
                                                      string messageType,
                                                      string[] messages);

    
    /// <summary>
    /// EventHandler for ServiceHost OnClosing event
    /// </summary>
    public delegate void ServiceHost_OnClosing(Object sender, object param);
    
    
    /// <summary>
    /// EventHandler for ServiceHost Selected item
    /// </summary>
    public delegate void ServiceHost_OnSelectedItem(object sender, int mode, object item);
    
    /// <summary>
    /// EventHandler for ServiceHost FileTransfered
    /// </summary>
    public delegate void ServiceHost_FileTransfered(object sender,
                                                     string file,
                                                     DateTime fileTime,
                                                     long fileSize);
}
