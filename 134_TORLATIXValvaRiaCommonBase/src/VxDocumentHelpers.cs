/*
 * Keeps document records and media folders in step with a project file structure. AddDocumentToDb
 * stages an insert or update of a DOCU row and leaves saving to the caller, while DeleteDocument
 * marks a row deleted, saves the context at once, and then sends an update message for the owning
 * section or node. GetDirectoryForMedia and GetAbsoluteDocumentPath translate media types and
 * stored paths into folders under the V9FileStructure.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.CommonBase
{
    public class VxDocumentHelpers
    {
        private static readonly ILogger _logger = Logger.Get<VxDocumentHelpers>(VXComponent.Win_CommonBase);

        /// <summary>
        /// PI or SP media types map to picture folders and CLI types to video folders. Any other
        /// type, or an object type other than section/lateral or node, gives an empty string.
        /// </summary>
        public static string GetDirectoryForMedia(IObservationMedia media, V9FileStructure fileStructure)
        {
            if (media.OMM_Type.StartsWith("PI") || media.OMM_Type.StartsWith("SP"))
            {
                if (media.Type == ObjectType.SectionOrLateral)
                {
                    return fileStructure.PictureSecPath;
                }
                else if (media.Type == ObjectType.Node)
                {
                    return fileStructure.PictureNodPath;
                }
            }
            else if (media.OMM_Type.StartsWith("CLI"))
            {
                if (media.Type == ObjectType.SectionOrLateral)
                {
                    return fileStructure.VideoSecPath;
                }
                else if (media.Type == ObjectType.Node)
                {
                    return fileStructure.VideoNodPath;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// When no type is passed, it is derived from the destination file's extension. The only
        /// failure path, an empty owner id, is logged as an error and not thrown.
        /// </summary>
        public static void AddDocumentToDb(string destinationFile, string tableName, WCUSEREntities dbContext, Guid documentOwnerId, string sourceFileName = null, string type = null)
        {
            if (string.IsNullOrEmpty(type))
            {
                type = DocumentHelpers.GetDocumentTypeFromExtension(destinationFile);
            }

            var savedSuccessfully = SaveDocumentToDatabase(destinationFile, tableName, type, sourceFileName,
                        documentOwnerId, dbContext);
            if (!savedSuccessfully)
            {
                _logger.Error("Could not add Docu to DB!");
            }
        }

        /// <summary>
        /// Sends no message for an empty owner id or for a table other than SECTION or NODE. Both
        /// branches spread the UPDATE_OBJECTDOCU_SECTION message with the looked-up entity, which
        /// is null if no row matches.
        /// </summary>
        public static void NotifyMainObjectDocumentsChanges(string tableName, WCUSEREntities dbContext, Guid documentOwnerId)
        {
            if (documentOwnerId == Guid.Empty)
            {
                return;
            }

            if (tableName == "SECTION")
            {
                Messaging.SpreadMessage(null, Messages.UPDATE_OBJECTDOCU_SECTION, dbContext.SECTION.FirstOrDefault(t => t.OBJ_PK == documentOwnerId));
            }
            else if (tableName == "NODE")
            {
                Messaging.SpreadMessage(null, Messages.UPDATE_OBJECTDOCU_SECTION, dbContext.NODE.FirstOrDefault(t => t.OBJ_PK == documentOwnerId));
            }
        }

        /// <summary>
        /// Only JOB documents use the source file name as description; otherwise, or when it is
        /// empty, the destination name without extension is used, so "C:\x\report.pdf" on NODE
        /// gives "report".
        /// </summary>
        private static bool SaveDocumentToDatabase(string destinationFile, string tableName, string type, string sourceFileNameForDescription, Guid documentOwnerId, WCUSEREntities dbContext)
        {
            if (documentOwnerId == Guid.Empty)
            {
                return false;
            }

            var description = tableName == "JOB" ? sourceFileNameForDescription : string.Empty;
            if (string.IsNullOrEmpty(description))
            {
                description = Path.GetFileNameWithoutExtension(destinationFile);
            }

            // for filename we have to use the destination filename in case this is an edit operation working on a temp dir
            var tableDirPk = DataDescriptor.Instance.GetTableId(tableName);
            // The lookup reuses a non-deleted row with the same table, owner, type and file name
            // compared case-insensitively, so replacing a document updates its row instead of
            // adding a second one.
            var docFileName = Path.GetFileName(destinationFile);
            // Check if entry already exists: Can be in case we replace an existing document
            var dbEntry = dbContext.DOCU.FirstOrDefault(doc => doc.DOC_TableDir_REF == tableDirPk && doc.DOC_Record_REF == documentOwnerId && doc.DOC_Type == type
                                                               && doc.DOC_FileName != null && doc.DOC_FileName.Equals(docFileName, StringComparison.OrdinalIgnoreCase) && doc.DOC_Deleted == null);
            if (dbEntry == null)
            {
                // The new row is only added to the context and reaches the database at the
                // caller's next SaveChanges.
                dbEntry = new DOCU {DOC_PK = Guid.NewGuid()};
                dbContext.DOCU.AddObject(dbEntry);
                _logger.Info($"Document {docFileName} was added to DB (DOC_PK: {dbEntry.DOC_PK})");
            }
            else
            {
                _logger.Info($"Document {docFileName} was update in DB (DOC_PK: {dbEntry.DOC_PK})");
            }

            // Every field is overwritten, so an updated row also gets fresh creation date and
            // time.
            dbEntry.DOC_Record_REF = documentOwnerId;
            dbEntry.DOC_Description = description;
            dbEntry.DOC_TableDir_REF = tableDirPk;
            // DOC_CreationDate holds today's date only; DOC_CreationTime holds the full current
            // timestamp.
            dbEntry.DOC_CreationDate = DateTime.Today;
            dbEntry.DOC_CreationTime = DateTime.Now;
            dbEntry.DOC_Type = type;
            dbEntry.DOC_FileName = docFileName;
            // Stores the full destination path, file name included.
            dbEntry.DOC_FilePath = destinationFile;

            // Attention: We must not call WCUSEREntities.SaveChanges() here, because it save all open changes which we do not want.

            return true;
        }

        /// <summary>
        /// Deletion is soft: the row keeps existing with DOC_Deleted set. documentId must exist,
        /// since the row is used without a null check, and SaveChanges commits every pending change
        /// in the context, not only this one.
        /// </summary>
        public static void DeleteDocument(WCUSEREntities dbContext, string tableName, Guid documentId)
        {
            var doc = dbContext.DOCU.FirstOrDefault(t => t.DOC_PK == documentId);

            doc.DOC_Deleted = DateTime.Now;
            dbContext.SaveChanges(false);

            // Rows without an owner reference trigger no message.
            if (doc.DOC_Record_REF != null)
            {
                NotifyMainObjectDocumentsChanges(tableName, dbContext, doc.DOC_Record_REF.Value);
            }
        }

        public static string GetAbsoluteDocumentPath(DOCU doc, V9FileStructure fileStructure)
        {
            // CleverScan pictures store a path relative to the module's CleverScan folder.
            if (doc.DOC_Type == "DOC_PIC_CS")
            {
                return Path.Combine(fileStructure.ModuleCleverScanPath, doc.DOC_FilePath);
            }
            // A stored path that ends with the file name and contains Misc\Docu\ is rebased from
            // that segment onto Root. For example, "D:\old\Misc\Docu\a.pdf" becomes
            // Root\Misc\Docu\a.pdf.
            if (doc.DOC_FilePath != null && doc.DOC_FilePath.EndsWith(doc.DOC_FileName) && doc.DOC_FilePath.ContainsCaseLess(@"Misc\Docu\"))
            {
                // If DOC_FilePath contains IntPath should be build with fileStructure.Root
                var relativePath = doc.DOC_FilePath.Substring(doc.DOC_FilePath.IndexOf(@"Misc\Docu\", StringComparison.OrdinalIgnoreCase));
                return Path.Combine(fileStructure.Root, relativePath);
            } 
            if (doc.DOC_FilePath != null)
            {
                // A drive-letter path such as "C:\docs" or a UNC path is treated as absolute and
                // gives "C:\docs\a.pdf". A relative one such as "Misc\Other" becomes
                // Root\Misc\Other\a.pdf.
                return (doc.DOC_FilePath.Substring(1, 1) == ":" || doc.DOC_FilePath.StartsWith(@"\\")) 
                    ? Path.Combine(doc.DOC_FilePath, doc.DOC_FileName) 
                    : Path.Combine(fileStructure.Root, doc.DOC_FilePath, doc.DOC_FileName);
            }
            
            // With no stored path, the file is expected in the general Misc\Docu folder.
            return Path.Combine(fileStructure.MiscDocuPath, doc.DOC_FileName);
        }
    }
}
