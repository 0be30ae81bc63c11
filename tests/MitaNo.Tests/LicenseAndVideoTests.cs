/*
 * Checks two things. A file that is no licence is copied into the user folder but reported
 * invalid, leaving OnCheckLicense at 0. The player form is handed VideoDemo.swf from the install
 * folder.
 */
using System.IO;
using BeldeTro;
using Xunit;
using YICommonLib;
using YIGlobalVars;

namespace MitaNo.Tests
{
    public class LicenseAndVideoTests
    {
        [Fact]
        public void License_AFileThatIsNotALicenceLeavesDemoMode()
        {
            Assert.True(TestExam.Select(TestExam.Install()));
            string sFile = Path.Combine(TestExam.NewFolder(), "notalicence.lic");
            // Joining 40 nulls gives 39 newlines, each replaced by the text line, so the file has
            // 39 lines.
            File.WriteAllText(sFile, string.Join("\n", new string[40]).Replace("\n", "This is not a licence file 0123456789\n"));

            string sMessage = new GalrovioLicenseDlg().OnLoadLicenseFile(sFile);

            Assert.True(File.Exists(GlobalVars.sBaseDir + "YILicense.lic"));
            Assert.Contains("not valid", sMessage);
            Assert.Equal(0, new CommonLib().OnCheckLicense(GlobalVars.sGlobalLicenseName));
        }

        [Fact]
        public void VideoDemo_HandsTheInstallFoldersMovieToThePlayer()
        {
            GlobalVars.sInstallPath = TestExam.NewFolder();
            using (FlashPlayerForm pPlayer = new FlashPlayerForm())
                Assert.Equal(GlobalVars.sInstallPath + "\\VideoDemo.swf", pPlayer.axShockwaveFlash1.Movie);
        }
    }
}
