// Tests of the dictation layer beneath the workflow (part 000): a dictation is its sound file and
// the properties file beside it; the player/recorder runs over the sound device stand-in.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation;
using Zentevik.GALNENIA.SpeechExec.Dictation.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Dictation.Resources;

namespace Tests.Workflow
{
    /// <summary>
    /// Each test makes its sound files in a temp folder of its own, removed in Dispose.
    /// </summary>
    public class DictationLayerTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "dicttests-" + Guid.NewGuid().ToString("N"));

        public DictationLayerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Files named here go into the test's temp folder; the WAV writing itself is shared with
        /// the worklist tests.
        /// </summary>
        private string makeWave(string name, int ms, int rate = 8000, short bits = 16, short channels = 1)
        {
            return WorklistTestFolders.makeWave(Path.Combine(m_dir, name), ms, rate, bits, channels);
        }

        /// <summary>
        /// DS_SDS_New is saved and read back equal to Created, and TRANSCRIBING equal to
        /// WorkInProgress.
        /// </summary>
        [Fact]
        public void StateChangeIsOneValueUnderAllItsNames()
        {
            string sound = makeWave("state.wav", 200);
            DictationPropertyController controller = new DictationPropertyController();
            // The sound has no properties file yet; the returned object is saved beside the sound
            // by SaveDictationProperties.
            IDictationProperty dict = controller.GetDictationProperty(sound, false);
            dict.State = enDictationState.DS_SDS_New;
            dict.SaveDictationProperties();
            Assert.Equal(enDictationState.Created, controller.GetDictationProperty(sound, false).State);

            dict.State = enDictationState.TRANSCRIBING;
            dict.SaveDictationProperties();
            enDictationState read = controller.GetDictationProperty(sound, false).State;
            Assert.Equal(enDictationState.WorkInProgress, read);
            // isDictationInProgress holds for the state read back and not for Transcribed.
            Assert.True(Utilities.isDictationInProgress(read));
            Assert.False(Utilities.isDictationInProgress(enDictationState.Transcribed));
        }

        [Fact]
        public void CachedPropertiesAreReloadedWhenTheFileChanged()
        {
            string sound = makeWave("cache.wav", 200);
            DictationPropertyController controller = new DictationPropertyController();
            // The first object is read through the controller's cache and then stored in it by
            // SaveFileToCache.
            IDictationProperty first = controller.GetDictationProperty(sound, true);
            first.Author = "A";
            first.SaveDictationProperties();
            controller.SaveFileToCache(first);

            // A second object, read without the cache, writes a new author to the same properties
            // file.
            IDictationProperty other = controller.GetDictationProperty(sound, false);
            other.Author = "B";
            File.SetLastWriteTimeUtc(sound + ".xml", DateTime.UtcNow.AddMinutes(-5));
            other.SaveDictationProperties();

            // A read through the cache must return B, not the A stored in the cache before the
            // file changed.
            Assert.Equal("B", controller.GetDictationProperty(sound, true).Author);
        }

        /// <summary>
        /// Opening a missing sound fails with AUDIO_E_FILE_NOT_FOUND in HResult, that error's enum
        /// name has a message in ErrorStrings, and the property controller returns null for the
        /// same path.
        /// </summary>
        [Fact]
        public void MissingSoundCannotBeOpened()
        {
            // The using disposes the player even though Open throws inside it.
            using (SpeechExecDictation player = new SpeechExecDictation())
            {
                ExAudioComException ex = Assert.Throws<ExAudioComException>(() => player.Open(Path.Combine(m_dir, "none.wav"), true));
                Assert.Equal(enError.AUDIO_E_FILE_NOT_FOUND, (enError)ex.HResult);
                Assert.False(string.IsNullOrEmpty(ErrorStrings.ResourceManager.GetString(((enError)ex.HResult).ToString())));
            }
            Assert.Null(new DictationPropertyController().GetDictationProperty(Path.Combine(m_dir, "none.wav"), false));
        }

        [Fact]
        public void LockedSoundIsNeitherExclusiveNorRecordable()
        {
            string sound = makeWave("locked.wav", 200);
            DictationFileManager files = new DictationFileManager();
            bool exclusive = false;
            // CanAccessExclusively reports through the ref flag; it is true while no other handle
            // holds the file.
            files.CanAccessExclusively(ref exclusive, sound);
            Assert.True(exclusive);
            // FileShare.None makes every other open of the file fail while this stream is open.
            using (new FileStream(sound, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                files.CanAccessExclusively(ref exclusive, sound);
                Assert.False(exclusive);
                using (SpeechExecDictation recorder = new SpeechExecDictation())
                {
                    // While the file is locked the recorder's Open fails with
                    // AUDIO_E_FILE_ACCESS_DENIED.
                    ExAudioComException ex = Assert.Throws<ExAudioComException>(() => recorder.Open(sound, false));
                    Assert.Equal(enError.AUDIO_E_FILE_ACCESS_DENIED, (enError)ex.HResult);
                }
            }
        }

        [Fact]
        public void RecordingExtendsTheSoundAndItsHeader()
        {
            // The sound starts 500 ms long and records for about 600 ms, so the check at 900
            // leaves room for timing slack.
            string sound = makeWave("rec.wav", 500);
            using (SpeechExecDictation recorder = new SpeechExecDictation())
            {
                recorder.Open(sound, false);
                // Moving to the end puts the new sound after the existing one.
                recorder.Position = recorder.Length;
                recorder.Record();
                Thread.Sleep(600);
                recorder.Stop();
                Assert.True(recorder.Length >= 900, "length " + recorder.Length);
            }
            DictationFileAudioInformation info = DictationFileAudioInformation.Read(sound);
            // The data chunk's length must reach exactly to the end of the file, so the header was
            // updated after recording.
            Assert.Equal(new FileInfo(sound).Length - info.DataOffset, info.DataLength);
            using (BinaryReader r = new BinaryReader(File.OpenRead(sound)))
            {
                // Skips the four-byte RIFF tag; the size after it counts every byte that follows
                // it, which is the file length minus 8.
                r.ReadBytes(4);
                Assert.Equal(new FileInfo(sound).Length - 8, r.ReadUInt32());
            }
        }

        [Fact]
        public void EncryptedSoundNeedsItsPassword()
        {
            // The file has a .dss name but plain PCM WAV content.
            string sound = makeWave("secret.dss", 300);
            byte[] plain = File.ReadAllBytes(sound);
            DictationFileManager files = new DictationFileManager();
            Assert.False(files.IsFileEncrypted(sound));

            files.EncryptFileWithSpeechExecEncryption(sound, "pw");
            // After encryption the properties file beside the sound is reported as encrypted and
            // the sound as DSS encrypted.
            Assert.True(files.IsFileEncrypted(sound + ".xml"));
            Assert.True(files.IsFileDSSEncrypted(sound));
            Assert.False(files.CheckPassword(sound, "wrong"));
            // A wrong password fails CheckPassword and makes decryption throw; the successful
            // decryption afterwards shows the failed attempt left the file usable.
            Assert.Throws<CryptographicException>(() => files.DecryptFileWithSpeechExecEncryption(sound, "wrong"));

            files.DecryptFileWithSpeechExecEncryption(sound, "pw");
            // Decryption gives back the original bytes exactly.
            Assert.Equal(plain, File.ReadAllBytes(sound));
        }

        [Fact]
        public void PcmSoundIsConvertedKeepingItsLength()
        {
            // One second of 16 kHz 16-bit stereo: 16000 × 4 bytes per frame gives 64000 data
            // bytes, converted to 8 kHz 8-bit mono, where the same second takes 8000 bytes.
            string sound = makeWave("stereo.wav", 1000, 16000, 16, 2);
            string dest = Path.Combine(m_dir, "mono.wav");
            WaveFileConverter.Convert(sound, dest, WAVEFORMATEX.Pcm(8000, 8, 1));
            DictationFileAudioInformation info = DictationFileAudioInformation.Read(dest);
            // The four format fields are compared as one int array, so a mismatch shows all of
            // them at once.
            Assert.Equal(new[] { WAVEFORMATEX.FORMAT_PCM, 8000, 8, 1 }, new[] { info.FormatTag, info.SamplesPerSec, info.BitsPerSample, info.Channels });
            // The conversion changes rate, size and channels but keeps the length at 1000 ms.
            Assert.Equal(1000, info.LengthMilliseconds);
        }
    }
}
