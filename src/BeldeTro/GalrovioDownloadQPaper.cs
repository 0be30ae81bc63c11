/*
 * Lists the question papers with their status columns, taken from a freshly built
 * GalrovioQuizExam, and either starts the selected paper or opens its answer sheet. Row i of the
 * list, index i of each of the exam object's parallel arrays and paper number i passed to
 * QuizExamStart are the same paper, so each action uses the selected index directly. After a test
 * runs, the list is rebuilt from a new GalrovioQuizExam, so the statuses and marks shown are those
 * read after the test.
 */
using System;
using System.Windows.Forms;
using YIGlobalVars;

namespace BeldeTro
{
    /// <summary>
    /// The online question papers: one row per paper from the status file that GalrovioQuizExam
    /// keeps; the candidate picks the paper to take.
    /// </summary>
    public class GalrovioDownloadQPaper : Form
    {
        /// <summary>
        /// Replaced on each OnFillList; its arrays feed every row and the answer-sheet lookup.
        /// </summary>
        internal GalrovioQuizExam pQuizExam;

        internal ListView QPaperList;
        private Button StartButton;
        private Button AnswerSheetButton;
        private Button CloseButton;

        public GalrovioDownloadQPaper()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            OnFillList();
        }

        /// <summary>
        /// Clears the list and refills it rather than updating rows. The loop is bounded only by
        /// csQpaperArray's count, and the other five arrays are read at the same index.
        /// </summary>
        internal void OnFillList()
        {
            pQuizExam = new GalrovioQuizExam(false);
            QPaperList.Items.Clear();
            for (int i = 0; i < pQuizExam.csQpaperArray.Count; i++)
            {
                QPaperList.Items.Add(new ListViewItem(new string[] {
                    pQuizExam.csQpaperArray[i], pQuizExam.csTotalMarksArray[i], pQuizExam.csExamDurationArray[i],
                    pQuizExam.csQStatusArray[i], pQuizExam.csQAStatusArray[i], pQuizExam.csExamMarksArray[i] }));
            }
        }

        // Runs paper iPaper; false where demo mode does not offer it
        internal bool OnStartTest(int iPaper)
        {
            // Papers are 0-based, so with iMaxTest 3, papers 0 to 2 run and index 3 returns false
            // without starting anything.
            if (iPaper >= GlobalVars.iMaxTest)
                return false;
            pQuizExam.QuizExamStart(iPaper);
            // Refills after the test so its new status and marks show; this also clears the
            // selection.
            OnFillList();
            return true;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            if (QPaperList.SelectedIndices.Count == 0)
                return;
            // MultiSelect is off, so the first selected index is the only one.
            if (!OnStartTest(QPaperList.SelectedIndices[0]))
            {
                string s = string.Format("[In Demo Mode: Only the first {0} question papers are available]\n" +
                                         "Add license Key to activate full version..", GlobalVars.iMaxTest);
                MessageBox.Show(this, s, "License Error", MessageBoxButtons.OK);
            }
        }

        private void AnswerSheetButton_Click(object sender, EventArgs e)
        {
            if (QPaperList.SelectedIndices.Count == 0)
                return;
            int i = QPaperList.SelectedIndices[0];
            // Compared exactly with the answer-status text read for the paper.
            if (pQuizExam.csQAStatusArray[i] != "AVAILABLE")
            {
                MessageBox.Show(this, "The answer sheet is available after the test is taken.", "Answer Sheet", MessageBoxButtons.OK);
                return;
            }
            GalrovioExamReportDlg AnswerDlg = new GalrovioExamReportDlg();
            // The answer sheet is the paper name plus "_AN.YIQ" in the test folder; the report
            // reads this field in its Load handler, so it is set before Show.
            AnswerDlg.sAnswerSheetFileName = GlobalVars.sBaseDir + GlobalVars.sTestSDir + "\\" + pQuizExam.csQpaperArray[i] + "_AN.YIQ";
            AnswerDlg.Show();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.QPaperList = new System.Windows.Forms.ListView();
            this.StartButton = new System.Windows.Forms.Button();
            this.AnswerSheetButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // QPaperList
            // 
            this.QPaperList.Columns.Add("Question Paper", 110);
            this.QPaperList.Columns.Add("Total Marks", 80);
            this.QPaperList.Columns.Add("Duration", 70);
            this.QPaperList.Columns.Add("Status", 120);
            this.QPaperList.Columns.Add("Answer Status", 100);
            this.QPaperList.Columns.Add("Marks", 60);
            this.QPaperList.FullRowSelect = true;
            this.QPaperList.HideSelection = false;
            this.QPaperList.MultiSelect = false;
            this.QPaperList.Location = new System.Drawing.Point(12, 12);
            this.QPaperList.Size = new System.Drawing.Size(560, 260);
            this.QPaperList.View = System.Windows.Forms.View.Details;
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(12, 282);
            this.StartButton.Size = new System.Drawing.Size(140, 30);
            this.StartButton.Text = "Start Test";
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // AnswerSheetButton
            // 
            this.AnswerSheetButton.Location = new System.Drawing.Point(158, 282);
            this.AnswerSheetButton.Size = new System.Drawing.Size(140, 30);
            this.AnswerSheetButton.Text = "View Answer Sheet";
            this.AnswerSheetButton.Click += new System.EventHandler(this.AnswerSheetButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(472, 282);
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // GalrovioDownloadQPaper
            // 
            this.ClientSize = new System.Drawing.Size(584, 324);
            this.Controls.Add(this.QPaperList);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.AnswerSheetButton);
            this.Controls.Add(this.CloseButton);
            this.Text = "Galrovio Online Question Papers";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
