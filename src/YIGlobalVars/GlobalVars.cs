/*
 * Keeps the program's folders, machine identity, software settings and the selected exam in static
 * fields that any code reads and overwrites, so values persist across forms and across tests in
 * one process. Selecting an exam fills the last group from the exam's control file. For the sample
 * exam that gives six papers, two subjects and 10 total marks.
 */
using System.Collections.Generic;

namespace YIGlobalVars
{
    // Values shared by every form and library of the program
    public static class GlobalVars
    {
        // Folders: install folder, DataBase, DataBase\DefaultUser\ and the selected exam's folder
        public static string sInstallPath;
        public static string sRootDir;
        /// <summary>
        /// Ends in a backslash, as in ...\DataBase\DefaultUser\, because callers append names such
        /// as "QuizTestStatus\" straight onto it.
        /// </summary>
        public static string sBaseDir;
        public static string sProjDir;
        public static string sTestSDir;

        // Machine ID
        public static List<string> MacAddressCollection;
        public static List<string> MacAdapterNameCollection;
        public static List<string> MacAdapterDescriptionCollection;
        public static string sMacAddress = "";
        public static int iMacRefNo;

        // Software and file header
        public static int iSoftwareVersion = 60;
        public static int iSoftwareMode;
        /// <summary>
        /// Set to 5 after selecting an exam in demo mode, so the paper at index 5, the sixth, is
        /// refused.
        /// </summary>
        public static int iMaxTest;
        public static bool bSoftwareActivation;
        public static int iSaveOpt;
        public static int iLangaugeMode;
        public static int iDataBaseVersion;
        public static string sCompanyName = "Galrovio Innovation";
        public static string sSoftwareName = "Mock Test Series";
        public static string sSoftwareKey = "Demo";
        public static string sSoftwareSignature = "";
        public static string sCourseName = "";
        public static string sSubjectName = "";
        public static string sUserName = "DefaultUser";
        public static string sChapterName = "";

        // Selected exam
        public static string sMockTestFileTitle;
        public static string sGlobalMockTestFileName;
        public static bool bGlobalStatus;
        public static string sGlobalLicenseName;
        public static string sGlobalExamName;
        public static int lGlobalTotalQPaper;
        public static int lGlobalExamTimer;
        /// <summary>
        /// Sum over subjects of questions times marks: 2×2 + 2×3 = 10 for the sample exam.
        /// </summary>
        public static int lGlobalTotalExamMarks;
        public static int lTotalSubject;
        public static List<string> ChapterNameCollection;
        public static List<string> sMockTestPapersArray;
        public static List<string> sSubjectNameArray;
        public static List<string> sTotalQPerSubArray;
        public static List<string> sMarkPerQArray;
        public static List<string> sNegMarksPerQArray;
    }
}
