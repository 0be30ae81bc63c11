/*
 * Opens a fixed-size window filled by the Flash ActiveX control and starts the demo movie as soon
 * as the form is constructed.
 */
using System.Windows.Forms;
using YIGlobalVars;

namespace BeldeTro
{
    // Plays the product's demo movie, VideoDemo.swf in the install folder, in the Flash player control
    public class FlashPlayerForm : Form
    {
        internal AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;

        public FlashPlayerForm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            // One backslash is added between sInstallPath and the file name.
            axShockwaveFlash1.Movie = GlobalVars.sInstallPath + "\\VideoDemo.swf";
            axShockwaveFlash1.Play();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.SuspendLayout();
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            // 
            // FlashPlayerForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.axShockwaveFlash1);
            this.Name = "FlashPlayerForm";
            this.Text = "Video Demo";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
