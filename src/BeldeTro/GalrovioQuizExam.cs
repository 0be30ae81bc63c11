/*
 * Keeps a status table for mock exam papers in an encrypted text file and runs one exam from it.
 * Constructing the class loads the table, or seeds a default row for each configured paper when
 * the file is absent, and writes it straight back. For a quiz it then picks a random paper index
 * and calls QuizExamStart. QuizExamStart builds a question paper file by copying each question's
 * stored block out of per-topic data folders and shows the exam dialog. On OK it records the
 * finish time and marks in the same six lists, saves them again and opens the report dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace BeldeTro
{
    internal class GalrovioQuizExam
    {
        #region PUBLIC_VARS
        /// <summary>
        /// The six lists are parallel columns of one table, so index i in each refers to the same
        /// paper. OnSaveToFile writes the first lGlobalTotalQPaper rows, so each list must hold at
        /// least that many entries. This list holds AVAILABLE for a paper not yet taken; the finish
        /// timestamp replaces it once QuizExamStart gets an OK result.
        /// </summary>
        public List<string> csQStatusArray;
        public List<string> csQpaperArray;
        /// <summary>
        /// Seeded as NOT-AVAILABLE and set to AVAILABLE when a finished exam's answer sheet path is
        /// handed to the report dialog.
        /// </summary>
        public List<string> csQAStatusArray;
        /// <summary>
        /// Total marks and duration are copied from global settings when seeding, and otherwise
        /// pass unchanged through the file.
        /// </summary>
        public List<string> csTotalMarksArray;
        public List<string> csExamDurationArray;
        /// <summary>
        /// Marks scored, kept as text: seeded as 0 and overwritten with the dialog's fTotalMarks.
        /// </summary>
        public List<string> csExamMarksArray;
        
        #endregion

        #region PUBLIC_FUNCTIONS
        /// <summary>
        /// The parameterless form runs the full quiz, loading the table and then opening a randomly
        /// chosen exam.
        /// </summary>
        public GalrovioQuizExam() : this(true)
        {
        }

        // bQuiz false only loads the status rows, for a caller that starts a paper of its choice
        public GalrovioQuizExam(bool bQuiz)
        {
            OnSetupList(bQuiz);
        }

        /// <summary>
        /// Runs the whole flow from the constructor: load or seed the status rows, write them back,
        /// then (for the quiz) pick and run one exam. The save right after the read means a first run
        /// creates the status file before any exam is taken.
        /// </summary>
        public void OnSetupList(bool bQuiz)
        {
            // New lists on each call, so reading the file appends to empty columns rather than
            // after rows from an earlier load.
            csQStatusArray = new List<string>();
            csQpaperArray = new List<string>();
            csQAStatusArray = new List<string>();
            csTotalMarksArray = new List<string>();
            csExamDurationArray = new List<string>();
            csExamMarksArray = new List<string>();
            OnReadFromFile(false);
            OnSaveToFile(false);
            // Random.Next excludes its upper bound, so the index runs from 0 to iMaxTest - 1.
            // Seeding with the current millisecond gives at most 1000 distinct sequences.
            if (bQuiz)
                QuizExamStart(new Random(DateTime.Now.Millisecond).Next(0, YIGlobalVars.GlobalVars.iMaxTest));
        }
        #endregion

        #region PRIVATE_FUNCTIONS

        /// <summary>
        /// Fills the six lists from the status file and returns true. When the file does not exist
        /// it seeds default rows instead and returns false. bEncBypass goes both to the header
        /// parser and to each record's decryptor.
        /// </summary>
        private bool OnReadFromFile(bool bEncBypass)
        {
            string sQuizInFileName;
            String sQPaper;
            String sExamDuration;
            String sTotalMarks;
            String sExamMarks;
            int lAvailSize;
            string buf;
            int[] csLenArray;
            string[] csStringArray;

            sQuizInFileName = YIGlobalVars.GlobalVars.sBaseDir + YIGlobalVars.GlobalVars.sTestSDir + "\\" + YIGlobalVars.GlobalVars.sMockTestFileTitle + ".YIQPaperMain.Txt";
            if (!File.Exists(sQuizInFileName))
             {
                 int j;
                // With exam name Mock and three papers this seeds Mock-1, Mock-2 and Mock-3. Each
                // gets AVAILABLE, an answer sheet status of NOT-AVAILABLE, marks 0, and the global
                // total marks and timer as text.
                for (j = 0; j < YIGlobalVars.GlobalVars.lGlobalTotalQPaper; j++)
                {
                    sQPaper = String.Format("{0}-{1}", YIGlobalVars.GlobalVars.sGlobalExamName, j + 1);
                    sTotalMarks = String.Format("{0}", YIGlobalVars.GlobalVars.lGlobalTotalExamMarks);
                    sExamDuration = String.Format("{0}", YIGlobalVars.GlobalVars.lGlobalExamTimer);
                    sExamMarks = String.Format("{0}", 0);
                    csQpaperArray.Add(sQPaper);
                    csTotalMarksArray.Add(sTotalMarks);
                    csExamDurationArray.Add(sExamDuration);
                    csQStatusArray.Add("AVAILABLE");
                    csQAStatusArray.Add("NOT-AVAILABLE");
                    csExamMarksArray.Add(sExamMarks);
                }
                return false;
            }
            using (FileStream InFile = new FileStream(sQuizInFileName, FileMode.Open, FileAccess.Read))
            {
                SolreDex.Encryption Encrypt;
                int i;
                Encrypt = new SolreDex.Encryption();

                byte[] buffer = new byte[1024];

                // The first two bytes are skipped before the shared header parser runs, which
                // leaves the stream at the first status record.
                InFile.Read(buffer, 0, 2);

                YICommonLib.CommonLib Comn;
                Comn = new YICommonLib.CommonLib();
                Comn.OnYIFileMainHeaderParser(InFile, false, bEncBypass, false, false, false);

                // The loop continues only while more than 20 bytes remain, so a short trailing
                // remainder is ignored rather than parsed as a record.
                lAvailSize = (int)InFile.Length - (int)InFile.Position;

                csLenArray = new int[7];
                csStringArray = new string[7];

                i = 0;
                while (lAvailSize > 20)
                {
                    // EncryptDataStreamInit is called before each record, just as OnSaveToFile
                    // calls it before each row it writes; reader and writer must keep this
                    // per-record rhythm.
                    Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                    Encrypt.b_BypassEncr = bEncBypass;

                    // Reads the length prefix, which OnSaveToFile writes as six four-digit lengths
                    // each followed by a space. Null characters become spaces before splitting,
                    // and only the first six tokens are used.
                    buf = Encrypt.FileReadString(InFile, 60);
                    string[] split = buf.Replace('\0', ' ').Split(new Char[] { ' ' });
                    csLenArray[0] = Convert.ToInt32(split[0]);
                    csLenArray[1] = Convert.ToInt32(split[1]);
                    csLenArray[2] = Convert.ToInt32(split[2]);
                    csLenArray[3] = Convert.ToInt32(split[3]);
                    csLenArray[4] = Convert.ToInt32(split[4]);
                    csLenArray[5] = Convert.ToInt32(split[5]);

                    // Each field is read with room for one trailing separator, since the writer
                    // follows every field with a space or, for the last, a newline; Substring then
                    // drops it. For example Mock-1 has prefix 0006, so (6 + 1) * 2 = 14 is read
                    // and the first 6 characters are kept.
                    buf = Encrypt.FileReadString(InFile, (csLenArray[0] + 1) * 2);
                    csStringArray[0] = buf.Substring(0, csLenArray[0]);

                    buf = Encrypt.FileReadString(InFile, (csLenArray[1] + 1) * 2);
                    csStringArray[1] = buf.Substring(0, csLenArray[1]);
                    buf = Encrypt.FileReadString(InFile, (csLenArray[2] + 1) * 2);
                    csStringArray[2] = buf.Substring(0, csLenArray[2]);
                    buf = Encrypt.FileReadString(InFile, (csLenArray[3] + 1) * 2);
                    csStringArray[3] = buf.Substring(0, csLenArray[3]);
                    buf = Encrypt.FileReadString(InFile, (csLenArray[4] + 1) * 2);
                    csStringArray[4] = buf.Substring(0, csLenArray[4]);
                    buf = Encrypt.FileReadString(InFile, (csLenArray[5] + 1) * 2);
                    csStringArray[5] = buf.Substring(0, csLenArray[5]);

                    // Field order is name, total marks, duration, status, answer sheet status,
                    // marks, and must match the order OnSaveToFile writes.
                    csQpaperArray.Add(csStringArray[0]);
                    csTotalMarksArray.Add(csStringArray[1]);
                    csExamDurationArray.Add(csStringArray[2]);
                    csQStatusArray.Add(csStringArray[3]);
                    csQAStatusArray.Add(csStringArray[4]);
                    csExamMarksArray.Add(csStringArray[5]);
                    i++;
                    lAvailSize = (int)InFile.Length - (int)InFile.Position;
                }
                InFile.Close();
                return true;
            }
        }
        /// <summary>
        /// Rewrites the whole status file, since FileMode.Create truncates it. It writes the shared
        /// file header, then one record for each index from 0 to lGlobalTotalQPaper - 1. Rows
        /// beyond that count are not written, and lists shorter than it raise
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void OnSaveToFile(bool bEncBypass)
        {
            String Id;
            string sQuizOutFileName;
            sQuizOutFileName = YIGlobalVars.GlobalVars.sBaseDir + YIGlobalVars.GlobalVars.sTestSDir + "\\" + YIGlobalVars.GlobalVars.sMockTestFileTitle + ".YIQPaperMain.Txt";
            FileStream OutFile = new FileStream(sQuizOutFileName, FileMode.Create, FileAccess.Write);
            try
            {
                SolreDex.Encryption Encrypt;
                YICommonLib.CommonLib Comn;
                Encrypt = new SolreDex.Encryption();
                Comn = new YICommonLib.CommonLib();
                Comn.OnWriteFileHeader(OutFile, bEncBypass, false);
                string[] csStringTmpArray = new String[8];
                for (int i = 0; i < YIGlobalVars.GlobalVars.lGlobalTotalQPaper; i++)
                {
                    Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                    Encrypt.b_BypassEncr = bEncBypass;

                    csStringTmpArray[0] = csQpaperArray[i];
                    csStringTmpArray[1] = csTotalMarksArray[i];
                    csStringTmpArray[2] = csExamDurationArray[i];
                    csStringTmpArray[3] = csQStatusArray[i];
                    csStringTmpArray[4] = csQAStatusArray[i];
                    csStringTmpArray[5] = csExamMarksArray[i];

                    // Record layout is six lengths as zero-padded four-digit numbers plus a space,
                    // then the six fields separated by spaces and ended by a newline. A marks
                    // value of 12.5, for instance, becomes prefix 0004 and text 12.5.
                    Id = String.Format("{0:0000} ", csStringTmpArray[0].Length);
                    Id += String.Format("{0:0000} ", csStringTmpArray[1].Length);
                    Id += String.Format("{0:0000} ", csStringTmpArray[2].Length);
                    Id += String.Format("{0:0000} ", csStringTmpArray[3].Length);
                    Id += String.Format("{0:0000} ", csStringTmpArray[4].Length);
                    Id += String.Format("{0:0000} ", csStringTmpArray[5].Length);

                    Id += csStringTmpArray[0] + " ";
                    Id += csStringTmpArray[1] + " ";
                    Id += csStringTmpArray[2] + " ";
                    Id += csStringTmpArray[3] + " ";
                    Id += csStringTmpArray[4] + " ";
                    Id += csStringTmpArray[5] + "\n";
                    Encrypt.FileWriteString(OutFile, Id);
                }
                OutFile.Close();
            }
            finally
            {
                if (OutFile != null) OutFile.Dispose();
            }
        }

        /// <summary>
        /// Builds the question paper for index i, runs the exam dialog on it, and on OK stores and
        /// saves the result. i indexes both the status lists and sMockTestPapersArray.
        /// </summary>
        public void QuizExamStart(int i)
        {
            String Id;
            FileStream OutFile;
            string sQuestionLine;
            string[] csQuestionTagArray;
            int lQaCatId;
            int lQaNodeId;
            int lQaMenuId;

            Cursor.Current = Cursors.WaitCursor;

            Id = String.Format("{0}", csQpaperArray[i]);
            // The paper goes to the OnLineTest folder under the base directory, named after the
            // paper; the exam dialog is later given this same path.
            OutFile = new FileStream(YIGlobalVars.GlobalVars.sBaseDir + @"OnLineTest\" + Id + ".YIQ", FileMode.Create, FileAccess.Write);
            sQuestionLine = YIGlobalVars.GlobalVars.sMockTestPapersArray[i];
            // Each space-separated tag holds one question's three ids, separated by commas.
            csQuestionTagArray = sQuestionLine.Split(new Char[] { ' ' });

            int lTotalQTags;

            // The last token is left out of the count, so a line ending in a space yields no empty
            // tag. For example "1,2,3 4,5,6 " splits into three tokens and gives two questions.
            lTotalQTags = csQuestionTagArray.Count() - 1;
            // The header carries the question count, so the count must be known before any
            // question is appended.
            OnSetQBaseHeader(OutFile, 0xff, 0xff, YIGlobalVars.GlobalVars.lGlobalExamTimer, lTotalQTags, false, true);

            int lQCnt;
            String[] csMarkArray;
            for(lQCnt = 0; lQCnt < lTotalQTags; lQCnt++)
            {
                // Tag fields are read as node, category and menu ids. The category id goes in as
                // OnGetOnlineQuestion's NodeId, the node id as its MenuId, the menu id as
                // iExtractQNumber and lQCnt as iPrintQNumber.
                csMarkArray = csQuestionTagArray[lQCnt].Split(new Char[] { ',' });
                lQaNodeId = Convert.ToInt32(csMarkArray[0]);
                lQaCatId = Convert.ToInt32(csMarkArray[1]);
                lQaMenuId = Convert.ToInt32(csMarkArray[2]);
                OnGetOnlineQuestion(lQaCatId, lQaNodeId, lQaMenuId, lQCnt, OutFile, 0, true, true);
            }
            // Closed before the dialog opens, so the complete paper is on disk when the dialog
            // reads it.
            OutFile.Close();

            GalrovioOnlineExamDlg ExamDlg = new GalrovioOnlineExamDlg();
            ExamDlg.iTestNo = i;
            ExamDlg.sQPaperInFileName = YIGlobalVars.GlobalVars.sBaseDir + @"OnLineTest\" + Id + ".YIQ";
            // Answers go to the paper name plus _AN.YIQ in the test subfolder, the same path the
            // report dialog opens afterwards.
            ExamDlg.sQPaperOutFileName = YIGlobalVars.GlobalVars.sBaseDir + YIGlobalVars.GlobalVars.sTestSDir + "\\" + Id + "_AN.YIQ";
            
            DialogResult result = ExamDlg.ShowDialog();
            float fTotalMarks;
            fTotalMarks = ExamDlg.fTotalMarks;
            // Any result other than OK leaves the status lists and file as they were.
            if (DialogResult.OK != result)
            {
                return;
            }
            int iYear = DateTime.Now.Year;
            int iMonth = DateTime.Now.Month;
            int iDay = DateTime.Now.Day;
            int iHour = DateTime.Now.Hour;
            int iMinutes = DateTime.Now.Minute;
            int iSeconds = DateTime.Now.Second;

            string sDateTime;
            // The d format on an integer adds no padding, so day, month and year come out as
            // unpadded values joined by hyphens, followed by hour:minute:second.
            sDateTime = String.Format("{0:d}-{1:d}-{2:d} {3:d}:{4:d}:{5:d}", iDay, iMonth, iYear, iHour, iMinutes, iSeconds);
            
            // Records when the paper was taken and its marks, marks its answer sheet as available
            // and persists them before the report dialog opens on the answer file.
            csQStatusArray[i] = sDateTime;
            csQAStatusArray[i] = "AVAILABLE";
            csExamMarksArray[i] = String.Format("{0}", fTotalMarks);

            // Saved before the report opens. Show is modeless, so QuizExamStart returns while the
            // report is still open.
            OnSaveToFile(false);
            GalrovioExamReportDlg AnswerDlg = new GalrovioExamReportDlg();
            AnswerDlg.sAnswerSheetFileName = YIGlobalVars.GlobalVars.sBaseDir + YIGlobalVars.GlobalVars.sTestSDir + "\\" + Id + "_AN.YIQ";
            AnswerDlg.Show();
        }
    
        /// <summary>
        /// Writes the question paper header: the UTF-16 little-endian byte order mark FF FE, one
        /// string of lengths and identity values, then a line with the node, menu and question
        /// count.
        /// </summary>
        private void OnSetQBaseHeader(FileStream OutFile, int NodeId, int MenuId, int ExamTime, int QTotalCnt, bool bEncBypass, bool bAddChapterName)
        {
            string Id;
            string sCourseTagInfo;
            byte[] InBom = new byte[2];
            InBom[0] = 0xFF;
            InBom[1] = 0xFE;
            OutFile.Write(InBom, 0, 2);
            SolreDex.Encryption Encrypt;
            Encrypt = new SolreDex.Encryption();
            Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            Encrypt.b_BypassEncr = bEncBypass;
            sCourseTagInfo = "";
            // With chapter names on, each name is followed by $, so names A and B give A$B$, whose
            // length of 4 joins the length list.
            if (bAddChapterName)
            {
                for (int i = 0; i < YIGlobalVars.GlobalVars.ChapterNameCollection.Count; i++)
                {
                    sCourseTagInfo += YIGlobalVars.GlobalVars.ChapterNameCollection[i];
                    sCourseTagInfo += "$";
                }
            }
            // Ten four-digit fields, mostly lengths of the strings that follow so a reader can cut
            // them apart. iDataBaseVersion and ExamTime are stored as values, not lengths.
            // Company, software name, key and signature share one line; chapters, MAC address,
            // course and subject each get their own.
            Id = String.Format("{0:d4} {1:d4} {2:d4} {3:d4} {4:d4} {5:d4} {6:d4} {7:d4} {8:d4} {9:d4} ",
                YIGlobalVars.GlobalVars.sCompanyName.Length,
                YIGlobalVars.GlobalVars.sSoftwareName.Length,
                YIGlobalVars.GlobalVars.iDataBaseVersion,
                YIGlobalVars.GlobalVars.sSoftwareKey.Length,
                YIGlobalVars.GlobalVars.sSoftwareSignature.Length,
                sCourseTagInfo.Length,
                YIGlobalVars.GlobalVars.sMacAddress.Length,
                ExamTime,
                YIGlobalVars.GlobalVars.sCourseName.Length,
                YIGlobalVars.GlobalVars.sSubjectName.Length);
            Id += (YIGlobalVars.GlobalVars.sCompanyName);
            Id += " ";
            Id += (YIGlobalVars.GlobalVars.sSoftwareName);
            Id += " ";
            Id += (YIGlobalVars.GlobalVars.sSoftwareKey);
            Id += " ";
            Id += (YIGlobalVars.GlobalVars.sSoftwareSignature);
            Id += "\n";
            Id += sCourseTagInfo;
            Id += "\n";
            Id += (YIGlobalVars.GlobalVars.sMacAddress);
            Id += ("\n");
            Id += (YIGlobalVars.GlobalVars.sCourseName);
            Id += ("\n");
            Id += (YIGlobalVars.GlobalVars.sSubjectName);
            Id += "\n";
            Encrypt.FileWriteString(OutFile, Id);
            // NodeId and MenuId are written as four digits, so 0xff gives 0255. Then come the
            // question count and five more eight-digit fields with fixed values.
            Id = String.Format("{0:d4} {1:d4} {2:d8} {3:d8} {4:d8} {5:d8} {6:d8} {7:d8}", NodeId, MenuId, QTotalCnt, 60, 0, 0, 0, 0);
            Id += "\n";
            Encrypt.FileWriteString(OutFile, Id);
        }

        /// <summary>
        /// Copies one question's stored block into QPaperFile. The folder is sProjDir plus NodeId
        /// and MenuId as four hex digits each, so 26 and 3 give 001a0003, and its index file is
        /// named 0000. A missing index file shows an error box and returns without writing anything
        /// for this question.
        /// </summary>
        private void OnGetOnlineQuestion(int NodeId, int MenuId, int iExtractQNumber, int iPrintQNumber, FileStream QPaperFile, byte QPaperWriteOps, bool bQUpdateFlag, bool bBypassOutputQEncr)
        {
            string sDBPath;
            string sTreeFile;
            sDBPath = String.Format("{0}\\{1:x4}{2:x4}", YIGlobalVars.GlobalVars.sProjDir, NodeId, MenuId);
            sTreeFile = String.Format("{0}\\{1:x4}", sDBPath, 0);
            if (!File.Exists(sTreeFile))
            {
                MessageBox.Show(sTreeFile, "ERROR-26:File Access Error", MessageBoxButtons.OK);
                return;
            }
            // Opened for writing as well, since OnGetQTree may set a status bit in the last record
            // it reads.
            var InFile = new FileStream(sTreeFile, FileMode.Open, FileAccess.ReadWrite);
            SolreDex.Encryption Encrypt;
            Encrypt = new SolreDex.Encryption();
            Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            Encrypt.b_BypassEncr = true;

            int lFileNumber = 0;
            long lFilePtrOffset = 0;
            long lPtrSize = 0;

            int lExtractCnt;
            // Moves the stream past the file header to the first index record; the returned length
            // is not used.
            OnQBaseHeaderParserSize(InFile);
            // Index records are read one after another and only the last one's values survive, so
            // this fetches record number iExtractQNumber, counting from 1. Only that record is
            // marked when bQUpdateFlag is set. With iExtractQNumber 0 nothing is read and the zero
            // initial values are used.
            for (lExtractCnt = 0; lExtractCnt < iExtractQNumber; lExtractCnt++)
            {
                int iOpen;
                bool bLastOne;
                bLastOne = lExtractCnt + 1 == iExtractQNumber;
                OnGetQTree(InFile, out lFileNumber, out lFilePtrOffset, out lPtrSize, out iOpen, bQUpdateFlag && bLastOne);
            }
            // A question header carrying the block size is written ahead of the copied block.
            OnWriteQHeader(QPaperFile, lPtrSize);
            OnWriteOnLineQuestionAndAnswer(lFileNumber, lFilePtrOffset, lPtrSize, NodeId, MenuId, QPaperFile, QPaperWriteOps, bBypassOutputQEncr);
            InFile.Close();
        }

        /// <summary>
        /// Reads one index record of 76 positions as a space-separated line: open flag, data file
        /// number, offset into that file, block size, and a hex status word.
        /// </summary>
        private void OnGetQTree(FileStream Infile, out int FileNumber, out long FilePtrOffset, out long PtrSize, out int bOpen, bool bUpdate)
        {
            long lQStat;
            SolreDex.Encryption Encrypt;
            Encrypt = new SolreDex.Encryption();
            Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            Encrypt.b_BypassEncr = true;
            String sHeader;
            sHeader = Encrypt.FileReadString(Infile, 76);
            string sTempHeader;
            sTempHeader = sHeader.Replace("\n", "");
            var Split = sTempHeader.Split(new Char[] { ' ' });
            bOpen = Convert.ToInt32(Split[0]);
            FileNumber = Convert.ToInt32(Split[1]);
            FilePtrOffset = Convert.ToInt32(Split[2]);
            PtrSize = Convert.ToInt32(Split[3]);
            // The status is parsed as hexadecimal, matching the x8 format used when it is written
            // back.
            lQStat = Convert.ToInt32(Split[4], 16);
            if (bUpdate)
            {
                long CurrPosition;
                String Id;
                // Sets bit 0 of the status and keeps the other bits. It then seeks 18 positions
                // back from the end of the record just read and writes eight hex digits and a
                // newline there, replacing the old status field in place.
                lQStat = lQStat | 0x00000001;
                CurrPosition = Infile.Position;
                Infile.Seek(CurrPosition - 18, SeekOrigin.Begin);
                Id = String.Format("{0:x8}", lQStat);
                Id += "\n";
                Encrypt.FileWriteString(Infile, Id);

            }
        }

        /// <summary>
        /// Writes a record in the same field order OnGetQTree reads: open flag 1, file number 0,
        /// the offset where the data starts, the block size and the status. The offset is the
        /// current position plus 76, the record length OnGetQTree reads, so it points just past
        /// this record.
        /// </summary>
        internal static void OnWriteQHeader(FileStream OutFile, long PtrSize, long lQStat = 0)
        {
            SolreDex.Encryption Encrypt;
            Encrypt = new SolreDex.Encryption();
            Encrypt.b_BypassEncr = false;
            Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            String Id;
            long FilePtrOffset;
            FilePtrOffset = OutFile.Position + 76;
            Id = String.Format("{0:d1} {1:d8} {2:d8} {3:d8} {4:x8}", 1, 0, FilePtrOffset, PtrSize, lQStat);
            Id += "\n";
            Encrypt.FileWriteString(OutFile, Id);
        }
        /// <summary>
        /// Streams PtrSize bytes, starting at FilePtrOffset in data file FileNumber of the question
        /// folder, into QPaperFile. Input is read with bypass on, and output is encoded according
        /// to bBypassOutputQEncr.
        /// </summary>
        private void OnWriteOnLineQuestionAndAnswer(int FileNumber, long FilePtrOffset, long PtrSize, int NodeId, int MenuId, FileStream QPaperFile, byte QPaperWriteOps, bool bBypassOutputQEncr)
        {
            SolreDex.Encryption EncrIn;
            SolreDex.Encryption EncrOut;
            EncrIn = new SolreDex.Encryption();
            EncrOut = new SolreDex.Encryption();
            EncrIn.b_BypassEncr = true;
            EncrIn.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            EncrOut.b_BypassEncr = bBypassOutputQEncr;
            EncrOut.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            byte[] OutBuf;
            string OutPath;
            OutPath = String.Format("{0}\\{1:x4}{2:x4}", YIGlobalVars.GlobalVars.sProjDir, NodeId, MenuId);
            string TextFile;
            TextFile = String.Format("{0}\\{1:x4}", OutPath, FileNumber);
            long OutFileLen;
            OutFileLen = QPaperFile.Position;
            FileStream InFile = new FileStream(TextFile, FileMode.Open, FileAccess.Read);
            try
            {

                InFile.Seek(FilePtrOffset, SeekOrigin.Begin);
                long lReadCnt;
                lReadCnt = 0;
                // A full 20000-byte chunk is copied only while data would still remain after it;
                // the rest goes in the residue step. For 45000 bytes two chunks copy 40000 and the
                // residue is 5000; for exactly 40000 one chunk runs and the residue is 20000.
                for (lReadCnt = 0; lReadCnt + 20000 < PtrSize; lReadCnt += 20000)
                {
                    OutBuf = EncrIn.FileRead(InFile, 20000);
                    EncrOut.FileWrite(QPaperFile, OutBuf, 20000);
                }
                long lResidue;
                lResidue = PtrSize - lReadCnt;
                if (lResidue > 0)
                {
                    OutBuf = EncrIn.FileRead(InFile, (int)lResidue);
                    EncrOut.FileWrite(QPaperFile, OutBuf, (int)lResidue);
                }
                long OutFileNewLen;
                OutFileNewLen = QPaperFile.Position;
                // Compares how far the output advanced with PtrSize; a mismatch only shows a
                // message, and the copied data stays in the paper.
                if ((OutFileNewLen - OutFileLen) != PtrSize)
                {
                    MessageBox.Show("File Copy Size Does not Matched !!!!", "OnWriteOnLineQuestionAndAnswer", MessageBoxButtons.OK);
                }
                InFile.Close();
            }
            finally
            {
                if (InFile != null) InFile.Dispose();
            }
        }

        /// <summary>
        /// Positions a question index file at its first record. It skips two bytes, lets the shared
        /// parser consume the main header with decryption bypassed, then reads and discards 128
        /// more. Returns the whole file length.
        /// </summary>
        private int OnQBaseHeaderParserSize(FileStream QBaseFile)
        {
            SolreDex.Encryption Encrypt;

            Encrypt = new SolreDex.Encryption();
            Encrypt.b_BypassEncr = true;
            Encrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);

            byte[] buffer = new byte[4096];

            QBaseFile.Read(buffer, 0, 2);
            YICommonLib.CommonLib Comn;
            Comn = new YICommonLib.CommonLib();
            Comn.OnYIFileMainHeaderParser(QBaseFile, false, true, false, false, false);

            buffer = Encrypt.FileRead(QBaseFile, 128);

            return (int)QBaseFile.Length;
        }

        #endregion
    }
}
