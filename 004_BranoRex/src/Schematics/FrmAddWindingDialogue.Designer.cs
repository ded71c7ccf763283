namespace BranoRex.Schematics
{
    partial class FrmAddWindingDialogue
    {
        public System.Windows.Forms.TextBox txtTerminal1;
        public System.Windows.Forms.TextBox txtTerminal2;
        private System.Windows.Forms.Label lblTerminal1;
        private System.Windows.Forms.Label lblTerminal2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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

        /// <summary>
        /// Required method for Designer support. The names are typed in upper case and limited to
        /// the six characters a schematic node name may have.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTerminal1 = new System.Windows.Forms.Label();
            this.lblTerminal2 = new System.Windows.Forms.Label();
            this.txtTerminal1 = new System.Windows.Forms.TextBox();
            this.txtTerminal2 = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTerminal1
            // 
            this.lblTerminal1.AutoSize = true;
            this.lblTerminal1.Location = new System.Drawing.Point(20, 23);
            this.lblTerminal1.Name = "lblTerminal1";
            this.lblTerminal1.Text = "High Terminal:";
            // 
            // lblTerminal2
            // 
            this.lblTerminal2.AutoSize = true;
            this.lblTerminal2.Location = new System.Drawing.Point(20, 55);
            this.lblTerminal2.Name = "lblTerminal2";
            this.lblTerminal2.Text = "Low Terminal:";
            // 
            // txtTerminal1
            // 
            this.txtTerminal1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTerminal1.Location = new System.Drawing.Point(110, 20);
            this.txtTerminal1.MaxLength = 6;
            this.txtTerminal1.Name = "txtTerminal1";
            this.txtTerminal1.Size = new System.Drawing.Size(100, 20);
            this.txtTerminal1.TabIndex = 0;
            // 
            // txtTerminal2
            // 
            this.txtTerminal2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTerminal2.Location = new System.Drawing.Point(110, 52);
            this.txtTerminal2.MaxLength = 6;
            this.txtTerminal2.Name = "txtTerminal2";
            this.txtTerminal2.Size = new System.Drawing.Size(100, 20);
            this.txtTerminal2.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(54, 92);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(135, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmAddWindingDialogue
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 131);
            this.Controls.Add(this.lblTerminal1);
            this.Controls.Add(this.lblTerminal2);
            this.Controls.Add(this.txtTerminal1);
            this.Controls.Add(this.txtTerminal2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddWindingDialogue";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
