namespace MaintenanceViewer
{
  partial class BatchExportDeletePanel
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.butSearch = new System.Windows.Forms.Button();
      this.lbState = new System.Windows.Forms.ListBox();
      this.cbStates = new System.Windows.Forms.CheckBox();
      this.lbEvaluation = new System.Windows.Forms.ListBox();
      this.cbEvaluation = new System.Windows.Forms.CheckBox();
      this.cbToDate = new System.Windows.Forms.CheckBox();
      this.cbFromDate = new System.Windows.Forms.CheckBox();
      this.dpToTime = new System.Windows.Forms.DateTimePicker();
      this.dpToDate = new System.Windows.Forms.DateTimePicker();
      this.dpFromTime = new System.Windows.Forms.DateTimePicker();
      this.dpFromDate = new System.Windows.Forms.DateTimePicker();
      this.gbSearchResult = new System.Windows.Forms.GroupBox();
      this.laSearchResultInfo = new System.Windows.Forms.Label();
      this.tbNrSearchResults = new System.Windows.Forms.TextBox();
      this.laNrSearchResults = new System.Windows.Forms.Label();
      this.butBatchExport = new System.Windows.Forms.Button();
      this.butBatchDelete = new System.Windows.Forms.Button();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.butBatchImport = new System.Windows.Forms.Button();
      this.gbSearchResult.SuspendLayout();
      this.SuspendLayout();
      // 
      // butSearch
      // 
      this.butSearch.Location = new System.Drawing.Point(542, 16);
      this.butSearch.Name = "butSearch";
      this.butSearch.Size = new System.Drawing.Size(201, 39);
      this.butSearch.TabIndex = 21;
      this.butSearch.Text = "butSearch";
      this.butSearch.UseVisualStyleBackColor = true;
      this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
      // 
      // lbState
      // 
      this.lbState.FormattingEnabled = true;
      this.lbState.Location = new System.Drawing.Point(153, 133);
      this.lbState.Name = "lbState";
      this.lbState.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.lbState.Size = new System.Drawing.Size(184, 82);
      this.lbState.TabIndex = 20;
      // 
      // cbStates
      // 
      this.cbStates.AutoSize = true;
      this.cbStates.Checked = true;
      this.cbStates.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbStates.Location = new System.Drawing.Point(12, 133);
      this.cbStates.Name = "cbStates";
      this.cbStates.Size = new System.Drawing.Size(68, 17);
      this.cbStates.TabIndex = 19;
      this.cbStates.Text = "cbStates";
      this.cbStates.UseVisualStyleBackColor = true;
      // 
      // lbEvaluation
      // 
      this.lbEvaluation.FormattingEnabled = true;
      this.lbEvaluation.Location = new System.Drawing.Point(153, 71);
      this.lbEvaluation.Name = "lbEvaluation";
      this.lbEvaluation.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.lbEvaluation.Size = new System.Drawing.Size(184, 56);
      this.lbEvaluation.TabIndex = 18;
      // 
      // cbEvaluation
      // 
      this.cbEvaluation.AutoSize = true;
      this.cbEvaluation.Location = new System.Drawing.Point(12, 71);
      this.cbEvaluation.Name = "cbEvaluation";
      this.cbEvaluation.Size = new System.Drawing.Size(88, 17);
      this.cbEvaluation.TabIndex = 17;
      this.cbEvaluation.Text = "cbEvaluation";
      this.cbEvaluation.UseVisualStyleBackColor = true;
      // 
      // cbToDate
      // 
      this.cbToDate.AutoSize = true;
      this.cbToDate.Location = new System.Drawing.Point(12, 44);
      this.cbToDate.Name = "cbToDate";
      this.cbToDate.Size = new System.Drawing.Size(74, 17);
      this.cbToDate.TabIndex = 16;
      this.cbToDate.Text = "cbToDate";
      this.cbToDate.UseVisualStyleBackColor = true;
      // 
      // cbFromDate
      // 
      this.cbFromDate.AutoSize = true;
      this.cbFromDate.Location = new System.Drawing.Point(12, 16);
      this.cbFromDate.Name = "cbFromDate";
      this.cbFromDate.Size = new System.Drawing.Size(84, 17);
      this.cbFromDate.TabIndex = 15;
      this.cbFromDate.Text = "cbFromDate";
      this.cbFromDate.UseVisualStyleBackColor = true;
      // 
      // dpToTime
      // 
      this.dpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dpToTime.Location = new System.Drawing.Point(257, 44);
      this.dpToTime.Name = "dpToTime";
      this.dpToTime.ShowUpDown = true;
      this.dpToTime.Size = new System.Drawing.Size(80, 20);
      this.dpToTime.TabIndex = 14;
      this.dpToTime.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      // 
      // dpToDate
      // 
      this.dpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dpToDate.Location = new System.Drawing.Point(153, 44);
      this.dpToDate.Name = "dpToDate";
      this.dpToDate.Size = new System.Drawing.Size(98, 20);
      this.dpToDate.TabIndex = 13;
      // 
      // dpFromTime
      // 
      this.dpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dpFromTime.Location = new System.Drawing.Point(257, 17);
      this.dpFromTime.Name = "dpFromTime";
      this.dpFromTime.ShowUpDown = true;
      this.dpFromTime.Size = new System.Drawing.Size(80, 20);
      this.dpFromTime.TabIndex = 12;
      this.dpFromTime.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      // 
      // dpFromDate
      // 
      this.dpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dpFromDate.Location = new System.Drawing.Point(153, 17);
      this.dpFromDate.Name = "dpFromDate";
      this.dpFromDate.Size = new System.Drawing.Size(98, 20);
      this.dpFromDate.TabIndex = 11;
      // 
      // gbSearchResult
      // 
      this.gbSearchResult.Controls.Add(this.laSearchResultInfo);
      this.gbSearchResult.Controls.Add(this.tbNrSearchResults);
      this.gbSearchResult.Controls.Add(this.laNrSearchResults);
      this.gbSearchResult.Location = new System.Drawing.Point(12, 215);
      this.gbSearchResult.Name = "gbSearchResult";
      this.gbSearchResult.Size = new System.Drawing.Size(508, 248);
      this.gbSearchResult.TabIndex = 22;
      this.gbSearchResult.TabStop = false;
      this.gbSearchResult.Text = "gbSearchResult";
      // 
      // laSearchResultInfo
      // 
      this.laSearchResultInfo.Location = new System.Drawing.Point(150, 70);
      this.laSearchResultInfo.Name = "laSearchResultInfo";
      this.laSearchResultInfo.Size = new System.Drawing.Size(352, 165);
      this.laSearchResultInfo.TabIndex = 2;
      // 
      // tbNrSearchResults
      // 
      this.tbNrSearchResults.Enabled = false;
      this.tbNrSearchResults.Location = new System.Drawing.Point(150, 38);
      this.tbNrSearchResults.Name = "tbNrSearchResults";
      this.tbNrSearchResults.Size = new System.Drawing.Size(127, 20);
      this.tbNrSearchResults.TabIndex = 1;
      this.tbNrSearchResults.Text = "0";
      this.tbNrSearchResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // laNrSearchResults
      // 
      this.laNrSearchResults.AutoSize = true;
      this.laNrSearchResults.Location = new System.Drawing.Point(28, 45);
      this.laNrSearchResults.Name = "laNrSearchResults";
      this.laNrSearchResults.Size = new System.Drawing.Size(95, 13);
      this.laNrSearchResults.TabIndex = 0;
      this.laNrSearchResults.Text = "laNrSearchResults";
      // 
      // butBatchExport
      // 
      this.butBatchExport.Enabled = false;
      this.butBatchExport.Location = new System.Drawing.Point(542, 260);
      this.butBatchExport.Name = "butBatchExport";
      this.butBatchExport.Size = new System.Drawing.Size(201, 39);
      this.butBatchExport.TabIndex = 24;
      this.butBatchExport.Text = "butBatchExport";
      this.butBatchExport.UseVisualStyleBackColor = true;
      this.butBatchExport.Click += new System.EventHandler(this.butBatchExport_Click);
      // 
      // butBatchDelete
      // 
      this.butBatchDelete.Enabled = false;
      this.butBatchDelete.Location = new System.Drawing.Point(542, 215);
      this.butBatchDelete.Name = "butBatchDelete";
      this.butBatchDelete.Size = new System.Drawing.Size(201, 39);
      this.butBatchDelete.TabIndex = 23;
      this.butBatchDelete.Text = "butBatchDelete";
      this.butBatchDelete.UseVisualStyleBackColor = true;
      this.butBatchDelete.Click += new System.EventHandler(this.butBatchDelete_Click);
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(542, 350);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(201, 41);
      this.progressBar.Step = 1;
      this.progressBar.TabIndex = 25;
      // 
      // butBatchImport
      // 
      this.butBatchImport.Enabled = false;
      this.butBatchImport.Location = new System.Drawing.Point(542, 305);
      this.butBatchImport.Name = "butBatchImport";
      this.butBatchImport.Size = new System.Drawing.Size(201, 39);
      this.butBatchImport.TabIndex = 26;
      this.butBatchImport.Text = "butBatchImport";
      this.butBatchImport.UseVisualStyleBackColor = true;
      this.butBatchImport.Click += new System.EventHandler(this.butBatchImport_Click);
      // 
      // BatchExportDeletePanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.butBatchImport);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.butBatchExport);
      this.Controls.Add(this.butBatchDelete);
      this.Controls.Add(this.gbSearchResult);
      this.Controls.Add(this.butSearch);
      this.Controls.Add(this.lbState);
      this.Controls.Add(this.cbStates);
      this.Controls.Add(this.lbEvaluation);
      this.Controls.Add(this.cbEvaluation);
      this.Controls.Add(this.cbToDate);
      this.Controls.Add(this.cbFromDate);
      this.Controls.Add(this.dpToTime);
      this.Controls.Add(this.dpToDate);
      this.Controls.Add(this.dpFromTime);
      this.Controls.Add(this.dpFromDate);
      this.Name = "BatchExportDeletePanel";
      this.Size = new System.Drawing.Size(765, 483);
      this.gbSearchResult.ResumeLayout(false);
      this.gbSearchResult.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button butSearch;
    private System.Windows.Forms.ListBox lbState;
    private System.Windows.Forms.CheckBox cbStates;
    private System.Windows.Forms.ListBox lbEvaluation;
    private System.Windows.Forms.CheckBox cbEvaluation;
    private System.Windows.Forms.CheckBox cbToDate;
    private System.Windows.Forms.CheckBox cbFromDate;
    private System.Windows.Forms.DateTimePicker dpToTime;
    private System.Windows.Forms.DateTimePicker dpToDate;
    private System.Windows.Forms.DateTimePicker dpFromTime;
    private System.Windows.Forms.DateTimePicker dpFromDate;
    private System.Windows.Forms.GroupBox gbSearchResult;
    private System.Windows.Forms.Button butBatchExport;
    private System.Windows.Forms.Button butBatchDelete;
    private System.Windows.Forms.Label laNrSearchResults;
    private System.Windows.Forms.TextBox tbNrSearchResults;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Button butBatchImport;
    private System.Windows.Forms.Label laSearchResultInfo;
  }
}
