/*
 * Copies files into the configured temporary folder under fresh GUID names, so later steps work on
 * copies rather than on the originals. Copy builds the target name, removes any file already at
 * that name, and then either copies the file unchanged or writes out the text returned by
 * XorEncryption.EncryptDecrypt; both Load overloads go through it. Delete writes IO failures to
 * the ErrorLogger instead of throwing them, and DeleteTemporaryFiles empties the temporary folder.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    using System.IO;
    using System.Security.AccessControl;
    using System.Text;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Model;
    using TORLATIX.Core;
    using System;
    public class ReadWrite
    {
        private readonly ConfigInfo m_configData;

        private readonly ErrorLogger m_errorLogger;

        /// <summary>
        /// Leaves configuration and logger null, so CreateTemporaryFile and Delete rely on the
        /// other constructor.
        /// </summary>
        public ReadWrite()
        {
        }

        public ReadWrite(ConfigInfo ci, ErrorLogger el)
        {
            m_configData = ci;
            m_errorLogger = el;
        }

        public string Load(string fileName)
        {
            // The extension is taken from the name, so data.xml gives .xml; the file is always
            // copied unencrypted.
            string extension = Path.GetExtension(fileName);
            return Copy(fileName, extension, false);
        }

        public string Load(string fileName, string extension, bool encrypted = false)
        {
            return Copy(fileName, extension, encrypted);
        }

        public string Copy(string originalFileName, string extension, bool encrypted = false)
        {
            string temporaryFileName = CreateTemporaryFile(extension);

            // File.Copy is called without overwrite and throws if the target exists, so any file
            // at that name is removed first.
            Delete(temporaryFileName);
            if (encrypted)
            {
                CopyEncryptedFile(originalFileName, temporaryFileName);
            }
            else
            {
                File.Copy(originalFileName, temporaryFileName);
            }

            return temporaryFileName;
        }

        private void CopyEncryptedFile(string originalFileName, string temporaryFileName)
        {
            // Reads the whole source as text and writes the result as UTF-8 text with a byte order
            // mark, so this copy is not byte-identical to the source.
            string decrypted = XorEncryption.EncryptDecrypt(LoadFile(originalFileName));
            SaveFile(decrypted, temporaryFileName);
        }

        private void SaveFile(string decrypted, string temporaryFileName)
        {
            using (StreamWriter writer = new StreamWriter(temporaryFileName, false, Encoding.UTF8))
            {
                writer.Write(decrypted);
                writer.Close();
            }
        }

        private string LoadFile(string path)
        {
            string fileContent;
            using (StreamReader reader = new StreamReader(path))
            {
                fileContent = reader.ReadToEnd();
                reader.Close();
            }

            return fileContent;
        }

        /// <summary>
        /// Catches only IOException, writes a timestamped line and flushes it at once; other
        /// exceptions, such as denied access, propagate. Returns the given name so calls can be
        /// chained.
        /// </summary>
        public string Delete(string temporaryFileName)
        {
            try
            {
                if (File.Exists(temporaryFileName))
                {
                    File.Delete(temporaryFileName);
                }
            }
            
            catch (IOException ex)
            {
                m_errorLogger.WriteTextLine(
                    string.Format(
                    "{0} ERROR Couldn't delete the file {1}; {2}", 
                    DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"),
                    temporaryFileName, 
                    ex.Message));
                m_errorLogger.Flush();
            }

            return temporaryFileName;
        }

        public string CreateTemporaryFile(string extension)
        {
            string temporaryFile = string.Empty;

            try
            {
                // TempPath is concatenated without a separator, so it must end in one: with
                // C:\tmp\ and .xml the result is C:\tmp\ followed by a GUID and .xml. Any
                // exception, such as missing configuration, leaves the empty string.
                temporaryFile = m_configData.TempPath + Guid.NewGuid().ToString() + extension;
            }
            catch (Exception)
            {
            }
            return temporaryFile;
        }

        /// <summary>
        /// Works on the config passed in, not the one from the constructor. Read-only flags are
        /// cleared because FileInfo.Delete refuses read-only files; subfolders are removed
        /// recursively, while the TempPath folder itself stays.
        /// </summary>
        public void DeleteTemporaryFiles(ConfigInfo config)
        {
            var invD = new System.IO.DirectoryInfo(config.TempPath);

            foreach (FileInfo fi in invD.GetFiles())
            {
                if (fi.IsReadOnly)
                {
                    fi.IsReadOnly = false;
                }
                fi.Delete();
            }

            foreach (DirectoryInfo di in invD.GetDirectories())
            {
                di.Delete(true);
            }
        }

    }
}
