/*
 * Runs one timed test. Load opens the paper, shows question 1 and starts a one-second countdown;
 * option clicks, Previous and Next keep the marked option in each question node's QFlag. Submit,
 * or the countdown reaching zero, copies the paper to the output file, marks every question with
 * its subject's mark and negative mark, rewrites each question header with the marked option and
 * records each status in the performance matrix. OnReadQuestion and OnMarkQuestion are static and
 * shared with GalrovioExamReportDlg, so the answer sheet is later marked by the same rule.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ElriVo;
using JalmeFen;
using YIGenericQBankHandler;
using YIGlobalVars;
using YILinkList;
using YIPerfMatrixLib;

namespace BeldeTro
{
    /// <summary>
    /// Shows a question paper one question at a time. The option marked for a question is kept in
    /// its node's QFlag (0 = none); Submit writes the answer sheet and the performance matrix.
    /// </summary>
    public class GalrovioOnlineExamDlg : Form
    {
        /// <summary>
        /// The column of the performance matrix that this test writes.
        /// </summary>
        public int iTestNo;
        public string sQPaperInFileName;
        public string sQPaperOutFileName;
        /// <summary>
        /// The sum of all question marks, valid after OnSubmit; negative marks can take it below
        /// zero.
        /// </summary>
        public float fTotalMarks;

        internal GenericQBankHandler pQHandler;
        /// <summary>
        /// Counts down once per ExamTimer tick from the exam length in seconds.
        /// </summary>
        private int iSecondsLeft;

        private RichTextBox QuestionBox;
        private RadioButton[] OptionButtons;
        private Label QuestionLabel;
        private Label TimeLabel;
        private Button PreviousButton;
        private Button NextButton;
        private Button SubmitButton;
        private Timer ExamTimer;

        public GalrovioOnlineExamDlg()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
        }

        // Reads the body of a question: "<correct option>\n<question as RTF>"
        internal static string OnReadQuestion(string sFileName, CQTreeNode pNode, out int iCorrect)
        {
            // The body is PtrSize bytes starting at FilePtrOffset, decoded as UTF-16
            // little-endian.
            byte[] aBody = FileOperation.GetByteFromFile(sFileName, (int)pNode.FilePtrOffset, (int)pNode.PtrSize);
            string sBody = Encoding.Unicode.GetString(aBody);
            int iEnd = sBody.IndexOf('\n');
            // The body must contain a newline, and the text before it must parse as an integer.
            iCorrect = Convert.ToInt32(sBody.Substring(0, iEnd));
            return sBody.Substring(iEnd + 1);
        }

        /// <summary>
        /// Marking rule: question iQNo (0-based) belongs to the subject whose range of positions
        /// holds it; correct = + mark per question, wrong = - negative mark, not marked = 0.
        /// Returns the status: 1 correct, 2 wrong, 3 not marked.
        /// </summary>
        internal static int OnMarkQuestion(int iQNo, int iMarked, int iCorrect, out int iSubject, out float fMarks)
        {
            // Running end of the subject ranges: with counts 10, 20 and 15, question 25 passes 10,
            // stops at 30 and gets subject 1.
            int iLastQ = 0;
            // The last subject's count is never checked: with counts 10, 20 and 15, any question
            // from 30 up falls to subject 2.
            for (iSubject = 0; iSubject < GlobalVars.sTotalQPerSubArray.Count - 1; iSubject++)
            {
                iLastQ += Convert.ToInt32(GlobalVars.sTotalQPerSubArray[iSubject]);
                if (iQNo < iLastQ)
                    break;
            }
            fMarks = 0;
            // Not marked is checked first, so it scores 0 whatever the correct option is.
            if (iMarked == 0)
                return 3;
            if (iMarked == iCorrect)
            {
                fMarks = (float)Convert.ToDouble(GlobalVars.sMarkPerQArray[iSubject]);
                return 1;
            }
            // For example, a negative mark of 0.25 gives fMarks of -0.25.
            fMarks = -(float)Convert.ToDouble(GlobalVars.sNegMarksPerQArray[iSubject]);
            return 2;
        }

        private void GalrovioOnlineExamDlg_Load(object sender, EventArgs e)
        {
            pQHandler = new GenericQBankHandler();
            pQHandler.Initialize();
            // A paper that fails to load or has no questions closes the window before the timer
            // starts.
            if (!pQHandler.InitOnlineQHandler(sQPaperInFileName, false) || pQHandler.QTotalCnt == 0)
            {
                Close();
                return;
            }
            OnShowQuestion(pQHandler.JumpToNode(1));
            // For example, 30 minutes gives 1800 seconds.
            iSecondsLeft = GlobalVars.lGlobalExamTimer * 60;
            // Shows the full time at once instead of after the first one-second interval; an exam
            // time of zero submits right here.
            ExamTimer_Tick(null, null);
            ExamTimer.Start();
        }

        private void OnShowQuestion(CQTreeNode pNode)
        {
            int iCorrect;
            QuestionBox.Rtf = OnReadQuestion(sQPaperInFileName, pNode, out iCorrect);
            for (int i = 0; i < Configuration.MAX_QOBJ_OPTION; i++)
                OptionButtons[i].Checked = (pNode.QFlag == i + 1);
            QuestionLabel.Text = String.Format("Question {0} of {1}", pQHandler.QCurrentQCnt, pQHandler.QTotalCnt);
        }

        private void OptionButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton pButton = (RadioButton)sender;
            if (pButton.Checked)
                pQHandler.m_pClicked.QFlag = Array.IndexOf(OptionButtons, pButton) + 1;
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            // Moves from the handler's current node m_pClicked, which is also the node the option
            // handler writes to.
            OnShowQuestion(pQHandler.PreviousNode(pQHandler.m_pClicked));
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            OnShowQuestion(pQHandler.NextNode(pQHandler.m_pClicked));
        }

        private void ExamTimer_Tick(object sender, EventArgs e)
        {
            if (iSecondsLeft <= 0)
            {
                SubmitButton_Click(null, null);
                return;
            }
            // The label is shown first and then decremented: from 1800 it reads 30:00, 29:59 and
            // so on down to 00:01, and the 1801st call submits.
            TimeLabel.Text = String.Format("Time left {0:d2}:{1:d2}", iSecondsLeft / 60, iSecondsLeft % 60);
            iSecondsLeft--;
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            OnSubmit();
            // Tells a caller that opened the form with ShowDialog that the paper was submitted.
            DialogResult = DialogResult.OK;
            Close();
        }

        // Submitted or not, the time stops with the window
        private void GalrovioOnlineExamDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            ExamTimer.Stop();
        }

        /// <summary>
        /// Writes the answer sheet (the paper with each entry's status word holding the marked
        /// option), the marks and this test's column of the performance matrix.
        /// </summary>
        internal void OnSubmit()
        {
            PerMatrixLib pMatrix = new PerMatrixLib();
            pMatrix.iTotalTests = GlobalVars.lGlobalTotalQPaper;
            // With no saved matrix, a new one is built with a row per subject name.
            if (!pMatrix.OnExtractPerfMatrixFromFile())
                pMatrix.OnInitPerfMatrixArray(GlobalVars.sSubjectNameArray);
            // The reset of test iTestNo comes before the loop's updates of the same test.
            pMatrix.OnResetTestPerfMatrix(iTestNo);

            // The output starts as an exact copy, so only the headers change below, and
            // FileMode.Open finds the file.
            File.Copy(sQPaperInFileName, sQPaperOutFileName, true);
            // Reset so a repeated call does not add to an earlier total.
            fTotalMarks = 0;
            using (FileStream OutFile = new FileStream(sQPaperOutFileName, FileMode.Open, FileAccess.Write))
            {
                CQTreeNode pNode = pQHandler.JumpToNode(1);
                for (int iQNo = 0; iQNo < pQHandler.QTotalCnt; iQNo++, pNode = pNode.pQTree)
                {
                    int iCorrect, iSubject;
                    float fMarks;
                    // Read from the input file only for the correct option; the question text is
                    // not needed here.
                    OnReadQuestion(sQPaperInFileName, pNode, out iCorrect);
                    int iStatus = OnMarkQuestion(iQNo, (int)pNode.QFlag, iCorrect, out iSubject, out fMarks);
                    fTotalMarks += fMarks;
                    // The status and the subject's positive and negative marks go to the matrix
                    // under the subject's name.
                    pMatrix.OnUpdatePerfQStatus(GlobalVars.sSubjectNameArray[iSubject], iTestNo, iStatus,
                        (float)Convert.ToDouble(GlobalVars.sMarkPerQArray[iSubject]),
                        (float)Convert.ToDouble(GlobalVars.sNegMarksPerQArray[iSubject]));

                    // Rewrites the header 76 bytes before the question body with the body size and
                    // the marked option, leaving the copied body unchanged.
                    OutFile.Seek(pNode.FilePtrOffset - 76, SeekOrigin.Begin);
                    GalrovioQuizExam.OnWriteQHeader(OutFile, pNode.PtrSize, pNode.QFlag);
                }
            }
            // Saved only after every question is recorded.
            pMatrix.OnSavePerfMatrixToFile();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.QuestionBox = new System.Windows.Forms.RichTextBox();
            this.QuestionLabel = new System.Windows.Forms.Label();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.PreviousButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.ExamTimer = new System.Windows.Forms.Timer();
            this.OptionButtons = new System.Windows.Forms.RadioButton[Configuration.MAX_QOBJ_OPTION];
            this.SuspendLayout();
            // 
            // QuestionLabel
            // 
            this.QuestionLabel.Location = new System.Drawing.Point(12, 9);
            this.QuestionLabel.Size = new System.Drawing.Size(300, 20);
            // 
            // TimeLabel
            // 
            this.TimeLabel.Location = new System.Drawing.Point(412, 9);
            this.TimeLabel.Size = new System.Drawing.Size(160, 20);
            this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // QuestionBox
            // 
            this.QuestionBox.Location = new System.Drawing.Point(12, 32);
            this.QuestionBox.ReadOnly = true;
            this.QuestionBox.Size = new System.Drawing.Size(560, 220);
            // 
            // OptionButtons
            // 
            for (int i = 0; i < Configuration.MAX_QOBJ_OPTION; i++)
            {
                this.OptionButtons[i] = new System.Windows.Forms.RadioButton();
                this.OptionButtons[i].Location = new System.Drawing.Point(12 + i * 80, 262);
                this.OptionButtons[i].Size = new System.Drawing.Size(70, 24);
                this.OptionButtons[i].Text = ((char)('A' + i)).ToString();
                this.OptionButtons[i].CheckedChanged += new System.EventHandler(this.OptionButton_CheckedChanged);
                this.Controls.Add(this.OptionButtons[i]);
            }
            // 
            // PreviousButton
            // 
            this.PreviousButton.Location = new System.Drawing.Point(12, 300);
            this.PreviousButton.Size = new System.Drawing.Size(100, 30);
            this.PreviousButton.Text = "Previous";
            this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Location = new System.Drawing.Point(118, 300);
            this.NextButton.Size = new System.Drawing.Size(100, 30);
            this.NextButton.Text = "Next";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new System.Drawing.Point(472, 300);
            this.SubmitButton.Size = new System.Drawing.Size(100, 30);
            this.SubmitButton.Text = "Submit";
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // ExamTimer
            // 
            this.ExamTimer.Interval = 1000;
            this.ExamTimer.Tick += new System.EventHandler(this.ExamTimer_Tick);
            // 
            // GalrovioOnlineExamDlg
            // 
            this.ClientSize = new System.Drawing.Size(584, 342);
            this.Controls.Add(this.QuestionLabel);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.QuestionBox);
            this.Controls.Add(this.PreviousButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.SubmitButton);
            this.Text = "Galrovio Online Examination";
            this.Load += new System.EventHandler(this.GalrovioOnlineExamDlg_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GalrovioOnlineExamDlg_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
