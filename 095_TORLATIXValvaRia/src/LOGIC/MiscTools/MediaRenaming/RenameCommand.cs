/*
 * Holds one planned rename of a media record, with its old and new paths and the new file name,
 * and writes the new name into the record's OMM_FileName or puts the old one back. Only SECOBSMM
 * and NODOBSMM records are changed; for any other T, and for null, both methods do nothing.
 */
using System.IO;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
    public class RenameCommand<T>
    {
        public T MediaFile { get; set; }

        public string OldFilePath { get; set; }

        public string NewFilePath { get; set; }

        public string NewFileName { get; set; }


        /// <summary>
        /// Set only through the constructor here; FileNameHasBeenChanged is not set anywhere in
        /// this class.
        /// </summary>
        public bool UpdateFieldsOnly { get; set; }
        public bool FileNameHasBeenChanged { get; set; }

        public RenameCommand(T mediaFile, string oldFilePath, string newFilePath, string newFileName, bool updateFieldsOnly = false)
        {

            MediaFile = mediaFile;
            OldFilePath = oldFilePath;
            NewFilePath = newFilePath;
            NewFileName = newFileName;
            UpdateFieldsOnly = updateFieldsOnly;
        }

        public void UpdateMediaFileName()
        {
            if (MediaFile != null)
            {
                if (MediaFile is Data.EF.SECOBSMM)
                {
                    ((MediaFile as Data.EF.SECOBSMM)).OMM_FileName = NewFileName;
                }
                else if (MediaFile is Data.EF.NODOBSMM)
                {
                    (MediaFile as Data.EF.NODOBSMM).OMM_FileName = NewFileName;

                }
            }
        }
        /// <summary>
        /// Uses only the file name part of OldFilePath, so for a path ending in "a.jpg" the record
        /// gets back "a.jpg".
        /// </summary>
        public void RestoreMediaFileOldName()
        {
            if (MediaFile != null)
            {
                if (MediaFile is Data.EF.SECOBSMM)
                {
                    ((MediaFile as Data.EF.SECOBSMM)).OMM_FileName = Path.GetFileName(OldFilePath); ;
                }
                else if (MediaFile is Data.EF.NODOBSMM)
                {
                    (MediaFile as Data.EF.NODOBSMM).OMM_FileName = Path.GetFileName(OldFilePath);

                }
            }
        }
    };


}
