using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>
    /// Copies participant logo files between the local logo folder under the data root and a given
    /// logo folder, and deletes them from that folder. Path errors are reported as a progress
    /// exception rather than thrown.
    /// </summary>
    public class ParticipantLogo
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.ParticipantLogo";
        private readonly MetaDatabase m_localMetaDatabase;

        public ParticipantLogo(MetaDatabase localMetaDatabase)
        {
            m_localMetaDatabase = localMetaDatabase ?? throw new ArgumentNullException("localMetaDatabase");
        }

        /// <summary>
        /// Copy local participants logos 
        /// </summary>
        /// <param name="miscLogoPath"></param>
        /// <param name="fromLocalToGlobal"></param>
        public void CopyLocalParticipantsLogosToMiscLogoFolder(string miscLogoPath, bool fromLocalToGlobal = false)
        {
            // Only participants with a non-blank logo file name take part. The query is
            // materialised with ToList before any file is touched.
            foreach (var participant in m_localMetaDatabase.Entity.PARTICIPANT
                .Where(participant => participant.P_LogoFile != null && participant.P_LogoFile.Trim() != "").ToList())
            {
                string localFile, dbFile;

                try
                {
                    // By default files go from the local logo folder to the given folder. With
                    // fromLocalToGlobal set, they go from the given folder into the local logo
                    // folder.
                    if (fromLocalToGlobal == false)
                    {
                        localFile = Path.Combine(Application.Environment.DataRoot, "Common\\Logo", participant.P_LogoFile);

                        CoreLib.RemoveReadOnlyAttribute(localFile);

                        dbFile = Path.Combine(miscLogoPath, participant.P_LogoFile);

                    }
                    else
                    {
                        localFile = Path.Combine(miscLogoPath, participant.P_LogoFile);

                        CoreLib.RemoveReadOnlyAttribute(localFile);

                        dbFile = Path.Combine(Application.Environment.DataRoot, "Common\\Logo", participant.P_LogoFile);
                        // If the target already exists locally, this participant is skipped.
                        // Participants later in the list are still copied.
                        if (File.Exists(dbFile))
                        {
                            continue;
                        }
                    }
                }
                catch (ArgumentException err)
                {
                    IllegalPathProgressException(err);
                    // An illegal path ends the whole loop after reporting, so the remaining
                    // participants are not processed.
                    return;
                }

                // If file does not exist on local,  no copy action necessary
                if (File.Exists(localFile) == false)
                    continue;

                // check if local file already exists in misc folder, in this case remove 
                if (File.Exists(dbFile))
                {
                    // remove readonly attribute
                    CoreLib.RemoveReadOnlyAttribute(dbFile);
                    File.Delete(dbFile);                    // delete local file
                }

                // finally copy local file to misc dir
                File.Copy(localFile, dbFile);
            }
        }

        private void IllegalPathProgressException(Exception err)
        {
            // The message always names CopyLocalParticipantsLogosToMiscLogoFolder, also when the
            // single-copy or remove methods call this.
            ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "CopyLocalParticipantsLogosToMiscLogoFolder", 0
              , Translation.Msg(CLASS_NAME, "CopyLocalParticipantsLogosToMiscLogoFolder_IllegalCharacters", "Path contains illegal characters."), err));
        }

        /// <summary>
        /// Copy local singl logo 
        /// </summary>
        /// <param name="participant"></param>
        /// <param name="miscLogoPath"></param>
        public void CopyLocalSingleParticipantLogoToMiscLogoFolder(PARTICIPANT participant, string miscLogoPath)
        {

            // A null, empty or whitespace logo name means there is nothing to copy.
            if (string.IsNullOrWhiteSpace(participant.P_LogoFile))
                return;

            string localFile, dbFile;
            try
            {
                localFile = Path.Combine(Application.Environment.DataRoot, "Common\\Logo", participant.P_LogoFile);
            }
            catch (ArgumentException err)
            {
                IllegalPathProgressException(err);
                return;
            }

            // If file does not exist on local,  no copy action necessary
            if (File.Exists(localFile) == false)
                return;

            // A target that already exists is deleted first because File.Copy without overwrite
            // throws when the target exists. Its read-only flag is cleared so the delete can
            // succeed.
            dbFile = Path.Combine(miscLogoPath, participant.P_LogoFile);

            // check if local file already exists in misc folder, in this case remove 
            if (File.Exists(dbFile))
            {
                // remove readonly attribute
                CoreLib.RemoveReadOnlyAttribute(dbFile);
                File.Delete(dbFile);                // delete local file
            }

            // finally copy local file to misc dir
            File.Copy(localFile, dbFile);
        }
        /// <summary>
        /// This method deletes the participants logo file from local path.
        /// </summary>
        /// <param name="participants"></param>
        /// <param name="miscLogoPath"></param>
        public void RemoveLocalManyParticipantsLogos(System.Collections.Generic.IEnumerable<PARTICIPANT> participants, string miscLogoPath)
        {
            // The query is materialised once, so path errors are reported here. A null
            // participant list yields null and returns below.
            System.Collections.Generic.List<string> logoFiles;
            try
            {
                logoFiles = participants?.Where(i => !string.IsNullOrWhiteSpace(i.P_LogoFile)).Select(i => Path.Combine(miscLogoPath, i.P_LogoFile)).Where(i => File.Exists(i)).ToList();
            }
            catch (ArgumentException err)
            {
                IllegalPathProgressException(err);
                return;
            }

            if (logoFiles == null || logoFiles.Count() == 0)
                return;

            foreach (var file in logoFiles)
            {
                try
                {
                    // remove readonly attribute
                    CoreLib.RemoveReadOnlyAttribute(file);
                    File.Delete(file);
                }
                catch (ArgumentException err)
                {
                    IllegalPathProgressException(err);
                    // The first illegal path stops deletion of all the files after it.
                    return;
                }
            }
        }
    }
}
