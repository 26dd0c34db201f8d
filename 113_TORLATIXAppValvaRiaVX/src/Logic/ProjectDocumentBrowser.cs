/*
 * Lets a user browse and edit the folder tree under a fixed root directory. It keeps one current
 * directory, lists its contents as FileSystemItem records, and copies, moves, renames, deletes,
 * creates and opens items there. Every item name from a caller is combined with the current
 * directory's path, so after SwitchCurrentDirectory all later operations work in the new folder.
 * Callers supply delegates that decide on overwrites and show errors, and an IOException on one
 * item of a batch is logged and reported without stopping the rest. Deleting also removes the
 * matching document record from the current project's user database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
  /// <summary>
  /// State is the fixed root plus a mutable current directory, which starts at the root and changes
  /// only through SwitchCurrentDirectory.
  /// </summary>
  internal class ProjectDocumentBrowser
  {
    private readonly ILogger _logger = Logger.Get<ProjectDocumentBrowser>(VXComponent.ValvaRiaVX);
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ProjectDocumentBrowser";

    /// <summary>
    /// Display name of the synthetic parent entry in listings; IsParentDirectoryName and
    /// GetParentDirectoryName both depend on this exact value.
    /// </summary>
    private const string ITEM_NAME_PARENT = "..";

    private readonly DirectoryInfo m_rootDirectory;
    private DirectoryInfo m_currentDirectory;

    /// <summary>
    /// The path is not checked here; if it does not exist, listings come back empty.
    /// </summary>
    public ProjectDocumentBrowser(string rootDirectoryPath)
    {
      m_rootDirectory = new DirectoryInfo(rootDirectoryPath);
      m_currentDirectory = m_rootDirectory;
    }

    public IEnumerable<FileSystemItem> GetCurrentDirectoryItems()
    {
      // A current directory that does not exist yields an empty listing instead of an exception,
      // for example after switching to a name that is not a folder.
      if (!m_currentDirectory.Exists)
        return new FileSystemItem[0];

      // The ".." entry appears only below the root, found by comparing full paths. With root
      // C:\Docs and current C:\Docs\A, the entry points to C:\Docs; at C:\Docs itself, none is
      // added.
      FileSystemItem[] parent = m_currentDirectory.FullName != m_rootDirectory.FullName ? new[] { ToFileSystemItem(m_currentDirectory.Parent, ITEM_NAME_PARENT) } : new FileSystemItem[0];
      IEnumerable<FileSystemItem> dirs = m_currentDirectory.GetDirectories().Select(info => ToFileSystemItem(info, info.Name));
      IEnumerable<FileSystemItem> files = m_currentDirectory.GetFiles().Select(info => ToFileSystemItem(info));
      // Listing order is parent entry, then subdirectories, then files; the Select projections run
      // only when the result is enumerated.
      return parent.Concat(dirs.Concat(files));
    }

    public void CopyFilesToCurrentDirectory(IEnumerable<string> filesToCopy, Func<string, bool> userConfirmsOverwritingItem, Action<string> showErrorToUser)
    {
      foreach (string currentFilePath in filesToCopy)
      {
        var fileInfo = new FileInfo(currentFilePath);
        // A missing source file is only logged; the user is not shown an error for it.
        if (!fileInfo.Exists)
        {
          _logger.Warning("Selected file not found for copying: {0}.", new object[] { currentFilePath });
          continue;
        }
        string destinationFilePath = Path.Combine(m_currentDirectory.FullName, fileInfo.Name);
        try
        {
          var currentFileInfoInDestination = new FileInfo(destinationFilePath);
          if (currentFileInfoInDestination.Exists)
          {
            // If the user declines, that file is skipped. Otherwise the existing target is deleted
            // first, because CopyTo without an overwrite flag throws when the target exists.
            if (!userConfirmsOverwritingItem(fileInfo.Name))
              continue;
            currentFileInfoInDestination.Delete();
          }
          fileInfo.CopyTo(destinationFilePath);
        }
        catch (IOException e)
        {
          // Only IOException is caught per file; other exception types leave the loop and abort
          // the remaining copies.
          _logger.Warning("Exception while copying file: {0}. Exception: {1}.", new object[] { currentFilePath, e });
          showErrorToUser(fileInfo.Name);
        }
      }
    }

    public void DeleteItems(IEnumerable<string> itemNames, Action<string> showErrorToUser)
    {
      foreach (string itemName in itemNames)
      {
        string itemPath = Path.Combine(m_currentDirectory.FullName, itemName);
        try
        {
          // Each name is tried first as a directory (deleted recursively) and then as a file;
          // itemExists records whether either was found.
          var directory = new DirectoryInfo(itemPath);
          bool itemExists = directory.Exists;
          if (directory.Exists)
          {
            directory.Delete(true);
          }
          var file = new FileInfo(itemPath);
          if (file.Exists)
          {
            itemExists = true;
            file.Delete();
          }
          // The database lookup uses the item's name and full path, and it runs even when nothing
          // was found on disk.
          var db = WCProject.CurrentProject.UserDatabase;
          db.Delete((BaseObjects)db.FindDocuByNameAndPath(itemName, itemPath));

          if (!itemExists)
            _logger.Warning("Selected item to be deleted does not exist: {0}.", new object[] { itemPath });
        }
        catch (IOException e)
        {
          _logger.Warning("Exception while deleting item: {0}. Exception: {1}.", new object[] { itemPath, e });
          showErrorToUser(itemName);
        }
      }
    }

    public void CreateDirectory(string directoryName)
    {
      // Exceptions here are not caught and reach the caller.
      m_currentDirectory.CreateSubdirectory(directoryName);
    }

    public bool IsDirectory(string itemName)
    {
      return Directory.Exists(Path.Combine(m_currentDirectory.FullName, itemName));
    }

    public bool IsParentDirectoryName(string itemName)
    {
      return itemName == ITEM_NAME_PARENT;
    }

    public void SwitchCurrentDirectory(string directoryName)
    {
      // No existence check is made; passing ".." climbs one level, because DirectoryInfo resolves
      // the combined path.
      string newDirectoryPath = Path.Combine(m_currentDirectory.FullName, directoryName);
      m_currentDirectory = new DirectoryInfo(newDirectoryPath);
    }

    public void OpenFileBySystem(string fileName, Action<string> showErrorToUser)
    {
      string fileToOpenPath = Path.Combine(m_currentDirectory.FullName, fileName);
      try
      {
        // Process.Start with a file path asks the operating system to open it with its associated
        // application; every exception type is caught here, not only IOException.
        Process.Start(fileToOpenPath);
      }
      catch (Exception e)
      {
        _logger.Warning("Exception while opening file by system: {0}. Exception: {1}.", new object[] { fileToOpenPath, e });
        showErrorToUser(fileName);
      }
    }

    private static FileSystemItem ToFileSystemItem(FileInfo info)
    {
      // Size is formatted by the ToSizeString extension, and the type label is translated under
      // this class's name.
      return new FileSystemItem()
      {
        Name = info.Name,
        Extension = info.Extension,
        FullPath = info.FullName,
        ItemType = FileSystemItemType.File,
        ItemTypeToDisplay = Translation.Txt(CLASS_NAME, "ItemTypeFile", "File"),
        LastModifiedDate = info.LastWriteTime.ToString(),
        Size = info.Length.ToSizeString()
      };
    }

    private static FileSystemItem ToFileSystemItem(DirectoryInfo info, string nameForDisplay)
    {
      // The displayed name is passed in so the parent entry can show ".." instead of the folder's
      // real name; directories carry no size.
      return new FileSystemItem()
      {
        Name = nameForDisplay,
        Extension = info.Extension,
        FullPath = info.FullName,
        ItemType = FileSystemItemType.Directory,
        ItemTypeToDisplay = Translation.Txt(CLASS_NAME, "ItemTypeDirectory", "Folder"),
        LastModifiedDate = info.LastWriteTime.ToString(),
        Size = null
      };
    }

    public void MoveItems(IEnumerable<string> itemNamesToMove, string targetDirectoryName, Func<string, bool> userConfirmsOverwritingItem, Action<string> showErrorToUser)
    {
      // The target folder is resolved relative to the current directory; if it is missing, the
      // whole batch returns silently, with no log entry and no error shown.
      var targetDirectory = new DirectoryInfo(Path.Combine(m_currentDirectory.FullName, targetDirectoryName));
      if (!targetDirectory.Exists)
        return;

      foreach (string currentItemName in itemNamesToMove)
      {
        string currentItemPath = Path.Combine(m_currentDirectory.FullName, currentItemName);
        string destinationPath = Path.Combine(targetDirectory.FullName, currentItemName);
        try
        {
          // The overwrite lambdas capture this per-item copy, so each prompt names the item being
          // moved.
          string currentItemName1 = currentItemName;
          var directoryInfo = new DirectoryInfo(currentItemPath);
          if (directoryInfo.Exists)
          {
            // Directories are checked before files, and continue skips the file branch after a
            // directory move.
            MoveDirectory(directoryInfo, destinationPath, () => userConfirmsOverwritingItem(currentItemName1));
            continue;
          }

          var fileInfo = new FileInfo(currentItemPath);
          if (fileInfo.Exists)
          {
            MoveFile(fileInfo, destinationPath, () => userConfirmsOverwritingItem(currentItemName1));
            continue;
          }
          else
          {
            _logger.Warning("Selected item not found for move: {0}.", new object[] { currentItemPath });
          } 
        }
        catch (IOException e)
        {
          _logger.Warning("Exception while copying file: {0}. Exception: {1}.", new object[] { currentItemPath, e });
          showErrorToUser(currentItemName);
        }
      }
    }

    private static void MoveFile(FileInfo fileInfo, string destinationPath, Func<bool> userConfirmsOverwritingItem)
    {
      var destinationFilePath = new FileInfo(destinationPath);
      // If the user declines, the source stays in place. Otherwise the existing target is deleted,
      // because MoveTo throws when the destination exists.
      if (destinationFilePath.Exists)
      {
        if (!userConfirmsOverwritingItem())
          return;
        destinationFilePath.Delete();
      }
      fileInfo.MoveTo(destinationPath);
    }

    private static void MoveDirectory(DirectoryInfo dirInfo, string destinationPath, Func<bool> userConfirmsOverwritingItem)
    {
      var destinationDirPath = new DirectoryInfo(destinationPath);
      // An existing destination folder is deleted recursively before the move, so its old contents
      // are replaced, not merged.
      if (destinationDirPath.Exists)
      {
        if (!userConfirmsOverwritingItem())
          return;
        destinationDirPath.Delete(true);
      }
      dirInfo.MoveTo(destinationPath);
    }

    public void Rename(string itemName, string newItemName, Func<string, bool> userConfirmsOverwritingItem, Action<string> showErrorToUser)
    {
      // A rename is a move within the current directory, and it uses the same overwrite prompt and
      // error handling as MoveItems.
      string currentItemPath = Path.Combine(m_currentDirectory.FullName, itemName);
      string newItemPath = Path.Combine(m_currentDirectory.FullName, newItemName);
      try
      {
        var directoryInfo = new DirectoryInfo(currentItemPath);
        if (directoryInfo.Exists)
        {
          MoveDirectory(directoryInfo, newItemPath, () => userConfirmsOverwritingItem(itemName));
          return;
        }

        var fileInfo = new FileInfo(currentItemPath);
        if (fileInfo.Exists)
        {
          MoveFile(fileInfo, newItemPath, () => userConfirmsOverwritingItem(itemName));
          return;
        }

        _logger.Warning("Selected item not found for move: {0}.", new object[] { currentItemPath });
      }
      catch (IOException e)
      {
        _logger.Warning("Exception while copying file: {0}. Exception: {1}.", new object[] { currentItemPath, e });
        showErrorToUser(itemName);
      }
    }

    public string GetParentDirectoryName()
    {
      return ITEM_NAME_PARENT;
    }

    public string GetCurrentDirectoryName()
    {
      // Returns only the last segment of the current directory's path, not the full path.
      return m_currentDirectory.Name;
    }
  }
}
