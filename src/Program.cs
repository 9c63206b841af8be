/*
 * Sets up the shared services in Modules, builds the main window, then loads the language file
 * named in the app settings and runs the form.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

using IntactDataService;
using TestdocViewer.Services;

namespace MaintenanceViewer
{
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // Both services are set before MainWindow is built, because its constructor subscribes to
      // this reader's LanguageChanged.
      Modules.LanguageReader = new LanguageReader();
      Modules.DatabaseService = new DataService(ConfigurationManager.ConnectionStrings["IntactDataService"].ConnectionString);
      MainWindow mainWindow = new MainWindow();
      // The panels fill their texts on LanguageChanged, so the language is loaded once they exist.
      Modules.LanguageReader.Load(Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["LanguageFile"]));
      Application.Run(mainWindow);
    }
  }
}
