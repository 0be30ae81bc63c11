/*
 * Reads the same kind of local page file as BuyNow, lists the exams for one product with their
 * versions, and installs the selected one. Installing downloads the package named by the line's
 * Url into dest_dir, then unpacks every zip entry under base_dir, creating folders and overwriting
 * files. bNewInstall is set only after an install finishes, so the opener can see that files
 * changed. The work runs on the UI thread under a wait cursor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using YICommonLib;

namespace GalrovioUpdate
{
    /// <summary>
    /// Lists the exams of the vendor's update page (html) and installs the selected one: its
    /// package is downloaded into dest_dir and unpacked into base_dir, the install folder.
    /// </summary>
    public class Update : Form
    {
        public string html;
        public string dest_dir;
        public string base_dir;
        /// <summary>
        /// Stays false until an install completes; an exception leaves it unchanged.
        /// </summary>
        public bool bNewInstall;

        internal List<string> sLineArray = new List<string>();
        internal ListView ExamList;
        private Button InstallButton;
        private Button CloseButton;

        public Update()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
        }

        // The page's lines of one product, one entry a line: "ProductId=9&Key=value&...&"
        public static List<string> OnReadHtmlFile(string sHtmlFile, int iProductId)
        {
            CommonLib pCommonLib = new CommonLib();
            List<string> sLines = new List<string>();
            foreach (string sLine in File.ReadAllLines(sHtmlFile))
            {
                // The value is compared as text with iProductId.ToString(), so product 9 matches
                // only a value of "9".
                if (pCommonLib.OnGetInfo(sLine, "ProductId=") == iProductId.ToString())
                    sLines.Add(sLine);
            }
            // Empty when the file has no line for the product.
            return sLines;
        }

        public void OnOpenHtmlFile(int iProductId)
        {
            CommonLib pCommonLib = new CommonLib();
            sLineArray = OnReadHtmlFile(html, iProductId);
            foreach (string sLine in sLineArray)
                ExamList.Items.Add(new ListViewItem(new string[] { pCommonLib.OnGetInfo(sLine, "ExamName="), pCommonLib.OnGetInfo(sLine, "Version=") }));
            if (ExamList.Items.Count > 0)
                ExamList.Items[0].Selected = true;
        }

        // Downloads the exam package of line iLine and unpacks it into base_dir, replacing older files
        internal void OnInstall(int iLine)
        {
            string sUrl = new CommonLib().OnGetInfo(sLineArray[iLine], "Url=");
            // The package keeps the file name from the Url's path: a path ending in /exam.zip
            // gives dest_dir + "exam.zip", with no separator added.
            string sPackage = dest_dir + Path.GetFileName(new Uri(sUrl).LocalPath);
            using (WebClient pClient = new WebClient())
                pClient.DownloadFile(sUrl, sPackage);
            using (ZipArchive pArchive = ZipFile.OpenRead(sPackage))
            {
                foreach (ZipArchiveEntry pEntry in pArchive.Entries)
                {
                    string sTarget = Path.Combine(base_dir, pEntry.FullName);
                    // Creates the folder of every entry, so entries that are only folders still
                    // get created.
                    Directory.CreateDirectory(Path.GetDirectoryName(sTarget));
                    // Folder entries, whose FullName ends in a slash, have an empty Name and are
                    // not extracted; true overwrites existing files.
                    if (pEntry.Name.Length > 0)
                        pEntry.ExtractToFile(sTarget, true);
                }
            }
            bNewInstall = true;
        }

        private void InstallButton_Click(object sender, EventArgs e)
        {
            if (ExamList.SelectedIndices.Count == 0)
                return;
            try
            {
                // The install runs synchronously, so the window does not respond until it ends.
                Cursor.Current = Cursors.WaitCursor;
                OnInstall(ExamList.SelectedIndices[0]);
                Cursor.Current = Cursors.Default;
                // The text of the selected item is its first column, the exam name.
                MessageBox.Show(this, ExamList.SelectedItems[0].Text + " is installed.", "Install", MessageBoxButtons.OK);
            }
            catch (WebException)
            {
                // Only WebException failures are reported here; the cursor is reset on both paths.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(this, "Unable to Connect to Server.  Please Try Latter", "Download Error", MessageBoxButtons.OK);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ExamList = new System.Windows.Forms.ListView();
            this.InstallButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ExamList
            // 
            this.ExamList.Columns.Add("Exam", 250);
            this.ExamList.Columns.Add("Version", 80);
            this.ExamList.FullRowSelect = true;
            this.ExamList.HideSelection = false;
            this.ExamList.MultiSelect = false;
            this.ExamList.Location = new System.Drawing.Point(12, 12);
            this.ExamList.Size = new System.Drawing.Size(360, 180);
            this.ExamList.View = System.Windows.Forms.View.Details;
            // 
            // InstallButton
            // 
            this.InstallButton.Location = new System.Drawing.Point(12, 200);
            this.InstallButton.Size = new System.Drawing.Size(100, 30);
            this.InstallButton.Text = "Install";
            this.InstallButton.Click += new System.EventHandler(this.InstallButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(272, 200);
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // Update
            // 
            this.ClientSize = new System.Drawing.Size(384, 242);
            this.Controls.Add(this.ExamList);
            this.Controls.Add(this.InstallButton);
            this.Controls.Add(this.CloseButton);
            this.Text = "Galrovio New Install/Update Exam";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
