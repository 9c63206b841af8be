namespace MaintenanceViewer
{
  partial class MainWindow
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
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPageBatchExpDel = new System.Windows.Forms.TabPage();
      this.batchExportDeletePanel = new MaintenanceViewer.BatchExportDeletePanel(this);
      this.tabControl.SuspendLayout();
      this.tabPageBatchExpDel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPageBatchExpDel);
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Name = "tabControl";
      this.tabControl.TabIndex = 0;
      this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
      // 
      // tabPageBatchExpDel
      // 
      this.tabPageBatchExpDel.Controls.Add(this.batchExportDeletePanel);
      this.tabPageBatchExpDel.Name = Constants.TABPAGEBATCHEXPDEL;
      this.tabPageBatchExpDel.TabIndex = 0;
      this.tabPageBatchExpDel.UseVisualStyleBackColor = true;
      // 
      // batchExportDeletePanel
      // 
      this.batchExportDeletePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.batchExportDeletePanel.Name = "batchExportDeletePanel";
      this.batchExportDeletePanel.TabIndex = 0;
      // 
      // MainWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(785, 515);
      this.Controls.Add(this.tabControl);
      this.Name = "MainWindow";
      this.tabControl.ResumeLayout(false);
      this.tabPageBatchExpDel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageBatchExpDel;
    private BatchExportDeletePanel batchExportDeletePanel;
  }
}
