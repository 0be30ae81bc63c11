/*
 * Displays the machine ID read-only so it can be copied into a licence request. It installs a
 * chosen .lic file by copying it into the base folder under a fixed name. After the copy it runs
 * the licence check at once if an exam licence name is already set, and reports one of three
 * outcomes in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using YICommonLib;
using YIGlobalVars;

namespace BeldeTro
{
    /// <summary>
    /// Shows this machine's ID, for the licence request, and installs a licence file where
    /// CommonLib.OnCheckLicense reads it.
    /// </summary>
    public class GalrovioLicenseDlg : Form
    {
        private Label MachineIdLabel;
        internal TextBox MachineIdBox;
        private Button LoadButton;
        private Button CloseButton;

        public GalrovioLicenseDlg()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            // sMacAddress is the value shown as the machine ID.
            MachineIdBox.Text = GlobalVars.sMacAddress;
        }

        // Copies the licence file to where OnCheckLicense reads it and says what the check finds
        internal string OnLoadLicenseFile(string sFileName)
        {
            // Overwrites any earlier licence; the fixed name is appended to sBaseDir with no
            // separator added.
            File.Copy(sFileName, GlobalVars.sBaseDir + "YILicense.lic", true);
            // With no exam selected there is no licence name to check against, so the check is
            // skipped.
            if (string.IsNullOrEmpty(GlobalVars.sGlobalLicenseName))
                return "License file installed. It is checked when an exam is selected.";
            CommonLib pCommonLib = new CommonLib();
            // Any nonzero result counts as valid.
            if (pCommonLib.OnCheckLicense(GlobalVars.sGlobalLicenseName) != 0)
                return "License file installed. Full version is active.";
            return "License file installed, but it is not valid for this machine and exam " + GlobalVars.sGlobalExamName + ".";
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog pFileDlg = new OpenFileDialog();
            pFileDlg.Filter = "License File (*.lic)|*.lic";
            if (pFileDlg.ShowDialog(this) == DialogResult.OK)
                MessageBox.Show(this, OnLoadLicenseFile(pFileDlg.FileName), "License", MessageBoxButtons.OK);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MachineIdLabel = new System.Windows.Forms.Label();
            this.MachineIdBox = new System.Windows.Forms.TextBox();
            this.LoadButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MachineIdLabel
            // 
            this.MachineIdLabel.Location = new System.Drawing.Point(12, 20);
            this.MachineIdLabel.Size = new System.Drawing.Size(100, 20);
            this.MachineIdLabel.Text = "Machine ID";
            // 
            // MachineIdBox
            // 
            this.MachineIdBox.Location = new System.Drawing.Point(118, 17);
            this.MachineIdBox.ReadOnly = true;
            this.MachineIdBox.Size = new System.Drawing.Size(250, 20);
            // 
            // LoadButton
            // 
            this.LoadButton.Location = new System.Drawing.Point(118, 60);
            this.LoadButton.Size = new System.Drawing.Size(140, 30);
            this.LoadButton.Text = "Load License File";
            this.LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(268, 60);
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // GalrovioLicenseDlg
            // 
            this.ClientSize = new System.Drawing.Size(384, 110);
            this.Controls.Add(this.MachineIdLabel);
            this.Controls.Add(this.MachineIdBox);
            this.Controls.Add(this.LoadButton);
            this.Controls.Add(this.CloseButton);
            this.Text = "Galrovio License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
