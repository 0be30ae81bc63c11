// Stand-in for the vendor's exam builder, a separate program that is not part of this one.
// It writes a sample exam, SampleExam, under an install folder in the formats the program reads
// (the .ctl and the question banks that its paper lines name), using the program's own
// Encryption, FileOperation and CommonLib.OnWriteFileHeader, and can pack it into a zip whose
// paths are relative to the install folder.
//   SampleExamBuilder.exe <install folder> [<zip file>]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using ElriVo;
using JalmeFen;
using SolreDex;
using YICommonLib;

namespace SampleExamBuilder
{
    public static class SampleExam
    {
        public const string sExamName = "SampleExam";
        public const string sLicenseName = "SampleExamLicense";
        public const int iPapers = 6;
        public const int iMinutes = 10;
        public const int iQPerSubject = 2;
        public static readonly string[] sSubjects = { "General Knowledge", "Arithmetic" };
        public static readonly int[] iMarks = { 2, 3 };
        public static readonly string[] sNegMarks = { "0.5", "1" };

        public static int Main(string[] args)
        {
            Build(args[0]);
            if (args.Length > 1)
            {
                File.Delete(args[1]);
                ZipFile.CreateFromDirectory(args[0], args[1]);
            }
            return 0;
        }

        // The correct option (1-4) of question k (0-based) of subject s
        public static int CorrectOption(int s, int k)
        {
            return (k + s) % 4 + 1;
        }

        // Writes DataBase/DefaultUser/SampleExam/ under sInstallPath; returns the .ctl's path
        public static string Build(string sInstallPath)
        {
            string sExamDir = Path.Combine(Path.Combine(sInstallPath, "DataBase"), Path.Combine("DefaultUser", sExamName));
            Directory.CreateDirectory(sExamDir);

            // Paper p: questions p*2+1 and p*2+2 of each subject's bank, in subject order
            List<string> sPapers = new List<string>();
            for (int p = 0; p < iPapers; p++)
            {
                string sLine = "";
                for (int s = 0; s < sSubjects.Length; s++)
                    for (int q = 1; q <= iQPerSubject; q++)
                        sLine += string.Format("{0},{1},{2} ", s + 1, 1, p * iQPerSubject + q);
                sPapers.Add(sLine);
            }

            int iTotalMarks = 0;
            string sSubjectList = "";
            for (int s = 0; s < sSubjects.Length; s++)
            {
                iTotalMarks += iQPerSubject * iMarks[s];
                sSubjectList += string.Format(" {0} {1} {2} {3}", sSubjects[s].Replace(' ', '$'), iQPerSubject, iMarks[s], sNegMarks[s]);
                OnWriteQBank(Path.Combine(sExamDir, string.Format("{0:x4}{1:x4}", 1, s + 1)), s);
            }
            string sSignature = string.Format("MOCKTEST {0} {1} {2} {3} {4} {5}", sLicenseName, sExamName, iPapers, iMinutes, iTotalMarks, sSubjects.Length) + sSubjectList;

            string sCtlFile = Path.Combine(sExamDir, sExamName + ".ctl");
            using (FileStream OutFile = new FileStream(sCtlFile, FileMode.Create, FileAccess.Write))
            {
                OnWriteInt(OutFile, Configuration.YI_FILE_MOCKTEST_CTRL);
                OnWriteInt(OutFile, 1);
                OnWriteInt(OutFile, 0);
                Encryption Encrypt = new Encryption();
                Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                Encrypt.b_BypassEncr = false;
                OnWriteInt(OutFile, sSignature.Length);
                Encrypt.FileWriteString(OutFile, sSignature);
                OnWriteStrings(OutFile, sSubjects);
                OnWriteStrings(OutFile, new string[0]);
                OnWriteStrings(OutFile, sPapers);
            }
            return sCtlFile;
        }

        private static void OnWriteInt(FileStream OutFile, int iValue)
        {
            OutFile.Write(FileOperation.IntToByteArray(iValue), 0, 4);
        }

        private static void OnWriteStrings(FileStream OutFile, IList<string> sLines)
        {
            OnWriteInt(OutFile, sLines.Count);
            foreach (string sLine in sLines)
            {
                OnWriteInt(OutFile, sLine.Length);
                FileOperation.FileWriteString(OutFile, sLine);
            }
        }

        // Question k of subject s: "<correct option>\n<question and its four options as RTF>"
        private static string OnMakeQuestion(int s, int k)
        {
            int iCorrect = CorrectOption(s, k);
            string sQuestion;
            string[] sOptions = new string[4];
            for (int j = 0; j < 4; j++)
            {
                int iShift = j + 1 - iCorrect;
                if (s == 0)
                    sOptions[j] = ((char)('A' + k + 4 + iShift)).ToString();
                else
                    sOptions[j] = ((k + 2) * (k + 3) + iShift * (k + 2)).ToString();
            }
            if (s == 0)
                sQuestion = string.Format("Which letter comes {0} places after A in the alphabet?", k + 4);
            else
                sQuestion = string.Format("What is {0} x {1}?", k + 2, k + 3);
            return string.Format("{0}\n{{\\rtf1\\ansi {1}\\par A) {2}\\par B) {3}\\par C) {4}\\par D) {5}\\par}}",
                iCorrect, sQuestion, sOptions[0], sOptions[1], sOptions[2], sOptions[3]);
        }

        // Tree file 0000 (header and one entry a question) and node file 0010 (the bodies)
        private static void OnWriteQBank(string sBankDir, int s)
        {
            int iCount = iPapers * iQPerSubject;
            Directory.CreateDirectory(sBankDir);
            using (FileStream TreeFile = new FileStream(Path.Combine(sBankDir, "0000"), FileMode.Create, FileAccess.Write))
            using (FileStream NodeFile = new FileStream(Path.Combine(sBankDir, "0010"), FileMode.Create, FileAccess.Write))
            {
                new CommonLib().OnWriteFileHeader(TreeFile, true, false);
                FileOperation.FileWriteString(TreeFile, string.Format("{0:d4} {1:d4} {2:d8} {3:d8} {4:d8} {5:d8} {6:d8} {7:d8}\n", 1, s + 1, iCount, 0, 0, 0, 0, 0));
                NodeFile.Write(new byte[] { 0xFF, 0xFE }, 0, 2);
                for (int k = 0; k < iCount; k++)
                {
                    string sBody = OnMakeQuestion(s, k);
                    FileOperation.FileWriteString(TreeFile, string.Format("{0:d1} {1:d8} {2:d8} {3:d8} {4:X8}\n", 0, 16, NodeFile.Position, sBody.Length * 2, 0));
                    FileOperation.FileWriteString(NodeFile, sBody);
                }
            }
        }
    }
}
