/*
 * Works out, once per process, the application's install folder and the root folder for its
 * documents, caching each in a static field that the setters can override. Both start from the
 * parent of the running executable's base folder; that parent is used when it has the expected
 * name, and otherwise a fixed install path serves as the fallback. The documents root defaults to
 * the common company data path and is replaced by the path read from a dataroot.vx file when one
 * is found; that path may begin with a %variable% or be relative. Reading the documents root also
 * sets the company name.
 */
using System;
using System.IO;

namespace TORLATIX.Core
{
    public class VXRootPathsProvider
    {
        private static string _documentsRootPath;
        private static string _applicationRootPath;

        /// <summary>
        /// True only after a dataroot.vx file was found and read; it is set during the first
        /// uncached DocumentsRootPath read.
        /// </summary>
        internal static bool DocumentsRootFileFound { get; private set; }

        public static string ApplicationRootPath
        {
            get
            {
                if (_applicationRootPath != null)
                    return _applicationRootPath;

                DirectoryInfo baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // The parent of the base folder counts as the application root only when it is
                // named TORLATIX, compared without regard to case.
                if (baseDir.Parent != null && baseDir.Parent.Name.ToUpperInvariant().Equals("TORLATIX"))
                    _applicationRootPath = baseDir.Parent.FullName;
                else
                    _applicationRootPath = @"C:\Program Files (x86)\TORLATIX";

                return _applicationRootPath;
            }
            set => _applicationRootPath = value;
        }

        public static string DocumentsRootPath
        {
            get
            {
                if (_documentsRootPath != null)
                    return _documentsRootPath;

                // This default is kept if no file exists or reading it throws; the empty catch
                // swallows the error and leaves the flag false.
                _documentsRootPath = clsCore.DefaultAbsCommonCompanyDataPath;
                DocumentsRootFileFound = false;

                try
                {
                    DirectoryInfo baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                    if (baseDir.Parent != null && baseDir.Parent.Name.ToUpperInvariant().Equals("TORLATIX"))
                    {
                        // When the parent has the expected name, the file is looked for in that
                        // parent; otherwise it is looked for in the base folder itself.
                        if (File.Exists(Path.Combine(baseDir.Parent.FullName, "dataroot.vx")))
                        {
                            // root file found & flag
                            _documentsRootPath = ReadDocumentPath(baseDir.Parent);
                            DocumentsRootFileFound = true;
                        }
                    }
                    else
                    {
                        if (File.Exists(Path.Combine(baseDir.FullName, "dataroot.vx")))
                        {
                            // root file found & flag
                            _documentsRootPath = ReadDocumentPath(baseDir);
                            DocumentsRootFileFound = true;
                        }
                    }
                }
                catch { }

                // The last folder segment, after trailing separators are stripped, becomes the
                // company name; for example D:\Data\Shop\ gives Shop. This runs only on the first
                // uncached read, not when the setter supplied the path.
                clsCore.CompanyName = Path.GetFileName(_documentsRootPath?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                return _documentsRootPath;
            }
            set => _documentsRootPath = value;
        }

        private static string ReadDocumentPath(DirectoryInfo folder)
        {
            string documentsPath = string.Empty;
            using (StreamReader sr = new StreamReader(Path.Combine(folder.FullName, "dataroot.vx")))
            {
                documentsPath = sr.ReadToEnd();
            }

            // remove the \r\n
            documentsPath = documentsPath.Replace(Environment.NewLine, "").Trim();
            // handle environment variables (start with %)
            if (documentsPath.StartsWith("%"))
            {
                // The search starts at index 1 to find the closing percent sign; for example
                // "%appdata%\Logs" gives 8, the variable "%appdata%" and the remainder "Logs" once
                // backslashes at either end are trimmed.
                int indxOfLastPercent = documentsPath.IndexOf('%', 1);
                if (indxOfLastPercent > 0)
                {
                    var envVariable = documentsPath.Substring(0, indxOfLastPercent + 1);
                    documentsPath = Path.Combine(GetEnvironmentPath(envVariable), documentsPath.Substring(indxOfLastPercent + 1).Trim(new char[] { '\\' }));
                }
            }

            // A path that is neither a UNC path nor drive-qualified is resolved against the parent
            // of the folder holding the file; for example "Data" read from X:\App\Root gives
            // X:\App\Data.
            if (!documentsPath.Substring(0, 2).Equals(@"\\")
                 &&
                !documentsPath.Substring(1, 1).Equals(":"))
            {
                documentsPath = new DirectoryInfo(Path.Combine(folder.Parent.FullName, documentsPath)).FullName;
            }

            return documentsPath;
        }

        /// <summary>
        /// see: https://learn.microsoft.com/en-us/dotnet/api/system.environment.specialfolder?view=net-7.0
        /// </summary>
        private static string GetEnvironmentPath(string pathVariable)
        {
            // Matching ignores case and covers five variables. Any other variable returns an empty
            // string, so Path.Combine keeps only the remainder, which is then resolved as a
            // relative path.
            switch (pathVariable.ToLower())
            {
                case "%appdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                case "%localappdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                case "%commonapplicationdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                case "%programfiles%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                case "%commonprogramfiles%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            }

            return "";
        }

    }

}
