/*
 * Creates DOCU records in the current project's user database that attach a file to the project,
 * to an inspection or to a job position, and picks unused file names in the project's picture
 * folder. Each Create method returns null when no project is open and may first copy the file into
 * the misc document folder. It then, inside UserDatabase.ExecuteFunc, builds the record with
 * ObjectCreator.NewDocu, sets its type, table id and record key, adds it to the context, saves,
 * and hands the record back. PictureProjectFilePath only works out a path and creates the folder;
 * it copies nothing.
 */
using System.IO;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.Documents
{
    public static class DocumentHelper
    {
        /// <summary>
        /// Returns a path in the picture folder under which no file exists yet, creating the folder
        /// when it is missing. For example, if photo.jpg is taken, the loop tries photo_1.jpg, then
        /// photo_2.jpg, and so on.
        /// </summary>
        public static string PictureProjectFilePath(string pictureName)
        {
            var picturePrjPath = WCProject.CurrentProject.Directory.PictureProjectPath;

            if (!Directory.Exists(picturePrjPath))
                Directory.CreateDirectory(picturePrjPath);

            var picturePrjFilename = Path.Combine(picturePrjPath, pictureName);

            if (File.Exists(picturePrjFilename))
            {
                var i = 0;
                var fnWihoutExt = Path.GetFileNameWithoutExtension(picturePrjFilename);
                var ext = Path.GetExtension(picturePrjFilename);
                do
                {
                    // The prefix increment makes the first candidate end in _1 rather than _0.
                    picturePrjFilename = Path.Combine(picturePrjPath, fnWihoutExt + "_" + ++i + ext);
                } while (File.Exists(picturePrjFilename));
            }

            return picturePrjFilename;
        }


        /// <summary>
        /// The record is tied to the open project by the PROJECT table id together with the
        /// project's primary key.
        /// </summary>
        public static DOCU CreateProjectDoc(string pictureFilePath) 
        {
            if (WCProject.CurrentProject == null)
                return null;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var prj = WCProject.CurrentProject;

                var docu = prj.ObjectCreator.NewDocu(pictureFilePath);
    
                docu.DOC_Type = "PRJ_PI";
                docu.DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("PROJECT");
                docu.DOC_Record_REF = prj.ThisProject.PRJ_PK;

                context.DOCU.AddObject(docu);
                context.SaveAndSendMessages();

                return docu;
            });
        }

        public static DOCU CreateAssetDocu(string pictureFilePath, IObjectInspection asset)
        {
            if (WCProject.CurrentProject == null)
                return null;

            var fileInfo = new FileInfo(pictureFilePath);

            var miscDocuPath = WCProject.CurrentProject.Directory.MiscDocuPath;

            // Files outside the misc document folder are copied into it first, so the record
            // points at the project copy; where a file of that name already exists there, the
            // copy takes a free name as in PictureProjectFilePath (photo_1.jpg, photo_2.jpg...).
            if (!pictureFilePath.StartsWith(miscDocuPath))
            {
                var miscDocuFilename = Path.Combine(miscDocuPath, fileInfo.Name);
                for (var i = 1; File.Exists(miscDocuFilename); i++)
                    miscDocuFilename = Path.Combine(miscDocuPath, Path.GetFileNameWithoutExtension(fileInfo.Name) + "_" + i + fileInfo.Extension);
                pictureFilePath = fileInfo.CopyTo(miscDocuFilename).FullName;
            }

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var docu = WCProject.CurrentProject.ObjectCreator.NewDocu(pictureFilePath);

                docu.DOC_Type = "DOC_PIC";
                // Any asset that is not a SECINSP is filed under the NODINSP table.
                docu.DOC_TableDir_REF = asset is SECINSP
                    ? DataDescriptor.Instance.GetTableId("SECINSP")
                    : DataDescriptor.Instance.GetTableId("NODINSP");
                docu.DOC_Record_REF = asset.INS_PK;

                context.DOCU.AddObject(docu);
                context.SaveAndSendMessages();

                return docu;
            });
        }

        public static DOCU CreateJobPosDocu(string mediaPath, JOBPOS jobPos, string mediaType)
        {
            if (WCProject.CurrentProject == null)
                return null;

            var fileInfo = new FileInfo(mediaPath);

            var miscDocuPath = WCProject.CurrentProject.Directory.MiscDocuPath;

            // Unlike CreateAssetDocu, no free name is chosen here: if a file of the same name is
            // already in the misc folder, nothing is copied and the record keeps the path it was
            // given.
            if (!mediaPath.StartsWith(miscDocuPath) && !File.Exists(Path.Combine(miscDocuPath, fileInfo.Name)))
                mediaPath = fileInfo.CopyTo(Path.Combine(miscDocuPath, fileInfo.Name)).FullName;

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var docu = WCProject.CurrentProject.ObjectCreator.NewDocu(mediaPath);

                // Any media type other than "CLI" is stored as a picture.
                docu.DOC_Type = mediaType == "CLI" ? "DOC_CLI" : "DOC_PIC";
                docu.DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("JOBPOS");
                docu.DOC_Record_REF = jobPos.POS_PK;

                context.DOCU.AddObject(docu);
                context.SaveAndSendMessages();

                return docu;
            });
        }
    }
}
