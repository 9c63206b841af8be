using IntactDataService;
using TestdocViewer.Services;

namespace MaintenanceViewer
{
  /// <summary>
  /// The services the panels share, set once by Program.Main.
  /// </summary>
  internal static class Modules
  {
    public static LanguageReader LanguageReader { get; set; }

    public static DataService DatabaseService { get; set; }
  }
}
