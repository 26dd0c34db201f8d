/*
 * Loads transfer settings from an XML file beside the application and keeps the list of items to
 * transfer inside that settings object. The list is either taken as saved or rebuilt from the
 * upload folder, the FTP listing or the network source folder, depending on the transfer mode.
 * ReadRMItemList can replace it from bare names, and CheckSettings tests connection and folders
 * and returns a numeric code. RunTransfer passes the settings and list to a new transfer object.
 * Every method reads and writes the same settings object, so a list reflects the mode in force
 * when it was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Transfer;
using System.Diagnostics;

namespace TORLATIX.ValvaRia.Transfer
{
   /// <summary>
   /// Console-side driver for a transfer: loads settings from ValvaRiaTransfer.xml next to the
   /// executable, builds the item list, validates folders and connection, and runs the transfer.
   /// </summary>
   public class Standalone
   {
      /// <summary>
      /// Full path of the settings XML file, set once in the constructor.
      /// </summary>
      private String m_xmlDefinition;
      private ValvaRiaTransferSettings m_transferSettings;
      private ValvaRiaTransfer m_transfer;
      /// <summary>
      /// Wired by InitializeBackgroundWorker; its DoWork handler calls m_transfer, which only
      /// RunTransfer assigns.
      /// </summary>
      private BackgroundWorker m_bWorker;

      public ValvaRiaTransferSettings TransferSettings
      {
         get { return m_transferSettings;  }
         set { m_transferSettings = value; }
      }
      /// <summary>
      /// Settings load first, so the saved item list decides whether a list has to be built from
      /// the current mode's source.
      /// </summary>
      public Standalone()
      {
         m_xmlDefinition = Path.Combine(Application.StartupPath, "ValvaRiaTransfer.xml");
         m_transferSettings = new ValvaRiaTransferSettings(m_xmlDefinition);

         if (m_transferSettings.ListOfTransferItems.Count == 0)
         {
            CreateListOfItems();
         }
      }

      /// <summary>
      /// Clears the current list and rebuilds it from plain names, with every item selected and no
      /// plan attached.
      /// </summary>
      public void ReadRMItemList(List<String> listOfItems)
      {
         String type = "", path = "";

         m_transferSettings.ListOfTransferItems.Clear();
         
         for (int i=0; i<listOfItems.Count; i++)
         { 
            // The presence of a dot decides the type: "Plans" becomes DIR and "a.txt" becomes
            // FILE.
            if (listOfItems[i].IndexOf(".") < 0)
               type = "DIR";
            else
               type = "FILE";

            // In both upload modes a DIR path is the source folder joined with the name, such as
            // source\Plans, while a FILE path is the source folder itself. In download mode every
            // item gets the remote folder. For any other mode, path is not reassigned, so it keeps
            // the previous item's value, or "" for the first item.
            switch (m_transferSettings.TransferMode)
            {
               case ValvaRiaTransferSettings.TransferModeEnum.UploadFtp:
                  if (type.Equals("DIR"))
                     path = Path.Combine(m_transferSettings.FtpUploadSourceDir, listOfItems[i]);
                  else
                     path = m_transferSettings.FtpUploadSourceDir;
                  break;
               case ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp:
                  path = m_transferSettings.FtpRemoteDir;                  
                  break;               
               case ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork:
                  if (type.Equals("DIR"))
                     path = Path.Combine(m_transferSettings.NetworkSourceDir, listOfItems[i]);
                  else
                     path = m_transferSettings.NetworkSourceDir;
                  break;
            }
            TransferItem ti = new TransferItem();
            ti.Selected = true;
            ti.Type = type;
            ti.Name = listOfItems[i];
            ti.Path = path;
            ti.PlanAttached = "";
            m_transferSettings.ListOfTransferItems.Add(ti);
         }            
      }

      /// <summary>
      /// Returns false without transferring when the list is empty; otherwise returns the outcome
      /// of StartTransfer.
      /// </summary>
      public Boolean RunTransfer()
      {
         // A fresh ValvaRiaTransfer is built on every run from the current settings and list.
         m_transfer = new ValvaRiaTransfer(m_transferSettings, (List<TransferItem>)null);

         if (m_transferSettings.ListOfTransferItems.Count > 0)
         {
            // No worker or event arguments are passed, so the transfer runs on the calling thread.
            if (m_transfer.StartTransfer(null, null))
            {
               // A shutdown is scheduled whether the transfer succeeded or failed, so it depends
               // only on the ShutDownPC setting.
               if (m_transferSettings.ShutDownPC)
               {
                  // The Windows shutdown tool is called with -s to power off and -t 30 for a 30
                  // second delay.
                  Process.Start("shutdown.exe", "-s -t 30");
               }
               return true;
            }
            else
            {
               if (m_transferSettings.ShutDownPC)
               {
                  Process.Start("shutdown.exe", "-s -t 30");
               }
               return false;
            }
         }
         else
            return false;
      }

      private void InitializeBackgroundWorker()
      {
         m_bWorker = new BackgroundWorker();

         m_bWorker.WorkerReportsProgress = true;
         m_bWorker.WorkerSupportsCancellation = true;

         m_bWorker.DoWork             += new DoWorkEventHandler(m_bWorker_DoWork);
         m_bWorker.ProgressChanged    += new ProgressChangedEventHandler(m_bWorker_ProgressChanged);
         m_bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bWorker_RunWorkerCompleted);
      }

      private void m_bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
      }

      private void m_bWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
      }

      /// <summary>
      /// Stores StartTransfer's result for RunWorkerCompleted and marks the run cancelled if
      /// cancellation was requested while it ran.
      /// </summary>
      private void m_bWorker_DoWork(object sender, DoWorkEventArgs e)
      {
         BackgroundWorker worker = sender as BackgroundWorker;

         e.Result = m_transfer.StartTransfer(worker, e);

         if (worker.CancellationPending)
         {
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Returns 0 when the settings are usable. Both FTP modes return codes from CheckFTPSettings,
      /// and every other mode is checked as a network transfer and returns 0 or 10.
      /// </summary>
      public Int32 CheckSettings()
      {
         if (m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadFtp ||
             m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp)
         {
            return CheckFTPSettings();
         }
         else
         {
            return CheckNetworkSettings();
         }
      }

      private Int32 CheckFTPSettings()
      {
         // Any nonzero result from the connection check is returned unchanged, so callers see
         // codes other than 1, 2 and 3 as well.
         Int32 result = m_transferSettings.CheckFTPConnection(m_transferSettings.FtpUsername, m_transferSettings.FtpPassword, m_transferSettings.FtpHostname);

         if (result == 0)
         {
            // An empty remote folder skips the directory change. A failed change returns 1 before
            // the local folders are checked.
            if (!m_transferSettings.FtpRemoteDir.Equals(""))
            {
               if(!m_transferSettings.FTPChangeRemoteDir(m_transferSettings.FtpRemoteDir))
               {
                  return 1;
               }
            }

            // Upload mode needs the local source folder and returns 2 if it is missing. Download
            // mode needs the local destination and returns 3.
            if (m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadFtp)
            {
               if (!m_transferSettings.CheckFolderExistence(m_transferSettings.FtpUploadSourceDir))
               {
                  return 2;
               }
               else
               {
                  return 0;
               }
            }
            else if (m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp)
            {
               if (!m_transferSettings.CheckFolderExistence(m_transferSettings.FtpDownloadDestDir))
               {
                  return 3;
               }
               else
               {
                  return 0;
               }
            }
            else
            {
               return 0;
            }
         }
         else
         {
            return result;
         }
      }

      private Int32 CheckNetworkSettings()
      {
         Boolean sourceFolderExists = m_transferSettings.CheckFolderExistence(m_transferSettings.NetworkSourceDir);
         Boolean destFolderExists = m_transferSettings.CheckFolderExistence(m_transferSettings.NetworkDestDir);

         // The non-short-circuit & does not matter here, since both checks have already run.
         // Either missing folder gives 10 without saying which one.
         if (sourceFolderExists & destFolderExists)
         {
            return 0;
         }
         else
         {
            return 10;
         }
      }

      /// <summary>
      /// Returns false for a mode with no list builder or a missing source folder; the result is
      /// not used by the constructor.
      /// </summary>
      private Boolean CreateListOfItems()
      {
         Boolean retValue = false;

         switch (m_transferSettings.TransferMode)
         {
            case ValvaRiaTransferSettings.TransferModeEnum.UploadFtp:
               retValue = CreateUploadList();
               break;
            case ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp:
               retValue = CreateDownloadList();
               break;
            case ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork:
               retValue = CreateNetworkList();
               break;
            default:
               break;
         }
         return retValue;
      }

      /// <summary>
      /// Lists only the top level of the upload source folder, with directories first and then
      /// files. It returns false and leaves the list untouched if the folder does not exist.
      /// </summary>
      private Boolean CreateUploadList()
      {
         List<TransferItem> list = new List<TransferItem>();
      
         DirectoryInfo di = new DirectoryInfo(m_transferSettings.FtpUploadSourceDir);
         if (!di.Exists)
            return false;
            
         foreach(DirectoryInfo dirs in di.GetDirectories())
         {
            TransferItem ti = new TransferItem();

            ti.Selected = true;
            ti.Type = "DIR";
            ti.Name = dirs.Name;
            // A DIR item's path is the subfolder itself, while a FILE item's path is its
            // containing folder, so the name must be joined to it for files.
            ti.Path = dirs.FullName;
            ti.PlanAttached = "";

            list.Add(ti);
         }

         foreach (FileInfo fiList in di.GetFiles())
         {
            TransferItem ti = new TransferItem();

            ti.Selected = true;
            ti.Type     = "FILE";
            ti.Name     = fiList.Name;
            ti.Path     = fiList.DirectoryName;
            ti.PlanAttached = "";

            list.Add(ti);
         }

         // The settings list is replaced with a new list, not filled in place.
         m_transferSettings.ListOfTransferItems = new List<TransferItem>(list);

         return true;
      }

      private Boolean CreateDownloadList()
      {
         List<TransferItem> list = new List<TransferItem>();
         
         // Each listing entry is expected in the form type;name.
         List<String> ftpListing = m_transferSettings.GetFTPDirectoryListing();
         
         for(int i=0; i < ftpListing.Count; i++)
         {
            TransferItem ti = new TransferItem();
            
            // "DIR;Plans" gives Type DIR and Name Plans. An entry must hold at least one ';' for
            // index 1 to exist.
            String[] fileType = ftpListing[i].Split(new String[] { ";" }, StringSplitOptions.None);

            ti.Selected = true;
            ti.Type = fileType[0];
            ti.Name = fileType[1];
            ti.Path = m_transferSettings.FtpRemoteDir;
            ti.PlanAttached = "";

            list.Add(ti);
         }

         // Items keep the remote folder as their path, matching ReadRMItemList's download case.
         m_transferSettings.ListOfTransferItems = new List<TransferItem>(list);  

         return true;
      }

      /// <summary>
      /// Builds the list the same way as CreateUploadList, but from the network source folder.
      /// </summary>
      private Boolean CreateNetworkList()
      {
         List<TransferItem> list = new List<TransferItem>();

         DirectoryInfo di = new DirectoryInfo(m_transferSettings.NetworkSourceDir);
         if (!di.Exists)
            return false;

         foreach (DirectoryInfo dirs in di.GetDirectories())
         {
            TransferItem ti = new TransferItem();

            ti.Selected = true;
            ti.Type = "DIR";
            ti.Name = dirs.Name;
            ti.Path = dirs.FullName;
            ti.PlanAttached = "";

            list.Add(ti);
         }

         foreach (FileInfo fiList in di.GetFiles())
         {
            TransferItem ti = new TransferItem();

            ti.Selected = true;
            ti.Type = "FILE";
            ti.Name = fiList.Name;
            ti.Path = fiList.DirectoryName;
            ti.PlanAttached = "";

            list.Add(ti);
         }

         m_transferSettings.ListOfTransferItems = new List<TransferItem>(list);

         return true;
      }
   }
}
