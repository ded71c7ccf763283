namespace BranoRex.Menu.Part
{
    partial class BatchView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchView));
            this.dgvBatchView = new System.Windows.Forms.DataGridView();
            this.colFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFixture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperatorNumbering = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBatchNumbering = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerialNumbering = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStopOnFail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResultsPrinting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateAndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSendResults = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSendRetryResults = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAqlNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAqlPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colALCError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKelvinPreCheckUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRunAuditEvery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExternalSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplayTextOnAT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBatchView
            // 
            this.dgvBatchView.AllowUserToAddRows = false;
            this.dgvBatchView.AllowUserToDeleteRows = false;
            this.dgvBatchView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBatchView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFile,
            this.colPart,
            this.colFixture,
            this.colOperatorNumbering,
            this.colBatchNumbering,
            this.colSerialNumbering,
            this.colStopOnFail,
            this.colResultsPrinting,
            this.colDateAndTime,
            this.colSendResults,
            this.colSendRetryResults,
            this.colAqlNumber,
            this.colAqlPercent,
            this.colALCError,
            this.colKelvinPreCheckUp,
            this.colRunAuditEvery,
            this.colExternalSource,
            this.colDisplayTextOnAT});
            this.dgvBatchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchView.Location = new System.Drawing.Point(0, 0);
            this.dgvBatchView.Name = "dgvBatchView";
            this.dgvBatchView.ReadOnly = true;
            this.dgvBatchView.RowHeadersVisible = false;
            this.dgvBatchView.Size = new System.Drawing.Size(884, 411);
            this.dgvBatchView.TabIndex = 0;
            // 
            // colFile
            // 
            this.colFile.HeaderText = "File";
            this.colFile.Name = "colFile";
            this.colFile.ReadOnly = true;
            // 
            // colPart
            // 
            this.colPart.HeaderText = "Part";
            this.colPart.Name = "colPart";
            this.colPart.ReadOnly = true;
            // 
            // colFixture
            // 
            this.colFixture.HeaderText = "Fixture";
            this.colFixture.Name = "colFixture";
            this.colFixture.ReadOnly = true;
            // 
            // colOperatorNumbering
            // 
            this.colOperatorNumbering.HeaderText = "Operator Numbering";
            this.colOperatorNumbering.Name = "colOperatorNumbering";
            this.colOperatorNumbering.ReadOnly = true;
            // 
            // colBatchNumbering
            // 
            this.colBatchNumbering.HeaderText = "Batch Numbering";
            this.colBatchNumbering.Name = "colBatchNumbering";
            this.colBatchNumbering.ReadOnly = true;
            // 
            // colSerialNumbering
            // 
            this.colSerialNumbering.HeaderText = "Serial Numbering";
            this.colSerialNumbering.Name = "colSerialNumbering";
            this.colSerialNumbering.ReadOnly = true;
            // 
            // colStopOnFail
            // 
            this.colStopOnFail.HeaderText = "Stop On Fail";
            this.colStopOnFail.Name = "colStopOnFail";
            this.colStopOnFail.ReadOnly = true;
            // 
            // colResultsPrinting
            // 
            this.colResultsPrinting.HeaderText = "Results Printing";
            this.colResultsPrinting.Name = "colResultsPrinting";
            this.colResultsPrinting.ReadOnly = true;
            // 
            // colDateAndTime
            // 
            this.colDateAndTime.HeaderText = "Date And Time On Reports";
            this.colDateAndTime.Name = "colDateAndTime";
            this.colDateAndTime.ReadOnly = true;
            // 
            // colSendResults
            // 
            this.colSendResults.HeaderText = "Send Results To Server";
            this.colSendResults.Name = "colSendResults";
            this.colSendResults.ReadOnly = true;
            // 
            // colSendRetryResults
            // 
            this.colSendRetryResults.HeaderText = "Send Retry Results To Server";
            this.colSendRetryResults.Name = "colSendRetryResults";
            this.colSendRetryResults.ReadOnly = true;
            // 
            // colAqlNumber
            // 
            this.colAqlNumber.HeaderText = "AQL Number Of Parts";
            this.colAqlNumber.Name = "colAqlNumber";
            this.colAqlNumber.ReadOnly = true;
            // 
            // colAqlPercent
            // 
            this.colAqlPercent.HeaderText = "AQL Percentage Of Parts";
            this.colAqlPercent.Name = "colAqlPercent";
            this.colAqlPercent.ReadOnly = true;
            // 
            // colALCError
            // 
            this.colALCError.HeaderText = "ALC Error";
            this.colALCError.Name = "colALCError";
            this.colALCError.ReadOnly = true;
            // 
            // colKelvinPreCheckUp
            // 
            this.colKelvinPreCheckUp.HeaderText = "Kelvin Pre-Check";
            this.colKelvinPreCheckUp.Name = "colKelvinPreCheckUp";
            this.colKelvinPreCheckUp.ReadOnly = true;
            // 
            // colRunAuditEvery
            // 
            this.colRunAuditEvery.HeaderText = "Program Runs Between Audit";
            this.colRunAuditEvery.Name = "colRunAuditEvery";
            this.colRunAuditEvery.ReadOnly = true;
            // 
            // colExternalSource
            // 
            this.colExternalSource.HeaderText = "External Source";
            this.colExternalSource.Name = "colExternalSource";
            this.colExternalSource.ReadOnly = true;
            // 
            // colDisplayTextOnAT
            // 
            this.colDisplayTextOnAT.HeaderText = "Display Text On AT";
            this.colDisplayTextOnAT.Name = "colDisplayTextOnAT";
            this.colDisplayTextOnAT.ReadOnly = true;
            // 
            // BatchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 411);
            this.Controls.Add(this.dgvBatchView);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BatchView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program Options Batch View";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvBatchView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFixture;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperatorNumbering;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBatchNumbering;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerialNumbering;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStopOnFail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResultsPrinting;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateAndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSendResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSendRetryResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAqlNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAqlPercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colALCError;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKelvinPreCheckUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRunAuditEvery;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExternalSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayTextOnAT;
    }
}
