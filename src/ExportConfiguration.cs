/*
 * Builds the export settings the maintenance viewer hands to code that expects an IConfiguration,
 * taking one target folder from the caller and everything else from the application's appSettings.
 * All reading happens once in the constructor, and the private setters keep each value fixed for
 * the object's life. Only the folder, export flag, file pattern, date format and file name members
 * return values; almost every other interface member throws NotSupportedException on read, so this
 * object suits only consumers that stay within the export-related members.
 */
using System;
using System.Configuration;

using TestdocViewer.Contracts;

namespace MaintenanceViewer
{
    /// <summary>
    /// supplies export configuration for maintenance viewer
    /// </summary>
    internal class ExportConfiguration : IConfiguration
    {
        //-----------------------------------------------------------------------------------------
        // constructor

        public ExportConfiguration(string folder)
        {
            // The file format is a fixed enum value and is not read from any setting.
            ExportFileFormat = eExportFileFormat.AGFA;
            // Read straight from the indexer, so a missing key leaves the pattern null instead of
            // raising an error.
            ExportFilePattern = ConfigurationManager.AppSettings["ExportFilePattern"];

            // Unlike the plain reads, GetSettingValue throws when the key is absent; Trim and
            // ToUpper make the match ignore case and surrounding spaces, so " dmy " selects DMY.
            var exportFileDateFormat = GetSettingValue("ExportFileDateFormat").Trim().ToUpper();
            switch (exportFileDateFormat)
            {
                case "YMD":
                    ExportFileDateFormat = eExportFileDateFormat.YMD;
                    break;

                case "YDM":
                    ExportFileDateFormat = eExportFileDateFormat.YDM;
                    break;

                case "DMY":
                    ExportFileDateFormat = eExportFileDateFormat.DMY;
                    break;

                case "DYM":
                    ExportFileDateFormat = eExportFileDateFormat.DYM;
                    break;

                case "MDY":
                    ExportFileDateFormat = eExportFileDateFormat.MDY;
                    break;

                case "MYD":
                    ExportFileDateFormat = eExportFileDateFormat.MYD;
                    break;

                // Any text that matches none of the six orders, including an empty value or a typo
                // such as "YMDD", falls back to YMD with no warning.
                default:
                    ExportFileDateFormat = eExportFileDateFormat.YMD;
                    break;
            }

            // Each flag is true only when the text upper-cases to "TRUE", so "true" or "True"
            // enable it while "yes" or "1" give false; a missing key leaves null and the ToUpper
            // call throws NullReferenceException, so these four keys must be present.
            ExportPhaseImages = ConfigurationManager.AppSettings["ExportPhaseImages"].ToUpper() == "TRUE";
            ExportVideoImages = ConfigurationManager.AppSettings["ExportVideoImages"].ToUpper() == "TRUE";
            ExportWithFaultDiagram = ConfigurationManager.AppSettings["ExportWithFaultDiagram"].ToUpper() == "TRUE";
            ExportWithFaultTable = ConfigurationManager.AppSettings["ExportWithFaultTable"].ToUpper() == "TRUE";
            // The four file names are taken as written with no check; an absent key leaves the
            // property null.
            FileNameCompleteView = ConfigurationManager.AppSettings["FileNameCompleteView"];
            FileNameFaultDiagram = ConfigurationManager.AppSettings["FileNameFaultDiagram"];
            FileNameUserInfoData = ConfigurationManager.AppSettings["FileNameUserInfoData"];
            FileNameFaultTable = ConfigurationManager.AppSettings["FileNameFaultTable"];

            // All four classification folders get the same path, so results of every
            // classification are exported into one directory.
            FolderGood = folder;
            FolderBad = folder;
            FolderDoubt = folder;
            FolderNoEval = folder;
            // Fixed to false here rather than read from settings.
            VerifyOwnSavePath = false;
        }

        //-----------------------------------------------------------------------------------------
        // properties
        //-----------------------------------------------------------------------------------------

        #region IConfiguration Members

