/*
 * Converts media, documents and mapped row data from the v8 source into the new file structure and
 * the user database. Scan and video files are matched to observations, and each scan name is given
 * one Guid in m_scanMedias, so its files are copied only once however many observations refer to
 * it. Loose files and the pictures listed in the project ini become Docu records and are copied.
 * When m_createCopyBatch is set, the copy steps are written as xcopy lines to m_mediaLogger and no
 * files are copied. The row helpers fetch mapping rows by "srcTable.dstTable" and copy them onto
 * statistics, history, existing objects and nodes; nodes are cached in m_nodes. Conversion errors
 * are caught and passed to WriteErrorText, so one bad record does not stop the run.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.Entity;
using System.Windows.Forms;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        #region Videos

        /// <summary>
        /// Reads the scan path from column v8Origin of the current reader row. With "SCA" the scan
        /// name is the path's directory; with "LSC" it is the bare file name. For example,
        /// "D:\S\x\s1.lsc" gives "D:\S\x" under SCA and "s1" under LSC, with extension ".lsc" in
        /// both cases. Any other type leaves the scan name null, so nothing is done.
        /// </summary>
        private void ConvertScanFiles(string defaultType, string v8Origin, BaseReader reader, BaseObjects observation, string mediaSubDir, string mediaPrefix, string laserScanFromVideo = null)
        {
            // Declared outside the try so that the catch can report the media object being built;
            // it is still null if the failure happens before that object exists.
            BaseObjects op_master = null;

            try
            {
                string scanPath = (string)reader.GetValue(v8Origin);
                if (!string.IsNullOrEmpty(scanPath))
                {
                    string scanName = null;
                    string searchFileName = null;
                    string searchFileExt = null;
                    switch (defaultType)
                    {
                        case "SCA":
                            {
                                scanName = Path.GetDirectoryName(scanPath);
                                searchFileName = Path.GetFileName(scanPath);
                                searchFileExt = Path.GetExtension(scanPath);
                            }
                            break;

                        case "LSC":
                            {
                                scanName = Path.GetFileNameWithoutExtension(scanPath);
                                searchFileName = Path.GetFileName(scanPath);
                                searchFileExt = Path.GetExtension(scanPath);
                            }
                            break;
                    }


                    if (!string.IsNullOrEmpty(scanName))
                    {
                        bool newScanMedia = false;
                        // A scan name seen before reuses its Guid, so every observation of one
                        // scan points to the same media folder. On first sight, laserScanFromVideo
                        // is used if given (it must parse as a Guid, or the exception goes to the
                        // catch); otherwise a fresh Guid is made.
                        Guid prefix = m_scanMedias.ContainsKey(scanName) ? m_scanMedias[scanName] : 
                            (!string.IsNullOrEmpty(laserScanFromVideo) ? new Guid(laserScanFromVideo) : Guid.NewGuid());
                        // True only on the first sighting of a scan name; the file copying further
                        // down depends on this, so files are copied once per scan.
                        newScanMedia = !m_scanMedias.ContainsKey(scanName);
                        if (newScanMedia)
                            m_scanMedias.Add(scanName, prefix);

                        // Builds the folder name "<mediaPrefix>_<guid>" and passes it through
                        // GetValidFolderAndFilename. The result is the stored OMM_FilePath and
                        // also the target subfolder for the copy.
                        string mediaFolder = V9FileStructure.GetValidFolderAndFilename(mediaPrefix + "_" + prefix.ToString());
                        BaseObjects media_master = null;
                        // Matches the exact runtime type with Equals, so a subclass of
                        // SecObservation or NodeObservation does not match. In that case
                        // media_master stays null.
                        if (observation.GetType().Equals(typeof(SecObservation)))
                        {
                            op_master = ((SecObservation)observation).NewMultiMediaFile(searchFileName, defaultType, false);
                            media_master = op_master;
                        }
                        else if (observation.GetType().Equals(typeof(NodeObservation)))
                        {
                            op_master = ((NodeObservation)observation).NewMultiMediaFile(searchFileName, defaultType, false);
                            media_master = op_master;
                        }
                        // Only a newly created media record is filled and inserted; a record that
                        // NewMultiMediaFile returns as existing is left as it is.
                        if (BaseObjects.IsNew(media_master))
                        {
                            media_master["OMM_Key"] = scanPath;
                            media_master["OMM_FilePath"] = mediaFolder;
                            if (defaultType == "LSC")
                            {
                                // Only LSC records get a file name, made of the media folder name
                                // plus the source extension, e.g. "<prefix>_<guid>.lsc".
                                media_master["OMM_FileName"] = mediaFolder + searchFileExt;
                            }
                            if (!string.IsNullOrEmpty(searchFileExt))
                            {
                                // Drops the leading dot and upper-cases the extension, so ".lsc"
                                // becomes "LSC".
                                media_master["OMM_FileType"] = searchFileExt.Substring(1).ToUpperInvariant();
                            }
                            m_userDatabase.Insert(media_master);
                        }

                        if (newScanMedia)
                        {
                            string copyParams;
                            string path;
                            string searchPath = null, v9VidePath = null, searchFileWithoutExt = null;
                            // Chooses the source and target of the copy. SCA searches
                            // m_v8ScanExplorer\<scanName> for all files, recursively, into
                            // ModuleScanExPath. LSC searches m_v8VideoPath for "<scanName>.*" into
                            // VideoSecPath.
                            switch (defaultType)
                            {
                                case "SCA":
                                    {
                                        searchPath = Path.Combine(m_v8ScanExplorer, scanName);
                                        v9VidePath = Path.Combine(m_v9FileStructure.ModuleScanExPath, mediaFolder);
                                        searchFileWithoutExt = "*";
                                    }
                                    break;

                                case "LSC":
                                    {
                                        searchPath = m_v8VideoPath;
                                        v9VidePath = Path.Combine(m_v9FileStructure.VideoSecPath, mediaFolder);
                                        searchFileWithoutExt = scanName;
                                    }
                                    break;
                            }

                            // Runs at most two passes. After the first pass, an LSC scan that has
                            // a folder of the same name beside it gets a second pass over that
                            // folder with pattern "*". defaultType is set to null for that pass,
                            // so files are copied instead of only creating directories, and the
                            // next check breaks the loop. If the search path does not exist, no
                            // pass runs.
                            while (Directory.Exists(searchPath))
                            {
                                foreach (string file in Directory.GetFiles(searchPath, searchFileWithoutExt + ".*",
                                    System.IO.SearchOption.AllDirectories))
                                {
                                    // Gives the file's subdirectory relative to the search root.
                                    // For example, root "C:\S\a" and file "C:\S\a\sub\p.jpg" give
                                    // "\sub\p.jpg", then "\sub", then "sub". Files at the top
                                    // level give "".
                                    path = Path.GetDirectoryName(file.Replace(searchPath, "")).Trim(new char[] { '\\' });
                                    if (defaultType == "LSC")
                                    {
                                        // In the first LSC pass the matching files are not copied;
                                        // only the matching target directory is created under the
                                        // media folder.
                                        CoreLib.CreateDirectory(Path.Combine(v9VidePath, path));
                                    }
                                    else if (m_createCopyBatch)
                                    {
                                        // The batch line targets the file name without extension
                                        // plus ".*", so xcopy keeps the source extension and
                                        // treats the target as a file, not a directory.
                                        copyParams = "xcopy /F /Y \"" + Path.Combine(searchPath, file) + "\" \"" + Path.Combine(v9VidePath, path, Path.GetFileNameWithoutExtension(file)) + ".*\"";
                                        m_mediaLogger.WriteText(copyParams);
                                        m_mediaLogger.WriteNewLine();
                                    }
                                    else
                                    {
                                        // Copies with the same relative subdirectory and file name
                                        // under the target media folder.
                                        CoreLib.CopyFileUI(Path.Combine(searchPath, file), Path.Combine(v9VidePath, path, Path.GetFileName(file)));
                                    }
                                }

                                // Sonderbehandlung von lsc-Dateien
                                // extrahierte Videodateien
                                if (defaultType == "LSC" && Directory.Exists(Path.Combine(searchPath, searchFileWithoutExt)))
                                {
                                    // Moves to the extracted-video folder
                                    // "<m_v8VideoPath>\<scanName>" and copies all of its files,
                                    // recursively, into the same media folder.
                                    searchPath = Path.Combine(m_v8VideoPath, searchFileWithoutExt);
                                    v9VidePath = Path.Combine(m_v9FileStructure.VideoSecPath, mediaFolder);
                                    searchFileWithoutExt = "*";
                                    defaultType = null;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged with the media record, if any; the scan loop of the caller
                // goes on.
                WriteErrorText("ConvertOtherMediaFile()", op_master, m_userDatabase.CurrentState, exception, null);
            }
        }

        #endregion

        #region Others
        /// <summary>
        /// Copies every file directly in srcPath to dstPath; subfolders are not searched. If
        /// createDocuEntry is set, each file also gets a Docu record. A missing srcPath does
        /// nothing and prints no progress message.
        /// </summary>
        private void ConvertOtherFiles(string srcPath, string fileType, string dstPath, string mediaPrefix, bool createDocuEntry = true)
        {
            if (Directory.Exists(srcPath))
            {
                ProgressMessage("Copying Files...", Color.Black, FontStyle.Regular);
                foreach (string mediaFile in Directory.GetFiles(srcPath, "*.*"))
                {
                    ProgressNumber(".");
                    string fileWithExt = Path.GetFileName(mediaFile);
                    string fileExt = Path.GetExtension(fileWithExt);
                    // Despite its name, this variable holds the full file name with extension, so
                    // both the Docu name and the copied file name keep the extension.
                    string fileWithoutExt = fileWithExt;

                    if (createDocuEntry)
                    {
                        // NewDocu is given m_seekFirst. Only a document it returns as new is
                        // filled in; for an existing one, the file is still copied below.
                        Docu doc = m_userDatabase.NewDocu(fileWithoutExt, null, fileType, m_seekFirst);
                        if (BaseObjects.IsNew(doc))
                        {
                            // The key is the file name without extension; "plan.pdf" gives key
                            // "plan" and, in the next step, file type "PDF".
                            doc.Data.DOC_Key = CoreLib.ToString(Path.GetFileNameWithoutExtension(fileWithExt), 50);
                            if (!string.IsNullOrEmpty(fileExt))
                            {
                                doc.Data.DOC_FileType = fileExt.ToUpperInvariant().Substring(1);
                            }
                            doc.Data.DOC_Version = "1.0.0.0";
                            doc.Data.DOC_CreationDate = DateTime.Today;
                            doc.Data.DOC_CreationTime = DateTime.Now;
                            doc.Data.DOC_Source = "ValvaRia v8";
                            doc.Data.DOC_Creator = "Converter";
                            m_userDatabase.Insert(doc);
                            // The document is inserted first and then its project link from
                            // AddDocument. Both are committed right away, so each file's records
                            // persist on their own even if a later file fails.
                            m_userDatabase.Insert(m_project.AddDocument(doc, false));
                            m_userDatabase.Commit(true);
                        }
                    }

                    if (m_createCopyBatch)
                    {
                        // In batch mode the xcopy line goes to the media log and no file is
                        // copied; the "\*" target makes xcopy treat dstPath as a folder.
                        string copyParams = "xcopy /F /Y \"" + mediaFile + "\" \"" + dstPath + "\\*\"";
                        m_mediaLogger.WriteText(copyParams);
                        m_mediaLogger.WriteNewLine();
                    }
                    else
                    {
                        CoreLib.CopyFileUI(mediaFile, Path.Combine(dstPath, fileWithoutExt));
                    }
                }
                ProgressMessage("\n", Color.Black, FontStyle.Regular);
            }
        }
        /// <summary>
        /// Reads the picture list from the ini file, which must hold three lines per picture in a
        /// fixed order: "[Picture...", "File=...", "Title=...". Entries whose lines are out of this
        /// order, whose file is missing, or that are cut off by the end of file are skipped.
        /// </summary>
        private void ConvertProjectPictureFiles(string srcPath, string fileType, string dstPath, string iniFile)
        {
            if (File.Exists(iniFile))
            {
                ProgressMessage("Copying Project Picture Files...", Color.Black, FontStyle.Regular);

                // The target folder is created before the first copy or xcopy line refers to it.
                CoreLib.CreateDirectory(dstPath, true);
                string section;
                string imgFileLine;
                string imgFile;
                string imgTitleLine;
                // The reader is disposed when the loop ends, which closes the ini file.
                using (StreamReader iniReader = File.OpenText(iniFile))
                while (!iniReader.EndOfStream)
                {
                    ProgressNumber(".");
                    section = iniReader.ReadLine();
                    // Each EndOfStream check requires another line to follow; a Title line may be
                    // the last line of the file.
                    if (!iniReader.EndOfStream && section.StartsWith("[Picture"))
                    {
                        imgFileLine = iniReader.ReadLine();
                        // The image path is built before the "File=" prefix is checked. The text
                        // after "=" is joined to srcPath, so "File=a.jpg" gives "<srcPath>\a.jpg".
                        imgFile = Path.Combine(srcPath, CoreLib.PartOf(2, imgFileLine, "=", true));
                        if (!iniReader.EndOfStream && imgFileLine.StartsWith("File=") && File.Exists(imgFile))
                        {
                            imgTitleLine = iniReader.ReadLine();
                            // ReadLine returns null at end of file; this check is what lets a
                            // final Title line be read safely.
                            if (imgTitleLine != null && imgTitleLine.StartsWith("Title="))
                            {
                                Docu doc = m_userDatabase.NewDocu(Path.GetFileName(imgFile), null, fileType, m_seekFirst);
                                if (BaseObjects.IsNew(doc))
                                {
                                    doc.Data.DOC_Key = CoreLib.ToString(Path.GetFileNameWithoutExtension(imgFile), 50);
                                    // The file type is set only when the file has an extension.
                                    string imgExt = Path.GetExtension(imgFile);
                                    if (!string.IsNullOrEmpty(imgExt))
                                    {
                                        // Unlike ConvertOtherFiles, the extension is stored as it
                                        // appears in the file name, without upper-casing; ".JPG"
                                        // stays "JPG" and ".jpg" stays "jpg".
                                        doc.Data.DOC_FileType = imgExt.Substring(1);
                                    }
                                    // The fixed table-directory Guid, together with the project
                                    // key as the record reference, attaches the picture document
                                    // to the project record.
                                    doc.Data.DOC_TableDir_REF = new Guid("05C88654-22B8-49E1-A63A-6E52C5F2833E");
                                    doc.Data.DOC_Record_REF = m_project.PrimaryKey;
                                    doc.Data.DOC_Version = "1.0.0.0";
                                    // The Title text after "=" becomes the document description,
                                    // e.g. "Title=Overview" gives "Overview".
                                    doc.Data.DOC_Description = CoreLib.PartOf(2, imgTitleLine, "=", true);
                                    doc.Data.DOC_CreationDate = DateTime.Today;
                                    doc.Data.DOC_CreationTime = DateTime.Now;
                                    // The source path is stored, passed through CoreLib.ToString
                                    // with 255 as its second argument.
                                    doc.Data.DOC_FilePath = CoreLib.ToString(imgFile, 255);
                                    doc.Data.DOC_Source = "ValvaRia v8";
                                    doc.Data.DOC_Creator = "Converter";

                                    m_userDatabase.Insert(doc);
                                    // Committed per picture, so pictures already read stay saved
                                    // if a later entry throws.
                                    m_userDatabase.Commit(true);
                                }

                                if (m_createCopyBatch)
                                {
                                    string copyParams = "xcopy /F /Y \"" + imgFile + "\" \"" + dstPath + "\\*\"";
                                    m_mediaLogger.WriteText(copyParams);
                                    m_mediaLogger.WriteNewLine();
                                }
                                else
                                {
                                    CoreLib.CopyFileUI(imgFile, Path.Combine(dstPath, Path.GetFileName(imgFile)));
                                }
                            }
                        }
                    }
                }
                ProgressMessage("\n", Color.Black, FontStyle.Regular);
            }
        }
        #endregion
        #region DB and Data

        /// <summary>
        /// Creates one statistics record under a SecInspection or NodeInspection, filled from the
        /// "srcTable.dstTable" mapping. If there is no mapping, no record is created.
        /// </summary>
        private void ConvertStatistic(string srcTable, string dstTable, string defaultType, BaseReader reader, BaseObjects inspection)
        {
            BaseObjects op = null;

            try
            {
                DataRow[] rows = m_mapping.MappedRows(srcTable + "." + dstTable);
                if (rows.Length > 0)
                {
                    BaseObjects statistics = null;
                    // Exact type matches; any other inspection type leaves statistics null and
                    // nothing is inserted.
                    if (inspection.GetType().Equals(typeof(SecInspection)))
                    {
                        SecStatistics st = ((SecInspection)inspection).NewStatistics(defaultType);
                        statistics = st;
                        op = st;
                    }
                    else if (inspection.GetType().Equals(typeof(NodeInspection)))
                    {
                        NodeStatistics st = ((NodeInspection)inspection).NewStatistics(defaultType);
                        statistics = st;
                        op = st;
                    }

                    if (BaseObjects.IsNew(statistics))
                    {
                        // CopyRow returns how many values it copied. A record with zero copied
                        // values is not inserted, so empty statistics rows are not stored.
                        if (CopyRow(statistics, null, rows, reader) > 0)
                        {
                            m_userDatabase.Insert(statistics);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                WriteErrorText("ConvertStatistic()", op, m_userDatabase.CurrentState, exception, null);
            }
        }

        /// <summary>
        /// Adds one history entry dated today to a Project, Section or Node, using the mapping
        /// "&lt;srcTable&gt;.HISTORY". The whole step is skipped unless m_createObjectHistory is
        /// set.
        /// </summary>
        private void CreateHistory(string srcTable, string defaultType, BaseReader reader, BaseObjects parent)
        {
            // create History only if at lease one entry exists
            if (m_createObjectHistory)
            {
                BaseObjects op = null;

                try
                {
                    DataRow[] rows = m_mapping.MappedRows(srcTable + ".HISTORY");
                    if (rows.Length > 0)
                    {
                        BaseObjects history = null;
                        // Exact type checks, as in ConvertStatistic; a parent of any other type
                        // gets no history.
                        if (parent.GetType().Equals(typeof(Project)))
                        {
                            ProjectHistory prjHist = ((Project)parent).NewHistory(null, defaultType, null, DateTime.Today, m_seekFirst);
                            history = prjHist;
                            op = prjHist;
                        }
                        else if (parent.GetType().Equals(typeof(Section)))
                        {
                            SecHistory secHist = ((Section)parent).NewHistory(null, defaultType, null, DateTime.Today, m_seekFirst);
                            history = secHist;
                            op = secHist;
                        }
                        else if (parent.GetType().Equals(typeof(Node)))
                        {
                            NodeHistory nodeHist = ((Node)parent).NewHistory(null, defaultType, null, DateTime.Today, m_seekFirst);
                            history = nodeHist;
                            op = nodeHist;
                        }

                        if (BaseObjects.IsNew(history))
                        {
                            // The entry is inserted only when at least one mapped value was copied
                            // into it.
                            if (CopyRow(history, null, rows, reader) > 0)
                            {
                                m_userDatabase.Insert(history);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    WriteErrorText("CreateHistory()", op, m_userDatabase.CurrentState, exception, null);
                }
            }
        }

        /// <summary>
        /// Copies mapped values from the current reader row onto an existing parent object instead
        /// of creating a new one. It has the same steps as ConvertDown; only the logged method name
        /// differs.
        /// </summary>
        private void ConvertUp(string srcTable, string dstTable, BaseReader reader, BaseObjects parent)
        {
            if (BaseObjects.IsValid(parent))
            {
                BaseObjects op = parent;

                try
                {
                    DataRow[] rows = m_mapping.MappedRows(srcTable + "." + dstTable);

                    if (rows.Length > 0)
                    {
                        // Values are written onto the object in place; a database Update follows
                        // only when something was copied.
                        if (CopyRow(parent, null, rows, reader) > 0)
                        {
                            // An object still marked Insertable is not updated here; only an
                            // object that is no longer insertable gets an Update call.
                            if(!parent.Insertable)
                                m_userDatabase.Update(parent);
                        }
                    }
                }
                catch (Exception exception)
                {
                    WriteErrorText("ConvertUp()", op, m_userDatabase.CurrentState, exception, null);
                }
            }
        }
        /// <summary>
        /// Same pattern as ConvertUp, applied to a child object: mapped values are copied in place,
        /// and Update is called only when values were copied and the child is no longer insertable.
        /// </summary>
        private void ConvertDown(string srcTable, string dstTable, BaseReader reader, BaseObjects child)
        {
            if (BaseObjects.IsValid(child))
            {
                BaseObjects op = child;

                try
                {
                    DataRow[] rows = m_mapping.MappedRows(srcTable + "." + dstTable);

                    if (rows.Length > 0)
                    {
                        if (CopyRow(child, null, rows, reader) > 0)
                        {
                            if (!child.Insertable)
                                m_userDatabase.Update(child);
                        }
                    }
                }
                catch (Exception exception)
                {
                    WriteErrorText("ConvertDown()", op, m_userDatabase.CurrentState, exception, null);
                }
            }
        }

        /// <summary>
        /// Returns the node for the asset number found in column S_&lt;v8Origin&gt;Node, creating
        /// it once per legKey plus asset number and caching it. Returns null when the feature is
        /// off, the number is empty, or any exception occurs; errors are logged, not rethrown.
        /// </summary>
        private Node ConvertNode(string srcTable, string dstTable, string legKey, string defaultType, string v8Origin, BaseReader reader, 
            string shapeWKT=null, _Location location=null)
        {
            if (m_convertN_T)
            {
                try
                {
                    // The column name is built from v8Origin; for example "Up" reads column
                    // "S_UpNode".
                    string assetNumber = (string)reader.GetValue(string.Format("S_{0}Node", v8Origin));
                    if (!string.IsNullOrEmpty(assetNumber))
                    {
                        Node node;
                        // The cache key is legKey followed directly by the asset number, e.g. "L1"
                        // and "07" give "L107".
                        if (m_nodes.TryGetValue(legKey + assetNumber, out node))
                        {
                            // A cached node that has been detached from the context is attached
                            // again through Update before it is returned.
                            if (node.EntityState == System.Data.Entity.EntityState.Detached)
                                m_userDatabase.Update(node);
                        }
                        else
                        {
                            DataRow[] rows = m_mapping.MappedRows(srcTable + "." + dstTable);
                            node = m_project.NewNode(legKey, assetNumber, defaultType);
                            if (BaseObjects.IsNew(node))
                            {
                                // The mapping is copied with the asset column and N_NodeType
                                // passed as exceptions.
                                CopyRow(node, null, rows, reader, exceptions: new string[] { string.Format("S_{0}Node", v8Origin), "N_NodeType" });
                                // Asset number and group are set only when legKey is non-empty;
                                // with an empty legKey they stay as CopyRow left them.
                                if (!string.IsNullOrEmpty(legKey))
                                {
                                    node.Data.OBJ_AssetNumber = assetNumber;
                                    node.Data.OBJ_Group = legKey;
                                }
                                node.Data.OBJ_FunctionMask = 2;
                                node.SetTechAsset(m_techAsset);
                                // Only a new node is cached and inserted. A node that NewNode
                                // returns as existing is returned but not cached, so the next call
                                // with the same key asks NewNode again.
                                m_nodes.Add(legKey + assetNumber, node);
                                m_userDatabase.Insert(node);
                            }
                        }
                        // A shape is set only if the node has none yet, and this applies to cached
                        // nodes too. The first non-blank WKT given for a node is therefore kept,
                        // and later ones are ignored.
                        if(!string.IsNullOrWhiteSpace(shapeWKT) && node.Data.OBJ_Shape_WKT == null)
                        {
                            node.Data.OBJ_Shape_WKT = shapeWKT;
                        }

                        return node;
                    }
                }
                catch (Exception exception)
                {
                    // Errors are logged with no object attached, and the method falls through to
                    // return null.
                    WriteErrorText("ConvertNode()", null, m_userDatabase.CurrentState, exception, null);
                }
            }

            return null;
        }
        #endregion
    }
}
