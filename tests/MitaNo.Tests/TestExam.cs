using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldeTro;
using Xunit;
using YIGlobalVars;
using YILinkList;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MitaNo.Tests
{
    // A fresh install folder holding the sample exam, and a stand-in for the user at the modal windows
    static class TestExam
    {
        public static string NewFolder()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), "MitaNoTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        // The program's start, its data folders moved to a new install folder that holds the sample exam
        public static GalrovioMainForm Install()
        {
            GalrovioMainForm pMainForm = new GalrovioMainForm();
            GlobalVars.sInstallPath = NewFolder();
            GlobalVars.sRootDir = GlobalVars.sInstallPath + "\\DataBase";
            GlobalVars.sBaseDir = GlobalVars.sRootDir + "\\DefaultUser\\";
            pMainForm.OnProjectInit();
            SampleExamBuilder.SampleExam.Build(GlobalVars.sInstallPath);
            return pMainForm;
        }

        // Selects the first installed exam as the Exam and Quiz buttons do
        public static bool Select(GalrovioMainForm pMainForm)
        {
            bool bResult = false;
            Drive(() => bResult = pMainForm.OnExtractExamInfo(), null);
            return bResult;
        }

        // Selects the sample exam for the Quiz button; the random pick falls on the first paper
        public static void SelectForQuiz()
        {
            Assert.True(Select(Install()));
            GlobalVars.sTestSDir = "QuizTestStatus";
            GlobalVars.iMaxTest = 1;
        }

        // Runs pAction while answering each modal window it opens: Start in the exam selection, the
        // options iOptions (1-4, 0 = none) then Submit in an exam (or closes it where iOptions is
        // null), OK to a message; pSelecting runs in the exam selection before Start
        public static void Drive(Action pAction, int[] iOptions, Action pSelecting = null)
        {
            using (Timer pTimer = new Timer())
            {
                pTimer.Interval = 100;
                pTimer.Tick += (sender, e) =>
                {
                    foreach (Form pForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                    {
                        GalrovioOnlineExamDlg pExam = pForm as GalrovioOnlineExamDlg;
                        if (pForm is GalrovioChangeExamsDlg)
                        {
                            pSelecting?.Invoke();
                            Click(pForm, "Start");
                        }
                        else if (pExam != null && iOptions != null)
                        {
                            CQTreeNode pNode = pExam.pQHandler.JumpToNode(1);
                            foreach (int iOption in iOptions)
                            {
                                pNode.QFlag = iOption;
                                pNode = pNode.pQTree;
                            }
                            Click(pForm, "Submit");
                        }
                        else
                            pForm.Close();
                    }
                };
                pTimer.Start();
                pAction();
            }
        }

        public static void Click(Form pForm, string sText)
        {
            pForm.Controls.OfType<Button>().First(b => b.Text == sText).PerformClick();
        }

        public static void CloseReports()
        {
            foreach (Form pForm in Application.OpenForms.OfType<GalrovioExamReportDlg>().ToArray())
                pForm.Close();
        }
    }
}
