/*
 * Main form that holds the batch export/delete panel in a tab. It retitles itself and the tab
 * whenever a language file loads, and lets a busy panel block tab switching through ISwitchable.
 */
using System;
using System.Windows.Forms;

using TestdocViewer.Contracts;

namespace MaintenanceViewer
{
  public partial class MainWindow : Form, ISwitchable
  {
    private bool switchDisabled;

    public MainWindow()
    {
      InitializeComponent();
      Modules.LanguageReader.LanguageChanged += LanguageReader_LanguageChanged;
    }

    public void DisableSwitch()
    {
      switchDisabled = true;
    }

    public void EnableSwitch()
    {
      switchDisabled = false;
    }

    void LanguageReader_LanguageChanged(object sender, EventArgs e)
    {
      this.Text = Modules.LanguageReader.ReadLabels(Constants.IDTITLEMAINWINDOW).Label;
      tabPageBatchExpDel.Text = Modules.LanguageReader.ReadLabels(Constants.IDTITLETABBATCHEXPDEL).Label;
    }

    private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
    {
      // Cancelling Selecting keeps the current tab for as long as switching is disabled.
      e.Cancel = switchDisabled;
    }
  }
}
