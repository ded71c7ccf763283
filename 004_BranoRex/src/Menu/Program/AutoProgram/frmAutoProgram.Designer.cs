namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmAutoProgram
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbSelectPartType = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxPartType = new System.Windows.Forms.ComboBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.gbInputWindingSelection = new System.Windows.Forms.GroupBox();
            this.pnlInputWindingSelection = new System.Windows.Forms.Panel();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.gbStressTestConfiguration = new System.Windows.Forms.GroupBox();
            this.pnlHpacHpdc = new System.Windows.Forms.Panel();
            this.gbSelectHipot = new System.Windows.Forms.GroupBox();
            this.rbtnHPAC = new System.Windows.Forms.RadioButton();
            this.rbtnHPDC = new System.Windows.Forms.RadioButton();
            this.gbShortCircuitCompensation = new System.Windows.Forms.GroupBox();
            this.richTextBox6 = new System.Windows.Forms.RichTextBox();
            this.gbOpenCircuitCompensation = new System.Windows.Forms.GroupBox();
            this.richTextBox8 = new System.Windows.Forms.RichTextBox();
            this.gbProgramExecution = new System.Windows.Forms.GroupBox();
            this.richTextBox7 = new System.Windows.Forms.RichTextBox();
            this.gbMessage = new System.Windows.Forms.GroupBox();
            this.tlpMessage = new System.Windows.Forms.TableLayoutPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOKMsg = new System.Windows.Forms.Button();
            this.gbRetryMsg = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRetryMsg = new System.Windows.Forms.Label();
            this.btnRetry_RC = new System.Windows.Forms.Button();
            this.btnCancel_RC = new System.Windows.Forms.Button();
            this.gbProgressBar = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tlpMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.gbSelectPartType.SuspendLayout();
            this.gbInputWindingSelection.SuspendLayout();
            this.gbStressTestConfiguration.SuspendLayout();
            this.gbSelectHipot.SuspendLayout();
            this.gbShortCircuitCompensation.SuspendLayout();
            this.gbOpenCircuitCompensation.SuspendLayout();
            this.gbProgramExecution.SuspendLayout();
            this.gbMessage.SuspendLayout();
            this.tlpMessage.SuspendLayout();
            this.gbRetryMsg.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbProgressBar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpMain.Controls.Add(this.panelMain, 0, 0);
            this.tlpMain.Controls.Add(this.btnBack, 1, 1);
            this.tlpMain.Controls.Add(this.btnSkip, 2, 1);
            this.tlpMain.Controls.Add(this.btnOK, 3, 1);
            this.tlpMain.SetColumnSpan(this.panelMain, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.Size = new System.Drawing.Size(624, 441);
            this.tlpMain.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.gbSelectPartType);
            this.panelMain.Controls.Add(this.gbInputWindingSelection);
            this.panelMain.Controls.Add(this.gbStressTestConfiguration);
            this.panelMain.Controls.Add(this.gbShortCircuitCompensation);
            this.panelMain.Controls.Add(this.gbOpenCircuitCompensation);
            this.panelMain.Controls.Add(this.gbProgramExecution);
            this.panelMain.Controls.Add(this.gbMessage);
            this.panelMain.Controls.Add(this.gbRetryMsg);
            this.panelMain.Controls.Add(this.gbProgressBar);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.TabIndex = 2;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Enabled = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbSelectPartType
            // 
            this.gbSelectPartType.Controls.Add(this.txtMsg);
            this.gbSelectPartType.Controls.Add(this.cbxPartType);
            this.gbSelectPartType.Controls.Add(this.label2);
            this.gbSelectPartType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSelectPartType.Name = "gbSelectPartType";
            this.gbSelectPartType.TabStop = false;
            this.gbSelectPartType.Text = "Select Part Type";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 30);
            this.label2.Name = "label2";
            this.label2.Text = "Part type:";
            // 
            // cbxPartType
            // 
            this.cbxPartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPartType.Location = new System.Drawing.Point(90, 26);
            this.cbxPartType.Name = "cbxPartType";
            this.cbxPartType.Size = new System.Drawing.Size(300, 21);
            this.cbxPartType.TabIndex = 0;
            this.cbxPartType.SelectedIndexChanged += new System.EventHandler(this.cbxPartType_SelectedIndexChanged);
            // 
            // txtMsg
            // 
            this.txtMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMsg.Location = new System.Drawing.Point(15, 60);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(570, 320);
            this.txtMsg.TabStop = false;
            // 
            // gbInputWindingSelection
            // 
            this.gbInputWindingSelection.Controls.Add(this.pnlInputWindingSelection);
            this.gbInputWindingSelection.Controls.Add(this.richTextBox2);
            this.gbInputWindingSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInputWindingSelection.Name = "gbInputWindingSelection";
            this.gbInputWindingSelection.TabStop = false;
            this.gbInputWindingSelection.Text = "Input Winding Selection";
            this.gbInputWindingSelection.Visible = false;
            // 
            // pnlInputWindingSelection
            // 
            this.pnlInputWindingSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInputWindingSelection.Name = "pnlInputWindingSelection";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.TabStop = false;
            this.richTextBox2.Text = "Set the input winding and the signal that energises it.";
            this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox2.Height = 40;
            // 
            // gbStressTestConfiguration
            // 
            this.gbStressTestConfiguration.Controls.Add(this.pnlHpacHpdc);
            this.gbStressTestConfiguration.Controls.Add(this.gbSelectHipot);
            this.gbStressTestConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStressTestConfiguration.Name = "gbStressTestConfiguration";
            this.gbStressTestConfiguration.TabStop = false;
            this.gbStressTestConfiguration.Text = "Stress Test Configuration";
            this.gbStressTestConfiguration.Visible = false;
            // 
            // pnlHpacHpdc
            // 
            this.pnlHpacHpdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHpacHpdc.Name = "pnlHpacHpdc";
            // 
            // gbSelectHipot
            // 
            this.gbSelectHipot.Controls.Add(this.rbtnHPDC);
            this.gbSelectHipot.Controls.Add(this.rbtnHPAC);
            this.gbSelectHipot.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSelectHipot.Height = 50;
            this.gbSelectHipot.Name = "gbSelectHipot";
            this.gbSelectHipot.TabStop = false;
            this.gbSelectHipot.Text = "Hipot";
            // 
            // rbtnHPAC
            // 
            this.rbtnHPAC.AutoSize = true;
            this.rbtnHPAC.Location = new System.Drawing.Point(15, 20);
            this.rbtnHPAC.Name = "rbtnHPAC";
            this.rbtnHPAC.TabIndex = 0;
            this.rbtnHPAC.Text = "HPAC";
            this.rbtnHPAC.UseVisualStyleBackColor = true;
            this.rbtnHPAC.CheckedChanged += new System.EventHandler(this.rbtnHPAC_CheckedChanged);
            // 
            // rbtnHPDC
            // 
            this.rbtnHPDC.AutoSize = true;
            this.rbtnHPDC.Location = new System.Drawing.Point(120, 20);
            this.rbtnHPDC.Name = "rbtnHPDC";
            this.rbtnHPDC.TabIndex = 1;
            this.rbtnHPDC.Text = "HPDC";
            this.rbtnHPDC.UseVisualStyleBackColor = true;
            this.rbtnHPDC.CheckedChanged += new System.EventHandler(this.rbtnHPDC_CheckedChanged);
            // 
            // gbShortCircuitCompensation
            // 
            this.gbShortCircuitCompensation.Controls.Add(this.richTextBox6);
            this.gbShortCircuitCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbShortCircuitCompensation.Name = "gbShortCircuitCompensation";
            this.gbShortCircuitCompensation.TabStop = false;
            this.gbShortCircuitCompensation.Text = "Short Circuit Compensation";
            this.gbShortCircuitCompensation.Visible = false;
            // 
            // richTextBox6
            // 
            this.richTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.ReadOnly = true;
            this.richTextBox6.TabStop = false;
            this.richTextBox6.Text = "Fit the short circuit to the fixture and press OK. The tests are generated from measurements on the part, downloaded to the tester and the fixture is compensated.";
            // 
            // gbOpenCircuitCompensation
            // 
            this.gbOpenCircuitCompensation.Controls.Add(this.richTextBox8);
            this.gbOpenCircuitCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOpenCircuitCompensation.Name = "gbOpenCircuitCompensation";
            this.gbOpenCircuitCompensation.TabStop = false;
            this.gbOpenCircuitCompensation.Text = "Open Circuit Compensation";
            this.gbOpenCircuitCompensation.Visible = false;
            // 
            // richTextBox8
            // 
            this.richTextBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox8.Name = "richTextBox8";
            this.richTextBox8.ReadOnly = true;
            this.richTextBox8.TabStop = false;
            this.richTextBox8.Text = "Leave the fixture open and press OK to compensate it, or Skip to go on without the open circuit compensation.";
            // 
            // gbProgramExecution
            // 
            this.gbProgramExecution.Controls.Add(this.richTextBox7);
            this.gbProgramExecution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProgramExecution.Name = "gbProgramExecution";
            this.gbProgramExecution.TabStop = false;
            this.gbProgramExecution.Text = "Program Execution";
            this.gbProgramExecution.Visible = false;
            // 
            // richTextBox7
            // 
            this.richTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox7.Name = "richTextBox7";
            this.richTextBox7.ReadOnly = true;
            this.richTextBox7.TabStop = false;
            this.richTextBox7.Text = "Fit the part and press OK. The program runs and each test gets its limits from the value measured on the part.";
            // 
            // gbMessage
            // 
            this.gbMessage.Controls.Add(this.tlpMessage);
            this.gbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMessage.Name = "gbMessage";
            this.gbMessage.TabStop = false;
            this.gbMessage.Text = "Message";
            this.gbMessage.Visible = false;
            // 
            // tlpMessage
            // 
            this.tlpMessage.ColumnCount = 2;
            this.tlpMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpMessage.Controls.Add(this.lblMessage, 0, 0);
            this.tlpMessage.Controls.Add(this.btnOKMsg, 1, 1);
            this.tlpMessage.SetColumnSpan(this.lblMessage, 2);
            this.tlpMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMessage.Name = "tlpMessage";
            this.tlpMessage.RowCount = 2;
            this.tlpMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOKMsg
            // 
            this.btnOKMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOKMsg.Name = "btnOKMsg";
            this.btnOKMsg.Text = "OK";
            this.btnOKMsg.UseVisualStyleBackColor = true;
            this.btnOKMsg.Click += new System.EventHandler(this.btnOKMsg_Click);
            // 
            // gbRetryMsg
            // 
            this.gbRetryMsg.Controls.Add(this.tableLayoutPanel2);
            this.gbRetryMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRetryMsg.Name = "gbRetryMsg";
            this.gbRetryMsg.TabStop = false;
            this.gbRetryMsg.Text = "Message";
            this.gbRetryMsg.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.Controls.Add(this.lblRetryMsg, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRetry_RC, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel_RC, 2, 1);
            this.tableLayoutPanel2.SetColumnSpan(this.lblRetryMsg, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            // 
            // lblRetryMsg
            // 
            this.lblRetryMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRetryMsg.Name = "lblRetryMsg";
            this.lblRetryMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRetry_RC
            // 
            this.btnRetry_RC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRetry_RC.Name = "btnRetry_RC";
            this.btnRetry_RC.Text = "Retry";
            this.btnRetry_RC.UseVisualStyleBackColor = true;
            this.btnRetry_RC.Click += new System.EventHandler(this.btnRetry_RC_Click);
            // 
            // btnCancel_RC
            // 
            this.btnCancel_RC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel_RC.Name = "btnCancel_RC";
            this.btnCancel_RC.Text = "Cancel";
            this.btnCancel_RC.UseVisualStyleBackColor = true;
            this.btnCancel_RC.Click += new System.EventHandler(this.btnCancel_RC_Click);
            // 
            // gbProgressBar
            // 
            this.gbProgressBar.Controls.Add(this.tableLayoutPanel1);
            this.gbProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProgressBar.Name = "gbProgressBar";
            this.gbProgressBar.TabStop = false;
            this.gbProgressBar.Text = "Please wait";
            this.gbProgressBar.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "Working with the tester...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // frmAutoProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Auto Program";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbProgressBar.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.gbRetryMsg.ResumeLayout(false);
            this.tlpMessage.ResumeLayout(false);
            this.gbMessage.ResumeLayout(false);
            this.gbProgramExecution.ResumeLayout(false);
            this.gbOpenCircuitCompensation.ResumeLayout(false);
            this.gbShortCircuitCompensation.ResumeLayout(false);
            this.gbSelectHipot.ResumeLayout(false);
            this.gbStressTestConfiguration.ResumeLayout(false);
            this.gbInputWindingSelection.ResumeLayout(false);
            this.gbSelectPartType.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
