/*
 * Opens a project in an external program: it writes a project descriptor file and launches that
 * file through the shell. It first kills running processes with a fixed name. It then fills an
 * embedded text template with the project folder, template id, name and database file paths,
 * writes the result to a fixed file in a temporary folder under local application data, and starts
 * that file. The cast to LocalDatabaseAddress means only file-based projects can be opened.
 */
using System.Diagnostics;
using Valvaria.Project.Connection;
using System.Globalization;
using System.IO;
using System;
using System.Threading.Tasks;
using Valvaria.Project;
using Valvaria.Merger.Logging;
using System.Reflection;

namespace Valvaria.Merger.App.Services
{
    internal class OpenProjectInVxService
    {
        public async Task OpenProject(IValvariaProject project)
        {
            KillValvariaVx();
            var da = (LocalDatabaseAddress)project.UserDatabase.Address;
            // Both the database file's folder and that folder's parent are used. Example: a
            // database at C:\P\DB\x.db gives wcDirectoryInfo C:\P\DB, which goes into the user
            // entry, and wcDirectory C:\P, which becomes the project path.
            var wcDirectoryInfo = new DirectoryInfo(Path.GetDirectoryName(da.DatabasePath));

            var wcFileName = Path.GetFileName(da.FullName);
            var wcDirectory = wcDirectoryInfo.Parent.FullName;

            var projectVxExisted = false;
            var tempDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Valvaria.Merger", "Tmp");
            var tempDirectoryInfo = new DirectoryInfo(tempDir);
            if (!tempDirectoryInfo.Exists)
                tempDirectoryInfo.Create();

            // Every call overwrites the same file, so only one descriptor exists at a time.
            var projectVxPath = Path.Combine(tempDir, "project.vx");

            string fileContent = null;
            if (!projectVxExisted)
            {
                var info = project.GetProjectInformation();
                fileContent = this.GetVxFileContent();
                fileContent = fileContent.Replace("[PRJ_PATH]", wcDirectory);
                fileContent = fileContent.Replace("[TEMPLATE_GUID]", info.TemplateId.ToString("D", CultureInfo.InvariantCulture));
                fileContent = fileContent.Replace("[PRJ_NAME]", Path.GetFileNameWithoutExtension(info.ShortName));
                // The data file path is relative, made of DB plus the database file name.
                fileContent = fileContent.Replace("[DATAFILEPATH]", Path.Combine("DB", wcFileName));
                fileContent = fileContent.Replace("[WCUSER]", $"SQLCE?{wcDirectoryInfo.FullName}?{wcFileName}???False?False?");

                File.WriteAllText(projectVxPath, fileContent);
            }

            // Short pause before starting the file. UseShellExecute lets the system choose the
            // program associated with the file's extension.
            await Task.Delay(200);
            Process.Start(new ProcessStartInfo(projectVxPath) { UseShellExecute = true });
            if (!projectVxExisted)
            {
                await Task.Delay(2000);
                var readFileContent = File.ReadAllText(projectVxPath);
                var same = readFileContent == fileContent;
            }
        }

        private void KillValvariaVx()
        {
            // Kill is called on each matching process without waiting for it to exit.
            foreach (var valvariaVx in Process.GetProcessesByName("ValvariaVX"))
            {
                valvariaVx.Kill();
            }
        }

        /// <summary>
        /// Reads the embedded template. The resource name must match the embedded namespace path
        /// exactly; otherwise the stream is null and StreamReader throws ArgumentNullException.
        /// </summary>
        private string GetVxFileContent()
        {
            var executingAssambly = Assembly.GetExecutingAssembly();
            var a = executingAssambly.GetManifestResourceNames();
            var assembbyPath = "Valvaria.Merger.App.Services.VxFileTemplate.txt";

            using (var stream = executingAssambly.GetManifestResourceStream(assembbyPath))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
