// Stand-in for the viewer's contract TestdocViewer.Contracts.IConfiguration and its enums, which
// can't be had here: only the members the export reads, and the enums ExportConfiguration names.
namespace TestdocViewer.Contracts
{
  public interface IConfiguration
  {
    string FolderGood { get; }
    string FolderBad { get; }
    string FolderDoubt { get; }
    string FolderNoEval { get; }

    bool ExportPhaseImages { get; }

    bool ExportVideoImages { get; }

    string ExportFilePattern { get; }

    eExportFileDateFormat ExportFileDateFormat { get; }
  }

  public enum eExportFileFormat { AGFA }

  /// <summary>
  /// The order of year, month and day in an exported file name, as the letters of each name say.
  /// </summary>
  public enum eExportFileDateFormat { YMD, YDM, DMY, DYM, MDY, MYD }

  public enum eResultListOrder { }

  public enum eDBConnectType { }

  public enum eShowNonEvalOnlyType { }

  public enum eUserInfoPrintType { }

  public enum eFaultsPrintType { }

  public enum eResultListUpdateType { }

  public enum eInputValidationType { }

  public enum eNavigationStyle { }

  public enum eExportMode { }

  public enum eFontMode { }
}
