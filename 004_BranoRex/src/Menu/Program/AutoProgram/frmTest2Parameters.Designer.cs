namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmTest2Parameters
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
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.lblTerminals = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(1, 1);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(526, 107);
            this.parameterUserControl.TabIndex = 0;
            // 
            // lblTerminals
            // 
            this.lblTerminals.AutoSize = true;
            this.lblTerminals.Location = new System.Drawing.Point(8, 115);
            this.lblTerminals.Name = "lblTerminals";
            this.lblTerminals.Size = new System.Drawing.Size(0, 13);
            this.lblTerminals.TabIndex = 1;
            // 
            // frmTest2Parameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 140);
            this.Controls.Add(this.lblTerminals);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "frmTest2Parameters";
            this.Text = "frmTest2Parameters";
            this.Load += new System.EventHandler(this.frmTest2Parameters_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Label lblTerminals;
    }
}
