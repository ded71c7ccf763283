namespace BranoRex.TestType
{
    partial class frmTest11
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest11));
            this.flpTest = new System.Windows.Forms.FlowLayoutPanel();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.terminalListUserControl = new BranoRex.UserControl.TerminalListUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.limitRatioUserControl = new BranoRex.UserControl.LimitRatioUserControl();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.flpTest.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpTest
            // 
            this.flpTest.AutoScroll = true;
            this.flpTest.Controls.Add(this.integrationUserControl);
            this.flpTest.Controls.Add(this.parameterUserControl);
            this.flpTest.Controls.Add(this.terminalListUserControl);
            this.flpTest.Controls.Add(this.userOffsetUserControl);
            this.flpTest.Controls.Add(this.limitRatioUserControl);
            this.flpTest.Controls.Add(this.compensationAnyUserControl);
            this.flpTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTest.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpTest.Location = new System.Drawing.Point(0, 0);
            this.flpTest.Name = "flpTest";
            this.flpTest.Padding = new System.Windows.Forms.Padding(6);
            this.flpTest.Size = new System.Drawing.Size(552, 682);
            this.flpTest.TabIndex = 0;
            this.flpTest.WrapContents = false;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(526, 46);
            this.integrationUserControl.TabIndex = 0;
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Size = new System.Drawing.Size(526, 75);
            this.parameterUserControl.TabIndex = 1;
            // 
            // terminalListUserControl
            // 
            this.terminalListUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.terminalListUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalListUserControl.Name = "terminalListUserControl";
            this.terminalListUserControl.Size = new System.Drawing.Size(526, 290);
            this.terminalListUserControl.TabIndex = 2;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(526, 55);
            this.userOffsetUserControl.TabIndex = 3;
            // 
            // limitRatioUserControl
            // 
            this.limitRatioUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.limitRatioUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitRatioUserControl.Name = "limitRatioUserControl";
            this.limitRatioUserControl.Size = new System.Drawing.Size(526, 100);
            this.limitRatioUserControl.TabIndex = 4;
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(526, 68);
            this.compensationAnyUserControl.TabIndex = 5;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnMeasure);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 682);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(552, 40);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(352, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(416, 6);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 1;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(480, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmTest11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 722);
            this.Controls.Add(this.flpTest);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest11";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest11";
            this.Load += new System.EventHandler(this.frmTest11_Load);
            this.flpTest.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpTest;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private BranoRex.UserControl.TerminalListUserControl terminalListUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.LimitRatioUserControl limitRatioUserControl;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnMeasure;
        private System.Windows.Forms.Button btnCancel;
    }
}
