/*
 * Checks program start and the shared file libraries: the main window's title, buttons and data
 * folders, and a file header written and parsed back, with bad headers refused. It also covers the
 * path and missing-file helpers, a stream encryption round trip, and demo mode without a licence
 * file. The header test restores the company name and signature it changes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldeTro;
using ElriVo;
using SolreDex;
using Xunit;
using YICommonLib;
using YIGlobalVars;

namespace MitaNo.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensMainWindowWithItsButtonsAndMakesTheDataFolders()
        {
            using (GalrovioMainForm pMainForm = new GalrovioMainForm())
            {
                // The title combines the company name, the software name, and version 60 written
                // as 6.0.
                Assert.Equal("Galrovio Innovation [ Mock Test Series - 6.0 ]", pMainForm.Text);
                // Seven buttons sit on the window's first child control.
                Assert.Equal(7, pMainForm.Controls[0].Controls.OfType<Button>().Count());
                foreach (string sFolder in new[] { "QPaper", "OnLineTest", "OnLineTestStatus", "QuizTestStatus", "Update" })
                    Assert.True(Directory.Exists(GlobalVars.sBaseDir + sFolder), sFolder);
                // No WMI here: no machine ID
                Assert.Equal("", GlobalVars.sMacAddress);
            }
        }

        [Fact]
        public void FileHeader_WrittenByCommonLibIsReadBack_AndBadHeadersAreRefused()
        {
            string sFile = Path.Combine(TestExam.NewFolder(), "header");
            GlobalVars.sSoftwareSignature = new string('S', 300);
            string[] sChapters = { "General Knowledge", "Arithmetic" };
            GlobalVars.ChapterNameCollection = sChapters.ToList();
            using (FileStream pFile = new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite))
            {
                new CommonLib().OnWriteFileHeader(pFile, false, true);
                FileOperation.FileWriteString(pFile, "NEXT");
                pFile.Position = 2;
                // Cleared so that a refilled list proves the parser read the names from the file.
                GlobalVars.ChapterNameCollection = null;
                Assert.True(new CommonLib().OnYIFileMainHeaderParser(pFile, true, false, false, false, true));
                Assert.Equal(sChapters, GlobalVars.ChapterNameCollection);
                byte[] aNext = new byte[8];
                pFile.Read(aNext, 0, 8);
                // Four characters at two bytes each follow the header, so the parser stopped
                // exactly at its end.
                Assert.Equal("NEXT", FileOperation.GetString(aNext));

                // Another company's header
                GlobalVars.sCompanyName = "Other Company";
                pFile.Position = 2;
                // A company name that differs from the stored one makes the parser refuse the
                // header; the name is restored afterwards.
                Assert.False(new CommonLib().OnYIFileMainHeaderParser(pFile, true, false, false, false, false));
                GlobalVars.sCompanyName = "Galrovio Innovation";

                // A field longer than what is left of the file
                pFile.SetLength(200);
                pFile.Position = 2;
                GlobalVars.iSoftwareMode = 1;
                // Cut to 200 bytes, the file cannot hold the 300-character signature, and the
                // failed parse resets iSoftwareMode to 0.
                Assert.False(new CommonLib().OnYIFileMainHeaderParser(pFile, true, false, false, false, false));
                Assert.Equal(0, GlobalVars.iSoftwareMode);
            }
            // Restored for later tests.
            GlobalVars.sSoftwareSignature = "";
        }

        [Fact]
        public void FileOperation_RelativePathIsNotRooted_AndAMissingFolderReadsAsZeros()
        {
            Assert.False(FileOperation.IsPathRooted("DataBase" + FileOperation.PathSeparator + "DefaultUser"));
            Assert.True(FileOperation.IsPathRooted(Path.GetTempPath()));
            // A read from a folder that does not exist gives four zero bytes instead of an
            // exception.
            Assert.Equal(new byte[4], FileOperation.GetByteFromFile(Path.Combine(TestExam.NewFolder(), "Gone", "File"), 0, 4));
        }

        [Fact]
        public void StreamEncryption_RoundTrip()
        {
            string sFile = Path.Combine(TestExam.NewFolder(), "stream");
            string sText = "MOCKTEST SampleExamLicense SampleExam 6 10";
            using (FileStream pFile = new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite))
            {
                Encryption pEncrypt = new Encryption();
                pEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                pEncrypt.b_BypassEncr = false;
                pEncrypt.FileWriteString(pFile, sText);
                // The written bytes differ from the plain string's bytes.
                Assert.NotEqual(FileOperation.GetBytes(sText), File.ReadAllBytes(sFile));

                pFile.Position = 0;
                // Initialised again so that reading starts from the same state writing started
                // from.
                pEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                // The length to read is two bytes a character.
                Assert.Equal(sText, pEncrypt.FileReadString(pFile, sText.Length * 2));
            }
        }

        [Fact]
        public void NoLicenseFile_GivesDemoMode()
        {
            GlobalVars.sBaseDir = TestExam.NewFolder() + "\\";
            // An empty base folder holds no licence file, so the check returns 0, meaning demo
            // mode.
            Assert.Equal(0, new CommonLib().OnCheckLicense("SampleExamLicense"));
        }
    }
}
