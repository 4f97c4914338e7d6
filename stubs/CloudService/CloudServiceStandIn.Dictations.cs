// Stand-in for the cloud dictation service's dictation store: the dictations of each folder in
// memory, checked out to one user (or to the transcription service or speech recognition) at a
// time. The transcription service and speech recognition only take dictations and keep them; the
// stand-in transcribes and recognizes nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using SpExec.WebDrive.Client.WebDriveServer;

namespace Stubs.CloudService
{
    public partial class CloudServiceStandIn
    {
        /// <summary>Who holds a dictation handed to the transcription service, or to speech recognition.</summary>
        public const string TranscriptionServiceHolder = "Transcription service", VoiceRecognitionHolder = "Speech recognition";

        public partial class Folder
        {
            public readonly List<Dictation> Dictations = new List<Dictation>();
        }

        /// <summary>A dictation: sound and properties file contents; CheckedOutBy is null while nobody has it.</summary>
        public partial class Dictation
        {
            public string FileName;
            public byte[] Sound;
            public byte[] Properties;
            public string CheckedOutBy;
        }

        public Dictation AddDictation(int accountId, Guid folderId, string fileName, byte[] sound, byte[] properties)
        {
            var dictation = new Dictation { FileName = fileName, Sound = sound, Properties = properties };
            lock (_lock)
                FindAccount(accountId).Folders.First(f => f.Id == folderId).Dictations.Add(dictation);
            return dictation;
        }

        public DictationContext[] GetFolderDictations(Guid folderId)
        {
            lock (_lock)
                return FindFolder(folderId, out User user).Dictations.Select(d => ToContext(d, false)).ToArray();
        }

        public DictationContext DownloadDictation(Guid folderId, string fileName)
        {
            lock (_lock)
                return ToContext(FindDictation(FindFolder(folderId, out User user), fileName), true);
        }

        public void CheckOutDictation(Guid folderId, string fileName)
        {
            lock (_lock)
                CheckNotHeldByOthers(FindDictation(FindFolder(folderId, out User user), fileName), user).CheckedOutBy = user.Email;
        }

        public void CancelCheckOut(Guid folderId, string fileName)
        {
            lock (_lock)
            {
                Dictation dictation = FindDictation(FindFolder(folderId, out User user), fileName);
                if (dictation.CheckedOutBy == user.Email)
                    dictation.CheckedOutBy = null;
            }
        }

        public void UploadDictation(Guid folderId, string fileName, byte[] sound, byte[] properties, bool checkIn)
        {
            lock (_lock)
            {
                Folder folder = FindFolder(folderId, out User user);
                Dictation dictation = folder.Dictations.FirstOrDefault(d => string.Equals(d.FileName, fileName, StringComparison.OrdinalIgnoreCase));
                if (dictation == null)
                {
                    if (sound == null)
                        throw Refused("The dictation " + fileName + " has no sound.");
                    dictation = new Dictation { FileName = fileName };
                    folder.Dictations.Add(dictation);
                }
                CheckNotHeldByOthers(dictation, user);
                dictation.Sound = sound ?? dictation.Sound;
                dictation.Properties = properties ?? dictation.Properties;
                dictation.CheckedOutBy = checkIn ? null : user.Email;
            }
        }

        public void DeleteDictation(Guid folderId, string fileName)
        {
            lock (_lock)
            {
                Folder folder = FindFolder(folderId, out User user);
                folder.Dictations.Remove(CheckNotHeldByOthers(FindDictation(folder, fileName), user));
            }
        }

        public void SendDictationToTranscriptionService(Guid folderId, string fileName, int numberOfSpeakers)
        {
            lock (_lock)
            {
                Dictation dictation = FindDictation(FindFolder(folderId, out User user), fileName);
                TranscriptionServiceAccountSettingsContext settings = Authenticate(out user).TranscriptionSettings;
                if (!settings.IsTranscriptionServiceEnabled || (numberOfSpeakers > 1 && !settings.IsMultiSpeakerTranscriptionEnabled))
                    throw Refused("The account has no transcription service for " + numberOfSpeakers + " speaker(s).");
                CheckNotHeldByOthers(dictation, user).CheckedOutBy = TranscriptionServiceHolder;
            }
        }

        public void RecallDictationFromTranscriptionService(Guid folderId, string fileName)
        {
            lock (_lock)
            {
                Dictation dictation = FindDictation(FindFolder(folderId, out User user), fileName);
                if (dictation.CheckedOutBy != TranscriptionServiceHolder)
                    throw Refused("The dictation " + fileName + " is not with the transcription service.");
                dictation.CheckedOutBy = null;
            }
        }

        public void SendDictationForVoiceRecognition(Guid folderId, string fileName, string languageCode)
        {
            lock (_lock)
            {
                Dictation dictation = FindDictation(FindFolder(folderId, out User user), fileName);
                NdevSrSettingsContext settings = Authenticate(out user).SpeechRecognitionSettings;
                if (!settings.IsNdevSrEnabled || !settings.SupportedNdevLanguageCodes.Split(',').Contains(languageCode))
                    throw Refused("The account has no speech recognition in the language '" + languageCode + "'.");
                CheckNotHeldByOthers(dictation, user).CheckedOutBy = VoiceRecognitionHolder;
            }
        }

        /// <summary>The folder, if the caller owns it or it is shared with the caller.</summary>
        private Folder FindFolder(Guid folderId, out User user)
        {
            Account account = Authenticate(out user);
            string email = user.Email;
            Folder folder = account.Folders.FirstOrDefault(f => f.Id == folderId && (f.OwnerEmail == email || f.SharedWithEmail == email));
            if (folder == null)
                throw Refused("The folder " + folderId + " is not one of yours.");
            return folder;
        }

        private static Dictation FindDictation(Folder folder, string fileName)
        {
            Dictation dictation = folder.Dictations.FirstOrDefault(d => string.Equals(d.FileName, fileName, StringComparison.OrdinalIgnoreCase));
            if (dictation == null)
                throw Refused("The dictation " + fileName + " does not exist.");
            return dictation;
        }

        private static Dictation CheckNotHeldByOthers(Dictation dictation, User user)
        {
            if (dictation.CheckedOutBy != null && dictation.CheckedOutBy != user.Email)
                throw Refused("The dictation " + dictation.FileName + " is checked out by " + dictation.CheckedOutBy + ".");
            return dictation;
        }

        private static FaultException<DictationOperationFault> Refused(string reason)
        {
            return new FaultException<DictationOperationFault>(new DictationOperationFault(), reason);
        }

        private static DictationContext ToContext(Dictation dictation, bool withSound)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new DictationContext
                {
                    FileName = dictation.FileName,
                    Properties = dictation.Properties,
                    SoundHash = BitConverter.ToString(md5.ComputeHash(dictation.Sound)).Replace("-", ""),
                    Sound = withSound ? dictation.Sound : null,
                    CheckedOutBy = dictation.CheckedOutBy
                };
            }
        }
    }
}
