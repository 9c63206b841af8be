/*
 * Lets the user pick stored tests by date range, evaluation class and state, then delete or export
 * the matching ids, or import tests from the subfolders of a chosen folder. The language-change
 * handler fills every caption and both list boxes. The search turns the checked criteria into a
 * query, keeps the returned ids in SearchResult and enables delete and export. Export and import
 * run on a background task that reports percent progress to the progress bar. IsWorkInProgress is
 * read by that task before each item, so a second click on the same button can stop it. A
 * continuation on the UI thread resets the caption, progress bar, switch lock and button states
 * once the task ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TestdocViewer.Contracts;
using TestdocViewer.Services;

using IntactDataService.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MaintenanceViewer
{
  public partial class BatchExportDeletePanel : UserControl
  {
    /// <summary>
    /// Each action button mapped to its Enabled value. SaveButtonStates fills it before a batch run
    /// and RestoreButtonStates reads it back when the run ends.
    /// </summary>
    private Dictionary<Button, bool> buttonStates = new Dictionary<Button, bool>();

    /// <summary>
    /// Captions and list items stay empty until LanguageChanged fires, because the constructor only
    /// subscribes to it. switchingControl is locked while a batch runs and unlocked when the run
    /// ends.
    /// </summary>
    public BatchExportDeletePanel(ISwitchable switchingControl)
    {
      InitializeComponent();
      this.IsWorkInProgress = false;
      this.SwitchingControl = switchingControl;
      Modules.LanguageReader.LanguageChanged += LanguageReader_LanguageChanged;

      // Import needs no search result, so it is enabled at once. Delete and export start disabled
      // and only a non-empty search enables them.
      butBatchImport.Enabled = true;
    }

    #region PROPERTIES

    private ISwitchable SwitchingControl { get; set; }

    /// <summary>
    /// The localized label strings are both the list box items and the keys that TestStates,
    /// EvalClasses and the ToLabel methods match against.
    /// </summary>
    private string LabelClassifyGood { get; set; }

    private string LabelClassifyBad { get; set; }

    private string LabelClassifyDoubt { get; set; }

    private string LabelClassifyNone { get; set; }

    private string LabelStateIllegal { get; set; }

    private string LabelStateCreated { get; set; }

    private string LabelStatePending { get; set; }

    private string LabelStateIncomplete { get; set; }

    private string LabelStateComplete { get; set; }

    private string LabelStateEvaluated { get; set; }

    private string LabelExport { get; set; }

    private string LabelImport { get; set; }

    private string LabelStopExport { get; set; }

    private string LabelStopImport { get; set; }

    private string MessageDelete { get; set; }

    private string MessageExport { get; set; }

    private string MessageImport { get; set; }

    private string MessageExpDir { get; set; }

    private string MessageImpDir { get; set; }

    private string MessageReallyCancel { get; set; }

    /// <summary>
    /// Null until the first search. Export walks it, and a successful delete clears it.
    /// </summary>
    private List<long> SearchResult { get; set; }

    /// <summary>
    /// Shared by the UI thread and the background task. Setting it to false between items makes the
    /// loop stop before its next item, and the continuation resets it.
    /// </summary>
    private bool IsWorkInProgress { get; set; }

    /// <summary>
    /// Maps each selected state label back to its enum by string equality. A label matching no
    /// branch is skipped, and if two labels have the same text the first branch wins. No selection
    /// gives an empty list, and each read builds a new list.
    /// </summary>
    private IEnumerable<eTestState> TestStates
    {
      get
      {
        List<eTestState> testStates = new List<eTestState>();

        foreach (string item in lbState.SelectedItems)
        {
          if (item == LabelStateIllegal)
            testStates.Add(eTestState.Illegal);
          else if (item == LabelStateCreated)
            testStates.Add(eTestState.Created);
          else if (item == LabelStatePending)
            testStates.Add(eTestState.Pending);
          else if (item == LabelStateIncomplete)
            testStates.Add(eTestState.Incomplete);
          else if (item == LabelStateComplete)
            testStates.Add(eTestState.Complete);
          else if (item == LabelStateEvaluated)
            testStates.Add(eTestState.Evaluated);

        }

        return testStates;
      }
    }

    /// <summary>
    /// Works like TestStates, mapping selected evaluation labels to eEvalClass values.
    /// </summary>
    private IEnumerable<eEvalClass> EvalClasses
    {
      get
      {
        List<eEvalClass> evalClasses = new List<eEvalClass>();

        foreach (string item in lbEvaluation.SelectedItems)
        {
          if (item == this.LabelClassifyGood)
            evalClasses.Add(eEvalClass.Good);
          else if (item == this.LabelClassifyBad)
            evalClasses.Add(eEvalClass.Bad);
          else if (item == this.LabelClassifyDoubt)
            evalClasses.Add(eEvalClass.Doubt);
          else if (item == this.LabelClassifyNone)
            evalClasses.Add(eEvalClass.None);
        }

        return evalClasses;
      }
    }

    /// <summary>
    /// Takes the day from the date picker and the clock time from the time picker, dropping
    /// milliseconds. For example, day D and time 14:30:05 give D at 14:30:05. The time picker's own
    /// date part is ignored.
    /// </summary>
    private DateTime DateFrom
    {
      get
      {
        DateTime d = dpFromDate.Value;
        DateTime t = dpFromTime.Value;
        return new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second);
      }
    }

    private DateTime DateTo
    {
      get
      {
        DateTime d = dpToDate.Value;
        DateTime t = dpToTime.Value;
        return new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second);
      }
    }

    #endregion

    #region EVENTDRIVEN

    /// <summary>
    /// Reassigning the label properties here keeps TestStates and EvalClasses matching after a
    /// language switch. Clearing the lists drops the user's selection. States then fall back to
    /// Complete and Evaluated, and evaluation has no default.
    /// </summary>
    void LanguageReader_LanguageChanged(object sender, EventArgs e)
    {
      cbFromDate.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTFROMDATE).Label;
      cbToDate.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTTODATE).Label;
      cbEvaluation.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTEVALUATION).Label;
      cbStates.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTSTATES).Label;
      butSearch.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTSEARCH).Label;
      butBatchDelete.Text = Modules.LanguageReader.ReadButtons(Constants.IDBUTBATCHDELETE).Label;
      gbSearchResult.Text = Modules.LanguageReader.ReadLabels(Constants.IDLABELSEARCHRESULT).Label;
      laNrSearchResults.Text = Modules.LanguageReader.ReadLabels(Constants.IDLABELNRSEARCHRESULTS).Label;


      lbEvaluation.Items.Clear();
      this.LabelClassifyGood = Modules.LanguageReader.ReadLabels(Constants.IDCLASSIFYGOOD).Label;
      this.LabelClassifyBad = Modules.LanguageReader.ReadLabels(Constants.IDCLASSIFYBAD).Label;
      this.LabelClassifyDoubt = Modules.LanguageReader.ReadLabels(Constants.IDCLASSIFYDOUBT).Label;
      this.LabelClassifyNone = Modules.LanguageReader.ReadLabels(Constants.IDUNEVALUATED).Label;
      lbEvaluation.Items.Add(LabelClassifyGood);
      lbEvaluation.Items.Add(LabelClassifyBad);
      lbEvaluation.Items.Add(LabelClassifyDoubt);
      lbEvaluation.Items.Add(LabelClassifyNone);

      lbState.Items.Clear();
      this.LabelStateIllegal = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATEILLEGAL).Label;
      this.LabelStateCreated = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATECREATED).Label;
      this.LabelStatePending = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATEPENDING).Label;
      this.LabelStateIncomplete = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATEINCOMPLETE).Label;
      this.LabelStateComplete = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATECOMPLETE).Label;
      this.LabelStateEvaluated = Modules.LanguageReader.ReadLabels(Constants.IDLABELSTATEEVALUATED).Label;
      lbState.Items.Add(LabelStateIllegal);
      lbState.Items.Add(LabelStateCreated);
      lbState.Items.Add(LabelStatePending);
      lbState.Items.Add(LabelStateIncomplete);
      lbState.Items.Add(LabelStateComplete);
      lbState.Items.Add(LabelStateEvaluated);

      // IndexOf returns the first item with that text, so if labels coincide the earlier item is
      // the one selected.
      lbState.SetSelected(lbState.Items.IndexOf(LabelStateComplete), true);
      lbState.SetSelected(lbState.Items.IndexOf(LabelStateEvaluated), true);

      MessageDelete = Modules.LanguageReader.ReadMessages(Constants.IDMSGDELETEALLSEARCHRESULTS).Label;
      MessageExport = Modules.LanguageReader.ReadMessages(Constants.IDMSGEXPORTSEARCHRESULTS).Label;
      MessageExpDir = Modules.LanguageReader.ReadMessages(Constants.IDMSGSELECTEXPORTDIR).Label;
      MessageReallyCancel = Modules.LanguageReader.ReadMessages(Constants.IDMSGREALLYCANCEL).Label;

      LabelExport = Modules.LanguageReader.ReadButtons(Constants.IDBUTBATCHEXPORT).Label;
      LabelStopExport = Modules.LanguageReader.ReadButtons(Constants.IDBUTBATCHSTOPEXPORT).Label;
      butBatchExport.Text = LabelExport;

      LabelImport = Modules.LanguageReader.ReadButtons(Constants.IDBUTBATCHIMPORT).Label;
      LabelStopImport = Modules.LanguageReader.ReadButtons(Constants.IDBUTBATCHSTOPIMPORT).Label;
      MessageImport = Modules.LanguageReader.ReadMessages(Constants.IDMSGIMPORT).Label;
      MessageImpDir = Modules.LanguageReader.ReadMessages(Constants.IDMSGSELECTIMPORTDIR).Label;
      butBatchImport.Text = LabelImport;
    }

    private void butSearch_Click(object sender, EventArgs e)
    {
      bool useDateFrom = cbFromDate.Checked;
      bool useDateTo = cbToDate.Checked;
      bool useEval = cbEvaluation.Checked;
      bool useStates = cbStates.Checked;
      DateTime? dFrom = DateFrom;
      DateTime? dTo = DateTo;

      // A criterion is passed only when its checkbox is checked. The evaluation and state lists
      // also need at least one selected item, otherwise null goes in their place. From the
      // designer, only the states box starts checked.
      this.SearchResult = Modules.DatabaseService.SearchTestIdsExt2(
        -1,
        (useDateFrom) ? dFrom : null,
        (useDateTo) ? dTo : null,
        (useEval && EvalClasses.Count() > 0) ? EvalClasses.Select(ec => (int)ec) : null,
        (useStates && TestStates.Count() > 0) ? TestStates.Select(ts => (int)ts) : null,
        (IEnumerable<UserInfo>)null).ToList();
      this.tbNrSearchResults.Text = SearchResult.Count().ToString();
      // The summary lists only the criteria that were sent, one per line, such as "<states
      // caption>: <label1>, <label2>". The Count() > 0 guard matters because Aggregate throws on
      // an empty sequence.
      this.laSearchResultInfo.Text =
        (useDateFrom ? cbFromDate.Text + ": " + dFrom.ToString() + "\n" : String.Empty) +
        (useDateTo ? cbToDate.Text + ": " + dTo.ToString() + "\n" : String.Empty) +
        ((useEval && EvalClasses.Count() > 0) ? cbEvaluation.Text + ": " + EvalClasses.Select(ec => EvalClassToLabel(ec)).Aggregate((a, b) => a + ", " + b) + "\n" : String.Empty) +
        ((useStates && TestStates.Count() > 0) ? cbStates.Text + ": " + TestStates.Select(ts => TestStateToLabel(ts)).Aggregate((a, b) => a + ", " + b) + "\n" : String.Empty);
      this.SetButtonActivation();
    }

    /// <summary>
    /// Import is left untouched, since it does not depend on the search result.
    /// </summary>
    private void SetButtonActivation()
    {
      this.butBatchDelete.Enabled = (this.SearchResult != null && this.SearchResult.Count > 0);
      this.butBatchExport.Enabled = this.butBatchDelete.Enabled;
    }

    private void butBatchDelete_Click(object sender, EventArgs e)
    {
      // Deletes every id from the last search after a yes/no confirmation.
      if (MessageBox.Show(MessageDelete, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        try
        {
          Modules.DatabaseService.DeleteTests(this.SearchResult);
          // Emptying the list and disabling delete and export stops the same ids from being
          // submitted twice. If DeleteTests throws, the list and buttons stay unchanged and the
          // error is logged.
          this.SearchResult.Clear();
          this.SetButtonActivation();
          this.tbNrSearchResults.Text = SearchResult.Count().ToString();
        }
        catch (Exception ex)
        {
          MessageBox.Show("ERROR (see log)");
          Logger.Log.AddError(ex.ToString());
        }
      }
    }

    /// <summary>
    /// Clear comes first because Dictionary.Add throws on a key that is already present.
    /// </summary>
    private void SaveButtonStates()
    {
      buttonStates.Clear();

      buttonStates.Add(butBatchDelete, butBatchDelete.Enabled);
      buttonStates.Add(butBatchExport, butBatchExport.Enabled);
      buttonStates.Add(butBatchImport, butBatchImport.Enabled);
      buttonStates.Add(butSearch, butSearch.Enabled);

    }

    /// <summary>
    /// Must follow a SaveButtonStates call; on an empty dictionary the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private void RestoreButtonStates()
    {
      butBatchDelete.Enabled = buttonStates[butBatchDelete];
      butBatchExport.Enabled = buttonStates[butBatchExport];
      butBatchImport.Enabled = buttonStates[butBatchImport];
      butSearch.Enabled = buttonStates[butSearch];
    }

    /// <summary>
    /// The clicked button stays enabled so it can serve as the stop button while the run lasts.
    /// </summary>
    private void DisableOtherButtons(Button self)
    {
      if (butBatchDelete != self)
        butBatchDelete.Enabled = false;
      if (butBatchExport != self)
        butBatchExport.Enabled = false;
      if (butBatchImport != self)
        butBatchImport.Enabled = false;
      if (butSearch != self)
        butSearch.Enabled = false;
    }

    /// <summary>
    /// While idle, this asks for confirmation and a target folder, then starts the export. While a
    /// run is active, it asks whether to cancel and clears IsWorkInProgress.
    /// </summary>
    private void butBatchExport_Click(object sender, EventArgs e)
    {
      if (!IsWorkInProgress)
      {
        if (MessageBox.Show(MessageExport, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          FolderBrowserDialog fbd = new FolderBrowserDialog();
          fbd.Description = this.MessageExpDir;
          fbd.RootFolder = Environment.SpecialFolder.MyComputer;
          if (fbd.ShowDialog() == DialogResult.OK)
          {

            // Saving before disabling makes the restore bring back the states from before the run.
            this.SaveButtonStates();
            this.DisableOtherButtons(butBatchExport);

            string folderName = fbd.SelectedPath;
            IsWorkInProgress = true;
            butBatchExport.Text = LabelStopExport;
            this.SwitchingControl.DisableSwitch();
            // Progress<T> captures the synchronization context where it is created, so the lambda
            // sets progressBar on the UI thread.
            IProgress<int> progress = new Progress<int>(value => { progressBar.Value = value; });
            Task.Factory.StartNew(() =>
            {
              ExportConfiguration config = new ExportConfiguration(folderName);          
              long currentId = 0;
              int i = 0;
              // d is at least 1 here, because export is enabled only for a non-empty result.
              int d = this.SearchResult.Count;
              try
              {
                foreach (long id in this.SearchResult)
                {
                  if (!IsWorkInProgress)
                    break;

                  currentId = id;
                  IntactDataService.Common.Test test = Modules.DatabaseService.LoadTest(id);
                  Modules.DatabaseService.LoadImages(test);
                  // Parameter id 1 is read again for every test, and its label is passed to the
                  // exporter.
                  MachineParameter machineParameter = Modules.DatabaseService.GetMachineParameter(1);
                  ExportHelper.ExportTest(test, config, machineParameter.Label, true);
                  i++;
                  // Percent done, truncated. With d = 8, after 3 tests 100d * 3 / 8 = 37.5 gives
                  // 37.
                  progress.Report((int)(100d * i / d));
                }
              }
              catch (Exception ex)
              {
                // Any exception ends the whole loop. currentId names the test that failed, and the
                // tests after it are not exported.
                MessageBox.Show("ERROR in " + currentId);
                Logger.Log.AddError(ex.ToString());
              }
            }).ContinueWith(x =>
            {
              this.IsWorkInProgress = false;
              this.butBatchExport.Text = this.LabelExport;
              this.progressBar.Value = 0;
              this.SwitchingControl.EnableSwitch();
              this.RestoreButtonStates();
            }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
          }
          // Disposed whether or not a folder was chosen.
          fbd.Dispose();
        }
      }
      else
      {
        if (MessageBox.Show(MessageReallyCancel, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
          IsWorkInProgress = false;
      }
    }

    /// <summary>
    /// Unlike export, the folder is chosen first and the confirmation comes second. Only the direct
    /// subfolders of the chosen folder are read.
    /// </summary>
    private void butBatchImport_Click(object sender, EventArgs e)
    {
      if (!IsWorkInProgress)
      {
        FolderBrowserDialog fbd = new FolderBrowserDialog();
        fbd.Description = this.MessageImpDir;
        fbd.RootFolder = Environment.SpecialFolder.MyComputer;
        if (fbd.ShowDialog() == DialogResult.OK)
        {
          if (MessageBox.Show(MessageImport, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
            this.SaveButtonStates();
            this.DisableOtherButtons(butBatchImport);

            string folderName = fbd.SelectedPath;
            IsWorkInProgress = true;
            butBatchImport.Text = LabelStopImport;
            this.SwitchingControl.DisableSwitch();
            IProgress<int> progress = new Progress<int>(value => { progressBar.Value = value; });
            Task.Factory.StartNew(() =>
            {
              string currentId = "";
              try
              {
                DirectoryInfo importFolder = new DirectoryInfo(folderName);

                DirectoryInfo[] folderlist = importFolder.GetDirectories();
                int i = 0;
                // With no subfolders d is 0, but then the loop body and its division never run.
                int d = folderlist.Length;

                foreach (DirectoryInfo dir in folderlist)
                {
                  if (!IsWorkInProgress)
                    break;

                  currentId = dir.ToString();
                  TestXMLDeserializer deserializer = new TestXMLDeserializer();
                  // Each subfolder must hold an XML file named after it, so subfolder T42 needs
                  // T42/T42.XML.
                  string path = Path.Combine(dir.FullName, dir.Name + ".XML");
                  IntactDataService.Common.Test test = deserializer.Load(path);
                  // The loaded Id is cleared before persisting. The images get their TestId from
                  // test.Id only after PersistTest.
                  test.Id = 0;
                  // The deserialized program is replaced by what InitTestprogram returns for its
                  // script file, name and id.
                  test.TestProgram = Modules.DatabaseService.InitTestprogram(
                    test.TestProgram.ScriptFile,
                    test.TestProgram.Name,
                    test.TestProgram.Id);
                  // The images returned by ClearImageData are written separately, after each one
                  // has been given the persisted test's id.
                  IEnumerable<IntactDataService.Common.Image> saveImages = DataHelper.ClearImageData(test);
                  Modules.DatabaseService.PersistTest(test);
                  // test - id was set automatically
                  foreach (IntactDataService.Common.Image image in saveImages)
                  {
                    image.TestId = test.Id;
                  }
                  Modules.DatabaseService.SetImageData(saveImages);
                  i++;
                  progress.Report((int)(100d * i / d));
                }
              }
              catch (Exception ex)
              {
                // An error stops the remaining folders; currentId holds the failing folder's text.
                // Folders imported before it stay stored.
                MessageBox.Show("ERROR in " + currentId);
                Logger.Log.AddError(ex.ToString());
              }
            }).ContinueWith(x =>
            {
              this.IsWorkInProgress = false;
              this.butBatchImport.Text = this.LabelImport;
              this.progressBar.Value = 0;
              this.SwitchingControl.EnableSwitch();
              this.RestoreButtonStates();
            }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
          }
        }
        fbd.Dispose();
      }
      else
      {
        if (MessageBox.Show(MessageReallyCancel, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
          IsWorkInProgress = false;
      }
    }

    /// <summary>
    /// Used only for the search summary. Returns the current localized label, or "unknown" for a
    /// value outside the listed cases.
    /// </summary>
    private string TestStateToLabel(eTestState testState)
    {
      switch (testState)
      {
        case eTestState.Illegal:
          return LabelStateIllegal;
        case eTestState.Created:
          return LabelStateCreated;
        case eTestState.Pending:
          return LabelStatePending;
        case eTestState.Incomplete:
          return LabelStateIncomplete;
        case eTestState.Complete:
          return LabelStateComplete;
        case eTestState.Evaluated:
          return LabelStateEvaluated;
      }

      return "unknown";
    }

    /// <summary>
    /// Works like TestStateToLabel for evaluation classes.
    /// </summary>
    private string EvalClassToLabel(eEvalClass evalClass)
    {
      switch (evalClass)
      {
        case eEvalClass.Good:
          return LabelClassifyGood;
        case eEvalClass.Bad:
          return LabelClassifyBad;
        case eEvalClass.Doubt:
          return LabelClassifyDoubt;
        case eEvalClass.None:
          return LabelClassifyNone;
      }

      return "unknown";
    }

    #endregion
  }
}
