/*
 * Runs the exam flow end to end against a sample exam built into a fresh temporary install folder.
 * It covers reading the control file into GlobalVars, selecting the exam, taking papers through
 * the quiz and the paper list, marking, and saving results and performance data. TestExam.Drive
 * answers the modal windows by setting each question's marked option and then pressing Submit or
 * closing the window. Every test shares GlobalVars, so each one either installs afresh or sets the
 * fields it needs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldeTro;
using SampleExamBuilder;
using Xunit;
using YIGlobalVars;
using YIPerfMatrixLib;

namespace MitaNo.Tests
{
    public class ExamTests
    {
        [Fact]
        public void ExamFile_IsReadAsTheExamButtonReadsIt()
        {
            Assert.True(TestExam.Select(TestExam.Install()));

            Assert.Equal(SampleExam.sLicenseName, GlobalVars.sGlobalLicenseName);
            Assert.Equal(SampleExam.sExamName, GlobalVars.sGlobalExamName);
            // The builder's values come back: six papers, a timer of 10, and total marks of 2×2 +
            // 2×3 = 10.
            Assert.Equal(6, GlobalVars.lGlobalTotalQPaper);
            Assert.Equal(10, GlobalVars.lGlobalExamTimer);
            Assert.Equal(10, GlobalVars.lGlobalTotalExamMarks);
            Assert.Equal(new[] { "General Knowledge", "Arithmetic" }, GlobalVars.sSubjectNameArray);
            // Per-subject counts, marks and negative marks stay strings.
            Assert.Equal(new[] { "2", "2" }, GlobalVars.sTotalQPerSubArray);
            Assert.Equal(new[] { "2", "3" }, GlobalVars.sMarkPerQArray);
            Assert.Equal(new[] { "0.5", "1" }, GlobalVars.sNegMarksPerQArray);
            Assert.Equal(GlobalVars.sSubjectNameArray, GlobalVars.ChapterNameCollection);
            Assert.Equal(6, GlobalVars.sMockTestPapersArray.Count);
            // Paper p holds questions 2p+1 and 2p+2 of each subject as subject,1,question triples,
            // so paper 1 holds questions 3 and 4.
            Assert.Equal("1,1,3 1,1,4 2,1,3 2,1,4 ", GlobalVars.sMockTestPapersArray[1]);
            // Demo mode: no licence
            Assert.Equal(5, GlobalVars.iMaxTest);
        }

        [Fact]
        public void ExamFile_WithAPaperLineLongerThan4096CharactersIsRead()
        {
            GalrovioMainForm pMainForm = TestExam.Install();
            // This is the sixth paper's line, holding questions 11 and 12 of each subject in 28
            // characters.
            string sLine = "1,1,11 1,1,12 2,1,11 2,1,12 ";
            using (FileStream pFile = new FileStream(GlobalVars.sInstallPath + "/DataBase/DefaultUser/SampleExam/SampleExam.ctl", FileMode.Open))
            {
                // The last paper line is at the end of the file
                pFile.Seek(-(4 + sLine.Length * 2), SeekOrigin.End);
                // The seek goes back 4 + 28×2 = 60 bytes, at two bytes a character, onto the last
                // line's four-byte length. The length becomes 5000, and the padded line overwrites
                // the old one and extends the file.
                pFile.Write(System.BitConverter.GetBytes(5000), 0, 4);
                ElriVo.FileOperation.FileWriteString(pFile, sLine.PadRight(5000));
            }
            Assert.True(TestExam.Select(pMainForm));
            // The line comes back whole, trailing spaces included.
            Assert.Equal(sLine.PadRight(5000), GlobalVars.sMockTestPapersArray[5]);
        }

        [Fact]
        public void ExamFile_OfAnotherFormatOrGoneIsRefused()
        {
            GalrovioMainForm pMainForm = TestExam.Install();
            string sCtlFile = GlobalVars.sInstallPath + "/DataBase/DefaultUser/SampleExam/SampleExam.ctl";
            byte[] aFile = File.ReadAllBytes(sCtlFile);
            // Changes the first byte of the leading file-type value, so the file no longer reads
            // as an exam control file and selection fails.
            aFile[0] = 0x02;
            File.WriteAllBytes(sCtlFile, aFile);
            Assert.False(TestExam.Select(pMainForm));

            // Removed after the selection listed it
            bool bResult = true;
            // The file is deleted while the selection window is open, after the exam was listed
            // and before Start. bResult starts true, so a false result shows the call itself
            // returned it.
            TestExam.Drive(() => bResult = pMainForm.OnExtractExamInfo(), null, () => File.Delete(sCtlFile));
            Assert.False(bResult);
        }

        [Fact]
        public void ExamSelection_ATypedNameThatIsNoExamStartsNothing()
        {
            TestExam.Install();
            using (GalrovioChangeExamsDlg pSelection = new GalrovioChangeExamsDlg())
            {
                pSelection.Show();
                // What typing a name that is not in the list leaves
                ComboBox pCombo = pSelection.Controls.OfType<ComboBox>().Single();
                // Leaves no selected item and unlisted text in the box.
                pCombo.SelectedIndex = -1;
                pCombo.Text = "Other";
                TestExam.Click(pSelection, "Start");
                // Pressing Start with no listed exam closes the window with Cancel instead of
                // starting one.
                Assert.Equal(DialogResult.Cancel, pSelection.DialogResult);
            }
        }

        [Fact]
        public void Quiz_TakesAPaperMarksItAndShowsTheAnswerSheet()
        {
            // iMaxTest is set to 1 here, so the random pick can only give the first paper.
            TestExam.SelectForQuiz();

            // First paper: correct options 1, 2 (General Knowledge) and 2, 3 (Arithmetic)
            TestExam.Drive(() => new GalrovioQuizExam(), new[] { 1, 3, 2, 0 });

            GalrovioExamReportDlg pReport = Application.OpenForms.OfType<GalrovioExamReportDlg>().Single();
            Assert.Equal(new[] { "Correct", "Wrong", "Correct", "Not answered" },
                pReport.QuestionList.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
            // Correct options are (k + s) % 4 + 1, giving 1, 2, 2, 3. The answers 1, 3, 2 and none
            // score 2 − 0.5 = 1.5 in General Knowledge and 3 + 0 = 3 in Arithmetic, 4.5 in all.
            Assert.Equal("Total marks: 4.5 of 10", pReport.TotalLabel.Text);
            Assert.Equal(new[] { "1.5", "3" }, pReport.SubjectList.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
            TestExam.CloseReports();

            // The false argument is used to read the saved rows without driving an exam.
            GalrovioQuizExam pRows = new GalrovioQuizExam(false);
            Assert.Equal("AVAILABLE", pRows.csQAStatusArray[0]);
            Assert.Matches(@"^\d+-\d+-\d{4} \d+:\d+:\d+$", pRows.csQStatusArray[0]);  // when it was taken
            Assert.Equal("4.5", pRows.csExamMarksArray[0]);
            // Answer and performance files are named after the exam title, with papers counted
            // from 1.
            Assert.True(File.Exists(GlobalVars.sBaseDir + "QuizTestStatus\\SampleExam-1_AN.YIQ"));
            Assert.True(File.Exists(GlobalVars.sBaseDir + "QuizTestStatus\\SampleExam.YIPerformanceMatrix.Txt"));
        }

        [Fact]
        public void Quiz_ClosedWithoutSubmitSavesNothing()
        {
            TestExam.SelectForQuiz();

            // Null options make Drive close the exam window instead of submitting.
            TestExam.Drive(() => new GalrovioQuizExam(), null);

            Assert.Empty(Application.OpenForms.OfType<GalrovioExamReportDlg>());
            Assert.Equal("NOT-AVAILABLE", new GalrovioQuizExam(false).csQAStatusArray[0]);
            // Closing leaves the paper unavailable and writes no answer file.
            Assert.False(File.Exists(GlobalVars.sBaseDir + "QuizTestStatus\\SampleExam-1_AN.YIQ"));
        }

        [Fact]
        public void Quiz_TimeRunningOutSubmitsTheExam()
        {
            TestExam.SelectForQuiz();
            // A zero timer runs out at once, and the unanswered exam is still submitted and scores
            // 0.
            GlobalVars.lGlobalExamTimer = 0;

            TestExam.Drive(() => new GalrovioQuizExam(), null);
            TestExam.CloseReports();

            GalrovioQuizExam pRows = new GalrovioQuizExam(false);
            Assert.Equal("AVAILABLE", pRows.csQAStatusArray[0]);
            Assert.Equal("0", pRows.csExamMarksArray[0]);
        }

        [Theory]
        [InlineData(0, 1, 1, 1, 0, 2f)]      // right
        [InlineData(1, 3, 2, 2, 0, -0.5f)]   // wrong
        [InlineData(3, 0, 3, 3, 1, 0f)]      // not marked
        [InlineData(2, 2, 2, 1, 1, 3f)]      // first question of the second subject
        public void MarkingRule(int iQNo, int iMarked, int iCorrect, int iStatus, int iSubject, float fMarks)
        {
            GlobalVars.sTotalQPerSubArray = new[] { "2", "2" }.ToList();
            GlobalVars.sMarkPerQArray = new[] { "2", "3" }.ToList();
            GlobalVars.sNegMarksPerQArray = new[] { "0.5", "1" }.ToList();
            int iGotSubject;
            float fGotMarks;
            // Questions are numbered across subjects, two per subject, so question 2 is the first
            // of subject 1. Status is 1 for right, 2 for wrong and 3 when iMarked is 0; a right
            // answer adds the subject's marks and a wrong one subtracts its negative marks.
            Assert.Equal(iStatus, GalrovioOnlineExamDlg.OnMarkQuestion(iQNo, iMarked, iCorrect, out iGotSubject, out fGotMarks));
            Assert.Equal(iSubject, iGotSubject);
            Assert.Equal(fMarks, fGotMarks);
        }

        [Fact]
        public void PerformanceMatrix_SavedAndReadBackAcrossTwoTests()
        {
            // The matrix file lives under sBaseDir, sTestSDir and the exam title, so only these
            // globals are set, with no install.
            GlobalVars.sBaseDir = TestExam.NewFolder() + "\\";
            Directory.CreateDirectory(GlobalVars.sBaseDir + "QuizTestStatus");
            GlobalVars.sTestSDir = "QuizTestStatus";
            GlobalVars.sMockTestFileTitle = "SampleExam";
            PerMatrixLib pMatrix = new PerMatrixLib();
            pMatrix.iTotalTests = 6;
            pMatrix.OnInitPerfMatrixArray(new[] { "General Knowledge", "Arithmetic" }.ToList());
            pMatrix.OnUpdatePerfQStatus("Arithmetic", 0, 1, 3, 1);
            pMatrix.OnUpdatePerfQStatus("Arithmetic", 0, 3, 3, 1);
            pMatrix.OnUpdatePerfQStatus("Arithmetic", 4, 1, 3, 1);
            pMatrix.OnUpdatePerfQStatus("Arithmetic", 4, 2, 3, 1);
            pMatrix.OnSavePerfMatrixToFile();

            PerMatrixLib pRead = new PerMatrixLib();
            pRead.iTotalTests = 6;
            // A second object reads the file back, so the totals below come only from what was
            // saved. The four Arithmetic updates give 4 questions, and General Knowledge, never
            // updated, has none.
            Assert.True(pRead.OnExtractPerfMatrixFromFile());
            int iQuestions;
            float fMarks, fScored, fRight;
            pRead.OnGetCummPerfStatForAChapName(out iQuestions, out fMarks, out fScored, out fRight, "Arithmetic");
            Assert.Equal(4, iQuestions);
            Assert.Equal(12f, fMarks);
            Assert.Equal(5f, fScored);
            pRead.OnGetCummPerfStatForAChapName(out iQuestions, out fMarks, out fScored, out fRight, "General Knowledge");
            Assert.Equal(0, iQuestions);
        }

        [Fact]
        public void PaperList_StartsTheChosenPaper()
        {
            Assert.True(TestExam.Select(TestExam.Install()));
            GlobalVars.sTestSDir = "OnLineTestStatus";
            GalrovioDownloadQPaper pList = new GalrovioDownloadQPaper();
            Assert.Equal(6, pList.QPaperList.Items.Count);

            // Second paper, all right: 3, 4 (General Knowledge), 4, 1 (Arithmetic)
            bool bStarted = false;
            // Paper index 1 has correct options 3, 4, 4, 1 from (k + s) % 4 + 1 with k of 2 and 3.
            // Answering all of them right gives 2×2 + 2×3 = 10.
            TestExam.Drive(() => bStarted = pList.OnStartTest(1), new[] { 3, 4, 4, 1 });
            TestExam.CloseReports();

            Assert.True(bStarted);
            Assert.Equal("AVAILABLE", pList.QPaperList.Items[1].SubItems[4].Text);
            Assert.Equal("10", pList.QPaperList.Items[1].SubItems[5].Text);
            // Only the paper that was taken changes status.
            Assert.Equal("NOT-AVAILABLE", pList.QPaperList.Items[2].SubItems[4].Text);
            // List index 1 is paper 2 in file names.
            Assert.True(File.Exists(GlobalVars.sBaseDir + "OnLineTestStatus\\SampleExam-2_AN.YIQ"));
        }

        [Fact]
        public void PaperList_RefusesAPaperPastTheDemoLimit()
        {
            Assert.True(TestExam.Select(TestExam.Install()));
            GlobalVars.sTestSDir = "OnLineTestStatus";
            GalrovioDownloadQPaper pList = new GalrovioDownloadQPaper();

            // In demo mode iMaxTest is 5, so index 5 is refused and no paper file is written.
            Assert.False(pList.OnStartTest(5));
            Assert.False(File.Exists(GlobalVars.sBaseDir + "OnLineTest\\SampleExam-6.YIQ"));
        }
    }
}