        public string FolderGood { get; private set; }
        public string FolderBad { get; private set; }
        public string FolderDoubt { get; private set; }
        public string FolderNoEval { get; private set; }

        /// <summary>
        /// The constructor never assigns these four, so they read as null.
        /// </summary>
        public string FolderGood2 { get; private set; }
        public string FolderBad2 { get; private set; }
        public string FolderDoubt2 { get; private set; }
        public string FolderNoEval2 { get; private set; }

        public bool ExportPhaseImages { get; private set; }

        public bool ExportVideoImages { get; private set; }

        public eExportFileFormat ExportFileFormat { get; private set; }

        public string ExportFilePattern { get; private set; }

        public eExportFileDateFormat ExportFileDateFormat { get; private set; }

        public bool VerifyOwnSavePath { get; private set; }

        public bool ExportWithFaultDiagram { get; private set; }

        public bool ExportWithFaultTable { get; private set; }

        public string FileNameCompleteView { get; private set; }

        public string FileNameFaultDiagram { get; private set; }

        public string FileNameUserInfoData { get; private set; }

        public string FileNameFaultTable { get; private set; }

        /// <summary>
        /// Returns the raw appSettings text for the key, throwing SettingsPropertyNotFoundException
        /// with the key name when it is missing; an empty value is returned as is and is not
        /// treated as missing.
        /// </summary>
        private string GetSettingValue(string settingName)
        {
            var retval = ConfigurationManager.AppSettings[settingName];
            if (retval == null)
                throw new SettingsPropertyNotFoundException(settingName);
            return retval;     
        }

        /// <summary>
        /// From here to the end of the class every member throws NotSupportedException on read, so
        /// any consumer that touches one of them fails at that point rather than getting a default.
        /// </summary>
        public bool HasArchiving
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The compression members throw like the rest; this object carries no compression settings
        /// even though its constructor reads export flags.
        /// </summary>
        public bool CompressOnEval
        {
            get { throw new NotSupportedException(); }
        }

        public bool CompressOnEval2
        {
            get { throw new NotSupportedException(); }
        }

        public long CompressionQuality
        {
            get { throw new NotSupportedException(); }
        }

        public long CompressionQuality2
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Timeouts also throw, so a caller cannot use this object to drive polling or throttling.
        /// </summary>
        public TimeSpan PollingTimeout
        {
            get { throw new NotSupportedException(); }
        }

        public eResultListOrder ResultListOrder
        {
            get { throw new NotSupportedException(); }
        }

        public int MaxNrOfTests
        {
            get { throw new NotSupportedException(); }
        }

        public eDBConnectType DBConnectType
        {
            get { throw new NotSupportedException(); }
        }

        public bool MinimizeOnEval
        {
            get { throw new NotSupportedException(); }
        }

        public bool OnEvalExport
        {
            get { throw new NotSupportedException(); }
        }

        public bool OnEvalExportAndDelete
        {
            get { throw new NotSupportedException(); }
        }

        public eShowNonEvalOnlyType ShowNonEvalOnly
        {
            get { throw new NotSupportedException(); }
        }

        public bool FilterByInternalInfo
        {
            get { throw new NotSupportedException(); }
        }

        public string InternalInfoFilterName
        {
            get { throw new NotSupportedException(); }
        }

        public string InternalInfoFilterValue
        {
            get { throw new NotSupportedException(); }
        }

        public TimeSpan ResultWithdrawTimeout
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// These throw even though VerifyOwnSavePath reads false without error; a caller has to
        /// check that flag before asking for a path.
        /// </summary>
        public string VerifySavePath
        {
            get { throw new NotSupportedException(); }
        }

        public string VerifySavePath2
        {
            get { throw new NotSupportedException(); }
        }

        public eUserInfoPrintType PrintUserInfoTable
        {
            get { throw new NotSupportedException(); }
        }

        public eFaultsPrintType PrintFaultsInReport
        {
            get { throw new NotSupportedException(); }
        }

        public string SerialNumber
        {
            get { throw new NotSupportedException(); }
        }

        public bool ShowPressure
        {
            get { throw new NotSupportedException(); }
        }

