using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;



namespace TORLATIX.Core.Helpers
{
    //https://stackoverflow.com/a/45202513/1985444
    //What has changed and why
    //changed reading exif-date, because date taken has a diffrent TAG-Number(36867)
    //Changed exceptions are loged now (Before: Errors became fatal exceptions())
    //When exief Tag does not exist, null is returned

    /// <summary>
    /// Helper class for accessing exif data of an image file, especially the date/time taken.
    /// The static methods should be thread safe,
    /// as long as System.Drawing and <see cref="ProgressNotification"/> are thread safe.
    /// </summary>
    public static class ImageExifDataHelper
    {
        /// <summary>
        /// Kept as the translation scope for every message this class logs, so the same keys
        /// resolve even though the namespace differs.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.ImageExifDataHelper";


        //https://stackoverflow.com/a/45202513/1985444

        /// <summary>
        /// Get Exif-Tag informations from a file as PropertyItem
        /// 
        /// Exif-Tags (integer Values) are defined at this link:
        /// https://www.awaresystems.be/imaging/tiff/tifftags/privateifd/exif.html
        /// https://exiv2.org/tags.html
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="propertyId"></param>
        /// <returns>The Propertyitem or null.</returns>
        public static PropertyItem GetPropertyItem(string filePath, int propertyId, bool logExifFailure = true)
        {
            // Every failure, from a locked file to a format System.Drawing can't decode, is logged
            // and turned into null, so callers only have to test for null.
            try
            {
                if (File.Exists(filePath))
                {
                    // The stream is opened read-only and disposed right after reading, so the file
                    // isn't held open once the tag has been read.
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    using (Image image = Image.FromStream(fileStream, false, false))
                    {
                        // GetPropertyItem throws when the tag is missing, so the id list is
                        // checked first and a missing tag yields null rather than a logged error.
                        if (image.PropertyIdList.Contains(propertyId))
                        {
                            return image.GetPropertyItem(propertyId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers that probe for an optional tag pass false so an absent or unreadable
                // photo doesn't flood the progress output.
                if (logExifFailure)
                    ProgressNotification.ProgressSimple(null, 1,
                        Translation.Msg(CLASS_NAME, "GetPropertyItem_Err",
                            "Can't get the EXIF-Info from photo {0}" + Environment.NewLine + "Error: {1}", 
                            filePath, ex.ToString()));

                return null;
            }

            return null;
        }


        /// <summary>
        /// Get Exif-Tag Informations of an image file as PropertyItems
        /// 
        /// Exif-Tags (integer Values) are defined at this link:
        /// https://www.awaresystems.be/imaging/tiff/tifftags/privateifd/exif.html
        /// https://exiv2.org/tags.html
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="propertyIds"></param>
        /// <returns>The List of Propertyitems</returns>
        public static List<PropertyItem> GetPropertyItems(string filePath, params int[] propertyIds)
        {
            // Tags the image doesn't carry are left out, so the result can be shorter than
            // propertyIds and its order follows propertyIds, not the file.
            List<PropertyItem> ret = new List<PropertyItem>(); 
            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    using (Image image = Image.FromStream(fileStream, false, false))
                    {
                        foreach (int propertyId in propertyIds)
                        {
                            if (image.PropertyIdList.Contains(propertyId))
                            {
                                ret.Add(image.GetPropertyItem(propertyId));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressSimple(null, 1,
                           Translation.Msg(CLASS_NAME, "SaveImageProperty_Err",
                               "Can't get the EXIF-Info from photo {0}" + Environment.NewLine + "Error: {1}", 
                               filePath, ex.ToString()));
                // On any failure the partial list is discarded and an empty one returned, so
                // callers never get a mix of read and unread tags.
                return new List<PropertyItem>();
            }

            return ret;
        }

        /// <summary>
        /// Gets the 'date taken' metadata about a picture file.
        /// Taken from Exif 'Date Time Original' tag (36867).
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>The 'date taken' if it could be read, otherwise the file's last write time.</returns>
        public static DateTime? GetDateTaken(string filePath)
        {
            try
            {
                // 36867 is the 'Date Time Original' tag, stored as ASCII text such as "2021:03:15
                // 14:30:00" followed by a NUL.
                var prop = GetPropertyItem(filePath, 36867);
                // The trailing NUL must be trimmed or the exact-format parse fails on every
                // well-formed tag.
                if (prop != null &&
                    DateTime.TryParseExact(
                        (Encoding.ASCII.GetString(prop.Value) ?? string.Empty).TrimEnd('\0'),
                        "yyyy:MM:dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var takenDate))
                {
                    return takenDate;
                }

                // When the tag is missing or can't be parsed, the file's last write time is used
                // instead; null comes back only when the file doesn't exist or an error occurs.
                if (!File.Exists(filePath))
                    return null;

                return new FileInfo(filePath).LastWriteTime;


            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressSimple(null, 1,
                                                    Translation.Msg(CLASS_NAME, "GetDateTaken_Err",
                                                                    "Can't get the EXIF 'date taken' data from photo {0}" + Environment.NewLine + "Error: {1}", 
                                                                    filePath, ex.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Same parse as GetDateTaken but with no file-time fallback and no logging, so null means
        /// the photo carries no usable date tag.
        /// </summary>
        public static DateTime? GetDateTakenWithoutFallbackToFiletime(string filePath)
        {
            var prop = GetPropertyItem(filePath, 36867, false);
            if (prop == null)
                return null;

            if (!DateTime.TryParseExact(
                (Encoding.ASCII.GetString(prop.Value) ?? string.Empty).TrimEnd('\0'),
                "yyyy:MM:dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var takenDate))
            {
                return null;
            }
            return takenDate;
        }

        /// <summary>
        /// Set Exif-Tag Informations of an image file as PropertyItem
        /// 
        /// Exif-Tags (integer Values) are defined at this link:
        /// https://www.awaresystems.be/imaging/tiff/tifftags/privateifd/exif.html
        /// https://exiv2.org/tags.html
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="propertyId"></param>
        /// <param name="infoData"></param>
        public static void SavePropertyItem(string filePath, int propertyId, string infoData)
        {
            // The backup sits next to the original with "$$$" appended; if a file with that name
            // already exists, File.Copy throws and the write is only logged.
            var backupFilePath = filePath + "$$$";
            try
            {
                if (File.Exists(filePath))
                {
                    // The bitmap is loaded from the copy, not the original, because a Bitmap keeps
                    // its source file locked and the original must be deleted and rewritten below.
                    File.Copy(filePath, backupFilePath);

                    using (Bitmap originalBmp = new Bitmap(backupFilePath))
                    {
                        infoData = PreparePropertyItemValue(infoData);

                        byte[] infoDataBytes = Encoding.ASCII.GetBytes(infoData);
                        // PropertyItem has no public constructor, so an instance is created
                        // through its non-public one.
                        PropertyItem infoItem = (PropertyItem)Activator.CreateInstance(typeof(PropertyItem), true);
                        infoItem.Id = propertyId;
                        // Type 2 is the EXIF ASCII type; Len must match the byte count including
                        // the terminating NUL.
                        infoItem.Type = 2;
                        infoItem.Len = infoDataBytes.Length;
                        infoItem.Value = infoDataBytes;
                        originalBmp.SetPropertyItem(infoItem);

                        // The original is deleted before saving because the target must not exist;
                        // if Save then fails, the catch restores it from the backup.
                        File.Delete(filePath);
                        originalBmp.Save(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressSimple(null, 1,
                                                    Translation.Msg(CLASS_NAME, "SaveImageProperty_Err",
                                                                    "Can't set the EXIF-Info on photo {0}" + Environment.NewLine + "Error: {1}", 
                                                                    filePath, ex.ToString()));

                // The backup is copied back only when the original is gone, so a failure before
                // the delete leaves the untouched original in place.
                if (!File.Exists(filePath) && File.Exists(backupFilePath)) 
                    File.Copy(backupFilePath, filePath);
            }
            finally
            {
                // The backup is always removed, also after a restore, so no "$$$" file is left
                // behind.
                if (File.Exists(backupFilePath)) File.Delete(backupFilePath);
            }
        }

        /// <summary>
        /// Set Exif-Tag Informations of an image file as PropertyItem
        /// 
        /// Exif-Tags (integer Values) are defined at this link:
        /// https://www.awaresystems.be/imaging/tiff/tifftags/privateifd/exif.html
        /// https://exiv2.org/tags.html
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="propertyItems"></param>
        public static void SavePropertyItems(string filePath, List<Tuple<int, string>> propertyItems)
        {
            var backupFilePath = filePath + "$$$";
            try
            {
                if (File.Exists(filePath))
                {
                    // A read-only flag would make the delete below fail, so it is cleared first;
                    // SavePropertyItem doesn't do this and fails on read-only files.
                    if (File.GetAttributes(filePath).HasFlag(FileAttributes.ReadOnly))
                        File.SetAttributes(filePath, FileAttributes.Normal);

                    File.Copy(filePath, backupFilePath);
                    using (Bitmap originalBmp = new Bitmap(backupFilePath))
                    {
                        // All tags are set on the same in-memory bitmap, so the file is rewritten
                        // once for the whole list.
                        foreach (var propertyItem in propertyItems)
                        {
                            var propertyId = propertyItem.Item1;
                            var infoData = PreparePropertyItemValue(propertyItem.Item2);
                            byte[] infoDataBytes = Encoding.ASCII.GetBytes(infoData);
                            PropertyItem infoItem = (PropertyItem)Activator.CreateInstance(typeof(PropertyItem), true);
                            infoItem.Id = propertyId;
                            infoItem.Type = 2;
                            infoItem.Len = infoDataBytes.Length;
                            infoItem.Value = infoDataBytes;
                            originalBmp.SetPropertyItem(infoItem);
                        }

                        File.Delete(filePath);
                        originalBmp.Save(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressNotification.ProgressSimple(null, 1,
                                                    Translation.Msg(CLASS_NAME, "SaveImageProperty_Err",
                                                                    "Can't set the EXIF-Info on photo {0}" + Environment.NewLine + "Error: {1}", 
                                                                    filePath, ex.ToString()));

                if (!File.Exists(filePath) && File.Exists(backupFilePath))
                    File.Copy(backupFilePath, filePath);
            }
            finally
            {
                if (File.Exists(backupFilePath)) File.Delete(backupFilePath);
            }
        }

        /// <summary>
        /// Set 'date taken' metadata about a picture file.
        /// Written into Exif 'Date Time Original' tag (36867).
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="imageDateTaken"></param>
        public static void SaveDateTaken(string filePath, DateTime imageDateTaken)
        {
            // The format matches the one GetDateTaken parses, so a saved date reads back
            // unchanged; the NUL is appended here and PreparePropertyItemValue won't add another.
            SavePropertyItem(filePath, 36867, imageDateTaken.ToString("yyyy:MM:dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\0");
        }



        /// <summary>
        /// Ensuring, that the data value ends with a NUL before saving
        /// 
        /// Exif-Tags (integer Values) are defined at this link:
        /// https://www.awaresystems.be/imaging/tiff/tifftags/privateifd/exif.html
        /// https://exiv2.org/tags.html
        /// </summary>
        /// <param name="propertyItemValue"></param>
        /// <returns></returns>
        private static string PreparePropertyItemValue(string propertyItemValue)
        {
            // An empty string throws here (index -1); in the save methods that exception is caught
            // and logged as a failed write.
            if (propertyItemValue[propertyItemValue.Length - 1] != '\0')
            {
                // Null character(code 0) must be added,
                // otherwise Windows can't display EXIF-notes and crashes.
                propertyItemValue += "\0";
            }
            return propertyItemValue;
        }

    }


}
