namespace BranoRex.Menu.Tester
{
    partial class FrmFirmwareDownload
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TxtFile = new System.Windows.Forms.TextBox();
            this.BtnSelect = new System.Windows.Forms.Button();
            this.BtnDownload = new System.Windows.Forms.Button();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.LblActionDescription = new System.Windows.Forms.Label();
            this.LblSectionName = new System.Windows.Forms.Label();
            this.LblOverallProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Path:";
            // 
            // TxtFile
            // 
            this.TxtFile.Location = new System.Drawing.Point(12, 25);
            this.TxtFile.Name = "TxtFile";
            this.TxtFile.Size = new System.Drawing.Size(163, 20);
            this.TxtFile.TabIndex = 1;
            // 
            // BtnSelect
            // 
            this.BtnSelect.Location = new System.Drawing.Point(176, 25);
            this.BtnSelect.Name = "BtnSelect";
            this.BtnSelect.Size = new System.Drawing.Size(64, 20);
            this.BtnSelect.TabIndex = 2;
            this.BtnSelect.Text = "Select File";
            this.BtnSelect.UseVisualStyleBackColor = true;
            this.BtnSelect.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // BtnDownload
            // 
            this.BtnDownload.Location = new System.Drawing.Point(176, 50);
            this.BtnDownload.Name = "BtnDownload";
            this.BtnDownload.Size = new System.Drawing.Size(64, 20);
            this.BtnDownload.TabIndex = 3;
            this.BtnDownload.Text = "Download";
            this.BtnDownload.UseVisualStyleBackColor = true;
            this.BtnDownload.Click += new System.EventHandler(this.BtnDownload_Click);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(12, 125);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(190, 20);
            this.ProgressBar.TabIndex = 4;
            // 
            // LblActionDescription
            // 
            this.LblActionDescription.AutoSize = true;
            this.LblActionDescription.Location = new System.Drawing.Point(12, 107);
            this.LblActionDescription.Name = "LblActionDescription";
            this.LblActionDescription.Size = new System.Drawing.Size(93, 13);
            this.LblActionDescription.TabIndex = 5;
            this.LblActionDescription.Text = "Action Description";
            // 
            // LblSectionName
            // 
            this.LblSectionName.AutoSize = true;
            this.LblSectionName.Location = new System.Drawing.Point(12, 92);
            this.LblSectionName.Name = "LblSectionName";
            this.LblSectionName.Size = new System.Drawing.Size(74, 13);
            this.LblSectionName.TabIndex = 6;
            this.LblSectionName.Text = "Section Name";
            // 
            // LblOverallProgress
            // 
            this.LblOverallProgress.AutoSize = true;
            this.LblOverallProgress.Location = new System.Drawing.Point(207, 128);
            this.LblOverallProgress.Name = "LblOverallProgress";
            this.LblOverallProgress.Size = new System.Drawing.Size(21, 13);
            this.LblOverallProgress.TabIndex = 7;
            this.LblOverallProgress.Text = "0%";
            // 
            // FrmFirmwareDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 155);
            this.Controls.Add(this.LblOverallProgress);
            this.Controls.Add(this.LblSectionName);
            this.Controls.Add(this.LblActionDescription);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.BtnDownload);
            this.Controls.Add(this.BtnSelect);
            this.Controls.Add(this.TxtFile);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "FrmFirmwareDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmFirmwareDownload";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtFile;
        private System.Windows.Forms.Button BtnSelect;
        private System.Windows.Forms.Button BtnDownload;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label LblActionDescription;
        private System.Windows.Forms.Label LblSectionName;
        private System.Windows.Forms.Label LblOverallProgress;
    }
}
