namespace BranoRex.Menu.Program
{
    partial class frmProgramOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgramOption));
            this.gbHeader = new System.Windows.Forms.GroupBox();
            this.chkOperatorNumbering = new System.Windows.Forms.CheckBox();
            this.chkBatchNumbering = new System.Windows.Forms.CheckBox();
            this.chkSerialNumbering = new System.Windows.Forms.CheckBox();
            this.chkStopOnFail = new System.Windows.Forms.CheckBox();
            this.chkDateAndTime = new System.Windows.Forms.CheckBox();
            this.chkSendResults = new System.Windows.Forms.CheckBox();
            this.chkSendRetryResults = new System.Windows.Forms.CheckBox();
            this.chkALCError = new System.Windows.Forms.CheckBox();
            this.lblResultsPrinting = new System.Windows.Forms.Label();
            this.cmbResultsPrinting = new System.Windows.Forms.ComboBox();
            this.lblKelvinPreCheckUp = new System.Windows.Forms.Label();
            this.cmbKelvinPreCheckUp = new System.Windows.Forms.ComboBox();
            this.gbAql = new System.Windows.Forms.GroupBox();
            this.chkAqlEnable = new System.Windows.Forms.CheckBox();
            this.chkAqlNumber = new System.Windows.Forms.CheckBox();
            this.nudAqlNumber = new System.Windows.Forms.NumericUpDown();
            this.chkAqlPercent = new System.Windows.Forms.CheckBox();
            this.nudAqlPercent = new System.Windows.Forms.NumericUpDown();
            this.gbFixture = new System.Windows.Forms.GroupBox();
            this.lblFixtureId = new System.Windows.Forms.Label();
            this.txtFixtureId = new System.Windows.Forms.TextBox();
            this.lblRunAuditEvery = new System.Windows.Forms.Label();
            this.nudRunAuditEvery = new System.Windows.Forms.NumericUpDown();
            this.gbCustomText = new System.Windows.Forms.GroupBox();
            this.chkDisplayTextOnAT = new System.Windows.Forms.CheckBox();
            this.txtCustomText = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbHeader.SuspendLayout();
            this.gbAql.SuspendLayout();
            this.gbFixture.SuspendLayout();
            this.gbCustomText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAqlNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAqlPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRunAuditEvery)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.Controls.Add(this.cmbKelvinPreCheckUp);
            this.gbHeader.Controls.Add(this.lblKelvinPreCheckUp);
            this.gbHeader.Controls.Add(this.cmbResultsPrinting);
            this.gbHeader.Controls.Add(this.lblResultsPrinting);
            this.gbHeader.Controls.Add(this.chkALCError);
            this.gbHeader.Controls.Add(this.chkSendRetryResults);
            this.gbHeader.Controls.Add(this.chkSendResults);
            this.gbHeader.Controls.Add(this.chkDateAndTime);
            this.gbHeader.Controls.Add(this.chkStopOnFail);
            this.gbHeader.Controls.Add(this.chkSerialNumbering);
            this.gbHeader.Controls.Add(this.chkBatchNumbering);
            this.gbHeader.Controls.Add(this.chkOperatorNumbering);
            this.gbHeader.Location = new System.Drawing.Point(12, 12);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new System.Drawing.Size(300, 270);
            this.gbHeader.TabIndex = 0;
            this.gbHeader.TabStop = false;
            this.gbHeader.Text = "Header";
            // 
            // chkOperatorNumbering
            // 
            this.chkOperatorNumbering.AutoSize = true;
            this.chkOperatorNumbering.Location = new System.Drawing.Point(15, 20);
            this.chkOperatorNumbering.Name = "chkOperatorNumbering";
            this.chkOperatorNumbering.Size = new System.Drawing.Size(180, 17);
            this.chkOperatorNumbering.TabIndex = 1;
            this.chkOperatorNumbering.Text = "Operator Numbering";
            this.chkOperatorNumbering.UseVisualStyleBackColor = true;
            // 
            // chkBatchNumbering
            // 
            this.chkBatchNumbering.AutoSize = true;
            this.chkBatchNumbering.Location = new System.Drawing.Point(15, 43);
            this.chkBatchNumbering.Name = "chkBatchNumbering";
            this.chkBatchNumbering.Size = new System.Drawing.Size(180, 17);
            this.chkBatchNumbering.TabIndex = 2;
            this.chkBatchNumbering.Text = "Batch Numbering";
            this.chkBatchNumbering.UseVisualStyleBackColor = true;
            // 
            // chkSerialNumbering
            // 
            this.chkSerialNumbering.AutoSize = true;
            this.chkSerialNumbering.Location = new System.Drawing.Point(15, 66);
            this.chkSerialNumbering.Name = "chkSerialNumbering";
            this.chkSerialNumbering.Size = new System.Drawing.Size(180, 17);
            this.chkSerialNumbering.TabIndex = 3;
            this.chkSerialNumbering.Text = "Serial Numbering";
            this.chkSerialNumbering.UseVisualStyleBackColor = true;
            // 
            // chkStopOnFail
            // 
            this.chkStopOnFail.AutoSize = true;
            this.chkStopOnFail.Location = new System.Drawing.Point(15, 89);
            this.chkStopOnFail.Name = "chkStopOnFail";
            this.chkStopOnFail.Size = new System.Drawing.Size(180, 17);
            this.chkStopOnFail.TabIndex = 4;
            this.chkStopOnFail.Text = "Stop On Fail";
            this.chkStopOnFail.UseVisualStyleBackColor = true;
            // 
            // chkDateAndTime
            // 
            this.chkDateAndTime.AutoSize = true;
            this.chkDateAndTime.Location = new System.Drawing.Point(15, 112);
            this.chkDateAndTime.Name = "chkDateAndTime";
            this.chkDateAndTime.Size = new System.Drawing.Size(180, 17);
            this.chkDateAndTime.TabIndex = 5;
            this.chkDateAndTime.Text = "Date And Time On Reports";
            this.chkDateAndTime.UseVisualStyleBackColor = true;
            // 
            // chkSendResults
            // 
            this.chkSendResults.AutoSize = true;
            this.chkSendResults.Location = new System.Drawing.Point(15, 135);
            this.chkSendResults.Name = "chkSendResults";
            this.chkSendResults.Size = new System.Drawing.Size(180, 17);
            this.chkSendResults.TabIndex = 6;
            this.chkSendResults.Text = "Send Results To Server";
            this.chkSendResults.UseVisualStyleBackColor = true;
            // 
            // chkSendRetryResults
            // 
            this.chkSendRetryResults.AutoSize = true;
            this.chkSendRetryResults.Location = new System.Drawing.Point(15, 158);
            this.chkSendRetryResults.Name = "chkSendRetryResults";
            this.chkSendRetryResults.Size = new System.Drawing.Size(180, 17);
            this.chkSendRetryResults.TabIndex = 7;
            this.chkSendRetryResults.Text = "Send Retry Results To Server";
            this.chkSendRetryResults.UseVisualStyleBackColor = true;
            // 
            // chkALCError
            // 
            this.chkALCError.AutoSize = true;
            this.chkALCError.Location = new System.Drawing.Point(15, 181);
            this.chkALCError.Name = "chkALCError";
            this.chkALCError.Size = new System.Drawing.Size(180, 17);
            this.chkALCError.TabIndex = 8;
            this.chkALCError.Text = "ALC Error";
            this.chkALCError.UseVisualStyleBackColor = true;
            // 
            // lblResultsPrinting
            // 
            this.lblResultsPrinting.AutoSize = true;
            this.lblResultsPrinting.Location = new System.Drawing.Point(15, 210);
            this.lblResultsPrinting.Name = "lblResultsPrinting";
            this.lblResultsPrinting.Size = new System.Drawing.Size(85, 13);
            this.lblResultsPrinting.TabIndex = 9;
            this.lblResultsPrinting.Text = "Results Printing";
            // 
            // cmbResultsPrinting
            // 
            this.cmbResultsPrinting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResultsPrinting.FormattingEnabled = true;
            this.cmbResultsPrinting.Items.AddRange(new object[] {
            "No",
            "Yes",
            "Parts Failed"});
            this.cmbResultsPrinting.Location = new System.Drawing.Point(150, 207);
            this.cmbResultsPrinting.Name = "cmbResultsPrinting";
            this.cmbResultsPrinting.Size = new System.Drawing.Size(135, 21);
            this.cmbResultsPrinting.TabIndex = 10;
            // 
            // lblKelvinPreCheckUp
            // 
            this.lblKelvinPreCheckUp.AutoSize = true;
            this.lblKelvinPreCheckUp.Location = new System.Drawing.Point(15, 239);
            this.lblKelvinPreCheckUp.Name = "lblKelvinPreCheckUp";
            this.lblKelvinPreCheckUp.Size = new System.Drawing.Size(87, 13);
            this.lblKelvinPreCheckUp.TabIndex = 11;
            this.lblKelvinPreCheckUp.Text = "Kelvin Pre-Check";
            // 
            // cmbKelvinPreCheckUp
            // 
            this.cmbKelvinPreCheckUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKelvinPreCheckUp.FormattingEnabled = true;
            this.cmbKelvinPreCheckUp.Items.AddRange(new object[] {
            "Off",
            "Diagnostics",
            "Full"});
            this.cmbKelvinPreCheckUp.Location = new System.Drawing.Point(150, 236);
            this.cmbKelvinPreCheckUp.Name = "cmbKelvinPreCheckUp";
            this.cmbKelvinPreCheckUp.Size = new System.Drawing.Size(135, 21);
            this.cmbKelvinPreCheckUp.TabIndex = 12;
            // 
            // gbAql
            // 
            this.gbAql.Controls.Add(this.nudAqlPercent);
            this.gbAql.Controls.Add(this.chkAqlPercent);
            this.gbAql.Controls.Add(this.nudAqlNumber);
            this.gbAql.Controls.Add(this.chkAqlNumber);
            this.gbAql.Controls.Add(this.chkAqlEnable);
            this.gbAql.Location = new System.Drawing.Point(320, 12);
            this.gbAql.Name = "gbAql";
            this.gbAql.Size = new System.Drawing.Size(260, 105);
            this.gbAql.TabIndex = 13;
            this.gbAql.TabStop = false;
            this.gbAql.Text = "AQL";
            // 
            // chkAqlEnable
            // 
            this.chkAqlEnable.AutoSize = true;
            this.chkAqlEnable.Location = new System.Drawing.Point(15, 20);
            this.chkAqlEnable.Name = "chkAqlEnable";
            this.chkAqlEnable.Size = new System.Drawing.Size(80, 17);
            this.chkAqlEnable.TabIndex = 14;
            this.chkAqlEnable.Text = "Enable AQL";
            this.chkAqlEnable.UseVisualStyleBackColor = true;
            this.chkAqlEnable.CheckedChanged += new System.EventHandler(this.chkAql_CheckedChanged);
            // 
            // chkAqlNumber
            // 
            this.chkAqlNumber.AutoSize = true;
            this.chkAqlNumber.Location = new System.Drawing.Point(15, 47);
            this.chkAqlNumber.Name = "chkAqlNumber";
            this.chkAqlNumber.Size = new System.Drawing.Size(101, 17);
            this.chkAqlNumber.TabIndex = 15;
            this.chkAqlNumber.Text = "Number Of Parts";
            this.chkAqlNumber.UseVisualStyleBackColor = true;
            this.chkAqlNumber.CheckedChanged += new System.EventHandler(this.chkAql_CheckedChanged);
            // 
            // nudAqlNumber
            // 
            this.nudAqlNumber.Location = new System.Drawing.Point(170, 45);
            this.nudAqlNumber.Name = "nudAqlNumber";
            this.nudAqlNumber.Size = new System.Drawing.Size(75, 20);
            this.nudAqlNumber.TabIndex = 16;
            this.nudAqlNumber.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // chkAqlPercent
            // 
            this.chkAqlPercent.AutoSize = true;
            this.chkAqlPercent.Location = new System.Drawing.Point(15, 74);
            this.chkAqlPercent.Name = "chkAqlPercent";
            this.chkAqlPercent.Size = new System.Drawing.Size(118, 17);
            this.chkAqlPercent.TabIndex = 17;
            this.chkAqlPercent.Text = "Percentage Of Parts";
            this.chkAqlPercent.UseVisualStyleBackColor = true;
            this.chkAqlPercent.CheckedChanged += new System.EventHandler(this.chkAql_CheckedChanged);
            // 
            // nudAqlPercent
            // 
            this.nudAqlPercent.Location = new System.Drawing.Point(170, 72);
            this.nudAqlPercent.Name = "nudAqlPercent";
            this.nudAqlPercent.Size = new System.Drawing.Size(75, 20);
            this.nudAqlPercent.TabIndex = 18;
            this.nudAqlPercent.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // gbFixture
            // 
            this.gbFixture.Controls.Add(this.nudRunAuditEvery);
            this.gbFixture.Controls.Add(this.lblRunAuditEvery);
            this.gbFixture.Controls.Add(this.txtFixtureId);
            this.gbFixture.Controls.Add(this.lblFixtureId);
            this.gbFixture.Location = new System.Drawing.Point(320, 123);
            this.gbFixture.Name = "gbFixture";
            this.gbFixture.Size = new System.Drawing.Size(260, 80);
            this.gbFixture.TabIndex = 19;
            this.gbFixture.TabStop = false;
            this.gbFixture.Text = "Fixture / Audit";
            // 
            // lblFixtureId
            // 
            this.lblFixtureId.AutoSize = true;
            this.lblFixtureId.Location = new System.Drawing.Point(15, 24);
            this.lblFixtureId.Name = "lblFixtureId";
            this.lblFixtureId.Size = new System.Drawing.Size(55, 13);
            this.lblFixtureId.TabIndex = 20;
            this.lblFixtureId.Text = "Fixture ID";
            // 
            // txtFixtureId
            // 
            this.txtFixtureId.Location = new System.Drawing.Point(120, 21);
            this.txtFixtureId.Name = "txtFixtureId";
            this.txtFixtureId.Size = new System.Drawing.Size(125, 20);
            this.txtFixtureId.TabIndex = 21;
            // 
            // lblRunAuditEvery
            // 
            this.lblRunAuditEvery.AutoSize = true;
            this.lblRunAuditEvery.Location = new System.Drawing.Point(15, 51);
            this.lblRunAuditEvery.Name = "lblRunAuditEvery";
            this.lblRunAuditEvery.Size = new System.Drawing.Size(140, 13);
            this.lblRunAuditEvery.TabIndex = 22;
            this.lblRunAuditEvery.Text = "Program Runs Between Audit";
            // 
            // nudRunAuditEvery
            // 
            this.nudRunAuditEvery.Location = new System.Drawing.Point(170, 49);
            this.nudRunAuditEvery.Name = "nudRunAuditEvery";
            this.nudRunAuditEvery.Size = new System.Drawing.Size(75, 20);
            this.nudRunAuditEvery.TabIndex = 23;
            this.nudRunAuditEvery.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // gbCustomText
            // 
            this.gbCustomText.Controls.Add(this.txtCustomText);
            this.gbCustomText.Controls.Add(this.chkDisplayTextOnAT);
            this.gbCustomText.Location = new System.Drawing.Point(12, 288);
            this.gbCustomText.Name = "gbCustomText";
            this.gbCustomText.Size = new System.Drawing.Size(568, 140);
            this.gbCustomText.TabIndex = 24;
            this.gbCustomText.TabStop = false;
            this.gbCustomText.Text = "Custom Text";
            // 
            // chkDisplayTextOnAT
            // 
            this.chkDisplayTextOnAT.AutoSize = true;
            this.chkDisplayTextOnAT.Location = new System.Drawing.Point(15, 20);
            this.chkDisplayTextOnAT.Name = "chkDisplayTextOnAT";
            this.chkDisplayTextOnAT.Size = new System.Drawing.Size(117, 17);
            this.chkDisplayTextOnAT.TabIndex = 25;
            this.chkDisplayTextOnAT.Text = "Display Text On AT";
            this.chkDisplayTextOnAT.UseVisualStyleBackColor = true;
            // 
            // txtCustomText
            // 
            this.txtCustomText.Location = new System.Drawing.Point(15, 43);
            this.txtCustomText.Name = "txtCustomText";
            this.txtCustomText.Size = new System.Drawing.Size(538, 88);
            this.txtCustomText.TabIndex = 26;
            this.txtCustomText.Multiline = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(424, 440);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(505, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmProgramOption
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 475);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbCustomText);
            this.Controls.Add(this.gbFixture);
            this.Controls.Add(this.gbAql);
            this.Controls.Add(this.gbHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgramOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program Options";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.gbAql.ResumeLayout(false);
            this.gbAql.PerformLayout();
            this.gbFixture.ResumeLayout(false);
            this.gbFixture.PerformLayout();
            this.gbCustomText.ResumeLayout(false);
            this.gbCustomText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAqlNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAqlPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRunAuditEvery)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbHeader;
        private System.Windows.Forms.CheckBox chkOperatorNumbering;
        private System.Windows.Forms.CheckBox chkBatchNumbering;
        private System.Windows.Forms.CheckBox chkSerialNumbering;
        private System.Windows.Forms.CheckBox chkStopOnFail;
        private System.Windows.Forms.CheckBox chkDateAndTime;
        private System.Windows.Forms.CheckBox chkSendResults;
        private System.Windows.Forms.CheckBox chkSendRetryResults;
        private System.Windows.Forms.CheckBox chkALCError;
        private System.Windows.Forms.Label lblResultsPrinting;
        private System.Windows.Forms.ComboBox cmbResultsPrinting;
        private System.Windows.Forms.Label lblKelvinPreCheckUp;
        private System.Windows.Forms.ComboBox cmbKelvinPreCheckUp;
        private System.Windows.Forms.GroupBox gbAql;
        private System.Windows.Forms.CheckBox chkAqlEnable;
        private System.Windows.Forms.CheckBox chkAqlNumber;
        private System.Windows.Forms.NumericUpDown nudAqlNumber;
        private System.Windows.Forms.CheckBox chkAqlPercent;
        private System.Windows.Forms.NumericUpDown nudAqlPercent;
        private System.Windows.Forms.GroupBox gbFixture;
        private System.Windows.Forms.Label lblFixtureId;
        private System.Windows.Forms.TextBox txtFixtureId;
        private System.Windows.Forms.Label lblRunAuditEvery;
        private System.Windows.Forms.NumericUpDown nudRunAuditEvery;
        private System.Windows.Forms.GroupBox gbCustomText;
        private System.Windows.Forms.CheckBox chkDisplayTextOnAT;
        private System.Windows.Forms.TextBox txtCustomText;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
