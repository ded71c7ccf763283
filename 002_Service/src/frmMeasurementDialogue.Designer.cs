namespace Service
{
    partial class frmMeasurementDialogue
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMeasurementDialogue));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnWithComponentFixture = new System.Windows.Forms.RadioButton();
            this.rbtnWithoutComponentFixture = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(17, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 22);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(91, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(138, 22);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Disable Compensation";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnWithComponentFixture);
            this.groupBox1.Controls.Add(this.rbtnWithoutComponentFixture);
            this.groupBox1.Location = new System.Drawing.Point(8, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(227, 77);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // rbtnWithComponentFixture
            // 
            this.rbtnWithComponentFixture.AutoSize = true;
            this.rbtnWithComponentFixture.Location = new System.Drawing.Point(11, 48);
            this.rbtnWithComponentFixture.Name = "rbtnWithComponentFixture";
            this.rbtnWithComponentFixture.Size = new System.Drawing.Size(192, 17);
            this.rbtnWithComponentFixture.TabIndex = 3;
            this.rbtnWithComponentFixture.Text = "Measure with Fixture Compensation";
            this.rbtnWithComponentFixture.UseVisualStyleBackColor = true;
            this.rbtnWithComponentFixture.CheckedChanged += new System.EventHandler(this.rbtnWithComponentFixture_CheckedChanged);
            // 
            // rbtnWithoutComponentFixture
            // 
            this.rbtnWithoutComponentFixture.AutoSize = true;
            this.rbtnWithoutComponentFixture.Location = new System.Drawing.Point(12, 16);
            this.rbtnWithoutComponentFixture.Name = "rbtnWithoutComponentFixture";
            this.rbtnWithoutComponentFixture.Size = new System.Drawing.Size(207, 17);
            this.rbtnWithoutComponentFixture.TabIndex = 2;
            this.rbtnWithoutComponentFixture.Text = "Measure without Fixture Compensation";
            this.rbtnWithoutComponentFixture.UseVisualStyleBackColor = true;
            this.rbtnWithoutComponentFixture.CheckedChanged += new System.EventHandler(this.rbtnWithoutComponentFixture_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(2, 130);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(239, 36);
            this.textBox1.TabIndex = 8;
            this.textBox1.Text = "(If compensation disabled, it can be enaled again by selecting preferences from the setup menu)";
            // 
            // frmMeasurementDialogue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 167);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMeasurementDialogue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Measure";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMeasurementDialogue_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton rbtnWithComponentFixture;
        private System.Windows.Forms.RadioButton rbtnWithoutComponentFixture;
    }
}
