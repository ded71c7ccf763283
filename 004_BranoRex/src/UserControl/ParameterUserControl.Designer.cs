namespace BranoRex.UserControl
{
  partial class ParameterUserControl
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
      this.gbParameter = new System.Windows.Forms.GroupBox();
      this.lblNote = new System.Windows.Forms.Label();
      this.gbParameter.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbParameter
      // 
      this.gbParameter.Controls.Add(this.lblNote);
      this.gbParameter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbParameter.Location = new System.Drawing.Point(0, 0);
      this.gbParameter.Name = "gbParameter";
      this.gbParameter.Size = new System.Drawing.Size(526, 107);
      this.gbParameter.TabIndex = 0;
      this.gbParameter.TabStop = false;
      this.gbParameter.Text = "Test Parameters";
      // 
      // lblNote
      // 
      this.lblNote.AutoSize = true;
      this.lblNote.Location = new System.Drawing.Point(12, 85);
      this.lblNote.Name = "lblNote";
      this.lblNote.Size = new System.Drawing.Size(0, 13);
      this.lblNote.TabIndex = 0;
      // 
      // ParameterUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbParameter);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "ParameterUserControl";
      this.Size = new System.Drawing.Size(526, 107);
      this.gbParameter.ResumeLayout(false);
      this.gbParameter.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbParameter;
    private System.Windows.Forms.Label lblNote;
  }
}
