/*
 * Keeps per-chapter exam statistics for a mock test as four parallel string lists, where each
 * string holds one space-separated value per test. OnInitPerfMatrixArray or
 * OnExtractPerfMatrixFromFile fills the lists, OnUpdatePerfQStatus and OnResetTestPerfMatrix
 * change one test column in place, and the OnGetCummPerfStat methods sum the columns.
 * OnSavePerfMatrixToFile writes the lists to a UTF-16 file, passing each string through the
 * Encryption helper, and the extract method reads that same layout back. iTotalTests must be set
 * before building or summing rows, because it fixes how many columns each row has.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using System.IO;

using SolreDex;
using YIGlobalVars;

namespace YIPerfMatrixLib
{
    class PerMatrixLib
    {
        /// <summary>
        /// Threshold, in bytes, for the read loop: another row is read only while more than this
        /// many bytes remain after the stream position.
        /// </summary>
        private const int YI_FILE_ROW_HEADER = 25;

        /// <summary>
        /// Copied onto each Encryption instance in both the read and write paths, so both sides use
        /// the same setting.
        /// </summary>
        private bool b_BypassEncr;

        /// <summary>
        /// Number of per-test columns in every row; building and summing loop over it, so it must
        /// match how many values the stored strings hold.
        /// </summary>
        public int iTotalTests;
        /// <summary>
        /// Index i in this list and in the four lists below refers to the same chapter, so all five
        /// must be added to and rebuilt together.
        /// </summary>
        public List<string> sChapterNameArray;
        public List<string> sTotalExamQArray;
        public List<string> sTotalExamMarksArray;
        public List<string> sTotalStudentAMarksArray;
        public List<string> sTotalStudentUMarksArray;

        /// <summary>
        /// Splitting a row such as "0 0 0 " yields the three values plus a trailing empty string,
        /// so iPos must be below the piece count or Split's array throws.
        /// </summary>
        private string GetASubString(string sString, char cSplitChar, int iPos)
        {
            string[] splits = sString.Split(cSplitChar);
            return splits[iPos];
        }

        /// <summary>
        /// Always rejoins with a space, which round-trips the row only because every call passes '
        /// ' as cSplitChar; the trailing empty piece keeps the trailing space.
        /// </summary>
        private string OnUpdateASubString(string sString, char cSplitChar, int iPos, string sNewString)
        {
            string[] s = sString.Split(cSplitChar);
            s[iPos] = sNewString;
            return string.Join(" ", s);
        }

        /// <summary>
        /// Copies the chapter names and gives every chapter four zeroed rows; with iTotalTests = 3
        /// each row is "0 0 0 ".
        /// </summary>
        public void OnInitPerfMatrixArray(List<string> sChapterNameRefArray)
        {
            sChapterNameArray = new List<string>();

            sTotalExamQArray = new List<string>();
            sTotalExamMarksArray = new List<string>();
            sTotalStudentAMarksArray = new List<string>();
            sTotalStudentUMarksArray = new List<string>();

            string sTempBlank;
            int i, iTest;

            for (i = 0; i < sChapterNameRefArray.Count; i++)
            {
                sChapterNameArray.Add(sChapterNameRefArray[i]);

                sTempBlank = "";

                // The trailing space after each zero makes the row match the shape that
                // OnUpdateASubString produces.
                for (iTest = 0; iTest < iTotalTests; iTest++)
                {
                    sTempBlank += "0 ";
                }

                sTotalExamQArray.Add(sTempBlank);
                sTotalExamMarksArray.Add(sTempBlank);
                sTotalStudentAMarksArray.Add(sTempBlank);
                sTotalStudentUMarksArray.Add(sTempBlank);
            }
        }

        /// <summary>
        /// Zeroes all columns while keeping the current chapter names, then overwrites the file at
        /// once, so the reset lasts beyond this object.
        /// </summary>
        private void OnResetPerfMatrix()
        {
            sTotalExamQArray = new List<string>();
            sTotalExamMarksArray = new List<string>();
            sTotalStudentAMarksArray = new List<string>();
            sTotalStudentUMarksArray = new List<string>();

            string sTempBlank;
            int i, iTest;

            for (i = 0; i < sChapterNameArray.Count; i++)
            {
                sTempBlank = "";

                for (iTest = 0; iTest < iTotalTests; iTest++)
                {
                    sTempBlank += "0 ";
                }

                sTotalExamQArray.Add(sTempBlank);
                sTotalExamMarksArray.Add(sTempBlank);
                sTotalStudentAMarksArray.Add(sTempBlank);
                sTotalStudentUMarksArray.Add(sTempBlank);
            }

            OnSavePerfMatrixToFile();
        }

        /// <summary>
        /// Returns false when the file does not exist; the lists were already replaced with empty
        /// ones, so earlier data is lost either way.
        /// </summary>
        public bool OnExtractPerfMatrixFromFile()
        {
            int iLen;

            int iChapterNameLen, iTotalExamQLen, iTotalExamMarksLen, iTotalStudentAMarksLen, iTotalStudentUMarksLen;

            string sChapterName, sTotalExamQ, sTotalExamMarks, sTotalStudentAMarks, sTotalStudentUMarks;
            string sTempStr;

            Encryption oEncryption = new Encryption();

            sChapterNameArray = new List<string>();

            sTotalExamQArray = new List<string>();
            sTotalExamMarksArray = new List<string>();
            sTotalStudentAMarksArray = new List<string>();
            sTotalStudentUMarksArray = new List<string>();

            string sPerfMatrixFileName;

            // The path is built from GlobalVars and must match the one in OnSavePerfMatrixToFile
            // for the two methods to meet.
            sPerfMatrixFileName = string.Format(@"{0:s}\{1:s}\{2:s}.YIPerformanceMatrix.Txt", GlobalVars.sBaseDir, GlobalVars.sTestSDir, GlobalVars.sMockTestFileTitle);

            if (File.Exists(sPerfMatrixFileName) == false)
            {
                return false;
            }

            string sRowData;
            int iRowLen;
            string[] sNumbersStr;

            using (FileStream PerfMatrixFile = new FileStream(sPerfMatrixFileName, FileMode.Open, FileAccess.Read))
            {
                // Same initialisation as the save path; the streams only match if both sides start
                // the Encryption state identically.
                oEncryption.EncryptDataStreamInit(@"ENCRYPTION_KEY_PLACEHOLDER", 5);
                oEncryption.b_BypassEncr = b_BypassEncr;

                byte[] byteBuffer = new byte[2048];

                // Skips the 0xFF 0xFE byte order mark written by the save method.
                PerfMatrixFile.Read(byteBuffer, 0, 2); // Skip First Two Bytes

                // The header line "01 00000000\n" is 12 characters, read as 24 bytes at two bytes
                // per character; its first 11 characters are split into two numbers.
                sRowData = oEncryption.FileReadString(PerfMatrixFile, 24);
                sTempStr = sRowData.Substring(0, 11);
                sNumbersStr = sTempStr.Split(' ');

                iLen = System.Convert.ToInt32(sNumbersStr[0]);

                iRowLen = System.Convert.ToInt32(sNumbersStr[1]);

                int iBytesLeft;

                iBytesLeft = (int)PerfMatrixFile.Length - (int)PerfMatrixFile.Position;

                // Each pass reads one chapter record: a fixed header of five lengths, then five
                // fields of those lengths.
                while (iBytesLeft > YI_FILE_ROW_HEADER)
                {
                    // The row header "dddd dddd dddd dddd dddd\n" is 25 characters (50 bytes);
                    // this fixed read only lines up while every length fits in four digits.
                    sRowData = oEncryption.FileReadString(PerfMatrixFile, 50);
                    sTempStr = sRowData.Substring(0, 24);

                    sNumbersStr = sTempStr.Split(' ');

                    iChapterNameLen = System.Convert.ToInt32(sNumbersStr[0]);
                    iTotalExamQLen = System.Convert.ToInt32(sNumbersStr[1]);
                    iTotalExamMarksLen = System.Convert.ToInt32(sNumbersStr[2]);
                    iTotalStudentAMarksLen = System.Convert.ToInt32(sNumbersStr[3]);
                    iTotalStudentUMarksLen = System.Convert.ToInt32(sNumbersStr[4]);

                    // Each stored length counts the field plus the space appended on save; reading
                    // length*2 bytes and keeping length-1 characters drops that space. For
                    // "Algebra", length 8 gives 16 bytes, then "Algebra".
                    sRowData = oEncryption.FileReadString(PerfMatrixFile, iChapterNameLen * 2);
                    sChapterName = sRowData.Substring(0, iChapterNameLen - 1);

                    sRowData = oEncryption.FileReadString(PerfMatrixFile, iTotalExamQLen * 2);
                    sTotalExamQ = sRowData.Substring(0, iTotalExamQLen - 1);

                    sRowData = oEncryption.FileReadString(PerfMatrixFile, iTotalExamMarksLen * 2);
                    sTotalExamMarks = sRowData.Substring(0, iTotalExamMarksLen - 1);

                    sRowData = oEncryption.FileReadString(PerfMatrixFile, iTotalStudentAMarksLen * 2);
                    sTotalStudentAMarks = sRowData.Substring(0, iTotalStudentAMarksLen - 1);

                    sRowData = oEncryption.FileReadString(PerfMatrixFile, iTotalStudentUMarksLen * 2);
                    sTotalStudentUMarks = sRowData.Substring(0, iTotalStudentUMarksLen - 1);

                    sChapterNameArray.Add(sChapterName);

                    sTotalExamQArray.Add(sTotalExamQ);
                    sTotalExamMarksArray.Add(sTotalExamMarks);
                    sTotalStudentAMarksArray.Add(sTotalStudentAMarks);
                    sTotalStudentUMarksArray.Add(sTotalStudentUMarks);

                    iBytesLeft = (int)PerfMatrixFile.Length - (int)PerfMatrixFile.Position;
                }

                PerfMatrixFile.Close();
            }

            return true;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, so the whole matrix is rewritten on every
        /// save.
        /// </summary>
        public void OnSavePerfMatrixToFile()
        {
            int i;

            int iChapterNameLen, iTotalExamQLen, iTotalExamMarksLen, iTotalStudentAMarksLen, iTotalStudentUMarksLen;
            string sTempStr;

            string sPerfMatrixFileName;
            Encryption oEncryption = new Encryption();

            sPerfMatrixFileName = string.Format(@"{0:s}\{1:s}\{2:s}.YIPerformanceMatrix.Txt", GlobalVars.sBaseDir, GlobalVars.sTestSDir, GlobalVars.sMockTestFileTitle);

            using (FileStream PerfMatrixFile = new FileStream(sPerfMatrixFileName, FileMode.Create, FileAccess.Write))
            {
                oEncryption.EncryptDataStreamInit(@"ENCRYPTION_KEY_PLACEHOLDER", 5);
                oEncryption.b_BypassEncr = b_BypassEncr;

                byte[] byteBuffer = new byte[2];

                // 0xFF 0xFE is the UTF-16 little-endian byte order mark, matching the two bytes
                // per character that the reader assumes.
                byteBuffer[0] = 0xFF; // Byte Order Mark
                byteBuffer[1] = 0xFE;

                PerfMatrixFile.Write(byteBuffer, 0, 2);

                // Writes "01 00000000\n", the fixed 12-character header that the reader consumes
                // as 24 bytes.
                sTempStr = string.Format(@"{0:d2} {1:d8}" + "\n", 1, 0);

                oEncryption.FileWriteString(PerfMatrixFile, sTempStr);

                for (i = 0; i < sChapterNameArray.Count; i++)
                {
                    sTempStr = @"{0:d4} {1:d4} {2:d4} {3:d4} {4:d4}" + "\n";

                    // Lengths are one more than the string because each field is written with a
                    // trailing space below.
                    iChapterNameLen = sChapterNameArray[i].Length + 1;
                    iTotalExamQLen = sTotalExamQArray[i].Length + 1;
                    iTotalExamMarksLen = sTotalExamMarksArray[i].Length + 1;
                    iTotalStudentAMarksLen = sTotalStudentAMarksArray[i].Length + 1;
                    iTotalStudentUMarksLen = sTotalStudentUMarksArray[i].Length + 1;

                    sTempStr = string.Format(sTempStr, iChapterNameLen, iTotalExamQLen, iTotalExamMarksLen, iTotalStudentAMarksLen, iTotalStudentUMarksLen);

                    oEncryption.FileWriteString(PerfMatrixFile, sTempStr);

                    // Every field gets one extra space so the reader can take exactly length-1
                    // characters and drop it.
                    oEncryption.FileWriteString(PerfMatrixFile, sChapterNameArray[i] + " ");

                    oEncryption.FileWriteString(PerfMatrixFile, sTotalExamQArray[i] + " ");
                    oEncryption.FileWriteString(PerfMatrixFile, sTotalExamMarksArray[i] + " ");
                    oEncryption.FileWriteString(PerfMatrixFile, sTotalStudentAMarksArray[i] + " ");
                    oEncryption.FileWriteString(PerfMatrixFile, sTotalStudentUMarksArray[i] + " ");
                }

                PerfMatrixFile.Close();
            }
        }

        /// <summary>
        /// Sets column iTestNo to "0" in all four rows of every chapter; the change stays in memory
        /// until OnSavePerfMatrixToFile is called.
        /// </summary>
        public void OnResetTestPerfMatrix(int iTestNo)
        {
            string sTotalExamQ, sTotalExamMarks, sTotalStudentAMarks, sTotalStudentUMarks;
            int i;

            for (i = 0; i < sChapterNameArray.Count; i++)
            {
                sTotalExamQ = sTotalExamQArray[i];
                sTotalExamMarks = sTotalExamMarksArray[i];
                sTotalStudentAMarks = sTotalStudentAMarksArray[i];
                sTotalStudentUMarks = sTotalStudentUMarksArray[i];

                sTotalExamQArray[i] = OnUpdateASubString(sTotalExamQ, ' ', iTestNo, "0");
                sTotalExamMarksArray[i] = OnUpdateASubString(sTotalExamMarks, ' ', iTestNo, "0");
                sTotalStudentAMarksArray[i] = OnUpdateASubString(sTotalStudentAMarks, ' ', iTestNo, "0");
                sTotalStudentUMarksArray[i] = OnUpdateASubString(sTotalStudentUMarks, ' ', iTestNo, "0");
            }
        }
        
        /// <summary>
        /// Applies one answered question to the first chapter whose name matches exactly; an
        /// unknown name changes nothing. iTestNo is the zero-based column.
        /// </summary>
        public void OnUpdatePerfQStatus(string sChapterName, int iTestNo, int iQStatus, float MarksperQ, float WrongMarksQ)
        {
            int i;
            int iCummExamQ;
            float fCummExamMarks, fCummCorrectMarks, fCummUnAttemptedMarks;
            string sTotalExamQ, sTotalExamMarks, sTotalStudentAMarks, sTotalStudentUMarks;
            string sTemp;

            for (i = 0; i < sChapterNameArray.Count; i++)
            {
                if (sChapterNameArray[i] == sChapterName)
                {
                    sTotalExamQ = sTotalExamQArray[i];
                    sTotalExamMarks = sTotalExamMarksArray[i];
                    sTotalStudentAMarks = sTotalStudentAMarksArray[i];
                    sTotalStudentUMarks = sTotalStudentUMarksArray[i];

                    // The question count rises by one and the exam total by MarksperQ, whatever
                    // iQStatus is.
                    iCummExamQ = System.Convert.ToInt32(GetASubString(sTotalExamQ, ' ', iTestNo)) + 1;
                    fCummExamMarks = (float)System.Convert.ToDouble(GetASubString(sTotalExamMarks, ' ', iTestNo)) + MarksperQ;

                    // Status 1 adds MarksperQ, statuses 2 and 0 both subtract WrongMarksQ, and any
                    // other value leaves the stored marks unchanged.
                    if (iQStatus == 1)
                    {
                        fCummCorrectMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTestNo)) + MarksperQ;
                    }
                    else
                        if (iQStatus == 2)
                        {
                            fCummCorrectMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTestNo)) - WrongMarksQ;
                        }
                        else if (iQStatus == 0)
                        {
                            fCummCorrectMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTestNo)) - WrongMarksQ;
                        }
                        else
                        {
                            fCummCorrectMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTestNo));
                        }

                    // Keeps the running score from going below zero: stored "0.50" with
                    // WrongMarksQ 1 gives -0.50, which is stored as 0.00.
                    if (fCummCorrectMarks < 0.0f)
                    {
                        fCummCorrectMarks = 0.0f;
                    }

                    // This total grows only for status 1, by the same MarksperQ that the
                    // correct-marks total gets.
                    if (iQStatus == 1)
                    {
                        fCummUnAttemptedMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentUMarks, ' ', iTestNo)) + MarksperQ;
                    }
                    else
                    {
                        fCummUnAttemptedMarks = (float)System.Convert.ToDouble(GetASubString(sTotalStudentUMarks, ' ', iTestNo));
                    }

                    sTemp = string.Format("{0:d}", iCummExamQ);
                    sTotalExamQ = OnUpdateASubString(sTotalExamQ, ' ', iTestNo, sTemp);

                    sTemp = string.Format("{0:F2}", fCummExamMarks);
                    sTotalExamMarks = OnUpdateASubString(sTotalExamMarks, ' ', iTestNo, sTemp);

                    sTemp = string.Format("{0:F2}", fCummCorrectMarks);
                    sTotalStudentAMarks = OnUpdateASubString(sTotalStudentAMarks, ' ', iTestNo, sTemp);

                    sTemp = string.Format("{0:F2}", fCummUnAttemptedMarks);
                    sTotalStudentUMarks = OnUpdateASubString(sTotalStudentUMarks, ' ', iTestNo, sTemp);

                    // The updated rows are written back only for the matched index before
                    // returning, so later duplicate chapter names are never touched.
                    sTotalExamQArray[i] = sTotalExamQ;
                    sTotalExamMarksArray[i] = sTotalExamMarks;
                    sTotalStudentAMarksArray[i] = sTotalStudentAMarks;
                    sTotalStudentUMarksArray[i] = sTotalStudentUMarks;

                    return;
                }
            }
        }
        /// <summary>
        /// Sums every test column of every chapter into the four outputs; all outputs are zero when
        /// there are no chapters.
        /// </summary>
        private void OnGetCummPerfStat(out int iCummExamQ, out float fCummExamMarks, out float fCummCorrectMarks, out float fCummUnAttemptedMarks)
        {
            int i, iTest;
            string sTotalExamQ, sTotalExamMarks, sTotalStudentAMarks, sTotalStudentUMarks;

            iCummExamQ = 0;
            fCummExamMarks = 0;
            fCummCorrectMarks = 0;
            fCummUnAttemptedMarks = 0;

            for (i = 0; i < sChapterNameArray.Count; i++)
            {
                sTotalExamQ = sTotalExamQArray[i];
                sTotalExamMarks = sTotalExamMarksArray[i];
                sTotalStudentAMarks = sTotalStudentAMarksArray[i];
                sTotalStudentUMarks = sTotalStudentUMarksArray[i];

                // Reads columns 0 to iTotalTests-1, so each row must hold at least iTotalTests
                // values or GetASubString throws.
                for (iTest = 0; iTest < iTotalTests; iTest++)
                {
                    iCummExamQ += System.Convert.ToInt32(GetASubString(sTotalExamQ, ' ', iTest));
                    fCummExamMarks += (float)System.Convert.ToDouble(GetASubString(sTotalExamMarks, ' ', iTest));
                    fCummCorrectMarks += (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTest));
                    fCummUnAttemptedMarks += (float)System.Convert.ToDouble(GetASubString(sTotalStudentUMarks, ' ', iTest));
                }
            }
        }
        /// <summary>
        /// Same sums as OnGetCummPerfStat but limited to the first chapter named sChapterName; with
        /// no match all four outputs stay zero.
        /// </summary>
        public void OnGetCummPerfStatForAChapName(out int iCummExamQ, out float fCummExamMarks, out float fCummCorrectMarks, out float fCummUnAttemptedMarks, string sChapterName)
        {
            int i, iTest;
            string sTotalExamQ, sTotalExamMarks, sTotalStudentAMarks, sTotalStudentUMarks;

            iCummExamQ = 0;
            fCummExamMarks = 0;
            fCummCorrectMarks = 0;
            fCummUnAttemptedMarks = 0;

            for (i = 0; i < sChapterNameArray.Count; i++)
            {
                if (sChapterNameArray[i] == sChapterName)
                {
                    sTotalExamQ = sTotalExamQArray[i];
                    sTotalExamMarks = sTotalExamMarksArray[i];
                    sTotalStudentAMarks = sTotalStudentAMarksArray[i];
                    sTotalStudentUMarks = sTotalStudentUMarksArray[i];

                    for (iTest = 0; iTest < iTotalTests; iTest++)
                    {
                        iCummExamQ = iCummExamQ + System.Convert.ToInt32(GetASubString(sTotalExamQ, ' ', iTest));
                        fCummExamMarks = fCummExamMarks + (float)System.Convert.ToDouble(GetASubString(sTotalExamMarks, ' ', iTest));
                        fCummCorrectMarks = fCummCorrectMarks + (float)System.Convert.ToDouble(GetASubString(sTotalStudentAMarks, ' ', iTest));
                        fCummUnAttemptedMarks = fCummUnAttemptedMarks + (float)System.Convert.ToDouble(GetASubString(sTotalStudentUMarks, ' ', iTest));
                    }

                    return;
                }
            }
        }
    }
}
