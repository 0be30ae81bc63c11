/*
 * Main launcher window of a mock-test program. Its constructor sets the install and data paths in
 * GlobalVars, creates the working folder tree and lays out a 4x2 grid of image buttons. The exam
 * and quiz buttons call OnExtractExamInfo, which lets the user pick a mock test file, reads its
 * binary header with OnUnPackMockTest, decodes the paper list and splits it into exam, marks and
 * per-subject settings. The update and buy buttons download an HTML page from one of two URLs in
 * turn and show it in a dialog. All state passes through static GlobalVars fields, so these must
 * be filled before the forms opened next read them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using YIGlobalVars;
using GalrovioBuyNow;
using GalrovioUpdate;

using Scheme = DotNetSkin.SkinControls.Schemes;

using System.ComponentModel;
using ElriVo;
using System.Text;
using SolreDex;
using System.Net;
using YICommonLib;
using JalmeFen;
using DotNetSkin.SkinControls;

namespace BeldeTro
{
    public class GalrovioMainForm : Form
    {
        /// <summary>
        /// Container that owns designer components such as imageList1; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DotNetSkin.SkinControls.SkinImage skinImage2;
        private System.Windows.Forms.Button BuyNowButton;
        private System.Windows.Forms.Button ContactUsButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button ExamButton;
        private System.Windows.Forms.Button LicenseButton;
        private ImageList imageList1;
        private Button VideoDemoButton;
        private Button UpdateButton;
        private Button Quiz;
        /// <summary>
        /// Order matters here: the paths must be set before OnProjectInit creates folders from
        /// them, and InitializeComponent assigns its own Text, so the versioned title must be set
        /// after it to take effect.
        /// </summary>
        public GalrovioMainForm()
        {
            CommonLib pCommonLib = new CommonLib();

            // sBaseDir ends with a backslash, so later code appends names such as "Update\\" to it
            // directly.
            GlobalVars.sInstallPath = FileOperation.GetInstallPath();
            GlobalVars.sRootDir = GlobalVars.sInstallPath + "\\DataBase";
            GlobalVars.sBaseDir = GlobalVars.sRootDir + "\\DefaultUser\\";

            //New Code for  Machine SecurityCheck

            GlobalVars.MacAddressCollection = new List<string>();
            // These collections are replaced with new empty lists on every start, before the MAC
            // address is read.
            GlobalVars.MacAdapterNameCollection = new List<string>();
            GlobalVars.MacAdapterDescriptionCollection = new List<string>();

            GlobalVars.sMacAddress = pCommonLib.ExtractMACaddress();

            OnProjectInit();
            InitializeComponent();
            // The stored version is divided by ten and shown with one decimal, e.g. 63 becomes
            // "6.3".
            Text = "Galrovio Innovation [ Mock Test Series - " + string.Format("{0:0.0} ]", GlobalVars.iSoftwareVersion / 10.0f);
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Creates the install, root and base folders parent first, then five subfolders under the
        /// base folder. OnLineTestStatus and QuizTestStatus are the names that the exam and quiz
        /// handlers put into sTestSDir.
        /// </summary>
        public void OnProjectInit()
        {
            FileOperation.CreateIfMissing(GlobalVars.sInstallPath);
            FileOperation.CreateIfMissing(GlobalVars.sRootDir);
            FileOperation.CreateIfMissing(GlobalVars.sBaseDir);

            string sQPaperDir = GlobalVars.sBaseDir + "\\QPaper";
            FileOperation.CreateIfMissing(sQPaperDir);

            sQPaperDir = GlobalVars.sBaseDir + "\\OnLineTest";
            FileOperation.CreateIfMissing(sQPaperDir);

            sQPaperDir = GlobalVars.sBaseDir + "\\OnLineTestStatus";
            FileOperation.CreateIfMissing(sQPaperDir);

            sQPaperDir = GlobalVars.sBaseDir + "\\QuizTestStatus";
            FileOperation.CreateIfMissing(sQPaperDir);

            sQPaperDir = GlobalVars.sBaseDir + "\\Update";
            FileOperation.CreateIfMissing(sQPaperDir);

        }


        /// <summary>
        /// Returns false if the dialog is cancelled or the file cannot be unpacked, and true
        /// otherwise. On success it has overwritten the exam, subject and license globals, so
        /// callers open exam forms only after a true result.
        /// </summary>
        public bool OnExtractExamInfo()
        {
            GalrovioChangeExamsDlg galrovioChangeExamDlg = new GalrovioChangeExamsDlg();
            if (galrovioChangeExamDlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            GlobalVars.sMockTestFileTitle = galrovioChangeExamDlg.sMockTestFileTitle;
            GlobalVars.sGlobalMockTestFileName = galrovioChangeExamDlg.sMockTestFileName;
            // The question bank header used for the language mode is read from the folder that
            // holds the chosen file.
            GlobalVars.sProjDir = Path.GetDirectoryName(GlobalVars.sGlobalMockTestFileName);

            //Extract Language mode from QBank
            string sHeaderFile = GlobalVars.sProjDir + "\\YIQBuilderTreeNode.Txt";
            CommonLib pCommonLib = new CommonLib();
            GlobalVars.iLangaugeMode = pCommonLib.OnGetQBankLangauge(sHeaderFile);


            //--------Exam Status Save Initialisation------------
            string sPaperListXml = null;
            int iCfgFlag = 0;

            GlobalVars.ChapterNameCollection = new List<string>();
            GlobalVars.sMockTestPapersArray = new List<string>();
            List<string> sConfigArray = new List<string>();


            //-------------UnPackMock Test File--------------
            bool bResult = OnUnPackMockTest(GlobalVars.sGlobalMockTestFileName, Configuration.YI_FILE_MOCKTEST_CTRL, out GlobalVars.iDataBaseVersion, out iCfgFlag, out sPaperListXml, GlobalVars.ChapterNameCollection, sConfigArray, GlobalVars.sMockTestPapersArray);
            // OnUnPackMockTest returns false after a full read, so the false branch is the success
            // path and continues.
            if (bResult == false)
            {

                GlobalVars.bGlobalStatus = true;


            }
            else
            {
                GlobalVars.bGlobalStatus = false;
                return false;
            }


            //---------Decrypt QPaperxml----------
            Encryption encry = new Encryption();
            // The decoder is set up with a fixed key and the parameter 5. The decoded characters
            // are then read back from the same byte array that was passed in.
            encry.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            encry.b_BypassEncr = false;
            byte[] convertedByteArray = FileOperation.GetBytes(sPaperListXml);
            // The byte count is the character count times two, matching the UTF-16 decoding on the
            // next line; e.g. 40 characters give 80 bytes.
            encry.UniCodeEncryptDataStream(convertedByteArray, sPaperListXml.Length * 2);
            char[] DataArray = Encoding.Unicode.GetChars(convertedByteArray, 0, sPaperListXml.Length * 2);
            string sResult = new string(DataArray);

            // NUL characters become spaces, so padding acts as a separator in the split below.
            sResult = sResult.Replace('\0', ' ');

            // Fields 1 to 6 are license name, exam name, paper count, timer, total marks and
            // subject count. Field 0 is not read.
            string[] split = sResult.Split(new Char[] { ' ' });
            GlobalVars.sGlobalLicenseName = split[1];
            GlobalVars.sGlobalExamName = split[2];
            GlobalVars.lGlobalTotalQPaper = Convert.ToInt32(split[3]);
            GlobalVars.lGlobalExamTimer = Convert.ToInt32(split[4]);
            GlobalVars.lGlobalTotalExamMarks = Convert.ToInt32(split[5]);

            GlobalVars.lTotalSubject = Convert.ToInt32(split[6]);
            int index = 0;


            GlobalVars.sSubjectNameArray = new List<string>();
            GlobalVars.sTotalQPerSubArray = new List<string>();
            GlobalVars.sMarkPerQArray = new List<string>();
            GlobalVars.sNegMarksPerQArray = new List<string>();

            // Each subject takes four consecutive fields starting at 7: name, question count,
            // marks per question and negative marks. E.g. subject index 2 uses fields 15, 16, 17
            // and 18.
            for (index = 0; index < GlobalVars.lTotalSubject; index++)
            {
                // A '$' inside a subject name stands for a space, because spaces separate the
                // fields.
                string sSubjectName = split[7 + index * 4].Replace('$', ' ');
                GlobalVars.sSubjectNameArray.Add(sSubjectName);

                GlobalVars.sTotalQPerSubArray.Add(split[(7 + (index * 4)) + 1]);

                GlobalVars.sMarkPerQArray.Add(split[(7 + (index * 4)) + 2]);

                GlobalVars.sNegMarksPerQArray.Add(split[(7 + (index * 4)) + 3]);
            }



            CommonLib pObj = new CommonLib();

            // A license mode of 0 means demo mode, which caps the available papers at 5; any other
            // value allows 50.
            GlobalVars.iSoftwareMode = pObj.OnCheckLicense(GlobalVars.sGlobalLicenseName);

            if (GlobalVars.iSoftwareMode == 0)
            {
                GlobalVars.iMaxTest = 5;
                string s = string.Format("License key not found ; Add license Key to activate full version..\n" +
                                           "[In Demo Mode: Only five question paper will be available]");
                MessageBox.Show(s, "License Error", MessageBoxButtons.OK);
            }
            else
            {
                GlobalVars.iMaxTest = 50;
            }
            return true;
        }

        /// <summary>
        /// Reads a format id, version, config flag, a length-prefixed UTF-16 signature, then three
        /// counted lists of length-prefixed UTF-16 strings: chapters, config and papers. Returns
        /// true on a wrong format id or a missing file and false after a full read. Results are
        /// appended to the lists, so callers pass fresh lists.
        /// </summary>
        bool OnUnPackMockTest(string sFileName, int iFileFormatId,
            out int iVerNo, out int iCfgFlag,
            out string sSignature,
            List<string> sChapterNameArray, List<string> sConfigArray, List<string> sMockTestPapersArray)
        {

            iVerNo = 0;
            iCfgFlag = 0;
            sSignature = null;
            //************Reading
            byte[] mOutputBytes = new byte[8192];
            try
            {

                // The buffer is at least as large as the file, so any single string in it fits.
                FileStream pReader = new FileStream(sFileName, FileMode.Open, FileAccess.Read);
                try
                {
                    // A string of the file is never longer than the file itself
                    mOutputBytes = new byte[Math.Max(8192, pReader.Length)];

                    pReader.Read(mOutputBytes, 0, 4);
                    // Integers are four bytes in the machine's byte order, as BitConverter reads
                    // them.
                    int FileFormatId = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String
                    // On a format mismatch the out values stay 0 and null, and the finally block
                    // still disposes the stream.
                    if (FileFormatId != iFileFormatId)
                    {

                        pReader.Close();
                        return true;
                    }

                    pReader.Read(mOutputBytes, 0, 4);
                    iVerNo = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String

                    pReader.Read(mOutputBytes, 0, 4);
                    iCfgFlag = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String

                    pReader.Read(mOutputBytes, 0, 4);
                    int iSignatureLength = BitConverter.ToInt32(mOutputBytes, 0);
                    // Lengths count characters, so twice as many bytes are read; e.g. a length of
                    // 12 reads 24 bytes.
                    pReader.Read(mOutputBytes, 0, iSignatureLength * 2);
                    char[] DataArray;
                    DataArray = Encoding.Unicode.GetChars(mOutputBytes, 0, iSignatureLength * 2);
                    //Convert From Byte Array to Int or String
                    sSignature = new string(DataArray);

                    int i;
                    int Length;
                    string sTemp;

                    //--------------Read ChapterName
                    pReader.Read(mOutputBytes, 0, 4);
                    int iCnt = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String

                    // The chapter, config and paper sections all repeat the same
                    // count-then-length-prefixed-string scheme.
                    for (i = 0; i < iCnt; i++)
                    {
                        pReader.Read(mOutputBytes, 0, 4);
                        Length = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String
                        pReader.Read(mOutputBytes, 0, Length * 2);
                        DataArray = Encoding.Unicode.GetChars(mOutputBytes, 0, Length * 2);
                        //Convert From Byte Array to Int or String
                        sTemp = new string(DataArray);
                        sChapterNameArray.Add(sTemp);
                    }
                    //--------------Read Config Content
                    pReader.Read(mOutputBytes, 0, 4);
                    iCnt = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String

                    for (i = 0; i < iCnt; i++)
                    {
                        pReader.Read(mOutputBytes, 0, 4);
                        Length = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String
                        pReader.Read(mOutputBytes, 0, Length * 2);
                        DataArray = Encoding.Unicode.GetChars(mOutputBytes, 0, Length * 2);
                        //Convert From Byte Array to Int or String
                        sTemp = new string(DataArray);
                        sConfigArray.Add(sTemp);
                    }

                    //--------------Read MockTest Papers Content
                    pReader.Read(mOutputBytes, 0, 4);
                    iCnt = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String

                    for (i = 0; i < iCnt; i++)
                    {
                        pReader.Read(mOutputBytes, 0, 4);
                        Length = BitConverter.ToInt32(mOutputBytes, 0);//Convert From Byte Array to Int or String
                        pReader.Read(mOutputBytes, 0, Length * 2);
                        DataArray = Encoding.Unicode.GetChars(mOutputBytes, 0, Length * 2);
                        //Convert From Byte Array to Int or String
                        sTemp = new string(DataArray);
                        sMockTestPapersArray.Add(sTemp);
                    }


                    pReader.Flush();
                    pReader.Close();
                }
                finally
                {
                    // This runs on the early mismatch return as well as after a full read.
                    if (pReader != null)
                        pReader.Dispose();
                }
            }

            catch (FileNotFoundException e)
            {
                // Only a missing file is caught here; other I/O errors propagate to the caller.
                Console.WriteLine(e.Message);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The player is shown modally and disposed once it closes.
        /// </summary>
        private void VideoDemoButton_Click(object sender, EventArgs e)
        {
            FlashPlayerForm pFPlayer = new FlashPlayerForm();
            pFPlayer.ShowDialog();
            pFPlayer.Dispose();
        }

        /// <summary>
        /// Tries the two URLs in order. The first successful download opens the dialog and ends the
        /// loop. A WebException on the first URL falls through to the second, and the message
        /// appears only when both fail.
        /// </summary>
        private void BuyNowButton_Click(object sender, EventArgs e)
        {

            for (int iLink = 0; iLink < 2; iLink++)
            {
                string sUrl;
                if (iLink == 0)
                    sUrl = "http://www.mocktest-vendor.example/Update/MockTest/mitano.buynow.6x.htm";
                else
                    sUrl = "http://www.mediafire.com/download/oddf4p0crs36cdr/mitano.buynow.6x.htm";

                WebClient pClient = new WebClient();
                try
                {
                    // The page is saved into the base folder's Update subfolder, replacing any
                    // earlier copy, and that same path is handed to the dialog.
                    pClient.DownloadFile(sUrl, (GlobalVars.sBaseDir + "Update\\buynow.6x.htm"));
                    BuyNow pBuyNow = new BuyNow();
                    pBuyNow.html = GlobalVars.sBaseDir + "Update\\buynow.6x.htm";
                    pBuyNow.base_dir = GlobalVars.sBaseDir;
                    pBuyNow.dest_dir = GlobalVars.sBaseDir + "Update\\";
                    pBuyNow.OnOpenHtmlFile(9);
                    pBuyNow.ShowDialog();
                    break;
                }
                catch (WebException)
                {
                    if (iLink == 1)
                        MessageBox.Show(this, "Unable to Connect to Server.  Please Try Latter", "Download Error", MessageBoxButtons.OK);
                }
            }
        }

        private void ContactUsButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.mocktest-vendor.example/contact-us.php");
        }


        /// <summary>
        /// The paper download form opens only after exam info loads. sTestSDir selects the status
        /// folder used for online tests.
        /// </summary>
        private void ExamButton_Click(object sender, EventArgs e)
        {
            if (OnExtractExamInfo() == true)
            {
                GlobalVars.sTestSDir = "OnLineTestStatus";
                GalrovioDownloadQPaper pDownLoadQP = new GalrovioDownloadQPaper();
                pDownLoadQP.Show();
            }
        }

        private void LicenseButton_Click(object sender, EventArgs e)
        {
            GalrovioLicenseDlg license = new GalrovioLicenseDlg();
            license.Show();

        }

        /// <summary>
        /// Works like the buy handler, with a wait cursor during the download. Here base_dir is the
        /// install path, not the data base folder.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            for (int iLink = 0; iLink < 2; iLink++)
            {
                string sUrl;
                if (iLink == 0)
                    sUrl = "http://www.mocktest-vendor.example/Update/MockTest/update.6x.htm";
                else
                    sUrl = "http://www.mediafire.com/file/dv2uunydoybg0dp/update.6x.htm";

                WebClient pClient = new WebClient();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    pClient.DownloadFile(sUrl, (GlobalVars.sBaseDir + "Update\\update.6x.htm"));
                    Cursor.Current = Cursors.Default;
                    Update pUdt = new Update();
                    pUdt.html = GlobalVars.sBaseDir + "Update\\update.6x.htm";
                    pUdt.dest_dir = GlobalVars.sBaseDir + "Update\\";
                    pUdt.base_dir = GlobalVars.sInstallPath;
                    pUdt.OnOpenHtmlFile(9);
                    pUdt.ShowDialog();

                    // After a new install the exam selection runs again so the globals reflect the
                    // new data; its result is ignored.
                    if (pUdt.bNewInstall == true)
                    {
                        OnExtractExamInfo();
                    }

                    break;
                }
                catch (WebException)
                {
                    if (iLink == 1)
                        MessageBox.Show(this, "Unable to Connect to Server.  Please Try Latter", "Download Error", MessageBoxButtons.OK);
                }

            }

            // The reset at the download step is skipped when an exception is thrown, so this
            // restores the cursor when both URLs fail.
            Cursor.Current = Cursors.Default;
        }

        private void Quiz_Click(object sender, EventArgs e)
        {
            if (OnExtractExamInfo() == true)
            {
                // The quiz path records its status under the QuizTestStatus folder created at
                // startup.
                GlobalVars.sTestSDir = "QuizTestStatus";
                GalrovioQuizExam pQuizExam = new GalrovioQuizExam();
            }
        }

        /// <summary>
        /// Releases the designer container, and with it the image list, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a 4-column, 2-row grid with 25% columns and 50% rows. Row 0 holds Exam, Quiz and
        /// License, and row 1 holds Update, Buy Now, Contact Us and Video Demo. Each ImageIndex
        /// selects the matching entry in imageList1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalrovioMainForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ExamButton = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.VideoDemoButton = new System.Windows.Forms.Button();
            this.ContactUsButton = new System.Windows.Forms.Button();
            this.BuyNowButton = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.LicenseButton = new System.Windows.Forms.Button();
            this.Quiz = new System.Windows.Forms.Button();
            this.skinImage2 = new DotNetSkin.SkinControls.SkinImage();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.ExamButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.VideoDemoButton, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ContactUsButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.BuyNowButton, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.UpdateButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.LicenseButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Quiz, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 342);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // ExamButton
            // 
            this.ExamButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExamButton.BackColor = System.Drawing.Color.White;
            this.ExamButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExamButton.FlatAppearance.BorderSize = 0;
            this.ExamButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ExamButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.ExamButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExamButton.ImageIndex = 0;
            this.ExamButton.ImageList = this.imageList1;
            this.ExamButton.Location = new System.Drawing.Point(3, 3);
            this.ExamButton.Name = "ExamButton";
            this.ExamButton.Size = new System.Drawing.Size(142, 165);
            this.ExamButton.TabIndex = 8;
            this.ExamButton.UseVisualStyleBackColor = false;
            this.ExamButton.Click += new System.EventHandler(this.ExamButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MockText-128px.jpg");
            this.imageList1.Images.SetKeyName(1, "LicnseKey-128px.jpg");
            this.imageList1.Images.SetKeyName(2, "PurchaseNow-128px.jpg");
            this.imageList1.Images.SetKeyName(3, "ContactUs-128px.jpg");
            this.imageList1.Images.SetKeyName(4, "VideoDemo-128px.jpg");
            this.imageList1.Images.SetKeyName(5, "ProductUpdate.128px.png");
            // 
            // VideoDemoButton
            // 
            this.VideoDemoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VideoDemoButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VideoDemoButton.BackColor = System.Drawing.Color.White;
            this.VideoDemoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.VideoDemoButton.FlatAppearance.BorderSize = 0;
            this.VideoDemoButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.VideoDemoButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.VideoDemoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VideoDemoButton.Image = ((System.Drawing.Image)(resources.GetObject("VideoDemoButton.Image")));
            this.VideoDemoButton.Location = new System.Drawing.Point(445, 172);
            this.VideoDemoButton.Margin = new System.Windows.Forms.Padding(1);
            this.VideoDemoButton.Name = "VideoDemoButton";
            this.VideoDemoButton.Size = new System.Drawing.Size(146, 169);
            this.VideoDemoButton.TabIndex = 3;
            this.VideoDemoButton.UseVisualStyleBackColor = false;
            this.VideoDemoButton.Click += new System.EventHandler(this.VideoDemoButton_Click);
            // 
            // ContactUsButton
            // 
            this.ContactUsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ContactUsButton.BackColor = System.Drawing.Color.White;
            this.ContactUsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ContactUsButton.FlatAppearance.BorderSize = 0;
            this.ContactUsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ContactUsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.ContactUsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ContactUsButton.ImageIndex = 3;
            this.ContactUsButton.ImageList = this.imageList1;
            this.ContactUsButton.Location = new System.Drawing.Point(299, 174);
            this.ContactUsButton.Name = "ContactUsButton";
            this.ContactUsButton.Size = new System.Drawing.Size(142, 165);
            this.ContactUsButton.TabIndex = 5;
            this.ContactUsButton.UseVisualStyleBackColor = false;
            this.ContactUsButton.Click += new System.EventHandler(this.ContactUsButton_Click);
            // 
            // BuyNowButton
            // 
            this.BuyNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BuyNowButton.BackColor = System.Drawing.Color.White;
            this.BuyNowButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BuyNowButton.FlatAppearance.BorderSize = 0;
            this.BuyNowButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.BuyNowButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.BuyNowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BuyNowButton.ImageIndex = 2;
            this.BuyNowButton.ImageList = this.imageList1;
            this.BuyNowButton.Location = new System.Drawing.Point(151, 174);
            this.BuyNowButton.Name = "BuyNowButton";
            this.BuyNowButton.Size = new System.Drawing.Size(142, 165);
            this.BuyNowButton.TabIndex = 4;
            this.BuyNowButton.UseVisualStyleBackColor = false;
            this.BuyNowButton.Click += new System.EventHandler(this.BuyNowButton_Click);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdateButton.BackColor = System.Drawing.Color.White;
            this.UpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UpdateButton.FlatAppearance.BorderSize = 0;
            this.UpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.UpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.UpdateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateButton.ImageIndex = 5;
            this.UpdateButton.ImageList = this.imageList1;
            this.UpdateButton.Location = new System.Drawing.Point(3, 174);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(142, 165);
            this.UpdateButton.TabIndex = 10;
            this.UpdateButton.UseVisualStyleBackColor = false;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // LicenseButton
            // 
            this.LicenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseButton.BackColor = System.Drawing.Color.White;
            this.LicenseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LicenseButton.FlatAppearance.BorderSize = 0;
            this.LicenseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LicenseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.LicenseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LicenseButton.ImageIndex = 1;
            this.LicenseButton.ImageList = this.imageList1;
            this.LicenseButton.Location = new System.Drawing.Point(299, 3);
            this.LicenseButton.Name = "LicenseButton";
            this.LicenseButton.Size = new System.Drawing.Size(142, 165);
            this.LicenseButton.TabIndex = 9;
            this.LicenseButton.UseVisualStyleBackColor = false;
            this.LicenseButton.Click += new System.EventHandler(this.LicenseButton_Click);
            // 
            // Quiz
            // 
            this.Quiz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Quiz.BackColor = System.Drawing.Color.White;
            this.Quiz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Quiz.FlatAppearance.BorderSize = 0;
            this.Quiz.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.Quiz.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumAquamarine;
            this.Quiz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Quiz.Image = ((System.Drawing.Image)(resources.GetObject("Quiz.Image")));
            this.Quiz.Location = new System.Drawing.Point(151, 3);
            this.Quiz.Name = "Quiz";
            this.Quiz.Size = new System.Drawing.Size(142, 165);
            this.Quiz.TabIndex = 11;
            this.Quiz.UseVisualStyleBackColor = false;
            this.Quiz.Click += new System.EventHandler(this.Quiz_Click);
            // 
            // skinImage2
            // 
            this.skinImage2.Scheme = Scheme.Flower;
            // 
            // GalrovioMainForm
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(591, 342);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GalrovioMainForm";
            this.Text = "Galrovio Innovation - Mock Test ";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
