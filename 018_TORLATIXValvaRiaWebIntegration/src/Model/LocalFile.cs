/*
 * Sorts a relative file key by its extension and works out the keys used to upload the file.
 * Picture and video files get a remote key with a fixed .jpg or .mp4 extension, plus a local key
 * from MediaHelper, and they upload under that local key. Other files upload under their own key.
 * A size marker is added for files of unknown type and for XML files that sit directly in
 * Module\Rehab. UniqueUploadFileKey is worked out again on each read, so changing Size later also
 * changes the key.
 */
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using System.IO;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>
    /// Model for metrics calculation, of files from local folder
    /// </summary>
    public class LocalFile
    {
        public const string BytesPlaceholder = "{sizeInBytes}";
        /// <summary>
        /// Unique file key
        /// </summary>
        public string UniqueUploadFileKey => IsMediaFile ? LocalFileKey : CreateUniqueUploadFileKeyForProjectFile();

        /// <summary>
        /// Chains to the key-only constructor first, so the file type is set before Size. FileInfo
        /// stays null.
        /// </summary>
        public LocalFile(string localFileKey, long size)
            : this(localFileKey)
        {
            Size = size;
        }

        public LocalFile(string localFileKey, FileInfo fileInfo)
            : this(localFileKey)
        {
            FileInfo = fileInfo;
            // Reads the length once. FileInfo.Length throws if the file does not exist, and later
            // changes on disk do not update Size.
            Size = FileInfo.Length;
        }
        public LocalFile(string localFileKey)
        {
            FileKey = localFileKey;

            // Picture is tested before video, so a key that matches both is treated as a picture.
            // Only the media branches set RemoteMediaFileKey and LocalFileKey; for every other
            // type they stay null.
            if (MediaHelper.IsPictureFile(localFileKey))
            {
                FileType = FileType.PictureFile;
                RemoteMediaFileKey = ToRemoteMediaFileKey(localFileKey, ".jpg");
                LocalFileKey = MediaHelper.ToLocalMediaFileKey(localFileKey);
            }
            else if(MediaHelper.IsVideoFile(localFileKey))
            {
                FileType = FileType.VideoFile;
                RemoteMediaFileKey = ToRemoteMediaFileKey(localFileKey, ".mp4");
                LocalFileKey = MediaHelper.ToLocalMediaFileKey(localFileKey);
            }
            else if(localFileKey.EndsWith(".sdf", System.StringComparison.InvariantCultureIgnoreCase) || localFileKey.EndsWith(".db3", System.StringComparison.InvariantCultureIgnoreCase))
            {
                FileType = FileType.DatabaseFile;
            }
            else if(localFileKey.EndsWith(".xml", System.StringComparison.InvariantCultureIgnoreCase))
            {
                FileType = FileType.XmlFile;
            }
            else
            {
                FileType = FileType.Other;
            }
        }

        private string CreateUniqueUploadFileKeyForProjectFile()
        {
            // ProjectDirectory must equal Module\Rehab exactly, compared case-sensitively. XML
            // files in its subfolders keep the plain key.
            if (FileType == FileType.Other || (FileType == FileType.XmlFile && ProjectDirectory == @"Module\Rehab"))
            {
                return FileKey + CreateSizePlaceholder(Size);
            }
            else
            {
                return FileKey;
            }
        }

        /// <summary>
        /// Evaluates to _SIZE[{sizeInBytes}]. CreateSizePlaceholder replaces the inner token with
        /// the byte count.
        /// </summary>
        public static readonly string SizePlaceholder = $"_SIZE[{BytesPlaceholder}]";

        private static string CreateSizePlaceholder(long size)
        {
            return SizePlaceholder.Replace(BytesPlaceholder, size.ToString());
        }

        private string ToRemoteMediaFileKey(string localFileKey, string defaultExtension)
        {
            var remoteMediaFileKey = MediaHelper.ToRemoteMediaFileKey(localFileKey);
            var fileName = Path.GetFileName(remoteMediaFileKey);
            // Only the file-name part is lowercased; the directory part keeps its case. The fixed
            // extension is added after WithoutExtension. Example: the remote key Photos\IMG_01.PNG
            // becomes Photos\img_01.png before WithoutExtension is applied.
            return MediaHelper.WithoutExtension(remoteMediaFileKey.Remove(remoteMediaFileKey.Length - fileName.Length, fileName.Length) + fileName.ToLower()) + defaultExtension;
        }

        public string ProjectDirectory
        {
            // Empty when the key has no directory part.
            get { return Path.GetDirectoryName(FileKey); }
        }

        /// <summary>
        /// File relative path
        /// </summary>
        public string FileKey { get; protected set; }
        /// <summary>
        /// Comes from FileKey, where is modified, to be remote access pattern  
        /// </summary>
        public string RemoteMediaFileKey { get; private set; }
        /// <summary>
        /// Comes from FileKey, where is modified, to be local access pattern
        /// </summary>
        public string LocalFileKey { get; private set; }
        public FileType FileType { get; private set; }
        /// <summary>
        /// Is Picture, or Video type?
        /// </summary>
        public bool IsMediaFile
        {
            get
            {
                return FileType == FileType.PictureFile || FileType == FileType.VideoFile;
            }
        }
        /// <summary>
        /// Size in B
        /// </summary>
        public long Size { get; set; }
        /// <summary>
        /// Contains <see cref="FileInfo"/> instance, or null when the file was created without one.
        /// </summary>
        public FileInfo FileInfo { get; set; }
    }
}
