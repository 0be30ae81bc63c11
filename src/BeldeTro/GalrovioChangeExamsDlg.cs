/*
 * Lets the user pick an exam from the .ctl files found anywhere under the base directory, or
 * download and run an update before picking. The constructor fills the combo box through
 * OnExtractExamInfo and, if it finds no exam files, runs the install flow right away.
 * sMockTestFileArray holds the full paths in the same order as the combo items, so the selected
 * index maps straight to a path. StartButton_Click copies that path and its file name into the
 * public fields, then closes the dialog with OK or Cancel.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO;
using GalrovioUpdate;

namespace BeldeTro
{
    public partial class GalrovioChangeExamsDlg : Form
    {
        /// <summary>
        /// Full .ctl paths, in the same order as the MockExamComboSel items; replaced on each
        /// rescan.
        /// </summary>
        private string[] sMockTestFileArray;

        /// <summary>
        /// These two fields are filled only on the OK path of StartButton_Click.
        /// </summary>
        public string sMockTestFileTitle;
        public string sMockTestFileName;
        public GalrovioChangeExamsDlg()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            OnExtractExamInfo();
            if(this.MockExamComboSel.Items.Count == 0)
            {
                // Runs the download flow inside the constructor, before the form is shown, so a
                // first run with no exams can install one.
                InstallButton_Click(null, null);
            }
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // With no selection (index -1) the dialog closes with Cancel and the file fields stay
            // unset.
            if (this.MockExamComboSel.SelectedIndex < 0)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                sMockTestFileName = sMockTestFileArray[this.MockExamComboSel.SelectedIndex];
                sMockTestFileTitle = Path.GetFileNameWithoutExtension(sMockTestFileName);
                DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void InstallButton_Click(object sender, EventArgs e)
        {
            Uri urladdress;
            // Tries the first update source, then the second; a WebException moves on to the next
            // pass, while a finished attempt breaks out.
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    urladdress = new Uri("http://updates.example/Update/MockTest/update.6x.htm");
                }
                else
                {
                    urladdress = new Uri("http://www.mediafire.com/file/3qlo8s42gqv1zmz/update.6x.htm");
                }
                var webClient = new WebClient();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    webClient.DownloadFile(urladdress, YIGlobalVars.GlobalVars.sBaseDir + "Update\\update.6x.htm");
                    Cursor.Current = Cursors.Default;
                    Update GalrovioUpdateDlg = new Update
                    {
                        html = YIGlobalVars.GlobalVars.sBaseDir + "Update\\update.6x.htm",
                        dest_dir = YIGlobalVars.GlobalVars.sBaseDir + "Update\\",
                        base_dir = YIGlobalVars.GlobalVars.sInstallPath
                    };
                    GalrovioUpdateDlg.OnOpenHtmlFile(9);
                    GalrovioUpdateDlg.ShowDialog(); // show dialog
                    // Rescans only when the update dialog flags a new install, so the combo items
                    // and the path array stay in step.
                    if (GalrovioUpdateDlg.bNewInstall)
                    {
                        OnExtractExamInfo();
                    }
                    GalrovioUpdateDlg.Dispose();
                }
                catch (WebException)
                {
                    // Only a failure of the second source is reported to the user.
                    if (i == 1)
                        MessageBox.Show(this, "Unable to Connect to Server.  Please Try Latter", "Download Error",
                            MessageBoxButtons.OK);
                    continue;
                }
                finally
                {
                    webClient.Dispose();
                }
                break;
            }
            // Restores the cursor even when both downloads failed, because an exception skips the
            // reset after DownloadFile.
            Cursor.Current = Cursors.Default;
        }

        private bool OnExtractExamInfo()
        {
            this.MockExamComboSel.Items.Clear();
            // The search is recursive and each entry shows only the file name without extension,
            // so same-named files in different folders appear as identical entries.
            sMockTestFileArray = Directory.GetFiles(YIGlobalVars.GlobalVars.sBaseDir, "*.ctl", SearchOption.AllDirectories);
            int cntFiles = sMockTestFileArray.Count();
            if (cntFiles > 0)
            {
                string filename;
                foreach (var filePath in sMockTestFileArray)
                {
                    filename = Path.GetFileNameWithoutExtension(filePath);
                    this.MockExamComboSel.Items.Add(filename);
                }
                // Preselects the first exam, so Start works without a choice; with no files the
                // combo stays empty and false is returned.
                this.MockExamComboSel.SelectedIndex = 0;
                return true;
            }
            return false;
        }

        private void VideoDemoButton_Click(object sender, EventArgs e)
        {
            FlashPlayerForm FormFlashPlayer = new FlashPlayerForm();
            FormFlashPlayer.ShowDialog();
            FormFlashPlayer.Dispose();
        }
    }
}
