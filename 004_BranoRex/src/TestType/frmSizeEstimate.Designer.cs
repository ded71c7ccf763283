namespace BranoRex.TestType
{
    partial class frmSizeEstimate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblUnderEstimate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblUnderEstimate
            // 
            this.lblUnderEstimate.AutoSize = true;
            this.lblUnderEstimate.Location = new System.Drawing.Point(12, 9);
            this.lblUnderEstimate.Name = "lblUnderEstimate";
            this.lblUnderEstimate.Size = new System.Drawing.Size(0, 13);
            this.lblUnderEstimate.TabIndex = 0;
            // 
            // frmSizeEstimate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 41);
            this.Controls.Add(this.lblUnderEstimate);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "frmSizeEstimate";
            this.Text = "frmSizeEstimate";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblUnderEstimate;
    }
}
