namespace BranoRex.TestType
{
    partial class frmTest1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest1));
            this.btnCancel = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.terminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.lblCTLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(480, 540);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.parameterUserControl.Location = new System.Drawing.Point(14, 58);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(526, 107);
            this.parameterUserControl.TabIndex = 9;
            // 
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(14, 169);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(526, 93);
            this.terminalHighAndLowUserControl.TabIndex = 8;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(352, 540);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(416, 540);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 13;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(14, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(526, 46);
            this.integrationUserControl.TabIndex = 14;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 265);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(528, 128);
            this.limitMinMaxUserControl.TabIndex = 15;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 471);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(526, 63);
            this.userOffsetUserControl.TabIndex = 16;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 397);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(526, 68);
            this.compensationAnyUserControl.TabIndex = 17;
            // 
            // lblCTLabel
            // 
            this.lblCTLabel.AutoSize = true;
            this.lblCTLabel.Location = new System.Drawing.Point(269, 359);
            this.lblCTLabel.Name = "lblCTLabel";
            this.lblCTLabel.Size = new System.Drawing.Size(142, 26);
            this.lblCTLabel.TabIndex = 18;
            this.lblCTLabel.Text = "50 mA - 10 A with CT 10-20\r\n1 mA - 100 mA with CT 0.1-1\r\n";
            // 
            // frmTest1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 576);
            this.Controls.Add(this.lblCTLabel);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest1";
            this.Load += new System.EventHandler(this.frmTest1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private BranoRex.UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMeasure;
        private UserControl.IntegrationUserControl integrationUserControl;
        private UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private UserControl.UserOffsetUserControl userOffsetUserControl;
        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblCTLabel;
    }
}
