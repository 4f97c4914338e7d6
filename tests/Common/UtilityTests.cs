// Tests of the file, text and password rules in part 000's helpers that the worklist builds on.
using System;
using System.Collections.Generic;
using System.IO;
using SpExec.Common.Tools;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.UICommon.Resources;
using Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper;

namespace Tests.Common
{
    public class UtilityTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "utiltests-" + Guid.NewGuid().ToString("N"));

        public UtilityTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void PropertySubFolderProbeIsRemovedDownFromTheFirstMissingLevel()
        {
            // As the workflow checks a property-based subfolder without keeping it.
            string sub = Path.Combine(m_dir, "Smith", "Letter");
            string first = DirectoryHelper.GetFirstNonExistingSubfolderPath(sub);
            Assert.Equal(Path.Combine(m_dir, "Smith"), first);

            Assert.True(DirectoryHelper.directoryWritable(sub));
            Assert.True(Directory.Exists(sub));
            DirectoryHelper.deleteDirectoryRecursive(first);

            Assert.False(Directory.Exists(first));
            Assert.True(Directory.Exists(m_dir));
            Assert.Equal("", DirectoryHelper.GetFirstNonExistingSubfolderPath(m_dir));
            Assert.False(DirectoryHelper.directoryWritable(""));
        }

        [Fact]
        public void FileNameCleaningDropsCharactersWindowsRefuses()
        {
            Assert.Equal("SmithJones Memo", "Smith/Jones: *Memo?".cleanFileNameString());
            Assert.Equal("abc", "a<b>c|\t".cleanFileNameString());
            Assert.Equal("", "..".cleanFileNameString());
            Assert.Equal("Report", " Report. ".cleanFileNameString());
        }

        [Fact]
        public void FilesCompareByTheirBytes()
        {
            string a = Path.Combine(m_dir, "a.dss"), b = Path.Combine(m_dir, "b.dss"), c = Path.Combine(m_dir, "c.dss");
            File.WriteAllBytes(a, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(b, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(c, new byte[] { 1, 2, 4 });

            Assert.True(DirectoryHelper.fileCompareByContent(a, b, true));
            Assert.False(DirectoryHelper.fileCompareByContent(a, c, true));
            File.WriteAllBytes(c, new byte[] { 1, 2 });
            Assert.False(DirectoryHelper.fileCompareByContent(a, c, false));
        }

        [Fact]
        public void Base64XmlRoundTrip()
        {
            string text = Base64Helper.ToBase64WithXmlSerializer("<toolbar a=\"1\"/>");
            Assert.Equal("<toolbar a=\"1\"/>", Base64Helper.FromBase64WithXmlSerializer<string>(text));

            List<int> list = Base64Helper.FromBase64WithXmlSerializer<List<int>>(Base64Helper.ToBase64WithXmlSerializer(new List<int> { 4, 2 }));
            Assert.Equal(new[] { 4, 2 }, list);
            Assert.ThrowsAny<Exception>(() => Base64Helper.FromBase64WithXmlSerializer<string>("no base64!"));
        }

        [Fact]
        public void DictationLengthRoundsToWholeSeconds()
        {
            Assert.Equal(TimeSpan.FromMinutes(4), DateHelper.intMillisecToTimeSpanSecondRounded(239600));
            Assert.Equal(TimeSpan.FromSeconds(239), DateHelper.intMillisecToTimeSpanSecondRounded(239400));
            Assert.Equal(TimeSpan.FromSeconds(2), DateHelper.intMillisecToTimeSpanSecondRounded(1500));
        }

        [Fact]
        public void EncryptionPasswordMustBeGivenAndConfirmed()
        {
            Assert.Equal(UICommonStrings.MESSAGE_ERROR_PASSWORD_EMPTY, PasswordHelper.checkEncryptionPassword("", "", true));
            Assert.Equal(UICommonStrings.MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH, PasswordHelper.checkEncryptionPassword("secret", "Secret", true));
            Assert.Null(PasswordHelper.checkEncryptionPassword("secret", "", false));
            Assert.Null(PasswordHelper.checkEncryptionPassword("secret", "secret", true));
        }
    }
}
