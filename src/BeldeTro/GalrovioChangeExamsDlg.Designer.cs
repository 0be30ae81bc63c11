using System.Drawing;
using System.Windows.Forms;

namespace BeldeTro
{
	partial class GalrovioChangeExamsDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public ComboBox MockExamComboSel;
		private Button StartButton;
		private Button VideoDemoButton;
		private Button InstallButton;
		private Label label1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalrovioChangeExamsDlg));
			this.MockExamComboSel = new System.Windows.Forms.ComboBox();
			this.StartButton = new System.Windows.Forms.Button();
			this.VideoDemoButton = new System.Windows.Forms.Button();
			this.InstallButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// MockExamComboSel
			// 
			this.MockExamComboSel.FormattingEnabled = true;
			this.MockExamComboSel.ItemHeight = 13;
			this.MockExamComboSel.Location = new System.Drawing.Point(67, 74);
			this.MockExamComboSel.Name = "MockExamComboSel";
			this.MockExamComboSel.Size = new System.Drawing.Size(361, 21);
			this.MockExamComboSel.TabIndex = 0;
			// 
			// StartButton
			// 
			this.StartButton.Location = new System.Drawing.Point(67, 120);
			this.StartButton.Name = "StartButton";
			this.StartButton.Size = new System.Drawing.Size(123, 74);
			this.StartButton.TabIndex = 1;
			this.StartButton.Text = "Start";
			this.StartButton.UseVisualStyleBackColor = true;
			this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
			// 
			// VideoDemoButton
			// 
			this.VideoDemoButton.Location = new System.Drawing.Point(196, 120);
			this.VideoDemoButton.Name = "VideoDemoButton";
			this.VideoDemoButton.Size = new System.Drawing.Size(123, 74);
			this.VideoDemoButton.TabIndex = 2;
			this.VideoDemoButton.Text = "Video Demo";
			this.VideoDemoButton.UseVisualStyleBackColor = true;
			this.VideoDemoButton.Click += new System.EventHandler(this.VideoDemoButton_Click);
			// 
			// InstallButton
			// 
			this.InstallButton.Location = new System.Drawing.Point(325, 120);
			this.InstallButton.Name = "InstallButton";
			this.InstallButton.Size = new System.Drawing.Size(123, 74);
			this.InstallButton.TabIndex = 3;
			this.InstallButton.Text = "New Install/Update Exam";
			this.InstallButton.UseVisualStyleBackColor = true;
			this.InstallButton.Click += new System.EventHandler(this.InstallButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(125, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(231, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Select the Desired Examination";
			// 
			// GalrovioChangeExamsDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(490, 240);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.InstallButton);
			this.Controls.Add(this.VideoDemoButton);
			this.Controls.Add(this.StartButton);
			this.Controls.Add(this.MockExamComboSel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GalrovioChangeExamsDlg";
			this.Text = "Galrovio Examination  Selection";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
