/*
 * Rebuilds a finished test's answer sheet for display. Each question is read back from the
 * answer-sheet file and re-marked with GalrovioOnlineExamDlg's own reading and marking methods,
 * and the marks are summed into the total label. The subject table comes from the performance
 * matrix file, giving cumulative figures per subject name over all tests. The file name must be
 * assigned before the form loads, because the Load handler runs the whole report once.
 */
using System;
using System.Windows.Forms;
using YIGenericQBankHandler;
using YIGlobalVars;
using YILinkList;
using YIPerfMatrixLib;

namespace BeldeTro
{
    /// <summary>
    /// Answer sheet of one test: each question's marked and correct option and marks, the total,
    /// and each subject's results over all tests taken (performance matrix).
    /// </summary>
    public class GalrovioExamReportDlg : Form
    {
        public string sAnswerSheetFileName;

        internal ListView QuestionList;
        internal ListView SubjectList;
        internal Label TotalLabel;
        private Button CloseButton;

        /// <summary>
        /// Indexed by OnMarkQuestion's status: 1 is Correct, 2 is Wrong and 3 is Not answered; that
        /// method never returns 0.
        /// </summary>
        private static readonly string[] sResultArray = { "", "Correct", "Wrong", "Not answered" };

        public GalrovioExamReportDlg()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
        }

        private static string OnOptionName(long iOption)
        {
            // Option numbers are 1-based: 0 gives "-", 1 gives "A" and 3 gives "C".
            return iOption == 0 ? "-" : ((char)('A' + iOption - 1)).ToString();
        }

        internal void OnShowReport()
        {
            GenericQBankHandler pQHandler = new GenericQBankHandler();
            pQHandler.Initialize();
            // If the load fails, the form stays open with empty lists and no total.
            if (!pQHandler.InitOnlineQHandler(sAnswerSheetFileName, false))
                return;

            float fTotalMarks = 0;
            CQTreeNode pNode = pQHandler.JumpToNode(1);
            // Walks QTotalCnt nodes from node 1 through pQTree; the loop count, not a null check,
            // ends the walk.
            for (int iQNo = 0; iQNo < pQHandler.QTotalCnt; iQNo++, pNode = pNode.pQTree)
            {
                int iCorrect, iSubject;
                float fMarks;
                GalrovioOnlineExamDlg.OnReadQuestion(sAnswerSheetFileName, pNode, out iCorrect);
                // The QFlag of each answer-sheet node holds the marked option, so this repeats, by
                // the same rule, the marking done at submission.
                int iStatus = GalrovioOnlineExamDlg.OnMarkQuestion(iQNo, (int)pNode.QFlag, iCorrect, out iSubject, out fMarks);
                fTotalMarks += fMarks;
                QuestionList.Items.Add(new ListViewItem(new string[] {
                    (iQNo + 1).ToString(), GlobalVars.sSubjectNameArray[iSubject], OnOptionName(pNode.QFlag),
                    OnOptionName(iCorrect), sResultArray[iStatus], fMarks.ToString() }));
            }
            TotalLabel.Text = String.Format("Total marks: {0} of {1}", fTotalMarks, GlobalVars.lGlobalTotalExamMarks);

            PerMatrixLib pMatrix = new PerMatrixLib();
            // Set before extraction, as in OnSubmit.
            pMatrix.iTotalTests = GlobalVars.lGlobalTotalQPaper;
            pMatrix.OnExtractPerfMatrixFromFile();
            foreach (string sSubject in GlobalVars.sSubjectNameArray)
            {
                int iCummExamQ;
                float fCummExamMarks, fCummCorrectMarks, fCummUnAttemptedMarks;
                // Looked up by subject name, giving one row per entry of sSubjectNameArray.
                pMatrix.OnGetCummPerfStatForAChapName(out iCummExamQ, out fCummExamMarks, out fCummCorrectMarks, out fCummUnAttemptedMarks, sSubject);
                SubjectList.Items.Add(new ListViewItem(new string[] {
                    sSubject, iCummExamQ.ToString(), fCummExamMarks.ToString(), fCummCorrectMarks.ToString() }));
            }
        }

        private void GalrovioExamReportDlg_Load(object sender, EventArgs e)
        {
            OnShowReport();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.QuestionList = new System.Windows.Forms.ListView();
            this.SubjectList = new System.Windows.Forms.ListView();
            this.TotalLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // QuestionList
            // 
            this.QuestionList.Columns.Add("No.", 40);
            this.QuestionList.Columns.Add("Subject", 150);
            this.QuestionList.Columns.Add("Marked", 60);
            this.QuestionList.Columns.Add("Correct", 60);
            this.QuestionList.Columns.Add("Result", 100);
            this.QuestionList.Columns.Add("Marks", 60);
            this.QuestionList.FullRowSelect = true;
            this.QuestionList.Location = new System.Drawing.Point(12, 12);
            this.QuestionList.Size = new System.Drawing.Size(560, 200);
            this.QuestionList.View = System.Windows.Forms.View.Details;
            // 
            // TotalLabel
            // 
            this.TotalLabel.Location = new System.Drawing.Point(12, 218);
            this.TotalLabel.Size = new System.Drawing.Size(560, 20);
            // 
            // SubjectList
            // 
            this.SubjectList.Columns.Add("Subject (all tests)", 200);
            this.SubjectList.Columns.Add("Questions", 100);
            this.SubjectList.Columns.Add("Marks", 100);
            this.SubjectList.Columns.Add("Marks scored", 100);
            this.SubjectList.Location = new System.Drawing.Point(12, 242);
            this.SubjectList.Size = new System.Drawing.Size(560, 100);
            this.SubjectList.View = System.Windows.Forms.View.Details;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(472, 350);
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // GalrovioExamReportDlg
            // 
            this.ClientSize = new System.Drawing.Size(584, 392);
            this.Controls.Add(this.QuestionList);
            this.Controls.Add(this.TotalLabel);
            this.Controls.Add(this.SubjectList);
            this.Controls.Add(this.CloseButton);
            this.Text = "Galrovio Answer Sheet";
            this.Load += new System.EventHandler(this.GalrovioExamReportDlg_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
