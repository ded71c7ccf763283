namespace BranoRex.UserControl
{
  partial class CompensationAnyUserControl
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

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbCompensation = new System.Windows.Forms.GroupBox();
      this.lblNote = new System.Windows.Forms.Label();
      this.gbCompensation.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbCompensation
      // 
      this.gbCompensation.Controls.Add(this.lblNote);
      this.gbCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbCompensation.Location = new System.Drawing.Point(0, 0);
      this.gbCompensation.Name = "gbCompensation";
      this.gbCompensation.Size = new System.Drawing.Size(452, 85);
      this.gbCompensation.TabIndex = 0;
      this.gbCompensation.TabStop = false;
      this.gbCompensation.Text = "Compensation";
      // 
      // lblNote
      // 
      this.lblNote.AutoSize = true;
      this.lblNote.Location = new System.Drawing.Point(11, 56);
      this.lblNote.Name = "lblNote";
      this.lblNote.Size = new System.Drawing.Size(0, 13);
      this.lblNote.TabIndex = 0;
      // 
      // CompensationAnyUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbCompensation);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "CompensationAnyUserControl";
      this.Size = new System.Drawing.Size(452, 85);
      this.gbCompensation.ResumeLayout(false);
      this.gbCompensation.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