        public bool ShowMachineParams
        {
            get { throw new NotSupportedException(); }
        }

        public int ToolbarButtonPixelWidth
        {
            get { throw new NotSupportedException(); }
        }

        public bool HideGoodButton
        {
            get { throw new NotSupportedException(); }
        }

        public bool HideDoubtButton
        {
            get { throw new NotSupportedException(); }
        }

        public bool HideBadButton
        {
            get { throw new NotSupportedException(); }
        }

        public bool HideImportButton
        {
            get { throw new NotSupportedException(); }
        }

        public eResultListUpdateType ResultListUpdateType
        {
            get { throw new NotSupportedException(); }
        }

        public eInputValidationType InputValidationType
        {
            get { throw new NotSupportedException(); }
        }

        public DateTime StartTime
        {
            get { throw new NotSupportedException(); }
        }

        public eNavigationStyle NavigationStyle
        {
            get { throw new NotSupportedException(); }
        }

        public string DbName
        {
            get { throw new NotSupportedException(); }
        }

        public TimeSpan ThrottleTimeout
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// None of the colour names is available here; reading any of them throws.
        /// </summary>
        public string FaultColorNameClass1
        {
            get { throw new NotSupportedException(); }
        }

        public string FaultColorNameClass2
        {
            get { throw new NotSupportedException(); }
        }

        public string FaultColorNameClass3
        {
            get { throw new NotSupportedException(); }
        }

        public string FaultColorNameUser
        {
            get { throw new NotSupportedException(); }
        }

        public string FaultColorNameLegacy
        {
            get { throw new NotSupportedException(); }
        }

        public string FaultColorNameDefault
        {
            get { throw new NotSupportedException(); }
        }

        public string MarkColorNameDefault
        {
            get { throw new NotSupportedException(); }
        }

        public string MarkColorNamePrint
        {
            get { throw new NotSupportedException(); }
        }

        public bool AutoCompletionEnabled
        {
            get { throw new NotSupportedException(); }
        }

        public bool HideSafeButton
        {
            get { throw new NotSupportedException(); }
        }

        public bool UseSystemFont
        {
            get { throw new NotSupportedException(); }
        }

        public int ResultPanelDefaultWidth
        {
            get { throw new NotSupportedException(); }
        }

        public double SidewallExpansion
        {
            get { throw new NotSupportedException(); }
        }

        public eExportMode OnEvalExportMode
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The font members, down to the last one, throw as well, so this object cannot be used to
        /// style any view.
        /// </summary>
        public eFontMode FontMode
        {
            get { throw new NotSupportedException(); }
        }

        public string CustomFont
        {
            get { throw new NotSupportedException(); }
        }

        public string ViewerActionButtonFont
        {
            get { throw new NotSupportedException(); }
        }

        public string ViewerLabelButtonFont
        {
            get { throw new NotSupportedException(); }
        }

        public string ChartValueFont
        {
            get { throw new NotSupportedException(); }
        }

        public string StandardFont
        {
            get { throw new NotSupportedException(); }
        }

        public string NavigatorFont
        {
            get { throw new NotSupportedException(); }
        }

        public string LabelFont
        {
            get { throw new NotSupportedException(); }
        }

        public string PageHeaderFont
        {
            get { throw new NotSupportedException(); }
        }

        public string PageTitleFont
        {
            get { throw new NotSupportedException(); }
        }

        public string BasePanelElementFont
        {
            get { throw new NotSupportedException(); }
        }

        public string BasePanelTextFont
        {
            get { throw new NotSupportedException(); }
        }

        public string ResultListFont
        {
            get { throw new NotSupportedException(); }
        }

        public string ProfileEditorFont
        {
            get { throw new NotSupportedException(); }
        }

        public string MessageViewFont
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Last member of the interface region; a new IConfiguration member added here needs either
        /// a real value from the constructor or the same throwing getter.
        /// </summary>
        public string CalibrationDialogFont
        {
            get { throw new NotSupportedException(); }
        }
        #endregion
    }
}
