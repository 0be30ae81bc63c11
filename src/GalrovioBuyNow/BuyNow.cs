/*
 * Fills a list of purchase packages from a local copy of the vendor page, keeping only the lines
 * whose ProductId matches, and opens the chosen package's Url in the default browser. Each line is
 * a key=value record. The rows of the list keep the same order as sLineArray, so the selected row
 * index picks the line that the Url is read from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using YICommonLib;

namespace GalrovioBuyNow
{
    /// <summary>
    /// Lists the purchase packages of the vendor's buy-now page (html) with their prices; Buy Now
    /// opens the selected package's order page in the browser.
    /// </summary>
    public class BuyNow : Form
    {
        /// <summary>
        /// Path of the local page file, which is read line by line.
        /// </summary>
        public string html;
        public string base_dir;
        public string dest_dir;

        /// <summary>
        /// The matching lines in file order; row i of PackageList shows line i.
        /// </summary>
        internal List<string> sLineArray = new List<string>();
        internal ListView PackageList;
        private Button BuyButton;
        private Button CloseButton;

        public BuyNow()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void OnOpenHtmlFile(int iProductId)
        {
            CommonLib pCommonLib = new CommonLib();
            sLineArray = GalrovioUpdate.Update.OnReadHtmlFile(html, iProductId);
            foreach (string sLine in sLineArray)
                PackageList.Items.Add(new ListViewItem(new string[] { pCommonLib.OnGetInfo(sLine, "Package="), pCommonLib.OnGetInfo(sLine, "Price=") }));
            if (PackageList.Items.Count > 0)
                PackageList.Items[0].Selected = true;
        }

        private void BuyButton_Click(object sender, EventArgs e)
        {
            if (PackageList.SelectedIndices.Count == 0)
                return;
            // Process.Start hands the URL to the shell, which opens it in the default browser.
            System.Diagnostics.Process.Start(new CommonLib().OnGetInfo(sLineArray[PackageList.SelectedIndices[0]], "Url="));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.PackageList = new System.Windows.Forms.ListView();
            this.BuyButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PackageList
            // 
            this.PackageList.Columns.Add("Package", 250);
            this.PackageList.Columns.Add("Price", 80);
            this.PackageList.FullRowSelect = true;
            this.PackageList.HideSelection = false;
            this.PackageList.MultiSelect = false;
            this.PackageList.Location = new System.Drawing.Point(12, 12);
            this.PackageList.Size = new System.Drawing.Size(360, 180);
            this.PackageList.View = System.Windows.Forms.View.Details;
            // 
            // BuyButton
            // 
            this.BuyButton.Location = new System.Drawing.Point(12, 200);
            this.BuyButton.Size = new System.Drawing.Size(100, 30);
            this.BuyButton.Text = "Buy Now";
            this.BuyButton.Click += new System.EventHandler(this.BuyButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(272, 200);
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // BuyNow
            // 
            this.ClientSize = new System.Drawing.Size(384, 242);
            this.Controls.Add(this.PackageList);
            this.Controls.Add(this.BuyButton);
            this.Controls.Add(this.CloseButton);
            this.Text = "Galrovio Buy Now";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
