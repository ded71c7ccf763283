namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmTest21ParamAndTerminal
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
            this.terminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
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
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(1, 112);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(526, 93);
            this.terminalHighAndLowUserControl.TabIndex = 1;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // frmTest21ParamAndTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 210);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "frmTest21ParamAndTerminal";
            this.Text = "frmTest21ParamAndTerminal";
            this.Load += new System.EventHandler(this.frmTest21ParamAndTerminal_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
    }
}
