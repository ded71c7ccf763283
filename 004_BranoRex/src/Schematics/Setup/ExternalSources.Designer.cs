namespace BranoRex.Schematics.Setup
{
    partial class ExternalSources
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalSources));
            this.lbExternalSources = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSourceType = new System.Windows.Forms.GroupBox();
            this.cmbACSourceModel = new System.Windows.Forms.ComboBox();
            this.txtBaseType2 = new System.Windows.Forms.TextBox();
            this.lblATOutput = new System.Windows.Forms.Label();
            this.chkDCCoupled = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lblPriSec = new System.Windows.Forms.Label();
            this.lblRatioPriSec = new System.Windows.Forms.Label();
            this.txtSec = new System.Windows.Forms.TextBox();
            this.txtPri = new System.Windows.Forms.TextBox();
            this.lblCurrentSense = new System.Windows.Forms.Label();
            this.cmbCurrentSensing = new System.Windows.Forms.ComboBox();
            this.lblBaseSelectType = new System.Windows.Forms.Label();
            this.txtBaseType1 = new System.Windows.Forms.TextBox();
            this.lblBaseType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.txtSourceType = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbSourceType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbExternalSources
            // 
            this.lbExternalSources.FormattingEnabled = true;
            this.lbExternalSources.Location = new System.Drawing.Point(12, 12);
            this.lbExternalSources.Name = "lbExternalSources";
            this.lbExternalSources.Size = new System.Drawing.Size(235, 277);
            this.lbExternalSources.TabIndex = 0;
            this.lbExternalSources.SelectedIndexChanged += new System.EventHandler(this.lbExternalSources_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(37, 321);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(137, 321);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbSourceType
            // 
            this.gbSourceType.Controls.Add(this.cmbACSourceModel);
            this.gbSourceType.Controls.Add(this.txtBaseType2);
            this.gbSourceType.Controls.Add(this.lblATOutput);
            this.gbSourceType.Controls.Add(this.chkDCCoupled);
            this.gbSourceType.Controls.Add(this.btnDelete);
            this.gbSourceType.Controls.Add(this.btnSave);
            this.gbSourceType.Controls.Add(this.btnNew);
            this.gbSourceType.Controls.Add(this.lblPriSec);
            this.gbSourceType.Controls.Add(this.lblRatioPriSec);
            this.gbSourceType.Controls.Add(this.txtSec);
            this.gbSourceType.Controls.Add(this.txtPri);
            this.gbSourceType.Controls.Add(this.lblCurrentSense);
            this.gbSourceType.Controls.Add(this.cmbCurrentSensing);
            this.gbSourceType.Controls.Add(this.lblBaseSelectType);
            this.gbSourceType.Controls.Add(this.txtBaseType1);
            this.gbSourceType.Controls.Add(this.lblBaseType);
            this.gbSourceType.Controls.Add(this.cbType);
            this.gbSourceType.Controls.Add(this.txtSourceType);
            this.gbSourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSourceType.Location = new System.Drawing.Point(0, 0);
            this.gbSourceType.Name = "gbSourceType";
            this.gbSourceType.Size = new System.Drawing.Size(265, 332);
            this.gbSourceType.TabIndex = 3;
            this.gbSourceType.TabStop = false;
            this.gbSourceType.Text = "Source Type";
            // 
            // cmbACSourceModel
            // 
            this.cmbACSourceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbACSourceModel.FormattingEnabled = true;
            this.cmbACSourceModel.Items.AddRange(new object[] {
            "APT 6005"});
            this.cmbACSourceModel.Location = new System.Drawing.Point(6, 108);
            this.cmbACSourceModel.Name = "cmbACSourceModel";
            this.cmbACSourceModel.Size = new System.Drawing.Size(243, 21);
            this.cmbACSourceModel.TabIndex = 17;
            // 
            // txtBaseType2
            // 
            this.txtBaseType2.Location = new System.Drawing.Point(106, 108);
            this.txtBaseType2.Name = "txtBaseType2";
            this.txtBaseType2.Size = new System.Drawing.Size(78, 20);
            this.txtBaseType2.TabIndex = 16;
            this.txtBaseType2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseType2_KeyPress);
            // 
            // lblATOutput
            // 
            this.lblATOutput.AutoSize = true;
            this.lblATOutput.Location = new System.Drawing.Point(6, 140);
            this.lblATOutput.Name = "lblATOutput";
            this.lblATOutput.Size = new System.Drawing.Size(29, 13);
            this.lblATOutput.TabIndex = 15;
            this.lblATOutput.Text = "label";
            // 
            // chkDCCoupled
            // 
            this.chkDCCoupled.AutoSize = true;
            this.chkDCCoupled.Location = new System.Drawing.Point(9, 260);
            this.chkDCCoupled.Name = "chkDCCoupled";
            this.chkDCCoupled.Size = new System.Drawing.Size(83, 17);
            this.chkDCCoupled.TabIndex = 14;
            this.chkDCCoupled.Text = "DC Coupled";
            this.chkDCCoupled.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(174, 296);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(93, 296);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(9, 296);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 11;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblPriSec
            // 
            this.lblPriSec.AutoSize = true;
            this.lblPriSec.Location = new System.Drawing.Point(183, 229);
            this.lblPriSec.Name = "lblPriSec";
            this.lblPriSec.Size = new System.Drawing.Size(47, 13);
            this.lblPriSec.TabIndex = 10;
            this.lblPriSec.Text = "Pri : Sec";
            // 
            // lblRatioPriSec
            // 
            this.lblRatioPriSec.AutoSize = true;
            this.lblRatioPriSec.Location = new System.Drawing.Point(90, 229);
            this.lblRatioPriSec.Name = "lblRatioPriSec";
            this.lblRatioPriSec.Size = new System.Drawing.Size(10, 13);
            this.lblRatioPriSec.TabIndex = 9;
            this.lblRatioPriSec.Text = ":";
            // 
            // txtSec
            // 
            this.txtSec.Location = new System.Drawing.Point(106, 226);
            this.txtSec.Name = "txtSec";
            this.txtSec.Size = new System.Drawing.Size(75, 20);
            this.txtSec.TabIndex = 8;
            this.txtSec.Text = "20";
            this.txtSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSec_KeyPress);
            // 
            // txtPri
            // 
            this.txtPri.Location = new System.Drawing.Point(9, 226);
            this.txtPri.Name = "txtPri";
            this.txtPri.Size = new System.Drawing.Size(75, 20);
            this.txtPri.TabIndex = 7;
            this.txtPri.Text = "1";
            this.txtPri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPri_KeyPress);
            // 
            // lblCurrentSense
            // 
            this.lblCurrentSense.AutoSize = true;
            this.lblCurrentSense.Location = new System.Drawing.Point(6, 202);
            this.lblCurrentSense.Name = "lblCurrentSense";
            this.lblCurrentSense.Size = new System.Drawing.Size(212, 13);
            this.lblCurrentSense.TabIndex = 6;
            this.lblCurrentSense.Text = "Current Sensing (Current Transformer Ratio)";
            // 
            // cmbCurrentSensing
            // 
            this.cmbCurrentSensing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrentSensing.FormattingEnabled = true;
            this.cmbCurrentSensing.Items.AddRange(new object[] {
            "Current Sense"});
            this.cmbCurrentSensing.Location = new System.Drawing.Point(6, 164);
            this.cmbCurrentSensing.Name = "cmbCurrentSensing";
            this.cmbCurrentSensing.Size = new System.Drawing.Size(243, 21);
            this.cmbCurrentSensing.TabIndex = 5;
            // 
            // lblBaseSelectType
            // 
            this.lblBaseSelectType.AutoSize = true;
            this.lblBaseSelectType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblBaseSelectType.Location = new System.Drawing.Point(90, 111);
            this.lblBaseSelectType.Name = "lblBaseSelectType";
            this.lblBaseSelectType.Size = new System.Drawing.Size(149, 15);
            this.lblBaseSelectType.TabIndex = 4;
            this.lblBaseSelectType.Text = "Output Volts / Control Volts";
            // 
            // txtBaseType1
            // 
            this.txtBaseType1.Location = new System.Drawing.Point(6, 108);
            this.txtBaseType1.Name = "txtBaseType1";
            this.txtBaseType1.Size = new System.Drawing.Size(78, 20);
            this.txtBaseType1.TabIndex = 3;
            this.txtBaseType1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTrimTolerance_KeyPress);
            // 
            // lblBaseType
            // 
            this.lblBaseType.AutoSize = true;
            this.lblBaseType.Location = new System.Drawing.Point(3, 92);
            this.lblBaseType.Name = "lblBaseType";
            this.lblBaseType.Size = new System.Drawing.Size(68, 13);
            this.lblBaseType.TabIndex = 2;
            this.lblBaseType.Text = "Voltage Gain";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "Amplifier / Analog Control",
            "AT Output + Transformer",
            "Programmable AC Source"});
            this.cbType.Location = new System.Drawing.Point(6, 56);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(243, 21);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // txtSourceType
            // 
            this.txtSourceType.Location = new System.Drawing.Point(6, 19);
            this.txtSourceType.Name = "txtSourceType";
            this.txtSourceType.Size = new System.Drawing.Size(243, 20);
            this.txtSourceType.TabIndex = 0;
            this.txtSourceType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSourceType_KeyPress);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbSourceType);
            this.panel1.Location = new System.Drawing.Point(253, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 332);
            this.panel1.TabIndex = 4;
            // 
            // ExternalSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 356);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbExternalSources);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExternalSources";
            this.Text = "External Sources";
            this.gbSourceType.ResumeLayout(false);
            this.gbSourceType.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbExternalSources;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbSourceType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.TextBox txtSourceType;
        private System.Windows.Forms.ComboBox cmbCurrentSensing;
        private System.Windows.Forms.Label lblBaseSelectType;
        private System.Windows.Forms.TextBox txtBaseType1;
        private System.Windows.Forms.Label lblBaseType;
        private System.Windows.Forms.Label lblCurrentSense;
        private System.Windows.Forms.Label lblPriSec;
        private System.Windows.Forms.Label lblRatioPriSec;
        private System.Windows.Forms.TextBox txtSec;
        private System.Windows.Forms.TextBox txtPri;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkDCCoupled;
        private System.Windows.Forms.Label lblATOutput;
        private System.Windows.Forms.TextBox txtBaseType2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbACSourceModel;
    }
}
