namespace BranoRex
{
  partial class frmTestTakenList
  {
    public System.Windows.Forms.ListBox lbxTestTakenList;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTestTakenList));
      this.lbxTestTakenList = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // lbxTestTakenList
      // 
      this.lbxTestTakenList.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
      this.lbxTestTakenList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbxTestTakenList.FormattingEnabled = true;
      this.lbxTestTakenList.Location = new System.Drawing.Point(0, 0);
      this.lbxTestTakenList.Name = "lbxTestTakenList";
      this.lbxTestTakenList.Size = new System.Drawing.Size(646, 301);
      this.lbxTestTakenList.TabIndex = 0;
      // 
      // frmTestTakenList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(646, 301);
      this.Controls.Add(this.lbxTestTakenList);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmTestTakenList";
      this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
      this.Text = "Test Taken List";
      this.ResumeLayout(false);
    }
  }
}
